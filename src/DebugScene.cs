/*
 * Applies TimeSpeed to Time.timeScale every frame, where 0 freezes the game and 1 runs it at
 * normal speed.
 */
using UnityEngine;

public class DebugScene : MonoBehaviour
{
    [Range(0, 1f)]
    public float TimeSpeed;

    void Start()
    {
        
    }

    
    void Update()
    {
        Time.timeScale = TimeSpeed;
    }
}
