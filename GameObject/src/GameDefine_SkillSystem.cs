namespace GameObject
{
    // e: 技能类型
    public enum SkillType
    {
        LongRangeSkill = 0, //远程技能
        OutSideSkill,   //侧面技能 热武器 袖剑
        InSideSkill,    //正面技能 蓝武器  投掷
        CloseSkill,     //近战武器  红武器 棍
    };

    /// <summary>
    /// 技能当前考虑是否能施放
    /// </summary>
    public enum SkillCanCast
    {
        /// <summary>
        /// Unknown is 0, so an unset result reads as the error case.
        /// </summary>
        Unknown = 0,    // 异常
        NotHave,        // 技能不存在
        CanNotCast,     // 不能施放
        CanCast,        // 可以施放
    }

    /// <summary>
    /// Implicit values run 0 to 3; Unknown is 0 and is the default.
    /// </summary>
    public enum SkillAddReturn
    {
        Unknown,        // 异常
        Already,        // 技能已学会
        Unqualified,    // 不满足条件
        Success,        // 成功
    }
}
