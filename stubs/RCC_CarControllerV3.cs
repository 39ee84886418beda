// Stand-in for the vehicle-physics plug-in's car controller, which drives the player's and the
// enemy cars. It holds only what the game's scripts set; the driving is the plug-in's.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool repairNow;
}
