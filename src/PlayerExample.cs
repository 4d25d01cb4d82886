/*
 * Moves the object every frame along its own right and forward axes, taking the direction from the
 * joystick and the distance from moveSpeed.
 */
using UnityEngine;

public class PlayerExample : MonoBehaviour
{
    public float moveSpeed;

    public Joystick joystick;

    // Update is called once per frame
    void Update()
    {
        // Normalizing gives equal speed in any direction, so a diagonal push is no faster than a
        // straight one.
        Vector3 direction = (transform.right * joystick.Horizontal + transform.forward * joystick.Vertical).normalized;
        transform.Translate(direction * moveSpeed * Time.deltaTime);
    }
}
