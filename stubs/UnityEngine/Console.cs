// Stand-in for the phone's screen and fingers: the host's typed commands (wait, click, press,
// release, type, key, swipe, tap, tree, pause, resume, quit), each echoed, acting through the
// engine stand-in.
using System;
using System.Globalization;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class HostConsole
    {
        static readonly Vector3 screenCenter = new Vector3(360, 640, 0);

        /// <summary>Runs one command line; false once the game has quit.</summary>
        public static bool Command(string line)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) return !Engine.QuitRequested;
            Console.WriteLine("> " + line);
            string[] parts = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            string arg = parts.Length > 1 ? parts[1].Trim() : string.Empty;
            switch (parts[0])
            {
                case "wait":
                    Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture));
                    break;
                case "click": Pointer(arg, EventTriggerType.PointerClick); break;
                case "press": Pointer(arg, EventTriggerType.PointerDown); break;
                case "release": Pointer(arg, EventTriggerType.PointerUp); break;
                case "type":
                    int sp = arg.IndexOf(' ');
                    Transform field = sp < 0 ? null : Engine.FindPath(arg.Substring(0, sp));
                    InputField input = field == null ? null : field.GetComponent<InputField>();
                    if (input == null) Console.WriteLine("no input field at " + arg);
                    else
                    {
                        input.text = arg.Substring(sp + 1);
                        Engine.Frame();
                    }
                    break;
                case "key":
                    if (!Enum.TryParse(arg, true, out KeyCode key)) Console.WriteLine("unknown key " + arg);
                    else
                    {
                        Input.SimulateKey(key);
                        Engine.Run(2 * Engine.FrameStep);
                    }
                    break;
                case "swipe":
                    Vector3 dir = arg == "left" ? new Vector3(-100, 0, 0) : arg == "right" ? new Vector3(100, 0, 0)
                        : arg == "up" ? new Vector3(0, 100, 0) : arg == "down" ? new Vector3(0, -100, 0) : Vector3.zero;
                    if (dir == Vector3.zero) Console.WriteLine("swipe left|right|up|down");
                    else
                    {
                        Input.SimulateStroke(screenCenter, screenCenter + dir);
                        Engine.Run(4 * Engine.FrameStep);
                    }
                    break;
                case "tap":
                    Input.SimulateStroke(screenCenter, screenCenter);
                    Engine.Run(4 * Engine.FrameStep);
                    break;
                case "tree":
                    Console.Write(Tree(arg));
                    break;
                case "pause": Engine.Pause(true); break;
                case "resume": Engine.Pause(false); break;
                case "quit":
                    Engine.Quit();
                    break;
                default:
                    Console.WriteLine("commands: wait <seconds>, click|press|release <path>, type <path> <text>, key <KeyCode>, swipe left|right|up|down, tap, tree [path], pause, resume, quit");
                    break;
            }
            return !Engine.QuitRequested;
        }

        /// <summary>A pointer event on an active, interactable object; refused while the UI events are off.</summary>
        static void Pointer(string path, EventTriggerType type)
        {
            EventSystem es = EventSystem.current;
            if (es == null || !es.isActiveAndEnabled)
            {
                Console.WriteLine("refused: UI events are disabled");
                return;
            }
            // The path alone picks the target, with no raycast like the one Unity's event system
            // makes, so an object covered by another UI element still gets the pointer events.
            Transform t = Engine.FindPath(path);
            if (t == null)
            {
                Console.WriteLine("no active object at " + path);
                return;
            }
            Button button = null;
            foreach (Component c in t.gameObject.components)
                if (c is Button b && !b.destroyed) button = b;
            EventTrigger trigger = null;
            foreach (Component c in t.gameObject.components)
                if (c is EventTrigger e && !e.destroyed && e.isActiveAndEnabled) trigger = e;
            bool usable = button != null && button.isActiveAndEnabled && button.interactable;
            es.SetSelectedGameObject(t.gameObject);
            if (type == EventTriggerType.PointerClick)
            {
                trigger?.Fire(EventTriggerType.PointerDown);
                trigger?.Fire(EventTriggerType.PointerUp);
                if (usable) button.onClick.Invoke();
                else if (trigger == null || !trigger.Fire(EventTriggerType.PointerClick)) Console.WriteLine("not clickable: " + path);
            }
            else if (trigger == null || !trigger.Fire(type)) Console.WriteLine("no " + type + " handler at " + path);
            Engine.Frame();
        }

        /// <summary>Active objects under the path (or every scene root) with their texts, sprites and inputs.</summary>
        public static string Tree(string path)
        {
            StringBuilder sb = new StringBuilder();
            if (string.IsNullOrEmpty(path))
            {
                foreach (GameObject root in Scene.roots.ToArray())
                    if (root.activeInHierarchy) Write(sb, root.transform, 0);
            }
            else
            {
                Transform t = Engine.FindPath(path);
                if (t == null) sb.AppendLine("no active object at " + path);
                else Write(sb, t, 0);
            }
            return sb.ToString();
        }

        static void Write(StringBuilder sb, Transform t, int depth)
        {
            sb.Append(' ', depth * 2).Append(t.gameObject.name);
            foreach (Component c in t.gameObject.components)
            {
                if (c.destroyed) continue;
                if (c is Text text) sb.Append(" \"").Append(text.text.Replace("\n", "\\n")).Append('"');
                else if (c is InputField input) sb.Append(" [input \"").Append(input.text).Append("\"]");
                else if (c is Image img && (img.overrideSprite ?? img.sprite) != null) sb.Append(" [sprite ").Append((img.overrideSprite ?? img.sprite).name).Append(']');
                else if (c is Button b && !(b.enabled && b.interactable)) sb.Append(" [button off]");
            }
            sb.AppendLine();
            foreach (Transform child in t.children.ToArray())
                if (child.gameObject.activeSelf && !child.destroyed) Write(sb, child, depth + 1);
        }
    }
}
