// The host's loop: starts the game, then reads a command a line and prints the status after each.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Start();
Console.WriteLine(Scenes.Status());
string line;
while (!SceneManager.quit && (line = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + line);
    Scenes.Do(line);
    Console.WriteLine(Scenes.Status());
}
if (!SceneManager.quit) Application.Quit();
