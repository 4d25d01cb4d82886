/*
 * Drives the player ship. Start reads the active scene name and, outside the Loading and
 * FirstStart scenes, finds the UiManager, spawns a shield and loads settings from PlayerPrefs.
 * FixedUpdate then branches on that name: Loading spins and thrusts the ship with cycling colours,
 * FirstStart allows steering with an edge reset, and Game adds firing and the ammo and cash
 * labels. Each weapon method counts down the shared Timer, spends ammo, and drops back to weapon 1
 * through SetDefaultWeapon when ammo runs short. Pickups and hits arrive through the trigger and
 * collision callbacks, which change ammo and cash or end the run via UiManager.GameOver.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    /// <summary>
    /// True when the stored control mode is nonzero; keyboard steering in OvladaniePC only runs
    /// while it is false.
    /// </summary>
    private bool fingerFollow;
    /// <summary>
    /// Stored control mode: 0 steers by tapping the left or right half of the screen, 1 turns
    /// toward the Touch object, 2 turns toward the joystick handle.
    /// </summary>
    private int fingerFollowInt;
    /// <summary>
    /// Found by the name Touch in Start; mode 1 aims the ship at its position.
    /// </summary>
    GameObject followObject;

    public GameObject handleOfJoystick;

    public GameObject joystickGO;

    public float moveSpeed;
    public Joystick joystick;

    /// <summary>
    /// Captured from Screen size in Start, which converts it to world units to get the
    /// half-extents of the visible area.
    /// </summary>
    Vector3 myScreen;
    /// <summary>
    /// Spawn point captured in Start and restored by ResetPosition.
    /// </summary>
    Vector3 startPosition;
    Vector3 startRotation;
    private Vector3 myWorld;
    /// <summary>
    /// World position of the screen's top-right corner; the FirstStart edge check uses its negation
    /// as the bottom-left corner, so it assumes the camera is centred on the origin.
    /// </summary>
    private Vector3 temp;

    public float speedOfRotate;
    public float speedForce;
    public float speedPlazma;
    private string sceneName;
    private float fireRate;
    private float fireRateWeapon3;
    private float fireRateWeapon4;
    private float fireRateWeapon5;
    private float fireRateWeapon6;
    private float fireRateWeapon7;
    private float fireRateWeapon8;
    private float fireRateWeapon9;
    public int typeOfWeapon;
    float timerColorRandom;
    /// <summary>
    /// Shared countdown for every weapon: each weapon subtracts the step time, fires once it
    /// reaches zero (or -0.3 for weapon 2), then reloads it from that weapon's own fire rate.
    /// </summary>
    private float Timer;
    private int ammo;
    private int cash;
    /// <summary>
    /// Ammo added per Ammo pickup, read from PlayerPrefs in Load.
    /// </summary>
    private int ammoPerDot;
    public Text ammoTxt;
    public Text cashTxt;

    private Rigidbody2D rb;


    public GameObject shield;
    public GameObject explosionBlue;
    public GameObject explosionYellow;
    public GameObject explosionGreen;
    public GameObject explosionPink;
    public GameObject explosionOrange;
    public GameObject explosionBlueLight;
    public GameObject explosionPurple;
    public GameObject explosionMotherGreen;
    public GameObject bullet;
    public GameObject bulletYellow;
    public GameObject bulletBounce;
    public GameObject bulletLaser;
    public GameObject bulletShotgun;
    public GameObject bulletPlazma;
    public GameObject bulletRocket;
    public GameObject bulletMotherGreen;
    public GameObject mainDelo;
    public GameObject sideDeloR;
    public GameObject sideDeloL;
    public GameObject backDelo;
    public GameObject laserDelo;
    public GameObject shotgun1;
    public GameObject shotgun2;
    public GameObject shotgun3;
    public GameObject shotgun4;
    private GameObject uiGO;
    private UiManager ui;
    private SpriteGlow sp;
    public ParticleSystem pS;
    [SerializeField] public Color defaultBlue;
    [SerializeField] public Color reverseYellow;
    [SerializeField] public Color boucePink;
    [SerializeField] public Color laserGreen;
    [SerializeField] public Color shotgunOrange;
    [SerializeField] public Color plazmaBlue;
    [SerializeField] public Color rocketPurple;
    [SerializeField] public Color Red;
    [SerializeField] public Color White;
    [SerializeField] public Color Yellow;
    [SerializeField] public Color motherGreen;
    private int colorRandom;
    private Color randomColor;

    public float followSpeed = 2000f;
    public float angularFollowSpeed = 2000f;
    /// <summary>
    /// Distance from a screen edge, in world units, at which FirstStart resets the ship; the top
    /// edge uses twice this.
    /// </summary>
    private float wallDistance = 1;

    void Start()
    {
        // Only one touch is reported, so GetTouch(0) in tap mode reads the single active finger.
        Input.multiTouchEnabled = false;
        myScreen = new Vector3(Screen.width, Screen.height, 0f);
        myWorld = Camera.main.ScreenToWorldPoint(myScreen);
        temp = myWorld;
        startPosition = transform.position;
        Scene scene = SceneManager.GetActiveScene();
        sceneName = scene.name;
        rb = GetComponent<Rigidbody2D>();
        sp = GetComponent<SpriteGlow>();
        followObject = GameObject.Find("Touch");
        // Gameplay setup is skipped in the Loading and FirstStart scenes, so ui, ammo and the fire
        // rates keep their default values there.
        if (sceneName != "Loading" && sceneName != "FirstStart")
        {
            Init();
            // fireRate is still 0 here because Load runs afterwards, so Timer starts at 0 and the
            // first shot is not delayed.
            SetFireTimer(fireRate);
            ShieldActivate();
            // Ammo starts full at 100 every time; Load does not read a saved amount.
            ammo = 100;
            Load();

        }

    }
    void FixedUpdate()
    {
        // On the loading screen the ship flies a circle on its own: constant thrust, a right turn
        // every step, and a new glow colour every half second.
        if (sceneName == "Loading")
        {
            Go();
            TurnRight();
            ChangeColorRandom();
        }

        if (sceneName == "FirstStart")
        {

            OvladanieAndroid();
            OvladaniePC();
            // The mode is re-read every physics step in this scene, so a changed setting applies
            // at once; only the values 0 and 1 change fingerFollow here.
            fingerFollowInt = PlayerPrefs.GetInt("fingerFollow");
            if (fingerFollowInt == 1)
            {
                fingerFollow = true;
            }
            if (fingerFollowInt == 0)
            {
                fingerFollow = false;
            }
            // With temp = (3, 5), the ship resets when y >= 3, y <= -4, x >= 2 or x <= -2, because
            // the top margin is doubled.
            if (transform.position.y >= (temp.y - 2* wallDistance) || transform.position.y <= (-temp.y + wallDistance) || transform.position.x >= (temp.x - wallDistance) || transform.position.x <= (-temp.x + wallDistance)) { ResetPosition(); }


        }
        if (sceneName == "Game")
        {
            OvladanieAndroid();
            OvladaniePC();
            Fire();
            WriteAmmoToText();

        }


    }
    public void ResetPosition()
    {
        transform.position = startPosition;
        transform.rotation = Quaternion.identity;


    }
    void Init()
    {

        uiGO = GameObject.Find("UiManager");
        ui = uiGO.GetComponent<UiManager>();
        
    }


    /// <summary>
    /// Colours the label by ammo: 10 or less red, 11 to 25 yellow, 26 and up white. Values pushed
    /// past 100 by pickups are brought back to 100 here.
    /// </summary>
    void WriteAmmoToText()
    {
        ammoTxt.text = "Ammo: " + ammo;
        cashTxt.text = "Cash: " + cash;
        if (ammo>100){ammo = 100;}
        if (ammo<= 10){ammoTxt.color = Red;}
        if (ammo >10 && ammo <=25){ammoTxt.color = Yellow;}
        if (ammo>=26){ammoTxt.color = White;}
    }
    void OvladaniePC()
    {
        // Arrow keys only steer when the stored mode is 0, since Load sets fingerFollow true for
        // any nonzero mode.
        if (!fingerFollow)
        {

            if (Input.GetKey(KeyCode.UpArrow))
            {
                Go();
            }
            if (Input.GetKey(KeyCode.DownArrow))
            {
                Reverse();
            }

            if (Input.GetKey(KeyCode.LeftArrow))
            {
                TurnLeft();
            }


            if (Input.GetKey(KeyCode.RightArrow))
            {
                TurnRight();
            }
        }
    }
   void OvladanieAndroid()
   {

        // Thrust is applied every step whatever the input, so on touch devices the player only
        // steers.
        Go();

        if (fingerFollowInt == 1 && Input.touchCount > 0)
        {
            Vector3 dir = followObject.transform.position - transform.position;
            dir.Normalize();
            // Atan2 measures the angle from the +x axis, and 90 degrees is subtracted because the
            // nose is transform.up; a target straight above gives 90 - 90 = 0, the identity
            // rotation.
            float z = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            Quaternion targetRotation = Quaternion.Euler(0, 0, z - 90f);
            // RotateTowards limits the turn to speedOfRotate degrees per second, so the ship
            // swings toward the finger instead of snapping to it.
            transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRotation, Time.deltaTime * speedOfRotate);
        }

        if (fingerFollowInt == 0 && Input.touchCount > 0)
        {
            {
                Touch touch = Input.GetTouch(0);
                // Integer half of the screen width in pixels; a touch exactly on it turns neither
                // way.
                var middle = Screen.width / 2;
                if (touch.position.x < middle) { TurnLeft(); }
                else if (touch.position.x > middle) { TurnRight(); }
            }
        }
        // Mode 2 also needs the joystick object assigned, and aims along the vector from the
        // joystick base to its handle.
        if (fingerFollowInt == 2 && Input.touchCount > 0 && joystickGO != null)
        {

            Vector3 dir = handleOfJoystick.transform.position - joystickGO.transform.position;
            dir.Normalize();
            float z = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            Quaternion targetRotation = Quaternion.Euler(0, 0, z - 90f);
            transform.rotation = Quaternion.RotateTowards(transform.rotation, targetRotation, Time.deltaTime * speedOfRotate);
        }

    }
    void TurnRight()
    {

        // A negative z rotation turns clockwise in the 2D view. Time.deltaTime inside FixedUpdate
        // equals the fixed step, so speedOfRotate is in degrees per second.
        transform.Rotate(new Vector3(0, 0, -speedOfRotate * Time.deltaTime));

    }
    void TurnLeft()
    {
        transform.Rotate(new Vector3(0, 0, +speedOfRotate * Time.deltaTime));

    }
    void Go()
    {

       // Force acts along the nose, so thrust always follows the current heading.
       rb.AddForce(transform.up * speedForce);

    }
    void Reverse()
    {
        rb.AddForce(transform.up * -speedForce);

    }
    void Fire()
    {
        // Any value outside 1 to 9 falls back to weapon 1, including the 0 that PlayerPrefs
        // returns when typeOfWeapon was never saved.
        switch (typeOfWeapon)
        {
            case 9: Weapon9(); break;
            case 8: Weapon8(); break;
            case 7: Weapon7(); break;
            case 6: Weapon6(); break;
            case 5: Weapon5(); break;
            case 4: Weapon4(); break;
            case 3: Weapon3(); break;
            case 2: Weapon2(); break;
            case 1: Weapon1(); break;
            default:
            Weapon1(); break;
        }
    }
    void SetFireTimer(float x)
    {
        Timer = x;
    
    
    }
    void Weapon1()
    {
        ChangeColorToDefaultBlue();
        Timer -= Time.deltaTime;
        // Weapon 1 never switches weapons when empty; it just stops firing until ammo is picked
        // up.
        if (ammo >= 1)
        {
            if (Timer <= 0f)
            {
                Instantiate(bullet, mainDelo.transform.position, transform.rotation);
                FindObjectOfType<AudioManager>().Play("1_2_3_5");
                SetFireTimer(fireRate);
                ammo--;
                IncrementAchievementArtOfWar(1);

            }
        }
    }
    void Weapon2()
    {
        ChangeColorToDefaultBlue();
        Timer -= Time.deltaTime;
        if (ammo >= 2)
        {
            // The threshold is -0.3, so the pair fires every fireRate + 0.3 seconds; with fireRate
            // 0.2 that is about every 0.5 s.
            if (Timer <= (-0.3))
            {
                Instantiate(bullet, sideDeloL.transform.position, transform.rotation);
                Instantiate(bullet, sideDeloR.transform.position, transform.rotation);
                FindObjectOfType<AudioManager>().Play("PowerLaser");
                SetFireTimer(fireRate);
                ammo = ammo - 2;
                IncrementAchievementArtOfWar(2);
            }

        }
        else { SetDefaultWeapon(); }
    }
    void Weapon3()
    {
        ChangeColorToReverseYellow();
        Timer -= Time.deltaTime;
        // Each shot costs 2 ammo: one shot forward from the main gun and one from backDelo along
        // its own rotation.
        if (ammo >= 2)
        {
            if (Timer <= 0f)
            {
                Instantiate(bulletYellow, mainDelo.transform.position, transform.rotation);
                Instantiate(bulletYellow, backDelo.transform.position, backDelo.transform.rotation);
                FindObjectOfType<AudioManager>().Play("1_2_3_5");
                SetFireTimer(fireRateWeapon3);
                ammo = ammo - 2;
                IncrementAchievementArtOfWar(2);
            }
        }
        else
        {
            SetDefaultWeapon();
        }
    }
    void Weapon4()
    {
        ChangeColorToLaserGreen();
        Timer -= Time.deltaTime;
        if (ammo >= 1)
        {
            if (Timer <= 0f)
            {
                

                // Only one laser exists at a time. The lookup matches the name Unity gives an
                // instantiated copy of an object called Laser. Ammo is still spent every
                // fireRateWeapon4 seconds while that laser stays active.
                if (GameObject.Find("Laser(Clone)") == null) { 
                    Instantiate(bulletLaser, laserDelo.transform.position, transform.rotation);
                    FindObjectOfType<AudioManager>().Play("4");
                }

                SetFireTimer(fireRateWeapon4);
                ammo = ammo - 1;
                IncrementAchievementArtOfWar(1);
                
            }
        }
        else
        {
            // When ammo runs out, the active laser is removed before switching back to weapon 1.
            Destroy(GameObject.Find("Laser(Clone)"));
            SetDefaultWeapon();
        }
    }
    void Weapon5()
    {
        ChangeColorToBouncePink();
        Timer -= Time.deltaTime;
        if (ammo >= 1)
        {
            if (Timer <= 0f)
            {
                Instantiate(bulletBounce, mainDelo.transform.position, transform.rotation);
                FindObjectOfType<AudioManager>().Play("1_2_3_5");
                SetFireTimer(fireRateWeapon5);
                ammo--;
                IncrementAchievementArtOfWar(1);

            }
        }
        else { SetDefaultWeapon(); }
    }
    void Weapon6()
    {
        ChangeColorToShotgunorange();
        Timer -= Time.deltaTime;
        // Five pellets, one from the main gun and one from each of the four angled muzzles, at one
        // ammo each.
        if (ammo >= 5)
        {
            if (Timer <= 0f)
            {
                Instantiate(bulletShotgun, mainDelo.transform.position, transform.rotation);
                Instantiate(bulletShotgun, shotgun1.transform.position, shotgun1.transform.rotation);
                 Instantiate(bulletShotgun, shotgun2.transform.position, shotgun2.transform.rotation);
                 Instantiate(bulletShotgun, shotgun3.transform.position, shotgun3.transform.rotation);
                 Instantiate(bulletShotgun, shotgun4.transform.position, shotgun4.transform.rotation);
                FindObjectOfType<AudioManager>().Play("6");
                SetFireTimer(fireRateWeapon6);
                ammo = ammo - 5;
                IncrementAchievementArtOfWar(5);

            }
        }
        else { SetDefaultWeapon(); }
    }
    void Weapon7()
    {
        ChangeColorToPlazmaBlue();
        Timer -= Time.deltaTime;
        if (ammo >= 3)
        {
            if (Timer <= 0f)
            {
                // This shot takes the main gun's own rotation rather than the ship's.
                Instantiate(bulletPlazma, mainDelo.transform.position, mainDelo.transform.rotation);
                FindObjectOfType<AudioManager>().Play("7");
                SetFireTimer(fireRateWeapon7);
                ammo = ammo-3;
                IncrementAchievementArtOfWar(3);
            }
        }
        else { SetDefaultWeapon(); }
    }

    void Weapon8()
    {
        ChangeColorToRocketPurple();
        Timer -= Time.deltaTime;
        if (ammo >= 4)
        {
            
            if (Timer <= 0f)
            {
                // Rockets launch only while something tagged Enemy, Meteor or BigMeteor exists.
                // Otherwise no ammo is spent and Timer keeps falling, so a shot goes out on the
                // first step a target appears.
                if (GameObject.FindGameObjectWithTag("Enemy") != null|| GameObject.FindGameObjectWithTag("Meteor") != null || GameObject.FindGameObjectWithTag("BigMeteor") != null)
                {
                    Instantiate(bulletRocket, mainDelo.transform.position, transform.rotation);
                    FindObjectOfType<AudioManager>().Play("8");
                    SetFireTimer(fireRateWeapon8);
                    ammo -= 4;
                    IncrementAchievementArtOfWar(4);
                }
            }


        }
        
        else { SetDefaultWeapon(); }
    }

    void Weapon9()
    {
        ChangeColorToMotherGreen();
        Timer -= Time.deltaTime;
        if (ammo >= 2)
        {
            
            
            if (Timer <= 0f)
            {                
                // Same target check as weapon 8, at 2 ammo per shot and with its own fire rate.
                if (GameObject.FindGameObjectWithTag("Enemy") != null || GameObject.FindGameObjectWithTag("Meteor") != null || GameObject.FindGameObjectWithTag("BigMeteor") != null)
                {
                    Instantiate(bulletMotherGreen, mainDelo.transform.position, transform.rotation);
                    FindObjectOfType<AudioManager>().Play("8");
                    SetFireTimer(fireRateWeapon9);
                    ammo -= 2;
                    IncrementAchievementArtOfWar(2);
                }

            }
        }
        else { SetDefaultWeapon(); }
    }
    void SetDefaultWeapon()
    {
        // Setting the weapon to 1 means the next step runs Weapon1, so the NoAmmo sound plays once
        // per switch rather than every step.
        typeOfWeapon = 1;
        FindObjectOfType<AudioManager>().Play("NoAmmo");
    }

    void IncrementAchievementArtOfWar(int x)
    {
        // Each achievement tier gets the same count, which is the ammo spent by the shot.
        PlayGamesScript.IncrementAchievement("ACHIEVEMENT_ART_OF_WAR_1_ID", x);
        PlayGamesScript.IncrementAchievement("ACHIEVEMENT_ART_OF_WAR_2_ID", x);
        PlayGamesScript.IncrementAchievement("ACHIEVEMENT_ART_OF_WAR_3_ID", x);
    }

    public void ChangeWeapon(int x)
    {
        // Removes any active laser so it does not outlive a switch away from weapon 4.
        Destroy(GameObject.Find("Laser(Clone)"));
        typeOfWeapon = x;
    }
    void OnCollisionEnter2D(Collision2D col)
    {
        // Touching a wall ends the run; the explosion uses the colour of the current weapon.
        if (col.gameObject.tag == "Wall")
        {
            FindObjectOfType<AudioManager>().Play("Explosion_ship");
            CreateExplosion();
            gameObject.SetActive(false);
            ui.GameOver();

        }

    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Ammo")
        {
            Destroy(collision.gameObject);
            FindObjectOfType<AudioManager>().PlayOnShot("Green", 1f);
            // The cap is checked before adding, so ammo 95 with ammoPerDot 10 becomes 105 until
            // WriteAmmoToText brings it back to 100.
            if (ammo < 100)
            {
                ammo += ammoPerDot;
            }
            else { ammo = 100; }
                
        }

        if (collision.gameObject.tag == "Weapon")
        {
            Destroy(collision.gameObject);
            // Weapon pickups give a flat 10 ammo under the same cap rule and do not change
            // typeOfWeapon here.
            if (ammo < 100) { ammo += 10; }
            else { ammo = 100; }
            
        }
        if (collision.gameObject.tag== "Cash")
        {
            Destroy(collision.gameObject);
            FindObjectOfType<AudioManager>().PlayOnShot("Orange", 1f);
            cash += 1;
            // Cash is saved on every pickup, which also posts the new total to the cash
            // leaderboard.
            Save();
        }
        // Meteor, BigMeteor, Enemy and EnemyBullet contacts all end the run: explosion sound,
        // coloured explosion, ship deactivated and GameOver called.
        if (collision.gameObject.tag == "Meteor")
        {
            gameObject.SetActive(false);
            FindObjectOfType<AudioManager>().PlayOnShot("Explosion_ship", 1f);
            CreateExplosion();
            ui.GameOver();
        }
        if (collision.gameObject.tag == "BigMeteor")
        {
            FindObjectOfType<AudioManager>().PlayOnShot("Explosion_ship", 1f);
            CreateExplosion();
            gameObject.SetActive(false);
            ui.GameOver();
        }
        if (collision.gameObject.tag == "Enemy")
        {
            FindObjectOfType<AudioManager>().PlayOnShot("Explosion_ship", 1f);
            CreateExplosion();
            gameObject.SetActive(false);
            ui.GameOver();
        }

        if (collision.gameObject.tag == "EnemyBullet")
        {
            FindObjectOfType<AudioManager>().PlayOnShot("Explosion_ship", 1f);
            CreateExplosion();
            gameObject.SetActive(false);
            ui.GameOver();
        }
    }


    void CreateExplosion()
    {
        // Explosion colour matches the weapon in use; weapons 1 and 2 and any other value share
        // the blue one.
        switch (typeOfWeapon)
        {
            case 9:Instantiate(explosionMotherGreen, transform.position, transform.rotation); break;
            case 8: Instantiate(explosionPurple, transform.position, transform.rotation); break;
            case 7: Instantiate(explosionBlueLight, transform.position, transform.rotation); break;
            case 6: Instantiate(explosionOrange, transform.position, transform.rotation); break;
            case 5: Instantiate(explosionPink, transform.position, transform.rotation); break;
            case 4: Instantiate(explosionGreen, transform.position, transform.rotation); break;
            case 3: Instantiate(explosionYellow, transform.position, transform.rotation); break;
            case 2: Instantiate(explosionBlue, transform.position, transform.rotation); break;
            case 1: Instantiate(explosionBlue, transform.position, transform.rotation); break;
            default: Instantiate(explosionBlue, transform.position, transform.rotation); break;
        }
    }


    void ChangeColorToReverseYellow()
    {
        // MainModule is a handle onto the particle system, so setting startColor through this copy
        // changes the system itself.
        var settings = pS.main;
        sp.GlowColor = reverseYellow;
        settings.startColor = reverseYellow;
    }
    void ChangeColorToDefaultBlue()
    {

        var settings = pS.main;
        sp.GlowColor = defaultBlue;
        settings.startColor = defaultBlue;
    }
    void ChangeColorToBouncePink()
    {
        var settings = pS.main;
        sp.GlowColor = boucePink;
        settings.startColor = boucePink;
    }
    void ChangeColorToLaserGreen()
    {
        var settings = pS.main;
        sp.GlowColor = laserGreen;
        settings.startColor = laserGreen;
    }

    void ChangeColorToPlazmaBlue()
    {
        var settings = pS.main;
        sp.GlowColor = plazmaBlue;
        settings.startColor = plazmaBlue;
    }

    void ChangeColorToRocketPurple()
    {
        var settings = pS.main;
        sp.GlowColor = rocketPurple;
        settings.startColor = rocketPurple;
    }

    void ChangeColorToShotgunorange()
    {
        var settings = pS.main;
        sp.GlowColor = shotgunOrange;
        settings.startColor = shotgunOrange;
    }

    void ChangeColorToMotherGreen()
    {
        var settings = pS.main;
        sp.GlowColor = motherGreen;
        settings.startColor = motherGreen;
    }

    void ChangeColorRandom()
    {
        timerColorRandom -= Time.deltaTime;
        if (timerColorRandom <= 0f)
        {
            // Integer Range excludes its upper bound, so this picks 1 to 6, each mapped to a
            // weapon colour below.
            colorRandom = UnityEngine.Random.Range(1, 7);
            switch (colorRandom)
            {
                case 7: randomColor = defaultBlue;break;
                case 6: randomColor = reverseYellow; break;
                case 5: randomColor = boucePink; break;
                case 4: randomColor = laserGreen; break;
                case 3: randomColor = shotgunOrange; break;
                case 2: randomColor = plazmaBlue; break;
                case 1: randomColor = rocketPurple; break;
                default: randomColor = defaultBlue;break;
            }
            var settings = pS.main;
            sp.GlowColor = randomColor;
            settings.startColor = randomColor;
            // Holds each colour for half a second; timerColorRandom starts at 0, so the first
            // change happens on the first step.
            timerColorRandom = 0.5f;

        }
    }
    void ShieldActivate()
    {
            // The shield spawns at the ship's position and is not parented to the ship here.
            Instantiate(shield, transform.position, transform.rotation);
    }
    public void Save()
    {
        PlayerPrefs.SetInt("cash", cash);
        PlayGamesScript.AddScoreToLeaderboard("LEADERBOARD_CASH_ID", cash);
      
        Debug.Log("Leaderboard Update cash");
    }
    public void AddCash(int x)
    {
        // Reloads the stored total first, then adds and saves; stored 40 with x = 5 gives 45.
        cash = PlayerPrefs.GetInt("cash");
        cash+=x;
        Save();
    }
    public void Load()
    {
        // Missing keys read as 0, so a fresh install starts in tap mode, uses weapon 1 through
        // Fire's default case, and has fire rates of 0, meaning a shot every physics step while
        // ammo lasts.
        fingerFollow = !(PlayerPrefs.GetInt("fingerFollow") == 0);
        fingerFollowInt = PlayerPrefs.GetInt("fingerFollow");
        typeOfWeapon = PlayerPrefs.GetInt("typeOfWeapon");
        cash = PlayerPrefs.GetInt("cash");
        ammoPerDot = PlayerPrefs.GetInt("ammoPerDot");
        fireRate = PlayerPrefs.GetFloat("fireRate");
        fireRateWeapon3 = PlayerPrefs.GetFloat("fireRateWeapon3");
        fireRateWeapon4 = PlayerPrefs.GetFloat("fireRateWeapon4");
        fireRateWeapon5 = PlayerPrefs.GetFloat("fireRateWeapon5");
        fireRateWeapon6 = PlayerPrefs.GetFloat("fireRateWeapon6");
        fireRateWeapon7 = PlayerPrefs.GetFloat("fireRateWeapon7");
        fireRateWeapon8 = PlayerPrefs.GetFloat("fireRateWeapon8");
        fireRateWeapon9 = PlayerPrefs.GetFloat("fireRateWeapon9");
     }
}
