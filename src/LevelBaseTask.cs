/*
 * Runs a level as a series of enemy waves through the shared Constant.EnemyTaskLevelBase counter,
 * which enemy HealthScript instances decrement once per kill. Start loads the first wave's target
 * and Update polls the counter. When the counter reaches zero and waves remain, Update advances
 * index, loads the next target and plays the garage sequence. That sequence hides the HUD and
 * cameras, shows the next car and opens the door; HidegarageAnimation then restores the view and
 * activates that wave. After the last wave, the level-complete dialog opens once.
 */
using System.Collections;
using UnityEngine;

public class LevelBaseTask : MonoBehaviour {
    public GameObject BackCamera;
    public int EnemyWaves ;
	/// <summary>
	/// Kill target for each wave, read at index. Example: {3, 4} with EnemyWaves 2 asks for 3
	/// kills, then 4.
	/// </summary>
	public int[] WaveTask;
    public GameObject MainCamera;
    GameObject canvas;
    public GameObject GarageCamera;
    public GameObject []CarAnimation;
     public Animator GarageDoorAnimation;
    public GameObject[] carsWave2;
    public GameObject[] carsWave3;
    bool isLevelComplete = false;
    GameObject SoundManager;
    bool isWave;
    public int index;
    bool IsBackcamera;


    // Use this for initialization
    void Start () {
        Constant.EnemyTaskLevelBase = WaveTask[index];
        MainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        canvas = GameObject.FindGameObjectWithTag("Menu");
        SoundManager = GameObject.FindGameObjectWithTag("Sound");
		
	}
	
	// Update is called once per frame
	void Update () {
        // Uses <= because several kills in one frame can push the counter below zero.
        if (Constant.EnemyTaskLevelBase <= 0 && isLevelComplete==false)
        {
           
            if (EnemyWaves > 1)
            {
                // Continuing the example: EnemyWaves becomes 1, index 1 and the counter 4, so
                // Update waits for the next four kills.
                EnemyWaves--;
                index++;
                Constant.EnemyTaskLevelBase = WaveTask[index];
                StartCoroutine(Showgarage());
            }
            else
            {
                GameObject.FindGameObjectWithTag("Menu").GetComponent<GamePlayHud>().ShowLevelCompleteDialog();
                isLevelComplete = true;
            }
        }
    }

    IEnumerator Showgarage()
    {
        yield return new WaitForSeconds(1f);
        if (Constant.Selected_Level == 4 || Constant.Selected_Level == 7)
        {
            // index has already advanced, so the first extra wave uses CarAnimation[0].
            CarAnimation[index - 1].transform.parent.gameObject.GetComponent<TransformIntoRobo>().enabled = true;
        }
        
            canvas.SetActive(false);
            if (BackCamera.activeSelf)
            {
                BackCamera.SetActive(false);
                IsBackcamera = true;
            }
            MainCamera.SetActive(false);
            GarageCamera.SetActive(true);
           CarAnimation[index-1].SetActive(true);
              yield return new WaitForSeconds(3);
        GarageDoorAnimation.enabled = true;
        yield return new WaitForSeconds(2);
        StartCoroutine(HidegarageAnimation());
       
    }
    IEnumerator HidegarageAnimation()
    {
        yield return new WaitForSeconds(1.3f);
        canvas.SetActive(true);
        if (IsBackcamera)
        {
            BackCamera.SetActive(true);
            IsBackcamera = false;
          
        }       
         MainCamera.SetActive(true);
            GarageCamera.SetActive(false);
         CarAnimation[index-1].transform.GetChild(0).gameObject.GetComponent<HealthScript>().enabled=true;
        CarAnimation[index-1].transform.GetChild(0).gameObject.GetComponent<EnemyDamage>().enabled=true;
        CarAnimation[index - 1].transform.GetChild(1).gameObject.SetActive(false);
        GarageDoorAnimation.enabled = true;
        if (Constant.Selected_Level <= 5)
        {
            for (int i = 0; i < carsWave2.Length; i++)
            {
                if (carsWave2[i])
                {
                    carsWave2[i].SetActive(true);
                }
            }
        }
        else if (Constant.Selected_Level > 5)
        {
            // EnemyWaves has already been decremented here: 2 selects carsWave2 and 1 selects
            // carsWave3.
            if (EnemyWaves == 2)
            {
                for (int i = 0; i < carsWave2.Length; i++)
                {
                    carsWave2[i].SetActive(true);
                }
            }
            else if (EnemyWaves == 1)
            {
                for (int i = 0; i < carsWave3.Length; i++)
                {
                    carsWave3[i].SetActive(true);
                }
            }
        }
    }
}
