/*
 * Runs a repeating wave loop for free mode. Start seeds the shared Constant.EnemyTaskLevelBase
 * target from WaveTask and shows the destroy counters. Update waits for that target to drop to
 * zero, then advances the wave and starts Showgarage. Showgarage switches to the garage camera and
 * rolls a truck and a difficulty. HidegarageAnimation then spawns one to three trucks, sets the
 * target to match and returns to the main camera. OnDisable saves counter under the key Start
 * reads back.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FreeModeHandler : MonoBehaviour 
{
    public Transform[] EnemyTrucks;
    public Animator GarageAnimator;
    public GameObject GargeCamera;
    public GameObject MainCamera;
    public GameObject canvas;
    public GameObject PlayerCar;

    /// <summary>
    /// Kill targets per wave; read with index up to 4, and the current entry is overwritten with 1,
    /// 2 or 3 when trucks spawn.
    /// </summary>
    public int[] WaveTask;

    public int index;
    public int EnemyWaves;

    public GameObject SoundManager;

    public int RandomTruck;

    public Transform Spwaningpos1;
    public Transform Spwaningpos2;
    public Transform Spwaningpos3;

    public int DifficultyNumber;
    public bool CheckForDiffculty;

    public Text KillCount;
    public int Currentkill;

    public LevelLoader Level_loader; 

    //destory counter
    public GameObject Countertext;
    public GameObject CurrentCounterText;

    public int counter;

	// Use this for initialization
	void Start () 
	{
        Currentkill = PlayerPrefs.GetInt("CrashedCount");

        // When WaveTask[index] is above zero, Update does not treat the start of play as a
        // finished wave.
        Constant.EnemyTaskLevelBase = WaveTask[index];

        MainCamera = GameObject.FindGameObjectWithTag("MainCamera"); 
        canvas = GameObject.FindGameObjectWithTag("Menu");
        SoundManager = GameObject.FindGameObjectWithTag("Sound");
        PlayerCar = GameObject.FindGameObjectWithTag("Player");

        EnemyWaves = WaveTask.Length;

		Level_loader = FindObjectOfType<LevelLoader>().GetComponent<LevelLoader> ();

        //destory counter
        Countertext = GameObject.FindGameObjectWithTag("CounterText");
        CurrentCounterText = GameObject.FindGameObjectWithTag("CurrentCounterText");
        Countertext.GetComponent<Image>().enabled = true;
        CurrentCounterText.GetComponent<Image>().enabled = true;
        Countertext.transform.GetChild(0).gameObject.SetActive(true);
        CurrentCounterText.transform.GetChild(0).gameObject.SetActive(true);
        // Shows the saved total, defaulting to 0, while the current count starts at 0.
        Countertext.transform.GetChild(0).gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("DestoryCounter", 0) + string.Empty;
        CurrentCounterText.transform.GetChild(0).gameObject.GetComponent<Text>().text = string.Empty + 0; 

	}
	
	// Update is called once per frame
	void Update ()
    {    
        //kill count
        if(Constant.EnemyTaskLevelBase <= 0)                       
        {
            // With one wave left the count resets to 5 without spawning; the target stays at or
            // below zero, so the next frame advances again.
            if(EnemyWaves > 1)
            {
                // Wraps before the increment, so index goes from 4 to 1; index 0 is only used from
                // Start.
                if(index == 4)
                {
                    index = 0;
                }

                EnemyWaves--;
                index++;
                   
                // Reloading the target at once keeps later frames from restarting the garage
                // sequence while Showgarage waits, provided WaveTask[index] is above zero.
                Constant.EnemyTaskLevelBase = WaveTask[index];
                StartCoroutine(Showgarage());
            }
            else
            {
                EnemyWaves = 5;
            }
        }
	}

    #region C-Routines

    IEnumerator Showgarage()
    {       
        yield return new WaitForSeconds(4);       
        canvas.SetActive(false);                   
        MainCamera.SetActive(false);     
        GargeCamera.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        GarageAnimator.enabled = true;
        // Random.Range with ints excludes the maximum, so the truck is 0 to 7 and the difficulty 0
        // to 2; EnemyTrucks needs at least eight entries.
        RandomTruck = Random.Range(0, 8);
        DifficultyNumber = Random.Range(0, 3);
        StartCoroutine(HidegarageAnimation());
    }

    IEnumerator HidegarageAnimation()
    {                                   
        canvas.SetActive(true);

        // Difficulty 0 or 1 alternates through CheckForDiffculty: one run spawns two trucks with a
        // target of 2, the next one truck with a target of 1. Difficulty 2 spawns three trucks
        // with a target of 3, so the target equals the trucks spawned.
        if(DifficultyNumber == 0 || DifficultyNumber == 1)                                   
        {                                 
            if (CheckForDiffculty == true)
            {                 
                CheckForDiffculty = false;               
                WaveTask[index] = 2;    
                Constant.EnemyTaskLevelBase = WaveTask[index];
                Instantiate(EnemyTrucks[RandomTruck], new Vector3(Spwaningpos1.transform.position.x, Spwaningpos1.transform.position.y, Spwaningpos1.transform.position.z), Quaternion.identity);
                // Rolls again so the second truck may differ from the first.
                RandomTruck = Random.Range(0, 8);
                Instantiate(EnemyTrucks[RandomTruck], new Vector3(Spwaningpos2.transform.position.x, Spwaningpos2.transform.position.y, Spwaningpos2.transform.position.z), Quaternion.identity);
            }
            else if(CheckForDiffculty == false)                     
            {                  
                WaveTask[index] = 1;   
                Constant.EnemyTaskLevelBase = WaveTask[index];
                CheckForDiffculty = true;
                Instantiate(EnemyTrucks[RandomTruck], new Vector3(Spwaningpos1.transform.position.x, Spwaningpos1.transform.position.y, Spwaningpos1.transform.position.z), Quaternion.identity);
            }
        }
        else if(DifficultyNumber == 2)
        {
            WaveTask[index] = 3;
            Constant.EnemyTaskLevelBase = WaveTask[index];
            Instantiate(EnemyTrucks[RandomTruck], new Vector3(Spwaningpos1.transform.position.x, Spwaningpos1.transform.position.y, Spwaningpos1.transform.position.z), Quaternion.identity);
            RandomTruck = Random.Range(0, 8);
            Instantiate(EnemyTrucks[RandomTruck], new Vector3(Spwaningpos2.transform.position.x, Spwaningpos2.transform.position.y, Spwaningpos2.transform.position.z), Quaternion.identity);
            RandomTruck = Random.Range(0, 8);
            Instantiate(EnemyTrucks[RandomTruck], new Vector3(Spwaningpos3.transform.position.x, Spwaningpos3.transform.position.y, Spwaningpos3.transform.position.z), Quaternion.identity);
        }
        // The garage camera stays on for six seconds after spawning before the main camera
        // returns.
        yield return new WaitForSeconds(6f);
        MainCamera.SetActive(true);
        GargeCamera.SetActive(false);
        PlayerCar.GetComponent<HealthScript>().UpdateHealth();        
    }

    #endregion

    void OnDisable()
    {
        PlayerPrefs.SetInt("DestoryCounter", counter);
    }
}
