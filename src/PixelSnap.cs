/*
 * Before each camera renders this object, moves it onto the pixel grid of the camera's
 * PixelPerfectCamera assets, then puts the true position back once rendering finishes so game
 * logic never sees the snapped value. Snapping only happens when that camera has a
 * PixelPerfectCamera with retroSnap set. Start caches the sprite so its fractional pivot can be
 * included.
 */
using UnityEngine;

public class PixelSnap : MonoBehaviour
{
    Sprite sprite = null;
    Vector3 actualPosition;
    bool shouldRestorePosition = false;

    void Start ()
    {
        SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
        if(spriteRenderer != null)
        {
            sprite = spriteRenderer.sprite;
        }
    }
    
    void OnWillRenderObject()
    {
        Camera cam = Camera.current;
        if (!cam)
            return;

        PixelPerfectCamera pp2dCam = cam.GetComponent<PixelPerfectCamera>();
        bool snap = pp2dCam != null && pp2dCam.retroSnap;

        if (!snap)
        {
            return;
        }        

        shouldRestorePosition = true;
        // The unsnapped position is saved here and restored in OnRenderObject.
        actualPosition = transform.position;

        // Screen pixels per world unit: 1080 pixel rows with orthographic size 5 give 108.
        float ppu = cam.pixelHeight / (cam.orthographicSize * 2.0f);
        float upp = 1.0f / ppu;

        Vector2 camPos = cam.transform.position.xy();
        Vector2 selfPos = actualPosition.xy();
        Vector2 imageCorrection = selfPos - camPos;

        Vector2 canvasRes = new Vector2(0, 0);
        // An odd pixel count puts the view's centre on a half pixel, hence 0.5.
        canvasRes.x = ((cam.pixelWidth % 2) == 0) ? 0.0f : 0.5f;
        canvasRes.y = ((cam.pixelHeight % 2) == 0) ? 0.0f : 0.5f;

        Vector2 unitFraction = new Vector2(0, 0);
        Vector2 pivotFraction = new Vector2(0, 0);

        if(sprite != null)
        {
            // Fractional part of the pivot in pixels: a pivot x of 16.5 gives 0.5.
            Vector2 pivot = sprite.pivot - new Vector2(Mathf.Floor(sprite.pivot.x), Mathf.Floor(sprite.pivot.y));

            if (snap)
            {
                pivotFraction = pivot;
            }
            else
            {
                float ppuFactor = ppu / sprite.pixelsPerUnit;

                pivot *= ppuFactor;

                pivotFraction = pivot - new Vector2(Mathf.Floor(pivot.x), Mathf.Floor(pivot.y));
                unitFraction = pivot - pivotFraction;
            }
        }


        if (snap)
        {
            float assetsUpp = 1.0f / pp2dCam.assetsPixelsPerUnit;

            if (sprite != null)
            {
                float expectedPixelArtUpp = ppu / sprite.pixelsPerUnit;
                canvasRes.x /= expectedPixelArtUpp;
                canvasRes.y /= expectedPixelArtUpp;
            }

            // The offset from the camera is rounded in asset pixels: with assetsPixelsPerUnit 16
            // and no half-pixel or pivot offsets, 1.03 becomes 16.48, rounds to 16 and maps back
            // to 1.0.
            imageCorrection.x = (Mathf.Round(imageCorrection.x / assetsUpp - canvasRes.x - pivotFraction.x) + canvasRes.x + pivotFraction.x) * assetsUpp;
            imageCorrection.y = (Mathf.Round(imageCorrection.y / assetsUpp - canvasRes.y - pivotFraction.y) + canvasRes.y + pivotFraction.y) * assetsUpp;
        }
        else
        {
            imageCorrection.x = (Mathf.Round(imageCorrection.x / upp - canvasRes.x - pivotFraction.x) + canvasRes.x + pivotFraction.x + unitFraction.x) * upp;
            imageCorrection.y = (Mathf.Round(imageCorrection.y / upp - canvasRes.y - pivotFraction.y) + canvasRes.y + pivotFraction.y + unitFraction.y) * upp;
        }

        selfPos = imageCorrection + camPos;
        
        // z is kept from the real position; only x and y are snapped.
        transform.position = new Vector3(selfPos.x, selfPos.y, actualPosition.z);
    }

    void OnRenderObject()
    {
        if (shouldRestorePosition)
        {
            shouldRestorePosition = false;
            transform.position = actualPosition;
        }
    }
}
