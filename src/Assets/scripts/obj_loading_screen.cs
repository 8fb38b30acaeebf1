/*
 * Waits loadDelay seconds after Start, then loads the scene named in model_GV.G_LoadTargetScene.
 * Awake registers the component as model_GV.loadingCTL, and loadAsyncScene can start further
 * delayed loads.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class obj_loading_screen : MonoBehaviour
{
    public float loadDelay = 1f;

    void Awake()
    {
        model_GV.loadingCTL = this;
    }

    void Start()
    {
        loadAsyncScene(model_GV.G_LoadTargetScene, loadDelay);
    }

    public void loadAsyncScene(string sceneName, float delayTime)
    {
        StartCoroutine(doLoadScene(sceneName, delayTime));
    }

    IEnumerator doLoadScene(string sceneName, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        SceneManager.LoadScene(sceneName);
    }
}
