using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The main menu: starts the gameplay scene through the loading scene and runs the dialog that
/// unlocks the next level.
/// </summary>
public class MainMenuScript : MonoBehaviour {
    public GameObject UnlockDialog;
    System.Action levelUnlock;

    public void loadGameplayScene()
    {
        // The Loading scene loads whatever CurrentScene names.
        Constant.CurrentScene = Constant.GameplayScreen;
        SceneManager.LoadScene(Constant.LoadingScreen);
    }

    public void ShowNextLevelUnlockDialog(System.Action onUnlock)
    {
        levelUnlock = onUnlock;
        UnlockDialog.SetActive(true);
    }

    /// <summary>
    /// The dialog's unlock button. Only the level right after currentLevel reaches the dialog.
    /// </summary>
    public void OnUnlockPressed()
    {
        Constant.currentLevel++;
        levelUnlock();
        foreach (LevelButtonController button in FindObjectsOfType<LevelButtonController>())
        {
            button.refreshLevel();
        }
        UnlockDialog.SetActive(false);
    }
}
