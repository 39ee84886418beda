/*
 * Makes a level-select button clickable according to shared progress, refreshing in Start. On
 * press it plays a sound, records the chosen level for small buttons and loads gameplay.
 */
using UnityEngine;
using UnityEngine.UI;


public class LevelButtonController : MonoBehaviour {

    public int LevelNumber;
	public int level = 1;
	public Text LevelText;
	public bool IsSmallLevel;
	public bool IsMediumLevel ;
	public bool IsHighLevel ;
	public MainMenuScript menu;
    public GameObject Episode;
	void Start () {

		refreshLevel ();
	}


	public void refreshLevel(){
		if (IsSmallLevel) {
			// Example: with currentLevel 3, buttons for levels 1 to 3 are clickable and the level
			// 4 button is not.
			if (Constant.currentLevel >= level) {
				
				gameObject.GetComponent<Button> ().interactable=true;
			} else 
			{
				gameObject.GetComponent<Button> ().interactable = false;

				// A button named Survival Mode stays clickable even while locked.
				if (gameObject.name == "Survival Mode") {
					gameObject.GetComponent<Button> ().interactable = true;
				}
			}
		}
		if (IsHighLevel) {
			// Below the last level, high buttons follow the NumberOfLeveUnlock count; from it on,
			// they follow currentLevel.
			if (Constant.currentLevel < Constant.totalLevel) {
				if (Constant.NumberOfLeveUnlock >= level) {
					gameObject.GetComponent<Button> ().interactable = true;
					LevelText.gameObject.SetActive (true);
				} else {
					gameObject.GetComponent<Button> ().interactable = false;
					LevelText.gameObject.SetActive (false);
				}

			} else {
				if (Constant.currentLevel >= level) {
					gameObject.GetComponent<Button> ().interactable = true;
					LevelText.gameObject.SetActive (true);
				} else {
					gameObject.GetComponent<Button> ().interactable = false;
					LevelText.gameObject.SetActive (false);
				}
			}
		}
	}

    public void OnPlayPressed()
	{
        GameObject.FindGameObjectWithTag("Sound").GetComponent<SoundManager>().PlaySound(0);
        if (IsSmallLevel)
        {
            Episode.SetActive(true);
            // LevelLoader reads Selected_Level in Awake of the gameplay scene, so it must be set
            // before loading.
            Constant.Selected_Level=level;
        }
		menu.loadGameplayScene ();
	}
}
