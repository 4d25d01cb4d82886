/*
 * Keeps a shield on the player that absorbs a stored number of hits. Start reads the hit count and
 * skin choice from PlayerPrefs and finds the Player-tagged object. Update copies that object's
 * position and rotation each frame. Each trigger contact with one of four hostile tags spends one
 * hit until CheckDestroy removes the shield at zero.
 */
using UnityEngine;

public class Shield : MonoBehaviour
{
    public GameObject ShieldTheme1;
    public GameObject ShieldTheme2;
    private int valueOfShields;
    private int TypeOfShield;

    public GameObject followThisObject;

    void Start()
    {
        valueOfShields = PlayerPrefs.GetInt("shield");
        TypeOfShield = PlayerPrefs.GetInt("shieldAnimacion");
        followThisObject = GameObject.FindGameObjectWithTag("Player");
        // A count of zero or less, including a never-written key, destroys the shield before it is
        // shown; Destroy is deferred, so the skin setup below still runs.
        CheckDestroy();

        // Value 1 selects the first skin; every other value, including 0, selects the second.
        if (TypeOfShield == 1)
        {
            ShieldTheme1.SetActive(true);
            ShieldTheme2.SetActive(false);
        }
        else 
        {
            ShieldTheme1.SetActive(false);
            ShieldTheme2.SetActive(true);
        }
    }

    void Update()
    {
        if(followThisObject != null)
        { 
            transform.position = followThisObject.transform.position;
            transform.rotation = followThisObject.transform.rotation;
        }
        else
        {
            Debug.Log("Shield doesnt follow target, becouse follow object isnt selected");
        }
        
   
    }

    private void CheckDestroy()
    {
        if (valueOfShields <= 0)
        {
            Destroy(this.gameObject);
        }
    }

    public int ReturnShieldValue()
    {
        return valueOfShields;
    }

    void OnTriggerEnter2D(Collider2D col)
    {

        if(col.gameObject.tag == "Meteor")
        {
            valueOfShields -= 1;
            CheckDestroy();
        }
        if (col.gameObject.tag == "BigMeteor")
        {
            valueOfShields -= 1;
            CheckDestroy();
        }
        if (col.gameObject.tag == "Enemy")
        {
            valueOfShields -= 1;
            CheckDestroy();
        }
        if (col.gameObject.tag == "EnemyBullet")
        {
            valueOfShields -= 1;
            CheckDestroy();
        }
    }
}
