/*
 * Drives the menus and in-game UI for whichever scene is loaded, keyed on the active scene's name
 * read in Start. Start sets sceneName before Init and the panel toggles because both branch on it;
 * Init then loads the control scheme or finds Game scene objects. GameOver raises the flag other
 * scripts poll through CheckGameOver, slows time and counts deaths towards an ad. The public
 * methods change the pause state, load scenes by build index or save the control scheme in
 * PlayerPrefs.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

//  This script contains clicks from UI buttons
public class UiManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the most recently awakened UiManager is the one other scripts reach through
    /// it.
    /// </summary>
    public static UiManager instance;
    private int lifeToAds;            // every 8 deaths this would become 8 again, default value is 8  
    private int donor;

    private bool gameOver;
    private bool gamePaused;

    public GameObject gameOverPanel;
    public GameObject pauseMenu;
    public GameObject deleteAllPanel;
    private GameObject pauseBtn;
    public GameObject showMoreCash;

    public Text versionTxt;

    string sceneName;

    private bool newbie;

    public GameObject showAdsGO;
    private ShowAds showAdsScript;

    public GameObject inAppPurchase;                                // panel in game where player could buy

    public GameObject googlePlayBtns;                               //Leaderbords and achievements buttons in lower right corner - this pannel is placed in z = 0, so its seen above everything else

    public GameObject joystick;


    public Image btnFinger;
    public Image btnClassic;
    public Image btnJoystick;
    /// <summary>
    /// Saved control scheme: 0 classic, 1 finger follow, 2 joystick, matching the values the three
    /// click handlers store.
    /// </summary>
    private int fingerFollow;
    private int fingerFollowTemp;                   //if this was similar, there would be button glitch
    public Color aktivna;
    public Color neaktivna;

    public GameObject objectToDestroy;              //in first game tutorial there are two taps, which must be destroyed, thats why we destroy them, becouse they are only needed once

    private GameObject playerGO;
    private Player player;

    void Init()
    {
        if(showAdsGO != null)
        {
            showAdsScript = showAdsGO.GetComponent<ShowAds>();
        }

        // Only this scene looks up the Ship object, so the click handlers reset the player's
        // position only here.
        if (sceneName == "FirstStart")
        {
            fingerFollow = PlayerPrefs.GetInt("fingerFollow");
            fingerFollowTemp = fingerFollow;
            playerGO = GameObject.Find("Ship");
            player = playerGO.GetComponent<Player>();

            ChangeBtnColor();
        }
            
        if (sceneName == "Game")
        {
            // GameObject.Find only returns active objects, so these must start active in the Game
            // scene; Start hides them right after.
            gameOverPanel = GameObject.Find("GameOverPanel");
            pauseBtn = GameObject.Find("PauseBtn");

            versionTxt = null;
        }

        if(sceneName == "Options")
        {
            fingerFollow = PlayerPrefs.GetInt("fingerFollow");
            fingerFollowTemp = fingerFollow;

            ChangeBtnColor();
        }

        if(sceneName == "MainMenu")
        {
            
            versionTxt.text = Application.version;
        }
        
    }

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        Scene currentScene = SceneManager.GetActiveScene();

        // Retrieve the name of this scene.
        sceneName = currentScene.name;
        // A never-written key reads as 0; see StartAdsAfterGO for what that does on the first
        // death.
        lifeToAds = PlayerPrefs.GetInt("lifeToAds");

        Init();

        gameOver = false;
        GameOverPanelOFF();
        PauseBtnON();
        PauseMenuOFF();
        DeleteAllPanelOFF();

        // A never-written key reads as 0, so newbie stays false unless a value other than 0 has
        // been stored.
        if(PlayerPrefs.GetInt("newbie") == 0)
        {
            newbie = false;
        }
        else
        {
            newbie = true;
        }

    }

    /// <summary>
    /// Colours the selected scheme's button with aktivna and the other two with neaktivna; values
    /// other than 0, 1 and 2 leave the colours unchanged. Only btnFinger is null-checked, so the
    /// other two images must be set whenever it is.
    /// </summary>
    private void ChangeBtnColor()
    {
        if(btnFinger != null)
        { 
            if(fingerFollowTemp == 1)
            {
                btnFinger.color = aktivna;
                btnClassic.color = neaktivna;
                btnJoystick.color = neaktivna;
            }

            if (fingerFollowTemp == 0)
            {
                btnFinger.color = neaktivna;
                btnClassic.color = aktivna;
                btnJoystick.color = neaktivna;
            }
            if (fingerFollowTemp == 2)
            {
                btnFinger.color = neaktivna;
                btnClassic.color = neaktivna;
                btnJoystick.color = aktivna;
            }
        }
    }

    public void ClickClassicBtn()        // Classic follow, opt 1
    {
        // Saved at once, so the choice persists even if Play is never pressed.
        fingerFollowTemp = 0;
        PlayerPrefs.SetInt("fingerFollow", fingerFollowTemp);

        if(player != null)
        { 
            player.ResetPosition();
        }
        ChangeBtnColor();

    }
    public void ClickFollowBtn()        // Finger follow, opt 2
    {
        fingerFollowTemp = 1;
        PlayerPrefs.SetInt("fingerFollow", fingerFollowTemp);

        if (player != null)
        {
            player.ResetPosition();
        }
        ChangeBtnColor();

    }

    public void JoyStick()              // Joystick opt 3
    {
        fingerFollowTemp = 2;
        PlayerPrefs.SetInt("fingerFollow", fingerFollowTemp);

        if (player != null)
        {
            player.ResetPosition();
        }

        ChangeBtnColor();
    }
    /// <summary>
    /// Ends the run: the flag stops Spawner's countdowns, time runs at one fifth speed instead of
    /// stopping, the shield is destroyed and the ad counter advances. PauseBtnOFF is not
    /// scene-gated, so this expects the Game scene, where pauseBtn is found.
    /// </summary>
    public void GameOver()
    {
        gameOver = true;

        PlayGamesScript.IncrementAchievement("YOUR_ACHIEVEMENT_ID_TOUCH_OF_DEATH", 1);
        PlayGamesScript.IncrementAchievement("YOUR_ACHIEVEMENT_ID_DEATHS_WELL", 1);
        PlayGamesScript.IncrementAchievement("YOUR_ACHIEVEMENT_ID_KILLERS_GUILD", 1);
        PlayGamesScript.UnlockAchievement("YOUR_ACHIEVEMENT_ID_SKELETON_IN_MY_ROOM");

        Debug.Log("GameOver!");
        GameOverPanelON();
        PauseBtnOFF();

        Time.timeScale = 0.2f;
        DestroyShield();

        StartAdsAfterGO();

        if(joystick != null)
        {
            joystick.SetActive(false);
        }
    }
    /// <summary>
    /// Only non-donors (donor key 0) lose a life towards the ad. Example: lifeToAds 1 drops to 0,
    /// which resets it to 8, saves it and shows the rewarded ad. A never-written key starts at 0,
    /// so the first death drops it to -1 and shows the ad at once.
    /// </summary>
    private void StartAdsAfterGO()
    {
        donor = PlayerPrefs.GetInt("donor");
        Debug.Log("donor: " + donor);

        if(donor == 0)
        {
            lifeToAds = lifeToAds - 1;        //every death uccure there will be one less life to ads
            PlayerPrefs.SetInt("lifeToAds", lifeToAds);
        }

        Debug.Log("life to Ads: " + lifeToAds);
        if(lifeToAds <= 0 && donor == 0)
        {
            lifeToAds = 8;
            PlayerPrefs.SetInt("lifeToAds", lifeToAds);
            showAdsScript.ShowRewardedAdNoPrice();
        }

    }


    private void DestroyShield()
    {
        // FindGameObjectWithTag returns a single match, so only one Shield-tagged object is
        // removed.
        Destroy(GameObject.FindGameObjectWithTag("Shield"));
    }

    public bool CheckGameOver()
    {
        if (gameOver)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// A newbie goes to build index 5 and the saved flag is cleared, so later runs go to index 2.
    /// Time scale is restored because GameOver leaves it at 0.2 and Pause at 0; the new scene loads
    /// later in the frame, so these lines still run here.
    /// </summary>
    public void Play()
    {
        if(newbie == true)
        {
            PlayerPrefs.SetInt("newbie", 0);             //not need again
            SceneManager.LoadScene(5);
        }
        else
        {
            if(sceneName == "FirstStart")
            {
                PlayerPrefs.SetInt("fingerFollow", fingerFollowTemp);
            }
            SceneManager.LoadScene(2);
        }

        Time.timeScale = 1f;
        GameOverPanelOFF();
        PauseBtnON();
        
    }

    public void Exit()
    {
        Application.Quit();
    }

    public void Menu()
    {
        SceneManager.LoadScene(1);
        Time.timeScale = 1f;
    }

    public void PauseOnly()             //paused the game only, used when displaying 15s Ad
    {
        // Unlike Pause, this does not show the pause menu.
        Time.timeScale = 0f;
        gamePaused = true;

        if (joystick != null)
        {
            joystick.SetActive(false);
        }
    }

    public void UnPauseOnly()       // unpauses game
    {
        Time.timeScale = 1f;
        gamePaused = false;
        // Also hides the pause menu, so this closes a menu opened by Pause as well.
        PauseMenuOFF();

        if (joystick != null)
        {
            joystick.SetActive(true);
        }

    }

    /// <summary>
    /// Toggles on gamePaused, which PauseOnly and UnPauseOnly also set, so a call here after
    /// PauseOnly unpauses.
    /// </summary>
    public void Pause()
    {
        if(gamePaused == false)
        {
            Time.timeScale = 0f;
            gamePaused = true;
            PauseMenuON();              //app pauses and pausemenu is on

            if (joystick != null)
            {
                joystick.SetActive(false);
            }
        }
        else
        {
            Time.timeScale = 1f;
            gamePaused = false;
            PauseMenuOFF();             //app unpauses and pausemenu is off

            if (joystick != null)
            {
                joystick.SetActive(true);
            }
        }

    }
    public void Options()
    {
        // Unlike Menu and Upgrades, these loaders leave Time.timeScale as it is.
        SceneManager.LoadScene(4);
    }

    public void GameManual()
    {
        SceneManager.LoadScene(6);
    }

    public void FirstManual()
    {
        SceneManager.LoadScene(7);
    }

    public void Upgrades()
    {
        SceneManager.LoadScene(3);
        Time.timeScale = 1f;
    }

    private void GameOverPanelON()
    {
        gameOverPanel.SetActive(true);
        googlePlayBtns.SetActive(true);
    }

    private void GameOverPanelOFF()
    {
        // These toggles only act in the Game scene, where the panels and buttons they touch are
        // found.
        if (sceneName == "Game")
        {
            gameOverPanel.SetActive(false);
            googlePlayBtns.SetActive(false);
        }
    }

    public void DeleteAllPanelOn()
    {
        if(deleteAllPanel != null)
        {
            deleteAllPanel.SetActive(true);
        }
    }

    public void DeleteAllPanelOFF()
    {
        if (deleteAllPanel != null)
        {
            deleteAllPanel.SetActive(false);
        }
    }

    private void PauseBtnON()
    {
        if (sceneName == "Game")
        {
            pauseBtn.SetActive(true);
            if(showMoreCash != null)
            { 
                showMoreCash.SetActive(true);
            }
        }
    }

    private void PauseBtnOFF()
    {
        pauseBtn.SetActive(false);
        if (showMoreCash != null)
        {
            showMoreCash.SetActive(false);
        }
    }

    private void PauseMenuON()
    {
        if (sceneName == "Game")
        {
            pauseMenu.SetActive(true);
            googlePlayBtns.SetActive(true);
        }
    }

    private void PauseMenuOFF()
    {
        if (sceneName == "Game")
        {
            pauseMenu.SetActive(false);
            googlePlayBtns.SetActive(false);
        }
    }
    
    public void InAppPurchaseON()
    {
        if (inAppPurchase != null)
        {
            inAppPurchase.SetActive(true);
        }
    }
    public void InAppPurchaseOFF()
    {
        if (inAppPurchase != null)
        {
            inAppPurchase.SetActive(false);
        }
    }

    // Play button click sound
    public void PlayClickSound()
    {
        // Looks up the AudioManager on every click rather than caching it.
        FindObjectOfType<AudioManager>().Play("Button");
    }

    public void ResetAllData()
    {
        // Erases every PlayerPrefs key, including cash, shield, control scheme, ad counter and
        // newbie flag, so each reads as its default afterwards.
        PlayerPrefs.DeleteAll();
        Debug.Log("All progress deleted");
    }

    private void DestroyObjectToDestroy()
    {
        if(objectToDestroy != null)
        {
            // Only deactivates the object; it stays in the scene.
            objectToDestroy.SetActive(false);
        }
    }
}
