// The host's scenes: the preloader scene's start objects (what its scene file holds), the first scene of a start,
// and Application.LoadLevel's scene building (EngineLoop.SceneLoader).
using System;
using UnityEngine;

namespace Host
{
    public static class PreloaderScene
    {
        static PrealoderGUI gui;

        /// <summary>The game's start: on a device (GAME_SOCIAL_NETWORK=mobile) the preloader scene, else the main scene.</summary>
        public static GameObject Start()
        {
            gui = null;
            EngineLoop.SceneLoader = level =>
            {
                // The preloader's last frame (its progress) before the load, as the player saw it.
                if (!(gui is null)) Console.WriteLine("[scene] preloader: " + gui.progress_label.text);
                gui = null;
                Console.WriteLine("[scene] " + level);
                if (level == "preloader") Build(); else MainScene.Build();
            };
            return Config.is_mobile ? Build() : MainScene.Build();
        }

        /// <summary>The preloader's screen (PrealoderGUI) and its controller with its request queue, activated as at a scene load.</summary>
        public static GameObject Build()
        {
            var screen = Placeholders.Make("PreloaderGUI", "PrealoderGUI");
            gui = screen.GetComponent<PrealoderGUI>();
            var preloader = new GameObject("Preloader");
            preloader.SetActive(false);
            preloader.AddComponent<PreloaderRequestQueue>();
            preloader.AddComponent<PreloaderController>();
            screen.SetActive(true);
            preloader.SetActive(true);
            return preloader;
        }
    }
}
