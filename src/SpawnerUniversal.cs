/*
 * Instantiates the first prefab of ObjectsToSpawn at the spawner's own position and rotation every
 * defaultTimer seconds while Spawner is true. Other array entries are not used.
 */
using UnityEngine;

public class SpawnerUniversal : MonoBehaviour
{
    public bool Spawner;

    public GameObject[] ObjectsToSpawn;

    public float defaultTimer;
    private float timer;

    private void Start()
    {
        timer = defaultTimer;
    }

    // Update is called once per frame
    void Update()
    {
        SpawnObject();
    } 

    private void SpawnObject(){
        if (ObjectsToSpawn != null && Spawner){
            timer -= Time.deltaTime;

            if (timer <= 0)
            {
                Instantiate(ObjectsToSpawn[0], transform.position, transform.rotation);
                timer = defaultTimer;
            }
        }
    }
}
