/*
 * Turns typed command lines into simulated input on the Player host and prints the game back as
 * text. A command becomes finger down, move or up at the piece's screen point, an Escape press, or
 * a direct call to a Canvas button's SetAction, and then a fixed run of frames. Screen reads the
 * same objects back: the game state, the background, the active Canvas elements, the 5×5 board and
 * the piece. Piece and FirstNumber fetch the piece afresh through GameObjectManager on every call,
 * and Move steers the drag by measuring where FirstNumber's cell has landed.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns the player's typed commands into touches, key presses and button presses, runs the game
/// on after each, and draws the screen as text.
/// </summary>
public static class Commands
{
    // About two seconds of frames.
    const int runOn = 120;

    /// <summary>
    /// Runs one command and the frames after it. False once the player has ended.
    /// </summary>
    public static bool Run(string line)
    {
        // RemoveEmptyEntries lets extra spaces pass, so "  tap  " is one word. An empty line gives
        // no words and falls to the usage message.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int column = 0, row = 0;
        float seconds = 0;
        // A guarded case whose guard fails falls to default. For example "click" with no name, or
        // "move 2 x", prints usage, runs no frames and keeps the loop going.
        switch (words.Length == 0 ? "" : words[0])
        {
            case "click" when words.Length == 2:
                Click(words[1]);
                break;
            case "press":
                // The finger goes down at the piece's centre and stays down through the run-on
                // frames until a release.
                Player.FingerDown(OnScreen(Piece().transform.position));
                break;
            case "move" when words.Length == 3 && int.TryParse(words[1], out column) && int.TryParse(words[2], out row):
                Move(column, row);
                break;
            case "release":
                Player.FingerUp();
                break;
            case "tap":
                Player.FingerDown(OnScreen(Piece().transform.position));
                // One frame between down and up lets the game see the touch begin before it ends.
                Player.Frame();
                Player.FingerUp();
                break;
            case "back":
                Player.Key(KeyCode.Escape, true);
                Player.Frame();
                Player.Key(KeyCode.Escape, false);
                break;
            case "wait" when words.Length == 2 && float.TryParse(words[1], out seconds):
                // Counts 60 frames a second: "wait 1.5" runs 90 frames, and the 120 run-on frames
                // still follow.
                Frames((int)(seconds * 60));
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("commands: click NAME, press, move C R, release, tap, back, wait S, quit");
                return true;
        }
        Frames(runOn);
        // False once Player.quit has been set during those frames, which ends Program's read loop.
        return !Player.quit;
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count && !Player.quit; i++)
        {
            Player.Frame();
        }
    }

    // As the button's onClick would: its script's SetAction.
    static void Click(string name)
    {
        // This searches only the Canvas's direct children. Hidden children are found too, so the
        // activeSelf test is what rejects a button that is not shown.
        Transform button = GameObject.Find("Canvas").transform.Find(name);
        if (button == null || !button.gameObject.activeSelf)
        {
            Console.WriteLine(name + " is not on the screen");
            return;
        }
        // The object's name doubles as its script's class name in the game's assembly. "Score" has
        // no such class, so it reports "is not a button".
        Type type = typeof(GameState).Assembly.GetType(name);
        Component script = type == null ? null : button.gameObject.GetComponent(type);
        if (script == null)
        {
            Console.WriteLine(name + " is not a button");
            return;
        }
        ((Action)Delegate.CreateDelegate(typeof(Action), script, "SetAction"))();
    }

    // The piece follows the finger at an offset of its own: move, see where the first number
    // landed, and correct.
    static void Move(int column, int row)
    {
        // The centre of a board cell, by the formula Scene uses: column 2, row 0 gives (0, -35).
        Vector3 target = new Vector3(-35 + 17.5f * column, -35 + 17.5f * row, 0);
        // Each pass re-measures after a frame and shifts the finger by the gap still left, so
        // error left by the previous frame is corrected.
        for (int i = 0; i < 3; i++)
        {
            Transform number = FirstNumber();
            if (number == null)
            {
                // Without a number cell there is nothing to align, so the drag stops.
                return;
            }
            Vector3 finger = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Vector3 cell = number.position;
            // For example, with the finger at (5, -40), the first number at (-10, -35) and the
            // target at (0, -35), the finger goes to (15, -40).
            Player.FingerMove(OnScreen(finger + new Vector3(target.x - cell.x, target.y - cell.y, 0)));
            Player.Frame();
        }
    }

    static newblock Piece()
    {
        return GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>();
    }

    static Transform FirstNumber()
    {
        // The child at index i is taken as block i, so this relies on the piece's child order
        // matching its block indices.
        for (int i = 0; i < Piece().GetBlockCount(); i++)
        {
            if (Piece().IsNumber(i))
            {
                return Piece().transform.GetChild(i);
            }
        }
        return null;
    }

    static Vector2 OnScreen(Vector3 world)
    {
        // The z that WorldToScreenPoint returns is dropped by the conversion to Vector2.
        return Camera.main.WorldToScreenPoint(world);
    }

    public static string Screen()
    {
        StringBuilder s = new StringBuilder();
        // MainCamera sets only pure white or black, so red above 0.5 tells them apart.
        s.Append("[" + GameState.GetState() + "] background " + (Camera.main.backgroundColor.r > 0.5f ? "white" : "black"));
        if (GameObjectManager.GetInst().GetMerged_logo().activeSelf)
        {
            s.Append(", logo");
        }
        s.AppendLine();
        // Walks the Canvas's children in the order Scene made them. An inactive element is skipped
        // along with its children.
        foreach (Transform element in GameObject.Find("Canvas").transform)
        {
            if (element.gameObject.activeSelf)
            {
                s.Append(" " + element.gameObject.name + Label(element.gameObject));
                foreach (Transform child in element)
                {
                    s.Append(Label(child.gameObject));
                }
            }
        }
        s.AppendLine();
        if (GameObjectManager.GetInst().GetCalmeviaBlock().activeSelf)
        {
            // Row 4 prints first, so the bottom row (row 0) comes out last.
            for (int row = 4; row >= 0; row--)
            {
                s.Append(" ");
                for (int column = 0; column < 5; column++)
                {
                    block cell = GameObjectManager.GetInst().GetCalmeviaBlock().transform.Find(row.ToString()).Find(column.ToString()).GetComponent<block>();
                    int data = cell.GetData();
                    // Values 1 to 8 print as digits. Any other value, such as an empty cell or a
                    // merging cell held at value + 50, prints "+" when the cell shows img[1] and
                    // "." otherwise.
                    s.Append(" " + (data >= 1 && data <= 8 ? data.ToString() : cell.GetComponent<SpriteRenderer>().sprite == cell.img[1] ? "+" : "."));
                }
                s.AppendLine();
            }
        }
        if (Piece().gameObject.activeSelf)
        {
            s.Append("piece:");
            for (int i = 0; i < Piece().GetBlockCount(); i++)
            {
                if (Piece().IsNumber(i))
                {
                    s.Append(" " + Piece().GetDataIndex(i));
                }
            }
            s.Append(", angle " + Piece().transform.eulerAngles.z);
            // A piece scaled below 1 is reported as still growing.
            if (Piece().transform.localScale.x < 1)
            {
                s.Append(", growing");
            }
            if (GameObjectManager.GetInst().GetRotateGuide().activeSelf)
            {
                s.Append(", rotate guide at " + Math.Round(GameObjectManager.GetInst().GetRotateGuide().transform.eulerAngles.z));
            }
            s.AppendLine();
        }
        return s.ToString();
    }

    static string Label(GameObject element)
    {
        Text text = element.GetComponent<Text>();
        Image image = element.GetComponent<Image>();
        if (text != null)
        {
            // A Text label wins over an Image on the same element.
            return " \"" + text.text + "\"";
        }
        // Scene names each placeholder sprite after its object, so only a changed sprite shows,
        // such as SoundButton's " (sound on)".
        if (image != null && image.sprite.name != element.name)
        {
            return " (" + image.sprite.name + ")";
        }
        return "";
    }
}
