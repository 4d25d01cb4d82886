using UnityEngine;

public class Path : MonoBehaviour
{
    /// <summary>
    /// Screen size is read and the world-space corner worked out in Start, once the main camera
    /// exists.
    /// </summary>
    private Vector3 myScreen, myWorld;
    private float distx, disty, deleter=1.4f;
    
    void Start()
    {
        myScreen = new Vector3(Screen.width, Screen.height, 0);
        myWorld = Camera.main.ScreenToWorldPoint(myScreen);
        InvokeRepeating("ChangePosition", 0, 20);
    }

    private void ChangePosition()
    {
        // Dividing by 1.4 keeps the point inside the view, e.g. a 10-unit half-width gives a range
        // of about -7.1 to 7.1.
        distx = Random.Range(-myWorld.x/deleter, myWorld.x / deleter);
        disty = Random.Range(-myWorld.y / deleter, myWorld.y / deleter);
        transform.position = new Vector3(distx, disty, 50);
    }
 
}
