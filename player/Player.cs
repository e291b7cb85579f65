// The player: runs frames about 30 times a second and carries out the operator's commands between them.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using TMPro;
using UnityEngine;

public class Player
{
    /// <summary>
    /// Each frame advances the engine by this fixed step, whatever time really passed, so 30 frames
    /// are one second of game time even on a slow machine.
    /// </summary>
    public const float FrameTime = 1f / 30;
    private readonly TextWriter m_out;

    public Player(string dataPath, TextWriter output)
    {
        m_out = output;
        // The trailing '/' is trimmed because Application.streamingAssetsPath appends
        // "/StreamingAssets" to dataPath, and "src/" would give a doubled slash.
        Application.dataPath = Path.GetFullPath(dataPath).TrimEnd('/');
        Scenes.Register();
        Engine.LoadScene(Scenes.Login);
    }

    /// <summary>The src/ folder above the current one or the program's own.</summary>
    public static string FindDataPath()
    {
        // Each start folder is walked up to the root, the current directory first. The first
        // folder holding src/Resources wins; for example, running in repo/player/bin returns
        // repo/src.
        foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                if (Directory.Exists(Path.Combine(d.FullName, "src", "Resources"))) return Path.Combine(d.FullName, "src");
        throw new DirectoryNotFoundException("no src/Resources above " + Directory.GetCurrentDirectory());
    }

    public void Frame()
    {
        Engine.Frame(FrameTime);
    }

    /// <summary>Lets frames run for that long, on the wall clock.</summary>
    public void Wait(float seconds)
    {
        // The frame count is seconds / FrameTime rounded, with at least one: wait 1 gives 30
        // frames, and wait 0.01 gives round(0.3) = 0, raised to 1. A quit request stops the loop
        // early.
        for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds / FrameTime)) && !Engine.QuitRequested; i++)
        {
            Frame();
            Thread.Sleep((int)(FrameTime * 1000));
        }
    }

    /// <summary>Carries out one operator command; false for an unknown one.</summary>
    public bool Execute(string line)
    {
        // Only the first space splits, so "type hello world" gives the argument "hello world". A
        // blank line is the empty command, which counts as known and does nothing.
        string[] parts = line.Trim().Split(new[] { ' ' }, 2);
        string arg = parts.Length > 1 ? parts[1].Trim() : "";
        switch (parts[0])
        {
            case "":
                return true;
            case "click":
                GameObject go = Find(arg);
                if (go == null) m_out.WriteLine("no active object " + arg);
                else Engine.Click(go);
                return true;
            case "key":
                // Key names match KeyCode case-insensitively, so "return" works; an unknown name
                // makes Enum.Parse throw out of Execute.
                Engine.KeyPress(Key(arg));
                return true;
            case "down":
                Engine.KeyDown(Key(arg));
                return true;
            case "up":
                Engine.KeyUp(Key(arg));
                return true;
            case "type":
                if (!Engine.Type(arg)) m_out.WriteLine("no input field has the focus");
                return true;
            case "wait":
                Wait(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture));
                return true;
            case "screen":
                m_out.Write(Screen());
                return true;
            case "quit":
                // This only sets Engine.QuitRequested, which ends Main's loop and any Wait still
                // running after the current frame.
                Application.Quit();
                return true;
        }
        m_out.WriteLine("unknown command: " + line);
        return false;
    }

    /// <summary>The active object at that path from a root; a part name[n] is the n-th (from 0) of that name.</summary>
    public static GameObject Find(string path)
    {
        // Each slash-separated part is matched among the active objects of the current level: the
        // roots first, then the previous match's children in transform order.
        // "MainUI/RobotsLeftFrame[1]" takes the second active RobotsLeftFrame under the first
        // active MainUI.
        GameObject[] level = Engine.Roots.ToArray();
        GameObject found = null;
        foreach (string part in path.Split('/'))
        {
            int open = part.LastIndexOf('[');
            // open > 0 needs a character before '[', so a part "[2]" is looked up as that literal
            // name. Non-digits inside the brackets make int.Parse throw.
            string name = open > 0 && part.EndsWith("]") ? part.Substring(0, open) : part;
            int n = open > 0 && part.EndsWith("]") ? int.Parse(part.Substring(open + 1, part.Length - open - 2)) : 0;
            found = level.Where(g => g.activeSelf && g.name == name).Skip(n).FirstOrDefault();
            if (found == null) return null;
            level = Enumerable.Range(0, found.transform.childCount).Select(i => found.transform.GetChild(i).gameObject).ToArray();
        }
        return found;
    }

    private static KeyCode Key(string name)
    {
        return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
    }

    /// <summary>Each active object's path with what it shows, then the GUI labels.</summary>
    public static string Screen()
    {
        StringBuilder sb = new StringBuilder();
        foreach (GameObject root in Engine.Roots.ToArray())
            Describe(root, root.name, sb);
        foreach (string label in Engine.GuiLabels)
            sb.AppendLine("GUI: " + label);
        return sb.ToString();
    }

    private static void Describe(GameObject go, string path, StringBuilder sb)
    {
        // An inactive object hides its whole subtree, even children that are active themselves.
        if (!go.activeSelf) return;
        sb.Append(path);
        // TMP_Text is tested first; other component types and disabled cameras add nothing to the
        // line.
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c is TMP_Text t) sb.Append($" text=\"{t.text}\" color={t.color}{(t.enabled ? "" : " disabled")}");
            else if (c is UnityEngine.UI.Text ut) sb.Append($" text=\"{ut.text}\"");
            else if (c is SpriteRenderer sr) sb.Append($" sprite={(sr.sprite ? sr.sprite.name : "none")} color={sr.color}{(sr.enabled ? "" : " disabled")}");
            else if (c is UnityEngine.UI.Image im) sb.Append($" image={(im.sprite ? im.sprite.name : "none")} fill={im.fillAmount}");
            else if (c is Camera cam && cam.enabled) sb.Append($" camera display={cam.targetDisplay}");
        }
        sb.AppendLine();
        for (int i = 0; i < go.transform.childCount; i++)
        {
            GameObject child = go.transform.GetChild(i).gameObject;
            Describe(child, path + "/" + child.name, sb);
        }
    }

    public static void Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        // The path is made absolute before the current directory changes below, or a relative
        // argument would be read against the new directory.
        string dataPath = Path.GetFullPath(args.Length > 0 ? args[0] : FindDataPath());
        // The engine's player runs in its own folder: settings such as appsettings.json are read from there.
        Directory.SetCurrentDirectory(AppContext.BaseDirectory);
        Player player = new Player(dataPath, Console.Out);
        // Stdin is read on a background thread into this queue, so frames never block on input and
        // the reader cannot keep the process alive after quit.
        BlockingCollection<string> commands = new BlockingCollection<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.In.ReadLine()) != null) commands.Add(line);
        });
        reader.IsBackground = true;
        reader.Start();
        // Each pass runs two frames (about 66 ms), then at most one queued command, so pasted
        // commands stay two frames apart. Flush sends each command's output at once when stdout is
        // a pipe.
        while (!Engine.QuitRequested)
        {
            player.Wait(FrameTime * 2);
            if (commands.TryTake(out string command))
            {
                player.Execute(command);
                Console.Out.Flush();
            }
        }
    }
}
