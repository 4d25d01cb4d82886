/*
 * Each frame with at least one touch, moves this object to the world-space point under the first
 * touch.
 */
using UnityEngine;

public class TouchFollower : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {

        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            Vector3 pos = touch.position;
            transform.position = Camera.main.ScreenToWorldPoint(pos);
        }
    }
}
