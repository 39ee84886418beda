/*
 * Drives a NavMeshAgent enemy that patrols waypoints, chases the player inside rangeDistance,
 * melees on a repeating timer and shoots when the player is 20 to 40 units away. Each physics step
 * FixedUpdate runs detection, then Track or Patrol, then the ranged check. Track sets isReached on
 * arrival, and the melee coroutine reads it to start an attack and set isHitting, which
 * OnCollisionEnter needs before damaging the player. Death opens the level-complete dialog and
 * freezes physics 3 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RbotAI : MonoBehaviour {
	/// <summary>
	/// isAlwaysTracking chases at any distance; isAlwaysFollowAfterTracking turns it on at first
	/// detection, so that chase is never dropped.
	/// </summary>
	public bool isAlwaysTracking, isAlwaysFollowAfterTracking, isFatMan, hasWeapon, isTalking, isDanceing, isSitting, isPointingBack, isPointingForward;
	public bool isWeaponReleased;

	public int cureentPictureID;

	public Transform[] patrolWayPoints;
	public float patrolSpeed = 2f;
	public float atTargetWaitTime = 3f;
	/// <summary>
	/// Detection radius. Tracking ends beyond 1.5 times this unless always tracking: at 3, past 4.5
	/// units.
	/// </summary>
	public float rangeDistance = 3f;
	private NavMeshAgent nav;
	private Animation ani;
	private float chaseTimer;
	private float waitAtTargetTimer;
	private int wayPointIndex;
	public bool isPatrolling, isStartTracking, isDied, isGotHit, isReached;
	/// <summary>
	/// Awake draws one melee interval from hitDelayTime to 1.5 times it, so 2 gives a fixed gap
	/// between 2 and 3 s for the robot's life.
	/// </summary>
	public float hitDelayTime = 2f;
	public int currentHealth = 100;
	public float currentHittingPower = 7f;
	public bool isHitting;
	public GameObject bloodParticle,mWeapons;
	public GameObject[] releaseWeapons;
	public GameObject mapArrow;
	WaitForSeconds attackingDelayTime;
	public HealthScript PlayerHealthScript;
    bool isOtherPrisonerInRange;
    GameObject mOtherPrisoner;

	int totalHealth;

	public SoundManager mSoundManager;

	public Transform m_muzzle;
	public GameObject m_shotPrefab;

    public float PlayerRoboDistance;
    public GameObject Player;

    /// <summary>
    /// Blocks a new ranged shot until StartFiring has fired the current one.
    /// </summary>
    public bool once;

    public GamePlayHud Menu;

    public bool show_fail_once;

    public Image RoboHealthFrontImage;

    public GameObject sparks;

	void Awake () {

		nav = GetComponent<NavMeshAgent>();
		ani = GetComponent<Animation>();

		if (GameObject.FindGameObjectWithTag ("Sound")) {
			mSoundManager = GameObject.FindGameObjectWithTag ("Sound").GetComponent<SoundManager>();
		}
		PlayerHealthScript = GameObject.FindGameObjectWithTag ("Player").GetComponent<HealthScript>();
		Menu = FindObjectOfType<GamePlayHud>().GetComponent<GamePlayHud> ();

        Player = GameObject.FindGameObjectWithTag("Player");
		totalHealth = currentHealth;
        nav.enabled = false;

        // Patrol needs at least two waypoints; with fewer the robot idles with the agent off
        // unless isAlwaysTracking turns it on below.
        if (patrolWayPoints.Length > 1)
        {
            nav.enabled = true;
            nav.stoppingDistance = 0;
            isPatrolling = true;

            InitAgent();
        }
        else
        {
            ani.CrossFade("Idle");
            nav.enabled = false;
        }
		attackingDelayTime = new WaitForSeconds (Random.Range (hitDelayTime, hitDelayTime * 1.5f));

		// Replaces the 0 set for patrol, so waypoints also count as reached within 4 units.
		nav.stoppingDistance = 4f;
		currentHittingPower = 10f;
		// The melee loop restarts itself each interval and ends only once the player's
		// HealthScript reports dead.
		StartCoroutine (HittingToPlayerWithoutWeapon ());
        if (Player == null)
        {
            Player = GameObject.FindGameObjectWithTag("Player");
        }

        if (isAlwaysTracking)
        {
            nav.enabled = true;
        }

        // Level 2 gives 200 health, levels 4 and 5 give 400, 6 and 7 give 600; others keep the
        // inspector value.
        if (Constant.Selected_Level == 2)
        {
            currentHealth = 200;
        }
        else if(Constant.Selected_Level >= 4 && Constant.Selected_Level < 6)
        {
            currentHealth = 400;
        }
        else if(Constant.Selected_Level >= 6 && Constant.Selected_Level < 8)
        {
            currentHealth = 600;
        }

    }



    void FixedUpdate () {
		if (isDied) {
			return;
		}

        if (!isDied)
        {
            // Detection fires once; isStartTracking then holds until Track drops the chase.
            if (!isAlwaysTracking && !isStartTracking && Vector3.Distance(Player.transform.position, transform.position) < rangeDistance)
            {
                isPatrolling = false;
                isStartTracking = true;
                isReached = false;
                if (isAlwaysFollowAfterTracking)
                {
                    isAlwaysTracking = true;
                }
                // Armed robots close to 1.2 units, unarmed ones stop at 4.
                if (hasWeapon)
                {
                    nav.stoppingDistance = 1.2f;
                }
                else
                {
                    nav.stoppingDistance = 4f;
                }
                WalkOrRun(true);
            }
            if (!isDied)
            {
                if (isStartTracking || isAlwaysTracking)
                {
                    Track();
                }
            }
            if (!isDied && isPatrolling)
            {
                Patrol();
            }
            // Strictly between 20 and 40 units the robot stops, faces the player and fires about
            // every 3 s, since once stays set until StartFiring fires. Outside that band the agent
            // resumes each step.
            PlayerRoboDistance = Vector3.Distance(Player.transform.position,transform.position);
            if (!isDied && PlayerRoboDistance > 20 && PlayerRoboDistance < 40)
            {
                if (ani.IsPlaying("runing") || ani.IsPlaying("walk"))
                {
                    ani.CrossFade("Idle");
                }
                m_muzzle.transform.LookAt(Player.transform);
                transform.LookAt(Player.transform);
                if (!once)
                {
                    once = true;
                    nav.Stop();
                    RoboFiring();
                }
            }
            else
            {
                nav.Resume();
                return;
            }
        }
    }

	void Track(){
		if (nav) {
			nav.destination = Player.transform.position;
		}

        transform.LookAt(Player.transform);


		// Past 1.5 times rangeDistance the chase ends and patrol resumes with a stopping distance
		// of 0.
		if (!isAlwaysTracking && Vector3.Distance (Player.transform.position, transform.position) > rangeDistance * 1.5f) {
			isStartTracking = false;
			isReached = false;
			// Without waypoints there is no patrol to resume, so the robot idles as in Awake.
			isPatrolling = patrolWayPoints.Length > 0;
			nav.stoppingDistance = 0f;
			if (isPatrolling) {
				InitAgent ();
			} else {
				ani.CrossFade ("Idle");
				nav.enabled = false;
			}
		} else {
			// Still short of the player: restart the run if the robot stands idle or is in
			// CrossPunch, and clear isReached so melee waits.
			if (nav.remainingDistance > nav.stoppingDistance) {
				if (ani.IsPlaying ("Idle") || ani.IsPlaying("CrossPunch")) {
					nav.stoppingDistance = 4f;
					WalkOrRun (true);
                }
				isReached = false;
			}
			else if (!ani.IsPlaying ("Idle") && !isReached) {
				isReached = true;
				nav.enabled = false;
				ani.CrossFade ("Idle");
				nav.enabled = true;
			}
		}
	}

	void Patrol() {
		if (nav && nav.remainingDistance > nav.stoppingDistance) {

            if (ani.IsPlaying ("Idle")) {
				WalkOrRun (false);
			}
		} else {
			if(!ani.IsPlaying("Idle")){
				ani.CrossFade ("Idle");
			}
			// Waits atTargetWaitTime at each waypoint, then wraps the index: with 3 waypoints,
			// index 2 goes to 0.
			waitAtTargetTimer += Time.deltaTime;
			if (waitAtTargetTimer > atTargetWaitTime) {
				waitAtTargetTimer = 0f;
				wayPointIndex = (wayPointIndex + 1) % patrolWayPoints.Length;
				SetNextTarget ();
			}
		}
	}

	void InitAgent() {
		nav.speed = patrolSpeed;
		SetNextTarget ();
		WalkOrRun (false);
	}

	void SetNextTarget() {
        if (nav)
        {
            nav.destination = patrolWayPoints[wayPointIndex].position;
        }
	}

	/// <summary>
	/// Also enables the agent and overwrites patrolSpeed with 8 to run or 2 to walk, so the
	/// inspector value lasts only until the first call.
	/// </summary>
	void WalkOrRun(bool isRun) {
		nav.enabled = true;
		if (isRun) {
			patrolSpeed = 8f;
			ani.CrossFade ("runing");
		} else {
			patrolSpeed = 2f;
			ani.CrossFade ("walk");
		}
		nav.speed = patrolSpeed;
	}

	void Attack (bool IsPunch) {
		if (IsPunch) {
			StartCoroutine (PunchHim ());
			isHitting = true;
		}
	}

	IEnumerator PunchHim(){
		yield return new WaitForSeconds (0.4f);
		ani.CrossFade ("CrossPunch");
		StopCoroutine (PunchHim ());
	}
	/// <summary>
	/// Weapon hits only spawn sparks; player contact does damage only while the melee loop has
	/// isHitting set, which lasts one attack interval.
	/// </summary>
	void OnCollisionEnter(Collision collision){
		if (collision.transform.tag == "Weapon")
        {
            StartCoroutine(delayed_Spark());
		}
        else if (collision.transform.tag == "Player" && !isDied && isHitting)
        {
           StartCoroutine(delayed_Spark());
            collision.transform.GetComponent<HealthScript>().Damage(currentHittingPower);
        }
	}

    IEnumerator delayed_Spark()
    {
        yield return new WaitForSeconds(0.1f);
        Instantiate(sparks, new Vector3(this.transform.position.x, -0.25f, this.transform.position.z), transform.rotation);
    }

    /// <summary>
    /// The hit that kills plays the death sequence, and so does any later call instead of taking
    /// damage.
    /// </summary>
    public void GotHit (int healthReduce) {
        if (isDied)
        {
            showDeathAnimation();
            return;
        }
		ani.CrossFade ("GotHit");
		Instantiate (bloodParticle, new Vector3(transform.localPosition.x,transform.localPosition.y+1.25f,transform.localPosition.z), Quaternion.identity);
        currentHealth -= healthReduce;
        if (currentHealth > 0)
        {
            // Shrinks the bar by the share of the health before the hit that was lost. Fill 1 at
            // health 100 becomes 0.9 after a hit of 10. Skipped at 0 or below.
            RoboHealthFrontImage.fillAmount -= healthReduce * (RoboHealthFrontImage.fillAmount / (currentHealth + healthReduce));
            print("current values is..." + currentHealth);
            print("values is..." + RoboHealthFrontImage.fillAmount);
        }
        print("HEalth is ..." + currentHealth);
        if (currentHealth<= 0) {
			isDied = true;
			showDeathAnimation();
		}
		// Runs after every hit, lethal or not, so the box collider is off from the first hit on.
		GetComponent<BoxCollider> ().enabled = false;
	}

	/// <summary>
	/// Renames the object to the lowest digit 0 to 9 its name contains: Axe12 becomes 1, Sword3
	/// becomes 3, and names without digits are kept.
	/// </summary>
	void ResetReleasedWeaponName (Object pWeapon) {
		for (int i = 0; i < 10; i++) {
			if (pWeapon.name.Contains (i+string.Empty)) {
				pWeapon.name = i + string.Empty;
				break;
			}
		}

	}

	void showDeathAnimation() {
        if (!show_fail_once)
        {
            show_fail_once = true;
            Menu.GetComponent<GamePlayHud>().ShowLevelCompleteDialog();
        }
		// Range(0, 1000) yields 1000 values, 250 per remainder, so Death2 plays exactly one time
		// in four and death otherwise.
		switch (Random.Range (0, 1000) % 4) {
		case 0:
			ani.CrossFade ("death");
			break;
		case 1:
			ani.CrossFade ("Death2");

			break;
		case 2:
			ani.CrossFade ("death");
			break;
		case 3:
			ani.CrossFade ("death");
			break;
		default:
			break;
		}
		// Each call starts its own 3 s timer that makes the body kinematic and turns off the
		// collider and agent.
		StartCoroutine (DisableNavigation ());
	}

	IEnumerator DisableNavigation() {
		yield return new WaitForSeconds (3f);
		GetComponent<Rigidbody> ().useGravity = false;
		GetComponent<Rigidbody> ().isKinematic = true;
		GetComponent<BoxCollider> ().enabled = false;
		nav.enabled = false;
	}

	IEnumerator HittingToPlayerWithWeapon() {
		yield return attackingDelayTime;
		isHitting = false;
		isStartTracking = false;
		isReached = false;
		isPatrolling = true;
		isHitting = false;
		if (isReached && !isDied && !isGotHit) {
			isHitting = true;
			switch (Random.Range (0, 10000) % 3) {
			case 0:
				ani.CrossFade ("Armed_Attack_A");
				break;
			case 1:
				ani.CrossFade ("Armed_Attack_B");
				break;
			case 2:
				ani.CrossFade ("Armed_Attack_C");
				mSoundManager.PlaySound (5);
				break;
			default:
				break;
			}
		}
		StartCoroutine (HittingToPlayerWithWeapon());
	}



	IEnumerator HittingToPlayerWithoutWeapon() {
		yield return attackingDelayTime;
		isHitting = false;
		// Once the player is dead the loop ends without rescheduling, and the robot patrols again
		// if it has waypoints.
		if ((PlayerHealthScript != null) && PlayerHealthScript.Isdead) {
			isStartTracking = false;
			isReached = false;
			isPatrolling = patrolWayPoints.Length > 0;
			isHitting = false;
		} else {
			// An attack starts only when the robot has reached the player, is alive and is not
			// hit.
			if (isReached && !isDied && !isGotHit) {
				isHitting = true;
				// The 10000 values split 3334, 3333 and 3333 over the three attacks. The animation
				// changes only from runing, walk or Idle, so an attack in progress is not cut, but
				// the sound plays every time.
				switch (Random.Range (0, 10000) % 3) {
				case 0:
					if (ani.IsPlaying ("runing") || ani.IsPlaying ("Idle") || ani.IsPlaying ("walk")) {
						ani.CrossFade ("CrossPunch");
					}
					mSoundManager.PlaySound (10);
					break;
				case 1:
					if (ani.IsPlaying ("runing") || ani.IsPlaying ("Idle") || ani.IsPlaying ("walk")) {
						ani.CrossFade ("Kick");
					}
					mSoundManager.PlaySound (11);
					break;
				case 2:
					if (ani.IsPlaying ("runing") || ani.IsPlaying ("Idle") || ani.IsPlaying ("walk")) {
						ani.CrossFade ("PunchOnGround");
					}
					mSoundManager.PlaySound (10);
					break;
				default:
					break;
				}
			}
			StartCoroutine (HittingToPlayerWithoutWeapon ());
		}
	}

    public void RoboFiring()
    {
        StartCoroutine(StartFiring());
    }

    /// <summary>
    /// After 3 s spawns one shot at the muzzle, destroys it 3 s later and clears once so
    /// FixedUpdate can fire again.
    /// </summary>
    IEnumerator StartFiring()
    {
        yield return new WaitForSeconds(3f);
        GameObject go = Instantiate(m_shotPrefab, m_muzzle.position, m_muzzle.rotation);
        Destroy(go, 3);
        once = false;
        StopCoroutine(StartFiring());
    }
}
