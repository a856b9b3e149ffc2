// The start: plays Unity's part and no more. It creates the start object as the scene would, runs frames and
// delivers the commands read from stdin (see README).
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // Stands in for the scene load. The first Frame lets the object's start code run before
        // any command is read.
        new GameObject("LobbyStart").AddComponent<LobbyStart>();
        EngineLoop.Frame();
        string line;
        // The loop ends at the end of input or once a quit has set EngineLoop.Quitting.
        while (!EngineLoop.Quitting && (line = Console.ReadLine()) != null)
        {
            // Splits into at most three parts, so the third keeps its spaces: "send Obj Method
            // arg" gives ["send", "Obj", "Method arg"].
            string[] args = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (args.Length == 0)
            {
                continue;
            }
            // "wait" and "key" take no object name. Every other command with a second word looks
            // that word up as an active object.
            GameObject target = args.Length > 1 && args[0] != "wait" && args[0] != "key" ? GameObject.Find(args[1]) : null;
            if (args.Length > 1 && target == null && args[0] != "wait" && args[0] != "key")
            {
                Console.WriteLine("no active object " + args[1]);
                continue;
            }
            // Cases ending in continue run no frame. The others reach the single Frame below, so
            // the input takes effect before the next line is read.
            switch (args[0])
            {
                case "wait":
                    // Parsed with the invariant culture, so "0.5" means half a second whatever the
                    // locale.
                    EngineLoop.Run(float.Parse(args[1], CultureInfo.InvariantCulture));
                    continue;
                case "tap":
                    target.SendMessage("OnClick");
                    break;
                case "key":
                    // Always presses Escape, whatever follows "key".
                    EngineLoop.PressKey(KeyCode.Escape);
                    break;
                case "type":
                    // "type" with no text sets the input to empty.
                    target.GetComponent<UIInput>().value = args.Length > 2 ? args[2] : string.Empty;
                    break;
                case "drag":
                    // Acts out a drag: start, a move of (10, 10), the object named by the third
                    // word hovered as drop target, then end.
                    target.SendMessage("OnDragStart");
                    target.SendMessage("OnDrag", new Vector2(10, 10));
                    UICamera.hoveredObject = GameObject.Find(args[2]);
                    target.SendMessage("OnDragEnd");
                    break;
                case "send":
                    // call[0] is the method name; call[1], when present, is its one string
                    // argument.
                    string[] call = args[2].Split(' ', 2);
                    // A restore is the store's answer, and the store stand-in holds no purchase: it comes with none.
                    if (!target.SendMessage(call[0], call.Length > 1 && call[0] != "IAPRestore" ? call[1] : null))
                    {
                        Console.WriteLine("no receiver " + call[0]);
                    }
                    break;
                case "pause":
                    EngineLoop.Pause(true);
                    break;
                case "resume":
                    EngineLoop.Pause(false);
                    break;
                case "show":
                    // Prints the screen tree without running a frame.
                    Console.Write(Show());
                    continue;
                case "quit":
                    Application.Quit();
                    continue;
                default:
                    Console.WriteLine("unknown command " + args[0]);
                    continue;
            }
            EngineLoop.Frame();
        }
    }

    /// <summary>
    /// Lists the active objects under UI2D, indented by depth, then adds a line for each of the two
    /// SDK screens that is visible.
    /// </summary>
    public static string Show()
    {
        StringBuilder sb = new StringBuilder();
        GameObject root = GameObject.Find("UI2D");
        if (root != null)
        {
            for (int i = 0; i < root.transform.childCount; i++)
            {
                show(root.transform.GetChild(i), 0, sb);
            }
        }
        if (SG.UIParentalLock.Visible)
        {
            sb.AppendLine("SG UIParentalLock");
        }
        if (SG.UIUserCenter.Visible)
        {
            sb.AppendLine("SG UIUserCenter");
        }
        return sb.ToString();
    }

    static void show(Transform t, int depth, StringBuilder sb)
    {
        // Returning before the recursion hides an inactive object's whole subtree.
        if (!t.gameObject.activeSelf)
        {
            return;
        }
        // Example: at depth 1 a toggle with label "Play" and sprite btn prints as "  Name \"Play\"
        // [btn] (on)".
        sb.Append(' ', depth * 2).Append(t.gameObject.name);
        UILabel label = t.GetComponent<UILabel>();
        UISprite sprite = t.GetComponent<UISprite>();
        UIToggle toggle = t.GetComponent<UIToggle>();
        if (label != null)
        {
            sb.Append(" \"").Append(label.text).Append('"');
        }
        if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName))
        {
            sb.Append(" [").Append(sprite.spriteName).Append(']');
        }
        if (toggle != null)
        {
            sb.Append(toggle.value ? " (on)" : " (off)");
        }
        sb.AppendLine();
        for (int i = 0; i < t.childCount; i++)
        {
            show(t.GetChild(i), depth + 1, sb);
        }
    }
}
