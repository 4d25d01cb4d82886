/*
 * Spawns the first prefab of ObjectsToSpawn at this object's position and rotation after a random
 * delay, then rolls a new delay; the countdown only runs while Spawner is true.
 */
using UnityEngine;

public class SpawnComet : MonoBehaviour
{
    public bool Spawner;
    public GameObject[] ObjectsToSpawn;
    private float timer;

    // Start is called before the first frame update
    void Start()
    {
        TimeOfTimer();
    }


    private void TimeOfTimer()
    {
        // The integer overload of Range excludes the upper bound, so the delay is 37 to 109 whole
        // seconds.
        timer = Random.Range(37, 110);
    }

    private void Update()
    {
        if (ObjectsToSpawn != null)
        {
            if (Spawner == true)
            {
                timer -= Time.deltaTime;

                if (timer <= 0)
                {
                    Instantiate(ObjectsToSpawn[0], transform.position, transform.rotation);
                    TimeOfTimer();
                }
            }
        }
    }

}
