/*
 * Drives the game without a screen from text commands. RunAll hands each input line to Run, which
 * drops any '#' comment, echoes the words and turns them into simulated touches, keys, axes or
 * tilt on Input, trigger or collision events through PlayerLoop, or a new reply from the ad
 * service. It then advances PlayerLoop by whole frames so the scripts react. Taps and holds aim at
 * the centre of a named button's pixel rect, drags and pinches use fingers around a fixed point,
 * and event commands look objects up by name among the active ones. Screen reads the resulting
 * state back as text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Plays the game from commands, one a line, as the engine and the player would: taps, holds and
    /// drags on the screen, keys, axes and tilt, trigger and collision events, waiting, the ad
    /// service's answer, relaunching, and showing the screen.
    /// </summary>
    public class Host
    {
        /// <summary>
        /// Receives every command echo and result line; Screen builds its own writer, and the
        /// caller prints that text.
        /// </summary>
        readonly TextWriter output;
        /// <summary>
        /// Static, so the levels are registered once per process however many Host objects are
        /// built.
        /// </summary>
        static bool registered;

        public Host(TextWriter output, string prefsPath)
        {
            this.output = output;
            if (!registered) { Scenes.Register(); registered = true; }
            // Set on every construction, so the most recently built Host decides where saved data
            // is read and written.
            PlayerPrefs.FilePath = prefsPath;
        }

        /// <summary>Starts the program anew: the start screen, with the saved data kept.</summary>
        public void Launch() => PlayerLoop.Launch();

        /// <summary>
        /// Stops at the end of the input or at the first command for which Run returns false
        /// ("quit"); lines after that are never read.
        /// </summary>
        public void RunAll(TextReader input)
        {
            string line;
            while ((line = input.ReadLine()) != null)
                if (!Run(line)) break;
        }

        /// <summary>Runs one command and prints what it did; false once the player quits.</summary>
        public bool Run(string line)
        {
            // Everything from the first '#' on is a comment, so a blank or comment-only line
            // returns true without an echo.
            int hash = line.IndexOf('#');
            string[] words = (hash >= 0 ? line.Substring(0, hash) : line).Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return true;
            string[] args = words.Skip(1).ToArray();
            // The echo is the words rejoined with single spaces, so extra spacing in the input
            // does not show.
            output.WriteLine("> " + string.Join(" ", words));
            switch (words[0])
            {
                // A tap joins all arguments into one object name, so names with spaces work.
                case "tap": Touch(string.Join(" ", args), 0); break;
                // The last word is the hold time in seconds and the words before it form the name:
                // "hold Jump Button 1.5" holds "Jump Button" for 1.5 s.
                case "hold": Touch(string.Join(" ", args.SkipLast(1)), Number(args.Last())); break;
                // One finger lands at the centre point and moves by (dx, dy) pixels.
                case "drag": Fingers(new[] { Vector2.zero }, new[] { new Vector2(Number(args[0]), Number(args[1])) }); break;
                case "pinch":
                    // Two fingers start 100 px either side of the centre and end at ±100·scale
                    // turned by the angle in degrees. For "pinch 2" the angle is 0, turned is
                    // (200, 0), and the deltas are (-100, 0) and (100, 0), so the spread doubles.
                    float angle = (args.Length > 1 ? Number(args[1]) : 0) * Mathf.Deg2Rad, scale = Number(args[0]);
                    var turned = new Vector2(100 * scale * (float)Math.Cos(angle), 100 * scale * (float)Math.Sin(angle));
                    Fingers(new[] { new Vector2(-100, 0), new Vector2(100, 0) }, new[] { -turned - new Vector2(-100, 0), turned - new Vector2(100, 0) });
                    break;
                case "key":
                    KeyCode key = Input.KeyFromName(args[0]);
                    Input.PressKey(key);
                    // The key stays down for the given seconds, or one fixed step if no time is
                    // given. The extra frame after release lets scripts see the key go up.
                    Frames(args.Length > 1 ? Number(args[1]) : PlayerLoop.FixedStep);
                    Input.ReleaseKey(key);
                    PlayerLoop.Frame();
                    break;
                // As with hold, the last word is the value and the words before it name the axis.
                case "axis": Input.SetAxis(string.Join(" ", args.SkipLast(1)), Number(args.Last())); break;
                // Only the x component of the acceleration is set; y and z are zero.
                case "tilt": Input.SetAcceleration(new Vector3(Number(args[0]), 0, 0)); break;
                case "enter": Event("OnTriggerEnter", args); break;
                case "stay": Event("OnTriggerStay", args); break;
                case "leave": Event("OnTriggerExit", args); break;
                // A null message makes Event raise a collision instead of a trigger message.
                case "hit": Event(null, args); break;
                case "wait": Frames(Number(args[0])); break;
                case "ad":
                    // "none" turns ads off. "skipped" and "failed" pick those results, and any
                    // other word, "none" included, sets Finished.
                    Advertisement.Host.NoAds = args[0] == "none";
                    Advertisement.Host.Result = args[0] == "skipped" ? ShowResult.Skipped : args[0] == "failed" ? ShowResult.Failed : ShowResult.Finished;
                    break;
                case "restart":
                    Launch();
                    output.WriteLine("launched: level " + Application.loadedLevelName);
                    break;
                case "show": output.Write(Screen()); break;
                case "quit": return false;
                default: output.WriteLine("unknown command"); break;
            }
            return true;
        }

        /// <summary>
        /// Invariant culture makes "1.5" parse the same on every machine; a word that is not a
        /// number makes float.Parse throw.
        /// </summary>
        static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

        static void Frames(float seconds)
        {
            // Seconds are turned into fixed steps by rounding, with at least one frame, so "wait
            // 0" still runs a frame. Math.Round rounds halves to even, so 2.5 steps give 2 frames.
            for (int i = Math.Max(1, (int)Math.Round(seconds / PlayerLoop.FixedStep)); i > 0; i--) PlayerLoop.Frame();
        }

        /// <summary>
        /// Fingers land at offsets from a point off the buttons, each moves by its delta during the
        /// next frame, and all lift the frame after; a frame with no finger follows.
        /// </summary>
        static void Fingers(Vector2[] offsets, Vector2[] deltas)
        {
            var centre = new Vector2(900, 550);
            // The ids keep the order of the offsets, so MoveTouch and EndTouch below reach the
            // same fingers.
            int[] ids = offsets.Select(o => Input.BeginTouch(centre + o)).ToArray();
            PlayerLoop.Frame();
            // Each finger moves to its own landing point plus its own delta, not by a shared
            // amount.
            for (int i = 0; i < ids.Length; i++) Input.MoveTouch(ids[i], centre + offsets[i] + deltas[i]);
            PlayerLoop.Frame();
            foreach (int id in ids) Input.EndTouch(id);
            PlayerLoop.Frame();
            PlayerLoop.Frame();
        }

        /// <summary>The first active object so named.</summary>
        public static GameObject Find(string name) => PlayerLoop.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        /// <summary>The player object, shown or hidden.</summary>
        public static GameObject Player => PlayerLoop.Objects.FirstOrDefault(g => g.name == "Player" && g.tag == "Player");

        /// <summary>The player, or the vehicle he sits in.</summary>
        public static GameObject PlayerOrVehicle =>
            Player == null || Player.transform.parent == null ? Player : Player.transform.parent.gameObject;

        void Touch(string name, float seconds)
        {
            // A GUITexture that is missing, or present but disabled, counts as off screen, and
            // nothing is pressed.
            GUITexture button = Find(name)?.GetComponent<GUITexture>();
            if (button == null || !button.enabled)
            {
                output.WriteLine(name + " is not on screen");
                return;
            }
            int finger = Input.BeginTouch(button.pixelInset.center);
            PlayerLoop.Frame();
            // A tap stays down for a single frame; a hold adds the given seconds of frames on top
            // of that first one.
            if (seconds > 0) Frames(seconds);
            Input.EndTouch(finger);
            PlayerLoop.Frame();
            // Two frames after lifting, as in Fingers: one to report the lift and one with no
            // finger.
            PlayerLoop.Frame();
            output.WriteLine((seconds > 0 ? "held " : "tapped ") + name);
        }

        /// <summary>A trigger event (message) or, with no message, a collision, between two named objects.</summary>
        void Event(string message, string[] args)
        {
            GameObject target = null, who = null;
            // Tries the longest prefix of the words as the target first. "enter House 1" finds
            // "House 1", and the other party is the player or his vehicle. "enter BuyCar1 Player"
            // fails on the whole line, then finds "BuyCar1" with "Player" as the other party. The
            // loop stops at the first target found even if the other party is not found.
            for (int k = args.Length; k > 0 && target == null; k--)
            {
                GameObject named = Find(string.Join(" ", args.Take(k)));
                if (named == null) continue;
                target = named;
                // With every word used by the target, a trigger gets the player (or his vehicle)
                // as the other party, but a collision gets none. A "hit" therefore needs two
                // names.
                who = k == args.Length ? (message == null ? null : PlayerOrVehicle) : Find(string.Join(" ", args.Skip(k)));
            }
            if (target == null || who == null)
            {
                output.WriteLine("nothing active so named");
                return;
            }
            // The returned flag picks the "met" or "can't reach" line; one frame follows so
            // scripts can react to the event.
            bool happened = message == null ? PlayerLoop.Collide(target, who) : PlayerLoop.Trigger(message, who, target);
            PlayerLoop.Frame();
            output.WriteLine(happened ? $"{who.name} and {target.name} met" : $"{who.name} can't reach {target.name}");
        }

        /// <summary>What the screen shows: level, texts, buttons, panels, the player, and whether time runs.</summary>
        public static string Screen()
        {
            var s = new StringWriter();
            s.WriteLine("level " + Application.loadedLevelName);
            // Only objects active in the hierarchy count; a Text must also be enabled and
            // non-empty, and its line breaks are flattened to spaces.
            foreach (GameObject g in PlayerLoop.Objects.Where(g => g.activeInHierarchy))
            {
                Text text = g.GetComponent<Text>();
                if (text != null && text.enabled && text.text != "") s.WriteLine($"text {g.name}: {text.text.Replace("\n", " ")}");
            }
            s.WriteLine("buttons: " + string.Join(" ", PlayerLoop.Objects
                .Where(g => g.activeInHierarchy && g.GetComponent<GUITexture>() != null && g.GetComponent<GUITexture>().enabled).Select(g => g.name)));
            GameObject hud = Find("HUD");
            if (hud != null)
                s.WriteLine("panels: " + string.Join(" ", PlayerLoop.Objects.Where(g => g.transform.parent == hud.transform && g.activeSelf
                    && g.GetComponent<Text>() == null && g.GetComponent<GUITexture>() == null).Select(g => g.name)));
            GameObject player = Player;
            if (player != null)
            {
                // Player ignores activity, so a hidden player is still reported, at the position
                // of whatever he rides.
                GameObject ride = PlayerOrVehicle;
                s.WriteLine($"player at {ride.transform.position}" + (ride == player ? " on foot" : " in " + ride.name));
            }
            // Time scale 0 prints "paused", 1 prints "time runs", and any other value adds a
            // factor, e.g. 0.5 gives "time runs x0.5".
            s.WriteLine(Time.timeScale == 0 ? "paused" : "time runs" + (Time.timeScale != 1 ? " x" + Time.timeScale : ""));
            return s.ToString();
        }
    }
}
