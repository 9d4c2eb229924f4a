// The program's start: loads a scene (by name or build number, default 0) and runs frames as the
// commands on standard input say, printing everything the stand-in engine logs.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Scenes.Register();
Engine.Printed += Console.WriteLine;
string first = args.Length > 0 ? args[0] : "0";
if (int.TryParse(first, out int number) && number >= 0 && number < Engine.SceneNames.Count) first = Engine.SceneNames[number];
if (!Engine.SceneNames.Contains(first))
{
    Console.WriteLine($"no scene '{first}'; scenes: {string.Join(", ", Engine.SceneNames)}");
    return 1;
}
Engine.Start(first);
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    KeyCode key = default;
    float seconds = 0;
    bool keyOk = words.Length > 1 && !char.IsDigit(words[1][0]) && Enum.TryParse(words[1], out key);
    bool secondsOk = float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) && seconds >= 0;
    switch (words[0])
    {
        case "wait" when words.Length == 2 && secondsOk:
            Engine.Run(seconds);
            break;
        case "hold" when words.Length == 3 && keyOk && secondsOk:
            Input.SetKey(key, true);
            Engine.Run(seconds);
            Input.SetKey(key, false);
            break;
        case "press" when words.Length == 2 && keyOk:
            Input.SetKey(key, true);
            Engine.Step(1);
            Input.SetKey(key, false);
            break;
        case "hold" or "press" when !keyOk:
            Console.WriteLine($"unknown key '{(words.Length > 1 ? words[1] : "")}'; keys: {string.Join(", ", Enum.GetNames<KeyCode>())}");
            break;
        case "click" when words.Length > 1:
            string name = line.Trim().Substring(5).Trim();
            if (Engine.Click(name)) Engine.Step(2);
            else Console.WriteLine($"no button named '{name}'");
            break;
        case "look":
            foreach (GameObject g in Engine.Objects)
            {
                string text = g.GetComponent<Text>()?.text ?? g.GetComponent<TextMesh>()?.text;
                Console.WriteLine($"  {g.name} [{g.tag}] {g.transform.position}" + (text == null ? "" : $" \"{text.Replace("\r\n", " | ")}\""));
            }
            break;
        default:
            Console.WriteLine($"cannot read '{line.Trim()}'; commands: wait S, hold KEY S, press KEY, click NAME, look");
            break;
    }
}
return 0;
