using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The gameplay canvas, tagged "Menu": the player's health bar and the level-complete and failed
/// dialogs.
/// </summary>
public class GamePlayHud : MonoBehaviour {
    public Image HealthBar;
    public GameObject LevelCompleteDialog;
    public GameObject FailedDialog;

    /// <summary>
    /// Takes the player's health as a fraction of its starting health.
    /// </summary>
    public void UpdateHeealth(float health)
    {
        HealthBar.fillAmount = health;
    }

    public void ShowLevelCompleteDialog()
    {
        LevelCompleteDialog.SetActive(true);
        // Only the furthest level reached opens the next one; replaying an earlier level does not.
        if (Constant.Selected_Level == Constant.currentLevel && Constant.currentLevel < Constant.totalLevel)
        {
            Constant.currentLevel++;
        }
    }

    public void ShowFailedDialog()
    {
        FailedDialog.SetActive(true);
    }
}
