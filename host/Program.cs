/*
 * Runs the game's scripts from text commands. Main registers the scene builders, loads Scene_start
 * through one Frame, then passes each input line to Run and prints what Run returns. Run acts on
 * the loaded scene through EngineLoop and name lookups, then runs one Frame so the scripts react
 * before the next line. When a frame loads a scene, Frame runs a second one at once, so the new
 * scene's Start has run before the next command.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does for the game's scripts what Unity does. It loads Scene_start, then runs one command a
/// line from standard input (see README.md) until the input ends or the game quits.
/// </summary>
public static class Program
{
    /// <summary>
    /// Seconds per frame; wait turns seconds into frames with it, so wait 1.1 runs Round(1.1 /
    /// 0.02) = 55 frames, wait 2.5 runs 125, and a negative time runs none.
    /// </summary>
    const float FrameLength = 0.02f;

    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Must come before the first frame, because the end-of-frame load calls the builder
        // registered under the scene's name.
        Scenes.Register();
        Application.LoadLevel("Scene_start");
        Frame();
        string line;
        // QuitCalled is checked before each read, so a line that makes a script call
        // Application.Quit is the last one run.
        while (!EngineLoop.QuitCalled && (line = Console.ReadLine()) != null)
            Console.Write(Run(line));
    }

    /// <summary>One frame; one that loads a scene is followed by the new scene's first frame, as on screen.</summary>
    public static void Frame()
    {
        if (EngineLoop.Frame(FrameLength))
            EngineLoop.Frame(FrameLength);
    }

    /// <summary>Runs one command and returns what it prints.</summary>
    public static string Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Only active objects are found, so a hidden target makes click, hit and tilt fall through
        // to the error line.
        var target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        // numbers[i] is word i + 1 parsed, or NaN; wait reads numbers[0], while tilt skips
        // numbers[0], the object name, and reads the three angles.
        float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : float.NaN).ToArray();
        switch (words.FirstOrDefault())
        {
            case "show" when words.Length == 1:
                return Show();
            case "wait" when words.Length == 2 && !float.IsNaN(numbers[0]):
                for (int i = 0; i < Math.Round(numbers[0] / FrameLength); i++)
                    Frame();
                return "";
            case "press" when words.Length == 2:
                // Takes the first behaviour, in object and component order, that itself declares a
                // public parameterless instance method of that name; inherited methods are not
                // matched.
                var button = EngineLoop.Objects.SelectMany(o => o.GetComponents<MonoBehaviour>())
                    .Select(b => (behaviour: b, method: b.GetType().GetMethod(words[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes)))
                    .FirstOrDefault(b => b.method != null);
                if (button.method == null)
                    return $"no button {words[1]} in {EngineLoop.SceneName}\n";
                button.method.Invoke(button.behaviour, null);
                break;
            case "click" when words.Length == 2 && target != null:
                target.SendMessage("OnMouseDown");
                break;
            case "hit" when words.Length == 3 && target != null && GameObject.Find(words[2]) is GameObject other:
                target.SendMessage("OnCollisionEnter", new Collision { gameObject = other });
                break;
            case "tilt" when words.Length == 5 && target != null && !numbers.Skip(1).Any(float.IsNaN):
                target.transform.localRotation = Quaternion.Euler(numbers[1], numbers[2], numbers[3]);
                break;
            default:
                return $"not a command, or its object is not in {EngineLoop.SceneName}: {line}\n";
        }
        // Commands that act get one frame so Update sees the change; show, wait and the error
        // lines return before it.
        Frame();
        return "";
    }

    /// <summary>
    /// Inactive objects are left out, so a panel hidden with SetActive(false) drops out of the
    /// listing; text, clip and mass are added only when the object has that component.
    /// </summary>
    static string Show()
    {
        var screen = new StringBuilder($"scene {EngineLoop.SceneName} GAME {SeeSawControlls.GAME} LEVEL {SeeSawControlls.LEVEL} LIVES {SeeSawControlls.LIVES} TotalScore {SeeSawControlls.TotalScore} CurrentLevelScore {SeeSawControlls.CurrentLevelScore} timeScale {Time.timeScale} volume {AudioListener.volume}\n");
        foreach (var shown in EngineLoop.Objects.Where(o => o.activeSelf))
        {
            screen.Append($"{shown.name} {shown.transform.position} {shown.transform.rotation}");
            if (shown.GetComponent<Text>() is Text text)
                screen.Append($" text \"{text.text}\"");
            if (shown.GetComponent<AudioSource>() is AudioSource source)
                screen.Append($" clip {source.clip?.name} playing {source.isPlaying}");
            if (shown.GetComponent<Rigidbody>() is Rigidbody body)
                screen.Append($" mass {body.mass}");
            screen.AppendLine();
        }
        return screen.ToString();
    }
}
