/*
 * Runs one shop button for an upgrade picked by type: 1 calls UpgradeFireRate, 2
 * UpgradeShieldValue, 3 UpgradeAmmoDot and 4 UpgradeCashDrop. Start loads the level from the
 * PlayerPrefs key "lvl" plus the type and prices it from the price fields. Each frame, Update
 * refreshes the level, price and before/after labels from UpgradeManager. The button is enabled
 * only when CashReturn covers priceActual and the level is below lvlMax. BuyUpgrade raises and
 * saves the level, charges the old price, reprices, and asks UpgradeManager to apply the upgrade.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonUpgrade : MonoBehaviour {
    public Text priceTxt;
    public Text buttonTxt;
    public Text levelTxt;
    public Button thisButton;
    public Text oldUpgradeTxt;
    public Text newUpgradeTxt;
    /// <summary>
    /// These hold the label templates captured in Start; without them, every Update would prepend
    /// another number to text it had already rewritten.
    /// </summary>
    string oldUpgradeTxtString;
    string newUpgradeTxtString;
    public int price;
    public int price1;
    public int price2;
    public int price3;
    public int price4;
    public int price5;
    public int price6;
    public int priceActual;
    public int type;
    /// <summary>
    /// An unsaved key, or a type outside 1–4, leaves this at 0, which uses the base price.
    /// </summary>
    int lvl;
    public int lvlMax;
    public UpgradeManager UpMan;
    // Use this for initialization
    void Start () {
        LoadValues();

        // This has to run before the first Update, which overwrites both labels.
        oldUpgradeTxtString = oldUpgradeTxt.text ;
        newUpgradeTxtString = newUpgradeTxt.text ;

        priceActualUpdate();
    }

    void LoadValues()
    {
        switch (type)
        {
            case 4:
                lvl = PlayerPrefs.GetInt("lvl4");
                break;
            case 3:
                lvl = PlayerPrefs.GetInt("lvl3");
                break;
            case 2:
                lvl = PlayerPrefs.GetInt("lvl2");
                break;
            case 1:
                lvl = PlayerPrefs.GetInt("lvl1");
                break;

        }
    }
	
	// Update is called once per frame
	void Update () {
        UpgradesTxtUpdate();

        if (UpMan.CashReturn() >= (priceActual))
        {
            // With enough cash, the level limit still decides; without enough cash, the button is
            // disabled whatever the level.
            if (lvl >= (lvlMax))
            {
                thisButton.interactable = false;
                buttonTxt.text = "Max";
            }
            else
            {
                thisButton.interactable = true;
            }
                
        }
        else 
        {
            thisButton.interactable = false;
        }
    }
    public void BuyUpgrade()
    {
        if (UpMan.CashReturn() >= (priceActual))
        {
            switch (type)
            {
                case 4:
                    lvl += 1;
                    PlayerPrefs.SetInt("lvl4", lvl);
                    // The charge happens before priceActualUpdate, so the player pays for the
                    // level just bought. Example: at lvl 0 they pay price, and priceActual then
                    // becomes price1.
                    UpMan.CashDecreased(priceActual);
                    priceActualUpdate();
                    UpMan.UpgradeCashDrop();
                    break;
                case 3:
                    lvl += 1;
                    PlayerPrefs.SetInt("lvl3", lvl);
                    UpMan.CashDecreased(priceActual);
                    priceActualUpdate();
                    UpMan.UpgradeAmmoDot();
                    break;
                case 2:
                    lvl += 1;
                    PlayerPrefs.SetInt("lvl2", lvl);
                    UpMan.CashDecreased(priceActual);
                    priceActualUpdate();
                    UpMan.UpgradeShieldValue();
                    break;
                case 1:
                    lvl += 1;
                    PlayerPrefs.SetInt("lvl1", lvl);
                    UpMan.CashDecreased(priceActual);
                    priceActualUpdate();
                    UpMan.UpgradeFireRate();
                    break;

            }
        }
        
        
        
    }

    void priceActualUpdate()
    {
        // Levels 1–6 map to price1–price6; 0 and any other value use price. For example, lvl 3
        // gives price3.
        switch (lvl)
        {
           case 6:
                priceActual = price6;
                break;
            case 5:
                priceActual = price5;
                break;
            case 4:
                priceActual = price4;
                break;
            case 3:
                priceActual = price3;
                break;
            case 2:
                priceActual = price2;
                break;
            case 1:
                priceActual = price1;
                break;
            default:
                priceActual = price;
                break;
        }
    }

    void UpgradesTxtUpdate()
    {
        levelTxt.text = "Lvl: " + lvl;
        priceTxt.text = "Price: " + priceActual;
        switch (type)
        {
            case 4:
                // The "new" label shows the current value plus a fixed step: 5 for cash drop, 1
                // for ammo and for shield, and ReturnFireRateAdder for fire rate.
                oldUpgradeTxt.text = UpMan.ReturnCashDrop() + " " + oldUpgradeTxtString;
                if (lvl == lvlMax)
                {
                    newUpgradeTxt.text = "Max";
                }
                else
                {
                    newUpgradeTxt.text = (UpMan.ReturnCashDrop() + 5) + " " + newUpgradeTxtString;
                }
                break;
            case 3:
                oldUpgradeTxt.text = UpMan.ReturnAmmoDot() + " " + oldUpgradeTxtString;
                if (lvl == lvlMax)
                {
                    newUpgradeTxt.text = "Max";
                }
                else
                {
                    newUpgradeTxt.text = (UpMan.ReturnAmmoDot() + 1) + " " + newUpgradeTxtString;
                }
                break;
            case 2:
                oldUpgradeTxt.text = UpMan.ReturnShieldValue() + " " + oldUpgradeTxtString;
                if (lvl == lvlMax)
                {
                    newUpgradeTxt.text = "Max";
                }
                else
                {
                    newUpgradeTxt.text = (UpMan.ReturnShieldValue() + 1) + " " + newUpgradeTxtString;
                }
                break;
            case 1:
                // "F1" gives one decimal place, so a rate of 2 shows as "2.0".
                oldUpgradeTxt.text = UpMan.ReturnRealFireRate().ToString("F1") + " " + oldUpgradeTxtString;
                if (lvl == lvlMax)
                {
                    newUpgradeTxt.text = "Max";
                }
                else
                {
                    newUpgradeTxt.text = (UpMan.ReturnRealFireRate() + UpMan.ReturnFireRateAdder()).ToString("F1") + " " + newUpgradeTxtString;
                }
                break;

        }
    }
}
