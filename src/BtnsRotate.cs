/*
 * Turns the ship in the upgrade menu while an on-screen button is held. The pointer events set a
 * hold flag for this button's side, and Update calls TurnLeft or TurnRight on the ship's
 * PlayerUpgradeMenu on every frame that flag is set.
 */
using UnityEngine;

public class BtnsRotate : MonoBehaviour {
    public bool left;
    public GameObject ship;
    PlayerUpgradeMenu shipScript;
    bool HoldRight = false;
    bool HoldLeft = false;


    void Start () {
		if(ship !=null)
        {
            shipScript = ship.GetComponent<PlayerUpgradeMenu>();
        }

        
	}
	
	// Update is called once per frame
	void Update () {
        // There is one turn call per frame, so the total turn depends on how many frames the
        // button stays held.
        if (left ==true&& HoldLeft == true)
        {
            shipScript.TurnLeft();
        }
        if (left == false&&HoldRight == true)
        {
            shipScript.TurnRight();
        }

        
    }

    /// <summary>
    /// The left field decides which of the two hold flags this button drives.
    /// </summary>
    public void OnPointerDown()
    {

       
            
        if (left == true)
        {
            HoldLeft = true;
        }
        if (left == false)
        {
            HoldRight = true;
        }

       


    }
    public void OnPointerUp()
    {

      
            
        if (left == true)
        {
            HoldLeft = false;
        }
        if (left == false)
        {
            HoldRight = false;
        }




    }


}
