/*
 * Runs a joystick whose background stays where it was placed. Start converts the background's
 * position to a screen point through cam. Each drag measures the pointer against that point and
 * scales the offset by the background's half-width, which caps the input length at 1. Releasing
 * the pointer recentres the handle and clears the input.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FixedJoystick : Joystick
{
    [Header("Fixed Joystick")]
    Vector2 joystickPosition = Vector2.zero;
    private Camera cam = new Camera();

    void Start()
    {
        joystickPosition = RectTransformUtility.WorldToScreenPoint(cam, background.position);
    }

    public override void OnDrag(PointerEventData eventData)
    {
        Vector2 direction = eventData.position - joystickPosition;
        // The radius is half the background width. With a width of 200 the radius is 100, so a
        // drag of (50,0) gives input (0.5,0), while a drag of (300,0) is past the radius and
        // normalizes to (1,0).
        inputVector = (direction.magnitude > background.sizeDelta.x / 2f) ? direction.normalized : direction / (background.sizeDelta.x / 2f);
        handle.anchoredPosition = (inputVector * background.sizeDelta.x / 2f) * handleLimit;
    }
    
    public override void OnPointerDown(PointerEventData eventData)
    {
        OnDrag(eventData);
    }
    
    public override void OnPointerUp(PointerEventData eventData)
    {
        inputVector = Vector2.zero;
        handle.anchoredPosition = Vector2.zero;
    }
}
