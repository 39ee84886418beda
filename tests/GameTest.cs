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
        Constant.Selected_Level = 0;
        Constant.EnemyTaskLevelBase = 0;
    }

    // Loads a scene that build makes, and runs its first frame.
    protected static void Load(string name, System.Action build)
    {
        Engine.RegisterScene(name, build);
        SceneManager.LoadScene(name);
        Engine.Run(Engine.Step);
        Engine.Run(Engine.Step);
    }

    protected static GameObject Make(string name, Transform parent = null, string tag = "Untagged", bool active = true)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }
}
