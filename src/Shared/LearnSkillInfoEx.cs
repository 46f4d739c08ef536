namespace Shared
{
    /// <summary>
    /// A learned skill with the skill ID it had when the skill tree was last reset, so virtual
    /// learning can be undone.
    /// </summary>
    public class LearnSkillInfoEx : LearnSkillInfo
    {
        public int       orgSkillTID;
    }
}
