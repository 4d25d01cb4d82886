/*
 * Drives the player ship's weapons and rotation. Start loads the fire intervals from PlayerPrefs,
 * arms the shared Timer and fills the ammo. On each physics step Fire picks a Weapon method by
 * typeOfWeapon. That method recolors the glow and particles, counts Timer down, and, once the
 * threshold is reached with enough ammo, spawns bullets, plays a sound, rearms Timer and deducts
 * the ammo cost. Update refills the ammo and refreshes the text, and TurnLeft and TurnRight apply
 * torque to the Rigidbody2D.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Responsible for firing weapons, can controlling rigidbody of the player.
/// Contains implement all weapon types
/// </summary>
public class PlayerUpgradeMenu : MonoBehaviour
{
    public float speedPlazma;
    /// <summary>
    /// Seconds between shots for weapons 1 and 2. The numbered fields below hold the intervals for
    /// weapons 3 to 8, and Load fills them all.
    /// </summary>
    private float fireRate;
    private float fireRateWeapon3;
    private float fireRateWeapon4;
    private float fireRateWeapon5;
    private float fireRateWeapon6;
    private float fireRateWeapon7;
    private float fireRateWeapon8;
    /// <summary>
    /// Selects the weapon in Fire: 1 to 8 map to Weapon1 through Weapon8, and any other value falls
    /// back to Weapon1.
    /// </summary>
    public int typeOfWeapon;
    /// <summary>
    /// One countdown is shared by every weapon, so a switch through ChangeWeapon keeps whatever
    /// time the previous weapon left on it.
    /// </summary>
    private float Timer;
    /// <summary>
    /// Each volley deducts that weapon's own cost: 1 for weapons 1, 4 and 5, 2 for weapons 2 and 3,
    /// 3 for weapon 7, 4 for weapon 8 and 5 for weapon 6.
    /// </summary>
    private int ammo;
    public Text ammoTxt;
    public GameObject shield;
    private Rigidbody2D rb;
    public GameObject bullet;
    public GameObject bulletYellow;
    public GameObject bulletBounce;
    public GameObject bulletLaser;
    public GameObject bulletShotgun;
    public GameObject bulletPlazma;
    public GameObject bulletRocket;
    public GameObject mainDelo;
    public GameObject sideDeloR;
    public GameObject sideDeloL;
    public GameObject backDelo;
    public GameObject laserDelo;
    public GameObject shotgun1;
    public GameObject shotgun2;
    public GameObject shotgun3;
    public GameObject shotgun4;
    /// <summary>
    /// The glow component that every ChangeColorTo method recolors together with pS.
    /// </summary>
    SpriteGlow sp;
    public ParticleSystem pS;
    public Color defaultBlue;
    public Color reverseYellow;
    public Color boucePink;
    public Color laserGreen;
    public Color shotgunOrange;
    public Color plazmaBlue;
    public Color rocketPurple;
    public float torqueSpeed = 30f;
    

    void Start()
    {
        // Init must run first because each weapon's color change writes to sp. Load must come
        // before SetFireTimer, so that the first shot waits the stored fireRate.
        Init();
        Load();
        SetFireTimer(fireRate);
        ammo = 100;
        rb = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        // Ammo is topped back up to 100 as soon as Update sees it at 10 or less.
        if (ammo <= 10)
        {
            ammo = 100;
        }

        WriteAmmoToText();
    }

    /// <summary>
    /// Firing runs on the physics step. Time.deltaTime read inside FixedUpdate returns the fixed
    /// timestep, so Timer drops by the same amount on each call.
    /// </summary>
    private void FixedUpdate()
    {
        Fire();
    }

    private void Init()
    {
        sp = GetComponent<SpriteGlow>();
    }

    private void WriteAmmoToText()
    {
        ammoTxt.text = "Ammo: " + ammo;
    }
    
    /// <summary>
    /// Fire currect weapon
    /// </summary>
    private void Fire()
    {
        switch (typeOfWeapon)
        {
            case 8:
                Weapon8();
                break;
            case 7:
                Weapon7();
                break;
            case 6:
                Weapon6();
                break;
            case 5:
                Weapon5();
                break;
            case 4:
                Weapon4();
                break;
            case 3:
                Weapon3();
                break;
            case 2:
                Weapon2();
                break;
            case 1:
                Weapon1();
                break;
            default:
                Weapon1();
                break;
        }
    }

    /// <summary>
    /// Rearms the countdown. Each weapon passes its own interval after a volley.
    /// </summary>
    private void SetFireTimer(float x)
    {
        Timer = x;
    }

    /// <summary>
    /// Create main bullet with defaultBlue effect.
    /// </summary>
    private void Weapon1()
    {
        ChangeColorToDefaultBlue();
        // Weapon1 has no branch for running out of ammo: with ammo below 1 it keeps counting Timer
        // down and does not fire.
        Timer -= Time.deltaTime;
        if (ammo >= 1 && Timer <= 0)
        {
            Instantiate(bullet, mainDelo.transform.position, transform.rotation);
            // An AudioManager must be in the scene, because FindObjectOfType returns null without
            // one and the Play call would then fail.
            FindObjectOfType<AudioManager>().Play("1_2_3_5");
            SetFireTimer(fireRate);
            ammo--;
        }
    }
    /// <summary>
    /// Create 2 side bullets with defaultBlue effect
    /// </summary>
    private void Weapon2()
    {
        ChangeColorToDefaultBlue();
        Timer -= Time.deltaTime;
        if (ammo >= 2)
        {
            // The threshold is -0.3 instead of 0, so the pair of side bullets comes every fireRate
            // plus 0.3 seconds. With fireRate 0.2, a volley fires every 0.5 seconds.
            if (Timer <= -0.3)
            {
                Instantiate(bullet, sideDeloL.transform.position, transform.rotation);
                Instantiate(bullet, sideDeloR.transform.position, transform.rotation);
                FindObjectOfType<AudioManager>().Play("PowerLaser");
                SetFireTimer(fireRate);
                ammo = ammo - 2;
            }
        }
        else
        {
            SetDefaultWeapon();
        }
    }
    /// <summary>
    /// Create main bullet, back bullet with reverseYellow effect
    /// </summary>
    private void Weapon3()
    {
        ChangeColorToReverseYellow();
        Timer -= Time.deltaTime;
        if(ammo >= 2)
        {
            if (Timer <= 0)
            {
                Instantiate(bulletYellow, mainDelo.transform.position, transform.rotation);
                // The rear bullet takes backDelo's rotation rather than the ship's, so its
                // direction depends on how that child is turned.
                Instantiate(bulletYellow, backDelo.transform.position, backDelo.transform.rotation);
                FindObjectOfType<AudioManager>().Play("1_2_3_5");
                SetFireTimer(fireRateWeapon3);
                ammo = ammo - 2;
            }
        }
        else
        {
            SetDefaultWeapon();
        }
    }
    /// <summary>
    /// Create a single laser, whith laserGreen effect
    /// </summary>
    private void Weapon4()
    {
        ChangeColorToLaserGreen();
        Timer -= Time.deltaTime;
        if(ammo >= 1)
        {
            if (Timer <= 0)
            {
                // Unity names an instantiated object after its prefab with a (Clone) suffix. The
                // beam spawns only while no object has this name, so one laser persists while ammo
                // still drains by 1 per interval.
                if (GameObject.Find("Laser(Clone)") == null)
                {
                    Instantiate(bulletLaser, laserDelo.transform.position, transform.rotation);
                    FindObjectOfType<AudioManager>().Play("4");
                }
                SetFireTimer(fireRateWeapon4);
                ammo = ammo - 1;
            }
        }
        else
        {
            // When ammo runs out, the lingering beam is removed before the default-weapon call.
            Destroy(GameObject.Find("Laser(Clone)"));
            SetDefaultWeapon();
        }
    }
    /// <summary>
    /// Create bounce bullet, with bouncePink effect
    /// </summary>
    private void Weapon5()
    {
        ChangeColorToBouncePink();
        Timer -= Time.deltaTime;
        if(ammo >= 1)
        {
            if (Timer <= 0)
            {
                Instantiate(bulletBounce, mainDelo.transform.position, transform.rotation);
                FindObjectOfType<AudioManager>().Play("1_2_3_5");
                SetFireTimer(fireRateWeapon5);
                ammo--;
            }
        }
        else
        {
            SetDefaultWeapon();
        }
    }
    /// <summary>
    /// Create diffirent shoting bullets with shotgunOrange effect
    /// </summary>
    private void Weapon6()
    {
        ChangeColorToShotgunorange();
        Timer -= Time.deltaTime;
        if(ammo >= 5)
        {
            if (Timer <= 0)
            {
                // Five bullets fire per volley: one at mainDelo and one at each shotgun child,
                // using that child's rotation. This matches the cost of 5 ammo.
                Instantiate(bulletShotgun, mainDelo.transform.position, transform.rotation);
                Instantiate(bulletShotgun, shotgun1.transform.position, shotgun1.transform.rotation);
                Instantiate(bulletShotgun, shotgun2.transform.position, shotgun2.transform.rotation);
                Instantiate(bulletShotgun, shotgun3.transform.position, shotgun3.transform.rotation);
                Instantiate(bulletShotgun, shotgun4.transform.position, shotgun4.transform.rotation);
                FindObjectOfType<AudioManager>().Play("6");
                SetFireTimer(fireRateWeapon6);
                ammo = ammo - 5;
            }
        }
        else
        {
            SetDefaultWeapon();
        }
    }
    /// <summary>
    /// Create large main bullet with plazmaBlue effect
    /// </summary>
    private void Weapon7()
    {
        ChangeColorToPlazmaBlue();
        Timer -= Time.deltaTime;
        if(ammo >= 3)
        {
            if (Timer <= 0)
            {
                // The plasma bullet uses mainDelo's rotation rather than the ship's own.
                Instantiate(bulletPlazma, mainDelo.transform.position, mainDelo.transform.rotation);
                FindObjectOfType<AudioManager>().Play("7");
                SetFireTimer(fireRateWeapon7);
                ammo = ammo - 3;
            }
        }
        else
        {
            SetDefaultWeapon();
        }
    }
    /// <summary>
    /// Create rockets for enemy with rocketPurple effect
    /// </summary>
    private void Weapon8()
    {
        ChangeColorToRocketPurple();
        Timer -= Time.deltaTime;
        if(ammo >= 4)
        {
            if (Timer <= 0)
            {
                // Rockets spawn only while an object tagged Enemy, Meteor or BigMeteor exists.
                // Otherwise Timer keeps falling below zero and no ammo is spent, so a rocket
                // launches on the first step a target appears.
                if (GameObject.FindGameObjectWithTag("Enemy") != null || GameObject.FindGameObjectWithTag("Meteor") != null ||  GameObject.FindGameObjectWithTag("BigMeteor") != null)
                {
                    Instantiate(bulletRocket, mainDelo.transform.position, transform.rotation);
                    FindObjectOfType<AudioManager>().Play("8");
                    SetFireTimer(fireRateWeapon8);
                    ammo -= 4;
                }
            }
        }
        else
        {
            SetDefaultWeapon();
        }
    }

    private void SetDefaultWeapon()
    {
    }

    public void ChangeWeapon(int x)
    {
        // Removing the beam here keeps a weapon 4 laser from outliving a switch to another weapon.
        Destroy(GameObject.Find("Laser(Clone)"));
        typeOfWeapon = x;
    }
    
    private void ChangeColorToReverseYellow()
    {
        // ParticleSystem.main returns a struct, but its setters write through to the particle
        // system, so setting startColor on this local copy still takes effect.
        var main = pS.main;
        sp.GlowColor = reverseYellow;
        main.startColor = reverseYellow;
    }

    private void ChangeColorToDefaultBlue()
    {
        var main = pS.main;
        sp.GlowColor = defaultBlue;
        main.startColor = defaultBlue;
    }

    private void ChangeColorToBouncePink()
    {
        var main = pS.main;
        sp.GlowColor = boucePink;
        main.startColor = boucePink;
    }

    private void ChangeColorToLaserGreen()
    {
        var main = pS.main;
        sp.GlowColor = laserGreen;
        main.startColor = laserGreen;
    }

    private void ChangeColorToPlazmaBlue()
    {
        var main = pS.main;
        sp.GlowColor = plazmaBlue;
        main.startColor = plazmaBlue;
    }

    private void ChangeColorToRocketPurple()
    {
        var main = pS.main;
        sp.GlowColor = rocketPurple;
        main.startColor = rocketPurple;
    }

    private void ChangeColorToShotgunorange()
    {
        var main = pS.main;
        sp.GlowColor = shotgunOrange;
        main.startColor = shotgunOrange;
    }

    /// <summary>
    /// Negative torque turns a Rigidbody2D clockwise, and TurnLeft applies the positive value to
    /// turn counterclockwise. rb is assigned in Start, so both methods rely on Start having run.
    /// </summary>
    public void TurnRight()
    {
        rb.AddTorque(-torqueSpeed);
    }

    public void TurnLeft()
    {
        rb.AddTorque(torqueSpeed);
    }

    private void Load()
    {
        // PlayerPrefs.GetFloat returns 0 for a missing key, so a weapon with no saved interval
        // fires on every physics step that it has ammo.
        fireRate = PlayerPrefs.GetFloat("fireRate");
        fireRateWeapon3 = PlayerPrefs.GetFloat("fireRateWeapon3");
        fireRateWeapon4 = PlayerPrefs.GetFloat("fireRateWeapon4");
        fireRateWeapon5 = PlayerPrefs.GetFloat("fireRateWeapon5");
        fireRateWeapon6 = PlayerPrefs.GetFloat("fireRateWeapon6");
        fireRateWeapon7 = PlayerPrefs.GetFloat("fireRateWeapon7");
        fireRateWeapon8 = PlayerPrefs.GetFloat("fireRateWeapon8");
    }
}
