/*
 * Homing rocket that, every frame, scans all objects tagged Meteor, BigMeteor or Enemy and keeps
 * the closest one seen so far as its target. It then turns toward that target and sets its
 * velocity. shortestDistance persists across frames, so a target is replaced only by something
 * closer. When the target is gone, Follow resets the distance so the next scan starts over.
 */
using UnityEngine;
using System.Linq;

public class Rocket : MonoBehaviour {
   
    Rigidbody2D rb;
    Transform target;
    

    GameObject nearestEnemy;
    /// <summary>
    /// Starts at infinity so that the first object scanned always becomes the target.
    /// </summary>
    float shortestDistance = Mathf.Infinity;
    public float speed = 4f;
   
    // Use this for initialization
    void Start()
    {
        
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        ChoseTarget();
        Follow(target);

    }
    
    void ChoseTarget()
    {
        GameObject[] meteors = GameObject.FindGameObjectsWithTag("Meteor");
        GameObject[] bigMeteors = GameObject.FindGameObjectsWithTag("BigMeteor");
        GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
        GameObject[] vsetkyMeteoriti = meteors.Concat(bigMeteors).ToArray();
        GameObject[] vsetky = vsetkyMeteoriti.Concat(enemies).ToArray();

        foreach (GameObject currentEnemy in vsetky)
        {
            float distanceToEnemy = Vector3.Distance(transform.position, currentEnemy.transform.position);
            if (distanceToEnemy < shortestDistance)
            {
                shortestDistance = distanceToEnemy;
                nearestEnemy = currentEnemy;
            }

            if (nearestEnemy != null)
            {
                target = nearestEnemy.transform;
            }


        }
    }    
   
    void Follow(Transform targetToFollow)
    {

        if (target != null)
        {
            Vector3 dir = target.position - transform.position;
            dir.Normalize();
            float zAngle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
            // Atan2 measures from the x axis while the rocket moves along up, hence the -90. For
            // example, dir (1, 0) gives -90, which turns up to point right.
            transform.rotation = Quaternion.Euler(0, 0, zAngle - 90);

            rb.velocity = (transform.up * speed);

        }
        else if (target == null && shortestDistance != Mathf.Infinity)
        {
            // With no target the velocity is left unchanged, so the rocket keeps its last heading
            // until a new target appears.
            shortestDistance = Mathf.Infinity;
        }
    }



}
