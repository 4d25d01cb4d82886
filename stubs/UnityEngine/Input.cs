// Stand-in for Unity's Input (one finger and held keys, set by the host or a test) and for the
// event system's pointer messages (UnityEngine.EventSystems).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum KeyCode { None, UpArrow, DownArrow, LeftArrow, RightArrow, Space, Escape, Return }

    public struct Touch
    {
        public Vector2 position { get; set; }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static bool fingerDown, wentDown, moved, lifted;
        static Vector2 finger;

        public static bool multiTouchEnabled = true;

        public static int touchCount { get { return fingerDown ? 1 : 0; } }

        public static Touch GetTouch(int index)
        {
            // Ignores the index, where Unity throws for an index not below touchCount.
            return new Touch { position = finger };
        }

        public static bool GetKey(KeyCode key)
        {
            return keys.Contains(key);
        }

        public static void SetKey(KeyCode key, bool held)
        {
            if (held) keys.Add(key);
            else keys.Remove(key);
        }

        public static void SetTouch(Vector2 position)
        {
            if (fingerDown) moved = true;
            else wentDown = true;
            fingerDown = true;
            finger = position;
        }

        public static void ReleaseTouch()
        {
            if (fingerDown) lifted = true;
            fingerDown = false;
        }

        internal static void Clear()
        {
            keys.Clear();
            fingerDown = wentDown = moved = lifted = false;
        }

        internal static void Dispatch()
        {
            var data = new PointerEventData { position = finger };
            if (wentDown)
            {
                Vector3 point = Camera.main != null ? Camera.main.ScreenToWorldPoint(finger) : (Vector3)finger;
                foreach (Collider2D col in Physics2D.Colliders())
                {
                    // Every collider under the point gets OnMouseDown here, where Unity sends it
                    // only to the nearest collider hit.
                    if (col.OverlapPoint(point)) col.gameObject.SendMessage("OnMouseDown");
                }
                foreach (Component c in World.ActiveComponents())
                {
                    // Press, drag and release go to every active handler, not only, as in Unity's
                    // event system, to the object under or pressed by the pointer.
                    if (c is IPointerDownHandler h) h.OnPointerDown(data);
                }
            }
            if (moved)
            {
                foreach (Component c in World.ActiveComponents())
                {
                    if (c is IDragHandler h) h.OnDrag(data);
                }
            }
            if (lifted)
            {
                foreach (Component c in World.ActiveComponents())
                {
                    if (c is IPointerUpHandler h) h.OnPointerUp(data);
                }
            }
            wentDown = moved = lifted = false;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position { get; set; }
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }
}
