using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the host does, on a fresh scene with empty prefs, and drives it
/// with the host's commands. The board and the piece are laid out through the game's own setters.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter output = new StringWriter();
    private readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        File.Delete(PlayerPrefs.file);
        // A new process starts GameState at None.
        foreach (string field in new[] { "state", "oldState" })
        {
            typeof(GameState).GetField(field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, EGameState.None);
        }
        UnityEngine.Random.InitState(7);
        Console.SetOut(output);
        Scene.Build();
        Player.Frame();
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    protected string Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Commands.Run(command);
        }
        return Commands.Screen();
    }

    protected void Play()
    {
        Run("wait 1", "click PlayButton");
    }

    protected void Drop(int column, int row)
    {
        Run("press", "move " + column + " " + row, "release");
    }

    // Rows from the top (row 4) down, as the screen shows them.
    protected static void Board(params string[] rows)
    {
        for (int r = 0; r < 5; r++)
        {
            string[] cells = rows[r].Split(' ');
            for (int x = 0; x < 5; x++)
            {
                int data = cells[x] == "." ? 0 : int.Parse(cells[x]);
                GameData.GetInst().SetData(x, 4 - r, data);
                CalmeviaBlock.GetInst().SetData(x, 4 - r, data);
            }
        }
    }

    // As the player sees them: a merged-away cell (50 and more) shows empty.
    protected static string[] Rows()
    {
        string[] rows = new string[5];
        for (int r = 0; r < 5; r++)
        {
            string[] cells = new string[5];
            for (int x = 0; x < 5; x++)
            {
                int data = GameData.GetInst().GetData(x, 4 - r);
                cells[x] = data == 0 || data >= 50 ? "." : data.ToString();
            }
            rows[r] = string.Join(" ", cells);
        }
        return rows;
    }

    protected static newblock NewBlock()
    {
        return GameObjectManager.GetInst().GetNewBlock().GetComponent<newblock>();
    }

    // Deals pieces until one has as many cells as values, then gives it those numbers.
    protected newblock Piece(params int[] values)
    {
        while (NewBlock().GetBlockCount() != values.Length * 2)
        {
            NewBlock().Initialize();
        }
        for (int i = 0; i < NewBlock().GetBlockCount(); i++)
        {
            NewBlock().transform.GetChild(i).GetComponent<nblock>().SetData(values[i / 2]);
        }
        Run("wait 0");
        return NewBlock();
    }

    protected static bool Shown(string name)
    {
        return GameObject.Find("Canvas").transform.Find(name).gameObject.activeSelf;
    }

    protected static string Label(string name)
    {
        return GameObject.Find("Canvas").transform.Find(name).GetComponent<UnityEngine.UI.Text>().text;
    }

    protected static int Clones()
    {
        int count = 0;
        foreach (string name in new[] { "e_blockdelete(Clone)", "e_block(Clone)", "e_color(Clone)", "TwoBlockAnimation(Clone)" })
        {
            count += GameObject.Find(name) != null ? 1 : 0;
        }
        return count;
    }
}
