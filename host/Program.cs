// The host: does the engine's part of a Unity player for the game in src/. It builds the main scene's start
// objects (what the scene file holds), runs the frame loop of the engine stand-in, and is the player's
// screen and hands: it reads actions from standard input or from a script file named on the command line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
            // The signed-in player of this machine, as a web page's flashvars would hand it to NoNetwork.
            Config.viewer_id = Environment.GetEnvironmentVariable("GAME_USER_ID") ?? Environment.UserName;
            Page.Open(Environment.GetEnvironmentVariable("GAME_SOCIAL_NETWORK"), Config.viewer_id);   // a web build's page (vk, ok, iframe)
            var player = new Player(PreloaderScene.Start());
            player.Wait(1f);
            string line;
            while (!EngineLoop.QuitRequested && (line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                Console.WriteLine("> " + line);
                try { if (!player.Run(line)) break; }
                catch (Exception e) { Console.WriteLine("! " + e.Message); }
            }
            if (!EngineLoop.QuitRequested) EngineLoop.Quit();
            for (int i = 0; i < 250 && WWW.InFlight > 0; i++) Thread.Sleep(20);   // the game's exit request, with its batched commands, goes out
            return 0;
        }
    }

    /// <summary>The main scene's start objects, as the scene file would hold them (architecture: "Scene wiring").</summary>
    public static class MainScene
    {
        static readonly System.Reflection.Assembly game = AppDomain.CurrentDomain.Load("Game");

        static Type T(string name)
        {
            return game.GetType(name) ?? typeof(GameObject).Assembly.GetType(name) ?? throw new Exception("no type " + name);
        }

        static GameObject Make(string name, GameObject parent, params string[] components)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            if (parent != null) go.transform.parent = parent.transform;
            foreach (var c in components) go.AddComponent(T(c));
            return go;
        }

        static void Set(GameObject go, string component, string field, object value)
        {
            var c = go.GetComponent(T(component));
            var f = c.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            f.SetValue(c, value);
        }

        static GameObject Field(GameObject go, string field)
        {
            var c = go.GetComponent(T("GuiManager"));
            var v = c.GetType().GetField(field).GetValue(c);
            return v as GameObject ?? ((Component)v).gameObject;
        }

        /// <summary>Builds the scene inactive, wires it, then activates it so Awake/OnEnable/Start run as at a scene load.</summary>
        public static GameObject Build()
        {
            var roots = new List<GameObject>();
            var engine = Make("engine", null, "UnityEngine.Light");
            roots.Add(engine);
            var cam = Make("Main Camera", null, "UnityEngine.Camera", "CameraController");
            cam.tag = "MainCamera";
            cam.transform.position = new Vector3(0, 120, -120);
            cam.transform.rotation = Quaternion.Euler(45, 0, 0);
            roots.Add(cam);
            roots.Add(Make("temp", null));
            roots.Add(Make("objects", null));
            var astar = Make("AstarPath", null, "AstarPath");
            astar.GetComponent<AstarPath>().astarData.graphs = new Pathfinding.NavGraph[] {
                new Pathfinding.GridGraph { name = "wallbrakers_grid" }, new Pathfinding.GridGraph { name = "builds_walls" },
                new Pathfinding.GridGraph { name = "walls" } };
            roots.Add(astar);
            var field = Make("Field", null, "UnityEngine.BoxCollider", "Field");
            field.layer = Config.FIELD_LAYER;
            field.GetComponent<BoxCollider>().size = new Vector3(1, 0, 1);   // a flat plane: Field scales it over the field
            roots.Add(field);
            Set(field, "Field", "highlight_cell", Make("highlight_cell", null, "HighlightCell").GetComponent(T("HighlightCell")));   // the scene's build-spot marker, hidden until the tutorial shows it
            var cameras = Make("CameraManager", null, "CameraManager");
            var controllers = Array.CreateInstance(T("CameraController"), 5);   // the scene's five camera rigs; the manager shows one at a time
            for (int i = 0; i < 5; i++)
            {
                var rig = i == 0 ? cam : Make("Camera " + (i + 1), null, "UnityEngine.Camera", "CameraController");
                rig.tag = "MainCamera";
                rig.transform.position = cam.transform.position;
                Set(rig, "CameraController", "camera_name", "camera " + (i + 1));
                controllers.SetValue(rig.GetComponent(T("CameraController")), i);
            }
            Set(cameras, "CameraManager", "cameras", controllers);
            roots.Add(cameras);
            roots.Add(Make("WallManager", null, "UnityEngine.MeshFilter", "WallManager"));
            roots.Add(Make("BuildingShadowManager", null, "UnityEngine.MeshFilter", "UnityEngine.MeshRenderer", "BuildingShadowManager"));
            roots.Add(Make("BuildingSubstrateManager", null, "UnityEngine.MeshFilter", "UnityEngine.MeshRenderer", "BuildingSubstrateManager"));
            var gui3d_cam = Make("Gui3DCamera", null, "UnityEngine.Camera", "OffCenterCamera");
            roots.Add(gui3d_cam);
            var gui3d = Make("Gui3DManager", null, "Gui3DManager");
            Set(gui3d, "Gui3DManager", "gui_camera", gui3d_cam.GetComponent<Camera>());
            roots.Add(gui3d);
            roots.Add(Make("ImageLoadManager", null, "ImageLoadManager"));
            roots.Add(Make("SafeZoneManager", null, "SafeZoneManager"));
            // The UI root and its panels come from the (missing) scene's serialized objects: blank placeholders.
            roots.Add(Placeholders.Make("Tooltip", "Tooltip"));
            var gui = Placeholders.Make("UI Root", "GuiManager");
            // As saved in the scene: the deploy panels sit in their container, and what the builder mode hides is inactive.
            var deploy_units = Field(gui, "deploy_units_panel");   // the scene's deploy strip is a DeployUnitsPanel
            UnityEngine.Object.DestroyImmediate(deploy_units.GetComponent(T("AttackUnitsPanel")));
            Set(gui, "GuiManager", "deploy_units_panel", deploy_units.AddComponent(T("DeployUnitsPanel")));
            var deploy = Field(gui, "deploy_conteiner");
            Field(gui, "deploy_units_panel").transform.parent = deploy.transform;
            Field(gui, "deploy_right_panel").transform.parent = deploy.transform;
            foreach (var hidden in new[] { "attack_rb_panel", "attack_units_panel", "attack_top_panel", "attack_player_panel",
                                           "attack_bottom_panel", "deploy_conteiner", "replay_panel", "editor_panel" })
                Field(gui, hidden).SetActive(false);
            roots.Add(gui);
            var ui_camera = Field(gui, "ui_camera");
            if (ui_camera.GetComponents<Camera>().Length == 0) ui_camera.AddComponent<Camera>();
            var popup = Placeholders.Make("UserPopup", "UserPopup");   // active in the scene: its Start registers and hides it
            popup.transform.parent = gui.transform;
            popup.SetActive(true);
            var load_screen = Placeholders.Make("LoadScreen", "LoadScreen");
            load_screen.transform.parent = gui.transform;
            roots.Add(Make("RequestQueue", null, "RtsRequestQueue"));
            var scene = Make("Scene", null, "Scene");
            Set(scene, "Scene", "load_screen", load_screen.GetComponent(T("LoadScreen")));
            roots.Add(scene);
            foreach (var go in roots) go.SetActive(true);
            return scene;
        }
    }
}
