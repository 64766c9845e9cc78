// Stands in for the Unity player's screen and touch input: plain lines on a reader.
//   click PATH            clicks the object (Button.onClick, Toggle flip: its IPointerClickHandlers)
//   type PATH TEXT        sets InputField.text (onValueChanged) and ends the edit (onEndEdit)
//   toggle PATH on|off    sets Toggle.isOn
//   choose PATH OPTION    chooses the Dropdown's option by its text or its number (from 0): Dropdown.value
//   slide PATH VALUE      sets Slider.value
//   press PATH            puts a finger down on the object (its IPointerDownHandlers, e.g. an EventTrigger)
//   release PATH          lifts it (IPointerUpHandlers; not without a press); press, wait, release holds a control
//   tap PATH              taps the screen where the 3D object shows (the main camera's screen point of
//                         its position): Input's pointer goes there, the left button goes down, then up
//   wait SECONDS          lets that much game time run before the next command
//   screen                prints each active object that shows a text or a control ([tap]: a 3D object), by path (not
//                         those scaled to zero, nor under one: nothing of them shows on a screen)
//   quit                  ends the loop (as Application.Quit)
// PATH is the object's path by names from its root ("Canvas/Login/OkButton"); put it in double
// quotes when a name holds spaces. Among children of the same name, NAME#N picks the N-th (from 1, in
// child order, active or not), as `screen` prints them: "NetPanelLocal/togSNode/netTog(Clone)#2".
// Frames keep running between commands, paced in real time.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static partial class Player
    {
        static readonly HashSet<GameObject> down = new HashSet<GameObject>();   // the controls a finger is on
        public static void Run(TextReader input)
        {
            Own();
            var lines = new BlockingCollection<string>();
            new Thread(() => { string l; while ((l = input.ReadLine()) != null) lines.Add(l); lines.CompleteAdding(); }) { IsBackground = true }.Start();
            var clock = Stopwatch.StartNew();
            double due = 0, next = 0;
            while (!quitting)
            {
                if (Time.unscaledTime >= next)
                {
                    if (lines.TryTake(out var line)) next = Time.unscaledTime + Command(line);
                    else if (lines.IsCompleted) break;
                }
                Frame();
                due += FrameStep;
                var ahead = due - clock.Elapsed.TotalSeconds;
                if (ahead > 0) Thread.Sleep(TimeSpan.FromSeconds(ahead));
            }
            Quit();
        }

        // Runs one command line; returns the game seconds to let run before the next one.
        public static float Command(string line)
        {
            Own();
            var rest = line.Trim();
            var cmd = Word(ref rest);
            try
            {
                switch (cmd)
                {
                    case "": return 0;
                    case "quit": Application.Quit(); return 0;
                    case "wait": return float.Parse(rest, CultureInfo.InvariantCulture);
                    case "screen": PrintScreen(); return 0.1f;
                }
                var path = Word(ref rest);
                var go = (path.Contains('#') ? At(path) : Find("/" + path, false)) ?? throw new ArgumentException("no active object at " + path);
                switch (cmd)
                {
                    case "click":
                        var handlers = go.GetComponents<IPointerClickHandler>();
                        if (handlers.Length == 0) throw new ArgumentException(path + " has nothing to click");
                        if (go.GetComponent<Selectable>() is Selectable s && !s.interactable) Console.WriteLine(path + " is not interactable");
                        foreach (var h in handlers) h.OnPointerClick(new PointerEventData(EventSystem.current));
                        break;
                    case "type":
                        var field = go.GetComponent<InputField>() ?? throw new ArgumentException(path + " is not an input field");
                        field.text = rest;
                        field.onEndEdit.Invoke(field.text);
                        break;
                    case "toggle":
                        (go.GetComponent<Toggle>() ?? throw new ArgumentException(path + " is not a toggle")).isOn = rest == "on";
                        break;
                    case "choose":
                        var list = go.GetComponent<Dropdown>() ?? throw new ArgumentException(path + " is not a dropdown");
                        int option = list.options.FindIndex(o => o.text == rest);
                        list.value = option >= 0 ? option : int.Parse(rest, CultureInfo.InvariantCulture);
                        break;
                    case "slide":
                        (go.GetComponent<Slider>() ?? throw new ArgumentException(path + " is not a slider")).value = float.Parse(rest, CultureInfo.InvariantCulture);
                        break;
                    case "press":
                    case "release":
                        var data = new PointerEventData(EventSystem.current);
                        var pressed = cmd == "press" ? go.GetComponents<IPointerDownHandler>().Select(h => (Action)(() => h.OnPointerDown(data)))
                            : go.GetComponents<IPointerUpHandler>().Select(h => (Action)(() => h.OnPointerUp(data)));
                        if (cmd == "press" && go.GetComponent<Image>() is Image graphic && !graphic.enabled) throw new ArgumentException(path + " does not show");
                        if (!pressed.Any()) throw new ArgumentException(path + " has nothing to " + cmd);
                        if (cmd == "press") down.Add(go); else if (!down.Remove(go)) throw new ArgumentException(path + " is not pressed");
                        foreach (var a in pressed.ToArray()) a();
                        break;
                    case "tap":
                        Input.Tap((Camera.main ?? throw new ArgumentException("no main camera")).WorldToScreenPoint(go.transform.position));
                        break;
                    default: throw new ArgumentException("unknown command " + cmd);
                }
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException) { Console.WriteLine("error: " + e.Message); }
            catch (Exception e) { LogException(e); }
            return 0.1f;
        }

        static string Word(ref string rest)
        {
            string w;
            if (rest.StartsWith("\"")) { int q = rest.IndexOf('"', 1); if (q < 0) q = rest.Length; w = rest.Substring(1, q - 1); rest = rest.Substring(Math.Min(q + 1, rest.Length)); }
            else { int sp = rest.IndexOf(' '); w = sp < 0 ? rest : rest.Substring(0, sp); rest = sp < 0 ? "" : rest.Substring(sp + 1); }
            rest = rest.TrimStart();
            return w;
        }

        // A path whose names may carry #N: the N-th of that name at each level.
        static GameObject At(string path)
        {
            IEnumerable<Transform> level = roots.Select(r => r.transform);
            Transform t = null;
            foreach (var part in path.Split('/'))
            {
                int k = part.LastIndexOf('#'), n = 1;
                var name = k > 0 && int.TryParse(part.Substring(k + 1), out n) ? part.Substring(0, k) : part;
                if ((t = level.Where(c => c.name == name && !c.destroyed).Skip(n - 1).FirstOrDefault()) == null) return null;
                level = t.children;
            }
            return t.gameObject.activeInHierarchy ? t.gameObject : null;
        }
        static string Named(IEnumerable<Transform> level, Transform t)
        {
            int n = level.TakeWhile(c => c != t).Count(c => c.name == t.name && !c.destroyed);
            return n == 0 ? t.name : t.name + "#" + (n + 1);
        }

        static void PrintScreen()
        {
            var all = roots.Select(r => r.transform).ToArray();
            foreach (var r in all) Print(r.gameObject, Named(all, r));
            Console.WriteLine("--");
        }
        static void Print(GameObject g, string path)
        {
            if (!g.activeInHierarchy || g.transform.localScale == Vector3.zero) return;
            var shown = new List<string>();
            foreach (var c in g.components)
                if (c is Behaviour b && !b.enabled) continue;
                else if (c is Button bt) shown.Add(bt.interactable ? "[button]" : "[button, not interactable]");
                else if (c is Toggle t) shown.Add(t.isOn ? "[toggle on]" : "[toggle off]");
                else if (c is InputField f) shown.Add("[input] " + f.text);
                else if (c is Slider sl) shown.Add("[slider] " + sl.value.ToString(CultureInfo.InvariantCulture));
                else if (c is Dropdown d) shown.Add("[dropdown] " + (d.value < d.options.Count ? d.options[d.value].text : ""));
                else if (c is IPointerDownHandler && !(g.GetComponent<Image>() is Image im && !im.enabled)) shown.Add("[press]");
                else if (c is Collider col && col.enabled) shown.Add("[tap]");
                else if (c is Text tx && tx.text != "") shown.Add(tx.text);
                else if (c is TMPro.TextMeshProUGUI tm && tm.text != "") shown.Add(tm.text);
            if (shown.Count > 0) Console.WriteLine(path + ": " + string.Join(" ", shown).Replace("\n", "\\n"));
            var kids = g.transform.children.ToArray();
            foreach (var ch in kids) Print(ch.go, path + "/" + Named(kids, ch));
        }
    }
}
