/*
 * Finds the Player-tagged object at start; ondownRepair sets repairNow on its RCC_CarControllerV3,
 * and OnUpReapiar does nothing.
 */
using UnityEngine;

public class RepairVehcile : MonoBehaviour {

    public GameObject Vehicle;

    public RCC_CarControllerV3 rccControlerScript;

  

    // Use this for initialization
    void Start () {

        Vehicle = GameObject.FindGameObjectWithTag("Player");

        rccControlerScript = Vehicle.GetComponent<RCC_CarControllerV3>();
	}

    public void ondownRepair()
    {
     
        rccControlerScript.repairNow = true;
    }

    public void OnUpReapiar()
    {

    }

}
