/*
 * Each frame, turns the object to face the Player-tagged object found in Start, and does nothing
 * if none was found.
 */
using UnityEngine;

public class EnemyDelo : MonoBehaviour
{
    private GameObject targetSelect;
    public Transform target;

    private void Start()
    {
        targetSelect = GameObject.FindGameObjectWithTag("Player");
        if (targetSelect != null)
        {
            target = targetSelect.GetComponent<Transform>();
        }

    }

    private void Update()
    {
        if (target != null)
        {
            Vector3 diference = target.position - transform.position;
            diference.Normalize();
            float angle = Mathf.Atan2(diference.y, diference.x) * Mathf.Rad2Deg;
            // Adding 90 to the Atan2 angle aims the object's local -y axis at the target, so a
            // target straight above gives 90 + 90 = 180.
            transform.rotation = Quaternion.Euler(0, 0, angle + 90);
        }
        
    }

}
