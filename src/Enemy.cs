/*
 * Drives an enemy that drifts horizontally while spinning and reacts to what it hits. Start picks
 * the direction from the spawn side, reads the cashDrop chance and finds the ScoreManager by
 * object name, and FixedUpdate then calls Move every physics step. OnTriggerEnter2D decides per
 * tag whether the object explodes, scores, may drop an Ammo pickup through HodKockou, or leaves a
 * single shadow on a wall.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public float rotationSpeed;
    public float speed;
    private int cashDrop;
    public bool makeShadow = true;
    public GameObject vybuch;
    public GameObject shadow;    
    public GameObject Ammo;

    private GameObject sMGO;
    private ScoreManager sm;
    public int scoreForMeteor;
    private Vector3 tempPos;
    private int smer;

    void Start()
    {
        tempPos = gameObject.transform.position;
        cashDrop = PlayerPrefs.GetInt("cashDrop");
        sMGO = GameObject.Find("ScoreManager");
        sm = sMGO.GetComponent<ScoreManager>();
        // An enemy spawned left of x = 0 moves right (smer 0), and any other enemy moves left
        // (smer 1).
        if (tempPos.x < 0)
        {
            smer = 0;
        }
        else
        {
            smer = 1;
        }
    }

    private void FixedUpdate()
    {
        Move();

    }

    //=========Движение=======
    public  void Move()
    {
        // The spin is rotationSpeed degrees per physics step and is not scaled by time.
        transform.Rotate(0, 0, rotationSpeed);
        if (smer == 0)
        {
            transform.position += new Vector3(speed * Time.deltaTime, 0.0f, 0); //вправо
        }
        if (smer == 1)
        {
            transform.position += new Vector3(-speed * Time.deltaTime, 0.0f, 0);
        }

    }
    //==============

    public  void HodKockou()
    {
        // chanceD runs from 0 to 99 and the test is <=, so a cashDrop of 10 drops on 11 values out
        // of 100.
        int chanceD = Random.Range(0, 100);
        if (chanceD <= cashDrop)
        {
             Instantiate(Ammo, transform.position, transform.rotation);
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Bullet")
        {
            HodKockou();
            // Destroy only takes effect after the frame, so the sound, vybuch and score lines
            // after it still run.
            Destroy(this.gameObject);
            FindObjectOfType<AudioManager>().PlayOnShot("Explosion_meteor");
            Instantiate(vybuch, transform.position, transform.rotation);
            sm.AddScore(scoreForMeteor);
        }
        if (col.gameObject.tag == "Deleter")
        {
            Destroy(this.gameObject);
        }
        if (col.gameObject.tag == "Explosion")
        {
            FindObjectOfType<AudioManager>().PlayOnShot("Explosion_meteor");
            Instantiate(vybuch, transform.position, transform.rotation);
            Destroy(this.gameObject);
        }
        if (col.gameObject.tag == "Shield")
        {
            Destroy(this.gameObject);
            FindObjectOfType<AudioManager>().PlayOnShot("Explosion_meteor");
            Instantiate(vybuch, transform.position, transform.rotation);
            sm.AddScore(scoreForMeteor);
        }
        if (col.gameObject.tag == "Wall" && makeShadow)
        {
            Instantiate(shadow, transform.position, shadow.transform.rotation);
            makeShadow = false;
        }
        
    }
}
