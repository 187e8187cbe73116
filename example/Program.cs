// The start: plays the game from its first scene, which loads "Menu", driven by commands typed one
// a line (see README.md). It prints what the game logs, and each change of the PlayerPrefs and of
// the texts on screen as it comes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// The value last printed for each key, which is a Text's parent/name path, a PlayerPrefs key
    /// or "scene". Frame prints a pair only when its key is new or its value differs. Entries are
    /// never removed, so a text that vanishes and comes back unchanged is not printed again.
    /// </summary>
    static readonly Dictionary<string, string> seen = new Dictionary<string, string>();

    static void Main()
    {
        Scenes.Register();
        // A fixed seed, so the same command lines give the same random draws on every run.
        UnityEngine.Random.InitState(1);
        Host.Load("Splash");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // At most four words, so a press argument keeps its inner spaces: "press A B x y"
            // gives the argument "x y".
            var words = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            Console.WriteLine("> " + line.Trim());
            switch (words[0])
            {
                case "tap":
                    // Any word other than left taps the right side: x is width/4 or 3*width/4, and
                    // y is half the height.
                    Host.Tap(words[1] == "left" ? Screen.width / 4f : Screen.width * 3 / 4f, Screen.height / 2f);
                    Frame();
                    break;
                case "key":
                    Host.Key(Enum.Parse<KeyCode>(words[1], true));
                    Frame();
                    break;
                case "click":
                    // Cuts "click " off the trimmed line, so the rest, spaces included, is the
                    // text: "click Tap to play" clicks "Tap to play".
                    Host.Click(line.Trim().Substring(6));
                    Frame();
                    break;
                case "press":
                    var target = GameObject.Find(words[1]);
                    // The object is looked up now, and only active ones are found. The message
                    // itself is queued on Host.next, with its argument typed by Argument.
                    if (!target) Console.WriteLine("No active object named " + words[1]);
                    else Host.next += () => target.SendMessage(words[2], words.Length < 4 ? null : Argument(words[3]));
                    Frame();
                    break;
                case "wait":
                    // Frames run while their summed length stays below the seconds less 1e-4, so
                    // float rounding in the sum cannot add an extra frame.
                    for (float t = 0; t < float.Parse(words[1], CultureInfo.InvariantCulture) - 1e-4f; t += Host.frameLength) Frame();
                    break;
                case "look":
                    foreach (var text in Texts()) Console.WriteLine("  " + text.Key + ": " + text.Value);
                    Console.WriteLine("  PlayerPrefs: " + string.Join(", ", PlayerPrefs.all.Select(p => p.Key + "=" + p.Value)));
                    break;
                default:
                    Console.WriteLine("Commands: tap left|right, key escape, click TEXT, press OBJECT METHOD [ARG], wait SECONDS, look");
                    break;
            }
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Tries int, then float, then bool, then keeps the string: "3" gives int 3, "2.5" gives float
    /// 2.5, "true" gives true and "abc" stays a string. Int comes first because "3" would also
    /// parse as a float.
    /// </summary>
    static object Argument(string word)
    {
        if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
        if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
        if (bool.TryParse(word, out bool b)) return b;
        return word;
    }

    /// <summary>The text of every Text on screen, by parent and object name; the obstacles' labels on the track are left out.</summary>
    static IEnumerable<KeyValuePair<string, string>> Texts() =>
        UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.name != "Label")
            .Select(t => new KeyValuePair<string, string>((t.transform.parent ? t.transform.parent.name + "/" : "") + t.name, t.text));

    static void Frame()
    {
        Host.Frame();
        // Texts first, then each PlayerPrefs value as a string, then the active scene's name under
        // the key scene.
        var now = Texts().Concat(PlayerPrefs.all.Select(p => new KeyValuePair<string, string>(p.Key, p.Value.ToString())))
            .Append(new KeyValuePair<string, string>("scene", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name));
        foreach (var pair in now)
            if (!seen.TryGetValue(pair.Key, out var old) || old != pair.Value)
            {
                seen[pair.Key] = pair.Value;
                Console.WriteLine($"[{Time.time:F2}s] {pair.Key}: {pair.Value}");
            }
    }
}
