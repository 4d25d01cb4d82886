/*
 * Keeps the upgrade screen's copy of cash and upgrade stats, loaded from PlayerPrefs in Start and
 * written back after every change so other scenes read the new values. Each upgrade method applies
 * a fixed step and saves at once. Each unlock method charges the matching button's price and
 * reveals the weapon. Update redraws the cash text every frame from the cached value.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeManager : MonoBehaviour
{

    /// <summary>
    /// Negative, so each UpgradeFireRate lowers the stored value: 1.0 becomes 0.9 after one upgrade
    /// and 0.8 after two.
    /// </summary>
    private float fireRateAdder = -0.1f;
    private float fireRate;

    public Shield shieldScript;

    private int cash;
    private int shield;
    private int ammoPerDot;
    private int cashDrop;

    GameObject[] gameObjects;

    public Text cashTxt;
    public ButtonUnlockWeapon btnWeapon1;
    public ButtonUnlockWeapon btnWeapon2;
    public ButtonUnlockWeapon btnWeapon3;
    public ButtonUnlockWeapon btnWeapon4;
    public ButtonUnlockWeapon btnWeapon5;
    public ButtonUnlockWeapon btnWeapon6;
    public ButtonUnlockWeapon btnWeapon7;

    public GameObject weaponShow1;
    public GameObject weaponShow2;
    public GameObject weaponShow3;
    public GameObject weaponShow4;
    public GameObject weaponShow5;
    public GameObject weaponShow6;
    public GameObject weaponShow7;

    public Button earnCashBtn;

    void Start()
    {
        Load();
        CheckShowWeapons();
    }

    public void Load()
    {
        // A never-written key reads as 0, or 0.0 for fireRate.
        cash = PlayerPrefs.GetInt("cash");
        shield = PlayerPrefs.GetInt("shield");
        fireRate = PlayerPrefs.GetFloat("fireRate");
        ammoPerDot = PlayerPrefs.GetInt("ammoPerDot");
        cashDrop = PlayerPrefs.GetInt("cashDrop");
    }

    void Update()
    {
        CashTxtUpdate();
    }

    private void CashTxtUpdate() // Update cash during game
    {
        // Runs every frame, so the text follows cash changes without explicit refresh calls.
        cashTxt.text = "Cash: " + cash;
    }

    public int CashReturn()
    {
        return cash;
    }
    
    /// <summary>
    /// No balance check happens here and the result can fall below zero, so any affordability check
    /// belongs to the caller.
    /// </summary>
    public void CashDecreased(int price)           // Decreases by value 
    {
        cash = cash - price;
        PlayerPrefs.SetInt("cash", cash);
    }
    
    public void UpgradeFireRate()      // fire rate upgrade flow
    {
        fireRate = fireRate + fireRateAdder;
        PlayerPrefs.SetFloat("fireRate", fireRate);
    }

    public float ReturnRealFireRate()
    {
        return fireRate;
    }

    public float ReturnFireRateAdder()
    {
        return fireRateAdder;
    }

    public void UpgradeShieldValue()      // shield value upgrade flow
    {
        // Writes the same shield key that Shield reads in Start, so the extra hit applies to the
        // next shield created.
        shield = shield + 1;
        PlayerPrefs.SetInt("shield", shield);
    }

    public int ReturnShieldValue()
    {
        return shield;
    }

    public void UpgradeAmmoDot()              // ammo dot upgrade flow
    {
        ammoPerDot = ammoPerDot + 1;
        PlayerPrefs.SetInt("ammoPerDot", ammoPerDot);
    }
    public int ReturnAmmoDot()
    {
        return ammoPerDot;
    }

    public void UpgradeCashDrop()         // cash drop increase
    {
        // Each upgrade adds 5: 0, 5, 10 and so on.
        cashDrop = cashDrop + 5;
        PlayerPrefs.SetInt("cashDrop", cashDrop);
    }
    public int ReturnCashDrop()
    {
        return cashDrop;
    }


    public void CheckShowWeapons()
    {
        // Zero means unlocked, and a never-written key also reads as 0, so it counts as unlocked.
        // This only activates displays and never hides one.
        if(PlayerPrefs.GetInt("lockWeapon1") == 0)
        {
            weaponShow1.SetActive(true);
        }
        if (PlayerPrefs.GetInt("lockWeapon2") == 0)
        {
            weaponShow2.SetActive(true);
        }
        if (PlayerPrefs.GetInt("lockWeapon3") == 0)
        {
            weaponShow3.SetActive(true);
        }
        if (PlayerPrefs.GetInt("lockWeapon4") == 0)
        {
            weaponShow4.SetActive(true);
        }
        if (PlayerPrefs.GetInt("lockWeapon5") == 0)
        {
            weaponShow5.SetActive(true);
        }
        if (PlayerPrefs.GetInt("lockWeapon6") == 0)
        {
            weaponShow6.SetActive(true);
        }
        if (PlayerPrefs.GetInt("lockWeapon7") == 0)
        {
            weaponShow7.SetActive(true);
        }

    }



    /// <summary>
    /// The price is read from the button before Vanish is called on it, and cash is saved before
    /// the weapon is shown. The other six unlock methods follow the same steps with their own
    /// button, display and achievement.
    /// </summary>
    public void UnlockWeapon1()
    {
        PlayerPrefs.SetInt("lockWeapon1", 0);
        cash = cash - btnWeapon1.ReturnPrice();
        PlayerPrefs.SetInt("cash", cash);
        weaponShow1.SetActive(true);
        btnWeapon1.Vanish();

        PlayGamesScript.UnlockAchievement("YOUR_ACHIEVEMENT_ID_IM_A_COLLECTOR");
    }
    public void UnlockWeapon2()
    {
        PlayerPrefs.SetInt("lockWeapon2", 0);
        cash = cash - btnWeapon2.ReturnPrice();
        PlayerPrefs.SetInt("cash", cash);
        weaponShow2.SetActive(true);
        btnWeapon2.Vanish();

        PlayGamesScript.UnlockAchievement("YOUR_ACHIEVEMENT_ID_I_CAN_CHANGE_A_WEAPON");
    }
    public void UnlockWeapon3()
    {
        PlayerPrefs.SetInt("lockWeapon3", 0);
        cash = cash - btnWeapon3.ReturnPrice();
        PlayerPrefs.SetInt("cash", cash);
        weaponShow3.SetActive(true);
        btnWeapon3.Vanish();

        PlayGamesScript.UnlockAchievement("YOUR_ACHIEVEMENT_ID_WOW_A_NEW_WEAPON");
    }
    public void UnlockWeapon4()
    {
        PlayerPrefs.SetInt("lockWeapon4", 0);
        cash = cash - btnWeapon4.ReturnPrice();
        PlayerPrefs.SetInt("cash", cash);
        weaponShow4.SetActive(true);
        btnWeapon4.Vanish();

        PlayGamesScript.UnlockAchievement("YOUR_ACHIEVEMENT_ID_I_CAN_CHANGE_A_WEAPON_TOO");
    }
    public void UnlockWeapon5()
    {
        PlayerPrefs.SetInt("lockWeapon5", 0);
        cash = cash - btnWeapon5.ReturnPrice();
        PlayerPrefs.SetInt("cash", cash);
        weaponShow5.SetActive(true);
        btnWeapon5.Vanish();

        PlayGamesScript.UnlockAchievement("YOUR_ACHIEVEMENT_ID_I_HAVE_ANOTHER_ONE");
    }
    public void UnlockWeapon6()
    {
        PlayerPrefs.SetInt("lockWeapon6", 0);
        cash = cash - btnWeapon6.ReturnPrice();
        PlayerPrefs.SetInt("cash", cash);
        weaponShow6.SetActive(true);
        btnWeapon6.Vanish();

        PlayGamesScript.UnlockAchievement("YOUR_ACHIEVEMENT_ID_FOURTH_MEET");
    }
    public void UnlockWeapon7()
    {
        PlayerPrefs.SetInt("lockWeapon7", 0);
        cash = cash - btnWeapon7.ReturnPrice();
        PlayerPrefs.SetInt("cash", cash);
        weaponShow7.SetActive(true);
        btnWeapon7.Vanish();

        PlayGamesScript.UnlockAchievement("YOUR_ACHIEVEMENT_ID_PENTAGON");
    }

    public void DeleteBullets()
    {
        // Finds only active objects tagged Bullet, then destroys each of them.
        gameObjects = GameObject.FindGameObjectsWithTag("Bullet");

        for (var i = 0; i < gameObjects.Length; i++)
        {
            Destroy(gameObjects[i]);
        }
    }

    public void AddCash(int x)
    {
        // Re-reads the saved balance first, so cash written by other code since Load is not
        // overwritten by the cached value.
        cash = PlayerPrefs.GetInt("cash");
        cash = cash + x;
        PlayerPrefs.SetInt("cash", cash);

        // Posts the new total balance, not the amount just added.
        PlayGamesScript.AddScoreToLeaderboard("LEADERBOARD_CASH_ID", cash);

    }

    public void HideEarnBtn()
    {
        // Makes the button unclickable without hiding it.
        earnCashBtn.interactable = false;
    }
}
