/*
 * Runs the game without a screen. Each scene the host loads is printed and then built by
 * Scenes.Build, and the first scene is the first argument, or Map. After one frame, each line of
 * standard input is read as a command. The loop ends at end of input, or once the current scene is
 * missing from Scenes.Names, and Host.Quit runs in both cases.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The engine's part: loads the game's scenes, runs frames and feeds them the input read from stdin.
Host.Build = name =>
{
    Console.WriteLine("scene " + name);
    Scenes.Build(name);
};
Host.Load(args.Length > 0 ? args[0] : "Map");
Host.Frame();
string line;
// The check on Names comes first, so no further line is read once a scene with no builder is
// current.
while (Scenes.Names.Contains(Host.Scene) && (line = Console.ReadLine()) != null)
{
    // Empty entries are dropped, so extra spaces are ignored and a blank line gives no words,
    // which reaches case null.
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (words.FirstOrDefault())
    {
        case "frames":
            // The scene is checked before each frame. For example, "frames 10" stops after 3
            // frames if the third one moves to a scene outside Names.
            for (int i = 0; i < int.Parse(words[1]) && Scenes.Names.Contains(Host.Scene); i++)
                Host.Frame();
            break;
        case "click":
            Host.Click(Number(words[1]), Number(words[2]));
            break;
        case "key":
            // Enum.Parse is case-sensitive, so the name must match a KeyCode member exactly. The
            // count defaults to 1.
            Host.Key(Enum.Parse<KeyCode>(words[1]), words.Length > 2 ? int.Parse(words[2]) : 1);
            break;
        case "axis":
            Host.Axis(words[1], Number(words[2]));
            break;
        case "type":
            // Everything after "type " is kept, inner spaces included. For example, "type  ab c"
            // passes " ab c".
            Host.Type(line.Substring(line.IndexOf("type") + 5));
            break;
        case "press":
            var target = GameObject.Find(words[1]);
            if (target == null)
                Console.WriteLine("no active object " + words[1]);
            else if (words.Length > 3)
                target.SendMessage(words[2], int.Parse(words[3]));
            else
                target.SendMessage(words[2]);
            break;
        case "show":
            foreach (var control in Host.Controls)
                Console.WriteLine($"{control.Kind} {control.Rect} {control.Text}");
            foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>())
                Console.WriteLine($"Text {text.gameObject.name}: {text.text}");
            foreach (var slider in UnityEngine.Object.FindObjectsOfType<Slider>())
                Console.WriteLine($"Slider {slider.gameObject.name}: {slider.value:0.##}");
            foreach (var image in UnityEngine.Object.FindObjectsOfType<Image>())
                Console.WriteLine($"Image {image.gameObject.name}: {image.sprite?.name}");
            break;
        case null:
            break;
        default:
            Console.WriteLine("unknown command " + words[0]);
            break;
    }
}
if (!Scenes.Names.Contains(Host.Scene))
    Console.WriteLine(Host.Scene + ": its scripts are not part of this project");
Host.Quit();

// The invariant culture makes '.' the decimal point whatever the machine's locale.
static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);
