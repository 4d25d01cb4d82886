/*
 * Destroys any object tagged Meteor or BigMeteor that enters this object's 2D trigger. Other tags
 * are ignored, and this object itself is kept.
 */
using UnityEngine;

public class Deleter : MonoBehaviour
{
    void Start()
   {
    
    }


    private void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Meteor")
        {
            Destroy(collision.gameObject);
        }
        if (collision.gameObject.tag == "BigMeteor")
        {
            Destroy(collision.gameObject);
        }
    }

}
