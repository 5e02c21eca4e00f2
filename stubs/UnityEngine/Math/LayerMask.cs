// Stand-in for UnityEngine.LayerMask (layer bit masks and the project's layer names): the Unity engine can't be had here.
namespace UnityEngine
{
    public struct LayerMask
    {
        // Unity's built-in layers plus "3DGUI" (Gui3DManager); the game sets layers 8 (Config.FIELD_LAYER),
        // 9/10 (Config.PLAYER_LAYERS) and 11 by number only, so those stay unnamed.
        static readonly string[] s_names = new string[32];
        static LayerMask()
        {
            s_names[0] = "Default"; s_names[1] = "TransparentFX"; s_names[2] = "Ignore Raycast"; s_names[4] = "Water"; s_names[5] = "UI";
            s_names[12] = "3DGUI";
        }

        int m_Mask;

        public int value { get { return m_Mask; } set { m_Mask = value; } }

        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }

        public static string LayerToName(int layer) { return layer >= 0 && layer < 32 ? (s_names[layer] ?? "") : ""; }
        public static int NameToLayer(string layerName)
        {
            for (int i = 0; i < 32; i++) if (s_names[i] != null && s_names[i] == layerName) return i;
            return -1;
        }
        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames) { int l = NameToLayer(n); if (l >= 0) mask |= 1 << l; }
            return mask;
        }
    }
}
