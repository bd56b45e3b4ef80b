// The example host: loads the scene, then reads one command a line and prints the screen after each.
using System;
using Example;
using UnityEngine;

var scene = new Scene();
Console.WriteLine(scene.Screen());
for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
{
    string[] words = (line + " _").Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words[0] == "click")
        scene.Click(words[1]);
    else if (words[0] == "key" && Enum.TryParse(words[1], out KeyCode key))
        scene.Key(key);
    else if (words[0] == "move" && float.TryParse(words[1], out float axis))
        Input.HorizontalAxis = Math.Clamp(axis, -1, 1);
    else if (words[0] == "frames" && int.TryParse(words[1], out int frames))
        scene.Frames(frames);
    else
        Console.WriteLine("commands: click NAME, key Escape, move -1|0|1, frames N, quit");
    Console.WriteLine(scene.Screen());
}
