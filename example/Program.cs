/*
 * Runs the game as a console session. It registers the scenes, loads scene 0 and steps one frame
 * so the menu has drawn. It then reads one command per line: each command queues input on Engine,
 * steps frames through Frames, and Print reports the result. Print shows the last frame's draw
 * calls, the events and ad requests since the previous report, every Text, and, when an object
 * named Player exists, the run's stats and each enemy's distance and bearing from the player's
 * facing. Print clears Events and the ad list, so each report shows only what is new.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays the engine's part: loads the menu, reads commands from standard input, steps the frames
/// and prints what the last frame drew and what happened off screen.
/// </summary>
public static class Program
{
    const string Help = "commands: key NAME | jump | click X Y | drag X Y DX DY | hold X Y N | send METHOD | wait N | quit";

    public static void Main()
    {
        Scenes.Register();
        Engine.LoadScene(0);
        Engine.StepFrame();
        Print();
        Console.WriteLine(Help);
        string line;
        // The session ends at end of input, on "quit", or once a script has called
        // Application.Quit.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string[] a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Blank lines and lines starting with # step no frame and print nothing.
            if (a.Length == 0 || a[0].StartsWith("#")) continue;
            if (a[0] == "quit") break;
            // Bad numbers, missing arguments and unknown key names reprint the help and skip
            // Print. Frames a command stepped before failing stay stepped. Other exceptions end
            // the program.
            try { Run(a); }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                Console.WriteLine(Help);
                continue;
            }
            Print();
        }
        // Unity saves the preferences when the application ends.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The invariant culture makes "1.5" parse the same on every machine, while "1,5" throws
    /// FormatException.
    /// </summary>
    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static void Frames(int n)
    {
        // A count of 0 or less still steps one frame, so "wait 0" advances one frame. The loop
        // stops early once a quit is requested.
        for (int i = 0; i < Math.Max(1, n) && !Engine.QuitRequested; i++) Engine.StepFrame();
        // A scene loaded at the end of the last frame gets one frame of its own to draw.
        if (Engine.Events.Count > 0 && Engine.Events[Engine.Events.Count - 1].StartsWith("scene loaded")) Engine.StepFrame();
    }

    static void Run(string[] a)
    {
        switch (a[0])
        {
            // The key name is matched ignoring case, so "escape" works. StepFrame clears keys
            // after one frame, so the key is down for that frame only.
            case "key": Engine.PressKey(Enum.Parse<KeyCode>(a[1], true)); Frames(1); break;
            case "jump": Engine.PressButton("Jump"); Frames(1); break;
            case "click": Engine.Click(F(a[1]), F(a[2])); Frames(1); break;
            case "drag":
                // Press, move while held, then release, one frame each. In the second frame a
                // touch pad sees a drag of (DX, -DY), because Input.mousePosition turns y upward.
                Engine.Pointer(F(a[1]), F(a[2]), true); Frames(1);
                Engine.Pointer(F(a[1]) + F(a[3]), F(a[2]) + F(a[4]), true); Frames(1);
                Engine.Pointer(F(a[1]) + F(a[3]), F(a[2]) + F(a[4]), false); Frames(1);
                break;
            case "hold":
                // The release steps no frame of its own, so scripts first see it in the next
                // command's first frame.
                Engine.Pointer(F(a[1]), F(a[2]), true); Frames(int.Parse(a[3]));
                Engine.Pointer(F(a[1]), F(a[2]), false);
                break;
            case "send":
                // As a uGUI button's onClick calls a public method of a scene behaviour.
                foreach (MonoBehaviour b in Engine.Objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray())
                    if (b.GetType().GetMethod(a[1], BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes) != null) Engine.Send(b, a[1]);
                Frames(1);
                break;
            case "wait": Frames(int.Parse(a[1])); break;
            default: throw new FormatException();
        }
    }

    static void Print()
    {
        Console.WriteLine("-- frame {0}, scene {1}, {2:F2} s", Engine.Frame, Application.loadedLevelName, Time.time);
        foreach (DrawCall d in Engine.Drawn) Console.WriteLine("  " + d);
        foreach (string e in Engine.Events) Console.WriteLine("  * " + e);
        Engine.Events.Clear();
        foreach (string ad in AdsManager.Instance.Requested) Console.WriteLine("  * ad asked for: " + ad);
        AdsManager.Instance.Requested.Clear();
        foreach (UnityEngine.UI.Text text in Engine.Objects.Select(o => o.GetComponent<UnityEngine.UI.Text>()).Where(t => t != null))
            Console.WriteLine("  Text {0}: \"{1}\"", text.name, text.text);
        GameObject player = GameObject.Find("Player");
        if (player == null) return;
        Console.WriteLine("  player health {0:F2}, kills {1}/{2}, score {3}", GameManager.Health, Status.targetsKilled, SceneManager.targetToBeKilled, GameManager.MyTotalScore);
        Vector3 aim = player.transform.forward;
        foreach (GameObject enemy in Engine.Objects.Where(o => o.GetComponent<EnemyAISoldiers>() != null || o.GetComponent<Enemy_AI_Wildlife>() != null))
        {
            Vector3 d = enemy.transform.position - player.transform.position;
            // Horizontal bearing, positive to the right. Facing +z with an enemy at offset (10, 0,
            // 10), atan2(10, 10) gives 45, printed "45.0 deg right".
            float right = Angle(Math.Atan2(d.x, d.z) - Math.Atan2(aim.x, aim.z));
            // Elevation of the enemy minus elevation of the aim, each measured against horizontal
            // distance.
            float up = Angle(Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) - Math.Atan2(aim.y, Math.Sqrt(aim.x * aim.x + aim.z * aim.z)));
            Console.WriteLine("  enemy {0}: {1:F1} m, {2:F1} deg {3}, {4:F1} deg {5}", enemy.name, d.magnitude,
                Math.Abs(right), right < 0 ? "left" : "right", Math.Abs(up), up < 0 ? "down" : "up");
        }
    }

    /// <summary>
    /// Wraps into (-180, 180], so 350 degrees becomes -10, that is 10 degrees left or down.
    /// </summary>
    static float Angle(double radians)
    {
        double deg = radians * 180 / Math.PI;
        while (deg > 180) deg -= 360;
        while (deg < -180) deg += 360;
        return (float)deg;
    }
}
