/*
 * Spawns small meteors, big meteors and ammo just off the left or right screen edge on three
 * independent timers. Start must run Init before RandomMiesto because the spawn point is built
 * from the world-space screen corner. Every countdown pauses once the scene's UiManager reports
 * game over. All three spawns share one spawn point, rerolled after each spawn, so the next spawn
 * of any kind uses the newly rolled place.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Spawner : MonoBehaviour
{
    public bool SpawnBig;
    public bool SpawnSmall;
    private UiManager ui;
    private GameObject uiGO;

    /// <summary>
    /// Init reads the screen size at Start.
    /// </summary>
    private Vector3 myScreen;
    /// <summary>
    /// Top-right screen corner in world units; RandomMiesto treats its x and y as the half-width
    /// and half-height of the view, mirrored around zero.
    /// </summary>
    private Vector3 myWorld;
    private Vector3 meteorPos;

    public GameObject smallMeteor;
    public float timeSmallAsteroid;
    private float smalTimer;

    public GameObject bigMeteor;
    public float timeBigAsteroid;
    private float bigTimer;

    public GameObject ammo;
    public float timeAmmo;
    private float ammoTimer;

    string sceneName;

    // Start is called before the first frame update
    void Start()
    {
        Scene currentScene = SceneManager.GetActiveScene();

        // Retrieve the name of this scene.
        sceneName = currentScene.name;
        Init();
        RandomMiesto();
        SetUpBigTimer();
        SetUpSmallTimer();
        SetUpAmmoTimer();
    }

    // Update is called once per frame
    void Update()
    {
        if(sceneName == "MainMenu")
        {
            if(SpawnSmall == true)
            {
                SpawnSmallMeteor();
            }

            if(SpawnBig == true)
            {
                SpawnBigMeteor();
            }
        }
        else
        {
            if (SpawnSmall == true)
            {
                SpawnSmallMeteor();
            }

            if (SpawnBig == true)
            {
                SpawnBigMeteor();
            }

            // Ammo spawns only outside the main menu.
            SpawnAmmo();
        }
        
    }
    void Init()                 
    {
        // calculate the world-space position of the top right screen corner
        myScreen = new Vector3(Screen.width, Screen.height, 0);
        myWorld = Camera.main.ScreenToWorldPoint(myScreen);
        // Needs an object named UiManager that carries a UiManager component; the spawning methods
        // query it every frame.
        uiGO = GameObject.Find("UiManager");
        ui = uiGO.GetComponent<UiManager>();
        
    }

    private void SetUpSmallTimer()
    {
        // Reset to the full public interval after every spawn, so timeSmallAsteroid is the gap in
        // seconds between small meteors.
        smalTimer = timeSmallAsteroid;
    }
    private void SpawnSmallMeteor()                      // spawns small meteor
    {
        if (ui.CheckGameOver() == false)
        { 
            smalTimer -= Time.deltaTime;

            if (smalTimer <= 0)
            {
                Instantiate(smallMeteor, meteorPos, transform.rotation);
                RandomMiesto();

                SetUpSmallTimer();
            }
        }
    }

    private void SetUpBigTimer()
    {
        bigTimer = timeBigAsteroid;
    }
    private void SpawnBigMeteor()                       // spawns big meteor
    {
        if (ui.CheckGameOver() == false)
        { 
            bigTimer -= Time.deltaTime;

            if (bigTimer <= 0)
            {
                Instantiate(bigMeteor, meteorPos, transform.rotation);
                RandomMiesto();

                SetUpBigTimer();
            }
        }
    }

    private void SetUpAmmoTimer()
    {
        ammoTimer = timeAmmo;
    }
    private void SpawnAmmo()                      // spawns ammo for upgrade
    {
        if (ui.CheckGameOver() == false)
        { 
            ammoTimer -= Time.deltaTime;

            if (ammoTimer <= 0)
            {
                Instantiate(ammo, meteorPos, transform.rotation);
                RandomMiesto();

                SetUpAmmoTimer();
            }
        }
    }

    private void RandomMiesto()             // spawns object in different place outside of screen
    {
        // The integer Range excludes 2, so side is 0 (right edge) or 1 (left edge) with equal
        // chance.
        int side = Random.Range(0, 2);

        if (side == 0)
        {
            // Example: with myWorld at (5, 9), side 0 gives x = 6.5 and y anywhere from -9 to 9,
            // just beyond the right edge.
            meteorPos = new Vector3(myWorld.x + 1.5f, Random.Range(-myWorld.y, myWorld.y), transform.position.z);
        }
        else
        {
            meteorPos = new Vector3(-myWorld.x - 1.5f, Random.Range(-myWorld.y, myWorld.y), transform.position.z);
        }
    }
}
