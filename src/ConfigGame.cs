/*
 * Boot-time loader that bumps a persisted launch counter, caps the frame rate, and waits for the
 * GpGames sign-in attempt to end before loading the main menu scene. Two coroutines share
 * isAuthComplete: LoadingScene waits on it, and ChangeTimerText animates the loading text until it
 * turns true.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using CyneVik.Utils;
using UnityEngine.UI;

public class ConfigGame : MonoBehaviour
{
	public Text loadingText;
    private bool isAuthComplete = false;
    private bool isStartingAuth = false;
	public int targetFrameRate = 60;

	void Awake()
	{
        // The count persists across launches and starts from 0 when the key is absent; each Awake
        // adds one.
        var strartcount = PlayerPrefsX.GetInt(Vars.COUNT_STARTING_APP, 0);
        strartcount++;
        PlayerPrefsX.SetInt(Vars.COUNT_STARTING_APP, strartcount);

        Application.targetFrameRate = targetFrameRate;
		StartCoroutine (LoadingScene ());
    }

    IEnumerator LoadingScene()
    {
        isStartingAuth = false;
        isAuthComplete = false;
        StartCoroutine(ChangeTimerText());

        while (!isAuthComplete)
        {
            // isStartingAuth limits Auth to a single call, and later frames only poll the flag.
            // Both callbacks passed to Auth set the flag, so the menu loads on either outcome.
            if (!isStartingAuth)
            {
                GpGames.Auth(() => { isAuthComplete = true; }, () => { isAuthComplete = true; });
            }
            isStartingAuth = true;
            yield return new WaitForEndOfFrame();
        }
        SceneManager.LoadScene(Vars.MAIN_MENU_SCENE_INDEX);
    }

    IEnumerator ChangeTimerText()
    {
        // The flag is checked only between full three-second cycles of dots.
        while (!isAuthComplete)
        {
            loadingText.text = "Loading.";
            yield return new WaitForSeconds(1f);

            loadingText.text = "Loading..";
            yield return new WaitForSeconds(1f);

            loadingText.text = "Loading...";
            yield return new WaitForSeconds(1f);
        }
    }

}
