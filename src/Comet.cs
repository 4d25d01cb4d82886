/*
 * Spawns a clickable comet, places it by a random rotation plus an offset, and then turns it from
 * the direction to the object tagged "Path". FixedUpdate drives it along its up axis, removing it
 * beyond four times the screen's top-right world coordinates or on game over. Clicking it removes
 * it, shows a rewarded ad through ShowAds and pauses through UiManager.
 */
using UnityEngine;

public class Comet : MonoBehaviour {

    public float speedForce;
    Rigidbody2D rb;
    Vector3 myWorld;
    /// <summary>
    /// Set in Start, so it holds the screen size at that time.
    /// </summary>
    Vector3 myScreen;
    float angle;
    float dist;
    Vector3 diff;
    float rot_z;
    public GameObject advManager;
    ShowAds scriptReklamy;
    GameObject uiGO;
    UiManager ui;
    GameObject targetSelect;
    Transform target;
    // Use this for initialization
    void Start () {

        scriptReklamy = advManager.GetComponent<ShowAds>();

        uiGO = GameObject.Find("UiManager");
        ui = uiGO.GetComponent<UiManager>();

        targetSelect = GameObject.FindGameObjectWithTag("Path");
        if (targetSelect != null)
        {
            target = targetSelect.GetComponent<Transform>();
        }
        angle = Random.Range(0f, 360f);
        rb = GetComponent<Rigidbody2D>();
        myScreen = new Vector3(Screen.width, Screen.height, 0);
        myWorld = Camera.main.ScreenToWorldPoint(myScreen);
        // Example: a top-right corner at world (5, 3) gives dist 8.
        dist = (myWorld.x + myWorld.y);
        UrceniePolohy();

    }
	
	// Update is called once per frame
	void FixedUpdate () {
        DestroyOnGameOver();
        // Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so this speed is steady
        // from one physics step to the next.
        rb.velocity = (100 * transform.up * speedForce * Time.deltaTime);
        if (transform.position.x >= myWorld.x * 4 || transform.position.x <= -myWorld.x * 4 || transform.position.y >= myWorld.y * 4 || transform.position.y <= -myWorld.y * 4)
        {
            Destroy(this.gameObject);
        }

    }
    void UrceniePolohy()
    {
        transform.Rotate(0, 0, angle);
        // Translate works in local axes by default, so after the random Rotate the (dist, dist)
        // offset points in a random direction.
        transform.Translate(dist, dist, 0);
        if (target != null)
        {
            diff = target.position - transform.position;
            diff.Normalize();
            rot_z = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.Euler(0f, 0f, rot_z + 90);
        }
    }
    private void OnMouseDown()
    {
        // Destroy is deferred, so the ad and the pause still run in this call.
        Destroy(this.gameObject);
        scriptReklamy.ShowRewardedAd();
        ui.Pause();
    }

    void DestroyOnGameOver()
    {
        if (ui.CheckGameOver() == true)
        {
            Destroy(gameObject);
        }
    }
}
