/*
 * Moves the object up and down between the heights of minY and maxY at speed units per second,
 * with smer true while heading down.
 */
using UnityEngine;

public class DotsInTutorial : MonoBehaviour
{
    public float speed;
    public GameObject maxY;
    public GameObject minY;
    private bool smer = true;

    private void Update()
    {
        if (maxY != null)
        {
            if (smer)
            {
                if (transform.position.y > minY.transform.position.y)
                {
                    transform.position += new Vector3(0, -speed * Time.deltaTime, 0);
                }

            }
            // Each bound check comes after the move, so the direction flips on the frame the
            // object reaches or passes a bound, overshooting by at most one frame's step.
            if (transform.position.y <= minY.transform.position.y) {
                smer = false;
            }
            if (!smer)
            {
                if (transform.position.y < maxY.transform.position.y)
                {
                    transform.position += new Vector3(0, speed * Time.deltaTime, 0);
                }
            }
            if (transform.position.y >= maxY.transform.position.y)
            {
                smer = true;
            }

        }

    } 
}
