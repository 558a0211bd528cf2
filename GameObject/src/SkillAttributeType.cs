/*
 * Pairs a target, self or destination, with rollback or no rollback, giving four values numbered 0
 * to 3.
 */
namespace GameObject
{
    /// <summary>
    /// 技能执行是否需要开启霸体和无敌状态
    /// </summary>
    public enum SkillAttributeType
    {
        ToSelfAndRollback = 0,
        ToSelfAndNotRollback,
        ToDestAndRollback,
        ToDestAndNotRollback,
    };
}
