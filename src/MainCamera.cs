/*
 * Keeps the most recently awoken instance for GetInst and switches its Camera's background between
 * white and black.
 */
using UnityEngine;

public class MainCamera : MonoBehaviour
{
    private static MainCamera inst;

    void Awake()
    {
        inst = this;
    }

    public static MainCamera GetInst()
    {
        return inst;
    }

    public void SetWhite()
    {
        GetComponent<Camera>().backgroundColor = Color.white;
    }

    public void SetBlack()
    {
        GetComponent<Camera>().backgroundColor = Color.black;
    }
}
