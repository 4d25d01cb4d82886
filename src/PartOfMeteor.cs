/*
 * Moves a meteor fragment diagonally and removes it when hit. Start looks up the ScoreManager
 * outside the tutorial scenes, and Update slides the fragment in the direction set by type.
 * OnTriggerEnter2D destroys it on Bullet, Explosion, Deleter or Shield, adding score for bullets
 * and shields and spawning vybuch only for explosions.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PartOfMeteor : MonoBehaviour
{
    public float speed = 0.01f;
    public int type;
    public GameObject vybuch;
    string sceneName;

    private GameObject sMGO;
    private ScoreManager sm;
    public int scoreForPartMeteor;

    void Start()
    {
        Scene currentScene = SceneManager.GetActiveScene();
        sceneName = currentScene.name;
        if (sceneName != "Tutorial" && sceneName != "TutorialPlay")
        {
            sMGO = GameObject.Find("ScoreManager");
            sm = sMGO.GetComponent<ScoreManager>();
        }
        
    }

    private void Update()
    {
        // Translate uses the object's own axes: type 3 moves +x+y, 2 moves +x-y, 1 moves -x+y, and
        // any other value moves -x-y, at speed units per second on each axis.
        switch (type)
        {
            case 3:
                transform.Translate(speed * Time.deltaTime, speed * Time.deltaTime, 0);
                break;
            case 2:
                transform.Translate(speed * Time.deltaTime, -speed * Time.deltaTime, 0);
                break;
            case 1:
                transform.Translate(-speed * Time.deltaTime, speed * Time.deltaTime, 0);
                break;
            default:
                transform.Translate(-speed * Time.deltaTime, -speed * Time.deltaTime, 0);
                break;

        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Bullet")
        {
            Destroy(this.gameObject);
            FindObjectOfType<AudioManager>().PlayOnShot("Explosion_PartOfMeteor");
             // sm is never set in the tutorial scenes, so no score is added there.
             if (sm != null) sm.AddScore(scoreForPartMeteor); 

        }
        if (col.gameObject.tag == "Explosion")
        {
            Destroy(this.gameObject);
            FindObjectOfType<AudioManager>().PlayOnShot("Explosion_PartOfMeteor");
            Instantiate(vybuch, transform.position, transform.rotation);
        }
        // A Deleter removes the fragment silently, with no sound or score.
        if (col.gameObject.tag == "Deleter")
        {
            Destroy(this.gameObject);
        }
        if (col.gameObject.tag == "Shield")
        {
            FindObjectOfType<AudioManager>().PlayOnShot("Explosion_PartOfMeteor");
            // Shield hits score the same as bullet hits, and neither spawns vybuch.
            if (sm != null) sm.AddScore(scoreForPartMeteor);
            Destroy(this.gameObject);
        }
    }
}
