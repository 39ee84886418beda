using UnityEngine;

/// <summary>
/// Sits on an enemy car beside its HealthScript. While enabled, the player's car running into this
/// car damages it by the player car's speed, in the same bands as RobotDetection.
/// </summary>
public class EnemyDamage : MonoBehaviour {

    void OnCollisionEnter(Collision collision)
    {
        // Contacts reach disabled behaviours too: a car waiting for its wave, or wrecked, takes none.
        if (!enabled || collision.gameObject.tag != "Player")
        {
            return;
        }
        float speed = collision.gameObject.GetComponent<Rigidbody>().velocity.magnitude;
        if (speed > 15 && speed < 20)
        {
            GetComponent<HealthScript>().Damage(6);
        }
        else if (speed > 20 && speed < 30)
        {
            GetComponent<HealthScript>().Damage(8);
        }
        else if (speed > 30 && speed < 50)
        {
            GetComponent<HealthScript>().Damage(15);
        }
    }
}
