/*
 * Drops a random weapon pickup at alternating left and right screen edges every timeWeapons
 * seconds, choosing only among weapons whose saved lockWeapon flag is 0. The eight flags are read
 * once in Start, so later changes in the same scene are not seen. Init must run before
 * RandomMiesto, which needs myWorld for the edge positions. The countdown pauses while UiManager
 * reports game over.
 */
using UnityEngine;

public class SpawnerWeapon : MonoBehaviour
{
    public bool Spawner;

    int lockWeapon1, lockWeapon2, lockWeapon3, lockWeapon4, lockWeapon5, lockWeapon6, lockWeapon7, lockWeapon8;

    /// <summary>
    /// RandomWeapon draws from 0 to valueOfWeapons - 1, so weapons needs at least eight entries,
    /// with index i matching flag lockWeapon(i+1).
    /// </summary>
    private int valueOfWeapons = 8;
    /// <summary>
    /// repeat is set true on the first spawn and never set back to false, so after that the
    /// do-while body runs once per expiry. A draw that lands on a locked index spawns nothing and
    /// leaves weaponTimer at or below zero, so the next frame draws again.
    /// </summary>
    private bool repeat = false;

    private int randomNumberOfWeapon;
    public GameObject[] weapons;

    public float timeWeapons;
    private float weaponTimer;

    private bool onRight = false;

    private UiManager ui;
    private GameObject uiGO;

    private Vector3 myScreen;
    private Vector3 myWorld;

    private Vector3 meteorPos;
    private Vector3 spawnerPos;


    void Start()
    {
        lockWeapon1 = PlayerPrefs.GetInt("lockWeapon1");
        lockWeapon2 = PlayerPrefs.GetInt("lockWeapon2");
        lockWeapon3 = PlayerPrefs.GetInt("lockWeapon3");
        lockWeapon4 = PlayerPrefs.GetInt("lockWeapon4");
        lockWeapon5 = PlayerPrefs.GetInt("lockWeapon5");
        lockWeapon6 = PlayerPrefs.GetInt("lockWeapon6");
        lockWeapon7 = PlayerPrefs.GetInt("lockWeapon7");
        lockWeapon8 = PlayerPrefs.GetInt("lockWeapon8");

        Init();
        RandomMiesto();
        SetUpWeaponTimer();
    }

    private void Init()
    {
        myScreen = new Vector3(Screen.width, Screen.height, 0);
        myWorld = Camera.main.ScreenToWorldPoint(myScreen);
        uiGO = GameObject.Find("UiManager");
        ui = uiGO.GetComponent<UiManager>();

    }

    void Update()
    {
        if(Spawner){
            SpawnWeapon();
        }
    }

    void SetUpWeaponTimer()
    {
        weaponTimer = timeWeapons;
    }

    private void SpawnWeapon()
    {
        if (!ui.CheckGameOver())
        {
            weaponTimer -= Time.deltaTime;

            if (weaponTimer <= 0)
            {

                // With every flag at 1 nothing can be drawn, so the timer is restarted instead of
                // entering the loop.
                if (lockWeapon1 == 1 && lockWeapon2 == 1 && lockWeapon3 == 1 && lockWeapon4 == 1 && lockWeapon5 == 1 && lockWeapon6 == 1 && lockWeapon7 == 1 && lockWeapon8 == 1){
                    Debug.Log("All Weapons are locked, dont spawn any....");
                    SetUpWeaponTimer();
                }
                else{
                    // Until the first spawn, the loop redraws until it hits an index whose flag is
                    // 0. A flag holding a value other than 0 or 1 is never picked, yet it also
                    // defeats the all-locked check above.
                    do{
                        randomNumberOfWeapon = RandomWeapon();
                        if (randomNumberOfWeapon == 0 && lockWeapon1 == 0)
                        {
                            // The spawner changes sides only when a weapon actually spawns, so
                            // consecutive pickups appear on opposite edges.
                            RandomMiesto();
                            Instantiate(weapons[randomNumberOfWeapon], meteorPos, transform.rotation);
                            SetUpWeaponTimer();
                            repeat = true;
                        }

                        if (randomNumberOfWeapon == 1 && lockWeapon2 == 0)
                        {
                            RandomMiesto();
                            Instantiate(weapons[randomNumberOfWeapon], meteorPos, transform.rotation);
                            SetUpWeaponTimer();
                            repeat = true;
                        }

                        if (randomNumberOfWeapon == 2 && lockWeapon3 == 0)
                        {
                            RandomMiesto();
                            Instantiate(weapons[randomNumberOfWeapon], meteorPos, transform.rotation);
                            SetUpWeaponTimer();
                            repeat = true;
                        }

                        if (randomNumberOfWeapon == 3 && lockWeapon4 == 0)
                        {
                            RandomMiesto();
                            Instantiate(weapons[randomNumberOfWeapon], meteorPos, transform.rotation);
                            SetUpWeaponTimer();
                            repeat = true;
                        }

                        if (randomNumberOfWeapon == 4 && lockWeapon5 == 0)
                        {
                            RandomMiesto();
                            Instantiate(weapons[randomNumberOfWeapon], meteorPos, transform.rotation);
                            SetUpWeaponTimer();
                            repeat = true;
                        }

                        if (randomNumberOfWeapon == 5 && lockWeapon6 == 0)
                        {
                            RandomMiesto();
                            Instantiate(weapons[randomNumberOfWeapon], meteorPos, transform.rotation);
                            SetUpWeaponTimer();
                            repeat = true;
                        }

                        if (randomNumberOfWeapon == 6 && lockWeapon7 == 0)
                        {
                            RandomMiesto();
                            Instantiate(weapons[randomNumberOfWeapon], meteorPos, transform.rotation);
                            SetUpWeaponTimer();
                            repeat = true;
                        }

                        if (randomNumberOfWeapon == 7 && lockWeapon8 == 0)
                        {
                            RandomMiesto();
                            Instantiate(weapons[randomNumberOfWeapon], meteorPos, transform.rotation);
                            SetUpWeaponTimer();
                            repeat = true;
                        }
                    }while(repeat == false);
                }
               
            }
        }
    }

    private void RandomMiesto()
    {
        RandomMiestoSpawner();
        transform.position = spawnerPos;

        // meteorPos keeps the spawner's z and picks y within 0.5 of the top bound and of its
        // mirrored bottom bound; for example, myWorld.y of 5 gives a range of -4.5 to 4.5.
        meteorPos = new Vector3(transform.position.x, Random.Range(-myWorld.y + 0.5f, myWorld.y - 0.5f), transform.position.z);
    }

    private void RandomMiestoSpawner()
    {
        if (onRight == true)
        {
            // The first call places the spawner at +myWorld.x + 1, one unit beyond the right edge,
            // because onRight starts false; each later call flips sides.
            spawnerPos = new Vector3(-myWorld.x - 1, transform.position.y, transform.position.z);
            onRight = false;
        }
        else
        {
            spawnerPos = new Vector3(myWorld.x + 1, transform.position.y, transform.position.z);
            onRight = true;
        }
    }

    private int RandomWeapon(){
        // Random.Range with int arguments excludes the maximum, so 8 yields 0 through 7.
        return Random.Range(0, valueOfWeapons);
    }
}
