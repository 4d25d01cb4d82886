/*
 * Drives a meteor that drifts horizontally while spinning and reacts by tag to what it hits. Start
 * calls Init to get the spawn position, a randomised speed and, outside the tutorial scenes, the
 * ScoreManager, then picks direction and spin and reads the drop chances from PlayerPrefs.
 * FixedUpdate moves it each physics step. OnTriggerEnter2D branches on type, 1 or 2, to explode,
 * score, drop an Ammo pickup via HodKockou, spawn a meteorDestroyed object, or leave one shadow on
 * a wall in the Game scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Meteor : MonoBehaviour
{
    public float speed;
    private float realSpeed;
     private int smer;
    public bool makeShadow = true;
    private Vector3 tempPos;
    public  GameObject Ammo, vybuch;
    private int pravdepodobnostAmmo;
    private int cashDrop;
    public float rotationSpeed;
    public GameObject meteorDestroyed, shadow;
    public int type;
    private Vector3 temp;
    string sceneName;

    private GameObject sMGO;
    private ScoreManager sm;
    public int scoreForMeteor;

    void Init()
    {
        tempPos = gameObject.transform.position;
        // Speed varies per meteor from speed - speed/7 to speed + speed/6, so with speed 7 it lies
        // between 6 and about 8.17.
        realSpeed = Random.Range(speed - speed / 7, speed + speed / 6);
        Scene currentScene = SceneManager.GetActiveScene();
        sceneName = currentScene.name;
        // In the tutorial scenes no ScoreManager is looked up and sm stays null, so the scoring
        // branches below skip the score there.
        if (sceneName != "Tutorial" && sceneName != "TutorialPlay")
        {
            sMGO = GameObject.Find("ScoreManager");
            sm = sMGO.GetComponent<ScoreManager>();
        }

    }

  

    void Start()
    {
        Init();

        // This reads tempPos, so Init must run first. A meteor spawned left of x = 0 moves right
        // (smer 0), and any other meteor moves left.
        if (tempPos.x < 0)
        {
            smer = 0;
        }
        else
        {
            smer = 1;
        }

        // This overwrites any inspector rotationSpeed with a random spin of up to 2.5 degrees per
        // physics step in either direction.
        rotationSpeed = Random.Range(-2.5f, 2.5f);
        cashDrop = PlayerPrefs.GetInt("cashDrop"); 
        pravdepodobnostAmmo = PlayerPrefs.GetInt("pravdepodobnostAmmo");
    }

    private void FixedUpdate()
    {

        Move();
        
    }

    //=========Движение=======
    public  void Move()
    {
         transform.Rotate(0, 0, rotationSpeed);
        if (smer == 0)
        {
            // Because Move is called from FixedUpdate, Time.deltaTime here is the fixed step, so
            // the meteor moves realSpeed units per second of game time.
            transform.position += new Vector3(realSpeed * Time.deltaTime, 0.0f, 0); //вправо
        }
        if (smer == 1)
        {
            transform.position += new Vector3(-realSpeed * Time.deltaTime, 0.0f, 0);
        }
        
    }
    //==============

    public  void HodKockou()
    { 
        int chanceD = Random.Range(0, 100);
        // Type 2 uses the cash chance and type 1 the ammo chance, and both spawn the same Ammo
        // prefab. With chanceD from 0 to 99 and <, a setting of 10 gives 10 in 100.
        if (type == 2 && chanceD < cashDrop)
        {
            Instantiate(Ammo, transform.position, transform.rotation);
        }
        if (type == 1 && chanceD < pravdepodobnostAmmo)
        {
            Instantiate(Ammo, transform.position, transform.rotation);
        }
    }

    public void DestroyChangeGetBullet()
    {
        // Destroy is deferred to the end of the frame, so HodKockou still spawns the pickup at
        // this position.
        Destroy(this.gameObject);
        HodKockou();
    }

        private void OnTriggerEnter2D(Collider2D col)
    {
        // Only types 1 and 2 react, and a meteor of any other type ignores every collision.
        if (type == 1)
        {
            if (col.gameObject.tag == "Bullet")
            {
                DestroyChangeGetBullet();
                FindObjectOfType<AudioManager>().PlayOnShot("Explosion_meteor");
                Instantiate(vybuch, transform.position, transform.rotation);
                if (sm != null) sm.AddScore(scoreForMeteor);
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
                if (sm != null) sm.AddScore(scoreForMeteor);
            }
            // makeShadow limits each meteor to one shadow, and shadows appear only in the scene
            // named Game.
            if (col.gameObject.tag == "Wall" && sceneName == "Game" && makeShadow)
            {
                Instantiate(shadow, transform.position, shadow.transform.rotation);
                makeShadow = false;
            }
        }
        if (type == 2)
        {
            if (col.gameObject.tag == "Bullet")
            {
                DestroyChangeGetBullet();
                FindObjectOfType<AudioManager>().PlayOnShot("Explosion_meteor");
                // Unlike type 1, a type 2 meteor hit by a bullet also leaves a meteorDestroyed
                // object in its place.
                Instantiate(meteorDestroyed, transform.position, transform.rotation);
                Instantiate(vybuch, transform.position, transform.rotation);
                if (sm != null) sm.AddScore(scoreForMeteor);
            }
            // An Explosion destroys the meteor without score or drop for both types.
            if (col.gameObject.tag == "Explosion")
            {
                FindObjectOfType<AudioManager>().PlayOnShot("Explosion_meteor");
                Instantiate(vybuch, transform.position, transform.rotation);
                Destroy(this.gameObject);
            }
            if (col.gameObject.tag == "Deleter")
            {
                Destroy(this.gameObject);
            }
            if (col.gameObject.tag == "Shield")
            {
                FindObjectOfType<AudioManager>().PlayOnShot("Explosion_meteor");
                Destroy(this.gameObject);
                Instantiate(vybuch, transform.position, transform.rotation);
                if (sm != null) sm.AddScore(scoreForMeteor);
            }
            if (col.gameObject.tag == "Wall" && sceneName == "Game" && makeShadow)
            {
                Instantiate(shadow, transform.position, shadow.transform.rotation);
                makeShadow = false;
            }
        }


    }
}
