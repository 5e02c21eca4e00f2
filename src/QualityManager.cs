/*
 * Keeps the graphics quality as one of three levels (0 to 2), maps each level to a global shader
 * LOD cap, and turns shadows off on every Light under the "engine" object whenever a level is
 * assigned. Callers pick a level by its localized label. set_quality matches the label, pushes the
 * level to Unity's QualitySettings and then raises quality_changed. set_next_quality steps through
 * the three levels.
 */
using UnityEngine;
using System.Collections.Generic;
public class QualityManager
{
    public const int QUALITY_FAST = 0;
    public const int QUALITY_MEDUIM = 1;
    public const int QUALITY_BEST = 2;
    /// <summary>
    /// Alias: the low level is the same level as fast.
    /// </summary>
    public const int QUALITY_LOW = QUALITY_FAST;
    /// <summary>
    /// Backing field. Write it through current_quality so the LOD and shadow side effects run.
    /// </summary>
    static int _current_quality;

    static public void reset()
    {
        // Assigning through the property applies the LOD cap and the shadow change, but it does
        // not raise quality_changed.
        current_quality = QualitySettings.GetQualityLevel();
    }

    static public List<string> items()
    {
        // Labels are listed in level order, so an index into this list equals the level number.
        // current_quality_label relies on this.
        return new List<string>{
				LanguageManager.get_key("settings_graphics_fast"),
				LanguageManager.get_key("settings_graphics_medium"),
				LanguageManager.get_key("settings_graphics_best"),
			};
    }

    static public int current_quality { get{ return _current_quality; } set {
			_current_quality = value;
			// A value outside 0 to 2 leaves Shader.globalMaximumLOD as it was, but the shadow step
			// below still runs.
			switch(_current_quality)
			{
				case 0:
				Shader.globalMaximumLOD = 200;
				break;
				
				case 1:
				Shader.globalMaximumLOD = 400;
				break;
				
				case 2:
				Shader.globalMaximumLOD = 600;
				break;
			}
			// Shadows are set to None at every level, best included.
			Light[] lights = GameObject.Find("engine").GetComponentsInChildren<Light>();
            for (int i = 0; i < lights.Length; i++)
                lights[i].shadows = LightShadows.None;
		}}
    static public string get_current_quality_name()
    {
        switch (current_quality)
        {
            case QualityManager.QUALITY_FAST: return LanguageManager.get_key("settings_graphics_fast");
            case QualityManager.QUALITY_MEDUIM: return LanguageManager.get_key("settings_graphics_medium");
            case QualityManager.QUALITY_BEST: return LanguageManager.get_key("settings_graphics_best");
        }
        // Reached for any stored level outside 0 to 2.
        return "unknown";
    }
    static public string current_quality_label { get { return items()[current_quality]; } }

    static public SimpleDelegate quality_changed;
    /// <summary>
    /// Any label that matches neither the fast nor the medium text selects best. The handler is
    /// invoked only after both the stored level and Unity's level are updated.
    /// </summary>
    static public void set_quality(string level)
    {
        if (level == LanguageManager.get_key("settings_graphics_fast"))
        {
            current_quality = QualityManager.QUALITY_FAST;
            QualitySettings.SetQualityLevel(QualityManager.QUALITY_FAST, true);
        }
        else if (level == LanguageManager.get_key("settings_graphics_medium"))
        {
            current_quality = QualityManager.QUALITY_MEDUIM;
            QualitySettings.SetQualityLevel(QualityManager.QUALITY_MEDUIM, true);
        }
        else
        {
            current_quality = QualityManager.QUALITY_BEST;
            QualitySettings.SetQualityLevel(QualityManager.QUALITY_BEST, true);
        }
        if (quality_changed != null)
            quality_changed.Invoke();
    }
    /// <summary>
    /// Cycles fast, medium, best and back to fast by handing the next label to set_quality. For a
    /// level outside 0 to 2, no label is picked and nothing changes.
    /// </summary>
    static public void set_next_quality()
    {
        string q = string.Empty;

        switch (current_quality)
        {
            case QualityManager.QUALITY_FAST: q = LanguageManager.get_key("settings_graphics_medium"); break;
            case QualityManager.QUALITY_MEDUIM: q = LanguageManager.get_key("settings_graphics_best"); break;
            case QualityManager.QUALITY_BEST: q = LanguageManager.get_key("settings_graphics_fast"); break;
        }

        if (q != string.Empty)
            set_quality(q);
    }
}
