/*
 * Builds the scene once, then reads one command per input line, splits it into words and calls the
 * matching scene method, until input ends or the application raises quitting.
 */
using System;
using System.Globalization;
using UnityEngine;

// The host: starts the scene and turns typed commands into the mouse's clicks, moves and frames.
var scene = new GearboxScene();
bool quit = false;
Application.quitting += () => quit = true;
string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // Invariant culture makes "0.5" parse the same on every machine locale.
    float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
    try
    {
        switch (words.Length == 0 ? "" : words[0])
        {
            // The guarded case must come before the plain "click", or a named click would be
            // treated as an empty-space click.
            case "click" when words.Length > 1:
                if (!scene.Click(words[1]))
                    Console.WriteLine($"no button {words[1]} on screen");
                break;
            case "click": scene.Click(); break;
            case "move": scene.Move(Number(1), Number(2)); break;
            case "rclick": scene.RightClick(); break;
            case "drag": scene.Drag(Number(1), Number(2)); break;
            case "scroll": scene.Scroll(Number(1)); break;
            case "show":
                foreach (string shown in scene.Show())
                    Console.WriteLine(shown);
                break;
            case "": break;
            default: Console.WriteLine($"unknown command: {line}"); break;
        }
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
    {
        // A missing number argument (index out of range) and a number that doesn't parse both land
        // here. Extra words after a command are ignored.
        Console.WriteLine($"unknown command: {line}");
    }
}
