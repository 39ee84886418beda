/*
 * Builds the chosen level when the scene loads. Awake instantiates levelsArray[Selected_Level - 1]
 * at the origin, and Start, which runs later, moves the player to the matching PlayerPOs entry.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour {

    public Transform[] levelsArray;
    public Vector3[] PlayerPOs;
	public GameObject CurshedCount;
	public GameObject currentcurshed;

    // Use this for initialization
    void Awake () {
        Instantiate(levelsArray[Constant.Selected_Level - 1], new Vector3(0, 0, 0), Quaternion.identity);
		if(Constant.Selected_Level == 14)
		{
			CurshedCount.SetActive (true);
			currentcurshed.SetActive (true);
		}
    }
    private void Start()
    {
        GameObject.FindGameObjectWithTag("Player").transform.position = PlayerPOs[Constant.Selected_Level - 1];
    }
}
