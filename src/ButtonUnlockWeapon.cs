/*
 * Shows or hides a weapon-unlock button based on a saved per-weapon flag, and keeps its price
 * label and clickability in step with the cash reported by UpMan. Start runs once to read the flag
 * chosen by type, and Update then redraws the label and recomputes interactable every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonUnlockWeapon : MonoBehaviour
{

    public int price;
    public Button thisButton;
    public UpgradeManager UpMan;

    public int type;
    public  Text priceTxt;

    /// <summary>
    /// These are filled only in Start from the matching PlayerPrefs key. A missing key reads as 0,
    /// which hides the button.
    /// </summary>
    int lockWeapon1, lockWeapon2, lockWeapon3, lockWeapon4, lockWeapon5, lockWeapon6, lockWeapon7;

    void Start()
    {
        // type selects one of the keys lockWeapon1 to lockWeapon7. Any other type reads nothing
        // and leaves the button shown.
        switch(type){
            case 7:
                lockWeapon7 = PlayerPrefs.GetInt("lockWeapon7");
                if(lockWeapon7 == 0){
                    gameObject.SetActive(false);
                }
                break;
            case 6:
                lockWeapon6 = PlayerPrefs.GetInt("lockWeapon6");
                if (lockWeapon6 == 0)
                {
                    gameObject.SetActive(false);
                }
                break;
            case 5:
                lockWeapon5 = PlayerPrefs.GetInt("lockWeapon5");
                if (lockWeapon5 == 0)
                {
                    gameObject.SetActive(false);
                }
                break;
            case 4:
                lockWeapon4 = PlayerPrefs.GetInt("lockWeapon4");
                if (lockWeapon4 == 0)
                {
                    gameObject.SetActive(false);
                }
                break;
            case 3:
                lockWeapon3 = PlayerPrefs.GetInt("lockWeapon3");
                if (lockWeapon3 == 0)
                {
                    gameObject.SetActive(false);
                }
                break;
            case 2:
                lockWeapon2 = PlayerPrefs.GetInt("lockWeapon2");
                if (lockWeapon2 == 0)
                {
                    gameObject.SetActive(false);
                }
                break;
            case 1:
                lockWeapon1 = PlayerPrefs.GetInt("lockWeapon1");
                if (lockWeapon1 == 0)
                {
                    gameObject.SetActive(false);
                }
                break;
            default: break;
        }
    }

    public void Vanish(){
        gameObject.SetActive(false);
    }

    void Update()
    {
        priceTxt.text = price + " $";
        // The check runs fresh each frame, so the button enables as soon as cash reaches price:
        // with price 50, cash 49 keeps it disabled and cash 50 enables it.
        if(UpMan.CashReturn() >= price){
            thisButton.interactable = true;
        }
        else{
            thisButton.interactable = false;
        }
    }

    public int ReturnPrice(){
        return price;
    }
}
