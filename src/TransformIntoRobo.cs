/// <summary>
/// The garage car's turn into a robot on levels 4 and 7: the animation EnableAnimation plays when
/// it is enabled.
/// </summary>
public class TransformIntoRobo : EnableAnimation {
}
