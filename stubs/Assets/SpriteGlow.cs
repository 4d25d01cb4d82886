// Stand-in for the SpriteGlow asset (from outside the game): holds the glow settings, draws nothing.
using UnityEngine;

public class SpriteGlow : MonoBehaviour
{
    public Color GlowColor;
    public float GlowBrightness;
}
