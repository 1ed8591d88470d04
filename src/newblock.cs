/*
 * Manages the piece the player places: Initialize rebuilds its blocks (each a color object plus a
 * number object) at a fixed spawn point, fits a BoxCollider2D around them and starts a scale
 * fade-in. Mouse handlers only set flags, and Update turns those flags into rotation, dragging,
 * gliding back and fading each frame. Release places the piece only if the indices last given to
 * SetPossible match the cells it covers then.
 */
using UnityEngine;

public class newblock : MonoBehaviour
{
    public GameObject color;
    public GameObject number;
    public GameObject e_blockdelete;
    private bool disable = false;
    private bool fade_in = false;
    /// <summary>
    /// once is true for single-block pieces; it stops rotation and keeps the rotate guide hidden.
    /// </summary>
    private bool once = false;
    private bool rotate = false;
    private bool move = false;
    private bool goBack = false;
    /// <summary>
    /// x2height is true at the 270 and 90 degree stops, where a pair stands vertically, and doubles
    /// the drag offset above the pointer from 8.75 to 17.5.
    /// </summary>
    private bool x2height = false;
    private bool isPossible = false;
    private const float rotateSpeed = 400;
    private const float goBackSpeed = 20;
    private const float fadeInSpeed = 10;
    private int rotateIndex = 0;
    private Vector3 firstMousePosition;
    private Vector3 nowMousePosition;
    /// <summary>
    /// Flat board indices last reported through SetPossible, compared against the piece's own cells
    /// on release.
    /// </summary>
    private int possibleIndex1 = 0;
    private int possibleIndex2 = 0;
    /// <summary>
    /// Spawn and return point; its z of 180 is also added to the pointer position while dragging.
    /// </summary>
    private Vector3 defaultPosition
    {
        get
        {
            return new Vector3(0, -68.5f, 180);
        }
    }
    private Vector3 minScale
    {
        get
        {
            return new Vector3(0.1f, 0.1f, 1);
        }
    }
    private Vector3 defaultScale
    {
        get
        {
            return new Vector3(1, 1, 1);
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        Initialize();
    }

    /// <summary>
    /// Old children are detached before new ones are made so childCount counts only the new blocks;
    /// rotation is reset before MakeBoundBox reads world positions, and the shrink to 0.1 comes
    /// last so the collider is sized at full scale.
    /// </summary>
    public void Initialize()
    {
        DestroyChildList();
        DestroyBoundBox();
        SetDefaultPos();
        SetDefaultRotate();
        MakeBlock();
        MakeBoundBox();
        SetMinScale();
    }

    public void InitializeBoomp()
    {
        DestroyChildList();
        DestroyBoundBox();
        SetDefaultPos();
        SetDefaultRotate();
        MakeBoompBlock();
        MakeBoundBox();
        SetMinScale();
    }

    // Update is called once per frame
    void Update()
    {
        RotateProcess();
        MoveProcess();
        GoBackProcess();
        FadeInProcess();
    }

    public void MakeEblockDelete()
    {
        for(int i = 0; i < transform.childCount; ++i)
        {
            if(IsNumber(i))
            {
                Transform tr = transform.GetChild(i);
                int index = tr.GetComponent<nblock>().GetDataIndex();
                GameObject obj = Instantiate(e_blockdelete);
                obj.GetComponent<E_BlockDelete>().SetData(index);
                obj.GetComponent<E_BlockDelete>().SetPosition(tr.position);
                obj.GetComponent<E_BlockDelete>().SetAction();
            }
        }
    }

    public void SetDisable()
    {
        disable = true;
    }

    public void SetEnable()
    {
        disable = false;
    }

    public void SetRotate()
    {
        rotate = true;
    }

    public void SetMove()
    {
        move = true;
    }

    public int GetBlockCount()
    {
        return transform.childCount;
    }

    public int GetXIndex(int i)
    {
        return transform.GetChild(i).GetComponent<nblock>().GetXIndex();
    }

    public int GetYIndex(int i)
    {
        return transform.GetChild(i).GetComponent<nblock>().GetYIndex();
    }

    public int GetDataIndex(int i)
    {
        return transform.GetChild(i).GetComponent<nblock>().GetDataIndex();
    }

    /// <summary>
    /// Instantiate names copies with a (Clone) suffix, so this matches children whose object name
    /// is exactly number(Clone); i must be below GetBlockCount.
    /// </summary>
    public bool IsNumber(int i)
    {
        if(transform.GetChild(i).GetComponent<nblock>().gameObject.name.Equals("number(Clone)"))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Called each frame by the preview pass with the cells the piece covers; SetImpossible clears
    /// only the flag and keeps the last indices.
    /// </summary>
    public void SetPossible(int index1, int index2)
    {
        isPossible = true;
        possibleIndex1 = index1;
        possibleIndex2 = index2;
    }

    public void SetImpossible()
    {
        isPossible = false;
    }

    private void RotateProcess()
    {
        if(!rotate)
        {
            return;
        }

        if (once == true)
        {
            return;
        }

        if(fade_in == true)
        {
            return;
        }

        if(disable == true)
        {
            return;
        }

        // Unity reads eulerAngles.z back in 0 to 360, so from 0 the first step reads about 353 and
        // stage 0 waits for 270; stage 3 wraps past 0 to about 359 and snaps to 0. Each stop
        // clears rotate, so one tap gives one quarter turn, about 14 frames at 60 frames per
        // second.
        Vector3 angle = transform.eulerAngles;
        transform.eulerAngles = angle + new Vector3(0, 0, -rotateSpeed * Time.deltaTime);

        if (rotateIndex == 0 && transform.eulerAngles.z <= 270)
        {
            transform.eulerAngles = new Vector3(0, 0, 270);
            rotate = false;
            rotateIndex = 1;
            x2height = true;
        }
        else if (rotateIndex == 1 && transform.eulerAngles.z <= 180)
        {
            transform.eulerAngles = new Vector3(0, 0, 180);
            rotate = false;
            rotateIndex = 2;
            x2height = false;
        }
        else if(rotateIndex == 2 && transform.eulerAngles.z <= 90)
        {
            transform.eulerAngles = new Vector3(0, 0, 90);
            rotate = false;
            rotateIndex = 3;
            x2height = true;
        }
        else if(rotateIndex == 3 && transform.eulerAngles.z >= 270)
        {
            transform.eulerAngles = new Vector3(0, 0, 0);
            rotate = false;
            rotateIndex = 0;
            x2height = false;
        }

        for(int i = 0; i < transform.childCount; ++i)
        {
            transform.GetChild(i).GetComponent<nblock>().FixRotateProcess();
        }
    }

    public void RotateGuideCheck()
    {
        if(once == true)
        {
            if(GameObjectManager.GetInst().GetRotateGuide().activeSelf)
            {
                GameObjectManager.GetInst().RotateGuide(false);
            }
        }else
        {
            if(!GameObjectManager.GetInst().GetRotateGuide().activeSelf)
            {
                GameObjectManager.GetInst().RotateGuide(true);
            }
        }
    }

    private void MoveProcess()
    {
        if(!move)
        {
            return;
        }

        if(fade_in == true)
        {
            return;
        }

        if(disable == true)
        {
            return;
        }

        // The piece is held 8.75 units above the pointer, or 17.5 when a pair stands vertically,
        // with z taken from the spawn point.
        if(x2height == false)
        {
            transform.position = CalmeviaInput.GetMousePositionWorld() + new Vector3(0, 8.75f, defaultPosition.z);
        }
        else
        {
            transform.position = CalmeviaInput.GetMousePositionWorld() + new Vector3(0, 17.5f, defaultPosition.z);
        }
    }

    private void GoBackProcess()
    {
        if(!goBack)
        {
            return;
        }

        if(fade_in == true)
        {
            return;
        }

        // At 60 frames per second the factor is 20/60, so a third of the remaining distance is
        // covered per frame; it snaps once within 5 units (squared distance 25).
        transform.position = Vector3.Lerp(transform.position, defaultPosition, goBackSpeed * Time.deltaTime);

        if((transform.position-defaultPosition).sqrMagnitude <= 25f)
        {
            transform.position = defaultPosition;
            goBack = false;
            if(!once)
            {
                GameObjectManager.GetInst().RotateGuide(true);
                GameObjectManager.GetInst().GetRotateGuide().GetComponent<RotateGuide>().Reset();
            }
        }
    }

    private void FadeInProcess()
    {
        // Outside a fade-in this runs every frame and moves the state from ComPlay_NewBlock to
        // UserPlay, handing control to the player once the piece is fully shown.
        if(fade_in == false)
        {
            if(GameState.GetState() == EGameState.ComPlay_NewBlock)
            {
                GameState.SetState(EGameState.UserPlay);
            }
            return;
        }

        // At 60 frames per second scale 0.1 becomes 0.25 after one frame and passes the 0.8 snap
        // threshold on the ninth.
        transform.localScale = Vector3.Lerp(transform.localScale, defaultScale, fadeInSpeed * Time.deltaTime);

        if(transform.localScale.x >= 0.8f)
        {
            transform.localScale = defaultScale;
            fade_in = false;
            if (GameState.GetState() == EGameState.ComPlay_NewBlock)
            {
                GameState.SetState(EGameState.UserPlay);
            }
        }
    }

    private void SetDefaultPos()
    {
        transform.position = defaultPosition;
    }

    private void SetDefaultRotate()
    {
        rotate = false;
        rotateIndex = 0;
        x2height = false;
        transform.eulerAngles = new Vector3(0, 0, 0);
    }

    private void DestroyChildList()
    {
        foreach(Transform child in transform)
        {
            Destroy(child.gameObject);
        }

        // Destroy takes effect only at the end of the frame, so the children are also detached
        // now; otherwise the new blocks would be counted alongside the old ones.
        transform.DetachChildren();
    }

    private void DestroyBoundBox()
    {
        Destroy(gameObject.GetComponent<BoxCollider2D>());
    }

    private void MakeBlock()
    {
        if(CheckGameOver.GetInst().IsGameOver())
        {
            return;
        }

        if(CheckGameOver.GetInst().IsOnlyOneBlock())
        {
            MakeOnceBlock();
            GameObjectManager.GetInst().RotateGuide(false);
            return;
        }
        
        // Random.Range(0, 100) gives 0 to 99, so 20 of the 100 values fall below goBackSpeed and
        // yield a single block.
        if(Random.Range(0, 100) < goBackSpeed)
        {
            MakeOnceBlock();
            GameObjectManager.GetInst().RotateGuide(false);
            return;
        }

        MakeTwoBlock();
        GameObjectManager.GetInst().RotateGuide(true);
    }

    private void MakeBoompBlock()
    {
        if(CheckGameOver.GetInst().IsGameOver())
        {
            return;
        }

        once = true;

        GameObject c = Instantiate(color, defaultPosition, Quaternion.identity, gameObject.transform);
        GameObject n = Instantiate(number, defaultPosition + new Vector3(0, 0, -10), Quaternion.identity, gameObject.transform);
        n.GetComponent<nblock>().SetFixRotate(true);

        int boompType = 8;
        c.GetComponent<nblock>().SetData(boompType);
        n.GetComponent<nblock>().SetData(boompType);
        
        GameObjectManager.GetInst().RotateGuide(false);
    }

    private void MakeOnceBlock()
    {
        once = true;

        GameObject c = Instantiate(color, defaultPosition, Quaternion.identity, gameObject.transform);
        GameObject n = Instantiate(number, defaultPosition + new Vector3(0, 0, -10), Quaternion.identity, gameObject.transform);
        n.GetComponent<nblock>().SetFixRotate(true);

        int maxData = GameData.GetInst().GetMaxData();
        // The integer overload excludes the upper bound, so maxData 5 gives 1 to 4; a 7 is redrawn
        // once, and the second draw is kept even if it is 7 again.
        int index = Random.Range(1, maxData);
        if(index == 7)
        {
            index = Random.Range(1, maxData);
        }
        c.GetComponent<nblock>().SetData(index);
        n.GetComponent<nblock>().SetData(index);
    }

    private void MakeTwoBlock()
    {
        once = false;
        //(-8.75, 0, 0)
        GameObject c1 = Instantiate(color, defaultPosition + new Vector3(-8.75f, 0, 0), Quaternion.identity, gameObject.transform);
        GameObject n1 = Instantiate(number, defaultPosition + new Vector3(-8.75f, 0, -10), Quaternion.identity, gameObject.transform);
        //(8.75, 0, 0)
        GameObject c2 = Instantiate(color, defaultPosition + new Vector3(8.75f, 0, 0), Quaternion.identity, gameObject.transform);
        GameObject n2 = Instantiate(number, defaultPosition + new Vector3(8.75f, 0, -10), Quaternion.identity, gameObject.transform);

        n1.GetComponent<nblock>().SetFixRotate(true);
        n2.GetComponent<nblock>().SetFixRotate(true);

        //Same Blocking error..
        int numb1 = 0;
        int numb2 = 0;
        int retry = 0;

        int maxData = GameData.GetInst().GetMaxData();
        // With maxData 2 the only distinct pair is 1 and 2, so it is set directly; elsewhere the
        // upper bound is maxData + 1, so values run 1 to maxData.
        if(maxData == 2)
        {
            numb1 = 1;
            numb2 = 2;
        }
        else
        {
            do
            {
                numb1 = Random.Range(1, maxData + 1);
                numb2 = Random.Range(1, maxData + 1);
                // The loop gives up on its 102nd draw and may leave equal values; with maxData 1
                // every draw is 1, so this cap is the only exit.
                if (retry > 100)
                {
                    Debug.Log("MakeTwoBlock gen Count 100!!!!!!!!");
                    break;
                }
                ++retry;
            } while (numb1 == numb2);
        }

        if(numb1 > numb2)
        {
            int swap = numb1;
            numb1 = numb2;
            numb2 = swap;
        }

        // A pair whose larger value is 7 is redrawn with the retry count carried over, so the cap
        // comes sooner, and the new pair is sorted but not checked for 7 again.
        if(numb2 == 7)
        {
            do
            {
                numb1 = Random.Range(1, maxData + 1);
                numb2 = Random.Range(1, maxData + 1);
                if (retry > 100)
                {
                    Debug.Log("MakeTwoBlock gen Count 100!!!!!!!!!!!!2");
                    break;
                }
                ++retry;
            } while (numb1 == numb2);

            if (numb1 > numb2)
            {
                int swap = numb1;
                numb1 = numb2;
                numb2 = swap;
            }
        }

        c1.GetComponent<nblock>().SetData(numb1);
        n1.GetComponent<nblock>().SetData(numb1);

        c2.GetComponent<nblock>().SetData(numb2);
        n2.GetComponent<nblock>().SetData(numb2);
    }

    private void MakeBoundBox()
    {
        float minX = 0;
        float maxX = 0;

        float minY = 0;
        float maxY = 0;

        // Takes the extremes of all child world positions; color and number objects share x and y,
        // so only block centres count.
        for (int i = 0; i < transform.childCount; ++i)
        {
            float nowX = transform.GetChild(i).transform.position.x;
            float nowY = transform.GetChild(i).transform.position.y;

            if (i == 0)
            {
                minX = nowX;
                maxX = nowX;

                minY = nowY;
                maxY = nowY;
            }

            if (nowX <= minX)
            {
                minX = nowX;
            }

            if (nowX >= maxX)
            {
                maxX = nowX;
            }

            if(nowY <= minY)
            {
                minY = nowY;
            }

            if(nowY >= maxY)
            {
                maxY = nowY;
            }
        }

        // Adds one block size, 17.5, to each span: a pair at -8.75 and 8.75 gives 35 by 17.5, a
        // single block 17.5 by 17.5.
        float width = maxX - minX + 17.5f;
        float height = maxY - minY + 17.5f;

        gameObject.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
    }

    private void SetMinScale()
    {
        transform.localScale = minScale;
        // fade_in blocks input, rotation, dragging and going back until FadeInProcess restores
        // full scale.
        fade_in = true;
    }

    void OnMouseDown()
    {
        if(fade_in == true)
        {
            return;
        }

        if(disable == true)
        {
            return;
        }

        firstMousePosition = CalmeviaInput.GetMousePosition();
    }

    void OnMouseUp()
    {
        if(fade_in == true)
        {
            return;
        }

        if(disable == true)
        {
            return;
        }

        if (move)
        {
            move = false;
            if(isPossible)
            {
                int index1 = -1;
                int index2 = -1;
                int counter = 0;
                // Recomputes the covered cells from the current position in the same order as the
                // preview, with index1 taken from the first number child.
                for (int i = 0, iend = GetBlockCount(); i < iend; ++i)
                {
                    if(IsNumber(i))
                    {
                        int x = GetXIndex(i);
                        int y = GetYIndex(i);
                        
                        if(counter == 0)
                        {
                            index1 = x + y * 5;
                        }else
                        {
                            index2 = x + y * 5;
                        }
                        ++counter;
                    }
                }

                // Any mismatch with the indices last reported through SetPossible sends the piece
                // back instead of placing it.
                if(possibleIndex1 != index1 || possibleIndex2 != index2)
                {
                    goBack = true;
                }else
                {
                    SoundManager.GetInst().PlayDrop();
                    CheckComplete.GetInst().SettingDataByNewBlock();
                    GameData.GetInst().ResetPoint();
                    CheckComplete.GetInst().SetCheck();
                    // Initialize comes last because it detaches and replaces the children whose
                    // positions were just checked.
                    Initialize();
                }
            }else
            {
                goBack = true;
            }
        }
        else
        {
            // A release without a drag counts as a tap and requests a quarter turn, which
            // RotateProcess ignores for single blocks.
            rotate = true;
        }
    }

    void OnMouseDrag()
    {
        if(fade_in == true)
        {
            return;
        }

        if(disable == true)
        {
            return;
        }

        nowMousePosition = CalmeviaInput.GetMousePosition();

        // A squared distance is compared with half the screen width, so on a 1080-wide screen a
        // move of about 23.2 units starts the drag; move then stays on until release.
        float distance = (firstMousePosition - nowMousePosition).sqrMagnitude;
        float criteria = Screen.width * 0.5f;
        if(distance >= criteria)
        {
            move = true;
            GameObjectManager.GetInst().RotateGuide(false);
        }
    }
}
