// The typed commands of the player, one a line: what a user does on the phone (clicks, keys, tilt) and sees (screen). Tests drive the game through it too.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using UISystem;
using UnityEngine;
using Engine = UnityEngine.Player;

namespace Revolt3.Player
{
    public class Commands
    {
        /// <summary>Where command output goes.</summary>
        public TextWriter Out = Console.Out;
        /// <summary>Real seconds each frame of a wait takes at least (0: frames run back to back).</summary>
        public float Pace;
        /// <summary>Set by quit.</summary>
        public bool Quitted { get; private set; }

        public const string Help = "screen | click <target> | press <target> | release <target> | drag <target> <dx> <dy> | type <target> <text> | "
            + "set <target> <value> | key <KeyCode> | tilt <x> <y> <z> | wait <seconds> | pause | resume | quit";

        /// <summary>Runs one command line; a mistake is reported, never thrown.</summary>
        public void Run(string line)
        {
            string[] p = (line ?? "").Trim().Split(new[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (p.Length == 0 || p[0].StartsWith("#")) return;
            string rest = p.Length > 1 ? p[1].Trim() : "";
            try
            {
                switch (p[0])
                {
                    case "screen": Out.Write(Screen()); return;
                    case "click": UICamera.Click(Target(rest)); Frames(1); return;
                    case "press": UICamera.Press(Target(rest), true); Frames(1); return;
                    case "release": UICamera.Press(Target(rest), false); Frames(1); return;
                    case "drag":
                    {
                        string[] a = Last(rest, 2);
                        GameObject go = Target(a[0]);
                        UICamera.Press(go, true);
                        UICamera.Drag(new Vector2(Number(a[1]), Number(a[2])), -1, go);
                        UICamera.Press(go, false);
                        Frames(1);
                        return;
                    }
                    case "type":
                    {
                        string[] a = rest.Split(new[] { ' ' }, 2);
                        UIInput input = Target(a[0]).GetComponentInChildren<UIInput>();
                        if (input == null) throw new ArgumentException("no input at " + a[0]);
                        input.value = a.Length > 1 ? a[1] : "";
                        input.Submit();
                        Frames(1);
                        return;
                    }
                    case "set": SetValue(rest); Frames(1); return;
                    case "key":
                        Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
                        Frames(2);
                        return;
                    case "tilt":
                    {
                        string[] a = Last(rest, 2);
                        Engine.Acceleration = new Vector3(Number(a[0]), Number(a[1]), Number(a[2]));
                        Frames(1);
                        return;
                    }
                    case "wait": Wait(Number(rest)); return;
                    case "pause": Engine.Pause(true); Frames(1); return;
                    case "resume": Engine.Pause(false); Frames(1); return;
                    case "quit": Engine.Quit(); Quitted = true; return;
                    case "help": Out.WriteLine(Help); return;
                    default: Out.WriteLine("unknown command '" + p[0] + "': " + Help); return;
                }
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is OverflowException)
            {
                Out.WriteLine(p[0] + ": " + e.Message);
            }
        }

        /// <summary>Runs frames for the given seconds (unscaled: a paused game still waits).</summary>
        public void Wait(float seconds)
        {
            Frames(Mathf.Max(1, Mathf.CeilToInt(seconds / Engine.FrameStep)));
        }

        /// <summary>Runs frames until the condition holds or the seconds pass; true if it held.</summary>
        public bool WaitFor(Func<bool> condition, float seconds)
        {
            for (int i = Mathf.CeilToInt(seconds / Engine.FrameStep); i > 0; i--)
            {
                if (condition()) return true;
                Frames(1);
            }
            return condition();
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count && !Engine.QuitRequested; i++)
            {
                DateTime start = DateTime.UtcNow;
                Engine.Frame();
                double left = Pace - (DateTime.UtcNow - start).TotalSeconds;
                if (left > 0) Thread.Sleep(TimeSpan.FromSeconds(left));
            }
        }

        // ---- what the user sees ----

        /// <summary>The open MainUI, the SubUI stack (top last), and under each its active labels, buttons, inputs, toggles, sliders and popup lists.</summary>
        public string Screen()
        {
            StringBuilder sb = new StringBuilder();
            UIManager ui = UIManager.Instance;
            if (ui == null) return "no UIManager\n";
            MainUIBase main = ui.GetCurMainUI();
            sb.AppendLine("MainUI " + (main != null ? main.GetUIType() + " (" + main.GetType().Name + ")" : "none"));
            if (main != null) Widgets(sb, main.transform, 1);
            foreach (SubUIBase sub in SubUIs())
            {
                sb.AppendLine("SubUI " + sub.GetUIType() + " (" + sub.GetType().Name + ")");
                Widgets(sb, sub.transform, 1);
            }
            // The scene's own UI (the exit menu, ...) when it shows a button.
            foreach (Transform t in SceneUI())
            {
                if (t.GetComponentsInChildren<UIButton>().Length == 0) continue;
                sb.AppendLine("UI " + t.name);
                Widgets(sb, t, 1);
            }
            // The race's UI that rides on the local car (rank, lap, time, speed).
            foreach (Revolt3.UI.Stage.RaceUIHandler race in UnityEngine.Object.FindObjectsOfType<Revolt3.UI.Stage.RaceUIHandler>())
            {
                sb.AppendLine("UI " + race.name + " (RaceUIHandler)");
                Widgets(sb, race.transform, 1);
            }
            return sb.ToString();
        }

        static List<SubUIBase> SubUIs()
        {
            FieldInfo f = typeof(UIManager).GetField("m_SubUIList", BindingFlags.Instance | BindingFlags.NonPublic);
            List<SubUIBase> list = f.GetValue(UIManager.Instance) as List<SubUIBase>;
            return list == null ? new List<SubUIBase>() : list.Where(s => s != null).ToList();
        }

        static void Widgets(StringBuilder sb, Transform t, int depth)
        {
            if (!t.gameObject.activeInHierarchy) return;
            string pad = new string(' ', depth * 2);
            foreach (Component c in t.GetComponents<Component>())
            {
                string line = Describe(c);
                if (line != null) sb.Append(pad).Append(line).AppendLine();
            }
            for (int i = 0; i < t.childCount; i++) Widgets(sb, t.GetChild(i), depth + 1);
        }

        static string Describe(Component c)
        {
            string name = c.gameObject.name;
            if (c is UILabel) return "label " + name + ": \"" + ((UILabel)c).text + "\"";
            if (c is UIButton) return "button " + name + ": " + Handlers(((UIButton)c).onClick);
            if (c is UIInput) return "input " + name + ": \"" + ((UIInput)c).value + "\"";
            if (c is UIToggle) return "toggle " + name + ": " + ((UIToggle)c).value;
            if (c is UISlider) return "slider " + name + ": " + ((UISlider)c).value.ToString("0.##", CultureInfo.InvariantCulture);
            if (c is UIPopupList) return "popup " + name + ": \"" + ((UIPopupList)c).value + "\"";
            return null;
        }

        static string Handlers(List<EventDelegate> list)
        {
            string names = string.Join(", ", list.Where(d => d != null && !string.IsNullOrEmpty(d.methodName)).Select(d => d.methodName));
            return names.Length == 0 ? "-" : names;
        }

        // ---- finding what the user means ----

        /// <summary>The active object named by a handler method, an object name or a label's text, or a path below such an object
        /// or the nearest object above it that has the path (items__1/BtnInvite, Ivy/BtnInvite: a row's own button, the row
        /// named or holding that label): the top SubUI first, then those under it, the MainUI, the rest of the UI.</summary>
        public GameObject Target(string target)
        {
            int slash = target.IndexOf('/');
            foreach (Transform root in SearchRoots())
            {
                GameObject go = Find(root, target);
                GameObject above = go == null && slash > 0 ? Find(root, target.Substring(0, slash)) : null;
                for (Transform t = above != null ? above.transform : null; t != null && go == null && t != root.parent; t = t.parent)
                {
                    Transform below = t.Find(target.Substring(slash + 1));
                    if (below != null && below.gameObject.activeInHierarchy) go = below.gameObject;
                }
                if (go != null) return go;
            }
            throw new ArgumentException("nothing on screen matches '" + target + "'");
        }

        IEnumerable<Transform> SearchRoots()
        {
            List<SubUIBase> subs = SubUIs();
            for (int i = subs.Count - 1; i >= 0; i--) yield return subs[i].transform;
            MainUIBase main = UIManager.Instance != null ? UIManager.Instance.GetCurMainUI() : null;
            if (main != null) yield return main.transform;
            foreach (Transform t in SceneUI()) yield return t;
        }

        static IEnumerable<Transform> SceneUI()
        {
            Transform camera = UIManager.Instance != null ? UIManager.Instance.transform.Find("Camera") : null;
            if (camera == null) yield break;
            foreach (string name in MainScene.UIPrefabs)
            {
                Transform t = camera.Find(name);
                if (t != null && t.gameObject.activeInHierarchy) yield return t;
            }
        }

        static GameObject Find(Transform root, string target)
        {
            List<Transform> all = new List<Transform>();
            Collect(root, all);
            foreach (Transform t in all)
            {
                UIButton b = t.GetComponent<UIButton>();
                if (b != null && b.onClick.Any(d => d != null && d.methodName == target)) return t.gameObject;
            }
            Transform named = all.FirstOrDefault(t => t.name == target);
            if (named != null) return named.gameObject;
            foreach (Transform t in all)
            {
                UILabel l = t.GetComponent<UILabel>();
                if (l == null || l.text != target) continue;
                UIButton b = t.GetComponentInParent<UIButton>();
                return b != null ? b.gameObject : t.gameObject;
            }
            return null;
        }

        static void Collect(Transform t, List<Transform> all)
        {
            if (!t.gameObject.activeInHierarchy) return;
            all.Add(t);
            for (int i = 0; i < t.childCount; i++) Collect(t.GetChild(i), all);
        }

        // A popup item's text may hold spaces too: the target is the longest head of the words that is on screen.
        void SetValue(string rest)
        {
            string[] words = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 2) throw new ArgumentException("expected <target> and 1 value(s)");
            int k = words.Length - 1;
            GameObject go = null;
            while (go == null)
            {
                try { go = Target(string.Join(" ", words.Take(k))); }
                catch (ArgumentException) when (k > 1) { k--; }
            }
            string v = string.Join(" ", words.Skip(k));
            UISlider slider = go.GetComponentInChildren<UISlider>();
            UIToggle toggle = go.GetComponentInChildren<UIToggle>();
            UIPopupList popup = go.GetComponentInChildren<UIPopupList>();
            if (slider != null) slider.value = Number(v);
            else if (toggle != null) toggle.value = bool.Parse(v);
            else if (popup != null) popup.value = v;
            else throw new ArgumentException("no slider, toggle or popup list at " + go.name);
        }

        // The target may hold spaces (a label's text): the last n words are the arguments.
        static string[] Last(string rest, int n)
        {
            string[] words = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length <= n) throw new ArgumentException("expected <target> and " + n + " value(s)");
            return new[] { string.Join(" ", words.Take(words.Length - n)) }.Concat(words.Skip(words.Length - n)).ToArray();
        }

        static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
    }
}
