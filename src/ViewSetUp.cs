/*
 * Shows what the cameraUpgraded camera renders by giving this object's RawImage that camera's
 * target texture at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ViewSetUp : MonoBehaviour
{
    RawImage texturaObj;
    public Texture NewTexture;

    RawImage img;
    public GameObject cameraUpgraded;
    public Camera cameraUpgradedComp;
    
    void Start()
    {
        Camera cam = cameraUpgraded.GetComponent<Camera>();

        img = GetComponent<RawImage>();
        img.texture = cam.targetTexture;
    }
}
