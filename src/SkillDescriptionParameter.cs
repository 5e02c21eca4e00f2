/*
 * Describes one labelled line of a skill description, with a value, a colour category and a hide
 * flag. color_prefix looks up the colour tag for the category through the static table.
 */
using System.Collections.Generic;

public class SkillDescriptionParameter
{
    public enum ParameterType
    {
        Netural,
        Positive,
        Negative
    }

    /// <summary>
    /// Bracketed hex colour tags put before the text: white for neutral, green for positive and red
    /// for negative.
    /// </summary>
    public static Dictionary<SkillDescriptionParameter.ParameterType, string> parameter_color = new Dictionary<SkillDescriptionParameter.ParameterType, string> {
        {
            ParameterType.Netural, "[FFFFFF]"
        },
        {
            ParameterType.Positive, "[48FF00]"
        },
        {
            ParameterType.Negative, "[FF0000]"
        }
    };

    public SkillDescriptionParameter(string name, string value, ParameterType type = ParameterType.Netural, bool hide = false)
    {
        this.name = name;
        this.value = value;
        this.type = type;
        this.hide = hide;
    }

    public string name { set; get; }

    public string value { set; get; }

    public ParameterType type { set; get; }

    public bool hide { set; get; }

    /// <summary>
    /// Each of the three enum members has an entry in parameter_color, so any defined type resolves
    /// to a tag.
    /// </summary>
    public string color_prefix { get { return parameter_color[type]; } }
}
