/*
 * Loads the scene named by Constant.CurrentScene asynchronously, yielding once per frame until the
 * load finishes. With allowSceneActivation true, the new scene replaces this one as soon as it is
 * ready.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
    public Image LoadingFiller;
    public float time = 0.2f;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(LevelCoroutine(Constant.CurrentScene));
        Resources.UnloadUnusedAssets();
    }

    IEnumerator LevelCoroutine(string levelName)
    {
        print("level name"+levelName);
        AsyncOperation async = SceneManager.LoadSceneAsync(levelName);
        async.allowSceneActivation = true;
        while (!async.isDone)
        {
            yield return null;
        }
    }
}
