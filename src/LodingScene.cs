/*
 * Shows an animated "Loading" label and opens scene 1 after a delay. Each frame, Update first
 * copies textLoading into the label, then lets ChangeTxt advance the dots and LoadMainMenu count
 * down loadTimer. As a result, the label always shows the text chosen on the previous frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LodingScene : MonoBehaviour
{
    public Text loadingTxt;
    private string phase1 = "Loading", phase2 = "Loading.", phase3 = "Loading..", phase4 = "Loading...";
    public float defaultTimer;
    private float loadingTimer;
    private int selectPhase = 1;
    private bool loadStarted = false;

    private string textLoading;
    public float loadTimer = 2f;

    private void Update()
    {
        loadingTxt.text = textLoading;
        ChangeTxt();
        LoadMainMenu();
    }

    private void ChangeTxt()
    {
        // loadingTimer starts at 0, so the first frame already picks "Loading", and each later
        // step waits defaultTimer seconds.
        loadingTimer -= Time.deltaTime;
        switch (selectPhase)
        {
            // Phases go 1, 2, 3, 4 and back to 1, each writing its own text, so with defaultTimer
            // 0.5 a full cycle from no dots to three dots takes 2 seconds.
            case 4:
                if (loadingTimer <= 0)
                {
                    textLoading = phase4;
                    selectPhase = 1;
                    loadingTimer = defaultTimer;
                }
                break;

            case 3:
                if (loadingTimer <= 0)
                {
                    textLoading = phase3;
                    selectPhase++;
                    loadingTimer = defaultTimer;
                }
                break;

            case 2:
                if (loadingTimer <= 0)
                {
                    textLoading = phase2;
                    selectPhase++;
                    loadingTimer = defaultTimer;
                }
                break;

            case 1:
                if (loadingTimer <= 0)
                {
                    textLoading = phase1;
                    selectPhase++;
                    loadingTimer = defaultTimer;
                }
                break;
        }
    }

    private void LoadMainMenu()
    {
        loadTimer -= Time.deltaTime;
        // loadStarted keeps the async load from starting again on later frames. Scene index 1 must
        // be the main menu in the build settings.
        if (loadTimer <= 0f && !loadStarted)
        {
            SceneManager.LoadSceneAsync(1);
            loadStarted = true;
        }
    }
}
