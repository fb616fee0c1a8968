/*
 * Switches scenes through an intermediate loading scene. The static LoadScene stores the target
 * name and opens the loading scene. That scene's instance reads the name in Start and loads the
 * target asynchronously, holding activation until the canvas has faded out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Entitas;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingSceneManager : MonoBehaviour {
    [SerializeField] private Image _fill;
    [SerializeField] private CanvasGroup _canvasGroup;
    [SerializeField] private float fadeTime = 0.25f;

    private static string loadingSceneName = "LoadingScene";

    private static string loadedScene;
    public static string sceneToLoad;
    AsyncOperation operation;
    public Text loadingText;

    private string originalText;

    private float totalTimePassed = 0f;

    private float timePassed = 0;

    private int ellipsisCounter = 0;

    public float ellipsisAnimationWaitTime = 0.15f;

    /// <summary>
    /// Every ellipsisAnimationWaitTime seconds it adds a dot, and after three dots it resets to
    /// originalText; with 0.15 the dots appear at about 0.15, 0.3 and 0.45 seconds and the text
    /// resets at 0.6.
    /// </summary>
    private IEnumerator DrawTextEllipsis(Text text, string originalText)
    {
        while (true)
        {
            timePassed += Time.deltaTime;
            if (timePassed > ellipsisAnimationWaitTime)
            {
                if (ellipsisCounter >= 3)
                {
                    text.text = originalText;
                    ellipsisCounter = 0;
                }
                else
                {
                    text.text += ".";
                    ellipsisCounter++;
                }
                timePassed = 0;
            }

            yield return null;
        }
    }

    public static void LoadSceneAndClean(string levelName)
    {
        // The instance is checked first so the call also works when no PopupManager exists.
        if(Singleton<PopupManager>.Instance != null)
            Singleton<PopupManager>.Instance.Clear();
        LoadScene(levelName);
    }

    public static void LoadScene(string levelName) {
        // High priority speeds up background loading at the cost of frame time.
        Application.backgroundLoadingPriority = ThreadPriority.High;
        sceneToLoad = levelName;
        SceneManager.LoadScene(loadingSceneName, LoadSceneMode.Single);
        loadedScene = loadingSceneName;
    }

    void Start() {
        // sceneToLoad is null when the loading scene opens without LoadScene, and nothing is
        // loaded then.
        if (sceneToLoad == null) {
            return;
        }
        StartCoroutine(LoadAsync(sceneToLoad));
    }

    /// <summary>
    /// Begins the async operation.
    /// </summary>
    /// <returns>The scene process.</returns>
    /// <param name="sceneToLoad">Scene to load.</param>
    IEnumerator LoadAsync(string sceneToLoad) {
        yield return null;
        //Begin to load the Scene you specify
        operation = SceneManager.LoadSceneAsync(sceneToLoad);
        //Don't let the Scene activate until you allow it to
        operation.allowSceneActivation = false;

        yield return new WaitForSeconds(fadeTime);

        // While activation is held, Unity stops progress at 0.9, so this loop waits for the data
        // rather than for isDone.
        while(operation.progress < 0.9f){
            yield return null;
        }

        // everything is loaded!
        FadeOut();
        // Waiting the same fadeTime as the tween lets the fade finish before the new scene takes
        // over.
        yield return new WaitForSeconds(fadeTime);
        operation.allowSceneActivation = true;
        while (!operation.isDone) {
            yield return null;
        }
        // loadedScene still names the loading scene here, and it is then replaced by the new
        // scene's name.
        SceneManager.UnloadSceneAsync(loadedScene);
        loadedScene = sceneToLoad;

    }

    void FadeIn() {
        _canvasGroup.DOFade(1, fadeTime);
    }

    void FadeOut() {
        DOTween.To(()=> _canvasGroup.alpha, x=> _canvasGroup.alpha = x, 0, fadeTime);
    }

}
