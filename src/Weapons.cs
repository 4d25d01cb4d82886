/*
 * Moves a weapon pickup straight across the screen and hands its weapon type to the player on
 * contact. Start picks the direction from the spawn side. Init must find an object named Ship with
 * a Player component before any contact.
 */
using UnityEngine;

public class Weapons : MonoBehaviour
{
    Vector3 tempPos;
    public int TypeOfWeapon;                            // tu si pozri na vsbr 1 - 7 ; 8 je shield
    public float speed;
    int smer;
    public GameObject vybuch;

    GameObject playerGO;
    Player playerScript;

    void Init()
    {
        playerGO = GameObject.Find("Ship");
        playerScript = playerGO.GetComponent<Player>();

        tempPos = gameObject.transform.position;
    }

    void Start()
    {
        Init();

        // A pickup spawned left of zero (x < 0) moves right, otherwise left; for example, at x =
        // -6.5 smer becomes 0 and the pickup travels right.
        if (tempPos.x < 0)
        {
            smer = 0;
        }
        else
        {
            smer = 1;
        }
    }

    void FixedUpdate()
    {
        Move();
    }

    public void Move()                                      // po obrazovke sa hybu zlava do prava alebo zprava dolava
    {
        if (smer == 0)
        {
            transform.position = transform.position + new Vector3(speed * Time.deltaTime, 0, 0);
        }

        if (smer == 1)
        {
            transform.position = transform.position + new Vector3(-speed * Time.deltaTime, 0, 0);
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            FindObjectOfType<AudioManager>().PlayOnShot("ChangeWeapon", 1f);
            playerScript.ChangeWeapon(TypeOfWeapon);
            Destroy(gameObject);
        }

        // Deleter contact removes the pickup without any effect on the player.
        if (col.gameObject.tag == "Deleter")
        {
            Destroy(gameObject);
        }
    }


}
