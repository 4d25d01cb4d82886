/*
 * Launches a plasma blob with one velocity in Start. Each physics step it grows by speedScale/100
 * per axis and counts lifespan down by one. When lifespan reaches zero, or the blob hits a Wall,
 * it spawns vybuch and is removed.
 */
using UnityEngine;

public class Plazma : MonoBehaviour {

    public float speedScale;
    public float lifespan;
    public float speedForce;
    public float sizeOnStart;
    public GameObject vybuch;
   
    Rigidbody2D rb;



    void Start () {
        rb = GetComponent<Rigidbody2D>();
        transform.localScale = new Vector3(sizeOnStart, sizeOnStart, sizeOnStart);
        rb.velocity = (100 * transform.up * speedForce * Time.fixedDeltaTime);
    }
	
	// Update is called once per frame
	void FixedUpdate () {
        ScaleSize();
        DestroyLate();
    }

    void ScaleSize()
    {
        // Example: speedScale 2 adds 0.02 to each axis per step.
        transform.localScale += new Vector3(speedScale / 100, speedScale / 100, speedScale / 100);
    }
    void DestroyLate()
    {
        // lifespan counts physics steps, not seconds; 50 lasts one second at a 0.02 s step.
        lifespan -= 1;
        if (lifespan <= 0)
        {
            Destroy(gameObject);
            Instantiate(vybuch, transform.position, transform.rotation);
        }
    }
    void OnCollisionEnter2D(Collision2D col)
    {
       
        if (col.gameObject.tag == "Wall")
        {
            Instantiate(vybuch, transform.position, transform.rotation);
            Destroy(gameObject);
        }
       
    }
}
