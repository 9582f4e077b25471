/*
 * Drives the game from standard input. It registers the built-in scenes and loads the one named by
 * the first argument, or Reporter when there is none. It then reads lines until input ends and
 * turns each into one host action: a button press, a key, a mouse move, a collision, a wait or a
 * printout of the scene. A line that matches no command shape, or that names a button or object
 * the current scene lacks, is echoed back as not understood. Buttons and objects are looked up
 * again on every line, so they follow scene changes.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: loads a scene, then turns each typed line into one input for the game.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        try
        {
            // An unknown scene name makes Host.Load throw ArgumentException, and the program
            // prints its message and ends before reading any input.
            Host.Load(args.Length > 0 ? args[0] : "Reporter");
        }
        catch (ArgumentException exception)
        {
            Console.WriteLine(exception.Message);
            return;
        }

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Empty entries are removed, so runs of spaces still separate words. A blank line
            // gives no words, falls to default and is reported as not understood.
            if (!Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
                Console.WriteLine("Not understood: " + line);
        }
    }

    private static bool Run(string[] words)
    {
        switch (words.Length > 0 ? words[0] : "")
        {
            case "click" when words.Length == 2:
                Action button = Button(words[1]);
                if (button == null)
                    return false;
                Host.Frame(button);
                return true;
            // The all-letters check keeps Enum.TryParse from accepting numeric strings such as
            // "3", which it would otherwise turn into a KeyCode. Case is ignored, so "space" gives
            // Space.
            case "key" when words.Length == 2 && words[1].All(char.IsLetter) && Enum.TryParse(words[1], true, out KeyCode key):
                // The key counts as pressed only for the one frame that follows, because
                // Host.Frame clears pressed keys at its end.
                Host.Press(key);
                Host.Frame();
                return true;
            // These are the axis movements seen by that single frame. They reset to zero after it.
            case "mouse" when words.Length == 3 && Number(words[1], out float x) && Number(words[2], out float y):
                Host.Mouse(x, y);
                Host.Frame();
                return true;
            // The box is struck by the newest object named "Ball(Clone)", the name a copied ball
            // prefab gets. The land command below uses the ground instead.
            case "hit" when words.Length == 3 && Number(words[2], out float speed):
                return Collide(words[1], "Ball(Clone)", speed);
            case "land" when words.Length == 3 && Number(words[2], out float speed):
                return Collide(words[1], "Ground", speed);
            // Seconds become 0.02 s frames, rounded, so "wait 1" runs 50 frames and "wait 0.005"
            // runs none.
            case "wait" when words.Length == 2 && Number(words[1], out float seconds):
                Host.Run(seconds);
                return true;
            case "look" when words.Length == 1:
                Console.Write(Host.Describe());
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// A UI button as the scene wires it, or null where the scene shows no such button.
    /// </summary>
    private static Action Button(string name)
    {
        // Each button binds to the first instance of its controller type found when the line is
        // read. If the scene has none, the result is null and Run rejects the line.
        switch (name)
        {
            case "next":
                return Wire<ReporterSceneController>(controller => controller.OnNextButtonPressed());
            case "play":
                return Wire<MenuController>(controller => controller.OnPlayButtonPressed());
            case "credits":
                return Wire<MenuController>(controller => controller.OnCreditsButtonPressed());
            case "closecredits":
                return Wire<MenuController>(controller => controller.DisappearCreditsImage());
            case "reporter":
                return Wire<GameRoundController>(controller => controller.RemoveReporter());
            default:
                return null;
        }
    }

    /// <summary>
    /// The physics engine's part: the box meets the other object at that relative speed.
    /// </summary>
    private static bool Collide(string boxName, string otherName, float speed)
    {
        GameObject box = Host.Find(boxName);
        GameObject other = Host.Find(otherName);
        if (box == null || box.GetComponent<BoxController>() == null || other == null)
            return false;
        // The relative velocity points straight down at the given speed, so a speed of 3 gives (0,
        // -3, 0).
        Host.Frame(() => box.SendMessage("OnCollisionEnter", new Collision(other.GetComponent<Collider>(), Vector3.down * speed)));
        return true;
    }

    private static Action Wire<T>(Action<T> press)
    {
        T target = UnityEngine.Object.FindObjectOfType<T>();
        return target == null ? null : () => press(target);
    }

    private static bool Number(string word, out float number)
    {
        // The invariant culture makes "0.5" parse with a dot whatever the machine's locale.
        // NumberStyles.Float also allows exponents such as "1e-2" and surrounding spaces.
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
    }
}
