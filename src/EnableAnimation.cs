/*
 * Each time the object is enabled, two timers run side by side: after 1.1 seconds its Animator
 * gets IsPlayAnimation set to true, and after 3.8 seconds AnimatedRoboCamera is deactivated.
 */
using UnityEngine;
using System.Collections;

public class EnableAnimation : MonoBehaviour 
{
    public GameObject AnimatedRoboCamera;

	// Use this for initialization
	void OnEnable () 
	{
        StartCoroutine(delayforsecond());
        StartCoroutine(DelayToSwitchCamera());
	}

    #region C_routines

    IEnumerator delayforsecond()
    {
        yield return new WaitForSeconds(1.1f);
        gameObject.GetComponent<Animator>().SetBool("IsPlayAnimation", true);
        StopCoroutine(delayforsecond());
    }

    IEnumerator DelayToSwitchCamera()
    {
        yield return new WaitForSeconds(3.8f);
        AnimatedRoboCamera.SetActive(false);
        StopCoroutine(DelayToSwitchCamera());
    }

    #endregion
}
