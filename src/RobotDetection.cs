/*
 * Lets the object this script sits on damage a robot by ramming it: its collision speed picks the
 * damage passed to the robot AI, and a flag on that AI blocks repeat hits until contact ends.
 */
using UnityEngine;

public class RobotDetection : MonoBehaviour
{
    public RbotAI RobotAiScript;
    public GameObject Robotparent;
    void Start()
    {
        // Finds the object tagged "Robotsparent" once and caches the RbotAI on its first child;
        // every later hit goes to that cached robot, not to the collided object.
        Robotparent = GameObject.FindGameObjectWithTag("Robotsparent");
        RobotAiScript = Robotparent.transform.GetChild(0).gameObject.GetComponent<RbotAI>();
    }
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Robot" ) {
            if (!RobotAiScript.isGotHit) {
                if (!RobotAiScript.isHitting)
                {
                    // Bands on this object's speed, bounds excluded: 15 to 20 deals 6, 20 to 30
                    // deals 8, 30 to 50 deals 15; at speed 25 the first band fails and GotHit(8)
                    // runs.
                    if (gameObject.GetComponent<Rigidbody>().velocity.magnitude > 15)
                    {
                        if (gameObject.GetComponent<Rigidbody>().velocity.magnitude < 20)
                        {
                            // Set before GotHit so further contacts are ignored until
                            // OnCollisionExit clears it.
                            RobotAiScript.isGotHit = true;
                            RobotAiScript.GotHit(6);
                            return;
                        }
                    }
                }
                if (!RobotAiScript.isHitting)
                {
                    if (gameObject.GetComponent<Rigidbody>().velocity.magnitude > 20)
                    {
                        if (gameObject.GetComponent<Rigidbody>().velocity.magnitude < 30)
                        {
                            RobotAiScript.isGotHit = true;
                            RobotAiScript.GotHit(8);
                            return;
                        }
                    }
                }
                if (!RobotAiScript.isHitting)
                {
                    if (gameObject.GetComponent<Rigidbody>().velocity.magnitude > 30)
                    {
                        if (gameObject.GetComponent<Rigidbody>().velocity.magnitude < 50)
                        {
                            RobotAiScript.isGotHit = true;
                            RobotAiScript.GotHit(15);
                        }
                    }
                }

            }
        }
        
    }
    void OnCollisionExit(Collision other)
    {
            if (other.gameObject.tag == "Robot")
            {
                print("Exit called");
                RobotAiScript.isGotHit = false;
            }
    }
}
