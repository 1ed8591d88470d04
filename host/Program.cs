using System;
using UnityEngine;

// The start: lays out the scene, runs its first frame, then one command a line from standard
// input, printing the screen after each. The prefs are saved on quit, as the Unity player does.
Scene.Build();
Player.Frame();
Console.Write(Commands.Screen());
string line;
while ((line = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + line);
    if (!Commands.Run(line))
    {
        break;
    }
    Console.Write(Commands.Screen());
}
PlayerPrefs.Save();
