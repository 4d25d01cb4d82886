/*
 * Widens the attached circle collider by increasedCollider every physics step and destroys the
 * object once the radius reaches 2.
 */
using UnityEngine;

public class ColliderExplosion : MonoBehaviour
{
    private CircleCollider2D Cc;
    public float increasedCollider;

    void Start()
   {
        Cc = GetComponent<CircleCollider2D>();
    }


    private void FixedUpdate()
    {
        Cc.radius += increasedCollider;
        if (Cc.radius >= 2.0f)
        {
            Destroy(this.gameObject);
        }
    }
}
