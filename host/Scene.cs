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

        /// <summary>
        /// The panels that hold the buttons (a hidden panel takes no clicks) and the texts (shown with their panel), where
        /// the code shows which: the method that shows the panel enables or fills them.
        /// </summary>
        static readonly Dictionary<string, string> parents = new Dictionary<string, string>
        {
            ["btnConvoChoice1"] = "pnlConvoBar", ["btnConvoChoice2"] = "pnlConvoBar", ["btnConvoChoice3"] = "pnlConvoBar",
            ["btnOfficeYes"] = "UIOffice", ["btnOfficeNo"] = "UIOffice", ["btnOfficeLeft"] = "UIOffice",
            ["btnWarnGoBack"] = "UIWarnPlayer", ["btnWarnMiddle"] = "UIWarnPlayer", ["btnWarnCont"] = "UIWarnPlayer",
            ["btnChoice1"] = "UIManagers", ["btnChoice2"] = "UIManagers", ["btnChoice3"] = "UIManagers", ["btnChoice4"] = "UIManagers",
            ["btnChoice5"] = "UIManagers", ["btnChoice6"] = "UIManagers", ["btnChoice7"] = "UIManagers", ["btnDoneMngr"] = "UIManagers",
            ["btnPChoice1"] = "UIPlayers", ["btnPChoice2"] = "UIPlayers", ["btnPChoice3"] = "UIPlayers", ["btnPChoice4"] = "UIPlayers",
            ["btnPChoice5"] = "UIPlayers", ["btnPChoice6"] = "UIPlayers", ["btnPChoice7"] = "UIPlayers", ["btnDonePlyr"] = "UIPlayers",
            ["btnAskTrade"] = "UITrades", ["btnYesCntr"] = "UITrades", ["btnDone"] = "UITrades", ["btnDone2"] = "UITrades",
            ["btnMore"] = "UITrades", ["btnDrinkContinue"] = "UIDrink",
            ["btnPractice"] = "pnlSidebar", ["btnTalkToPlayers"] = "pnlSidebar", ["btnTalkToMgrs"] = "pnlSidebar",
            ["btnTalkToPress"] = "pnlSidebar", ["btnViewSched"] = "pnlSidebar", ["btnPlayGame"] = "pnlSidebar",
            ["btnViewNotebook"] = "pnlSidebar", ["btnSave"] = "pnlSidebar", ["btnQuit"] = "pnlSidebar",
            ["btnPressWeekOne"] = "UIPress", ["btnPressWeekTwo"] = "UIPress", ["btnPressWeekThree"] = "UIPress",
            ["btnPressWeekFour"] = "UIPress", ["btnPressQuit"] = "UIPress",
            ["btnWeekOne"] = "UISchedule", ["btnWeekTwo"] = "UISchedule", ["btnWeekThree"] = "UISchedule", ["btnWeekFour"] = "UISchedule",
            ["btnWeekFive"] = "UISchedule", ["btnWeekSix"] = "UISchedule", ["btnWeekSeven"] = "UISchedule", ["btnWeekEight"] = "UISchedule",
            ["btnHideSched"] = "UISchedule",
            ["btnStartPractice"] = "UIScreen3", ["btnNoPractice"] = "UIScreen3",
            ["btnSimGames"] = "UIScreen1", ["btnNoGames"] = "UIScreen1", ["btnGameSplash"] = "gameSplash", ["btnCoachCont"] = "UICoach",
            ["btnNBPrevious"] = "UINotebook", ["btnNBNext"] = "UINotebook", ["btnNBExit"] = "UINotebook",
            ["btnClFeelings"] = "UIClosing", ["btnClStats"] = "UIClosing", ["btnClCredits"] = "UIClosing",
            ["btnStatFeelings"] = "UIClosingStats", ["btnStatStats"] = "UIClosingStats", ["btnStatCredits"] = "UIClosingStats",
            ["txtAniStandings"] = "UIStandings", ["txtShpStandings"] = "UIStandings", ["txtAWins"] = "UIStandings",
            ["txtALoss"] = "UIStandings", ["txtATies"] = "UIStandings", ["txtABns"] = "UIStandings", ["txtAPnts"] = "UIStandings",
            ["txtSWins"] = "UIStandings", ["txtSLoss"] = "UIStandings", ["txtSTies"] = "UIStandings", ["txtSBns"] = "UIStandings",
            ["txtSPnts"] = "UIStandings",
        };

        /// <summary>A panel that lies over another while shown (the game's splash over the game screen, until its continue).</summary>
        static readonly Dictionary<string, string> covers = new Dictionary<string, string> { ["gameSplash"] = "UIScreen1" };

        /// <summary>
        /// The scene's wiring of the buttons the code finds by name to the handlers no code calls, as the handler is typed.
        /// Left out where the code does not tell the handler (btnOptions, btnClFinish, btnClRestart, btnStatFinish,
        /// btnStatRestart).
        /// </summary>
        static readonly Dictionary<string, string> wiring = new Dictionary<string, string>
        {
            ["btnNewGame"] = "BtnLoadClicked 0", ["btnLoadGame"] = "BtnLoadClicked 1",
            ["btnPractice"] = "Practice", ["btnStartPractice"] = "StartPracticeSim.OnButtonClick", ["btnNoPractice"] = "NoPractYet",
            ["btnTalkToPlayers"] = "TalkToPlayers", ["btnPChoice1"] = "BtnPlyrChoicePressed 0", ["btnPChoice2"] = "BtnPlyrChoicePressed 1",
            ["btnPChoice3"] = "BtnPlyrChoicePressed 2", ["btnPChoice4"] = "BtnPlyrChoicePressed 3", ["btnPChoice5"] = "BtnPlyrChoicePressed 4",
            ["btnPChoice6"] = "BtnPlyrChoicePressed 5", ["btnPChoice7"] = "BtnPlyrChoicePressed 6", ["btnDonePlyr"] = "DonePlayers",
            ["btnTalkToMgrs"] = "TalkToManagers", ["btnChoice1"] = "LoadManager 1", ["btnChoice2"] = "LoadManager 2",
            ["btnChoice3"] = "LoadManager 3", ["btnChoice4"] = "LoadManager 4", ["btnChoice5"] = "LoadManager 5",
            ["btnChoice6"] = "LoadManager 6", ["btnChoice7"] = "LoadManager 7", ["btnDoneMngr"] = "DoneManagers",
            ["btnAskTrade"] = "TryTrade", ["btnYesCntr"] = "YesToCounter", ["btnDone"] = "TradeScript.DoneTrading", ["btnDone2"] = "TradeScript.DoneTrading",
            ["btnMore"] = "ManagerLoader.TradeTalks", ["btnDrinkContinue"] = "ReturnToMngrTalk",
            ["btnTalkToPress"] = "ShowPress", ["btnPressWeekOne"] = "Press 1", ["btnPressWeekTwo"] = "Press 2", ["btnPressWeekThree"] = "Press 3",
            ["btnPressWeekFour"] = "Press 4", ["btnPressQuit"] = "DonePress",
            ["btnViewSched"] = "ViewSchedule", ["btnWeekOne"] = "Schedule 1", ["btnWeekTwo"] = "Schedule 2", ["btnWeekThree"] = "Schedule 3",
            ["btnWeekFour"] = "Schedule 4", ["btnWeekFive"] = "Schedule 5", ["btnWeekSix"] = "Schedule 6", ["btnWeekSeven"] = "Schedule 7",
            ["btnWeekEight"] = "Schedule 8", ["btnHideSched"] = "HideSchedule",
            ["btnPlayGame"] = "GameClick", ["btnSimGames"] = "ChangeStartClicked", ["btnNoGames"] = "NoGamesYet",
            ["btnGameSplash"] = "ButtonSplashClicked", ["btnCoachCont"] = "CoachSplash",
            ["btnViewNotebook"] = "ShowNotebook", ["btnNBPrevious"] = "NBPreviousPg", ["btnNBNext"] = "NBNextPg", ["btnNBExit"] = "DoneNotebook",
            ["btnClFeelings"] = "ShowFeelings", ["btnClStats"] = "ViewStats", ["btnClCredits"] = "ShowCredits",
            ["btnStatFeelings"] = "ShowFeelings", ["btnStatStats"] = "ViewStats", ["btnStatCredits"] = "ShowCredits",
            ["btnSave"] = "SaveGame false", ["btnQuit"] = "QuitGame", ["btnMusic"] = "MusicOnOff",
        };

        /// <summary>The panels the code only shows on demand and never hides at the start: the scene has them hidden.</summary>
        static readonly string[] hiddenAtStart =
        {
            "UIOpening", "UIOpeningB", "UIOpeningC", "UIOpeningC2", "UIOpeningC2N", "UIOpeningC3", "UIOpeningC3M", "UIOpeningC3N",
            "pnlSidebar", "pnlBottomOnly", "pnlBottombar", "pnlConvoBar", "UICoach", "UICoachTalk", "UICoachNote", "UIScreen1", "UIScreen3",
            "UIManagers", "UIManagerTalk", "UIPlayers", "UIPlayerTalk", "UITrades", "UIPress", "UISchedule", "UIStandings", "UIOffice",
            "UIWarnPlayer", "UINotebook", "UIClosing", "UIClosingStats",
        };

        /// <summary>The scripts on scene objects other than Main: the standings hover on the record, the conversation buttons' hover.</summary>
        static readonly (string name, string script)[] sceneScripts =
        {
            ("txtRecord", "MouseOverText"),
            ("btnConvoChoice1", "ConvoMouseOverNot"), ("btnConvoChoice2", "ConvoMouseOverNot"), ("btnConvoChoice3", "ConvoMouseOverNot"),
        };

        static Dictionary<GameObject, State> shown = new Dictionary<GameObject, State>();
        static GameObject hovered;

        public static GameObject Main { get; private set; }
        public static bool QuitRequested => Application.quitRequested;

        /// <summary>Builds the scene, runs Awake and Start and returns the menu as it then shows.</summary>
        public static string Build(string dataPath, string savePath)
        {
            Prepare(dataPath, savePath);
            foreach (var (name, x, y) in layout) GameObject.Find(name).GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
            foreach (string button in wiring.Keys) GameObject.Find(button); // the scene holds every wired button, looked up by the code or not
            foreach (string name in hiddenAtStart)
            {
                CanvasGroup group = GameObject.Find(name).GetComponent<CanvasGroup>();
                (group.alpha, group.interactable, group.blocksRaycasts) = (0f, false, false);
                shown[group.gameObject] = Read(group.gameObject);
            }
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
            foreach (var (name, script) in sceneScripts) Add(name, script);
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
            hovered = null;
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
                case "choose": return Choose(rest);
                case "hover": return Hover(rest);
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
                default: return Wired(string.Join(" ", words)) ?? Call(words[0], rest);
            }
        }

        /// <summary>Why a typed handler can't run: no button the scene wires to it can be clicked (null if one can, or none is wired).</summary>
        static string Wired(string line)
        {
            string why = null;
            foreach (var (button, handler) in wiring)
                if (handler.Equals(line, StringComparison.OrdinalIgnoreCase) || handler.EndsWith("." + line, StringComparison.OrdinalIgnoreCase)
                    || line.EndsWith("." + handler, StringComparison.OrdinalIgnoreCase))
                {
                    why = Unreachable(button);
                    if (why == null) return null;
                }
            return why;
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

        /// <summary>Clicks a button as Unity's event system would deliver it: only if it is reachable; a scene-wired one calls its handler.</summary>
        static string Click(string name)
        {
            GameObject go = Engine.Lookup(name);
            if (go == null) return $"no object {name}";
            Button button = go.Existing<Button>();
            bool wired = wiring.TryGetValue(name, out string handler);
            if (!wired && (button == null || button.onClick.listenerCount == 0))
                return $"{name} has no listener set by code nor a handler wired by the scene";
            string why = Unreachable(name);
            if (why != null) return why;
            if (!wired)
            {
                button.onClick.Invoke();
                return null;
            }
            string[] words = handler.Split(' ', 2);
            return Call(words[0], words.Length > 1 ? words[1] : "");
        }

        /// <summary>Why a pointer can't reach an object: inactive, a disabled button, a hidden panel holding it, or one covering it.</summary>
        static string Unreachable(string name)
        {
            GameObject go = Engine.Lookup(name);
            if (go == null) return $"no object {name}";
            if (!go.activeSelf) return $"{name} is not active";
            if (go.Existing<Button>()?.interactable == false) return $"{name} is not interactable";
            string parent = parents.TryGetValue(name, out string p) ? p : null;
            foreach (GameObject holder in new[] { go, parent == null ? null : Engine.Lookup(parent) })
            {
                CanvasGroup group = holder?.Existing<CanvasGroup>();
                if (group != null && (group.alpha == 0f || !group.interactable || !group.blocksRaycasts))
                    return $"{name} is hidden (the CanvasGroup of {holder.name} is off)";
            }
            foreach (var (over, under) in covers)
            {
                CanvasGroup group = under == parent ? Engine.Lookup(over)?.Existing<CanvasGroup>() : null;
                if (group != null && group.alpha > 0f && group.blocksRaycasts) return $"{name} is covered by {over}";
            }
            return null;
        }

        /// <summary>Picks a dropdown's option by its text, as the player would from its list.</summary>
        static string Choose(string rest)
        {
            int cut = rest.IndexOf(' ');
            if (cut < 0) return "choose <dropdown> <option>";
            string name = rest.Substring(0, cut), option = rest.Substring(cut + 1).Trim();
            Dropdown dropdown = Engine.Lookup(name)?.Existing<Dropdown>();
            if (dropdown == null) return $"no dropdown {name}";
            if (!dropdown.gameObject.activeSelf) return $"{name} is not active";
            if (!dropdown.interactable) return $"{name} is not interactable";
            int index = dropdown.options.FindIndex(o => o.text == option);
            if (index < 0) return $"{name} has no option {option} (it has: {string.Join(", ", dropdown.options.Select(o => o.text))})";
            dropdown.value = index;
            return null;
        }

        /// <summary>Moves the pointer onto an object: the one under it before gets its pointer-exit, this one its pointer-enter.</summary>
        static string Hover(string name)
        {
            string why = Unreachable(name);
            if (why != null) return why;
            var data = new PointerEventData();
            foreach (IPointerExitHandler handler in hovered?.components.OfType<IPointerExitHandler>().ToList() ?? new List<IPointerExitHandler>())
                handler.OnPointerExit(data);
            hovered = Engine.Lookup(name);
            foreach (IPointerEnterHandler handler in hovered.components.OfType<IPointerEnterHandler>().ToList())
                handler.OnPointerEnter(data);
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

        /// <summary>What the screen shows of one object (a dropdown's text is its chosen option; a line-up name has a place).</summary>
        record struct State(bool Visible, string Text, bool Enabled, string Place);

        static State Read(GameObject go)
        {
            CanvasGroup group = go.Existing<CanvasGroup>();
            Dropdown dropdown = go.Existing<Dropdown>();
            return new State(go.activeSelf && (group == null || group.alpha > 0f),
                             go.Existing<Text>()?.text ?? (dropdown?.options.Count > 0 ? dropdown.options[dropdown.value].text : ""),
                             go.Existing<Button>()?.interactable ?? true,
                             go.Existing<DragDropAvailPlyr>() != null ? Place(go) : "");
        }

        /// <summary>Where a line-up name stands, by the columns the line-up reads ("Image" plays, "Image1" the bench; rows 1..6 at y 250 … 0), and whether the code greyed its row as unavailable.</summary>
        static string Place(GameObject go)
        {
            Vector2 at = go.GetComponent<RectTransform>().anchoredPosition;
            string place = at.x == Engine.Lookup("Image").transform.position.x ? $"plays, row {(250 - at.y) / 50 + 1}"
                : at.x == Engine.Lookup("Image1").transform.position.x ? "bench" : "at " + at;
            Image row = Engine.Lookup("Image" + go.name.Substring("AvailPlyrText".Length))?.Existing<Image>();
            return row != null && row.color.Equals(Color.gray) ? place + ", greyed: unavailable" : place;
        }

        /// <summary>
        /// Each text changed, panel shown or hidden, button enabled or disabled, and line-up name moved since last time;
        /// a panel shown shows its texts again.
        /// </summary>
        static string Changes()
        {
            var sb = new StringBuilder();
            var states = Engine.Objects.Select(go => (go, now: Read(go))).ToList();
            var opened = states.Where(o => shown.TryGetValue(o.go, out State s) && !s.Visible && o.now.Visible).Select(o => o.go.name).ToHashSet();
            foreach (var (go, now) in states)
            {
                State was = shown.TryGetValue(go, out State s) ? s : new State(true, "", true, now.Place);
                shown[go] = now;
                bool reopened = parents.TryGetValue(go.name, out string parent) && opened.Contains(parent) && now.Text.Length > 0;
                if (now.Visible != was.Visible) sb.AppendLine((now.Visible ? "[shown] " : "[hidden] ") + go.name);
                if (now.Enabled != was.Enabled) sb.AppendLine((now.Enabled ? "[enabled] " : "[disabled] ") + go.name);
                if (now.Text != was.Text || reopened) sb.AppendLine(go.name + ": " + now.Text.Replace("\n", "\n    "));
                if (now.Place != was.Place) sb.AppendLine(go.name + ": " + now.Place);
            }
            return sb.ToString();
        }
    }
}
