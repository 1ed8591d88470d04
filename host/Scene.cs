/*
 * Builds the game's whole scene graph in code before the first frame. It makes the camera, an
 * inactive holder of prefabs with their sprite arrays, the 5×5 board, the piece, the rotate guide
 * and logo, two blast objects, the Canvas elements, a scrolling background, and finally the Game
 * object carrying every manager. Links between objects are set after creation: prefab references
 * on the piece, the blasts and MergeAnimation, plus the sprites and sound clips. The helpers
 * Child, UI, Sprite, Prefab, Sprites and Clip keep the parenting and placeholder art uniform.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lays out the game's scene in code, as the Unity player loads it: the camera, the board, the
/// piece, the effects, the Canvas, the prefabs and the object that holds the game's managers.
/// Art is blank placeholder sprites and clips, named after what they show.
/// </summary>
public static class Scene
{
    public static void Build()
    {
        Player.Clear();

        GameObject camera = new GameObject("Main Camera", typeof(Camera), typeof(MainCamera), typeof(PixelPerfectCamera));
        camera.transform.position = new Vector3(0, 0, -10);
        // Scales the half-height by the aspect ratio so the visible half-width is always 55 units.
        // On a 1080×1920 screen the size is 97.78, which leaves room for the board's ±43.75 edges.
        camera.GetComponent<Camera>().orthographicSize = 55.0f * Screen.height / Screen.width;
        camera.GetComponent<PixelPerfectCamera>().retroSnap = true;
        // 16 pixels per unit, matching the pixelsPerUnit that Sprites gives every sprite.
        camera.GetComponent<PixelPerfectCamera>().assetsPixelsPerUnit = 16;

        // Prefabs live under an inactive holder, so they are neither found nor updated.
        GameObject prefabs = new GameObject("Prefabs");
        // Deactivated before any child is added. In this host AddComponent wakes a component only
        // when its object is active in the hierarchy, so the prefab scripts stay asleep.
        prefabs.SetActive(false);
        GameObject color = Prefab(prefabs, "color");
        // Eight sprites, since nblock shows img[value - 1] for values 1 to 8.
        color.AddComponent<nblock>().img = Sprites("color", 8);
        GameObject number = Prefab(prefabs, "number");
        number.AddComponent<nblock>().img = Sprites("number", 8);
        GameObject e_blockdelete = Prefab(prefabs, "e_blockdelete");
        e_blockdelete.AddComponent<E_BlockDelete>().img = Sprites("delete", 8);
        GameObject e_block = Prefab(prefabs, "e_block");
        e_block.AddComponent<E_Bolck>().img = Sprites("blast", 7);
        GameObject e_color = Prefab(prefabs, "e_color");
        e_color.AddComponent<e_color>().img = Sprites("merge", 7);
        GameObject twoBlockAnimation = Prefab(prefabs, "TwoBlockAnimation");
        twoBlockAnimation.AddComponent<TwoBlockAnimation>().img = Sprites("join", 35);

        // Row 0 is the bottom.
        GameObject board = new GameObject("CalmeviaBlock", typeof(CalmeviaBlock));
        for (int row = 0; row < 5; row++)
        {
            GameObject rowObject = Child(board, row.ToString());
            for (int column = 0; column < 5; column++)
            {
                // Cells are named by their digits under row objects, so a cell is reached as
                // board/row/column. Commands.Screen looks cells up this way.
                GameObject cell = Child(rowObject, column.ToString(), typeof(SpriteRenderer), typeof(block), typeof(PixelSnap));
                // The same centre formula as Commands.Move: row 4, column 4 sits at (35, 35).
                cell.transform.position = new Vector3(-35 + 17.5f * column, -35 + 17.5f * row, 190);
                cell.GetComponent<block>().img = Sprites("cell", 11);
                // Each cell starts on img[0]. Commands.Screen prints "+" for a cell that shows
                // img[1].
                cell.GetComponent<SpriteRenderer>().sprite = cell.GetComponent<block>().img[0];
            }
        }

        newblock piece = new GameObject("NewBlock", typeof(newblock)).GetComponent<newblock>();
        // The piece's prefab references are set right after creation, before the first frame runs.
        piece.color = color;
        piece.number = number;
        piece.e_blockdelete = e_blockdelete;
        // Placed under the board, 68.5 units below centre.
        Sprite("RotateGuide", typeof(RotateGuide)).transform.position = new Vector3(0, -68.5f, 150);
        Sprite("merged_logo");
        // Both blast objects share the one e_block prefab.
        Boomp(typeof(Boomp1)).GetComponent<Boomp1>().e_block = e_block;
        Boomp(typeof(Boomp2)).GetComponent<Boomp2>().e_block = e_block;

        GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
        foreach (string name in new[] { "PlayButton", "RankButton", "HomeButton", "ReplayButton", "MoniterButton", "AdsButton" })
        {
            // Each name here is also a script class in the game's assembly. Commands.Click relies
            // on this to call SetAction by name.
            UI(canvas, name, typeof(Image), typeof(Boomp1).Assembly.GetType(name), typeof(ButtonPosition));
        }
        SoundButton sound = UI(canvas, "SoundButton", typeof(Image), typeof(SoundButton), typeof(ButtonPosition)).GetComponent<SoundButton>();
        // The sound button has two sprites and starts on "sound on", which Commands.Label prints
        // because it differs from the object's name.
        sound.img = new[] { new Sprite { name = "sound on" }, new Sprite { name = "sound off" } };
        sound.GetComponent<Image>().sprite = sound.img[0];
        UI(canvas, "PauseButton", typeof(Image), typeof(PauseButton));
        UI(canvas, "DiamondBGButton", typeof(Image), typeof(DiamondBGButton));
        // The price Text sits nested under its button. Commands.Screen prints one level of
        // children, so the price follows the button.
        Child(UI(canvas, "DeleteButton", typeof(Image), typeof(DeleteButton)), "DeletePrice", typeof(RectTransform), typeof(Text), typeof(DeletePrice));
        Child(UI(canvas, "BoompButton", typeof(Image), typeof(BoompButton)), "BoompPrice", typeof(RectTransform), typeof(Text), typeof(BoompPrice));
        foreach (string name in new[] { "BestScore", "BestScore2", "Score", "DiamondCount" })
        {
            UI(canvas, name, typeof(Text));
        }
        UI(canvas, "DiamondAddCount", typeof(Text), typeof(DiamondAddCount));
        foreach (string name in new[] { "BestImage", "BestImage2", "CalmeviaMergedTitle", "DiamondImage", "BG256" })
        {
            UI(canvas, name, typeof(Image));
        }

        Sprite("Background", typeof(Scroller)).GetComponent<Scroller>().scrollSpeed = 2;

        // Created last, so by the time these managers wake, every other object in the scene
        // already exists.
        GameObject game = new GameObject("Game", typeof(GameManager), typeof(GameState), typeof(GameData), typeof(SaveData),
            typeof(AudioSource), typeof(SoundManager), typeof(GameObjectManager), typeof(CheckComplete), typeof(CheckData1),
            typeof(CheckData2), typeof(CheckGameOver), typeof(MergeAnimation), typeof(UnityAdsManager), typeof(LeaderBoarrd),
            typeof(AndroidEsc), typeof(CalmeviaInput), typeof(ShadowBlockProcess));
        game.GetComponent<SoundManager>().audio = new[] { Clip("drop"), Clip("complete"), Clip("gameover"), Clip("boom") };
        game.GetComponent<MergeAnimation>().e_color = e_color;
        game.GetComponent<MergeAnimation>().twoBlockAnimation = twoBlockAnimation;
    }

    static GameObject Child(GameObject parent, string name, params Type[] types)
    {
        GameObject obj = new GameObject(name, types);
        // SetParent keeps world position, and a new object sits at the origin, so anything placed
        // afterwards is placed in world terms.
        obj.transform.SetParent(parent.transform);
        return obj;
    }

    static GameObject UI(GameObject canvas, string name, params Type[] types)
    {
        // RectTransform goes to the constructor, which then builds a RectTransform instead of a
        // plain Transform. The other types are added one by one afterwards.
        GameObject obj = Child(canvas, name, typeof(RectTransform));
        foreach (Type type in types)
        {
            obj.AddComponent(type);
        }
        if (obj.GetComponent<Image>() != null)
        {
            // A placeholder sprite named after its object, which Commands.Label leaves out of the
            // screen text.
            obj.GetComponent<Image>().sprite = new Sprite { name = name };
        }
        return obj;
    }

    // The blast: three rings and the merged mark, small until it goes off.
    static GameObject Boomp(Type type)
    {
        // Named after its script type, for example "Boomp1".
        GameObject boomp = new GameObject(type.Name, type);
        foreach (string ring in new[] { "blue", "green", "yellow", "mergedBoomp" })
        {
            // Each ring starts at a tenth of its size.
            Child(boomp, ring, typeof(SpriteRenderer)).transform.localScale = new Vector3(0.1f, 0.1f, 1);
        }
        return boomp;
    }

    static GameObject Prefab(GameObject holder, string name)
    {
        return Child(holder, name, typeof(SpriteRenderer));
    }

    static GameObject Sprite(string name, params Type[] types)
    {
        GameObject obj = new GameObject(name, typeof(SpriteRenderer));
        obj.GetComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        foreach (Type type in types)
        {
            obj.AddComponent(type);
        }
        return obj;
    }

    static Sprite[] Sprites(string name, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            // Names run name0 to name(count - 1), for example cell0 to cell10.
            sprites[i] = new Sprite { name = name + i, pivot = new Vector2(8, 8), pixelsPerUnit = 16 };
        }
        return sprites;
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }
}
