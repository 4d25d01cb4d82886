/*
 * Destroys this panel object once the shield's value falls below valueForOn, or on the first frame
 * if no "Shield(Clone)" object existed at Start. The lookup is never repeated.
 */
using UnityEngine;

public class ShieldInPanelInfo : MonoBehaviour
{
    GameObject shieldGO;
    Shield shield;

    public int valueForOn;

    private int activShields;

    void Start()
    {
        shieldGO = GameObject.Find("Shield(Clone)");
        if(shieldGO != null){
            shield = shieldGO.GetComponent<Shield>();
        }
    }

    void Update()
    {
        if(shield != null){
            activShields = shield.ReturnShieldValue();
            if (activShields < valueForOn){
                Destroy(this.gameObject);
            }  
        }
        else{
            Destroy(this.gameObject);
        }
    }
}
