// Stand-in for the vehicle-physics plug-in's AI driver of the enemy cars; the game only turns it
// on and off.
using UnityEngine;

public class RCC_AICarController : MonoBehaviour
{
}
