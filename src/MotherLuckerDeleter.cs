/*
 * Deactivates its own object at start when the lockWeapon8 key reads 0.
 */
using UnityEngine;

public class MotherLuckerDeleter : MonoBehaviour
{


    void Start()
    {
        if (PlayerPrefs.GetInt("lockWeapon8") == 0)
        {
            gameObject.SetActive(false);
        }
      
    }

}
