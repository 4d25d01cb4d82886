/*
 * Places a sprite just outside an edge of the visible area, chosen by Miesto, and fades its alpha
 * in up to maxAlfa. Instances persist across scene loads, and only a limited number may exist.
 */
using UnityEngine;

public class SetUpPanel : MonoBehaviour
{
    Vector3 myScreen;
    SpriteRenderer m_SpriteRenderer;
    Color newColor;
    public int Miesto;
    private Vector3 myWorld;
    private Vector3 temp;
    public float hrubka;
    private float vzdialenostDeletera = 2.8f;
    [Range(0f, 1f)]
    public float maxAlfa;
    [Range(0.001f, 0.01f)]
    public float rychlostSvetla;
    void Init()
    {
        myScreen = new Vector3(Screen.width, Screen.height, 0f);
        myWorld = Camera.main.ScreenToWorldPoint(myScreen);
        m_SpriteRenderer = GetComponent<SpriteRenderer>();
        newColor = m_SpriteRenderer.color;
        

    }
    void Awake()
    {
        DontDestroyOnLoad(this);
        // The count includes this object, so a tenth copy destroys itself and at most nine
        // survive.
        if (FindObjectsOfType(GetType()).Length > 9)
        {
            Destroy(gameObject);
        }

    }
    void Start()
    {

        Init();
        UrceniePolohy();

    }


    void FixedUpdate()
    {
        // Alpha rises by rychlostSvetla per physics step until it passes maxAlfa; at 0.005 per
        // step, going from 0 to 0.5 takes about 100 steps.
        if (newColor.a <= maxAlfa)
        {
            newColor.a += rychlostSvetla;
            m_SpriteRenderer.color = newColor;
        }



    }

    void UrceniePolohy()
    {
        // temp starts at zero, so only one axis is set. Values 1 to 4 sit hrubka outside the left,
        // right, bottom and top edges. Values 5 to 8 sit 2.8 units outside the right, left, bottom
        // and top edges. Any other value goes to the origin.
        switch (Miesto)
        {
            case 8:
                temp.y = myWorld.y + (vzdialenostDeletera);
                transform.position = temp; break;
            case 7:
                temp.y = (-myWorld.y) - (vzdialenostDeletera);
                transform.position = temp;
                break;
            case 6:
                temp.x = (-myWorld.x) - (vzdialenostDeletera);
                transform.position = temp;
                break;
            case 5:
                temp.x = myWorld.x + (vzdialenostDeletera);
                transform.position = temp;
                break;
            case 4:
                temp.y = myWorld.y + hrubka;
                transform.position = temp; break;
            case 3:
                temp.y = -myWorld.y - hrubka;
                transform.position = temp;
                break;
            case 2:
                temp.x = myWorld.x + hrubka; transform.position = temp; break;
            case 1:
                temp.x = -myWorld.x - hrubka;
                transform.position = temp;
                // Only the Miesto 1 panel turns off screen sleep.
                Screen.sleepTimeout = SleepTimeout.NeverSleep;
                break;
            default:
                temp.y = 0; 
                temp.x = 0;

                transform.position = temp; break;
        }

    }
}
