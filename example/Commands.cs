/*
 * Parses one typed line and acts it out on the running game through Player. Pointer commands move
 * Player.MousePosition and toggle its button while also sending NGUI's OnPress and OnClick
 * messages straight to the target. Key commands hold a KeyCode, and look and inspect print the
 * scene. Run echoes the line, splits it on spaces and dispatches on the first word; the text after
 * that word serves as an object name or path. Every line except blank or # lines, wait and quit
 * ends with Frame. The pressed field carries an object from a press command to the later release.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The player's typed commands (see shared/DESIGN.md, "The player"). Each runs at least one frame.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Set by press and cleared by release. A Unity object tests false once destroyed, so release
    /// skips the messages for an object that has gone.
    /// </summary>
    static GameObject pressed;

    public static void Run(string line)
    {
        // Blank lines and lines starting with # do nothing and are not echoed. Because of this
        // check the split below always yields at least one word, so words[0] exists.
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#")) return;
        Console.WriteLine("> " + line);
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // rest keeps the inner spaces of everything after the command word, e.g. "click  Level 1"
        // gives rest "Level 1".
        string rest = line.Substring(words[0].Length).Trim();
        GameObject go;
        switch (words[0])
        {
            case "click":
                // A full click: the pointer moves (one frame), the button goes down with
                // OnPress(true), a frame passes, then the button goes up with OnPress(false) and
                // OnClick. The messages go to the object directly as well as through Player's
                // button state.
                if ((go = Pressable(rest)) == null) break;
                Pointer(go);
                Player.Button(true);
                go.SendMessage("OnPress", true);
                Player.Frame();
                Player.Button(false);
                go.SendMessage("OnPress", false);
                go.SendMessage("OnClick");
                break;
            case "press":
                // press stops after the down half and remembers the object, so move and other
                // commands can run before release.
                if ((go = Pressable(rest)) == null) break;
                Pointer(go);
                Player.Button(true);
                go.SendMessage("OnPress", true);
                pressed = go;
                break;
            case "move":
                // Jumps the pointer to the given screen pixel and runs four frames with it there;
                // missing coordinates become 0.
                Player.MousePosition = new Vector3(Number(words, 1), Number(words, 2), 0);
                for (int i = 0; i < 4; i++) Player.Frame();
                break;
            case "release":
                // A frame passes with the button up before the messages. The second test on
                // pressed is needed because the OnPress(false) handler may destroy the object.
                Player.Button(false);
                Player.Frame();
                if (pressed)
                {
                    pressed.SendMessage("OnPress", false);
                    if (pressed) pressed.SendMessage("OnClick");
                }
                pressed = null;
                break;
            case "tap":
                // tap only drives Player's pointer and button, with no direct messages: a frame at
                // the spot, the button down for one frame, then up, and Run's closing Frame lets
                // the release be seen.
                Player.MousePosition = new Vector3(Number(words, 1), Number(words, 2), 0);
                Player.Frame();
                Player.Button(true);
                Player.Frame();
                Player.Button(false);
                break;
            case "key":
                KeyCode key;
                // Key names match KeyCode members ignoring case, e.g. "key space"; a missing name
                // is reported as no such key.
                if (!Enum.TryParse(words.Length > 1 ? words[1] : "", true, out key))
                {
                    Console.WriteLine("no such key: " + rest);
                    break;
                }
                Player.Key(key, true);
                // With a third word the key is held through Player.Run of that number, otherwise
                // for one frame; both paths end with the key up.
                if (words.Length > 2) Player.Run(Number(words, 2));
                else Player.Frame();
                Player.Key(key, false);
                break;
            case "send":
                Send(words);
                break;
            case "wait":
                // wait returns early so that no extra Frame follows the Player.Run.
                Player.Run(Number(words, 1));
                return;
            case "look":
                foreach (GameObject obj in Player.SceneObjects(true))
                {
                    UILabel label = obj.GetComponent<UILabel>();
                    if (label != null) Console.WriteLine(Path(obj) + ": " + label.text);
                }
                break;
            case "inspect":
                Inspect(rest);
                break;
            case "load":
                Application.LoadLevel(rest);
                break;
            case "quit":
                Application.Quit();
                // quit also skips the closing Frame.
                return;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
        Frame();
    }

    /// <summary>A frame; when it loaded a scene, one more, so the new scene's Start has run.</summary>
    public static void Frame()
    {
        // The first root object is captured before the frame. If a different object is first
        // afterwards, a scene load is taken to have happened. After a quit the second frame is not
        // run.
        GameObject first = Player.Roots.Count > 0 ? Player.Roots[0] : null;
        Player.Frame();
        if (!Player.HasQuit && Player.Roots.Count > 0 && !ReferenceEquals(Player.Roots[0], first))
            Player.Frame();
    }

    /// <summary>The active object by name or path, or null after saying so.</summary>
    static GameObject Target(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null) Console.WriteLine("not found: " + name);
        return go;
    }

    /// <summary>An object NGUI can press: its collider, if it has one, is enabled.</summary>
    static GameObject Pressable(string name)
    {
        GameObject go = Target(name);
        // An object with no collider still counts as pressable. Only a present but disabled
        // collider refuses it, such as a locked level button in the menu.
        if (go != null && go.collider != null && !go.collider.enabled)
        {
            Console.WriteLine("not pressable, its collider is off: " + name);
            return null;
        }
        return go;
    }

    /// <summary>Moves the pointer onto the object, with a frame so the move is not taken for a drag.</summary>
    static void Pointer(GameObject go)
    {
        Player.MousePosition = ScreenPoint(go);
        Player.Frame();
    }

    /// <summary>World to screen pixel: the inverse of the UI camera's ScreenToWorldPoint.</summary>
    static Vector3 ScreenPoint(GameObject go)
    {
        Camera cam = UICamera.mainCamera;
        // With no UI camera the eye is put at the world origin.
        Vector3 eye = cam != null ? cam.transform.position : Vector3.zero;
        // One world unit spans half the screen height in pixels. For example, on a 1024 x 768
        // screen with the camera at 0, world (0.5, 0) maps to (0.5 * 384 + 512, 384) = (704, 384).
        float pixels = Screen.height / 2f;
        Vector3 p = go.transform.position;
        return new Vector3((p.x - eye.x) * pixels + Screen.width / 2f, (p.y - eye.y) * pixels + Screen.height / 2f, 0);
    }

    static float Number(string[] words, int index)
    {
        float value;
        // The invariant culture makes "1.5" parse the same in any locale. A missing or bad word
        // prints a note and yields 0, and the command goes on with 0.
        if (words.Length > index && float.TryParse(words[index], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            return value;
        Console.WriteLine("a number is missing");
        return 0;
    }

    /// <summary>send NAME MESSAGE [ARG]: NAME may hold spaces; an ARG is true, false or a number.</summary>
    static void Send(string[] words)
    {
        int last = words.Length - 1;
        object arg = null;
        bool flag;
        int whole;
        float number;
        // A trailing argument is only looked for when there are at least four words. It is tried
        // as bool, then int, then float, so "1" sends an int and "1.5" a float; with three words
        // the last is always the message.
        if (last >= 3 && bool.TryParse(words[last], out flag)) { arg = flag; last--; }
        else if (last >= 3 && int.TryParse(words[last], NumberStyles.Integer, CultureInfo.InvariantCulture, out whole)) { arg = whole; last--; }
        else if (last >= 3 && float.TryParse(words[last], NumberStyles.Float, CultureInfo.InvariantCulture, out number)) { arg = number; last--; }
        if (last < 2)
        {
            Console.WriteLine("usage: send NAME MESSAGE [ARG]");
            return;
        }
        // The name is words 1 to last-1 rejoined by single spaces. For example, "send Level 1
        // OnPress true" gives arg true, last 3, name "Level 1" and message "OnPress".
        GameObject go = Target(string.Join(" ", words, 1, last - 1));
        if (go == null) return;
        // An ArgumentException from the call is printed instead of propagating.
        try { go.SendMessage(words[last], arg); }
        catch (ArgumentException e) { Console.WriteLine("cannot send " + words[last] + ": " + e.Message); }
    }

    static string Path(GameObject go)
    {
        string path = go.name;
        // Walks up the parents, prepending each name, e.g. "UI Root/Camera/Panel".
        for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
        return path;
    }

    /// <summary>Every object named NAME (or ending with that path), active or not.</summary>
    static void Inspect(string name)
    {
        bool any = false;
        foreach (GameObject go in Player.SceneObjects(false))
        {
            string path = Path(go);
            // Matches an exact name, or a path ending on a whole segment: "Panel/TowerButton1"
            // matches, but "Button1" does not match TowerButton1.
            if (go.name != name && !path.EndsWith("/" + name)) continue;
            any = true;
            Vector3 s = ScreenPoint(go);
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}: active {1} (self {2}), screen ({3:F0}, {4:F0}), local {5}, tag {6}",
                path, go.activeInHierarchy, go.activeSelf, s.x, s.y, go.transform.localPosition, go.tag));
            foreach (Component c in go.GetComponents<Component>())
            {
                // Transform is skipped since its position is already on the header line.
                if (c is Transform) continue;
                var parts = new List<string>();
                // Walks from the concrete type up to, but not including, Component. DeclaredOnly
                // lists each member once, at the type that declares it, and indexers are skipped
                // because they need arguments.
                for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                        parts.Add(f.Name + "=" + Show(f.GetValue(c)));
                    foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                        if (p.CanRead && p.GetIndexParameters().Length == 0) parts.Add(p.Name + "=" + Show(p.GetValue(c)));
                }
                Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", parts));
            }
        }
        if (!any) Console.WriteLine("not found: " + name);
    }

    static string Show(object value)
    {
        // Unity objects come first: a destroyed one tests false and prints "null", a live one
        // prints its name.
        if (value is UnityEngine.Object o) return o ? o.name : "null";
        if (value == null) return "null";
        // Strings are quoted and handled before IEnumerable, which string also implements, so they
        // are not printed as character lists.
        if (value is string s) return "\"" + s + "\"";
        if (value is IEnumerable list)
        {
            var items = new List<string>();
            foreach (object item in list) items.Add(Show(item));
            return "[" + string.Join(", ", items) + "]";
        }
        // Everything else, numbers included, prints in the invariant culture.
        return Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
