// Stand-in for the Unity player's loop: Awake, Start, the finger's OnMouse* callbacks, Update,
// OnWillRenderObject / OnRenderObject, then the pending Destroys. The host calls Frame, the
// finger and key calls, and Clear.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static bool cloning;
        internal static Vector2 finger;
        internal static bool fingerHeld;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        private static bool fingerDown;
        private static bool fingerUp;
        private static GameObject touched;

        // Set by Application.Quit: the host stops running frames.
        public static bool quit { get; internal set; }

        public static void Frame()
        {
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (!b.started && b.gameObject.activeInHierarchy && !b.destroyed)
                {
                    b.started = true;
                    b.Call("Start");
                }
            }
            Mouse();
            // Update and the render calls go to every started behaviour on an active object; this
            // stub never checks a behaviour's enabled flag, whereas Unity skips Update for a
            // disabled one.
            foreach (MonoBehaviour b in Running())
            {
                b.Call("Update");
            }
            Camera.current = Camera.main;
            // Unity sends OnWillRenderObject per camera, and only to scripts whose renderer that
            // camera can see; here it is sent once a frame to every running behaviour that shares
            // its object with a SpriteRenderer, whether or not that renderer is on screen.
            foreach (MonoBehaviour b in Running())
            {
                if (b.GetComponent<SpriteRenderer>() != null)
                {
                    b.Call("OnWillRenderObject");
                }
            }
            foreach (MonoBehaviour b in Running())
            {
                b.Call("OnRenderObject");
            }
            Camera.current = null;
            foreach (Object obj in pendingDestroy.ToArray())
            {
                Remove(obj);
            }
            pendingDestroy.Clear();
        }

        public static void FingerDown(Vector2 position)
        {
            finger = position;
            fingerHeld = true;
            fingerDown = true;
        }

        public static void FingerMove(Vector2 position)
        {
            finger = position;
        }

        public static void FingerUp()
        {
            fingerHeld = false;
            fingerUp = true;
        }

        public static void Key(KeyCode key, bool held)
        {
            if (held)
            {
                keys.Add(key);
            }
            else
            {
                keys.Remove(key);
            }
        }

        // Empties the scene and starts the clock, the input and the prefs anew.
        public static void Clear()
        {
            objects.Clear();
            behaviours.Clear();
            pendingDestroy.Clear();
            keys.Clear();
            fingerHeld = fingerDown = fingerUp = false;
            touched = null;
            quit = false;
            Time.time = 0;
            PlayerPrefs.Reset();
            Social.Reset();
        }

        private static List<MonoBehaviour> Running()
        {
            return behaviours.FindAll(b => b.started && b.gameObject.activeInHierarchy);
        }

        // The object whose BoxCollider2D was under the finger when it went down gets the drag
        // and the release.
        private static void Mouse()
        {
            if (fingerDown)
            {
                fingerDown = false;
                Vector3 world = Camera.main.ScreenToWorldPoint(finger);
                touched = null;
                // Unity chooses the OnMouse target with a raycast from the camera. Here the last
                // object in the list whose box holds the point wins, and the collider's offset is
                // ignored.
                foreach (GameObject obj in objects)
                {
                    BoxCollider2D box = obj.GetComponent<BoxCollider2D>();
                    if (box != null && obj.activeInHierarchy)
                    {
                        Vector3 local = obj.transform.InverseTransformPoint(world);
                        if (Mathf.Abs(local.x) <= box.size.x * 0.5f && Mathf.Abs(local.y) <= box.size.y * 0.5f)
                        {
                            touched = obj;
                        }
                    }
                }
                Send("OnMouseDown");
            }
            else if (fingerHeld)
            {
                Send("OnMouseDrag");
            }
            if (fingerUp)
            {
                fingerUp = false;
                Send("OnMouseUp");
                touched = null;
            }
        }

        private static void Send(string method)
        {
            if (touched == null || !touched.activeInHierarchy)
            {
                return;
            }
            foreach (Component component in touched.components.ToArray())
            {
                if (component is MonoBehaviour b)
                {
                    b.Call(method);
                }
            }
        }

        internal static void Awake(Component component)
        {
            if (component is MonoBehaviour b && !b.awoken)
            {
                b.awoken = true;
                b.Call("Awake");
            }
        }

        internal static void Wake(GameObject obj)
        {
            if (!obj.activeInHierarchy)
            {
                return;
            }
            foreach (Component component in obj.components.ToArray())
            {
                Awake(component);
            }
            foreach (Transform child in obj.transform)
            {
                Wake(child.gameObject);
            }
        }

        // Copies the object, its children and the public fields of their components.
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            cloning = true;
            GameObject copy = Copy(original, parent);
            copy.name = original.name + "(Clone)";
            cloning = false;
            return copy;
        }

        private static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name, original.transform is RectTransform ? new[] { typeof(RectTransform) } : new System.Type[0]);
            copy.active = original.active;
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components)
            {
                if (component is Transform)
                {
                    continue;
                }
                // Unity's Instantiate also copies serialized private fields and points any
                // reference into the copied hierarchy at the copy. This stub copies public fields
                // only, so such references still point at the original.
                Component added = copy.AddComponent(component.GetType());
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    field.SetValue(added, field.GetValue(component));
                }
            }
            foreach (Transform child in original.transform)
            {
                Copy(child.gameObject, copy.transform);
            }
            return copy;
        }

        private static void Remove(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                foreach (Transform child in gameObject.transform)
                {
                    Remove(child.gameObject);
                }
                gameObject.transform.SetParent(null);
                objects.Remove(gameObject);
                foreach (Component component in gameObject.components.ToArray())
                {
                    Remove(component);
                }
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                if (component is MonoBehaviour b)
                {
                    behaviours.Remove(b);
                }
            }
            obj.destroyed = true;
        }
    }
}
