/*
 * Shows a lock overlay over a level button while the level is locked and hides it once progress
 * reaches that level. It uses the same rules as LevelButtonController, plus a medium tier that
 * switches rules at currentLevel 20. Pressing the lock on the level right after currentLevel opens
 * the menu's unlock dialog with UnlockLevel as its callback.
 */
using UnityEngine;


public class LockedButtonController : MonoBehaviour {

    public int LevelNumber;
	public int level=1;
	public bool IsSmallLevel;
	public bool IsMediumLevel ;
	public bool IsHighLevel;
	public MainMenuScript menu;
	public System.Action LevelUnlock;

	// Use this for initialization
	void Start () {

        // Keeps the starting level so that OnLockedPressed shifts level only once.
        LevelNumber = level;
		refreshLevel ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void refreshLevel(){

		if(IsSmallLevel){
			if (Constant.currentLevel >= level) {
				gameObject.SetActive(false);
			}else{
				gameObject.SetActive(true);
			}
		}
        if (IsMediumLevel)
        {
            if (Constant.currentLevel < 20)
            {
                if (Constant.NumberOfLeveUnlock >= level)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    gameObject.SetActive(true);
                }

            }
            else
            {
                if (Constant.currentLevel >= level)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    gameObject.SetActive(true);
                }
            }
        }

        if (IsHighLevel)
        {
            if (Constant.currentLevel < Constant.totalLevel)
            {
                if (Constant.NumberOfLeveUnlock >= level)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    gameObject.SetActive(true);
                }
                
            }
            else
            {
                if (Constant.currentLevel >= level)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    gameObject.SetActive(true);
                }
            }
            
        }
	}
	public void OnLockedPressed()
	{
        // Example: a medium lock with level 5 and currentLevel 14 becomes level 15, and a later
        // press no longer matches LevelNumber. The dialog opens because 14 + 1 equals 15.
        if (IsMediumLevel && Constant.currentLevel > 10 && LevelNumber == level)
            level = level + 10;
        if (IsHighLevel && Constant.currentLevel > 20 && LevelNumber == level)
            level = level + 20;
		if (Constant.currentLevel+1 == level)
		{
			LevelUnlock = UnlockLevel;
			menu.ShowNextLevelUnlockDialog(LevelUnlock);
			
		}
	}
	/// <summary>
	/// Only hides this overlay; no shared progress value changes here.
	/// </summary>
	public void UnlockLevel()
	{
		gameObject.SetActive (false);


  
    }
}
