using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Builds the game's scenes in code, in build order (GUI_Controller saves the build index as
    /// progress), with the objects named as the scripts look them up, and the prefabs that they load.
    /// </summary>
    static class Scenes
    {
        static readonly string[] guns = { "M24", "M16", "SCAR-L", "M762", "MK14", "WA2000" };

        internal static void Register()
        {
            Resources.entries["MsgShow_Frame"] = MsgShowFrame();
            Resources.entries["ReturnNewMenu_Frame"] = ReturnNewMenuFrame();
            for (int i = 0; i < 6; i++) Resources.entries["Texture/a" + i] = new Texture { name = "a" + i };
            Engine.scenes.Add(("Newmenu", Newmenu));
            Engine.scenes.Add(("SelectLevel", SelectLevel));
            for (int n = 1; n <= 10; n++)
            {
                int level = n;
                Engine.scenes.Add(("Level" + n, () => Level(level)));
            }
            Engine.scenes.Add(("NewUIPanel", NewUIPanel));
        }

        static GameObject Make(string name, Transform parent = null, bool active = true, string tag = "Untagged")
        {
            var g = new GameObject(name) { tag = tag, active = active };
            g.transform.SetParent(parent);
            return g;
        }

        static GameObject At(GameObject g, float x, float y, float z)
        {
            g.transform.localPosition = new Vector3(x, y, z);
            return g;
        }

        static Text Label(string name, Transform parent, string text = "")
        {
            var t = Make(name, parent).AddComponent<Text>();
            t.text = text;
            return t;
        }

        static Button Tap(string name, Transform parent, params UnityAction[] calls)
        {
            var b = Make(name, parent).AddComponent<Button>();
            foreach (var c in calls) b.onClick.AddListener(c);
            return b;
        }

        static GameObject Prefab(GameObject g)
        {
            Engine.Prefab(g);
            return g;
        }

        // Each scene has its SDKManager and its Canvas.
        static Transform Common(out SDKManager sdk)
        {
            sdk = Make("SDKManager").AddComponent<SDKManager>();
            return Make("Canvas").transform;
        }

        // Styles are named after their field less the word style, textures after their field.
        static void Name(object c)
        {
            foreach (var f in c.GetType().GetFields())
            {
                if (f.FieldType == typeof(GUIStyle)) f.SetValue(c, new GUIStyle { name = Regex.Replace(f.Name, "style$", "", RegexOptions.IgnoreCase) });
                if (f.FieldType == typeof(Texture)) f.SetValue(c, new Texture { name = f.Name });
            }
        }

        static GameObject MsgShowFrame()
        {
            var g = Make("MsgShow_Frame");
            Label("MsgLabel", g.transform);
            return Prefab(g);
        }

        static GameObject ReturnNewMenuFrame()
        {
            var g = Make("ReturnNewMenu_Frame");
            var panel = g.AddComponent<RetrunMainPanel>();
            Label("Tip", g.transform, "Return to the main menu?");
            Tap("OkButton", g.transform, panel.OnReturnPanelOkButton);
            Tap("CloseButton", g.transform, panel.OnCloseSelf);
            return Prefab(g);
        }

        static void Newmenu()
        {
            var canvas = Common(out var sdk);
            var menu = Make("Menu").AddComponent<MenuScript>();
            Label("GoldCountLabel", Make("GoldImage", canvas).transform, "0");
            Tap("StartButton", canvas, menu.OnStartButton);
            Tap("ShopButton", canvas, menu.OnShopButton);
            Tap("SigninButton", canvas, menu.OnSigninButton);
            Tap("MusicButton", canvas, menu.OnMusicButton);
            Tap("FXButton", canvas, menu.OnFXButton);
            menu.adButton = Tap("AdButton", canvas, sdk.OnAdButton).gameObject;
            menu.adButton.AddComponent<AdButtonManager>();
        }

        static void NewUIPanel()
        {
            var canvas = Common(out _);
            var ui = Make("SceneUIControl").AddComponent<SceneUIControl>();
            ui.audioSource = ui.gameObject.AddComponent<AudioSource>();
            ui.guns = Make("Guns");
            var strip = Make("GunStrip", ui.guns.transform);
            for (int i = 0; i < 6; i++) At(Make(guns[i], strip.transform), i, 0, 0).AddComponent<GunRotate>().speed = 1;

            var shop = Make("Shop_Panel", canvas).AddComponent<Shop>();
            var p = shop.transform;
            ui.shop_Panel = shop.gameObject;
            shop.gunS = strip;
            shop.goldCountText = Label("GoldCountText", Make("GoldBgImage", Make("TopUI", p).transform).transform);
            Tap("WeaponButton", p, shop.OnWeapoButton);
            Tap("SkinButton", p, shop.OnSkinButton);
            shop.rightButton = Tap("RightButton", p, shop.OnRightButton);
            shop.leftButton = Tap("LeftButton", p, shop.OnLeftButton);
            shop.buyButton = Tap("BuyButton", p, shop.OnBuyButton).transform;
            shop.usingButton = Tap("UsingButton", p, shop.OnSetUsingUnderWay).transform;
            shop.usingUnderwayButton = Tap("UsingUnderwayButton", p).transform;
            Tap("ReturnButton", p, ui.OnReturnMainSceneButton);
            shop.itemName = Label("ItemName", p);
            shop.price = Label("Price", p);
            shop.Points = Make("Points", p).transform;
            var group = shop.Points.gameObject.AddComponent<ToggleGroup>();
            for (int i = 0; i < 6; i++) Make("Point" + i, shop.Points).AddComponent<Toggle>().group = group;
            shop.Points.GetChild(0).GetComponent<Toggle>().isOn = true;
            shop.weapoS = Make("WeaponPage", p);
            shop.firepower = Label("Firepower", shop.weapoS.transform);
            shop.zoom = Label("Zoom", shop.weapoS.transform);
            shop.stability = Label("Stability", shop.weapoS.transform);
            shop.SkinS = Make("SkinPage", p, false);
            shop.skinItemS = Make("SkinStrip", shop.SkinS.transform);
            for (int i = 0; i < 6; i++) At(Make("Arm" + i, shop.skinItemS.transform), 1320 * i, 0, 0);
            shop.handStability = Label("HandStability", shop.SkinS.transform);

            var signin = Make("SigninPanel", canvas).AddComponent<Singin>();
            var s = signin.transform;
            ui.signin_Panel = signin.gameObject;
            signin.items = Make("Items", s).transform;
            for (int i = 0; i < 7; i++)
            {
                var day = Make("Day" + (i + 1), signin.items).transform;
                Label("CurrentDay_Img", day, "today").gameObject.active = false;
                Label("PaymentInKind_Img", day, "claimed").gameObject.active = false;
                Label("price_Label", day, "+" + 100 * (i + 1));
            }
            signin.goldText = Label("GoldLabel", Make("GoldImg", s).transform);
            signin.signinButton = Tap("SigninButton", s, signin.OnSigninButton);
            signin.doubleSigninButton = Tap("DoubleSigninButton", s, signin.OnDoubleSigninButton);
            Tap("ReturnButton", s, ui.OnReturnMainSceneButton);
        }

        static GameObject Point(string name, float x, float y, float z, string tag = "Untagged") => At(Make(name, tag: tag), x, y, z);

        static GameObject Preview(string name, Type kind = null)
        {
            var g = Make(name);
            g.AddComponent<Animation>();
            g.AddComponent<AudioSource>();
            if (kind != null) g.AddComponent(kind);
            return Prefab(g);
        }

        // The black dragons' two routes round a ring, tagged "2" to "7" and "8" to "13", and the fire
        // that they breathe, which flyingdragon1level finds by tag.
        static (ParticleSystem, ParticleSystem, ParticleSystem, ParticleSystem) FlyingRoute()
        {
            for (int i = 2; i <= 13; i++)
            {
                double a = (i % 6) * Math.PI / 3;
                Point("FlyPoint" + i, 40 * (float)Math.Cos(a), 20, 60 + 40 * (float)Math.Sin(a), i.ToString());
            }
            return (Point("GroundFire", 0, 0, 60, "groundfire").AddComponent<ParticleSystem>(),
                Point("LandPredatorFire", 0, 20, 60, "landpredatorfire").AddComponent<ParticleSystem>(),
                Point("GroundFire1", 0, 0, 60, "groundfire1").AddComponent<ParticleSystem>(),
                Point("LandPredatorFire1", 0, 20, 60, "landpredatorfire1").AddComponent<ParticleSystem>());
        }

        static void SelectLevel()
        {
            Common(out _);
            var s = At(Make("Main Camera", tag: "MainCamera"), 0, 5, -20).AddComponent<SelectLevelScript>();
            s.gameObject.AddComponent<AudioSource>();
            Name(s);
            s.levelno = Enumerable.Range(1, 10).Select(i => new Texture { name = i.ToString() }).ToArray();
            s.cloudysky = new Material { name = "cloudysky" };
            s.redsky = new Material { name = "redsky" };
            s.camerapoint1 = Point("CameraPoint1", 0, 5, -20).transform;
            s.camerapoint2 = Point("CameraPoint2", 20, 5, -20).transform;
            s.camerapoint3 = Point("CameraPoint3", 0, 10, -40).transform;
            s.camerapoint4 = Point("CameraPoint4", -20, 5, -20).transform;
            s.camerapoint5 = Point("CameraPoint5", 0, 30, -30).transform;
            s.waypoints = Enumerable.Range(0, 15).Select(i => Point("Waypoint" + i, 10 * i - 70, 0, 30).transform).ToArray();
            (s.Spitfireground, s.Spitfire, s.Spitfireground1, s.Spitfire1) = FlyingRoute();
            for (int i = 1; i <= 3; i++) Point("ChaosPoint" + i, 10 * i - 20, 0, 40 - 5 * i, "chaos" + i);
            s.idle1 = Preview("Predator");
            s.attackdragon1 = Preview("Predator");
            s.attackdragon2 = Preview("AttackPredator");
            s.flyingdragon1 = Preview("BlackDragon", typeof(flyingdragon1level));
            s.flyingdragon2 = Preview("BlackDragon2", typeof(flyingdragon1level));
            s.groundbug1 = Preview("GroundBug");
            s.chaosdragon1 = Preview("ChaosDragon", typeof(chaosdragonlevelselect));
            s.chaosdragon2 = Preview("ChaosDragon2", typeof(chaosdragonlevelselect));
        }

        static (string name, Type kind)[] Bugs(string prefix, params int[] numbers) =>
            numbers.Select(n => (prefix + n, typeof(GroundDragonIdle1))).ToArray();

        // The dragons that GUI_Controller.pap names for each level.
        static readonly (string name, Type kind)[][] dragons =
        {
            new[] { ("blackDragon 1", typeof(FlyingDragonAttack1)) },
            new[] { ("blackDragon 1", typeof(FlyingDragonAttack1)) },
            new[] { ("predator2", typeof(PredatorEnemy2)), ("predator1", typeof(PredatorEnemy1Attack)) },
            new[] { ("blackDragon", typeof(FlyingDragonAttack1)), ("GroundBug1", typeof(GroundDragonIdle1)) },
            new[] { ("predator2", typeof(PredatorFighting2)), ("predator1", typeof(PredatorFighting1)) },
            new[] { ("blackDragon 1", typeof(FlyingDragonAttack1)), ("blackDragon2", typeof(FlyingDragonAttack2)) },
            Bugs("DragonBug", 1, 2, 3, 4, 5),
            Bugs("DragonBug", 1, 2, 3, 4, 5, 6, 7),
            Bugs("GroundBug", 1, 3, 4, 5).Append(("chaosDragon", typeof(ChaosDragon1))).ToArray(),
            Bugs("GroundBug", 1, 6, 4).Append(("chaosDragon2", typeof(ChaosDragon2))).Append(("chaosDragon", typeof(ChaosDragon1))).ToArray(),
        };

        static void Level(int n)
        {
            var canvas = Common(out _);
            var gui = Make("GUI").AddComponent<GUI_Controller>();
            gui.gameObject.AddComponent<AudioSource>();
            gui.gameObject.AddComponent<GUI_Score>();
            Name(gui);
            gui.hint = "Hunt every dragon of the level";
            gui.headhint = "A head shot does twice the damage";
            gui.torrenix = Tap("torrenix", canvas, gui.pap).gameObject;
            gui.pausegame = Make("pausegame", canvas, false);
            Tap("ResumeButton", gui.pausegame.transform, gui.resme, gui.pause_game);
            Tap("RetryButton", gui.pausegame.transform, gui.retrygame);
            Tap("HomeButton", gui.pausegame.transform, gui.homegame);

            var player = Make("Player", tag: "Player").transform;
            var bullet = Prefab(Make("Bullet", tag: "Bullet"));
            bullet.AddComponent<BulletHit>();
            player.gameObject.AddComponent<FPSInputController>().bullet = bullet;
            player.gameObject.AddComponent<PlayerHealth>();

            var admob = Make("Admob").AddComponent<admobdemo>();
            admob.box001 = Make(guns[0]).transform;
            admob.box001.gameObject.AddComponent<Animation>();
            admob.newBos001 = Make("Weapons").transform;
            foreach (var gun in guns.Skip(1)) Make(gun, admob.newBos001, false).AddComponent<Animation>();
            admob.hand = Make("Hand", admob.box001).AddComponent<SkinnedMeshRenderer>().transform;
            admob.newHand = Make("NewHand", admob.newBos001).AddComponent<SkinnedMeshRenderer>().transform;
            Make("Terrain").AddComponent<Terrain>();

            var list = dragons[n - 1];
            if (list.Any(d => typeof(flyingdragon1level).IsAssignableFrom(d.kind))) FlyingRoute();
            Make("DragonCounter").AddComponent<DragonCounter>().totaldragon = list.Length;
            for (int i = 0; i < list.Length; i++) Dragon(list[i].name, list[i].kind, new Vector3(15 * i - 7.5f * (list.Length - 1), 0, 40), player);
        }

        // A dragon with its body and head; a predator is tagged with its name and patrols four points.
        static void Dragon(string name, Type kind, Vector3 at, Transform player)
        {
            var d = Make(name, tag: name.StartsWith("predator") ? name : "Untagged");
            d.transform.position = at;
            d.AddComponent<Animation>();
            d.AddComponent<AudioSource>();
            var c = d.AddComponent(kind);
            Name(c);
            Make("body", d.transform).AddComponent<Hit_Body>();
            Make("head", d.transform).AddComponent<Hit_Head>();
            if (c is GroundDragonIdle1 g) { g.myTransform = d.transform; g.player = player; }
            if (c is PredatorEnemy1 p)
            {
                p.myTransform = d.transform;
                (p.starttarget, p.target2, p.target3, p.target4) = Patrol(name, at);
            }
            if (c is PredatorEnemy1Attack a)
            {
                a.myTransform = d.transform;
                a.player = player;
                a.Spitfire = Make("Spitfire", d.transform).AddComponent<ParticleSystem>();
                (a.starttarget, a.target2, a.target3, a.target4) = Patrol(name, at);
            }
        }

        // Four patrol points: the predator's own place, then round a square of 20 units.
        static (Transform, Transform, Transform, Transform) Patrol(string name, Vector3 at) =>
            (Point(name + " point1", at.x, 0, at.z).transform, Point(name + " point2", at.x + 20, 0, at.z).transform,
             Point(name + " point3", at.x + 20, 0, at.z + 20).transform, Point(name + " point4", at.x, 0, at.z + 20).transform);
    }
}
