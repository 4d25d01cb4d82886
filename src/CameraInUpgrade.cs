using UnityEngine;

/// <summary>
/// Sends this camera to its own screen-sized texture for the upgrade screen.
/// </summary>
public class CameraInUpgrade : MonoBehaviour
{
    private Camera cameraUpgrade;

    // Start is called before the first frame update
    void Start()
    {
        cameraUpgrade = GetComponent<Camera>();
        // Sized once at start, so later resolution changes are not followed; this format has no
        // alpha channel.
        cameraUpgrade.targetTexture = new RenderTexture(Screen.width, Screen.height, 10, RenderTextureFormat.RGB111110Float);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
