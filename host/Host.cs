using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: does the engine's part of running the game. It loads scene 0, then runs each typed
/// command, one a line, in a frame of its own, until the input ends or the game quits.
/// </summary>
public static class Host
{
    /// <summary>
    /// A command that throws, such as an unknown key name or a number that does not parse, prints
    /// its exception type and message, and the next line still runs.
    /// </summary>
    public static void Main()
    {
        Boot();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
        }
    }

    public static void Boot()
    {
        Engine.Reset();
        // Scenes and layer names must be registered before scene 0 can be loaded.
        Scenes.Register();
        Application.LoadLevel(0);
        Engine.Frame();
    }

    public static void Run(string line)
    {
        // Extra spaces make no empty words, so a blank line returns here without running a frame.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        if (words.Length == 2 && (words[0] == "press" || words[0] == "release"))
        {
            // Enum.Parse is case-sensitive here and throws on a name that is not a KeyCode; Main
            // reports it.
            KeyCode key = Enum.Parse<KeyCode>(words[1]);
            if (words[0] == "press")
            {
                Engine.Press(key);
            }
            else
            {
                Engine.Release(key);
            }
            Engine.Frame();
            return;
        }
        if (words.Length == 2 && words[0] == "wait")
        {
            // Seconds at 60 frames each: "wait 0.5" runs 30 frames, "wait 0.02" rounds 1.2 to one
            // frame, and zero or a negative time runs none.
            for (int i = (int)Math.Round(Number(words[1]) * 60); i > 0; i--)
            {
                Engine.Frame();
            }
            return;
        }
        if (words.Length == 2 && words[0] == "load")
        {
            Application.LoadLevel(words[1]);
            Engine.Frame();
            return;
        }
        GameObject target = words.Length > 1 ? Engine.Find(words[1], false) : null;
        GameObject other = words.Length > 2 ? Engine.Find(words[2], false) : null;
        // Any command whose first object is not found stops here, before the command word is
        // checked.
        if (words.Length > 1 && target == null)
        {
            Console.WriteLine("no object " + words[1]);
            return;
        }
        switch (words[0])
        {
            case "show" when words.Length == 2:
                Show(target);
                return;
            case "see" when words.Length == 2:
                Engine.Frame(() => target.SendMessage("OnBecameVisible"));
                return;
            case "unsee" when words.Length == 2:
                Engine.Frame(() => target.SendMessage("OnBecameInvisible"));
                return;
            case "send" when words.Length == 3 || words.Length == 4:
                // A fourth word is sent as a float; without it the message gets null.
                Engine.Frame(() => target.SendMessage(words[2], words.Length == 4 ? Number(words[3]) : null));
                return;
            case "trigger" when words.Length == 3 && other != null:
                Touch(target, other, "OnTriggerEnter2D", other.GetComponent<Collider2D>());
                return;
            // A guard that fails falls through to the message below rather than throwing.
            case "enter" when words.Length >= 3 && other != null:
            case "stay" when words.Length >= 3 && other != null:
            case "exit" when words.Length >= 3 && other != null:
                // Each further word is one contact point "x,y": "0,-0.5" gives (0, -0.5). A word
                // without a comma throws.
                ContactPoint2D[] contacts = words.Skip(3).Select(p => p.Split(',')).Select(p => new ContactPoint2D { point = new Vector2(Number(p[0]), Number(p[1])) }).ToArray();
                // For example, "stay" becomes "OnCollisionStay2D".
                string message = "OnCollision" + char.ToUpper(words[0][0]) + words[0].Substring(1) + "2D";
                Touch(target, other, message, new Collision2D { gameObject = other, contacts = contacts });
                return;
        }
        Console.WriteLine(other == null && words.Length > 2 ? "no object " + words[2] : "unknown command: " + line);
    }

    /// <summary>
    /// As the physics engine, reports no contact with an inactive object or a disabled collider.
    /// </summary>
    static void Touch(GameObject target, GameObject other, string message, object value)
    {
        // A refused contact runs no frame, so game time does not move.
        if (new[] { target, other }.All(o => o.activeInHierarchy && o.GetComponents<Collider2D>().Any(c => c.enabled)))
        {
            Engine.Frame(() => target.SendMessage(message, value));
        }
        else
        {
            Console.WriteLine("no contact between " + target.name + " and " + other.name);
        }
    }

    static void Show(GameObject o)
    {
        Rigidbody2D body = o.GetComponent<Rigidbody2D>();
        Console.WriteLine(o.name + " at " + o.transform.position + ", facing " + o.transform.eulerAngles.y + (body != null ? ", velocity " + body.velocity : "") + ", layer " + o.layer + (o.activeInHierarchy ? ", active" : ", inactive"));
        // Only public instance fields are listed; properties and private fields do not show.
        foreach (Component c in o.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            FieldInfo[] fields = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public);
            Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", fields.Select(f => f.Name + " " + Describe(f.GetValue(c)))));
        }
    }

    static string Describe(object value)
    {
        if (value is UnityEngine.Object named)
        {
            // The engine's == makes a destroyed object equal to null, so it shows as "null".
            return named == null ? "null" : named.name;
        }
        return value == null ? "null" : value.ToString();
    }

    static float Number(string text)
    {
        // Invariant culture, so the decimal mark is always a dot whatever the machine's locale;
        // bad text throws FormatException.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }
}
