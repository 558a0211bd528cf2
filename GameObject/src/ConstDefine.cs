using System;

namespace GameObject
{
    /// <summary>
    /// 对象类型
    /// </summary>
    public enum ObjectType
    {
        /// <summary>
        /// Values count up from 0 by position, so inserting a member renumbers the ones after it.
        /// </summary>
        Player = 0,
        Npc,
        PassersNpc,     //路人NPC
        ActorNpc        //演员NPC
    }

    /// <summary>
    /// 移动方向
    /// </summary>
    public enum MoveAngle
    {
        Left = 0,
        Right,
        Front,
        Stop
    }

    /// <summary>
    /// Invalid is 0, so default(MoveStates) is Invalid.
    /// </summary>
    public enum MoveStates
    {
        Invalid = 0,
        Idle,
        Forward,
        Back,
        StrafeLeft,
        StrafeRight,
        StrafeIdle,
        Death,
        Skill,
        Jump,
        Defense,
        Fall,
        Float,
        Dizzy,
        AHKnockBack,//：空中击飞击退状态
        AirBeAttacked,//：空中受击后悬空状态
        GKnockDown,//：倒地动作
        GKnockDownIdle,//：倒地Idle动作
        AKnockDown,//：击倒动作（空中击飞结束落地动作）
        AKnockBack,//：击退动作（地面击退动作）
        WallBounce,//：撞墙反弹
        GKnockBack,//：受击击退
        GWallBounce,//：受击撞墙反弹
        BeAttacked,//：受击延迟状态
        Attack,//：攻击状态
        Ground,//：在地面上受击后的状态，如被击倒
    }

    /// <summary>
    /// 玩家控制状态(射门和击飞使用)
    /// </summary>
    public enum ControlStateTypes
    {
        Launch = 0,//射门
        GKnockBack,//击退
        AKnockBack,//击退
        KnockDown,//击倒
        Float,//上浮
    }
    
    /// <summary>
    /// NPC类型(数据库ACTOR.XML中使用)
    /// </summary>
    public enum NpcType
    {
        /// <summary>
        /// BuildNpc builds NPC names from these member names.
        /// </summary>
        Host = 0,       //屋会主
        Concubine,      //玉楼
        Elder,          //年长猎户
        Peep,           //猎户
        Younger,        //年幼猎人
        Housekeeper,    //管家
        Retinue,        //随从
        Slaves,         //跟班
        Handyman        //杂役
    }

    /// <summary>
    /// 目标对象的相对关系
    /// </summary>
    public enum ForceRelations
    {
        Unrelated = 0,  // 无关
        U4,             // 沉悬甲组
        U3,             // 銙带组
        U2,             // 鞊鞢组
        U1,             // 鞈鞍组
        Neutral,        // 中立
        D1,             // 泲澌组
        D2,             // 芦旗组
        D3,             // 銉组
        D4              // 銮组
    }

    /// <summary>
    /// 角色战斗状态
    /// </summary>
    public enum FightingState
    {
        /// <summary>
        /// Fighting is 0, so default(FightingState) is Fighting, not Normal.
        /// </summary>
        Fighting = 0,   // 战斗状态
        Normal
    }

    /// <summary>
    /// 防御状态
    /// </summary>
    public enum DefenceStates
    {
        /// <summary>
        /// DS_None is 0 and is the default value of the enum.
        /// </summary>
        DS_None = 0,    // 无
        DS_Normal,      // 普通
        DS_Block,       // 格挡
        DS_Parry,       // 弹挡
        DS_Perfect_Parry,   // 完美弹挡
        DS_BeUnloaded,      // 被卸下武器
        DS_BeExecuted,      // 被处决
        DS_BlockIdle,       // 格挡待机
    }

    /// <summary>
    /// 攻击击中类型
    /// </summary>
    public enum HitTypes
    {
        Light = 0,      // 轻击
        Heavy,          // 重击
        Break      // 破击
    }
    
    /// <summary>
    /// 广播方式
    /// </summary>
    public enum BroadcastType
    {
        Normal = 0,     // 普通广播, 无需额外条件
        Frame,          // 按帧广播
        Time,           // 按时间广播
        Clear           // 清除广播队列
    }

    /// <summary>
    /// 状态机消息请求有效时间点
    /// </summary>
    public enum StateMachineRequestValidTime
    {
        Normal = 0,  // 收到请求后立刻执行
        Frame,      // 收到请求后的下一帧执行
        Time,       // 收到请求后，指定时间间隔后执行，需要时间间隔参数
    }

    /// <summary>
    /// 移动表现状态（AI）
    /// </summary>
    public enum PatrolState
    {
        Found = 0,      // 发现目标
        Alert,          // 警戒某处
        Aware,          // 察觉某处
        Patrol,         // 默认巡逻
        Detach,         // 从营地点出发
        Stand           // 30s内玩家未接近，移动转为静止
    }

    /// <summary>
    /// 事件类型(AI策略)
    /// </summary>
    public enum PlanEventType
    {
        None = 0,       // 无
        BeHit,          // 受击      50期望
        Block,          // 格挡      50期望
        Parry,          // 弹挡      50期望
        PerfectParry,   // 完美弹挡  50期望
        Attack,         // 进攻      100期望
        Dodge,          // 闪避      40期望 
        Time            // 时间      需要从头开始
    }

    /// <summary>
    /// 目标的朝向
    /// </summary>
    public enum LookAtType
    {
        Off = 0,        // 不对准目标
        Object,         // 对准指定NPC
        Position,       // 对准指定位置(无需使用)
        Direction       // 指定对象的位置朝向
    }

    /// <summary>
    /// 播放音效类型
    /// </summary>
    public enum PlaySoundType
    {
        BG_MUSIC = 0,
        UI_SOUND,
        UI_ERROR_SOUND,
        SCENE_SOUND,
        CHARACTER_SOUND,    //角色技能音效
        CHARACTER_SPEAK,
        FRESHER_TIP,
        SYSTEM_TIP,
        TREATYANI_SOUND,
        WARNING_SOUND,      // 战报
        /// <summary>
        /// Explicitly 10, which equals the count of the members above (0 to 9). A new sound type
        /// must go above it, and this value must be raised by hand.
        /// </summary>
        _PLAYSOUNDTYPE_MAX_ = 10
    }

    /// <summary>
    /// Values are explicit IDs with gaps, not positions. Casting an unlisted number gives an
    /// unnamed value.
    /// </summary>
    public enum SceneID
    {
        testScene1 = 1,
        ChangAn = 2,
        testScene4 = 4,
        testScene5 = 5,
        testScene6 = 6,
        testScene8 = 8,
    }

    /// <summary>
    /// 地形状态
    /// </summary>
    public enum TerrainState
    {
        OnLand = 0,     // 在地面上
        OnGrass,        // 在草地上
        /// <summary>
        /// Implicitly 2, the number of states above. It stays correct only while new states are
        /// inserted before it.
        /// </summary>
        _TerrainState_Max
    }

    /// <summary>
    /// 任务类型(采集物使用)
    /// </summary>
    public enum MissionType
    {
        none = 0,       // 无任务
        Mainline,       // 主线任务
        Extension       // 支线任务
    }

    /// <summary>
    /// 任务目标类型(采集物使用)
    /// </summary>
    public enum MissionTargetType
    {
        none = 0,       // 无目标
        Talk,           // 对话
        Kill,           // 击杀
        Item            // 拾取物品
    }

    public enum MissionAddReturn
    {
        /// <summary>
        /// Unknown is 0, so an unset result reads as the error case.
        /// </summary>
        Unknown,        // 异常
        Completed,      // 任务已完成
        Already,        // 任务已接
        Unqualified,    // 不满足条件
        Success,        // 成功
    }

    public enum ItemAddReturn
    {
        /// <summary>
        /// Unknown is 0, so an unset result reads as the error case.
        /// </summary>
        Unknown,        // 异常
        Max,            // 道具已满
        Addition,       // 用叠加的方式
        Success         // 成功
    }

    public enum DramaActorStaticType
    {
        Idle,           // 站立
        SitIdle,        // 坐
        BowlIdle,       // 端碗
        Error,          // 错误
        LoopMove,       // 循环移动
        /// <summary>
        /// Only None is explicit. The others are 0 to 4 by position, so inserting before LoopMove
        /// renumbers it. Drama compares against None to skip the static-state match.
        /// </summary>
        None = -1,      // 无
    }

    /// <summary>
    /// 障碍物段
    /// </summary>
    public struct ObstacleOutlineSegment
    {
        public Mathematics.Vector3 point1;
        public Mathematics.Vector3 point2;
        public Mathematics.Vector3 normal;     // 外法向量

        //以下都是优化算法需要
        public float cosSegmentAngle;          // 线段与X-Z平面的夹角的余弦值
        public float cosNormalAngle;            // 法向量与地面的夹角余弦值

        public float distance1;                 // 法向量长度+点1的长度
        public float distance2;                 // 法向量长度+点2的长度
    }

    /// <summary>
    /// Nothing is 0 and is ActorNpc's default. Drama logs Job as an int, so reordering changes
    /// logged numbers.
    /// </summary>
    public enum JobType
    {
        Nothing = 0,
        Guard,
        Beggar,
        Officer,
        Vegetable,
        Leasing,
        Meat,
        Tea,
        Stationery,
        CandiedFruit,
        Grocery,
        Pharmacy,
        Cloth,
        SesameCake,
        Bun,
        Battercake,
        DimSum,
        Passer,
        Nurd,
        Housewife,
        Folks,
        PasserS1,
        PasserS2,
        PasserS3,
        PasserS4
    }

    /// <summary>
    /// 人物朝向
    /// </summary>
    public enum DramaLookAtType
    {
        Off = 0, // 人物待机（也可以默认看向前）
        LookAtPosition, // 看向固定Point指定的位置
        LookAtDirection, //  看向指定的方向
        LookAtActor, //  看向Actor模型（只平面旋转）
        LookAtPlayer, // 看向当前剧情Host
        LookAtPoint, // 看向一个具体的Point物体
    }

    /// <summary>
    /// 旋转（用于StroyActorTurnTo行为动作）
    /// </summary>
    public enum DramaTurnToType
    {   
        TurnToPosition = 0, // 转向point上的坐标（绕发生目标左右哪侧旋转，可能会看不到point坐标，低）
        TurnToDirection, // 转向point朝向（转向角度无范围限制，低）
        TurnToActor, // 转向到另一个Actor（只绕 Y轴旋转，高频）
        TurnToPlayer, // 转向剧情的Host （只绕 Y轴旋转，较高频）
        TurnToPoint, // 转向具体的Point物体（ 考虑绕全局坐标某点旋转 ，较高频）
    }

    /// <summary>
    /// 移动朝向（用于StroyActorMoveTo行为动作）
    /// </summary>
    public enum DramaMoveType
    {
        MoveToPoint = 0, // 移动到point指定的位置
        MoveToPosition, // 移动到指定的坐标(三维点)
        MoveToActor, // 移动到指定名字人物的位置
        MoveToPlayer, // 移动剧情的Host
    }

    /// <summary>
    /// 轻功状态结束标记
    /// </summary>
    public enum ActiveState
    {
        /// <summary>
        /// The only member. Its value is -1 so it cannot collide with zero-based states.
        /// </summary>
        END = -1,
    }

    /// <summary>
    /// 技能环（与SkillType一一对应，HighRing为环的个数）
    /// </summary>
    public enum RingTypes
    {
        /// <summary>
        /// Follows SkillType.CloseSkill, so reordering SkillType changes this value.
        /// </summary>
        HighRing = SkillType.CloseSkill + 1,
    }

    /// <summary>
    /// 输出级别
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// Tracks Script.ScriptOutputType.General rather than holding its own number.
        /// </summary>
        RELEASE = Script.ScriptOutputType.General,
    }
}
