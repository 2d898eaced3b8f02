/*
 * Drives the scene from typed lines: Main loads it, then for each line prints a prompt of the open
 * panels, passes the words to Run and runs one frame. PlayerPrefs are saved when input ends or a
 * lone quit is typed. Run picks a command by its first word and word count. Find resolves names,
 * looking in the top panel before the whole scene, and Show prints an object tree with its notable
 * component state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the Unity player's part: builds the scene, runs the frames and takes the player's taps as
/// typed commands, one a line, from standard input. One frame runs after each command.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scene.Load();
        while (true)
        {
            // With MainMenu and Store open this prints "MainMenu > Store> "; with none open, just
            // "> ".
            Console.Write(string.Join(" > ", Scene.OpenPanels().Select(p => p.name)) + "> ");
            string line = Console.ReadLine();
            if (line == null) break;
            // Echoing piped input puts each command in the output next to its results.
            if (Console.IsInputRedirected) Console.WriteLine(line);
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Only a lone quit ends the loop; with more words, quit is looked up as an object
            // name.
            if (words.Length == 1 && words[0] == "quit") break;
            try
            {
                Run(words);
            }
            catch (Exception e)
            {
                // A failing command is reported and the frame below still runs, so the session
                // goes on.
                Console.WriteLine("exception: " + e.GetType().Name + ": " + e.Message);
            }
            PlayerLoop.RunFrame();
        }
        PlayerPrefs.Save();
    }

    static void Run(string[] words)
    {
        if (words.Length == 0) return;
        if (words[0] == "wait" && words.Length == 2)
        {
            // Invariant culture makes "0.5" parse the same in every locale; a bad number throws
            // and Main reports it.
            PlayerLoop.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
        }
        else if (words[0] == "show")
        {
            // Without a name, show prints the top panel; with no panel open nothing is printed.
            GameObject target = words.Length > 1 ? Find(words[1]) : Scene.OpenPanels().LastOrDefault();
            if (target) Show(target, "");
        }
        else if (words[0] == "drag" && words.Length == 3)
        {
            GameObject dragged = Find(words[1]), onto = Find(words[2]);
            UIDragObject drag = dragged ? dragged.GetComponent<UIDragObject>() : null;
            // Only an object with an enabled UIDragObject moves, jumping to the target's world
            // position.
            if (drag && drag.enabled && onto) dragged.transform.position = onto.transform.position;
            else Console.WriteLine(words[1] + " cannot be dragged there");
        }
        else if (words.Length == 2 || words.Length == 3)
        {
            // drag or wait with the wrong word count lands here, and its first word is looked up
            // as an object.
            GameObject target = Find(words[0]);
            if (!target) return;
            if (words.Length == 2) target.SendMessage(words[1]);
            else
            {
                GameObject argument = Find(words[2]);
                // The third word is found as an object and passed as the message's argument; if it
                // is not found, nothing is sent.
                if (argument) target.SendMessage(words[1], argument);
            }
        }
        else
        {
            Console.WriteLine("commands: <object> <method> [<object>] | drag <object> <object> | wait <seconds> | show [<object>] | quit");
        }
    }

    /// <summary>The active object of that name or path, in the top panel first, then anywhere.</summary>
    static GameObject Find(string name)
    {
        GameObject top = Scene.OpenPanels().LastOrDefault();
        // The name is split at slashes into a path that Runtime.IsAt checks on each object of the
        // top panel's tree; if none matches, GameObject.Find gets the whole string.
        GameObject found = top ? Search(top.transform, name.Split('/')) : null;
        found = found ?? GameObject.Find(name);
        if (!found) Console.WriteLine("no active object " + name);
        return found;
    }

    static GameObject Search(Transform t, string[] path)
    {
        // An inactive object hides its whole subtree from the search; the first match wins, with
        // parents checked before their children.
        if (!t.gameObject.activeSelf) return null;
        if (Runtime.IsAt(t, path)) return t.gameObject;
        foreach (Transform child in t)
        {
            GameObject found = Search(child, path);
            if (found) return found;
        }
        return null;
    }

    static void Show(GameObject go, string indent)
    {
        List<string> parts = new List<string>();
        if (!go.activeSelf) parts.Add("off");
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c is UITexture texture) parts.Add("texture " + (texture.mainTexture ? texture.mainTexture.name : "none") + (texture.enabled ? "" : " hidden"));
            if (c is UILabel label) parts.Add("\"" + label.text + "\"");
            // UITexture and UILabel are widgets too, so they also report alpha below or above 1
            // and any colour other than white.
            if (c is UIWidget widget && widget.alpha != 1) parts.Add("alpha " + widget.alpha.ToString("0.00", CultureInfo.InvariantCulture));
            if (c is UIWidget coloured && (coloured.color.r != 1 || coloured.color.g != 1 || coloured.color.b != 1)) parts.Add("colour " + coloured.color);
            if (c is UIProgressBar bar) parts.Add("progress " + bar.value.ToString("0.00", CultureInfo.InvariantCulture));
            if (c is UIButton button) parts.Add(button.isEnabled ? "button" : "button disabled");
            if (c is BoxCollider box) parts.Add((box.isTrigger ? "trigger" : "collider") + (box.enabled ? "" : " off"));
            if (c is UIDragObject drag) parts.Add(drag.enabled ? "draggable" : "not draggable");
            if (c is UI2DSpriteAnimation animation) parts.Add(animation.enabled ? "animating" : "still");
            if (c is ParticleEmitter emitter && emitter.emit) parts.Add("emitting");
        }
        Console.WriteLine(indent + go.name + (parts.Count > 0 ? " (" + string.Join(", ", parts) + ")" : ""));
        // Inactive children are printed too, marked off, two spaces deeper per level.
        foreach (Transform child in go.transform) Show(child.gameObject, indent + "  ");
    }
}
