/*
 * Moves the player's projectiles, with typ choosing the behaviour. Types 1 and 2 fly straight from
 * a velocity set once in Start, and type 3 is pinned each frame to the LaserPoint object. When a
 * trigger touches a Meteor, BigMeteor or Enemy, types 1 and 2 destroy themselves while types 3 and
 * 4 carry on, and every type spawns vybuch. Meteor hits also add one step to three achievements.
 * Wall collisions destroy type 1, make type 3 spawn vybuch, and take one zivot from type 2. Every
 * bullet removes itself once UiManager reports game over.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
    public float speedForce;
    public float speedPlazma;
    Meteor meteor;
    public GameObject vybuch;
    public int typ;
    GameObject laserPoint;
    Rigidbody2D rb;
    GameObject uiMGO;
    UiManager uiM;
    /// <summary>
    /// For type 2 this drops by one per wall hit and ends the bullet once it goes below 0: 2, 1, 0,
    /// then -1 on the third hit.
    /// </summary>
    int zivot = 2;

    /// <summary>
    /// Start must call this before Update runs, because Update reads uiM and MoveFixed reads
    /// laserPoint.
    /// </summary>
    void Init()
    {
        uiMGO = GameObject.Find("UiManager");
        uiM = uiMGO.GetComponent<UiManager>();
        laserPoint = GameObject.Find("LaserPoint");
    }
    void Start()
    {
        
        Init();

        rb = GetComponent<Rigidbody2D>();
        // Set once, scaled by the fixed timestep: 100 * speedForce 5 * 0.02 gives 10 units per
        // second.
        Move();
    }
    void Update()
    {
        // Game over is checked first, so a finished game removes the bullet even if it still has
        // zivot left.
        DestroyOnGameOver();
        DestroyOnNoLives();
        MoveFixed();
    }
    void DestroyOnGameOver()
    {
        if (uiM.CheckGameOver() == true)
        {
            Destroy(gameObject);
        }
    }
    void DestroyOnNoLives()
    {
        if (zivot < 0)
        {
            // Unity defers Destroy to the end of the frame, so the transform is still valid for
            // the Instantiate that follows.
            Destroy(this.gameObject);
            Instantiate(vybuch, transform.position, transform.rotation);
            FindObjectOfType<AudioManager>().Play("Explosion_bullet");
        }
    }
    void Move()
    {
        if (typ == 1|| typ ==2)
        {
            rb.velocity =  (100 * transform.up * speedForce * Time.fixedDeltaTime);
        }
    }
    void MoveFixed()
    {
        // The laser copies LaserPoint's position and rotation every frame instead of using physics
        // velocity, so it moves with its emitter.
        if (typ == 3)
        {
            transform.position = laserPoint.transform.position;
            transform.rotation = laserPoint.transform.rotation;
        }
    }
    void OnCollisionEnter2D(Collision2D col)
    {
        if (typ ==1&& col.gameObject.tag == "Wall")
        {
            Destroy(this.gameObject);
            Instantiate(vybuch, transform.position, transform.rotation);
            FindObjectOfType<AudioManager>().PlayOnShot("Explosion_bullet",1f);
        }
        // Type 3 is not destroyed on a wall, so it keeps producing vybuch while it stays in
        // contact.
        if (typ == 3 && col.gameObject.tag == "Wall")
        {
            Instantiate(vybuch, transform.position, transform.rotation);
            FindObjectOfType<AudioManager>().PlayOnShot("Explosion_bullet", 1f);

        }
        // Here a type 2 bullet only plays Bounce and loses one zivot; DestroyOnNoLives removes it
        // later.
        if (typ == 2 && col.gameObject.tag == "Wall")
        {
            FindObjectOfType<AudioManager>().PlayOnShot("Bounce", 1f);
            zivot = zivot - 1;
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (typ == 1 || typ ==2 )
        {
            if (col.gameObject.tag == "Meteor")
            {
                Destroy(this.gameObject);
                Instantiate(vybuch, transform.position, transform.rotation);
                // Each meteor hit adds one step to each of three achievements.
                PlayGamesScript.IncrementAchievement("YOUR_ACHIEVEMENT_ID_1", 1); PlayGamesScript.IncrementAchievement("YOUR_ACHIEVEMENT_ID_2", 1); PlayGamesScript.IncrementAchievement("YOUR_ACHIEVEMENT_ID_3", 1);

            }
            if (col.gameObject.tag == "BigMeteor")
            {
                Destroy(this.gameObject);
                Instantiate(vybuch, transform.position, transform.rotation);
                PlayGamesScript.IncrementAchievement("YOUR_ACHIEVEMENT_ID_1", 1); PlayGamesScript.IncrementAchievement("YOUR_ACHIEVEMENT_ID_2", 1); PlayGamesScript.IncrementAchievement("YOUR_ACHIEVEMENT_ID_3", 1);
            }
            if (col.gameObject.tag == "Enemy")
            {
                Destroy(this.gameObject);
                Instantiate(vybuch, transform.position, transform.rotation);

            }
        }
        // Types 3 and 4 stay alive after these hits, so one shot can strike several targets.
        if (typ == 3 )
        {
            if (col.gameObject.tag == "Meteor")
            {
                
                Instantiate(vybuch, transform.position, transform.rotation);
                PlayGamesScript.IncrementAchievement("YOUR_ACHIEVEMENT_ID_1", 1); PlayGamesScript.IncrementAchievement("YOUR_ACHIEVEMENT_ID_2", 1); PlayGamesScript.IncrementAchievement("YOUR_ACHIEVEMENT_ID_3", 1);
            }
            if (col.gameObject.tag == "BigMeteor")
            {
                
                Instantiate(vybuch, transform.position, transform.rotation);
                PlayGamesScript.IncrementAchievement("YOUR_ACHIEVEMENT_ID_1", 1); PlayGamesScript.IncrementAchievement("YOUR_ACHIEVEMENT_ID_2", 1); PlayGamesScript.IncrementAchievement("YOUR_ACHIEVEMENT_ID_3", 1);
            }
            if (col.gameObject.tag == "Enemy")
            {
                
                Instantiate(vybuch, transform.position, transform.rotation);

            }
        }
        if (typ == 4)
        {
            if (col.gameObject.tag == "Meteor")
            {

                Instantiate(vybuch, transform.position, transform.rotation);
                PlayGamesScript.IncrementAchievement("YOUR_ACHIEVEMENT_ID_1", 1); PlayGamesScript.IncrementAchievement("YOUR_ACHIEVEMENT_ID_2", 1); PlayGamesScript.IncrementAchievement("YOUR_ACHIEVEMENT_ID_3", 1);
            }
            if (col.gameObject.tag == "BigMeteor")
            {

                Instantiate(vybuch, transform.position, transform.rotation);
                PlayGamesScript.IncrementAchievement("YOUR_ACHIEVEMENT_ID_1", 1); PlayGamesScript.IncrementAchievement("YOUR_ACHIEVEMENT_ID_2", 1); PlayGamesScript.IncrementAchievement("YOUR_ACHIEVEMENT_ID_3", 1);
            }
            if (col.gameObject.tag == "Enemy")
            {

                Instantiate(vybuch, transform.position, transform.rotation);

            }
        }
    }
}
