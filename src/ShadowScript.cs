/*
 * Fades a sprite in and back out, then destroys its object. Each physics step adds whiterColor,
 * which only changes alpha, while timer is positive and subtracts it afterwards; timerDestroy
 * removes the object after its own countdown, whatever the fade has reached.
 */
using UnityEngine;

public class ShadowScript : MonoBehaviour
{
   private SpriteRenderer m_SpriteRenderer;
   private Color startColor;
   private Color newColor;
   private Color whiterColor = new Vector4(0, 0, 0, 0.008f);
   public float timer = 2.5f;
   private float timerDestroy = 7f;

    // Start is called before the first frame update
    void Start()
    {
        m_SpriteRenderer = GetComponent<SpriteRenderer>();
        startColor = m_SpriteRenderer.color;
        newColor = startColor;
    }

    void FixedUpdate()
    {
        timer -= Time.deltaTime;
        timerDestroy -= Time.deltaTime;

        if (timerDestroy <= 0)
        {
            // Destroy takes effect at the end of the frame, so the fade code below still runs this
            // step.
            Destroy(gameObject);
        }

        if(timer > 0)
        {
            newColor += whiterColor;
            m_SpriteRenderer.color = newColor;
            timer -= Time.deltaTime;
            
        }
        if(timer <= 0)
        {
            newColor -= whiterColor;
            m_SpriteRenderer.color = newColor;
            
        }
    }
}
