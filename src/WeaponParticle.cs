/*
 * Spins this object 2 degrees around its z axis every physics step.
 */
using UnityEngine;

public class WeaponParticle : MonoBehaviour
{
    void FixedUpdate()
    {
        transform.Rotate(0, 0, 2);
    }
}
