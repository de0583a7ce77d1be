// The host's part: starts at the Intro (or the scene named as the argument), takes each line of
// standard input as one frame's held names ("*N" holds them for N frames) and prints the scene.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scenes.Register();
Engine.Run(args.Length > 0 ? args[0] : "Intro");
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    string[] held = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    string repeat = held.FirstOrDefault(name => name.StartsWith('*'));
    int frames = repeat == null ? 1 : int.Parse(repeat.Substring(1));
    for (int i = 0; i < frames && !Engine.quit; i++)
    {
        Engine.Frame(held.Where(name => name != repeat).ToArray());
    }
    Show();
}

static void Show()
{
    Console.WriteLine($"frame {Time.frameCount} scene {Engine.scene}");
    foreach (GameObject each in Engine.objects)
    {
        Vector3 at = each.transform.position;
        string shown = $"  {each.name} [{each.tag}] ({at.x:0.00}, {at.y:0.00}) {each.transform.rotation.angle:0}°";
        if (each.GetComponent<Text>() is Text text)
            shown += $" text \"{text.text}\"";
        if (each.GetComponent<SpriteRenderer>() is SpriteRenderer picture)
            shown += $" sprite {picture.sprite?.name} {(picture.enabled ? "on" : "off")}";
        if (each.GetComponent<Animator>() is Animator animator)
            shown += $" animator {animator.runtimeAnimatorController?.name} {string.Join(" ", animator.parameters.Select(value => value.Key + "=" + value.Value))}";
        if (each.GetComponent<AudioSource>() is AudioSource audio)
            shown += $" audio volume {audio.volume:0.00} pitch {audio.pitch:0.00}";
        Console.WriteLine(shown);
    }
}
