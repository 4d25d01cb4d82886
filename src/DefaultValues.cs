/*
 * Seeds PlayerPrefs with the inspector defaults on first launch and records whether this launch
 * was that first one. Awake checks the "Profile" key. When it reads 0, every setting, lock and
 * counter is written from the public fields and "Profile" becomes 1, so later launches leave saved
 * progress untouched. Because Awake runs before any Start in the loaded scene, scripts there that
 * read these keys in Start already see the defaults.
 */
using UnityEngine;

public class DefaultValues : MonoBehaviour
{
    private int profile;
    private int newbie;
    public int lifeToAds;
    public int fingerFollow;

    public float soundsScale, musicScale, sfxScale;
    public int typeOfWeapon;
    public float fireRateWeapon1And2, fireRateWeapon3, fireRateWeapon4, fireRateWeapon5, fireRateWeapon6, fireRateWeapon7, fireRateWeapon8, fireRateWeapon9;

    public int cash;
    public int score, bestScore;
    public int lvl;
    public int shield;
    public int shieldAnimacion;

    public int ammoPerDot, cashDrop, pravdepodobnostAmmo;
    public int lockWeapon1, lockWeapon2, lockWeapon3, lockWeapon4, lockWeapon5, lockWeapon6, lockWeapon7, lockWeapon8;

    private void Awake()
    {

        // GetInt returns 0 for a missing key, so a fresh install takes the seeding branch.
        profile = PlayerPrefs.GetInt("Profile");
        if (profile == 0)
        {
            PlayerPrefs.SetInt("Profile", 1);
            PlayerPrefs.SetInt("donor", 0);
            PlayerPrefs.SetInt("lifeToAds", lifeToAds);
            PlayerPrefs.SetFloat("soundsScale", soundsScale);
            PlayerPrefs.SetFloat("musicScale", musicScale);
            PlayerPrefs.SetFloat("sfxScale", sfxScale);
            PlayerPrefs.SetInt("fingerFollow", fingerFollow);
            // The first two weapons share one key, "fireRate", which holds fireRateWeapon1And2.
            PlayerPrefs.SetFloat("fireRate", fireRateWeapon1And2);
            PlayerPrefs.SetFloat("fireRateWeapon3", fireRateWeapon3);
            PlayerPrefs.SetFloat("fireRateWeapon4", fireRateWeapon4);
            PlayerPrefs.SetFloat("fireRateWeapon5", fireRateWeapon5);
            PlayerPrefs.SetFloat("fireRateWeapon6", fireRateWeapon6);
            PlayerPrefs.SetFloat("fireRateWeapon7", fireRateWeapon7);
            PlayerPrefs.SetFloat("fireRateWeapon8", fireRateWeapon8);
            PlayerPrefs.SetFloat("fireRateWeapon9", fireRateWeapon9);
            // The shield, typeOfWeapon, score, bestScore and lvl keys are written as floats, so
            // they must be read back with GetFloat.
            PlayerPrefs.SetFloat("shield", shield);
            PlayerPrefs.SetInt("shieldAnimacion", shieldAnimacion);
            PlayerPrefs.SetFloat("typeOfWeapon", typeOfWeapon);
            PlayerPrefs.SetInt("cash", cash);
            PlayerPrefs.SetFloat("score", score);
            PlayerPrefs.SetFloat("bestScore", bestScore);
            // One lvl value seeds all three keys: lvl1, lvl2 and lvl3.
            PlayerPrefs.SetFloat("lvl1", lvl);
            PlayerPrefs.SetFloat("lvl2", lvl);
            PlayerPrefs.SetFloat("lvl3", lvl);
            PlayerPrefs.SetInt("ammoPerDot", ammoPerDot);
            PlayerPrefs.SetInt("cashDrop", cashDrop);
            PlayerPrefs.SetInt("pravdepodobnostAmmo", pravdepodobnostAmmo);
            PlayerPrefs.SetInt("lockWeapon1", lockWeapon1);
            PlayerPrefs.SetInt("lockWeapon2", lockWeapon2);
            PlayerPrefs.SetInt("lockWeapon3", lockWeapon3);
            PlayerPrefs.SetInt("lockWeapon4", lockWeapon4);
            PlayerPrefs.SetInt("lockWeapon5", lockWeapon5);
            PlayerPrefs.SetInt("lockWeapon6", lockWeapon6);
            PlayerPrefs.SetInt("lockWeapon7", lockWeapon7);
            PlayerPrefs.SetInt("lockWeapon8", lockWeapon8);
            PlayerPrefs.SetInt("newbie", 1);

        }
        else
        {
            // newbie is 1 only on the launch that seeded the defaults and 0 on every later one.
            PlayerPrefs.SetInt("newbie", 0);
        }
        
    }
}
