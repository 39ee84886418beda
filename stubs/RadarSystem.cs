// Stand-in for the radar drawn on the player's car; drawing is the renderer's, and the game only
// turns it on and off.
using UnityEngine;

public class RadarSystem : MonoBehaviour
{
}
