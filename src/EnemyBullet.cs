/*
 * Moves an enemy shot and explodes it, which spawns vybuch and removes the shot. A navigating shot
 * heads for the player's position captured at spawn; otherwise it flies straight with a flipped
 * heading. It explodes on reaching that point, on touching any listed tag, or when timeDestroy
 * runs out in the two tutorial scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnemyBullet : MonoBehaviour {
    public bool navigation;
    public GameObject vybuch;
	public float speed = 1f;

	GameObject targetObj;
	Transform target;

	Vector3 tempPos;
	Rigidbody2D rb;
    string sceneName;
    public float timeDestroy;
    // Use this for initialization
    void Start () {
		
		rb = GetComponent<Rigidbody2D>();
		targetObj = GameObject.FindGameObjectWithTag ("Player");
        Scene scene = SceneManager.GetActiveScene();
        sceneName = scene.name;
        if (targetObj != null&&navigation)
        {
            target = targetObj.GetComponent<Transform>();
            // The position is captured once, so the shot flies to where the player was at spawn
            // instead of tracking them.
            tempPos = target.transform.position;
        }
		else{
			// This branch also runs when navigation is set but no Player exists; the shot then
			// flies along its reversed up axis.
			transform.Rotate (0f, 0f, 180f);
			rb.velocity = (transform.up * speed);
		}
		
		

    }
	void FixedUpdate()
	{
        if (sceneName == "Tutorial" || sceneName == "TutorialPlay")
        {
            timeDestroy -= Time.deltaTime;
            if (timeDestroy <= 0)
            {
                Explosion();
                timeDestroy = 5;
            }
        }
        if (target!=null&&navigation)
        {
            Follow(target);

            // These nested checks form a box of ±0.13 around tempPos; with tempPos at (1, 2), a
            // shot at (1.1, 1.9) explodes.
            if (transform.position.x <= tempPos.x + .13f)
            {
                if (transform.position.x >= tempPos.x - .13f)
                {
                    if (transform.position.y <= tempPos.y + .13f)
                    {
                        if (transform.position.y >= tempPos.y - .13f)
                        {
                            Explosion();
                        }
                    }

                }


            }
        }
        
    }
    void Explosion()
    {
        Instantiate(vybuch, transform.position, transform.rotation);
        Destroy(this.gameObject);
    }
	void Follow(Transform targetToFollow)
	{        
        
            // MoveTowards never overshoots, so the shot ends exactly on tempPos and the box check
            // then succeeds.
            transform.position = Vector3.MoveTowards(transform.position, tempPos, speed * Time.deltaTime);
              
    }
	void OnTriggerEnter2D(Collider2D col){
		// The trigger and collision handlers share one tag list, so both collider setups explode
		// the same way.
		if (col.gameObject.tag == "Wall" || col.gameObject.tag == "Player" || col.gameObject.tag == "Shield" || col.gameObject.tag == "Bullet" || col.gameObject.tag == "EnemyBullet" || col.gameObject.tag == "Explosion"){
            FindObjectOfType<AudioManager>().PlayOnShot("Explosion_bullet", 1f);
            Explosion();
		}
	}
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Wall" || col.gameObject.tag == "Player" || col.gameObject.tag == "Shield" || col.gameObject.tag == "Bullet" || col.gameObject.tag == "EnemyBullet" || col.gameObject.tag == "Explosion")
        {
            FindObjectOfType<AudioManager>().PlayOnShot("Explosion_bullet", 1f);
            Explosion();
        }
    }
}
