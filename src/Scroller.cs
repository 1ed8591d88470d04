/*
 * Scrolls the object upward from its start position, wrapping the offset into [0, tileSizeZ) so
 * the motion repeats.
 */
using UnityEngine;

public class Scroller : MonoBehaviour {
    private Vector3 startPosition;
    public float scrollSpeed;
    public float tileSizeZ = 1f;

    void Start()
    {
        startPosition = transform.position;
    }

    void Update() {
    float newPosition = Mathf.Repeat(Time.time * scrollSpeed, tileSizeZ);
        transform.position = startPosition + Vector3.up * newPosition;
    }
}
