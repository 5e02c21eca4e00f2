// Scene objects whose serialized contents live in the (missing) scene file: made from blank placeholder prefabs,
// so the component's serialized fields are filled with blank placeholder children, as the engine stand-in does for prefabs.
using System;
using UnityEngine;

namespace Host
{
    public static class Placeholders
    {
        /// <summary>An inactive placeholder object named <paramref name="name"/> carrying the game component <paramref name="component"/>.</summary>
        public static GameObject Make(string name, string component)
        {
            var go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Scene/" + name));
            go.name = name;
            go.SetActive(false);
            go.GetComponent(AppDomain.CurrentDomain.Load("Game").GetType(component, true));
            return go;
        }
    }
}
