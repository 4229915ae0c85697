using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Does the engine's part for the game's scripts: starts a run in Newmenu, runs frames, and turns
    /// a player's commands into taps, IMGUI clicks, Back presses and shots.
    /// </summary>
    public static class Host
    {
        public static bool Quit => Engine.quit;

        // A new run: the activity answers the ad mode ad, and PlayerPrefs live in the prefs file.
        public static void Boot(int ad = 0, string prefs = null)
        {
            Engine.Reset();
            AndroidJavaObject.adNum = ad.ToString();
            PlayerPrefs.Open(prefs);
            Scenes.Register();
            Engine.Load(0);
        }

        public static void Run(string line)
        {
            int loads = Engine.loads;
            var words = line.Trim().Split(' ', 2);
            string arg = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0])
            {
                case "": return;
                case "tap": Tap(arg); break;
                case "press": Press(arg); break;
                case "back": Input.keys.Add(KeyCode.Escape); Engine.Frame(); break;
                case "shoot": Shoot(arg); break;
                case "wait": Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
                case "show": Engine.Frame(); Show(); break;
                default: Console.WriteLine("unknown command " + words[0] + ": tap, press, back, shoot, wait or show"); break;
            }
            // A scene that a command loaded gets its first frame, so its GUI is drawn.
            if (Engine.loads != loads && !Quit) Engine.Frame();
        }

        static void Tap(string name)
        {
            var button = GameObject.Find(name)?.GetComponent<Button>();
            if (button == null) Console.WriteLine("no button " + name + " to tap");
            else if (!button.interactable) Console.WriteLine(name + " can't be tapped");
            else
            {
                try { button.onClick.Invoke(); }
                catch (Exception e) { Engine.Report(e); }
            }
            Engine.Frame();
        }

        static void Press(string style)
        {
            var drawn = GUI.drawn.LastOrDefault(d => d.kind == "button" && d.name == style);
            if (drawn == null) Console.WriteLine("no button " + style + " drawn");
            else GUI.click = new Vector3(drawn.rect.x + drawn.rect.width / 2, drawn.rect.y + drawn.rect.height / 2, 0);
            Engine.Frame();
        }

        // Fire1 for a frame; the bullet fired strikes NAME: the collision goes to it, to its root and
        // to the bullet.
        static void Shoot(string name)
        {
            var before = Bullets();
            Input.buttons.Add("Fire1");
            Engine.Frame();
            var bullet = Bullets().Except(before).FirstOrDefault();
            var target = GameObject.Find(name);
            if (bullet == null) { Console.WriteLine("no shot"); return; }
            if (target == null) { Console.WriteLine("the shot hits nothing named " + name); UnityEngine.Object.Destroy(bullet); return; }
            target.SendMessage("OnCollisionEnter", new Collision(bullet));
            if (target.transform.root != target.transform) target.transform.root.gameObject.SendMessage("OnCollisionEnter", new Collision(bullet));
            bullet.SendMessage("OnCollisionEnter", new Collision(target));
        }

        static List<GameObject> Bullets() => Engine.objects.Where(g => g.tag == "Bullet").ToList();

        static void Wait(float seconds)
        {
            for (int i = Math.Max(1, (int)Math.Round(seconds * 60)); i > 0 && !Quit; i--) Engine.Frame();
        }

        // The scene; its active texts, buttons and toggles that are on; objects with an Animation or
        // that moved or turned since the scene loaded; and what the last OnGUI pass drew.
        static void Show()
        {
            Console.WriteLine("scene " + Engine.sceneName);
            foreach (var g in Engine.objects.Where(g => g.activeInHierarchy).ToList())
            {
                string path = Path(g.transform);
                foreach (var c in g.components)
                {
                    if (c is Text t) Console.WriteLine("text " + path + ": " + t.text);
                    if (c is Button b) Console.WriteLine("button " + path + (b.interactable ? "" : " (can't be tapped)"));
                    if (c is Toggle o && o.isOn) Console.WriteLine("toggle " + path + " on");
                }
                var anim = g.GetComponent<Animation>();
                var tr = g.transform;
                if (anim == null && tr.position == g.homePosition && !Turned(tr.rotation, g.homeRotation)) continue;
                Console.WriteLine("object " + path + " at " + tr.position + " turned " + tr.rotation.eulerAngles
                    + (anim?.clip != null ? " playing " + anim.clip : ""));
            }
            foreach (var d in GUI.drawn)
                Console.WriteLine("gui " + d.kind + " " + d.name + (string.IsNullOrEmpty(d.text) ? "" : " \"" + d.text + "\""));
        }

        static string Path(Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;

        static bool Turned(Quaternion a, Quaternion b) => Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w) < 0.99999f;
    }
}
