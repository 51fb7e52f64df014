/*
 * Plays each console line against the first registered scene, then prints the scene, the game time
 * and each active object's position and text, until quit or input ends.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Scenes.Register();
Engine.Load(0);
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    Scenes.Play(line);
    Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[{0}] t={1:F2}", Engine.scene, Time.time));
    foreach (var o in Engine.objects.Where(o => o.activeSelf))
        Console.WriteLine($"  {o.name} {o.transform.position} {o.GetComponent<Text>()?.text.Replace("\n", "\\n")}".TrimEnd());
}
