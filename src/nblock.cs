using UnityEngine;

/// <summary>
/// One cell of the piece, on the color and number prefabs. Values 1 to 8 show img[value - 1].
/// </summary>
public class nblock : MonoBehaviour
{
    public Sprite[] img;
    private int dataIndex;
    private bool fixRotate = false;

    public void SetData(int _dataIndex)
    {
        dataIndex = _dataIndex;
        GetComponent<SpriteRenderer>().sprite = img[dataIndex - 1];
    }

    public int GetDataIndex()
    {
        return dataIndex;
    }

    public int GetXIndex()
    {
        return GetIndex(transform.position.x);
    }

    public int GetYIndex()
    {
        return GetIndex(transform.position.y);
    }

    /// <summary>
    /// Board cells stand at -35 + 17.5 * index; a point within 8.75 of one belongs to it, and -1
    /// means off the board.
    /// </summary>
    private int GetIndex(float position)
    {
        int index = Mathf.RoundToInt((position + 35.0f) / 17.5f);
        if (index < 0 || index > 4)
        {
            return -1;
        }
        return index;
    }

    public void SetFixRotate(bool _fixRotate)
    {
        fixRotate = _fixRotate;
    }

    /// <summary>
    /// Keeps a number upright while its piece turns.
    /// </summary>
    public void FixRotateProcess()
    {
        if (!fixRotate)
        {
            return;
        }
        transform.eulerAngles = new Vector3(0, 0, 0);
    }
}
