// The start: does the engine host's part. It builds the prefabs and registers scenes 0 and 1, loads
// scene 0, then runs 1/60 s frames while it reads commands, one a line, from SCRIPT or stdin.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

static class Program
{
    /// <summary>
    /// Length of every simulated frame in seconds; wait turns seconds into a frame count with it,
    /// and Show turns the frame count back into seconds.
    /// </summary>
    const float FRAME = 1 / 60f;
    /// <summary>
    /// Fingers still down, by finger id, kept from one command to the next; the sorted keys make
    /// each frame's Input.touches list fingers in ascending id order.
    /// </summary>
    static readonly SortedDictionary<int, Touch> touches = new SortedDictionary<int, Touch>();
    /// <summary>
    /// Counts only frames that Step actually ran, so frames skipped after a quit request add no
    /// time to Show's clock.
    /// </summary>
    static int frames;

    static int Main(string[] args)
    {
        // Makes int.Parse and the "0.00" formats in Show read and write a dot as the decimal mark,
        // whatever the machine's locale.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        string script = null;
        // Any argument that is not an option is taken as the script path, and with several the
        // last one wins; options that take a value consume the next argument.
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--desktop": Application.platform = RuntimePlatform.WindowsPlayer; break;
                case "--online": Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; break;
                case "--screen":
                    // For example, "--screen 800x480" gives width 800 and height 480.
                    var size = args[++i].Split('x');
                    Screen.width = int.Parse(size[0]);
                    Screen.height = int.Parse(size[1]);
                    break;
                case "--seed": UnityEngine.Random.source = new System.Random(int.Parse(args[++i])); break;
                case "--prefs": PlayerPrefs.path = args[++i]; break;
                default: script = args[i]; break;
            }
        }
        // Prefabs must exist before the scenes are loaded, because Scene1 wires the prefab objects
        // into its scripts.
        Scenes.BuildPrefabs();
        Engine.scenes[0] = Scenes.Scene0;
        Engine.scenes[1] = Scenes.Scene1;
        Engine.LoadLevel(0);

        var input = script == null ? Console.In : new StreamReader(script);
        string line;
        while ((line = input.ReadLine()) != null)
        {
            // Text after '#' is dropped and the rest is split on whitespace, so "tap 100 200 #
            // start" gives tap, 100 and 200; blank or comment-only lines run nothing.
            var words = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            if (!Run(words)) Console.WriteLine("[player] unknown command: " + line.Trim());
            if (Engine.quitRequested) break;
        }
        // OnApplicationQuit is sent only after a quit request, not when the input simply ends;
        // prefs are saved in both cases.
        if (Engine.quitRequested)
        {
            Engine.SendAll("OnApplicationQuit");
            Console.WriteLine("[quit]");
        }
        PlayerPrefs.Save();
        return 0;
    }

    static float F(string[] w, int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
    /// <summary>
    /// Optional finger id at word i, or 0 when the line has no such word.
    /// </summary>
    static int Finger(string[] w, int i) => w.Length > i ? int.Parse(w[i]) : 0;

    static bool Run(string[] w)
    {
        switch (w[0])
        {
            case "wait":
                // Rounds to whole frames: wait 0.5 runs 30 frames, wait 0.01 runs 1 (0.6 rounded),
                // and wait 0.005 runs none.
                for (int n = (int)Math.Round(F(w, 1) / FRAME); n > 0; n--) Step();
                return true;
            case "touch": Touch(Finger(w, 3), F(w, 1), F(w, 2), TouchPhase.Began); return true;
            case "move": Touch(Finger(w, 3), F(w, 1), F(w, 2), TouchPhase.Moved); return true;
            case "release": Release(Finger(w, 1)); return true;
            // Two frames on finger 0: one with the touch Began, the next with it Ended.
            case "tap":
                Touch(0, F(w, 1), F(w, 2), TouchPhase.Began);
                Release(0);
                return true;
            case "swipe":
                Touch(0, F(w, 1), F(w, 2), TouchPhase.Began);
                // Eight Moved frames at each eighth of the way, the last exactly on the end point,
                // so a swipe takes ten frames in all.
                for (int i = 1; i <= 8; i++) Touch(0, Lerp(F(w, 1), F(w, 3), i / 8f), Lerp(F(w, 2), F(w, 4), i / 8f), TouchPhase.Moved);
                Release(0);
                return true;
            case "click":
                // Only the word "right" picks button 1; anything else, or no word, is button 0.
                int button = w.Length > 3 && w[3] == "right" ? 1 : 0;
                // First frame has the button down and held, the second frame has it only released.
                Mouse(F(w, 1), F(w, 2), button, button, -1);
                Mouse(F(w, 1), F(w, 2), -1, -1, button);
                return true;
            case "drag":
                Mouse(F(w, 1), F(w, 2), 0, 0, -1);
                for (int i = 1; i <= 8; i++) Mouse(Lerp(F(w, 1), F(w, 3), i / 8f), Lerp(F(w, 2), F(w, 4), i / 8f), -1, 0, -1);
                Mouse(F(w, 3), F(w, 4), -1, -1, 0);
                return true;
            case "key":
                // Escape is the only known key, held down for exactly one frame; any other key is
                // reported as an unknown command.
                if (w.Length < 2 || w[1] != "escape") return false;
                Input.keyDown = KeyCode.Escape;
                Step();
                Input.keyDown = KeyCode.None;
                return true;
            case "alert":
                // A frame is stepped whether or not the named button was found.
                if (!EtceteraAndroid.PressAlertButton(w.Length > 1 ? w[1] : "")) Console.WriteLine("[alert] no open alert has that button");
                Step();
                return true;
            case "background":
            case "foreground":
                Engine.SendAll("OnApplicationPause", w[0] == "background");
                Step();
                return true;
            case "show": Show(); return true;
        }
        return false;
    }

    static float Lerp(float a, float b, float t) => a + (b - a) * t;

    static void Step()
    {
        if (Engine.quitRequested) return;
        // Scripts see the touches only while Frame runs; afterwards the list is emptied.
        Input.touches = touches.Values.ToArray();
        Engine.Frame(FRAME);
        frames++;
        // Loops over a copy of the keys because entries are removed or replaced inside the loop;
        // Ended touches are dropped and every other touch turns Stationary until a later command
        // changes it.
        foreach (var id in touches.Keys.ToList())
        {
            var t = touches[id];
            if (t.phase == TouchPhase.Ended) touches.Remove(id);
            else { t.phase = TouchPhase.Stationary; touches[id] = t; }
        }
        Input.touches = new Touch[0];
    }

    static void Touch(int finger, float x, float y, TouchPhase phase)
    {
        // Replaces any touch this finger already holds.
        touches[finger] = new Touch { fingerId = finger, position = new Vector2(x, y), phase = phase };
        Step();
    }

    static void Release(int finger)
    {
        // Releasing a finger that is not down does nothing and runs no frame.
        if (!touches.TryGetValue(finger, out var t)) return;
        t.phase = TouchPhase.Ended;
        touches[finger] = t;
        Step();
    }

    /// <summary>
    /// down, held and up each hold a button number, or -1 for none, and last for one frame; the
    /// mouse position stays where it was set.
    /// </summary>
    static void Mouse(float x, float y, int down, int held, int up)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        (Input.mouseDown, Input.mouseHeld, Input.mouseUp) = (down, held, up);
        Step();
        (Input.mouseDown, Input.mouseHeld, Input.mouseUp) = (-1, -1, -1);
    }

    // One line per live object whose enabled renderer is in view.
    static void Show()
    {
        // For example, after 90 frames this prints "== 1.50 s ==".
        Console.WriteLine($"== {frames * FRAME:0.00} s ==");
        var camera = Camera.main;
        foreach (var o in Engine.LiveObjects)
        {
            var r = o.GetComponent<Renderer>();
            if (r == null || !r.enabled || !Engine.InView(r, camera)) continue;
            // Screen position of the object's origin, rounded to whole pixels; alpha is added only
            // below 1, and any text is quoted.
            var p = camera.WorldToScreenPoint(o.transform.position);
            var line = $"{o.name} {Math.Round(p.x)},{Math.Round(p.y)}";
            if (r.material.color.a < 1) line += $" alpha {r.material.color.a:0.00}";
            var text = o.GetComponent<TextMesh>();
            if (text != null) line += $" \"{text.text}\"";
            Console.WriteLine(line);
        }
    }
}
