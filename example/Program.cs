// The start: lays out the scene, then turns each line of standard input into a click and prints
// what the screen shows, until the input ends or the game quits.
using System;
using System.Text;
using UnityEngine;

Console.OutputEncoding = Encoding.UTF8;
bool quit = false;
Application.quitting += () => quit = true;
var scene = Scene.Lay();
Console.WriteLine(scene.Screen());
string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    string error = scene.Click(line);
    Console.WriteLine(error ?? scene.Screen());
}
