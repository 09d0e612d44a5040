using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The Unity player's part: builds the scene's script objects, runs frames, and turns typed
    /// lines into the player's clicks, printing what changed on the screen after each.
    /// </summary>
    public static class Scene
    {
        /// <summary>The scripts on "Main", all of which the code reaches through GetComponent (by name: CopyThese is internal).</summary>
        static readonly string[] mainScripts =
        {
            "SeasonManager", "ManagerLoader", "PlayerLoader", "CoachLoader", "Standings", "GameTxtInterface",
            "MngrXMLAIInterface", "PlyrXMLAIInterface", "CoachXMLAIInterface", "ChangePersonalities", "CopyThese",
            "GameSimmer", "StartGameSim", "PracticeSimmer", "StartPracticeSim", "TradeScript", "MngrPlyrChoice",
            "PlayersThink", "PressWriter", "SaveXMLCreator",
        };

        /// <summary>The conversation views, found by tag (the object has the tag's name).</summary>
        static readonly string[] managerTags = { "Alastair", "Chester Cats", "Peoria", "Jasmine Green", "Magda", "Anthony", "Ursula" };

        /// <summary>The editor tools that write the initial tables, in the order they must run.</summary>
        static readonly string[] tools =
        {
            "PlayerXMLCreator", "TeamXMLCreator", "ManagerXMLCreator", "GameTextXMLCreator", "PressXMLCreator",
            "CreateAIChars", "CreateAICoaches", "CreateAIManagers",
        };

        /// <summary>Frames run after a line at most, so a waiting loop cannot hang the host.</summary>
        const int MaxFrames = 20000;
        /// <summary>Frames without a change (and no coroutine running) that count as a still screen.</summary>
        const int StillFrames = 3;

        /// <summary>
        /// The scene's layout that the code reads: the line-up's columns (the bench "Image1".."Image7",
        /// a row each, and the starters "Image"), the trade screen's columns, and the names' first places
        /// (six starters in order, one on the bench; on the trade screen, the Dots on the left, the other team on the right). The columns sit where the drag scripts snap to.
        /// </summary>
        static readonly (string name, float x, float y)[] layout =
        {
            ("Image", 100, 0), ("Image1", -400, 250), ("Image2", -400, 200), ("Image3", -400, 150), ("Image4", -400, 100),
            ("Image5", -400, 50), ("Image6", -400, 0), ("Image7", -400, -50),
            ("AvailPlyrText1", 100, 250), ("AvailPlyrText2", 100, 200), ("AvailPlyrText3", 100, 150), ("AvailPlyrText4", 100, 100),
            ("AvailPlyrText5", 100, 50), ("AvailPlyrText6", 100, 0), ("AvailPlyrText7", -400, -50),
            ("trdImage1", -600, 0), ("trdPoolImage1", -250, 0), ("trdPoolImage1 (1)", -50, 0), ("trdOppImg1", 250, 0),
            ("trdAvailPlyrText1", -600, 250), ("trdAvailPlyrText2", -600, 200), ("trdAvailPlyrText3", -600, 150), ("trdAvailPlyrText4", -600, 100),
            ("trdAvailPlyrText5", -600, 50), ("trdAvailPlyrText6", -600, 0), ("trdAvailPlyrText7", -600, -50),
            ("trdOppPlyrText1", 250, 250), ("trdOppPlyrText2", 250, 200), ("trdOppPlyrText3", 250, 150), ("trdOppPlyrText4", 250, 100),
            ("trdOppPlyrText5", 250, 50), ("trdOppPlyrText6", 250, 0), ("trdOppPlyrText7", 250, -50),
        };

        /// <summary>The panels that hold the buttons the code wires: a hidden panel takes no clicks.</summary>
        static readonly Dictionary<string, string> parents = new Dictionary<string, string>
        {
            ["btnConvoChoice1"] = "pnlConvoBar", ["btnConvoChoice2"] = "pnlConvoBar", ["btnConvoChoice3"] = "pnlConvoBar",
            ["btnOfficeYes"] = "UIOffice", ["btnOfficeNo"] = "UIOffice", ["btnOfficeLeft"] = "UIOffice",
        };

        static Dictionary<GameObject, State> shown = new Dictionary<GameObject, State>();

        public static GameObject Main { get; private set; }
        public static bool QuitRequested => Application.quitRequested;

        /// <summary>Builds the scene, runs Awake and Start and returns the menu as it then shows.</summary>
        public static string Build(string dataPath, string savePath)
        {
            Prepare(dataPath, savePath);
            foreach (var (name, x, y) in layout) GameObject.Find(name).GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
            Main = Add("Main", mainScripts);
            foreach (string tag in managerTags) Add(tag, "DrawDialogue").tag = tag;
            Add("Coach Christine Uno", "DrawDialogueC").tag = "Coach Christine Uno";
            Add("SomePlayer", "DrawDialogueP").tag = "SomePlayer";
            for (int i = 1; i <= 7; i++)
            {
                Add("AvailPlyrText" + i, "DragDropAvailPlyr");
                Add("trdAvailPlyrText" + i, "DragDropTrade");
                Add("trdOppPlyrText" + i, "DragDropTrade");
            }
            return Settle();
        }

        /// <summary>Runs each editor tool (Awake sets its paths, Start does the work); returns the number of errors.</summary>
        public static int RunTools(string dataPath, string savePath)
        {
            Prepare(dataPath, savePath);
            foreach (string tool in tools)
            {
                Console.Error.WriteLine("== " + tool);
                Add(tool, tool);
                Engine.Frame();
            }
            return Engine.Errors;
        }

        /// <summary>Does what one typed line asks, lets the frames run, and returns what changed on screen.</summary>
        public static string Run(string line)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) return "";
            string refusal;
            try { refusal = Act(line); }
            catch (TargetInvocationException e) { Engine.LogException(e.InnerException); refusal = null; }
            catch (Exception e) { Engine.LogException(e); refusal = null; }
            return refusal != null ? refusal + "\n" : Settle();
        }

        static void Prepare(string dataPath, string savePath)
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Engine.Reset();
            shown = new Dictionary<GameObject, State>();
            Application.dataPath = dataPath;
            Application.persistentDataPath = savePath;
        }

        static GameObject Add(string name, params string[] scripts)
        {
            GameObject go = GameObject.Find(name);
            foreach (string script in scripts) go.AddComponent(typeof(SeasonManager).Assembly.GetType(script, true));
            return go;
        }

        /// <summary>Carries out a line; returns why it was refused, or null.</summary>
        static string Act(string line)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string rest = line.Substring(words[0].Length).Trim();
            switch (words[0])
            {
                case "click": return Click(rest);
                case "key":
                    if (!Enum.TryParse(rest, true, out KeyCode key)) return "no key " + rest;
                    Input.PressKey(key);
                    return null;
                case "mouse":
                    Input.PressMouse();
                    return null;
                case "drag":
                    if (words.Length < 4) return "drag <object> <x> <y>";
                    return Drag(string.Join(" ", words.Skip(1).Take(words.Length - 3)),
                                float.Parse(words[^2]), float.Parse(words[^1]));
                default: return Call(words[0], rest);
            }
        }

        /// <summary>Calls a public method of a script on Main ("Method" or "Script.Method"), converting the argument.</summary>
        static string Call(string method, string arg)
        {
            string script = null;
            if (method.Contains('.'))
            {
                script = method.Substring(0, method.IndexOf('.'));
                method = method.Substring(script.Length + 1);
            }
            int argCount = arg.Length == 0 ? 0 : 1;
            var found = new List<(Component, MethodInfo)>();
            foreach (Component c in Main.components)
            {
                if (script != null && c.GetType().Name != script) continue;
                foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
                    if (m.Name == method && m.GetParameters().Length == argCount && m.DeclaringType.Assembly == typeof(SeasonManager).Assembly)
                        found.Add((c, m));
            }
            if (found.Count == 0) return $"no command {method} taking {argCount} argument(s)";
            if (found.Count > 1)
                return $"{method} is on several scripts; say which: " + string.Join(", ", found.Select(f => f.Item1.GetType().Name + "." + method));
            (Component target, MethodInfo mi) = found[0];
            object[] args = argCount == 0 ? null
                : new[] { Convert.ChangeType(arg, mi.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
            mi.Invoke(target, args);
            return null;
        }

        /// <summary>Clicks a button as Unity's event system would deliver it: only if it is reachable.</summary>
        static string Click(string name)
        {
            GameObject go = Engine.Lookup(name);
            if (go == null) return $"no object {name}";
            Button button = go.Existing<Button>();
            if (button == null || button.onClick.listenerCount == 0)
                return $"{name} has no listener set by code (if the scene wired it, type its handler's name)";
            if (!go.activeSelf) return $"{name} is not active";
            if (!button.interactable) return $"{name} is not interactable";
            foreach (GameObject holder in new[] { go, parents.TryGetValue(name, out string parent) ? Engine.Lookup(parent) : null })
            {
                CanvasGroup group = holder?.Existing<CanvasGroup>();
                if (group != null && (group.alpha == 0f || !group.interactable || !group.blocksRaycasts))
                    return $"{name} is hidden (the CanvasGroup of {holder.name} is off)";
            }
            button.onClick.Invoke();
            return null;
        }

        /// <summary>Drags an object to (x, y): begin, move (the pointer is at x, y), end.</summary>
        static string Drag(string name, float x, float y)
        {
            GameObject go = Engine.Lookup(name);
            if (go == null) return $"no object {name}";
            if (!go.activeSelf) return $"{name} is not active";
            var data = new PointerEventData();
            go.Existing<IBeginDragHandler>()?.OnBeginDrag(data);
            Input.mousePosition = new Vector3(x, y, 0f);
            go.Existing<IDragHandler>()?.OnDrag(data);
            go.Existing<IEndDragHandler>()?.OnEndDrag(data);
            return null;
        }

        /// <summary>Runs frames until no coroutine runs and nothing changed for a few frames, then reports the changes.</summary>
        static string Settle()
        {
            int still = 0;
            for (int i = 0; i < MaxFrames && still < StillFrames && !Application.quitRequested; i++)
            {
                long before = Engine.Changes;
                Engine.Frame();
                still = Engine.Changes == before && Engine.Coroutines.Count == 0 ? still + 1 : 0;
            }
            return Changes();
        }

        /// <summary>What the screen shows of one object.</summary>
        record struct State(bool Visible, string Text, bool Enabled);

        static State Read(GameObject go)
        {
            CanvasGroup group = go.Existing<CanvasGroup>();
            return new State(go.activeSelf && (group == null || group.alpha > 0f),
                             go.Existing<Text>()?.text ?? "",
                             go.Existing<Button>()?.interactable ?? true);
        }

        /// <summary>Each text changed, panel shown or hidden, and button enabled or disabled since last time.</summary>
        static string Changes()
        {
            var sb = new StringBuilder();
            foreach (GameObject go in Engine.Objects)
            {
                State now = Read(go);
                State was = shown.TryGetValue(go, out State s) ? s : new State(true, "", true);
                shown[go] = now;
                if (now.Visible != was.Visible) sb.AppendLine((now.Visible ? "[shown] " : "[hidden] ") + go.name);
                if (now.Enabled != was.Enabled) sb.AppendLine((now.Enabled ? "[enabled] " : "[disabled] ") + go.name);
                if (now.Text != was.Text) sb.AppendLine(go.name + ": " + now.Text.Replace("\n", "\n    "));
            }
            return sb.ToString();
        }
    }
}
