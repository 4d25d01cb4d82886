/*
 * Spawns two enemy kinds on separate countdowns from a spawner that jumps between screen edges
 * after each spawn, and shortens both countdown lengths every physics step until either is 1
 * second or less. Nothing counts down while UiManager reports game over or Spawner is false.
 */
using UnityEngine;

public class SpawnerEnemy : MonoBehaviour
{
    public bool Spawner;


    public GameObject[] Enemies;
    private bool onRight = false;
    public float defaultTimer1;
    public float startEnemyTimer1;
    public float defaultTimer2;
    public float startEnemyTimer2;

    public float decreasedTime1value;
    public float decreasedTime2value;
    private int randomNumberOfEnemy;

    private UiManager ui;
    private GameObject uiGO;

    private Vector3 myScreen;
    private Vector3 myWorld;

    private Vector3 enemyPos;
    private Vector3 spawnerPos;

    private void Init()
    {
        myScreen = new Vector3(Screen.width, Screen.height, 0);
        // myWorld is the world point of the screen's top-right corner. Its x sets the spawn edges
        // and its y sets the vertical range.
        myWorld = Camera.main.ScreenToWorldPoint(myScreen);
        uiGO = GameObject.Find("UiManager");
        ui = uiGO.GetComponent<UiManager>();

    }

    void Start()
    {
        Init();
        RandomMiesto();
    }


    void FixedUpdate()
    {

        SpawnEnemy1();
        SpawnEnemy2();

        // This runs every fixed step, not once per spawn. With defaultTimer1 at 3, a decrement of
        // 0.001 and 50 steps a second, the reset value reaches 2.95 after one second. The final
        // step can leave a value below 1.
        if(defaultTimer1 > 1.0f && defaultTimer2 > 1.0f){
            DecreasedTimeSpawn();
        }
    }

    private void SpawnEnemy1(){
        if (!ui.CheckGameOver() && Spawner)
        {
            // In FixedUpdate, Time.deltaTime yields the fixed step, so each timer drops by one
            // physics step per call.
            startEnemyTimer1 -= Time.deltaTime;

            if (startEnemyTimer1 <= 0)
            {
                Instantiate(Enemies[0], enemyPos, transform.rotation);
                startEnemyTimer1 = defaultTimer1;
                // Both enemy kinds share enemyPos, so a spawn by either one moves the next spawn
                // of both to the opposite side.
                RandomMiesto();
            }
        }
    }

    private void SpawnEnemy2()
    {
        if (!ui.CheckGameOver() && Spawner)
        {
            startEnemyTimer2 -= Time.deltaTime;

            if (startEnemyTimer2 <= 0)
            {
                Instantiate(Enemies[1], enemyPos, transform.rotation);
                startEnemyTimer2 = defaultTimer2;
                RandomMiesto();
            }
        }
    }

    private void RandomMiestoSpawner()
    {
        // Sides alternate strictly, starting with +myWorld.x + 1 because onRight starts false.
        if (onRight == true)
        {
            spawnerPos = new Vector3(-myWorld.x - 1, transform.position.y, 20);
            onRight = false;
        }
        else
        {
            spawnerPos = new Vector3(myWorld.x + 1, transform.position.y, 20);
            onRight = true;
        }
    }

    private void RandomMiesto()
    {
        RandomMiestoSpawner();
        transform.position = spawnerPos;

        enemyPos = new Vector3(transform.position.x, Random.Range(-myWorld.y + 0.5f, myWorld.y - 0.5f), 20);
    }

    private void DecreasedTimeSpawn(){
        defaultTimer1 = defaultTimer1 - decreasedTime1value;
        defaultTimer2 = defaultTimer2 - decreasedTime2value;

    }
}
