// Stand-in for the pixel-perfect camera add-on: the camera's snap settings and Vector3.xy().
using UnityEngine;

public class PixelPerfectCamera : Component
{
    public bool retroSnap;
    public float assetsPixelsPerUnit = 1;
}

public static class VectorExtensions
{
    public static Vector2 xy(this Vector3 v)
    {
        return new Vector2(v.x, v.y);
    }
}
