using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Engine state is static: one test at a time, each from an empty scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Constant.currentLevel = 1;
        Constant.NumberOfLeveUnlock = 1;
        Constant.Selected_Level = 1;
        Constant.EnemyTaskLevelBase = 0;
        Scenes.Register();
    }

    // Loads one of the example's scenes and runs its first frame, where Start runs.
    protected static void Load(string name)
    {
        SceneManager.LoadScene(name);
        Engine.Run(2 * Engine.Step);
    }
}
