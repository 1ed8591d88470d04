// Stand-in for Unity's built-in components: an orthographic Camera, Sprite and SpriteRenderer,
// BoxCollider2D, and AudioSource, whose PlayOneShot prints the clip so a sound can be seen.
using System;

namespace UnityEngine
{
    public class Camera : Component
    {
        public float orthographicSize = 5;
        public Color backgroundColor = Color.black;

        // The first active camera.
        public static Camera main
        {
            get
            {
                // Unlike Unity, which returns the enabled camera tagged MainCamera, this stub
                // returns the first active Camera in creation order.
                foreach (GameObject obj in Player.objects)
                {
                    Camera camera = obj.GetComponent<Camera>();
                    if (camera != null && obj.activeInHierarchy)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        // The camera that is drawing, during OnWillRenderObject.
        public static Camera current { get; internal set; }

        public int pixelWidth { get { return Screen.width; } }

        public int pixelHeight { get { return Screen.height; } }

        private float unitsPerPixel { get { return orthographicSize * 2 / pixelHeight; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            // The result's z is always 0 here, where Unity gives the camera's z plus the input's
            // z.
            return new Vector3(c.x + (p.x - pixelWidth * 0.5f) * unitsPerPixel, c.y + (p.y - pixelHeight * 0.5f) * unitsPerPixel, 0);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / unitsPerPixel + pixelWidth * 0.5f, (p.y - c.y) / unitsPerPixel + pixelHeight * 0.5f, 0);
        }
    }

    public class Sprite : Object
    {
        public Vector2 pivot;
        public float pixelsPerUnit = 100;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class BoxCollider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public float volume = 1;

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound: " + clip.name + " (volume " + volume + ")");
        }
    }
}
