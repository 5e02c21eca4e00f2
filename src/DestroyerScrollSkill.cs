/// <summary>
/// Empty concrete skill class inheriting all its behaviour from DestroyerScrollSkillBase.
/// </summary>
public class DestroyerScrollSkill : DestroyerScrollSkillBase
{
}
