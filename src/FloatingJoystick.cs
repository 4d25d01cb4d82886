/*
 * Runs a joystick that appears where the finger touches down. Start reads the fingerFollow option
 * from PlayerPrefs and hides the background. A press recentres the background on the touch point.
 * Drags then measure from that centre, with the input length capped at 1. Releasing hides the
 * background and zeroes the input.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FloatingJoystick : Joystick
{
    private int fingerFollow;
    Vector2 joystickCenter = Vector2.zero;


    void Start()
    {
        LoadOptions();
        background.gameObject.SetActive(false);
    }

    public void LoadOptions()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so the press handler's check for 2 fails
        // until that value has been saved.
        fingerFollow = PlayerPrefs.GetInt("fingerFollow");
    }

    public override void OnDrag(PointerEventData eventData)
    {
            Vector2 direction = eventData.position - joystickCenter;
            inputVector = (direction.magnitude > background.sizeDelta.x / 2f) ? direction.normalized : direction / (background.sizeDelta.x / 2f);
            handle.anchoredPosition = (inputVector * background.sizeDelta.x / 2f) * handleLimit;
    }
    
    public override void OnPointerDown(PointerEventData eventData)
    {
        // Only option value 2 shows and recentres the joystick. For any other value the background
        // stays hidden and joystickCenter keeps its last position.
        if (fingerFollow == 2)
        {
            background.gameObject.SetActive(true);
            background.position = eventData.position;
            handle.anchoredPosition = Vector2.zero;
            joystickCenter = eventData.position;
        }
    }
    
    public override void OnPointerUp(PointerEventData eventData)
    {
        background.gameObject.SetActive(false);
        inputVector = Vector2.zero;
    }
}
