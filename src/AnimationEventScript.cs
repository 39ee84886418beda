/*
 * Calls that move a camera Animator on via its "Ischange" bool, then hand the scene from an
 * animated car to a live vehicle with its driving and AI controllers switched on.
 */
using UnityEngine;

public class AnimationEventScript : MonoBehaviour {
    public GameObject CameraAnim;
    public GameObject CarAnimation;

    public GameObject MainCamera;
    public GameObject Vehicle_to_active;

    public void Enable_camera_animator()
    {
        CameraAnim.GetComponent<Animator>().SetBool("Ischange", true);
    }
    public void Diable_CutsceneObjects()
    {
        Vehicle_to_active.SetActive(true);
		Vehicle_to_active.GetComponent<RCC_CarControllerV3> ().enabled = true;
		Vehicle_to_active.GetComponent<RCC_AICarController> ().enabled = true;
        CarAnimation.SetActive(false);
        gameObject.SetActive(false);
    }
}
