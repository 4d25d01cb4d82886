// Stand-in for Unity's Camera: an orthographic view centred on the camera, with the screen's
// aspect; nothing is rendered.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public RenderTexture targetTexture;

        public Camera() { }

        public static Camera main
        {
            get
            {
                foreach (Component c in World.components)
                {
                    if (c is Camera cam && World.Runs(c) && cam.tag == "MainCamera") return cam;
                }
                return null;
            }
        }

        float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

        /// <summary>
        /// Always computes as an orthographic camera facing along z and ignores its rotation, where
        /// Unity also handles perspective cameras and the camera's full transform.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x / Screen.width * 2f - 1f) * HalfWidth, c.y + (position.y / Screen.height * 2f - 1f) * orthographicSize, c.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            return new Vector3(((position.x - c.x) / HalfWidth + 1f) * Screen.width / 2f, ((position.y - c.y) / orthographicSize + 1f) * Screen.height / 2f, c.z + position.z);
        }
    }

    public static class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return cam == null ? new Vector2(worldPoint.x, worldPoint.y) : (Vector2)cam.WorldToScreenPoint(worldPoint);
        }
    }
}
