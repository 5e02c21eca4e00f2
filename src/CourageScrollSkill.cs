/// <summary>
/// Empty concrete skill class whose settings and logic come from CourageScrollSkillBase.
/// </summary>
public class CourageScrollSkill : CourageScrollSkillBase
{
}
