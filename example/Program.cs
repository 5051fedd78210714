// The example host: it does the engine's part for the scripts on the stand-in in stubs/. It builds the scenes in
// code (Scenes.cs), feeds the typed input, runs the frames and prints the screen.
// Arguments: the PlayerPrefs file (PlayerPrefs.txt) and the screen's size (480x800).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Command-driven host: each input line is one command, and every command runs its frames to the
/// end before the next line is read.
/// </summary>
static class Program
{
    static void Main(string[] args)
    {
        // Without a first argument, prefs are read from and written to PlayerPrefs.txt in the
        // working directory.
        PlayerPrefs.file = args.Length > 0 ? args[0] : "PlayerPrefs.txt";
        if (args.Length > 1)
        {
            // The size argument is split at 'x', so 480x800 gives a width of 480 and a height of
            // 800.
            Screen.width = int.Parse(args[1].Split('x')[0]);
            Screen.height = int.Parse(args[1].Split('x')[1]);
        }
        // Registration must come before the first Load, because Load names one of the registered
        // scene builders.
        Scenes.Register();
        Engine.Load("Intro");
        string line;
        // Input ends either at the end of the stream or once a quit is requested; Frames also
        // checks the quit flag between frames.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            // Runs of spaces collapse, and blank lines are skipped.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            switch (words[0])
            {
                case "tap":
                    // "tap x y" uses screen coordinates; "tap Name" aims at the centre of that
                    // object's GUITexture.
                    Vector2 point = words.Length > 2 ? new Vector2(Number(words[1]), Number(words[2])) : Centre(words[1]);
                    // Two frames give one Began frame and one Ended frame, with no Stationary
                    // frame between them.
                    Hold(point, 2);
                    break;
                case "hold":
                    Hold(new Vector2(Number(words[1]), Number(words[2])), int.Parse(words[3]));
                    break;
                case "key":
                    // The key name must match a KeyCode member exactly, as in LeftArrow. It is
                    // added on every frame because Frames clears the keys before each frame.
                    Frames(int.Parse(words[2]), frame => Input.keys.Add(Enum.Parse<KeyCode>(words[1])));
                    break;
                case "tilt":
                    // Only the x tilt is set; y and z stay 0.
                    Frames(int.Parse(words[2]), frame => Input.acceleration = new Vector3(Number(words[1]), 0, 0));
                    break;
                case "wait":
                    Frames(int.Parse(words[1]), frame => { });
                    break;
                case "hit":
                    // The ball collides with the named object, as the physics engine would report it during a frame.
                    Find("Ball").SendMessage("OnCollisionEnter2D", new Collision2D(Find(words[1])));
                    // A single frame with no input follows the collision message.
                    Frames(1, frame => { });
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
    }

    /// <summary>
    /// Invariant culture makes "0.5" parse the same way under any system locale.
    /// </summary>
    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// First throws if no object has that name, and it takes the earliest match when names repeat.
    /// </summary>
    static GameObject Find(string name)
    {
        return Engine.Objects.First(g => g.name == name);
    }

    static Vector2 Centre(string name)
    {
        Rect rect = Find(name).GetComponent<GUITexture>().GetScreenRect();
        // Example: a rect at (190, 375) of size 100x50 gives the point (240, 400).
        return new Vector2(rect.x + rect.width / 2, rect.y + rect.height / 2);
    }

    // A finger held at the point: it begins on the first frame and ends on the last.
    static void Hold(Vector2 point, int frames)
    {
        // For 3 frames the phases are Began, Stationary, Ended. With 1 frame only Began is sent,
        // because frame 0 is checked first.
        Frames(frames, frame => Input.touches = new[] { new Touch { position = point, phase = frame == 0 ? TouchPhase.Began : frame == frames - 1 ? TouchPhase.Ended : TouchPhase.Stationary } });
    }

    // Runs the frames, with the input that the command gives each one.
    static void Frames(int count, Action<int> input)
    {
        // Frames left after a quit is requested are not run.
        for (int frame = 0; frame < count && !Engine.QuitRequested; frame++)
        {
            // All input is reset at the start of each frame, so the callback only sets what its
            // command needs.
            Input.touches = new Touch[0];
            Input.keys.Clear();
            Input.acceleration = new Vector3();
            input(frame);
            Engine.Frame();
        }
        // Only the touches are cleared after the run; keys and acceleration keep their last values
        // until the next Frames call.
        Input.touches = new Touch[0];
    }

    static void Show()
    {
        Console.WriteLine("scene " + Engine.SceneName);
        foreach (GameObject g in Engine.Objects.Where(g => g.activeSelf))
        {
            GUITexture texture = g.GetComponent<GUITexture>();
            GUIText text = g.GetComponent<GUIText>();
            // An enabled texture wins over text. An object whose GUI parts are all disabled prints
            // nothing. Objects with neither part print as plain objects.
            if (texture != null && texture.enabled)
            {
                Rect r = texture.GetScreenRect();
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} [{1}] at ({2:0}, {3:0}) size {4:0}x{5:0}", g.name, texture.texture.name, r.x, r.y, r.width, r.height));
            }
            else if (text != null && text.enabled)
            {
                // GUIText positions are screen fractions, so 0.5, 0.95 on 480x800 prints at (240,
                // 760).
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {0} \"{1}\" at ({2:0}, {3:0}) font {4}", g.name, text.text, g.transform.position.x * Screen.width, g.transform.position.y * Screen.height, text.fontSize));
            }
            else if (texture == null && text == null)
            {
                SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
                Quaternion turn = g.transform.rotation;
                // For a turn about z, z = sin(θ/2) and w = cos(θ/2), so Atan2 gives θ/2 in
                // radians. Multiplying by 360/π gives degrees: at 90°, z = w ≈ 0.707, Atan2 gives
                // π/4, and the result is 90.
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  object {0} at {1} scale {2}{3}{4}", g.name, g.transform.position, g.transform.localScale, sprite != null ? " sprite " + sprite.sprite.name : "",
                    turn.z != 0 ? string.Format(CultureInfo.InvariantCulture, " turned {0:0} degrees", Math.Atan2(turn.z, turn.w) * 360 / Math.PI) : ""));
            }
        }
        // The ball line appears only in a scene that has an object named Ball.
        GameObject ball = Engine.Objects.FirstOrDefault(g => g.name == "Ball");
        if (ball != null)
        {
            Console.WriteLine("  ball " + string.Join(" ", ball.GetComponent<Animator>().parameters.Select(p => p.Key + "=" + p.Value)));
        }
        // Every object whose name ends in Music and whose source is playing is listed; with none
        // playing the line is just "  music ".
        Console.WriteLine("  music " + string.Join(" ", Engine.Objects.Where(g => g.name.EndsWith("Music") && g.GetComponent<AudioSource>().isPlaying).Select(g => g.name)));
    }
}
