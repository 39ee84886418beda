/*
 * Applies damage through HealthScript to objects tagged Enemy or Player that collide with this
 * object, then plays an effect chosen by this object's own tag. A Drum turns on its Explosion
 * object. A WoodBox swaps its first two children after 0.2 s and hides child 0 again at 7 s.
 * Player hits are gated by isCollision, which CollisionEnable clears 2 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ProbesDamage : MonoBehaviour {

	private GameObject Player;

    public GameObject Explosion;

    /// <summary>
    /// Enemy hits set this too, so an Enemy contact also blocks Player damage for the next 2 s.
    /// </summary>
    private bool isCollision;

	public float damage = 5;

	void Start () {

	}

	void Update () {

	}



	void OnCollisionEnter(Collision collision)
	{
        if (collision.gameObject.tag == "Enemy" || (collision.gameObject.tag == "Player" && !isCollision))
        {
            isCollision = true;
            print("Collision enter with player ");
            collision.gameObject.GetComponent<HealthScript>().Damage(damage);

            if (this.gameObject.tag == "Drum")
            {
                Explosion.SetActive(true);

            }
            else if(this.gameObject.tag ==  "WoodBox")
            {
                StartCoroutine(BoX_BreakingEffect());
                StartCoroutine(Disable_Box_piece());
            }

            StartCoroutine(CollisionEnable());
        }
    }

    IEnumerator BoX_BreakingEffect()
    {
        yield return new WaitForSeconds(0.2f);
        this.transform.GetChild(1).gameObject.SetActive(false);
        this.transform.GetChild(0).gameObject.SetActive(true);

        StopCoroutine(BoX_BreakingEffect());
    }


    IEnumerator HideGameObject()
    {
        yield return new WaitForSeconds(3f);
        this.gameObject.SetActive(false);
    }



    IEnumerator CollisionEnable()
    {
        yield return new WaitForSeconds(2f);
        isCollision = false;
        StopCoroutine(CollisionEnable());
    }
    IEnumerator Disable_Box_piece()
    {
        yield return new WaitForSeconds(7f);
        this.transform.GetChild(0).gameObject.SetActive(false);
        StopCoroutine(Disable_Box_piece());
    }
}
