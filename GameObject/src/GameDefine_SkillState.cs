namespace GameObject
{
    // e: 触发时技能状态
    public enum SkillTriggerState
    {
        eSTS_Enter = 0,
        eSTS_Execute,
        eSTS_Leave,
    }

    // e: 触发器类型
    public enum SkillTriggerType
    {
        /// <summary>
        /// Values start at 1, so a zero default matches no trigger type.
        /// </summary>
        eSTT_CastSkillNotify    =   1,      // e: 施放释放技能事通知， p1：技能ID
        eSTT_Execute            =   2,      // e: 执行碰撞造成伤害和触发后续技能
        eSTT_GodProof = 3,      //霸体
        eSTT_FastDodge = 4      //快速闪避
    }
}
