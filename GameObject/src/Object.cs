/*
 * Models a game-world object whose state mostly lives in script tables. Logic values such as HP,
 * balance and the plan settings come from kvLogic, the transform from kvTransForm and captions
 * from kvCaption, while animation and state-machine requests are written into subtables of
 * kvApplication or kvTable as name, value and trigger keys. Combat enters through ApplySkillHit
 * and ApplySkillDefence: each resolves the attacker and the skill state, exchanges balance, shifts
 * the ten running plan values through PlanValueChangeEvent, and then picks a state-machine request
 * or morpheme message. CheckParryState has to run before ApplySkillDefence, because the defence
 * state it sets decides between block, parry and perfect parry. Ring helpers keep NPCs around this
 * object spaced by bearing and raise left or right events when one of them must spread out.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using GameEvent;

using Script;
using ScriptCommon;
using GameObject.Anchor;

namespace GameObject
{
    /// <summary>
    /// Base Class of all object in game world.
    /// </summary>
    public class Object
    {
        /// <summary>
        /// Root script table. It supplies the name and the csid identifier, and
        /// SendStateMachineRequest reaches the state machine through its application subtable.
        /// </summary>
        public Script.Table kvTable;
        /// <summary>
        /// Application table. Its render, morpheme, stateMachine and animationDriver subtables
        /// carry the hide flag, animation parameters, broadcast messages and state queries.
        /// </summary>
        public Script.Table kvApplication;
        /// <summary>
        /// Transform table holding position and direction. When it is null, Position and Direction
        /// log an error and fall back to defaults.
        /// </summary>
        public Script.Table kvTransForm;
        /// <summary>
        /// Logic table behind nearly every gameplay property: HP, the balance cap, plan settings,
        /// force, job and more. Every accessor checks it for null before reading.
        /// </summary>
        public Script.Table kvLogic;
        /// <summary>
        /// Caption table. Its name and hp subtables hold the overhead text, colour, hide flag and
        /// health-bar fill.
        /// </summary>
        public Script.Table kvCaption;
        /// <summary>
        /// Controller table, read for the OnGround flag, fallVelocity and EnableIK.
        /// </summary>
        public Script.Table kvController;
        /// <summary>
        /// Table used by the StarMan helpers through its animation and playspeed keys. Those
        /// helpers also require IsValid before writing.
        /// </summary>
        public Script.Table kvStarMan;
        /// <summary>
        /// Pick table that stores the pick identifier as a signed 64-bit integer.
        /// </summary>
        public Script.Table kvPick;

        protected ulong lastTargetID = 0;
        /// <summary>
        /// Current target, exposed through TargetID and GetTargetID. DoDeath compares the player's
        /// value of this field with this object's ID to decide whether to release the lock.
        /// </summary>
        protected ulong targetID = 0;
        /// <summary>
        /// Skill being cast. GetCastSkill feeds it to cast notifications and fast-dodge lookups,
        /// and both return early when it is null.
        /// </summary>
        protected Skill castSkill = null;

        // record precast:
        protected SkillState beHitSkillState = null;
        /// <summary>
        /// Attacker of the most recent hit or defended hit. ApplySkillHit and ApplySkillDefence set
        /// it together with beHitSkillState.
        /// </summary>
        protected ulong beHitAttackerID = 0;

        /// <summary>
        /// Look-at blend weights and their timestamps. SetLookAtEnable resets them whenever look-at
        /// switches on or off.
        /// </summary>
        protected float fDescendCurLookAtWeight = 0.0f;
        protected float fIncreaseCurLookAtWeight = 0.0f;
        protected long lDescendLookAtWeightLastTime = 0;
        protected long lIncreaseLookAtWeightLastTime = 0;

        /// <summary>
        /// Backing flag for IsLookAtEnable. SetLookAtEnable compares it with the requested value to
        /// detect a transition.
        /// </summary>
        protected bool bLookAtEnable = false;

        /// <summary>
        /// Defence outcome set by CheckParryState or SetDefenceState. ApplySkillDefence,
        /// ApplySkillDefenceState and the defence effect read it, and DS_BeUnloaded makes
        /// IsBeUnloading true.
        /// </summary>
        protected DefenceStates eDefenceState = DefenceStates.DS_None;

        // 正在进攻玩家的某一个目标
        protected ulong uIDWillAttackMe = 0;

        /// <summary>
        /// One row of the balance-recovery schedule. Hp is an HP-ratio threshold, and balanceValue
        /// is the recovery amount that applies while the ratio is below that threshold.
        /// </summary>
        protected struct balanceRecover
        {
            public float Hp;
            public int balanceValue;
        }
        /// <summary>
        /// Exclusive upper bound of the random roll compared with rebound-attack rates, so rolls
        /// run from 0 to 99.
        /// </summary>
        private const int showBalanceTime = 100;
        /// <summary>
        /// Current balance, starting at 10000. The Balance setter clamps it into 0 to
        /// MAX_BALANCE_VALUE.
        /// </summary>
        protected int m_nBalance = 10000;
        /// <summary>
        /// Milliseconds that must pass after the last balance loss or recovery before UpdateBalance
        /// adds recovery again.
        /// </summary>
        protected int m_nBalanceRecoverLockTime = 2000;
        /// <summary>
        /// Recovery schedule that BalanceRecoverPoint scans in order. A null or empty list means a
        /// recovery amount of 0.
        /// </summary>
        protected System.Collections.Generic.List<balanceRecover> balanceRecoverList = null;

        // 踉跄效果
        protected ulong m_uBeExecutedTargetID = 0;

        // 战斗流程相关
        protected bool m_bGodProof = false;

        /// <summary>
        /// Skill index while a fast-dodge window is open, -1 otherwise. OnFastDodgeChange sets it
        /// and GetFastDodgeType reads it.
        /// </summary>
        protected int m_nFastDodgeIndex = -1;
        /// <summary>
        /// ID of the object whose fast-dodge window covers this one. That object's
        /// OnFastDodgeChange writes it here.
        /// </summary>
        protected ulong m_uIDWhoCanDodge = 0;

        // 成员
        public HitArgs m_HitArgs = new HitArgs();

        public uint communityCD;
        public float m_fVelocity = 0.0f;

        private delegate void FunctionGetBlocvkType();

        #region Plan 相关

        // 动作转移概率计算
            // 攻击前玩家动作
        public int currentBlockPlan;
        public float currentBlockPlanMaxFloat;
        /// <summary>
        /// Block-plan cooldown. Like every current...PlanCD field, PlanValueChangeEvent counts it
        /// down by one per event and never below 0.
        /// </summary>
        public int currentBlockPlanCD;

        /// <summary>
        /// Running be-hit plan value. Each plan event either pulls it toward BeHitPlan or adds a
        /// step, then clamps it into 0 to BeHitPlanMax.
        /// </summary>
        public int currentBeHitPlan;
        public float currentBeHitPlanMaxFloat;
        public int currentBeHitPlanCD;

        /// <summary>
        /// Running parry plan value, adjusted by PlanValueChangeEvent and clamped to ParryPlanMax.
        /// </summary>
        public int currentParryPlan;
        public float currentParryPlanMaxFloat;
        public int currentParryPlanCD;

        /// <summary>
        /// Running perfect-parry plan value, adjusted by PlanValueChangeEvent and clamped to
        /// PerfectParryPlanMax.
        /// </summary>
        public int currentPerfectParryPlan;
        public float currentPerfectParryPlanMaxFloat;
        public int currentPerfectParryPlanCD;

        /// <summary>
        /// Running dodge plan value, adjusted by PlanValueChangeEvent and clamped to DodgePlanMax.
        /// </summary>
        public int currentDodgePlan;
        public float currentDodgePlanMaxFloat;
        public int currentDodgePlanCD;

        /// <summary>
        /// Running anger plan value, adjusted by PlanValueChangeEvent and clamped to AngerPlanMax.
        /// </summary>
        public int currentAngerPlan;
        public float currentAngerPlanMaxFloat;
        public int currentAngerPlanCD;

        /// <summary>
        /// Running attack plan value, adjusted by PlanValueChangeEvent and clamped to
        /// AttackPlanMax.
        /// </summary>
        public int currentAttackPlan;
        public float currentAttackPlanMaxFloat;
        public int currentAttackPlanCD;

        /// <summary>
        /// Running show plan value, adjusted by PlanValueChangeEvent and clamped to ShowPlanMax.
        /// </summary>
        public int currentShowPlan;
        public float currentShowPlanMaxFloat;
        public int currentShowPlanCD;

        /// <summary>
        /// Running patrol plan value, adjusted by PlanValueChangeEvent and clamped to
        /// PatrolPlanMax.
        /// </summary>
        public int currentPatrolPlan;
        public float currentPatrolPlanMaxFloat;
        public int currentPatrolPlanCD;

        /// <summary>
        /// Running leisure plan value, adjusted by PlanValueChangeEvent and clamped to
        /// LeisurePlanMax.
        /// </summary>
        public int currentLeisurePlan;
        public float currentLeisurePlanMaxFloat;
        public int currentLeisurePlanCD;
        #endregion

        #region Max Lookat相关变量

        public bool TurnOver = true;
        public bool IsLookAtEnable
        {
            get { return bLookAtEnable; }
            set { bLookAtEnable = value; }
        }

        public int DescendLookAtDuration = 30;
        public float DescendLookAtValue = 1.0f;
        public float DescendCurLookAtWeight
        {
            get { return fDescendCurLookAtWeight; }
            set { fDescendCurLookAtWeight = value; }
        }
        public long DescendLookAtWeightLastTime
        {
            get { return lDescendLookAtWeightLastTime; }
            set { lDescendLookAtWeightLastTime = value; }
        }

        public int IncreaseLookAtDuration = 30;
        public float IncreaseLookAtValue = 1.0f;
        public float IncreaseCurLookAtWeight
        {
            get { return fIncreaseCurLookAtWeight; }
            set { fIncreaseCurLookAtWeight = value; }
        }
        public long IncreaseLookAtWeightLastTime
        {
            get { return lIncreaseLookAtWeightLastTime; }
            set { lIncreaseLookAtWeightLastTime = value; }
        }

        public DefenceStates DefenceState
        {
            get { return eDefenceState; }
            set { eDefenceState = value; }
        }

        #endregion Max Lookat相关变量

        #region 跳跃/坠落相关变量

        private float playSpeed = 1.0f;
        /// <summary>
        /// On-hit play-speed multiplier. ApplySkillPlaySpeed sets it together with its duration and
        /// the tick it began.
        /// </summary>
        public float PlaySpeedRate = 1.0f;
        public long PlaySpeedRateDuration = 0;
        // 减速开始时间
        public long PlaySpeedRateEnterTime = 0;

        /// <summary>
        /// Set to true by TestStopAnimation on the player and on nearby NPCs.
        /// </summary>
        public bool IsPlayStoped = false;

        /// <summary>
        /// Widest gap between facing and target bearing before SetLookAtPosition switches look-at
        /// off.
        /// </summary>
        private int MaxHeadLookDegree = 90;

        #endregion 跳跃/坠落相关

        #region Morpheme预留变量
        public int AttackDisplacementCompensation { get; set; }
        public Mathematics.Vector3 InterAnimDisplacementCompensation { get; set; }

        public bool NeedUpdateBeHitAnimation { get; set; }
        #endregion Morpheme预留变量

        #region Parry判定状态

        /// <summary>
        /// Attacker ID that GetSkillStateTime uses to find the attacking NPC and its skill.
        /// </summary>
        public ulong WhoWillAttackMe
        {
            get { return uIDWillAttackMe; }
            set { uIDWillAttackMe = value; }
        }

        /// <summary>
        /// Written by another object's OnFastDodgeChange to name the object this one can dodge.
        /// </summary>
        public ulong WhoCanDodge
        {
            get { return m_uIDWhoCanDodge; }
            set { m_uIDWhoCanDodge = value; }
        }

        #endregion Parry判定状态

        public ulong GetTargetID()
        {
            return targetID;
        }

        public Skill GetCastSkill()
        {
            return castSkill;
        }

        public SkillState BeHitSkillState
        {
            get { return beHitSkillState; }
            set { beHitSkillState = value; }
        }

        public ulong BeHitAttackerID
        {
            get { return beHitAttackerID; }
            set { beHitAttackerID = value; }
        }

        #region 破防管理

        #region 格挡动作抉择
        /// <summary>
        /// Baseline block plan from kvLogic, with negative values read as 0. PlanValueChangeEvent
        /// passes it as the init value that currentBlockPlan drifts toward when a reply flag is
        /// set. Without a logic table the getter logs an error and returns 0.
        /// </summary>
        public int BlockPlan
        {
            get
            {
                if (kvLogic != null)
                {
                    int value = kvLogic.GetInteger("BlockPlan");
                    if (value < 0)
                        value = 0;
                    return value;
                }
                else
                {
                    Debug.Error("Get npc BlockPlan is ERROR !", "BlockPlan", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 415);
                    return 0;
                }
            }
            // Private writer for the same key. With no logic table the write is dropped after an
            // error log.
            private set
            {
                if (kvLogic != null)
                {
                    kvLogic.Set("BlockPlan", value);
                }
                else
                {
                    Debug.Error("Set npc BlockPlan is ERROR !", "BlockPlan", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 425);
                }
            }
        }
        /// <summary>
        /// Ceiling for currentBlockPlan in every plan event. A missing logic table gives 0, which
        /// forces the running value to 0.
        /// </summary>
        public int BlockPlanMax
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BlockPlanMax");
                }
                else
                {
                    Debug.Error("Get npc BlockPlanMax is ERROR !", "BlockPlanMax", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 436);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Integer read of the BlockPlanMaxFloat key, or 0 when kvLogic is null.
        /// </summary>
        public int BlockPlanMaxFloat
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BlockPlanMaxFloat");
                }
                else
                {
                    Debug.Error("Get npc BlockPlanMaxFloat is ERROR !", "BlockPlanMaxFloat", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 449);
                    return 0;
                }
            }
        }
        /// <summary>
        /// A nonzero value makes a BeHit event pull currentBlockPlan toward BlockPlan instead of
        /// simply adding the step.
        /// </summary>
        public bool BlockPlanReplyBeHit
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BlockPlanReplyBeHit") != 0;
                }
                else
                {
                    Debug.Error("Get npc BlockPlanReplyBeHit is ERROR !", "BlockPlanReplyBeHit", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 461);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the block plan on BeHit events. With reply off, a step of 15 turns 40 into 55
        /// before clamping.
        /// </summary>
        public int BlockPlanChangeBeHit
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BlockPlanChangeBeHit");
                }
                else
                {
                    Debug.Error("Get npc BlockPlanChangeBeHit is ERROR !", "BlockPlanChangeBeHit", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 473);
                    return 0;
                }
            }
        }
        /// <summary>
        /// A nonzero value makes a Block event move currentBlockPlan toward BlockPlan by the step.
        /// </summary>
        public bool BlockPlanReplyBlock
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BlockPlanReplyBlock") != 0;
                }
                else
                {
                    Debug.Error("Get npc BlockPlanReplyBlock is ERROR !", "BlockPlanReplyBlock", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 485);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the block plan on Block events. With reply off, a negative step lowers the
        /// value, and the result is floored at 0.
        /// </summary>
        public int BlockPlanChangeBlock
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BlockPlanChangeBlock");
                }
                else
                {
                    Debug.Error("Get npc BlockPlanChangeBlock is ERROR !", "BlockPlanChangeBlock", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 497);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the block plan on Parry events. Only zero counts as off.
        /// </summary>
        public bool BlockPlanReplyParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BlockPlanReplyParry") != 0;
                }
                else
                {
                    Debug.Error("Get npc BlockPlanReplyParry is ERROR !", "BlockPlanReplyParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 509);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the block plan on Parry events.
        /// </summary>
        public int BlockPlanChangeParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BlockPlanChangeParry");
                }
                else
                {
                    Debug.Error("Get npc BlockPlanChangeParry is ERROR !", "BlockPlanChangeParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 521);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the block plan on PerfectParry events.
        /// </summary>
        public bool BlockPlanReplyPerfectParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BlockPlanReplyPerfectParry") != 0;
                }
                else
                {
                    Debug.Error("Get npc BlockPlanReplyPerfectParry is ERROR !", "BlockPlanReplyPerfectParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 533);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the block plan on PerfectParry events.
        /// </summary>
        public int BlockPlanChangePerfectParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BlockPlanChangePerfectParry");
                }
                else
                {
                    Debug.Error("Get npc BlockPlanChangePerfectParry is ERROR !", "BlockPlanChangePerfectParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 545);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the block plan on Attack events.
        /// </summary>
        public bool BlockPlanReplyAttack
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BlockPlanReplyAttack") != 0;
                }
                else
                {
                    Debug.Error("Get npc BlockPlanReplyAttack is ERROR !", "BlockPlanReplyAttack", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 557);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the block plan on Attack events.
        /// </summary>
        public int BlockPlanChangeAttack
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BlockPlanChangeAttack");
                }
                else
                {
                    Debug.Error("Get npc BlockPlanChangeAttack is ERROR !", "BlockPlanChangeAttack", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 569);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the block plan on Dodge events.
        /// </summary>
        public bool BlockPlanReplyDodge
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BlockPlanReplyDodge") != 0;
                }
                else
                {
                    Debug.Error("Get npc BlockPlanReplyDodge is ERROR !", "BlockPlanReplyDodge", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 581);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the block plan on Dodge events.
        /// </summary>
        public int BlockPlanChangeDodge
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BlockPlanChangeDodge");
                }
                else
                {
                    Debug.Error("Get npc BlockPlanChangeDodge is ERROR !", "BlockPlanChangeDodge", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 593);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the block plan on Time events.
        /// </summary>
        public bool BlockPlanReplyTime
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BlockPlanReplyTime") != 0;
                }
                else
                {
                    Debug.Error("Get npc BlockPlanReplyTime is ERROR !", "BlockPlanReplyTime", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 605);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the block plan on Time events.
        /// </summary>
        public int BlockPlanChangeTime
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BlockPlanChangeTime");
                }
                else
                {
                    Debug.Error("Get npc BlockPlanChangeTime is ERROR !", "BlockPlanChangeTime", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 617);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Integer read of the BlockPlanCD key, or 0 when kvLogic is null.
        /// </summary>
        public int BlockPlanCD
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BlockPlanCD");
                }
                else
                {
                    Debug.Error("Get npc BlockPlanCD is ERROR !", "BlockPlanCD", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 630);
                    return 0;
                }
            }
        }
        #endregion 格挡动作抉择

        #region 被击动作抉择
        // 被击中
        public int BeHitPlan
        {
            // Baseline be-hit plan, floored at 0. It is the init value that currentBeHitPlan is
            // pulled toward in reply mode.
            get
            {
                if (kvLogic != null)
                {
                    int value = kvLogic.GetInteger("BeHitPlan");
                    if (value < 0)
                        value = 0;
                    return value;
                }
                else
                {
                    Debug.Error("Get npc BeHitPlan is ERROR !", "BeHitPlan", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 648);
                    return 0;
                }
            }
            // Private writer for the BeHitPlan key. It logs an error when there is no logic table.
            private set
            {
                if (kvLogic != null)
                {
                    kvLogic.Set("BeHitPlan", value);
                }
                else
                {
                    Debug.Error("Set npc BeHitPlan is ERROR !", "BeHitPlan", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 658);
                }
            }
        }

        /// <summary>
        /// Upper clamp for currentBeHitPlan. With MaxHP-style defaults missing it reads 0 and pins
        /// the running value at 0.
        /// </summary>
        public int BeHitPlanMax
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BeHitPlanMax");
                }
                else
                {
                    Debug.Error("Get npc BeHitPlanMax is ERROR !", "BeHitPlanMax", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 669);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Integer read of the BeHitPlanMaxFloat key.
        /// </summary>
        public int BeHitPlanMaxFloat
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BeHitPlanMaxFloat");
                }
                else
                {
                    Debug.Error("Get npc BeHitPlanMaxFloat is ERROR !", "BeHitPlanMaxFloat", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 682);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the be-hit plan on BeHit events. When it is nonzero, the step moves the
        /// value toward BeHitPlan.
        /// </summary>
        public bool BeHitPlanReplyBeHit
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BeHitPlanReplyBeHit") != 0;
                }
                else
                {
                    Debug.Error("Get npc BeHitPlanReplyBeHit is ERROR !", "BeHitPlanReplyBeHit", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 694);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the be-hit plan on BeHit events. In reply mode with current 70, init 50 and
        /// step 10, the result is 60.
        /// </summary>
        public int BeHitPlanChangeBeHit
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BeHitPlanChangeBeHit");
                }
                else
                {
                    Debug.Error("Get npc BeHitPlanChangeBeHit is ERROR !", "BeHitPlanChangeBeHit", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 706);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the be-hit plan on Block events.
        /// </summary>
        public bool BeHitPlanReplyBlock
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BeHitPlanReplyBlock") != 0;
                }
                else
                {
                    Debug.Error("Get npc BeHitPlanReplyBlock is ERROR !", "BeHitPlanReplyBlock", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 718);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the be-hit plan on Block events.
        /// </summary>
        public int BeHitPlanChangeBlock
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BeHitPlanChangeBlock");
                }
                else
                {
                    Debug.Error("Get npc BeHitPlanChangeBlock is ERROR !", "BeHitPlanChangeBlock", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 730);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the be-hit plan on Parry events.
        /// </summary>
        public bool BeHitPlanReplyParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BeHitPlanReplyParry") != 0;
                }
                else
                {
                    Debug.Error("Get npc BeHitPlanReplyParry is ERROR !", "BeHitPlanReplyParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 742);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the be-hit plan on Parry events.
        /// </summary>
        public int BeHitPlanChangeParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BeHitPlanChangeParry");
                }
                else
                {
                    Debug.Error("Get npc BeHitPlanChangeParry is ERROR !", "BeHitPlanChangeParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 754);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the be-hit plan on PerfectParry events.
        /// </summary>
        public bool BeHitPlanReplyPerfectParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BeHitPlanReplyPerfectParry") != 0;
                }
                else
                {
                    Debug.Error("Get npc BeHitPlanReplyPerfectParry is ERROR !", "BeHitPlanReplyPerfectParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 766);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the be-hit plan on PerfectParry events.
        /// </summary>
        public int BeHitPlanChangePerfectParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BeHitPlanChangePerfectParry");
                }
                else
                {
                    Debug.Error("Get npc BeHitPlanChangePerfectParry is ERROR !", "BeHitPlanChangePerfectParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 778);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the be-hit plan on Attack events.
        /// </summary>
        public bool BeHitPlanReplyAttack
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BeHitPlanReplyAttack") != 0;
                }
                else
                {
                    Debug.Error("Get npc BeHitPlanReplyAttack is ERROR !", "BeHitPlanReplyAttack", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 790);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the be-hit plan on Attack events.
        /// </summary>
        public int BeHitPlanChangeAttack
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BeHitPlanChangeAttack");
                }
                else
                {
                    Debug.Error("Get npc BeHitPlanChangeAttack is ERROR !", "BeHitPlanChangeAttack", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 802);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the be-hit plan on Dodge events.
        /// </summary>
        public bool BeHitPlanReplyDodge
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BeHitPlanReplyDodge") != 0;
                }
                else
                {
                    Debug.Error("Get npc BeHitPlanReplyDodge is ERROR !", "BeHitPlanReplyDodge", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 814);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the be-hit plan on Dodge events.
        /// </summary>
        public int BeHitPlanChangeDodge
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BeHitPlanChangeDodge");
                }
                else
                {
                    Debug.Error("Get npc BeHitPlanChangeDodge is ERROR !", "BeHitPlanChangeDodge", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 826);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the be-hit plan on Time events.
        /// </summary>
        public bool BeHitPlanReplyTime
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BeHitPlanReplyTime") != 0;
                }
                else
                {
                    Debug.Error("Get npc BeHitPlanReplyTime is ERROR !", "BeHitPlanReplyTime", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 838);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the be-hit plan on Time events.
        /// </summary>
        public int BeHitPlanChangeTime
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BeHitPlanChangeTime");
                }
                else
                {
                    Debug.Error("Get npc BeHitPlanChangeTime is ERROR !", "BeHitPlanChangeTime", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 850);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Integer read of the BeHitPlanCD key, or 0 when kvLogic is null.
        /// </summary>
        public int BeHitPlanCD
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("BeHitPlanCD");
                }
                else
                {
                    Debug.Error("Get npc BeHitPlanCD is ERROR !", "BeHitPlanCD", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 863);
                    return 0;
                }
            }
        }

        #endregion 被击动作抉择

        #region Parry 动作抉择
        /// <summary>
        /// Baseline parry plan, with negatives read as 0. PlanValueChange uses it as the target
        /// value in reply mode.
        /// </summary>
        public int ParryPlan
        {
            get
            {
                if (kvLogic != null)
                {
                    int value = kvLogic.GetInteger("ParryPlan");
                    if (value < 0)
                        value = 0;
                    return value;
                }
                else
                {
                    Debug.Error("Get npc ParryPlan is ERROR !", "ParryPlan", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 881);
                    return 0;
                }
            }
            // Private writer for the ParryPlan key.
            private set
            {
                if (kvLogic != null)
                {
                    kvLogic.Set("ParryPlan", value);
                }
                else
                {
                    Debug.Error("Set npc ParryPlan is ERROR !", "ParryPlan", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 891);
                }
            }
        }
        /// <summary>
        /// Ceiling for currentParryPlan after each plan event.
        /// </summary>
        public int ParryPlanMax
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ParryPlanMax");
                }
                else
                {
                    Debug.Error("Get npc ParryPlanMax is ERROR !", "ParryPlanMax", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 902);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Integer read of the ParryPlanMaxFloat key.
        /// </summary>
        public int ParryPlanMaxFloat
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ParryPlanMaxFloat");
                }
                else
                {
                    Debug.Error("Get npc ParryPlanMaxFloat is ERROR !", "ParryPlanMaxFloat", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 915);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the parry plan on BeHit events.
        /// </summary>
        public bool ParryPlanReplyBeHit
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ParryPlanReplyBeHit") != 0;
                }
                else
                {
                    Debug.Error("Get npc ParryPlanReplyBeHit is ERROR !", "ParryPlanReplyBeHit", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 927);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the parry plan on BeHit events. In reply mode, current 50 with init 50 counts
        /// as not below init, so a step of 10 subtracts and gives 40.
        /// </summary>
        public int ParryPlanChangeBeHit
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ParryPlanChangeBeHit");
                }
                else
                {
                    Debug.Error("Get npc ParryPlanChangeBeHit is ERROR !", "ParryPlanChangeBeHit", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 939);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the parry plan on Block events.
        /// </summary>
        public bool ParryPlanReplyBlock
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ParryPlanReplyBlock") != 0;
                }
                else
                {
                    Debug.Error("Get npc ParryPlanReplyBlock is ERROR !", "ParryPlanReplyBlock", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 951);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the parry plan on Block events.
        /// </summary>
        public int ParryPlanChangeBlock
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ParryPlanChangeBlock");
                }
                else
                {
                    Debug.Error("Get npc ParryPlanChangeBlock is ERROR !", "ParryPlanChangeBlock", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 963);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the parry plan on Parry events.
        /// </summary>
        public bool ParryPlanReplyParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ParryPlanReplyParry") != 0;
                }
                else
                {
                    Debug.Error("Get npc ParryPlanReplyParry is ERROR !", "ParryPlanReplyParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 975);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the parry plan on Parry events.
        /// </summary>
        public int ParryPlanChangeParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ParryPlanChangeParry");
                }
                else
                {
                    Debug.Error("Get npc ParryPlanChangeParry is ERROR !", "ParryPlanChangeParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 987);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the parry plan on PerfectParry events.
        /// </summary>
        public bool ParryPlanReplyPerfectParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ParryPlanReplyPerfectParry") != 0;
                }
                else
                {
                    Debug.Error("Get npc ParryPlanReplyPerfectParry is ERROR !", "ParryPlanReplyPerfectParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 999);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the parry plan on PerfectParry events.
        /// </summary>
        public int ParryPlanChangePerfectParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ParryPlanChangePerfectParry");
                }
                else
                {
                    Debug.Error("Get npc ParryPlanChangePerfectParry is ERROR !", "ParryPlanChangePerfectParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1011);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the parry plan on Attack events.
        /// </summary>
        public bool ParryPlanReplyAttack
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ParryPlanReplyAttack") != 0;
                }
                else
                {
                    Debug.Error("Get npc ParryPlanReplyAttack is ERROR !", "ParryPlanReplyAttack", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1023);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the parry plan on Attack events.
        /// </summary>
        public int ParryPlanChangeAttack
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ParryPlanChangeAttack");
                }
                else
                {
                    Debug.Error("Get npc ParryPlanChangeAttack is ERROR !", "ParryPlanChangeAttack", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1035);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the parry plan on Dodge events.
        /// </summary>
        public bool ParryPlanReplyDodge
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ParryPlanReplyDodge") != 0;
                }
                else
                {
                    Debug.Error("Get npc ParryPlanReplyDodge is ERROR !", "ParryPlanReplyDodge", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1047);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the parry plan on Dodge events.
        /// </summary>
        public int ParryPlanChangeDodge
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ParryPlanChangeDodge");
                }
                else
                {
                    Debug.Error("Get npc ParryPlanChangeDodge is ERROR !", "ParryPlanChangeDodge", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1059);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the parry plan on Time events.
        /// </summary>
        public bool ParryPlanReplyTime
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ParryPlanReplyTime") != 0;
                }
                else
                {
                    Debug.Error("Get npc ParryPlanReplyTime is ERROR !", "ParryPlanReplyTime", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1071);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the parry plan on Time events.
        /// </summary>
        public int ParryPlanChangeTime
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ParryPlanChangeTime");
                }
                else
                {
                    Debug.Error("Get npc ParryPlanChangeTime is ERROR !", "ParryPlanChangeTime", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1083);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Integer read of the ParryPlanCD key.
        /// </summary>
        public int ParryPlanCD
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ParryPlanCD");
                }
                else
                {
                    Debug.Error("Get npc ParryPlanCD is ERROR !", "ParryPlanCD", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1096);
                    return 0;
                }
            }
        }
        #endregion Parry 动作抉择

        #region PerfectParry 动作抉择
        /// <summary>
        /// Baseline perfect-parry plan, floored at 0. It serves as the init for
        /// currentPerfectParryPlan.
        /// </summary>
        public int PerfectParryPlan
        {
            get
            {
                if (kvLogic != null)
                {
                    int value = kvLogic.GetInteger("PerfectParryPlan");
                    if (value < 0)
                        value = 0;
                    return value;
                }
                else
                {
                    Debug.Error("Get npc PerfectParryPlan is ERROR !", "PerfectParryPlan", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1114);
                    return 0;
                }
            }
            // Private writer for the PerfectParryPlan key.
            private set
            {
                if (kvLogic != null)
                {
                    kvLogic.Set("PerfectParryPlan", value);
                }
                else
                {
                    Debug.Error("Set npc PerfectParryPlan is ERROR !", "PerfectParryPlan", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1124);
                }
            }
        }
        /// <summary>
        /// Ceiling for currentPerfectParryPlan after each plan event.
        /// </summary>
        public int PerfectParryPlanMax
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PerfectParryPlanMax");
                }
                else
                {
                    Debug.Error("Get npc PerfectParryPlanMax is ERROR !", "PerfectParryPlanMax", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1135);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Integer read of the PerfectParryPlanMaxFloat key.
        /// </summary>
        public int PerfectParryPlanMaxFloat
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PerfectParryPlanMaxFloat");
                }
                else
                {
                    Debug.Error("Get npc PerfectParryPlanMaxFloat is ERROR !", "PerfectParryPlanMaxFloat", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1148);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the perfect-parry plan on BeHit events.
        /// </summary>
        public bool PerfectParryPlanReplyBeHit
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PerfectParryPlanReplyBeHit") != 0;
                }
                else
                {
                    Debug.Error("Get npc PerfectParryPlanReplyBeHit is ERROR !", "PerfectParryPlanReplyBeHit", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1160);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the perfect-parry plan on BeHit events. In reply mode the step can overshoot
        /// the baseline: current 45, init 50 and step 10 give 55.
        /// </summary>
        public int PerfectParryPlanChangeBeHit
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PerfectParryPlanChangeBeHit");
                }
                else
                {
                    Debug.Error("Get npc PerfectParryPlanChangeBeHit is ERROR !", "PerfectParryPlanChangeBeHit", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1172);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the perfect-parry plan on Block events.
        /// </summary>
        public bool PerfectParryPlanReplyBlock
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PerfectParryPlanReplyBlock") != 0;
                }
                else
                {
                    Debug.Error("Get npc PerfectParryPlanReplyBlock is ERROR !", "PerfectParryPlanReplyBlock", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1184);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the perfect-parry plan on Block events.
        /// </summary>
        public int PerfectParryPlanChangeBlock
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PerfectParryPlanChangeBlock");
                }
                else
                {
                    Debug.Error("Get npc PerfectParryPlanChangeBlock is ERROR !", "PerfectParryPlanChangeBlock", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1196);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the perfect-parry plan on Parry events.
        /// </summary>
        public bool PerfectParryPlanReplyParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PerfectParryPlanReplyParry") != 0;
                }
                else
                {
                    Debug.Error("Get npc PerfectParryPlanReplyParry is ERROR !", "PerfectParryPlanReplyParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1208);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the perfect-parry plan on Parry events.
        /// </summary>
        public int PerfectParryPlanChangeParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PerfectParryPlanChangeParry");
                }
                else
                {
                    Debug.Error("Get npc PerfectParryPlanChangeParry is ERROR !", "PerfectParryPlanChangeParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1220);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the perfect-parry plan on PerfectParry events.
        /// </summary>
        public bool PerfectParryPlanReplyPerfectParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PerfectParryPlanReplyPerfectParry") != 0;
                }
                else
                {
                    Debug.Error("Get npc PerfectParryPlanReplyPerfectParry is ERROR !", "PerfectParryPlanReplyPerfectParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1232);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the perfect-parry plan on PerfectParry events.
        /// </summary>
        public int PerfectParryPlanChangePerfectParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PerfectParryPlanChangePerfectParry");
                }
                else
                {
                    Debug.Error("Get npc PerfectParryPlanChangePerfectParry is ERROR !", "PerfectParryPlanChangePerfectParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1244);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the perfect-parry plan on Attack events.
        /// </summary>
        public bool PerfectParryPlanReplyAttack
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PerfectParryPlanReplyAttack") != 0;
                }
                else
                {
                    Debug.Error("Get npc PerfectParryPlanReplyAttack is ERROR !", "PerfectParryPlanReplyAttack", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1256);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the perfect-parry plan on Attack events.
        /// </summary>
        public int PerfectParryPlanChangeAttack
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PerfectParryPlanChangeAttack");
                }
                else
                {
                    Debug.Error("Get npc PerfectParryPlanChangeAttack is ERROR !", "PerfectParryPlanChangeAttack", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1268);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the perfect-parry plan on Dodge events.
        /// </summary>
        public bool PerfectParryPlanReplyDodge
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PerfectParryPlanReplyDodge") != 0;
                }
                else
                {
                    Debug.Error("Get npc PerfectParryPlanReplyDodge is ERROR !", "PerfectParryPlanReplyDodge", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1280);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the perfect-parry plan on Dodge events.
        /// </summary>
        public int PerfectParryPlanChangeDodge
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PerfectParryPlanChangeDodge");
                }
                else
                {
                    Debug.Error("Get npc PerfectParryPlanChangeDodge is ERROR !", "PerfectParryPlanChangeDodge", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1292);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the perfect-parry plan on Time events.
        /// </summary>
        public bool PerfectParryPlanReplyTime
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PerfectParryPlanReplyTime") != 0;
                }
                else
                {
                    Debug.Error("Get npc PerfectParryPlanReplyTime is ERROR !", "PerfectParryPlanReplyTime", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1304);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the perfect-parry plan on Time events.
        /// </summary>
        public int PerfectParryPlanChangeTime
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PerfectParryPlanChangeTime");
                }
                else
                {
                    Debug.Error("Get npc PerfectParryPlanChangeTime is ERROR !", "PerfectParryPlanChangeTime", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1316);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Integer read of the PerfectParryPlanCD key.
        /// </summary>
        public int PerfectParryPlanCD
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PerfectParryPlanCD");
                }
                else
                {
                    Debug.Error("Get npc PerfectParryPlanCD is ERROR !", "PerfectParryPlanCD", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1329);
                    return 0;
                }
            }
        }
        #endregion PerfectParry 动作抉择

        #region Dodge 动作抉择
        /// <summary>
        /// Baseline dodge plan, floored at 0. It serves as the init for currentDodgePlan.
        /// </summary>
        public int DodgePlan
        {
            get
            {
                if (kvLogic != null)
                {
                    int value = kvLogic.GetInteger("DodgePlan");
                    if (value < 0)
                        value = 0;
                    return value;
                }
                else
                {
                    Debug.Error("Get npc DodgePlan is ERROR !", "DodgePlan", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1347);
                    return 0;
                }
            }
            // Private writer for the DodgePlan key.
            private set
            {
                if (kvLogic != null)
                {
                    kvLogic.Set("DodgePlan", value);
                }
                else
                {
                    Debug.Error("Set npc DodgePlan is ERROR !", "DodgePlan", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1357);
                }
            }
        }
        /// <summary>
        /// Ceiling for currentDodgePlan. A value of 100 caps 130 at 100 after a plan event.
        /// </summary>
        public int DodgePlanMax
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("DodgePlanMax");
                }
                else
                {
                    Debug.Error("Get npc DodgePlanMax is ERROR !", "DodgePlanMax", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1368);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Integer read of the DodgePlanMaxFloat key.
        /// </summary>
        public int DodgePlanMaxFloat
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("DodgePlanMaxFloat");
                }
                else
                {
                    Debug.Error("Get npc DodgePlanMaxFloat is ERROR !", "DodgePlanMaxFloat", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1381);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the dodge plan on BeHit events.
        /// </summary>
        public bool DodgePlanReplyBeHit
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("DodgePlanReplyBeHit") != 0;
                }
                else
                {
                    Debug.Error("Get npc DodgePlanReplyBeHit is ERROR !", "DodgePlanReplyBeHit", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1393);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the dodge plan on BeHit events.
        /// </summary>
        public int DodgePlanChangeBeHit
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("DodgePlanChangeBeHit");
                }
                else
                {
                    Debug.Error("Get npc DodgePlanChangeBeHit is ERROR !", "DodgePlanChangeBeHit", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1405);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the dodge plan on Block events.
        /// </summary>
        public bool DodgePlanReplyBlock
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("DodgePlanReplyBlock") != 0;
                }
                else
                {
                    Debug.Error("Get npc DodgePlanReplyBlock is ERROR !", "DodgePlanReplyBlock", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1417);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the dodge plan on Block events.
        /// </summary>
        public int DodgePlanChangeBlock
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("DodgePlanChangeBlock");
                }
                else
                {
                    Debug.Error("Get npc DodgePlanChangeBlock is ERROR !", "DodgePlanChangeBlock", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1429);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the dodge plan on Parry events.
        /// </summary>
        public bool DodgePlanReplyParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("DodgePlanReplyParry") != 0;
                }
                else
                {
                    Debug.Error("Get npc DodgePlanReplyParry is ERROR !", "DodgePlanReplyParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1441);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the dodge plan on Parry events.
        /// </summary>
        public int DodgePlanChangeParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("DodgePlanChangeParry");
                }
                else
                {
                    Debug.Error("Get npc DodgePlanChangeParry is ERROR !", "DodgePlanChangeParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1453);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the dodge plan on PerfectParry events.
        /// </summary>
        public bool DodgePlanReplyPerfectParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("DodgePlanReplyPerfectParry") != 0;
                }
                else
                {
                    Debug.Error("Get npc DodgePlanReplyPerfectParry is ERROR !", "DodgePlanReplyPerfectParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1465);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the dodge plan on PerfectParry events.
        /// </summary>
        public int DodgePlanChangePerfectParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("DodgePlanChangePerfectParry");
                }
                else
                {
                    Debug.Error("Get npc DodgePlanChangePerfectParry is ERROR !", "DodgePlanChangePerfectParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1477);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the dodge plan on Attack events.
        /// </summary>
        public bool DodgePlanReplyAttack
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("DodgePlanReplyAttack") != 0;
                }
                else
                {
                    Debug.Error("Get npc DodgePlanReplyAttack is ERROR !", "DodgePlanReplyAttack", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1489);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the dodge plan on Attack events.
        /// </summary>
        public int DodgePlanChangeAttack
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("DodgePlanChangeAttack");
                }
                else
                {
                    Debug.Error("Get npc DodgePlanChangeAttack is ERROR !", "DodgePlanChangeAttack", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1501);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the dodge plan on Dodge events.
        /// </summary>
        public bool DodgePlanReplyDodge
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("DodgePlanReplyDodge") != 0;
                }
                else
                {
                    Debug.Error("Get npc DodgePlanReplyDodge is ERROR !", "DodgePlanReplyDodge", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1513);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the dodge plan on Dodge events.
        /// </summary>
        public int DodgePlanChangeDodge
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("DodgePlanChangeDodge");
                }
                else
                {
                    Debug.Error("Get npc DodgePlanChangeDodge is ERROR !", "DodgePlanChangeDodge", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1525);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the dodge plan on Time events.
        /// </summary>
        public bool DodgePlanReplyTime
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("DodgePlanReplyTime") != 0;
                }
                else
                {
                    Debug.Error("Get npc DodgePlanReplyTime is ERROR !", "DodgePlanReplyTime", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1537);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the dodge plan on Time events.
        /// </summary>
        public int DodgePlanChangeTime
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("DodgePlanChangeTime");
                }
                else
                {
                    Debug.Error("Get npc DodgePlanChangeTime is ERROR !", "DodgePlanChangeTime", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1549);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Integer read of the DodgePlanCD key.
        /// </summary>
        public int DodgePlanCD
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("DodgePlanCD");
                }
                else
                {
                    Debug.Error("Get npc DodgePlanCD is ERROR !", "DodgePlanCD", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1562);
                    return 0;
                }
            }
        }
        #endregion Dodge 动作抉择

        #region Anger 动作抉择
        /// <summary>
        /// Baseline anger plan, floored at 0. It serves as the init for currentAngerPlan.
        /// </summary>
        public int AngerPlan
        {
            get
            {
                if (kvLogic != null)
                {
                    int value = kvLogic.GetInteger("AngerPlan");
                    if (value < 0)
                        value = 0;
                    return value;
                }
                else
                {
                    Debug.Error("Get npc AngerPlan is ERROR !", "AngerPlan", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1582);
                    return 0;
                }
            }
            // Private writer for the AngerPlan key.
            private set
            {
                if (kvLogic != null)
                {
                    kvLogic.Set("AngerPlan", value);
                }
                else
                {
                    Debug.Error("Set npc AngerPlan is ERROR !", "AngerPlan", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1592);
                }
            }
        }
        /// <summary>
        /// Ceiling for currentAngerPlan after each plan event.
        /// </summary>
        public int AngerPlanMax
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AngerPlanMax");
                }
                else
                {
                    Debug.Error("Get npc AngerPlanMax is ERROR !", "AngerPlanMax", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1603);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Integer read of the AngerPlanMaxFloat key.
        /// </summary>
        public int AngerPlanMaxFloat
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AngerPlanMaxFloat");
                }
                else
                {
                    Debug.Error("Get npc AngerPlanMaxFloat is ERROR !", "AngerPlanMaxFloat", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1616);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the anger plan on BeHit events.
        /// </summary>
        public bool AngerPlanReplyBeHit
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AngerPlanReplyBeHit") != 0;
                }
                else
                {
                    Debug.Error("Get npc AngerPlanReplyBeHit is ERROR !", "AngerPlanReplyBeHit", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1628);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the anger plan on BeHit events. With reply off, a step of 20 on 90 with a max
        /// of 100 ends at 100.
        /// </summary>
        public int AngerPlanChangeBeHit
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AngerPlanChangeBeHit");
                }
                else
                {
                    Debug.Error("Get npc AngerPlanChangeBeHit is ERROR !", "AngerPlanChangeBeHit", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1640);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the anger plan on Block events.
        /// </summary>
        public bool AngerPlanReplyBlock
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AngerPlanReplyBlock") != 0;
                }
                else
                {
                    Debug.Error("Get npc AngerPlanReplyBlock is ERROR !", "AngerPlanReplyBlock", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1652);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the anger plan on Block events.
        /// </summary>
        public int AngerPlanChangeBlock
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AngerPlanChangeBlock");
                }
                else
                {
                    Debug.Error("Get npc AngerPlanChangeBlock is ERROR !", "AngerPlanChangeBlock", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1664);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the anger plan on Parry events.
        /// </summary>
        public bool AngerPlanReplyParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AngerPlanReplyParry") != 0;
                }
                else
                {
                    Debug.Error("Get npc AngerPlanReplyParry is ERROR !", "AngerPlanReplyParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1676);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the anger plan on Parry events.
        /// </summary>
        public int AngerPlanChangeParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AngerPlanChangeParry");
                }
                else
                {
                    Debug.Error("Get npc AngerPlanChangeParry is ERROR !", "AngerPlanChangeParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1688);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the anger plan on PerfectParry events.
        /// </summary>
        public bool AngerPlanReplyPerfectParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AngerPlanReplyPerfectParry") != 0;
                }
                else
                {
                    Debug.Error("Get npc AngerPlanReplyPerfectParry is ERROR !", "AngerPlanReplyPerfectParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1700);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the anger plan on PerfectParry events.
        /// </summary>
        public int AngerPlanChangePerfectParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AngerPlanChangePerfectParry");
                }
                else
                {
                    Debug.Error("Get npc AngerPlanChangePerfectParry is ERROR !", "AngerPlanChangePerfectParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1712);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the anger plan on Attack events.
        /// </summary>
        public bool AngerPlanReplyAttack
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AngerPlanReplyAttack") != 0;
                }
                else
                {
                    Debug.Error("Get npc AngerPlanReplyAttack is ERROR !", "AngerPlanReplyAttack", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1724);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the anger plan on Attack events.
        /// </summary>
        public int AngerPlanChangeAttack
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AngerPlanChangeAttack");
                }
                else
                {
                    Debug.Error("Get npc AngerPlanChangeAttack is ERROR !", "AngerPlanChangeAttack", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1736);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the anger plan on Dodge events.
        /// </summary>
        public bool AngerPlanReplyDodge
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AngerPlanReplyDodge") != 0;
                }
                else
                {
                    Debug.Error("Get npc AngerPlanReplyDodge is ERROR !", "AngerPlanReplyDodge", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1748);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the anger plan on Dodge events.
        /// </summary>
        public int AngerPlanChangeDodge
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AngerPlanChangeDodge");
                }
                else
                {
                    Debug.Error("Get npc AngerPlanChangeDodge is ERROR !", "AngerPlanChangeDodge", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1760);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the anger plan on Time events.
        /// </summary>
        public bool AngerPlanReplyTime
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AngerPlanReplyTime") != 0;
                }
                else
                {
                    Debug.Error("Get npc AngerPlanReplyTime is ERROR !", "AngerPlanReplyTime", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1772);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the anger plan on Time events.
        /// </summary>
        public int AngerPlanChangeTime
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AngerPlanChangeTime");
                }
                else
                {
                    Debug.Error("Get npc AngerPlanChangeTime is ERROR !", "AngerPlanChangeTime", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1784);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Integer read of the AngerPlanCD key.
        /// </summary>
        public int AngerPlanCD
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AngerPlanCD");
                }
                else
                {
                    Debug.Error("Get npc AngerPlanCD is ERROR !", "AngerPlanCD", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1797);
                    return 0;
                }
            }
        }
        #endregion Anger 动作抉择

        #region Attack 动作抉择
        /// <summary>
        /// Baseline attack plan, floored at 0. It serves as the init for currentAttackPlan.
        /// </summary>
        public int AttackPlan
        {
            get
            {
                if (kvLogic != null)
                {
                    int value = kvLogic.GetInteger("AttackPlan");
                    if (value < 0)
                        value = 0;
                    return value;
                }
                else
                {
                    Debug.Error("Get npc AttackPlan is ERROR !", "AttackPlan", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1815);
                    return 0;
                }
            }
            // Private writer for the AttackPlan key.
            private set
            {
                if (kvLogic != null)
                {
                    kvLogic.Set("AttackPlan", value);
                }
                else
                {
                    Debug.Error("Set npc AttackPlan is ERROR !", "AttackPlan", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1825);
                }
            }
        }
        /// <summary>
        /// Ceiling for currentAttackPlan after each plan event.
        /// </summary>
        public int AttackPlanMax
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AttackPlanMax");
                }
                else
                {
                    Debug.Error("Get npc AttackPlanMax is ERROR !", "AttackPlanMax", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1836);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Integer read of the AttackPlanMaxFloat key.
        /// </summary>
        public int AttackPlanMaxFloat
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AttackPlanMaxFloat");
                }
                else
                {
                    Debug.Error("Get npc AttackPlanMaxFloat is ERROR !", "AttackPlanMaxFloat", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1849);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the attack plan on BeHit events.
        /// </summary>
        public bool AttackPlanReplyBeHit
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AttackPlanReplyBeHit") != 0;
                }
                else
                {
                    Debug.Error("Get npc AttackPlanReplyBeHit is ERROR !", "AttackPlanReplyBeHit", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1861);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the attack plan on BeHit events.
        /// </summary>
        public int AttackPlanChangeBeHit
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AttackPlanChangeBeHit");
                }
                else
                {
                    Debug.Error("Get npc AttackPlanChangeBeHit is ERROR !", "AttackPlanChangeBeHit", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1873);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the attack plan on Block events.
        /// </summary>
        public bool AttackPlanReplyBlock
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AttackPlanReplyBlock") != 0;
                }
                else
                {
                    Debug.Error("Get npc AttackPlanReplyBlock is ERROR !", "AttackPlanReplyBlock", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1885);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the attack plan on Block events.
        /// </summary>
        public int AttackPlanChangeBlock
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AttackPlanChangeBlock");
                }
                else
                {
                    Debug.Error("Get npc AttackPlanChangeBlock is ERROR !", "AttackPlanChangeBlock", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1897);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the attack plan on Parry events.
        /// </summary>
        public bool AttackPlanReplyParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AttackPlanReplyParry") != 0;
                }
                else
                {
                    Debug.Error("Get npc AttackPlanReplyParry is ERROR !", "AttackPlanReplyParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1909);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the attack plan on Parry events.
        /// </summary>
        public int AttackPlanChangeParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AttackPlanChangeParry");
                }
                else
                {
                    Debug.Error("Get npc AttackPlanChangeParry is ERROR !", "AttackPlanChangeParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1921);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the attack plan on PerfectParry events.
        /// </summary>
        public bool AttackPlanReplyPerfectParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AttackPlanReplyPerfectParry") != 0;
                }
                else
                {
                    Debug.Error("Get npc AttackPlanReplyPerfectParry is ERROR !", "AttackPlanReplyPerfectParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1933);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the attack plan on PerfectParry events.
        /// </summary>
        public int AttackPlanChangePerfectParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AttackPlanChangePerfectParry");
                }
                else
                {
                    Debug.Error("Get npc AttackPlanChangePerfectParry is ERROR !", "AttackPlanChangePerfectParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1945);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the attack plan on Attack events.
        /// </summary>
        public bool AttackPlanReplyAttack
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AttackPlanReplyAttack") != 0;
                }
                else
                {
                    Debug.Error("Get npc AttackPlanReplyAttack is ERROR !", "AttackPlanReplyAttack", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1957);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the attack plan on Attack events.
        /// </summary>
        public int AttackPlanChangeAttack
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AttackPlanChangeAttack");
                }
                else
                {
                    Debug.Error("Get npc AttackPlanChangeAttack is ERROR !", "AttackPlanChangeAttack", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1969);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the attack plan on Dodge events.
        /// </summary>
        public bool AttackPlanReplyDodge
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AttackPlanReplyDodge") != 0;
                }
                else
                {
                    Debug.Error("Get npc AttackPlanReplyDodge is ERROR !", "AttackPlanReplyDodge", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1981);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the attack plan on Dodge events.
        /// </summary>
        public int AttackPlanChangeDodge
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AttackPlanChangeDodge");
                }
                else
                {
                    Debug.Error("Get npc AttackPlanChangeDodge is ERROR !", "AttackPlanChangeDodge", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 1993);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Reply flag for the attack plan on Time events.
        /// </summary>
        public bool AttackPlanReplyTime
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AttackPlanReplyTime") != 0;
                }
                else
                {
                    Debug.Error("Get npc AttackPlanReplyTime is ERROR !", "AttackPlanReplyTime", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2005);
                    return false;
                }
            }
        }
        /// <summary>
        /// Step for the attack plan on Time events.
        /// </summary>
        public int AttackPlanChangeTime
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AttackPlanChangeTime");
                }
                else
                {
                    Debug.Error("Get npc AttackPlanChangeTime is ERROR !", "AttackPlanChangeTime", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2017);
                    return 0;
                }
            }
        }
        /// <summary>
        /// Integer read of the AttackPlanCD key.
        /// </summary>
        public int AttackPlanCD
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AttackPlanCD");
                }
                else
                {
                    Debug.Error("Get npc AttackPlanCD is ERROR !", "AttackPlanCD", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2030);
                    return 0;
                }
            }
        }
        #endregion Attack 动作抉择

        #region Show 动作抉择
        /// <summary>
        /// Baseline show plan, floored at 0. It serves as the init for currentShowPlan.
        /// </summary>
        public int ShowPlan
        {
            get
            {
                if (kvLogic != null)
                {
                    int value = kvLogic.GetInteger("ShowPlan");
                    if (value < 0)
                        value = 0;
                    return value;
                }
                else
                {
                    Debug.Error("Get npc ShowPlan is ERROR !", "ShowPlan", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2048);
                    return 0;
                }
            }
            // Private writer for the ShowPlan key.
            private set
            {
                if (kvLogic != null)
                {
                    kvLogic.Set("ShowPlan", value);
                }
                else
                {
                    Debug.Error("Set npc ShowPlan is ERROR !", "ShowPlan", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2058);
                }
            }
        }

        /// <summary>
        /// Ceiling for currentShowPlan after each plan event.
        /// </summary>
        public int ShowPlanMax
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ShowPlanMax");
                }
                else
                {
                    Debug.Error("Get npc ShowPlanMax is ERROR !", "ShowPlanMax", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2069);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Integer read of the ShowPlanMaxFloat key.
        /// </summary>
        public int ShowPlanMaxFloat
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ShowPlanMaxFloat");
                }
                else
                {
                    Debug.Error("Get npc ShowPlanMaxFloat is ERROR !", "ShowPlanMaxFloat", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2082);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the show plan on BeHit events.
        /// </summary>
        public bool ShowPlanReplyBeHit
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ShowPlanReplyBeHit") != 0;
                }
                else
                {
                    Debug.Error("Get npc ShowPlanReplyBeHit is ERROR !", "ShowPlanReplyBeHit", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2094);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the show plan on BeHit events.
        /// </summary>
        public int ShowPlanChangeBeHit
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ShowPlanChangeBeHit");
                }
                else
                {
                    Debug.Error("Get npc ShowPlanChangeBeHit is ERROR !", "ShowPlanChangeBeHit", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2106);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the show plan on Block events.
        /// </summary>
        public bool ShowPlanReplyBlock
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ShowPlanReplyBlock") != 0;
                }
                else
                {
                    Debug.Error("Get npc ShowPlanReplyBlock is ERROR !", "ShowPlanReplyBlock", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2118);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the show plan on Block events.
        /// </summary>
        public int ShowPlanChangeBlock
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ShowPlanChangeBlock");
                }
                else
                {
                    Debug.Error("Get npc ShowPlanChangeBlock is ERROR !", "ShowPlanChangeBlock", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2130);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the show plan on Parry events.
        /// </summary>
        public bool ShowPlanReplyParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ShowPlanReplyParry") != 0;
                }
                else
                {
                    Debug.Error("Get npc ShowPlanReplyParry is ERROR !", "ShowPlanReplyParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2142);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the show plan on Parry events.
        /// </summary>
        public int ShowPlanChangeParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ShowPlanChangeParry");
                }
                else
                {
                    Debug.Error("Get npc ShowPlanChangeParry is ERROR !", "ShowPlanChangeParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2154);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the show plan on PerfectParry events.
        /// </summary>
        public bool ShowPlanReplyPerfectParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ShowPlanReplyPerfectParry") != 0;
                }
                else
                {
                    Debug.Error("Get npc ShowPlanReplyPerfectParry is ERROR !", "ShowPlanReplyPerfectParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2166);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the show plan on PerfectParry events.
        /// </summary>
        public int ShowPlanChangePerfectParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ShowPlanChangePerfectParry");
                }
                else
                {
                    Debug.Error("Get npc ShowPlanChangePerfectParry is ERROR !", "ShowPlanChangePerfectParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2178);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the show plan on Attack events.
        /// </summary>
        public bool ShowPlanReplyAttack
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ShowPlanReplyAttack") != 0;
                }
                else
                {
                    Debug.Error("Get npc ShowPlanReplyAttack is ERROR !", "ShowPlanReplyAttack", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2190);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the show plan on Attack events.
        /// </summary>
        public int ShowPlanChangeAttack
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ShowPlanChangeAttack");
                }
                else
                {
                    Debug.Error("Get npc ShowPlanChangeAttack is ERROR !", "ShowPlanChangeAttack", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2202);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the show plan on Dodge events.
        /// </summary>
        public bool ShowPlanReplyDodge
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ShowPlanReplyDodge") != 0;
                }
                else
                {
                    Debug.Error("Get npc ShowPlanReplyDodge is ERROR !", "ShowPlanReplyDodge", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2214);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the show plan on Dodge events.
        /// </summary>
        public int ShowPlanChangeDodge
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ShowPlanChangeDodge");
                }
                else
                {
                    Debug.Error("Get npc ShowPlanChangeDodge is ERROR !", "ShowPlanChangeDodge", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2226);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the show plan on Time events.
        /// </summary>
        public bool ShowPlanReplyTime
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ShowPlanReplyTime") != 0;
                }
                else
                {
                    Debug.Error("Get npc ShowPlanReplyTime is ERROR !", "ShowPlanReplyTime", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2238);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the show plan on Time events.
        /// </summary>
        public int ShowPlanChangeTime
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ShowPlanChangeTime");
                }
                else
                {
                    Debug.Error("Get npc ShowPlanChangeTime is ERROR !", "ShowPlanChangeTime", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2250);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Integer read of the ShowPlanCD key.
        /// </summary>
        public int ShowPlanCD
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("ShowPlanCD");
                }
                else
                {
                    Debug.Error("Get npc ShowPlanCD is ERROR !", "ShowPlanCD", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2263);
                    return 0;
                }
            }
        }
        #endregion Show 动作抉择

        #region Patrol 动作抉择
        /// <summary>
        /// Baseline patrol plan, floored at 0. It serves as the init for currentPatrolPlan.
        /// </summary>
        public int PatrolPlan
        {
            get
            {
                if (kvLogic != null)
                {
                    int value = kvLogic.GetInteger("PatrolPlan");
                    if (value < 0)
                        value = 0;
                    return value;
                }
                else
                {
                    Debug.Error("Get npc PatrolPlan is ERROR !", "PatrolPlan", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2281);
                    return 0;
                }
            }
            // Private writer for the PatrolPlan key.
            private set
            {
                if (kvLogic != null)
                {
                    kvLogic.Set("PatrolPlan", value);
                }
                else
                {
                    Debug.Error("Set npc PatrolPlan is ERROR !", "PatrolPlan", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2291);
                }
            }
        }

        /// <summary>
        /// Ceiling for currentPatrolPlan after each plan event.
        /// </summary>
        public int PatrolPlanMax
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PatrolPlanMax");
                }
                else
                {
                    Debug.Error("Get npc PatrolPlanMax is ERROR !", "PatrolPlanMax", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2302);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Integer read of the PatrolPlanMaxFloat key.
        /// </summary>
        public int PatrolPlanMaxFloat
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PatrolPlanMaxFloat");
                }
                else
                {
                    Debug.Error("Get npc PatrolPlanMaxFloat is ERROR !", "PatrolPlanMaxFloat", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2315);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the patrol plan on BeHit events.
        /// </summary>
        public bool PatrolPlanReplyBeHit
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PatrolPlanReplyBeHit") != 0;
                }
                else
                {
                    Debug.Error("Get npc PatrolPlanReplyBeHit is ERROR !", "PatrolPlanReplyBeHit", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2327);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the patrol plan on BeHit events.
        /// </summary>
        public int PatrolPlanChangeBeHit
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PatrolPlanChangeBeHit");
                }
                else
                {
                    Debug.Error("Get npc PatrolPlanChangeBeHit is ERROR !", "PatrolPlanChangeBeHit", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2339);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the patrol plan on Block events.
        /// </summary>
        public bool PatrolPlanReplyBlock
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PatrolPlanReplyBlock") != 0;
                }
                else
                {
                    Debug.Error("Get npc PatrolPlanReplyBlock is ERROR !", "PatrolPlanReplyBlock", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2351);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the patrol plan on Block events.
        /// </summary>
        public int PatrolPlanChangeBlock
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PatrolPlanChangeBlock");
                }
                else
                {
                    Debug.Error("Get npc PatrolPlanChangeBlock is ERROR !", "PatrolPlanChangeBlock", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2363);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the patrol plan on Parry events.
        /// </summary>
        public bool PatrolPlanReplyParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PatrolPlanReplyParry") != 0;
                }
                else
                {
                    Debug.Error("Get npc PatrolPlanReplyParry is ERROR !", "PatrolPlanReplyParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2375);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the patrol plan on Parry events.
        /// </summary>
        public int PatrolPlanChangeParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PatrolPlanChangeParry");
                }
                else
                {
                    Debug.Error("Get npc PatrolPlanChangeParry is ERROR !", "PatrolPlanChangeParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2387);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the patrol plan on PerfectParry events.
        /// </summary>
        public bool PatrolPlanReplyPerfectParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PatrolPlanReplyPerfectParry") != 0;
                }
                else
                {
                    Debug.Error("Get npc PatrolPlanReplyPerfectParry is ERROR !", "PatrolPlanReplyPerfectParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2399);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the patrol plan on PerfectParry events.
        /// </summary>
        public int PatrolPlanChangePerfectParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PatrolPlanChangePerfectParry");
                }
                else
                {
                    Debug.Error("Get npc PatrolPlanChangePerfectParry is ERROR !", "PatrolPlanChangePerfectParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2411);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the patrol plan on Attack events.
        /// </summary>
        public bool PatrolPlanReplyAttack
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PatrolPlanReplyAttack") != 0;
                }
                else
                {
                    Debug.Error("Get npc PatrolPlanReplyAttack is ERROR !", "PatrolPlanReplyAttack", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2423);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the patrol plan on Attack events.
        /// </summary>
        public int PatrolPlanChangeAttack
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PatrolPlanChangeAttack");
                }
                else
                {
                    Debug.Error("Get npc PatrolPlanChangeAttack is ERROR !", "PatrolPlanChangeAttack", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2435);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the patrol plan on Dodge events.
        /// </summary>
        public bool PatrolPlanReplyDodge
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PatrolPlanReplyDodge") != 0;
                }
                else
                {
                    Debug.Error("Get npc PatrolPlanReplyDodge is ERROR !", "PatrolPlanReplyDodge", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2447);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the patrol plan on Dodge events.
        /// </summary>
        public int PatrolPlanChangeDodge
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PatrolPlanChangeDodge");
                }
                else
                {
                    Debug.Error("Get npc PatrolPlanChangeDodge is ERROR !", "PatrolPlanChangeDodge", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2459);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the patrol plan on Time events.
        /// </summary>
        public bool PatrolPlanReplyTime
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PatrolPlanReplyTime") != 0;
                }
                else
                {
                    Debug.Error("Get npc PatrolPlanReplyTime is ERROR !", "PatrolPlanReplyTime", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2471);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the patrol plan on Time events.
        /// </summary>
        public int PatrolPlanChangeTime
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PatrolPlanChangeTime");
                }
                else
                {
                    Debug.Error("Get npc PatrolPlanChangeTime is ERROR !", "PatrolPlanChangeTime", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2483);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Integer read of the PatrolPlanCD key.
        /// </summary>
        public int PatrolPlanCD
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PatrolPlanCD");
                }
                else
                {
                    Debug.Error("Get npc PatrolPlanCD is ERROR !", "PatrolPlanCD", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2496);
                    return 0;
                }
            }
        }
        #endregion Patrol 动作抉择

        #region Leisure 动作抉择
        /// <summary>
        /// Baseline leisure plan, floored at 0. It serves as the init for currentLeisurePlan.
        /// </summary>
        public int LeisurePlan
        {
            get
            {
                if (kvLogic != null)
                {
                    int value = kvLogic.GetInteger("LeisurePlan");
                    if (value < 0)
                        value = 0;
                    return value;
                }
                else
                {
                    Debug.Error("Get npc LeisurePlan is ERROR !", "LeisurePlan", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2514);
                    return 0;
                }
            }
            // Private writer for the LeisurePlan key.
            private set
            {
                if (kvLogic != null)
                {
                    kvLogic.Set("LeisurePlan", value);
                }
                else
                {
                    Debug.Error("Set npc LeisurePlan is ERROR !", "LeisurePlan", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2524);
                }
            }
        }

        /// <summary>
        /// Ceiling for currentLeisurePlan after each plan event.
        /// </summary>
        public int LeisurePlanMax
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("LeisurePlanMax");
                }
                else
                {
                    Debug.Error("Get npc LeisurePlanMax is ERROR !", "LeisurePlanMax", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2535);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Integer read of the LeisurePlanMaxFloat key.
        /// </summary>
        public int LeisurePlanMaxFloat
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("LeisurePlanMaxFloat");
                }
                else
                {
                    Debug.Error("Get npc LeisurePlanMaxFloat is ERROR !", "LeisurePlanMaxFloat", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2548);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the leisure plan on BeHit events.
        /// </summary>
        public bool LeisurePlanReplyBeHit
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("LeisurePlanReplyBeHit") != 0;
                }
                else
                {
                    Debug.Error("Get npc LeisurePlanReplyBeHit is ERROR !", "LeisurePlanReplyBeHit", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2560);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the leisure plan on BeHit events.
        /// </summary>
        public int LeisurePlanChangeBeHit
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("LeisurePlanChangeBeHit");
                }
                else
                {
                    Debug.Error("Get npc LeisurePlanChangeBeHit is ERROR !", "LeisurePlanChangeBeHit", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2572);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the leisure plan on Block events.
        /// </summary>
        public bool LeisurePlanReplyBlock
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("LeisurePlanReplyBlock") != 0;
                }
                else
                {
                    Debug.Error("Get npc LeisurePlanReplyBlock is ERROR !", "LeisurePlanReplyBlock", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2584);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the leisure plan on Block events.
        /// </summary>
        public int LeisurePlanChangeBlock
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("LeisurePlanChangeBlock");
                }
                else
                {
                    Debug.Error("Get npc LeisurePlanChangeBlock is ERROR !", "LeisurePlanChangeBlock", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2596);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the leisure plan on Parry events.
        /// </summary>
        public bool LeisurePlanReplyParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("LeisurePlanReplyParry") != 0;
                }
                else
                {
                    Debug.Error("Get npc LeisurePlanReplyParry is ERROR !", "LeisurePlanReplyParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2608);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the leisure plan on Parry events.
        /// </summary>
        public int LeisurePlanChangeParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("LeisurePlanChangeParry");
                }
                else
                {
                    Debug.Error("Get npc LeisurePlanChangeParry is ERROR !", "LeisurePlanChangeParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2620);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the leisure plan on PerfectParry events.
        /// </summary>
        public bool LeisurePlanReplyPerfectParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("LeisurePlanReplyPerfectParry") != 0;
                }
                else
                {
                    Debug.Error("Get npc LeisurePlanReplyPerfectParry is ERROR !", "LeisurePlanReplyPerfectParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2632);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the leisure plan on PerfectParry events.
        /// </summary>
        public int LeisurePlanChangePerfectParry
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("LeisurePlanChangePerfectParry");
                }
                else
                {
                    Debug.Error("Get npc LeisurePlanChangePerfectParry is ERROR !", "LeisurePlanChangePerfectParry", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2644);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the leisure plan on Attack events.
        /// </summary>
        public bool LeisurePlanReplyAttack
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("LeisurePlanReplyAttack") != 0;
                }
                else
                {
                    Debug.Error("Get npc LeisurePlanReplyAttack is ERROR !", "LeisurePlanReplyAttack", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2656);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the leisure plan on Attack events.
        /// </summary>
        public int LeisurePlanChangeAttack
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("LeisurePlanChangeAttack");
                }
                else
                {
                    Debug.Error("Get npc LeisurePlanChangeAttack is ERROR !", "LeisurePlanChangeAttack", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2668);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the leisure plan on Dodge events.
        /// </summary>
        public bool LeisurePlanReplyDodge
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("LeisurePlanReplyDodge") != 0;
                }
                else
                {
                    Debug.Error("Get npc LeisurePlanReplyDodge is ERROR !", "LeisurePlanReplyDodge", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2680);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the leisure plan on Dodge events.
        /// </summary>
        public int LeisurePlanChangeDodge
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("LeisurePlanChangeDodge");
                }
                else
                {
                    Debug.Error("Get npc LeisurePlanChangeDodge is ERROR !", "LeisurePlanChangeDodge", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2692);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reply flag for the leisure plan on Time events.
        /// </summary>
        public bool LeisurePlanReplyTime
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("LeisurePlanReplyTime") != 0;
                }
                else
                {
                    Debug.Error("Get npc LeisurePlanReplyTime is ERROR !", "LeisurePlanReplyTime", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2704);
                    return false;
                }
            }
        }

        /// <summary>
        /// Step for the leisure plan on Time events.
        /// </summary>
        public int LeisurePlanChangeTime
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("LeisurePlanChangeTime");
                }
                else
                {
                    Debug.Error("Get npc LeisurePlanChangeTime is ERROR !", "LeisurePlanChangeTime", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2716);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Integer read of the LeisurePlanCD key.
        /// </summary>
        public int LeisurePlanCD
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("LeisurePlanCD");
                }
                else
                {
                    Debug.Error("Get npc LeisurePlanCD is ERROR !", "LeisurePlanCD", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2729);
                    return 0;
                }
            }
        }
        #endregion Leisure 动作抉择

        #endregion 破防管理

        #region 兵力值 青白和赤红值
        // 寄存兵力值
        public int Balance
        {
            get { return m_nBalance; }
            // A value equal to the current balance is ignored. Otherwise the value is stored and
            // then clamped into 0 to MAX_BALANCE_VALUE: with a cap of 10000, setting 12500 leaves
            // 10000 and setting -30 leaves 0. The cap is reread on each set, so a missing logic
            // table, which gives a cap of 0, forces every new value to 0.
            set
            {
                if (m_nBalance != value)
                    m_nBalance = value;
                else
                    return;
                if (m_nBalance > MAX_BALANCE_VALUE)
                    m_nBalance = MAX_BALANCE_VALUE;
                else if (m_nBalance < 0)
                    m_nBalance = 0;
            }
        }

        // 受击点兵力
        public int BalanceRecoverPoint
        {
            get
            {
                // With no schedule, the recovery amount is 0.
                if (balanceRecoverList == null || balanceRecoverList.Count == 0)
                    return 0;
                else
                {
                    // Returns the first row whose Hp threshold exceeds the current HP ratio,
                    // otherwise the last row. For example, with rows (0.3, 50), (0.6, 20) and
                    // (1.01, 5) and HP 400 of 1000, the ratio 0.4 skips the first row and returns
                    // 20.
                    for (int i = 0; i < balanceRecoverList.Count; ++i)
                    {
                        if ((float)HP / MaxHP < balanceRecoverList[i].Hp)
                        {
                            return balanceRecoverList[i].balanceValue;
                        }
                    }
                    return balanceRecoverList[balanceRecoverList.Count - 1].balanceValue;
                }
            }
        }

        // 受击点兵力解锁时间
        public int BalanceRecoverLockTime
        {
            get { return m_nBalanceRecoverLockTime; }
        }

        // 获取兵力上限
        public int MAX_BALANCE_VALUE
        {
            // Balance cap read from the logic key Balance on every call, so the clamp follows the
            // current table value. It is 0 without a logic table.
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("Balance");
                }
                else
                {
                    Debug.Error("Get object Balance is ERROR !", "MAX_BALANCE_VALUE", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 370);
                    return 0;
                }
            }
        }

        // 视线高度
        public int lookAtHeight
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("lookAtHeight");
                }
                else
                {
                    Debug.Error("Get object lookAtHeight is ERROR !", "lookAtHeight", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 383);
                    return 0;
                }
            }
        }

        // 闪避寄存兵力
        public int dodgeBalance
        {
            // Amount that AddDodgeBalance adds, read from the dodgeBalance key.
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("dodgeBalance");
                }
                else
                {
                    Debug.Error("Get object dodgeBalance is ERROR !", "dodgeBalance", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 396);
                    return 0;
                }
            }
        }
        #endregion 兵力值 青白和赤红值

        #region Lua基础属性

        /// <summary>
        /// Display name from the root table. It reads as an empty string, with an error log, when
        /// the table is missing, and writes are then dropped.
        /// </summary>
        public string name
        {
            get
            {
                if (kvTable != null)
                {
                    return kvTable.GetString("name");
                }
                else
                {
                    Debug.Error("Get object name is ERROR !", "name", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 292);
                    return "";
                }
            }
            set
            {
                if (kvTable != null)
                {
                    kvTable.Set("name", value);
                }
                else
                {
                    Debug.Error("Set object name is ERROR !", "name", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 302);
                }
            }
        }

        /// <summary>
        /// Identifier read from the root table's csid key as a signed 64-bit value and
        /// reinterpreted as ulong. It is 0 when the table is missing.
        /// </summary>
        public ulong ID
        {
            get
            {
                if (kvTable != null)
                {
                    return (ulong)kvTable.GetInteger64("csid");
                }
                else
                {
                    Debug.Error("Get object ID is ERROR !", "ID", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2744);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Object type stored as an integer under the type key. Without a logic table the getter
        /// returns ObjectType.Player.
        /// </summary>
        public ObjectType type
        {
            get
            {
                if (kvLogic != null)
                {
                    return (ObjectType)kvLogic.GetInteger("type");
                }
                else
                {
                    Debug.Error("Get object HP is ERROR !", "type", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2765);
                    return ObjectType.Player;
                }
            }
            set
            {
                if (kvLogic != null)
                {
                    kvLogic.Set("type", (int)value);
                }
                else
                {
                    Debug.Error("Set object Type is ERROR !", "type", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2757);
                }
            }
        }

        #region HP

        public int MaxHP
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("MaxHP");
                }
                else
                {
                    Debug.Error("Get object MaxHP is ERROR !", "MaxHP", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2787);
                    return 0;
                }
            }
            set
            {
                if (kvLogic != null)
                {
                    kvLogic.Set("MaxHP", value);
                }
                else
                {
                    Debug.Error("Set object MaxHP is ERROR !", "MaxHP", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2779);
                }
            }
        }

        public int HP
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("HP");
                }
                else
                {
                    Debug.Error("Get object HP is ERROR !", "HP", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2816);
                    return 0;
                }
            }
            // Returns early when the value already matches the stored HP. Otherwise it clamps into
            // 0 to MaxHP before writing: with MaxHP 800, assigning 900 stores 800 and assigning
            // -20 stores 0. Compound assignments such as HP += n also pass through this clamp.
            set
            {
                if (kvLogic != null)
                {
                    if (HP == value) return;
                    if (value > MaxHP)
                        value = MaxHP;
                    else if (value < 0)
                        value = 0;
                    kvLogic.Set("HP", value);
                }
                else
                {
                    Debug.Error("Set object HP is ERROR !", "HP", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2808);
                }
            }
        }
        #endregion HP

        #region MP
        public int MaxMP
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("MaxMP");
                }
                else
                {
                    Debug.Error("Get object MaxMP is ERROR !", "MaxMP", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2838);
                    return 0;
                }
            }
            set
            {
                if (kvLogic != null)
                {
                    kvLogic.Set("MaxMP", value);
                }
                else
                {
                    Debug.Error("Set object MaxMP is ERROR !", "MaxMP", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2830);
                }
            }
        }

        public int MP
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("MP");
                }
                else
                {
                    Debug.Error("Get object MP is ERROR !", "MP", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2860);
                    return 0;
                }
            }
            // Unlike HP, MP is written with no clamp against MaxMP.
            set
            {
                if (kvLogic != null)
                {
                    kvLogic.Set("MP", value);
                }
                else
                {
                    Debug.Error("Set object MP is ERROR !", "MP", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2852);
                }
            }
        }
        #endregion MP

        public int Level
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("level");
                }
                else
                {
                    Debug.Error("Get object level is ERROR !", "Level", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2873);
                    return 0;
                }
            }
            set
            {
                if (kvLogic != null)
                {
                    kvLogic.Set("level", value);
                }
                else
                {
                    Debug.Error("Set object level is ERROR !", "Level", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2883);
                }
            }
        }

        /// <summary>
        /// Only a stored 1 reads as true, so values such as 2 or -1 read as false. The setter
        /// writes 1 or 0.
        /// </summary>
        public bool PositiveShield
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PositiveShield") == 1;
                }
                else
                {
                    Debug.Error("Get npc PositiveShield is ERROR !", "PositiveShield", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2895);
                    return false;
                }
            }
            set
            {
                if (kvLogic != null)
                {
                    kvLogic.Set("PositiveShield", value ? 1 : 0);
                }
                else
                {
                    Debug.Error("Set npc PositiveShield is ERROR !", "PositiveShield", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2905);
                }
            }
        }

        /// <summary>
        /// Same encoding as PositiveShield: only exactly 1 reads as true.
        /// </summary>
        public bool NegativeShield
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("NegativeShield") == 1;
                }
                else
                {
                    Debug.Error("Get npc NegativeShield is ERROR !", "NegativeShield", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2917);
                    return false;
                }
            }
            set
            {
                if (kvLogic != null)
                {
                    kvLogic.Set("NegativeShield", value ? 1 : 0);
                }
                else
                {
                    Debug.Error("Set npc NegativeShield is ERROR !", "NegativeShield", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2927);
                }
            }
        }

        public int CriticalStrike
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("CriticalStrike");
                }
                else
                {
                    Debug.Error("Get npc CriticalStrike is ERROR !", "CriticalStrike", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2939);
                    return 0;
                }
            }
            set
            {
                if (kvLogic != null)
                {
                    kvLogic.Set("CriticalStrike", value);
                }
                else
                {
                    Debug.Error("Set npc CriticalStrike is ERROR !", "CriticalStrike", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2949);
                }
            }
        }

        public float MaxSpeed
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetFloat("maxSpeed");
                }
                else
                {
                    Debug.Error("Get object maxSpeed is ERROR !", "MaxSpeed", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2961);
                    return 0;
                }
            }
            set
            {
                if (kvLogic != null)
                {
                    kvLogic.Set("maxSpeed", value);
                }
                else
                {
                    Debug.Error("Set object maxSpeed is ERROR !", "MaxSpeed", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2971);
                }
            }
        }

        public float Speed
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetFloat("Speed");
                }
                else
                {
                    Debug.Error("Get object speed is ERROR !", "Speed", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2983);
                    return 0;
                }
            }
            set
            {
                if (kvLogic != null)
                {
                    kvLogic.Set("Speed", value);
                }
                else
                {
                    Debug.Error("Set object speed is ERROR !", "Speed", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 2993);
                }
            }
        }

        /// <summary>
        /// Reads 0.1 when the key is absent or the logic table is missing.
        /// </summary>
        public float ExpectSpeed
        {
            get
            {
                if (kvLogic != null)
                {
                    if (kvLogic.Has("ExpectSpeed"))
                        return kvLogic.GetFloat("ExpectSpeed");
                    else
                        return 0.1f;
                }
                else
                {
                    Debug.Error("Get object expect speed is ERROR !", "ExpectSpeed", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 3008);
                    return 0.1f;
                }
            }
            // The setter raises anything below 0.1 to 0.1, so zero or negative speeds are never
            // stored.
            set
            {
                if (kvLogic != null)
                {
                    if (value < 0.1f)
                        value = 0.1f;
                    kvLogic.Set("ExpectSpeed", value);
                }
                else
                {
                    Debug.Error("Set object expect speed is ERROR !", "ExpectSpeed", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 3020);
                }
            }
        }

        #region 属性
        public int Strength
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("Strength");
                }
                else
                {
                    Debug.Error("Get object Strength is ERROR !", "Strength", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 3032);
                    return 0;
                }
            }
            set
            {
                if (kvLogic != null)
                {
                    kvLogic.Set("Strength", value);
                }
                else
                {
                    Debug.Error("Set object Strength is ERROR !", "Strength", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 3042);
                }
            }
        }

        public int Agility
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("Agility");
                }
                else
                {
                    Debug.Error("Get object Agility is ERROR !", "Agility", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 3054);
                    return 0;
                }
            }
            set
            {
                if (kvLogic != null)
                {
                    kvLogic.Set("Agility", value);
                }
                else
                {
                    Debug.Error("Set object Agility is ERROR !", "Agility", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 3064);
                }
            }
        }

        public int Vitality
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("Vitality");
                }
                else
                {
                    Debug.Error("Get object Vitality is ERROR !", "Vitality", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 3076);
                    return 0;
                }
            }
            set
            {
                if (kvLogic != null)
                {
                    kvLogic.Set("Vitality", value);
                }
                else
                {
                    Debug.Error("Set object Vitality is ERROR !", "Vitality", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 3086);
                }
            }
        }

        public int Spirit
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("Spirit");
                }
                else
                {
                    Debug.Error("Get object Spirit is ERROR !", "Spirit", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 3098);
                    return 0;
                }
            }
            set
            {
                if (kvLogic != null)
                {
                    kvLogic.Set("Spirit", value);
                }
                else
                {
                    Debug.Error("Set object Spirit is ERROR !", "Spirit", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 3108);
                }
            }
        }

        public int Spunk
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("Spunk");
                }
                else
                {
                    Debug.Error("Get object Spunk is ERROR !", "Spunk", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 3120);
                    return 0;
                }
            }
            set
            {
                if (kvLogic != null)
                {
                    kvLogic.Set("Spunk", value);
                }
                else
                {
                    Debug.Error("Set object Spunk is ERROR !", "Spunk", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 3130);
                }
            }
        }
        #endregion

        #region Transform
        /// <summary>
        /// World position from the transform table. A missing table gives a zero vector on read and
        /// drops the write.
        /// </summary>
        public Mathematics.Vector3 Position
        {
            get
            {
                if (kvTransForm != null)
                {
                    return kvTransForm.GetFloat3("position");
                }
                else
                {
                    Debug.Error("Get object Position is ERROR !", "Position", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 3151);
                    return new Mathematics.Vector3();
                }
            }
            set
            {
                if (kvTransForm != null)
                {
                    kvTransForm.Set("position", value);
                }
                else
                {
                    Debug.Error("Set object Position is ERROR !", "Position", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 3143);
                }
            }
        }

        /// <summary>
        /// Pick identifier stored as a signed 64-bit value and reinterpreted as ulong on read. It
        /// is 0 without a pick table.
        /// </summary>
        public ulong PickID
        {
            get
            {
                if (kvPick != null)
                {
                    return (ulong)kvPick.GetInteger64("pickid");
                }
                else
                {
                    Debug.Error("Get object pickid is ERROR !", "PickID", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 3174);
                    return 0;
                }
            }
            set
            {
                if (kvPick != null)
                {
                    // Every new pick id is logged before it is stored.
                    GameWorld.Instance.Output("pick id: " + value.ToString(), 3);
                    kvPick.Set("pickid", (long)value);
                }
                else
                {
                    Debug.Error("Set object pickid is ERROR !", "PickID", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 3166);
                }
            }
        }

        public float Direction
        {
            get
            {
                if (kvTransForm != null)
                {
                    return kvTransForm.GetFloat("direction");
                }
                else
                {
                    Debug.Error("Get object Direction is ERROR !", "Direction", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 3196);
                    return 0;
                }
            }
            set
            {
                if (kvTransForm != null)
                {
                    kvTransForm.Set("direction", value);
                }
                else
                {
                    Debug.Error("Set object Direction is ERROR !", "Direction", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 3188);
                }
            }
        }
        #endregion

        public float FallVelocity
        {
            get
            {
                if (kvController != null)
                {
                    return kvController.GetFloat("fallVelocity");
                }
                else
                {
                    Debug.Error("Get object FallVelocity is Error !", "FallVelocity", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 3209);
                    return 0;
                }
            }
        }

        /// <summary>
        /// Stored as 1 or 0 under fightState. Any nonzero value reads as true.
        /// </summary>
        public bool FightState
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("fightState") != 0;
                }
                else
                {
                    Debug.Error("Get object FightState is Error !", "FightState", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 3222);
                    return false;
                }
            }
            set
            {
                if (kvLogic != null)
                {
                    kvLogic.Set("fightState", value ? 1 : 0);
                }
                else
                {
                    Debug.Error("Set object FightState is ERROR !", "FightState", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 3232);
                }
            }
        }

        /// <summary>
        /// Job stored as an integer under job. It reads as JobType.Nothing without a logic table.
        /// </summary>
        public JobType Job
        {
            get
            {
                if (kvLogic != null)
                {
                    return (JobType)kvLogic.GetInteger("job");
                }
                else
                {
                    Debug.Error("Get object Job is Error !", "Job", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 3244);
                    return JobType.Nothing;
                }
            }
            set
            {
                if (kvLogic != null)
                {
                    kvLogic.Set("job", (int)value);
                }
                else
                {
                    Debug.Error("Set object Job is ERROR !", "Job", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 3254);
                }
            }
        }

        // Computed
        private Mathematics.Vector3 _expectPosition = new Mathematics.Vector3();
        public Mathematics.Vector3 ExpectPosition
        {
            get { return _expectPosition; }
            set
            {
                if (_expectPosition != value)
                {
                    _expectPosition = value;
                }
            }
        }

        public bool NeedUpdateExpectDirection { get; set; }
        public float ExpectDirection { get; set; }
        public float FallHorizontalSpeed { get; set; }
        public float FallBeginHeight { get; set; }

        public float PlaySpeed
        {
            get { return playSpeed; }
            set { playSpeed = value; }
        }

        AIStates logicState = AIStates.Idle;
        public AIStates LogicState
        {
            get { return logicState; }
            // Stores and logs only when the state actually changes, so repeated assignments of the
            // same state print nothing.
            set
            {
                if (logicState != value)
                {
                    logicState = value;
                    Debug.Output("-----Logic State : " + value.ToString());
                }
            }
        }
        public bool KnockBackAirLoopEnter { get; set; }
        public Mathematics.Vector3 KnockBackAirEnterPosition { get; set; }

        #endregion
        public long GroundEnterTime { get; set; }

        #region 输出和调试
        public void Say(string Message)
        {
            GameWorld.Instance.Output(Message, 3);
        }
        #endregion

        /// <summary>
        /// Decides whether the object is grounded, first from the controller flag and otherwise
        /// from the world's distance-to-ground query.
        /// </summary>
        public bool OnGround()
        {
            int iOnGround = 0;
            if (kvController != null)
            {
                // The value defaults to 0 when the controller table lacks OnGround, and stays 0
                // when the table itself is null.
                iOnGround = kvController.Get("OnGround", 0);
            }

            //判断角色高度，如果过高，切换到空中高度采样
            bool bHeightOnGround = GameWorld.Instance.GetDistanceToGround(Position) < 5.0f;

            // The height test is always computed, but it decides the result only when the
            // controller flag is 0. Anything closer than 5 units to the ground then counts as
            // grounded.
            return iOnGround != 0 ? iOnGround != 0 : bHeightOnGround;
        }

        #region 射线
        /// <summary>
        /// Casts a ray from position to target. It returns true with a white colour when RayTest
        /// reports false, otherwise false with magenta, and in both cases redraws debug line ID in
        /// that colour.
        /// </summary>
        public bool RayTarget(int ID, Mathematics.Vector3 position, Mathematics.Vector3 target, out Mathematics.Vector4 color)
        {
            bool result = false;
            if (!Script.GameWorld.Instance.RayTest(position, target, true))
            {
                result = true;
                color = new Mathematics.Vector4(1.0f, 1.0f, 1.0f, 1.0f);
            }
            else
            {
                result = false;
                color = new Mathematics.Vector4(1.0f, 0f, 1.0f, 1.0f);
            }
            GameWorld.Instance.UpdateLine(ID, position, target, color);

            return result;
        }

        /// <summary>
        /// 以position为圆心，
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="position"></param>
        /// <param name="nAngle"></param>
        /// <param name="Distance"></param>
        /// <param name="color"></param>
        /// <returns></returns>
        public bool RayTargetAngle(int ID, Mathematics.Vector3 position, int nAngle, int Distance, out Mathematics.Vector4 color)
        {
            bool result = false;

            // The target is position shifted in the horizontal plane by the vector Angel2Point
            // gives for nAngle and Distance. Its X goes to world X and its Y to world Z, and
            // height is kept; the hit test and line drawing then match RayTarget.
            Mathematics.Vector2 newPos = ScriptCommon.CustomFunction.Angel2Point(nAngle, Distance);
            Mathematics.Vector3 target = new Mathematics.Vector3(position.X + newPos.X, position.Y, position.Z + newPos.Y);

            if (!Script.GameWorld.Instance.RayTest(position, target, true))
            {
                result = true;
                color = new Mathematics.Vector4(1.0f, 1.0f, 1.0f, 1.0f);
            }
            else
            {
                result = false;
                color = new Mathematics.Vector4(1.0f, 0f, 1.0f, 1.0f);
            }
            GameWorld.Instance.UpdateLine(ID, position, target, color);

            return result;
        }
        #endregion

        #region 角度关系
        /// <summary>
        /// 3D distance to targetPos, truncated to int. A gap of (3, 0, 4) gives 5, and a distance
        /// of 1.9 gives 1.
        /// </summary>
        public int GetPointDistance(Mathematics.Vector3 targetPos)
        {
            Mathematics.Vector3 pos = Position;

            double x = pos.X - targetPos.X;
            double y = pos.Y - targetPos.Y;
            double z = pos.Z - targetPos.Z;

            return (int)System.Math.Sqrt(x * x + y * y + z * z);
        }

        /// <summary>
        /// Squared 3D distance truncated to int, which avoids the square root in comparisons. A gap
        /// of (3, 0, 4) gives 25.
        /// </summary>
        public int GetPointDistanceSquare(Mathematics.Vector3 targetPos)
        {
            Mathematics.Vector3 pos = Position;

            double x = pos.X - targetPos.X;
            double y = pos.Y - targetPos.Y;
            double z = pos.Z - targetPos.Z;

            return (int)(x * x + y * y + z * z);
        }

        /// <summary>
        /// Distance in the X-Z plane only, ignoring height, truncated to int.
        /// </summary>
        public int GetPointDistance2D(Mathematics.Vector3 targetPos)
        {
            Mathematics.Vector3 pos = Position;

            double x = pos.X - targetPos.X;
            double z = pos.Z - targetPos.Z;

            return (int)System.Math.Sqrt(x * x + z * z);
        }

        /// <summary>
        /// 得到出自点到目标点的向量的角度
        /// </summary>
        /// <param name="targetPos"></param>
        /// <returns></returns>
        public int GetPointAngle(Mathematics.Vector3 targetPos)
        {
            Mathematics.Vector3 pos = Position;

            double x = targetPos.X - pos.X;
            double y = targetPos.Z - pos.Z;
            // Subtracting atan2 from 2.5π places 0 along +Z and 90 along +X. For a target on +X,
            // atan2 gives 0, so the angle is 2.5π or 450 degrees, which wraps to 90. For a target
            // on +Z, the angle is 2π or 360, which becomes 0.
            double atan = (Math.PI * 2 + Math.PI / 2) - Math.Atan2(y, x);
            // Adding 0.5 before truncating rounds positive angles to the nearest degree.
            int result = (int)(ScriptCommon.CustomFunction.Deg(atan) + 0.5);

            while (result > 360)
                result -= 360;

            while (result < 0)
                result += 360;

            // The loops leave values from 0 to 360 inclusive, so 360 is folded to 0 to keep the
            // range 0 to 359.
            if (result == 360)
                result = 0;

            return result;
        }

        /// <summary>
        /// Turn from the current facing to the target's bearing, via MinimumDeltaDirection. A
        /// target that cannot be found reports 180.
        /// </summary>
        public int GetTargetAngle(ulong uTargetID)
        {
            Object TargetObj = SceneMgr.GetInstance().GetObject(uTargetID);
            if (TargetObj == null)
                return 180;
            int TargetAngle = GetPointAngle(TargetObj.Position);
            int DeltaDire = (int)ScriptCommon.CustomFunction.MinimumDeltaDirection(Direction, TargetAngle);
            return DeltaDire;
        }
        #endregion

        #region 状态判断
        //action
        public bool IsAlive()
        {
            // Alive only when a logic table exists and HP is positive. Any exception is logged and
            // treated as dead.
            try
            {
                if (kvLogic != null)
                {
                    if (this.HP > 0)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return false;
            }
        }
        #endregion

        #region HideModel
        public bool GetModelHide()
        {
            // Reads render.hide under the application table, where any nonzero value means hidden.
            // A missing application table reports false, and any exception while reading is logged
            // and also reported as not hidden.
            try
            {
                if (kvApplication != null)
                {
                    Table renderHide = kvApplication.GetTable("render");
                    int value = renderHide.GetInteger("hide");
                    return value != 0 ? true : false;
                }
                return false;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return false;
            }
        }
        public void SetModelHide(bool bHide)
        {
            // Writes 1 or 0 into render.hide. Failures are logged and swallowed.
            try
            {
                if (kvApplication != null)
                {
                    Table renderHide = kvApplication.GetTable("render");
                    renderHide.Set("hide", bHide ? 1 : 0);
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }
        }
        #endregion HideModel

        #region HideName
        public bool GetNameHide()
        {
            // Caption name.hide works like the model flag: nonzero means hidden, and failures
            // report false.
            try
            {
                if (kvCaption != null)
                {
                    Table nameHide = kvCaption.GetTable("name");
                    int value = nameHide.GetInteger("hide");
                    return value != 0 ? true : false;
                }
                return false;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return false;
            }
        }
        public void SetNameHide(bool bHide)
        {
            try
            {
                if (kvCaption != null)
                {
                    Table nameHide = kvCaption.GetTable("name");
                    nameHide.Set("hide", bHide ? 1 : 0);
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }
        }

        public void SetName(object name)
        {
            try
            {
                // Stores the ToString form of name as caption text. A null name or missing caption
                // table leaves the text unchanged.
                if (kvCaption != null && name != null)
                {
                    Table nameTable = kvCaption.GetTable("name");
                    string strText = name.ToString();
                    nameTable.Set("text", strText);
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }
        }

        public void SetNameColor(byte R, byte G, byte B, byte A)
        {
            try
            {
                if (kvCaption != null)
                {
                    Table nameTable = kvCaption.GetTable("name");
                    // Packs the channels with A in the top byte, followed by R, G and B. The
                    // three-argument overload uses the same layout with A fixed at 0xff.
                    long color = (A << 24) + (R << 16) + (G << 8) + B;
                    nameTable.Set("color", color);
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }
        }
        public void SetNameColor(byte R, byte G, byte B)
        {
            try
            {
                if (kvCaption != null)
                {
                    Table nameTable = kvCaption.GetTable("name");
                    if (nameTable != null)
                    {
                        // 0xff000000 is a uint literal, so the sum is computed as a positive long.
                        // For example, (0x1f, 0xff, 0x1f) gives 0xff1fff1f.
                        long color = 0xff000000 + (R << 16) + (G << 8) + B;
                        nameTable.Set("color", color);
                    }
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }
        }
        #endregion HideName

        #region HP
        /// <summary>
        /// Adds Heal through the clamping HP setter, then refreshes the bar: below 30% it turns
        /// red, otherwise green. With MaxHP 1000, healing from 40 by 250 reaches 290, a ratio of
        /// 0.29, so the bar stays red. A negative Heal lowers HP through the same path.
        /// </summary>
        public void GetHeal(int Heal)
        {
            try
            {
                if (kvLogic != null)
                {
                    HP += Heal;
                    if (HP > MaxHP)
                    {
                        HP = MaxHP;
                        SetHpPercentage(1.0f);
                    }
                    float percentage = (float)HP / (float)MaxHP;
                    if (percentage < 0.3f)
                    {
                        //低血量变红
                        SetHpColor(0xFF, 0x1F, 0x1F, 255);
                    }
                    else
                    {
                        SetHpColor(0x1F, 0xFF, 0x1F, 255);
                    }
                    // The fill percentage is written after the colour on every call, including the
                    // capped case above.
                    SetHpPercentage(percentage);
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }
        }

        public void GetHurt(int skillStateID)
        {
            try
            {
                // An unknown skill state returns before HP changes.
                SkillState skillState = TableList.GetSkillState(skillStateID);
                if (skillState == null)
                    return;

                // Damage is the skill state's GetDamage(1). The HP setter floors the result at 0
                // before the bar is recoloured as in GetHeal.
                int Hurt = skillState.GetDamage(1);
                if (kvLogic != null)
                {
                    HP -= Hurt;
                    if (HP <= 0)
                    {
                        HP = 0;
                        SetHpPercentage(0.0f);
                    }
                    float percentage = (float)HP / (float)MaxHP;
                    if (percentage < 0.3f)
                    {
                        //低血量变红
                        SetHpColor(0xFF, 0x1F, 0x1F, 255);
                    }
                    else
                    {
                        SetHpColor(0x1F, 0xFF, 0x1F, 255);
                    }
                    SetHpPercentage(percentage);
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }
        }

        public void SetHpPercentage(float hp)
        {
            try
            {
                // Writes the bar fill fraction into caption hp.percentage. The callers shown pass
                // values from 0 to 1.
                if (kvCaption != null)
                {
                    Table hpTable = kvCaption.GetTable("hp");
                    hpTable.Set("percentage", hp);
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }
        }
        public bool GetHpHide()
        {
            try
            {
                // hp.hide uses the same nonzero-means-hidden rule as the other hide flags.
                if (kvCaption != null)
                {
                    Table nameHide = kvCaption.GetTable("hp");
                    int value = nameHide.GetInteger("hide");
                    return value != 0 ? true : false;
                }
                return false;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return false;
            }
        }
        public void SetHpHide(bool bHide)
        {
            try
            {
                if (kvCaption != null)
                {
                    Table hpHide = kvCaption.GetTable("hp");
                    hpHide.Set("hide", bHide ? 1 : 0);
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }
        }

        public void SetHpColor(byte R, byte G, byte B, byte A)
        {
            try
            {
                if (kvCaption != null)
                {
                    Table hpTable = kvCaption.GetTable("hp");
                    // Same ARGB packing as SetNameColor, written into the hp subtable.
                    long color = (A << 24) + (R << 16) + (G << 8) + B;
                    hpTable.Set("color", color);
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }
        }
        public void SetHpColor(byte R, byte G, byte B)
        {
            try
            {
                if (kvCaption != null)
                {
                    Table hpTable = kvCaption.GetTable("hp");
                    // Opaque variant. As with the name colour, the uint literal keeps the packed
                    // value positive.
                    long color = 0xff000000 + (R << 16) + (G << 8) + B;
                    hpTable.Set("color", color);
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }
        }
        #endregion HP

        #region Send Event
        /// <summary>
        /// Movement state parsed by ChangeState. CheckRingSpacing reads it on ring members to see
        /// which way they are strafing.
        /// </summary>
        MoveStates moveState = MoveStates.Invalid;
        public MoveStates MoveState
        {
            get { return moveState; }
            private set { moveState = value; }
        }

        public void ChangeState(string state)
        {
            try
            {
                GameWorld.Instance.Output(string.Format("Character {0} change state to {1}.", ID, state), 2);
                // Parses case-insensitively into MoveStates, and a name that matches no member
                // becomes Invalid. Enum.TryParse also accepts numeric strings, so "3" parses even
                // when no member has that value.
                if (!Enum.TryParse<MoveStates>(state, true, out moveState))
                {
                    moveState = MoveStates.Invalid;
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }
        }

        public void AnimChangeState(string state)
        {
            try
            {
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }
        }

        public void PlayStarManAnimation(string animName)
        {
            // Clears the animation key before writing the new name. Nothing happens unless the
            // StarMan table exists and reports IsValid.
            if (kvStarMan != null && kvStarMan.IsValid())
            {
                kvStarMan.Clear("animation");
                kvStarMan.Set("animation", animName);
            }
        }

        public void StopStarManAnimation()
        {
            if (kvStarMan != null && kvStarMan.IsValid())
            {
                // Stopping writes an empty animation name after clearing the key.
                kvStarMan.Clear("animation");
                kvStarMan.Set("animation", "");
            }
        }

        public void SetStarManPlaySpeed(float fPlaySpeed)
        {
            if (kvStarMan != null && kvStarMan.IsValid())
            {
                // Play speed uses the same clear-then-set sequence on the playspeed key.
                kvStarMan.Clear("playspeed");
                kvStarMan.Set("playspeed", fPlaySpeed);
            }
        }

        public void SendStateMachineRequest(string request, StateMachineRequestValidTime validTime = StateMachineRequestValidTime.Normal, ulong durationTime = 0)
        {
            try
            {
                // Registers a request under application.stateMachine.requests of the root table,
                // and returns quietly without a root table.
                if (kvTable == null)
                    return;

                // Reaches the state machine through the root table's application subtable, not
                // through kvApplication.
                Table statmachineTable = kvTable.GetTable("application").GetTable("stateMachine");

                if (statmachineTable == null)
                    return;

                GameWorld.Instance.Output("[OSM]Step 1: Character [" + ID.ToString() + "] SendStateMachineRequest : " + request, 2);

                Table reqNestTable = statmachineTable.GetTable("requests");
                if (reqNestTable == null || reqNestTable.IsValid() == false)
                {
                    // Set with only a key creates a subtable and returns it. The same step is used
                    // just below for the per-request table when it is missing or invalid.
                    reqNestTable = statmachineTable.Set("requests");
                }

                Table reqTable = reqNestTable.GetTable(request);
                if (reqTable == null || reqTable.IsValid() == false)
                {
                    reqTable = reqNestTable.Set(request);
                }

                // validTime maps to type 0 (Normal), 1 (Frame) or 2 (Time), and only Time also
                // stores durationTime. A repeated request reuses its table and overwrites the
                // type.
                switch (validTime)
                {
                    case StateMachineRequestValidTime.Normal:
                        reqTable.Set("type", 0);
                        break;
                    case StateMachineRequestValidTime.Frame:
                        reqTable.Set("type", 1);
                        break;
                    case StateMachineRequestValidTime.Time:
                        reqTable.Set("type", 2);
                        reqTable.Set("durationTime", (long)durationTime);
                        break;
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }
        }

        public void ClearStateMachineRequest(string request)
        {
            try
            {
                // Removes one pending request. A null root table or any missing subtable throws
                // inside the try and is only logged.
                kvTable.GetTable("application").GetTable("stateMachine").GetTable("requests").Clear(request);
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }
        }

        public void MorphemeBroadcastMessage(string message, BroadcastType type = BroadcastType.Normal, int extraParameter = 0)
        {
            // Without an application or morpheme table the message is dropped without any log.
            if (kvApplication == null)
                return;

            Table morpheme = kvApplication.GetTable("morpheme");
            if (morpheme == null)
                return;

            GameWorld.Instance.Output("[" + ID.ToString() + "]MorphemeBroadcastMessage ---> " + message, 6);

            // Name, type and extra parameter are written first. Clearing and setting
            // broadcastMessage to 1 comes last, so the trigger flag is always written after its
            // payload.
            morpheme.Set("broadcastMessageName", message);
            morpheme.Set("broadcastMessageType", (int)type);
            morpheme.Set("broadcastMessageExtraParameter", extraParameter);
            morpheme.Clear("broadcastMessage");
            morpheme.Set("broadcastMessage", 1);
        }

        public void MorphemeSendParam(string param, float value)
        {
            if (kvApplication == null)
                return;

            Table morpheme = kvApplication.GetTable("morpheme");
            if (morpheme == null)
                return;

            // Prefixes the name with ControlParameters| and sends it through the same name, value
            // and trigger keys that every overload and SetLookAtPosition share. Each call
            // overwrites the previous contents of those keys.
            param = "ControlParameters|" + param;
            morpheme.Set("sendParamName", param);
            morpheme.Clear("sendParamValue");
            morpheme.Set("sendParamValue", value);
            morpheme.Clear("sendParam");
            morpheme.Set("sendParam", 1);
        }

        public void MorphemeSendParam(string param, bool value)
        {
            if (kvApplication == null)
                return;

            Table morpheme = kvApplication.GetTable("morpheme");
            if (morpheme == null)
                return;

            param = "ControlParameters|" + param;
            morpheme.Set("sendParamName", param);
            morpheme.Clear("sendParamValue");
            // Booleans travel as 1 or 0.
            morpheme.Set("sendParamValue", value ? 1 : 0);
            morpheme.Clear("sendParam");
            morpheme.Set("sendParam", 1);
        }

        public void MorphemeSendParam(string param, Mathematics.Vector3 value)
        {
            if (kvApplication == null)
                return;

            Table morpheme = kvApplication.GetTable("morpheme");
            if (morpheme == null)
                return;

            param = "ControlParameters|" + param;
            morpheme.Set("sendParamName", param);
            morpheme.Clear("sendParamValue");
            // The vector is stored whole as the parameter value.
            morpheme.Set("sendParamValue", value);
            morpheme.Clear("sendParam");
            morpheme.Set("sendParam", 1);
        }

        public float MorphemeGetParam(string param)
        {
            if (kvApplication == null)
                return 0;

            Table morpheme = kvApplication.GetTable("morpheme");
            if (morpheme == null)
                return 0;

            // Posts the prefixed name to requestGetParam and immediately returns whatever
            // requestGetParamResult holds. Returns 0 when either table is missing.
            param = "ControlParameters|" + param;
            morpheme.Clear("requestGetParam");
            morpheme.Set("requestGetParam", param);
            return morpheme.GetFloat("requestGetParamResult");
        }

        public string MorphemeGetState()
        {
            // Current morpheme state name, or null when the application or morpheme table is
            // missing.
            if (kvApplication == null)
                return null;

            Table morpheme = kvApplication.GetTable("morpheme");
            if (morpheme == null)
                return null;

            return morpheme.GetString("State");
        }

        public string StateMachineGetState()
        {
            // Current state-machine state name from kvApplication, or null when either table is
            // missing.
            if (kvApplication == null)
                return null;

            Table statemachine = kvApplication.GetTable("stateMachine");
            if (statemachine == null)
                return null;

            return statemachine.GetString("State");
        }

        #endregion

        #region Animation Ctrl

        public bool WithinSight(Mathematics.Vector3 pos, float angle, float dir)
        {
            // Compares the bearing to pos, from Point2Angle on the X-Z coordinates, with dir. A
            // gap above 180 is folded to its complement, so dir 350 and a bearing of 10 give a raw
            // gap of 340, folded to 20.
            float deltaDir = System.Math.Abs(ScriptCommon.CustomFunction.Point2Angle(new Mathematics.Vector2(Position.X, Position.Z), new Mathematics.Vector2(pos.X, pos.Z)) - dir);

            if (deltaDir > 180)
            {
                deltaDir = 360 - deltaDir;
            }

            // The test is strict, so a gap exactly equal to angle is outside the sight cone.
            if (deltaDir < angle)
                return true;
            else
                return false;
        }
        private float preRealPlaySpeed = 0;
        private float preHeading = 0.0f;
        private float preWalkAngle = 0.0f;

        public float PreRealPlaySpeed
        {
            get { return preRealPlaySpeed; }
            set { preRealPlaySpeed = value; }
        }
        public float PreHeading
        {
            get { return preHeading; }
            set { preHeading = value; }
        }
        public float PreWalkAngle
        {
            get { return preWalkAngle; }
            set { preWalkAngle = value; }
        }
        #endregion

        #region Look At

        public void SetLookAtEnable(bool value)
        {
            // Returns without touching any state when the morpheme table is missing, even though
            // the weights live on this object.
            if (kvApplication == null)
                return;

            Table morpheme = kvApplication.GetTable("morpheme");
            if (morpheme == null)
                return;

            // On an on-to-off change both weights jump to 1. On an off-to-on change both drop to
            // 0. Either change restarts the descend timer, and a request that matches the current
            // flag only stores it.
            if (this.IsLookAtEnable && value == false)
            {
                this.DescendCurLookAtWeight = 1.0f;
                this.IncreaseCurLookAtWeight = 1.0f;
                this.DescendLookAtWeightLastTime = GameEvent.GameWorldEvent.GetElapsedMilliseconds();
            }
            else if (this.IsLookAtEnable == false && value == true)
            {
                //Begin
                this.IncreaseCurLookAtWeight = 0.0f;
                this.DescendCurLookAtWeight = 0.0f;
                this.DescendLookAtWeightLastTime = GameEvent.GameWorldEvent.GetElapsedMilliseconds();
            }
            this.IsLookAtEnable = value;
        }

        public void SetLookAtPosition(Mathematics.Vector3 value)
        {
            if (kvApplication == null)
                return;

            Table morpheme = kvApplication.GetTable("morpheme");
            if (morpheme == null)
                return;

            // Uses the plain absolute difference between Direction and the bearing from
            // GetPointAngle, compared with MaxHeadLookDegree. Beyond that limit, look-at is
            // switched off and no position is sent.
            float deltaDegree = System.Math.Abs(this.Direction - GetPointAngle(value));
            if (deltaDegree > MaxHeadLookDegree)
            {
                this.SetLookAtEnable(false);
                return;
            }

            // Two control parameters go out in sequence through the shared morpheme keys: first
            // the world-space frame flag as 1, then the look-at point.
            morpheme.Set("sendParamName", "ControlParameters|LookAtTargetFrameWorldSpace");
            morpheme.Clear("sendParamValue");
            morpheme.Set("sendParamValue", 1);
            morpheme.Clear("sendParam");
            morpheme.Set("sendParam", 1);

            morpheme.Set("sendParamName", "ControlParameters|LookAt");
            morpheme.Clear("sendParamValue");
            morpheme.Set("sendParamValue", value);
            morpheme.Clear("sendParam");
            morpheme.Set("sendParam", 1);
        }



        #endregion


        #region Force
        /// <summary>
        /// Faction index from kvLogic, used as both row and column index into the force table.
        /// </summary>
        public int force
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("force");
                }
                else
                {
                    Debug.Error("Get npc force is ERROR !", "force", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 4060);
                    return 0;
                }
            }
            private set
            {
                if (kvLogic != null)
                {
                    kvLogic.Set("force", value);
                }
                else
                {
                    Debug.Error("Set npc force is ERROR !", "force", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 4070);
                }
            }
        }
        public ForceRelations GetForceRelations(ulong targetID)
        {
            try
            {
                // The relation table is read once from force.csv under the working directory's
                // GameWorld\GameObject folder, and each row is printed as it loads. The table is
                // static, so every object shares it.
                if (forceList == null)
                {
                    forceList = ScriptCommon.CustomFunction.readCsvFile(Environment.CurrentDirectory + "\\GameWorld\\GameObject\\force.csv");
                    foreach (DataRow dr in forceList.Rows)
                    {
                        string line = "";
                        for (int i = 0; i < dr.ItemArray.Length; i++)
                        {
                            line += dr[i].ToString() + ", ";
                        }
                        GameWorld.Instance.Output(line, 3);
                    }
                }
                // The player is matched by Player.playerID, and any other ID is looked up as an
                // NPC. A missing target gives Unrelated.
                if (targetID == Player.playerID)
                {
                    Player player = null;
                    player = SceneMgr.GetInstance().GetPlayer();
                    if (player == null)
                    {
                        return ForceRelations.Unrelated;
                    }
                    // The cell at row this.force and column player.force is parsed as an integer
                    // and cast to ForceRelations. An index outside the table or a non-numeric cell
                    // throws, and the catch returns Unrelated.
                    int result = int.Parse(forceList.Rows[this.force][player.force].ToString());
                    return (ForceRelations)result;
                }
                else
                {
                    Npc npc = null;
                    npc = GameObject.SceneMgr.GetInstance().GetNpc(targetID);
                    if (npc == null)
                    {
                        return ForceRelations.Unrelated;
                    }
                    int result = int.Parse(forceList.Rows[this.force][npc.force].ToString());
                    return (ForceRelations)result;
                }

            }
            catch (Exception ex)
            {
                Debug.Output(ex.ToString());
                return ForceRelations.Unrelated;
            }
        }

        /// <summary>
        /// Shared by every instance and never reread once loaded.
        /// </summary>
        private static DataTable forceList = null;
        #endregion

        /// <summary>
        /// Index of the ring this object occupies, -1 for none. When valid, it selects the
        /// ringAngle entry used as an event distance.
        /// </summary>
        public int RingPosition = -1;
        /// <summary>
        /// Members of each ring, by ring index, kept alongside ringDistance. GetRingCount and
        /// GetRingDistance return -1 for indexes outside these lists.
        /// </summary>
        public List<List<AroundNpc>> ringNpcList = new List<List<AroundNpc>>();
        public List<int> ringDistance = new List<int>();
        /// <summary>
        /// Free angle to the left and right neighbour on the ring. The surrounded object's
        /// CheckRingSpacing writes these values, and both are 360 when the NPC is alone.
        /// </summary>
        public int LeftSpacing;
        public int RightSpacing;

        public ulong TargetID
        {
            get
            {
                return targetID;
            }
            set
            {
                targetID = value;
            }
        }

        public int GetRingCount(int _RingPosition)
        {
            if (_RingPosition >= 0 && _RingPosition < ringNpcList.Count)
                return ringNpcList[_RingPosition].Count;
            else
                return -1;
        }

        public int GetRingDistance(int _RingPosition)
        {
            if (_RingPosition >= 0 && _RingPosition < ringDistance.Count)
                return ringDistance[_RingPosition];
            else
                return -1;
        }

        public bool ForceEnterRingList(List<AroundNpc> ring, AroundNpc aNpc)
        {
            try
            {
                // Adds aNpc without any angle check. Returns true whether it was added or already
                // present, and false only if the list call throws.
                if (ring.Contains(aNpc))
                {
                    return true;
                }
                ring.Add(aNpc);
                return true;
            }
            catch (Exception ex)
            {
                Debug.Output(ex.ToString());
                return false;
            }
        }

        public bool CheckRingList(List<AroundNpc> ring, AroundNpc aNpc)
        {
            try
            {
                // Decides whether aNpc may join the ring without crowding a member. An empty ring
                // always admits, and a member with the same npc ID rejects.
                if (ring.Count == 0)
                    return true;
                //列表中已经有了这个npc
                AroundNpc findNpc = ring.Find(new Predicate<AroundNpc>(
                    delegate(AroundNpc tempNpc)
                    {
                        return (tempNpc.npc.ID == aNpc.npc.ID);
                    }));
                if (findNpc != null)
                    return false;

                // Bearings are measured from this object, the centre of the ring.
                int aNpcAngle = GetPointAngle(aNpc.npc.Position);
                bool isEnter = true;
                for (int j = 0; j < ring.Count; j++)
                {
                    int npcAngle = GetPointAngle(ring[j].npc.Position);
                    int diff = aNpcAngle - npcAngle;
                    // temp is the gap the newcomer needs from a member, looked up for that
                    // member's ring position.
                    int temp = aNpc.npc.GetRingAvoidAngle(ring[j].npc.RingPosition);
                    bool left = false;
                    bool right = false;
                    if (diff == 0)
                    {
                        left = false;
                        right = false;
                    }
                    else if (diff > 0)
                    {
                        // A positive diff under temp flags right. For example, a newcomer at 30
                        // and a member at 20 with temp 15 give a diff of 10.
                        if (diff < temp)
                        {
                            left = false;
                            right = true;
                        }
                        else
                        {
                            // A diff over 180 is the short way round on the other side. A newcomer
                            // at 355 and a member at 5 give 350, whose complement 10 is under temp
                            // 15, so left is flagged.
                            if (diff > 180)
                            {
                                int realdiff = 360 - diff;
                                if (realdiff < temp)
                                {
                                    left = true;
                                    right = false;
                                }
                            }
                        }
                    }
                    else if (diff < 0)
                    {
                        // Negative diffs mirror the positive case. A gap under temp flags left,
                        // and a wrap-around gap whose complement is under temp flags right.
                        if (-diff < temp)
                        {
                            left = true;
                            right = false;
                        }
                        else
                        {
                            if (-diff > 180)
                            {
                                int realdiff = 360 + diff;
                                if (realdiff < temp)
                                {
                                    left = false;
                                    right = true;
                                }
                            }
                        }
                    }
                    // Exactly one side flagged means the newcomer is too close. A diff of 0, or
                    // one that fits in neither direction, flags nothing and does not block.
                    if (left != right)
                    {
                        //无法进入
                        //这里要做一下通知
                        GameEvent.ScriptEvent.NpcAroundLeftArgs myArgs = new GameEvent.ScriptEvent.NpcAroundLeftArgs();
                        GameEvent.ScriptEvent.NpcAroundRightArgs myArgs2 = new GameEvent.ScriptEvent.NpcAroundRightArgs();
                        myArgs.ObjectID = ring[j].npc.ID;
                        myArgs2.ObjectID = ring[j].npc.ID;
                        // The event distance is the member's ringAngle at its ring position, or
                        // 1000 when that position is out of range.
                        if (ring[j].npc.RingPosition >= 0 && ring[j].npc.RingPosition < ring[j].npc.ringAngle.Count)
                        {
                            myArgs.distance = ring[j].npc.ringAngle[ring[j].npc.RingPosition];
                            myArgs2.distance = ring[j].npc.ringAngle[ring[j].npc.RingPosition];
                        }
                        else
                        {
                            myArgs.distance = 1000;
                            myArgs2.distance = 1000;
                        }
                        // A left flag raises the left event and a right flag the right event, both
                        // on this object with the member's ID. The scan stops at the first
                        // blocking member.
                        if (left)
                        {
                            GameEvent.ScriptEvent.NpcAroundLeftEvent(this, myArgs);
                        }
                        else
                        {
                            GameEvent.ScriptEvent.NpcAroundRightEvent(this, myArgs2);
                        }
                        isEnter = false;
                        break;
                    }
                }
                return isEnter;
            }
            catch (Exception ex)
            {
                Debug.Output(ex.ToString());
                return false;
            }
        }

        public bool LeaveRingList(List<AroundNpc> ring, AroundNpc npc)
        {
            try
            {
                // True only when npc was present and removed, matched by List.Remove's equality.
                if (ring.Remove(npc))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Debug.Output(ex.ToString());
                return false;
            }
        }

        public bool CheckAvoid(int _fightingRing, AroundNpc aNpc)
        {
            //能进入该环，自然能进入更内侧的环
            if (_fightingRing == 0)
                return true;
            else if (_fightingRing >= ringNpcList.Count || _fightingRing < 0)
            {
                // An index outside the ring list is checked against every ring. A valid index N
                // checks only rings 0 to N-1. The check stops at the first rejecting ring, whose
                // CheckRingList has already raised a spacing event.
                for (int i = 0; i < ringNpcList.Count; i++)
                {
                    if (!CheckRingList(ringNpcList[i], aNpc))
                        return false;
                }
                return true;
            }
            else
            {
                for (int i = 0; i < _fightingRing; i++)
                {
                    if (!CheckRingList(ringNpcList[i], aNpc))
                        return false;
                }
                return true;
            }
        }

        public void CheckRingSpacing(List<AroundNpc> ring)
        {
            try
            {
                //更新角度，并且移走不存在的npc
                List<AroundNpc> removeNpc = new List<AroundNpc>();
                // Refreshes each member's bearing and collects members whose npc no longer exists.
                foreach (AroundNpc tempNpc in ring)
                {
                    if (tempNpc.npc.IsExist())
                    {
                        Mathematics.Vector3 pos = tempNpc.npc.Position;
                        //角度从左边开始计数，一直是0-360
                        int npcAngle = GetPointAngle(pos);
                        tempNpc.angle = npcAngle;
                    }
                    else
                    {
                        removeNpc.Add(tempNpc);
                    }
                }
                // Removal happens after the scan because removing from a list inside its own
                // foreach would throw.
                foreach (AroundNpc tempNpc in removeNpc)
                {
                    ring.Remove(tempNpc);
                }

                // A lone NPC gets the whole circle on both sides. An emptied ring reaches the
                // sorted branch, where the loop does nothing.
                if (ring.Count == 1)
                {
                    ring[0].npc.LeftSpacing = 360;
                    ring[0].npc.RightSpacing = 360;
                }
                else
                {
                    // Sorting uses AroundNpc's default comparer. The neighbour arithmetic below
                    // wraps the first and last entries around 0.
                    ring.Sort();
                    for (int i = 0; i < ring.Count; i++)
                    {
                        //npc按照角度大小递增,现在去计算一下每个npc的左右距离
                        AroundNpc tempNpc = ring[i];
                        AroundNpc right;
                        AroundNpc left;
                        // Example with bearings 10, 100 and 300: the first gets left 100-10=90 and
                        // right 360-300+10=70; the middle gets left 200 and right 90; the last
                        // gets left 360-300+10=70 and right 300-100=200.
                        if (i == 0)
                        {
                            right = ring[i + 1];
                            left = ring[ring.Count - 1];
                            tempNpc.npc.LeftSpacing = right.angle - tempNpc.angle;
                            tempNpc.npc.RightSpacing = 360 - left.angle + tempNpc.angle;
                        }
                        else if (i == ring.Count - 1)
                        {
                            left = ring[i - 1];
                            right = ring[0];
                            tempNpc.npc.LeftSpacing = 360 - tempNpc.angle + right.angle;
                            tempNpc.npc.RightSpacing = tempNpc.angle - left.angle;
                        }
                        else
                        {
                            right = ring[i + 1];
                            left = ring[i - 1];
                            tempNpc.npc.LeftSpacing = right.angle - tempNpc.angle;
                            tempNpc.npc.RightSpacing = tempNpc.angle - left.angle;
                        }
                        // An NPC strafing left into a left gap narrower than its avoid angle gets
                        // the right event. One strafing right into too small a right gap gets the
                        // left event. Each event carries its ring distance, or 1000.
                        if (tempNpc.npc.MoveState == MoveStates.StrafeLeft && tempNpc.npc.LeftSpacing < tempNpc.npc.GetRingAvoidAngle(tempNpc.npc.RingPosition))
                        {

                            //往左走需要展开
                            GameEvent.ScriptEvent.NpcAroundRightArgs myArgs2 = new GameEvent.ScriptEvent.NpcAroundRightArgs();
                            myArgs2.ObjectID = tempNpc.npc.ID;
                            if (tempNpc.npc.RingPosition >= 0 && tempNpc.npc.RingPosition < tempNpc.npc.ringAngle.Count)
                                myArgs2.distance = tempNpc.npc.ringAngle[tempNpc.npc.RingPosition];
                            else
                                myArgs2.distance = 1000;
                            GameEvent.ScriptEvent.NpcAroundRightEvent(this, myArgs2);
                        }
                        if (tempNpc.npc.MoveState == MoveStates.StrafeRight && tempNpc.npc.RightSpacing < tempNpc.npc.GetRingAvoidAngle(tempNpc.npc.RingPosition))
                        {
                            //往右走需要展开
                            GameEvent.ScriptEvent.NpcAroundLeftArgs myArgs = new GameEvent.ScriptEvent.NpcAroundLeftArgs();
                            myArgs.ObjectID = tempNpc.npc.ID;
                            if (tempNpc.npc.RingPosition >= 0 && tempNpc.npc.RingPosition < tempNpc.npc.ringAngle.Count)
                                myArgs.distance = tempNpc.npc.ringAngle[tempNpc.npc.RingPosition];
                            else
                                myArgs.distance = 1000;
                            GameEvent.ScriptEvent.NpcAroundLeftEvent(this, myArgs);
                        }
                    }
                }




            }
            catch (Exception ex)
            {
                Debug.Output(ex.ToString());
            }
        }

        #region 攻击和格挡抉择
        void PlanValueChange(bool Reply, int value, ref int current, int init, int max)
        {
            // With Reply set, current steps toward init: the step is added when current is below
            // init and subtracted otherwise. So current 30, init 50 and step 10 give 40; current
            // 50 also gives 40; and current 45 overshoots to 55.
            if (Reply)
            {
                if (current < init)
                    current = current + value;
                else
                    current = current - value;
            }
            else
            {
                // Without Reply the step is simply added, so a negative step lowers the value.
                current = current + value;
            }
            // The result is clamped into 0 to max, so a max of 0 forces 0.
            if (current < 0)
                current = 0;
            if (current > max)
                current = max;
        }

        public void PlanValueChangeEvent(PlanEventType changeType)
        {

            // Every plan cooldown drops by one, never below 0, whatever the event type.
            currentBlockPlanCD = currentBlockPlanCD <= 0 ? 0 : currentBlockPlanCD - 1;
            currentBeHitPlanCD = currentBeHitPlanCD <= 0 ? 0 : currentBeHitPlanCD - 1;
            currentParryPlanCD = currentParryPlanCD <= 0 ? 0 : currentParryPlanCD - 1;
            currentPerfectParryPlanCD = currentPerfectParryPlanCD <= 0 ? 0 : currentPerfectParryPlanCD - 1;
            currentDodgePlanCD = currentDodgePlanCD <= 0 ? 0 : currentDodgePlanCD - 1;
            currentAngerPlanCD = currentAngerPlanCD <= 0 ? 0 : currentAngerPlanCD - 1;
            currentAttackPlanCD = currentAttackPlanCD <= 0 ? 0 : currentAttackPlanCD - 1;
            currentShowPlanCD = currentShowPlanCD <= 0 ? 0 : currentShowPlanCD - 1;
            currentPatrolPlanCD = currentPatrolPlanCD <= 0 ? 0 : currentPatrolPlanCD - 1;
            currentLeisurePlanCD = currentLeisurePlanCD <= 0 ? 0 : currentLeisurePlanCD - 1;

            // For the event type, all ten running plans are nudged using that event's reply flag
            // and step for each plan, its baseline as init and its max as the clamp. Every setting
            // is reread from kvLogic on each call.
            switch (changeType)
            {
                // In the code shown, BeHit comes from ApplySkillHit, and Block, Parry and
                // PerfectParry come from ApplySkillDefence.
                case PlanEventType.BeHit:
                    {
                        PlanValueChange(BlockPlanReplyBeHit, BlockPlanChangeBeHit, ref currentBlockPlan, BlockPlan, BlockPlanMax);
                        PlanValueChange(BeHitPlanReplyBeHit, BeHitPlanChangeBeHit, ref currentBeHitPlan, BeHitPlan, BeHitPlanMax);
                        PlanValueChange(ParryPlanReplyBeHit, ParryPlanChangeBeHit, ref currentParryPlan, ParryPlan, ParryPlanMax);
                        PlanValueChange(PerfectParryPlanReplyBeHit, PerfectParryPlanChangeBeHit, ref currentPerfectParryPlan, PerfectParryPlan, PerfectParryPlanMax);
                        PlanValueChange(DodgePlanReplyBeHit, DodgePlanChangeBeHit, ref currentDodgePlan, DodgePlan, DodgePlanMax);
                        PlanValueChange(AngerPlanReplyBeHit, AngerPlanChangeBeHit, ref currentAngerPlan, AngerPlan, AngerPlanMax);
                        PlanValueChange(AttackPlanReplyBeHit, AttackPlanChangeBeHit, ref currentAttackPlan, AttackPlan, AttackPlanMax);
                        PlanValueChange(ShowPlanReplyBeHit, ShowPlanChangeBeHit, ref currentShowPlan, ShowPlan, ShowPlanMax);
                        PlanValueChange(PatrolPlanReplyBeHit, PatrolPlanChangeBeHit, ref currentPatrolPlan, PatrolPlan, PatrolPlanMax);
                        PlanValueChange(LeisurePlanReplyBeHit, LeisurePlanChangeBeHit, ref currentLeisurePlan, LeisurePlan, LeisurePlanMax);
                    }
                    break;
                case PlanEventType.Block:
                    {
                        PlanValueChange(BlockPlanReplyBlock, BlockPlanChangeBlock, ref currentBlockPlan, BlockPlan, BlockPlanMax);
                        PlanValueChange(BeHitPlanReplyBlock, BeHitPlanChangeBlock, ref currentBeHitPlan, BeHitPlan, BeHitPlanMax);
                        PlanValueChange(ParryPlanReplyBlock, ParryPlanChangeBlock, ref currentParryPlan, ParryPlan, ParryPlanMax);
                        PlanValueChange(PerfectParryPlanReplyBlock, PerfectParryPlanChangeBlock, ref currentPerfectParryPlan, PerfectParryPlan, PerfectParryPlanMax);
                        PlanValueChange(DodgePlanReplyBlock, DodgePlanChangeBlock, ref currentDodgePlan, DodgePlan, DodgePlanMax);
                        PlanValueChange(AngerPlanReplyBlock, AngerPlanChangeBlock, ref currentAngerPlan, AngerPlan, AngerPlanMax);
                        PlanValueChange(AttackPlanReplyBlock, AttackPlanChangeBlock, ref currentAttackPlan, AttackPlan, AttackPlanMax);
                        PlanValueChange(ShowPlanReplyBlock, ShowPlanChangeBlock, ref currentShowPlan, ShowPlan, ShowPlanMax);
                        PlanValueChange(PatrolPlanReplyBlock, PatrolPlanChangeBlock, ref currentPatrolPlan, PatrolPlan, PatrolPlanMax);
                        PlanValueChange(LeisurePlanReplyBlock, LeisurePlanChangeBlock, ref currentLeisurePlan, LeisurePlan, LeisurePlanMax);
                    }
                    break;
                case PlanEventType.Parry:
                    {
                        PlanValueChange(BlockPlanReplyParry, BlockPlanChangeParry, ref currentBlockPlan, BlockPlan, BlockPlanMax);
                        PlanValueChange(BeHitPlanReplyParry, BeHitPlanChangeParry, ref currentBeHitPlan, BeHitPlan, BeHitPlanMax);
                        PlanValueChange(ParryPlanReplyParry, ParryPlanChangeParry, ref currentParryPlan, ParryPlan, ParryPlanMax);
                        PlanValueChange(PerfectParryPlanReplyParry, PerfectParryPlanChangeParry, ref currentPerfectParryPlan, PerfectParryPlan, PerfectParryPlanMax);
                        PlanValueChange(DodgePlanReplyParry, DodgePlanChangeParry, ref currentDodgePlan, DodgePlan, DodgePlanMax);
                        PlanValueChange(AngerPlanReplyParry, AngerPlanChangeParry, ref currentAngerPlan, AngerPlan, AngerPlanMax);
                        PlanValueChange(AttackPlanReplyParry, AttackPlanChangeParry, ref currentAttackPlan, AttackPlan, AttackPlanMax);
                        PlanValueChange(ShowPlanReplyParry, ShowPlanChangeParry, ref currentShowPlan, ShowPlan, ShowPlanMax);
                        PlanValueChange(PatrolPlanReplyParry, PatrolPlanChangeParry, ref currentPatrolPlan, PatrolPlan, PatrolPlanMax);
                        PlanValueChange(LeisurePlanReplyParry, LeisurePlanChangeParry, ref currentLeisurePlan, LeisurePlan, LeisurePlanMax);
                    }
                    break;
                case PlanEventType.PerfectParry:
                    {
                        PlanValueChange(BlockPlanReplyPerfectParry, BlockPlanChangePerfectParry, ref currentBlockPlan, BlockPlan, BlockPlanMax);
                        PlanValueChange(BeHitPlanReplyPerfectParry, BeHitPlanChangePerfectParry, ref currentBeHitPlan, BeHitPlan, BeHitPlanMax);
                        PlanValueChange(ParryPlanReplyPerfectParry, ParryPlanChangePerfectParry, ref currentParryPlan, ParryPlan, ParryPlanMax);
                        PlanValueChange(PerfectParryPlanReplyPerfectParry, PerfectParryPlanChangePerfectParry, ref currentPerfectParryPlan, PerfectParryPlan, PerfectParryPlanMax);
                        PlanValueChange(DodgePlanReplyPerfectParry, DodgePlanChangePerfectParry, ref currentDodgePlan, DodgePlan, DodgePlanMax);
                        PlanValueChange(AngerPlanReplyPerfectParry, AngerPlanChangePerfectParry, ref currentAngerPlan, AngerPlan, AngerPlanMax);
                        PlanValueChange(AttackPlanReplyPerfectParry, AttackPlanChangePerfectParry, ref currentAttackPlan, AttackPlan, AttackPlanMax);
                        PlanValueChange(ShowPlanReplyPerfectParry, ShowPlanChangePerfectParry, ref currentShowPlan, ShowPlan, ShowPlanMax);
                        PlanValueChange(PatrolPlanReplyPerfectParry, PatrolPlanChangePerfectParry, ref currentPatrolPlan, PatrolPlan, PatrolPlanMax);
                        PlanValueChange(LeisurePlanReplyPerfectParry, LeisurePlanChangePerfectParry, ref currentLeisurePlan, LeisurePlan, LeisurePlanMax);
                    }
                    break;
                // Attack, Dodge and Time follow the same pattern with their own reply flags and
                // steps.
                case PlanEventType.Attack:
                    {
                        PlanValueChange(BlockPlanReplyAttack, BlockPlanChangeAttack, ref currentBlockPlan, BlockPlan, BlockPlanMax);
                        PlanValueChange(BeHitPlanReplyAttack, BeHitPlanChangeAttack, ref currentBeHitPlan, BeHitPlan, BeHitPlanMax);
                        PlanValueChange(ParryPlanReplyAttack, ParryPlanChangeAttack, ref currentParryPlan, ParryPlan, ParryPlanMax);
                        PlanValueChange(PerfectParryPlanReplyAttack, PerfectParryPlanChangeAttack, ref currentPerfectParryPlan, PerfectParryPlan, PerfectParryPlanMax);
                        PlanValueChange(DodgePlanReplyAttack, DodgePlanChangeAttack, ref currentDodgePlan, DodgePlan, DodgePlanMax);
                        PlanValueChange(AngerPlanReplyAttack, AngerPlanChangeAttack, ref currentAngerPlan, AngerPlan, AngerPlanMax);
                        PlanValueChange(AttackPlanReplyAttack, AttackPlanChangeAttack, ref currentAttackPlan, AttackPlan, AttackPlanMax);
                        PlanValueChange(ShowPlanReplyAttack, ShowPlanChangeAttack, ref currentShowPlan, ShowPlan, ShowPlanMax);
                        PlanValueChange(PatrolPlanReplyAttack, PatrolPlanChangeAttack, ref currentPatrolPlan, PatrolPlan, PatrolPlanMax);
                        PlanValueChange(LeisurePlanReplyAttack, LeisurePlanChangeAttack, ref currentLeisurePlan, LeisurePlan, LeisurePlanMax);
                    }
                    break;
                case PlanEventType.Dodge:
                    {
                        PlanValueChange(BlockPlanReplyDodge, BlockPlanChangeDodge, ref currentBlockPlan, BlockPlan, BlockPlanMax);
                        PlanValueChange(BeHitPlanReplyDodge, BeHitPlanChangeDodge, ref currentBeHitPlan, BeHitPlan, BeHitPlanMax);
                        PlanValueChange(ParryPlanReplyDodge, ParryPlanChangeDodge, ref currentParryPlan, ParryPlan, ParryPlanMax);
                        PlanValueChange(PerfectParryPlanReplyDodge, PerfectParryPlanChangeDodge, ref currentPerfectParryPlan, PerfectParryPlan, PerfectParryPlanMax);
                        PlanValueChange(DodgePlanReplyDodge, DodgePlanChangeDodge, ref currentDodgePlan, DodgePlan, DodgePlanMax);
                        PlanValueChange(AngerPlanReplyDodge, AngerPlanChangeDodge, ref currentAngerPlan, AngerPlan, AngerPlanMax);
                        PlanValueChange(AttackPlanReplyDodge, AttackPlanChangeDodge, ref currentAttackPlan, AttackPlan, AttackPlanMax);
                        PlanValueChange(ShowPlanReplyDodge, ShowPlanChangeDodge, ref currentShowPlan, ShowPlan, ShowPlanMax);
                        PlanValueChange(PatrolPlanReplyDodge, PatrolPlanChangeDodge, ref currentPatrolPlan, PatrolPlan, PatrolPlanMax);
                        PlanValueChange(LeisurePlanReplyDodge, LeisurePlanChangeDodge, ref currentLeisurePlan, LeisurePlan, LeisurePlanMax);
                    }
                    break;
                case PlanEventType.Time:
                    {
                        PlanValueChange(BlockPlanReplyTime, BlockPlanChangeTime, ref currentBlockPlan, BlockPlan, BlockPlanMax);
                        PlanValueChange(BeHitPlanReplyTime, BeHitPlanChangeTime, ref currentBeHitPlan, BeHitPlan, BeHitPlanMax);
                        PlanValueChange(ParryPlanReplyTime, ParryPlanChangeTime, ref currentParryPlan, ParryPlan, ParryPlanMax);
                        PlanValueChange(PerfectParryPlanReplyTime, PerfectParryPlanChangeTime, ref currentPerfectParryPlan, PerfectParryPlan, PerfectParryPlanMax);
                        PlanValueChange(DodgePlanReplyTime, DodgePlanChangeTime, ref currentDodgePlan, DodgePlan, DodgePlanMax);
                        PlanValueChange(AngerPlanReplyTime, AngerPlanChangeTime, ref currentAngerPlan, AngerPlan, AngerPlanMax);
                        PlanValueChange(AttackPlanReplyTime, AttackPlanChangeTime, ref currentAttackPlan, AttackPlan, AttackPlanMax);
                        PlanValueChange(ShowPlanReplyTime, ShowPlanChangeTime, ref currentShowPlan, ShowPlan, ShowPlanMax);
                        PlanValueChange(PatrolPlanReplyTime, PatrolPlanChangeTime, ref currentPatrolPlan, PatrolPlan, PatrolPlanMax);
                        PlanValueChange(LeisurePlanReplyTime, LeisurePlanChangeTime, ref currentLeisurePlan, LeisurePlan, LeisurePlanMax);
                    }
                    break;
            }
        }
        #endregion

        #region 招式攻击逻辑
        public HitTypes GetSkillHitType(int skillStateID)
        {
            // Hit type of a skill state, defaulting to Light for unknown IDs.
            SkillState skillState = TableList.GetSkillState(skillStateID);
            if (skillState == null)
                return HitTypes.Light;
            return skillState.HitType;
        }

        public void ApplySkillHit(ulong attackerID, int skillStateID)
        {
            GameWorld.Instance.Output("[Script Skill Info]ApplySkillHit-----------: " + attackerID.ToString() + ", " + skillStateID.ToString(), 6);
            // An unknown attacker or skill state aborts before any state changes.
            Object attacker = SceneMgr.GetInstance().GetObject(attackerID);
            if (attacker == null)
                return;

            SkillState skillState = TableList.GetSkillState(skillStateID);
            if (skillState == null)
                return;

            this.BeHitAttackerID = attacker.ID;
            this.BeHitSkillState = skillState;
            {
                // Both balance changes and the BeHit plan shift happen before the reaction check.
                // A negative change also restarts each side's recovery lock.
                attacker.AddBalance(skillState.BalanceAttack);
                AddBalance(skillState.BalanceBeAttack);
                PlanValueChangeEvent(PlanEventType.BeHit);

                // Balance is read after the exchange, so a hit that drains it to 0 skips the
                // reaction request.
                if (Balance > 0)
                    ApplySkillControlState(attacker, skillState);
            }
            // The play-speed change, hit effect and stop-animation test run even when the reaction
            // was skipped.
            ApplySkillPlaySpeed(skillState);
            PlaySkillHitEffect(attacker, skillState);
            TestStopAnimation();

        }
        private void PlaySkillHitEffect(Object attacker, SkillState skillState)
        {
            // Spawns the be-hit effect at the last collision point recorded in m_HitArgs, with
            // zero rotation.
            SceneMgr.GetInstance().CreateEffect(ID, (uint)skillState.BeHitEffectID, "", m_HitArgs.v3CollisionPos, new Mathematics.Vector3(0 ,0,0), skillState.BeHitEffectScale, 0);
        }
        private void ApplySkillControlState(Object attacker, SkillState skillState)
        {
            ControlState controlState = skillState.ControlState;
            // Without a control state, the plain BeAttacked request is sent.
            if (controlState == null)
            {
                SendStateMachineRequest("BeAttacked");
            }
            else
            {
                string targetState = "";
                switch (controlState.Type)
                {
                    // Knock-back and knock-down clear any pending BeAttacked request first, then
                    // pick the ground or air variant through OnGround. AKnockBack and Float use a
                    // fixed state.
                    case ControlStateTypes.GKnockBack:
                        {
                            ClearStateMachineRequest("BeAttacked");
                            targetState = OnGround() ? "GKnockBack" : "AKnockBack";
                            SendStateMachineRequest(targetState);
                        }
                        break;
                    case ControlStateTypes.AKnockBack:
                        {
                            ClearStateMachineRequest("BeAttacked");
                            targetState = "AKnockBack"; //空中
                            SendStateMachineRequest(targetState);
                        } break;
                    case ControlStateTypes.KnockDown:
                        { //注意：击飞的状态和击倒的状态是两个状态
                            ClearStateMachineRequest("BeAttacked"); //先清空播放监听，重置播放状态，否则Statemachine不能正常运行
                            targetState = OnGround() ? "GKnockDown" : "AKnockDown";
                            SendStateMachineRequest(targetState);
                        }
                        break;
                    case ControlStateTypes.Float:
                        { 
                            ClearStateMachineRequest("BeAttacked"); //先清空播放监听，重置播放状态，否则Statemachine不能正常运行
                            targetState = "Float";
                            SendStateMachineRequest(targetState); 
                        }
                        break;
                    // Unknown types send BeAttacked without clearing anything.
                    default:
                        {
                            targetState = "BeAttacked";
                            SendStateMachineRequest(targetState);
                        }
                        break;
                }

                // The current state is read only for the log line.
                string strCurrentState = StateMachineGetState();
                GameWorld.Instance.Output("[Script Skill Info]ApplySkillControlState: " + skillState.ID.ToString() + "(" + strCurrentState + ")----->(" + targetState + ")", 6);
            }
        }

        private void ApplySkillPlaySpeed(SkillState skillState)
        {
            // A zero or negative duration leaves every play speed unchanged.
            if(skillState.PlaySpeedOnHitDuration <= 0)
                return ;

            // Every NPC within 1000 of the player, and then this object, gets the skill's rate and
            // duration with the same start tick. A null NPC list logs an error and returns before
            // this object is changed.
            List<Npc> res = NpcMgr.GetInstance().GetNpcAroundPlayer(1000);
            if (res == null)
            {
                Debug.Error(string.Format("[ApplySkillPlaySpeed] can't find npcs"), "ApplySkillPlaySpeed", "E:\\work\\git\\EngineCode\\sword3\\Source\\IXMERENEngineDX11\\Script\\GameObject\\Object.cs", 4622);
                return;
            }

            long now_tick = GameEvent.GameWorldEvent.GetElapsedMilliseconds();
            foreach (Npc npc in res)
            {
                npc.PlaySpeedRate = skillState.PlaySpeedOnHit;
                npc.PlaySpeedRateDuration = skillState.PlaySpeedOnHitDuration;
                npc.PlaySpeedRateEnterTime = now_tick;
            }

            PlaySpeedRate = skillState.PlaySpeedOnHit;
            PlaySpeedRateDuration = skillState.PlaySpeedOnHitDuration;
            PlaySpeedRateEnterTime = now_tick;
        }

        #region 玩家战斗流程事件
        public void SkillTrigger(object sender, EventArgs args, ulong uTargetID)
        {
            // args must be a SkillTriggerArgs, or the cast throws.
            GameWorldEvent.SkillTriggerArgs e = (GameWorldEvent.SkillTriggerArgs)args;

            // Triggers meant for another object, or with a negative index, are ignored.
            if (e.ObjectID != this.ID || e.Index < 0)
                return;

            // The trigger type selects cast notification, execution damage, invulnerability or
            // fast-dodge handling. Other types do nothing.
            switch ((SkillTriggerType)e.TypeID)
            {
                case SkillTriggerType.eSTT_CastSkillNotify:
                    OnCastSkillNotifyToEmemy(uTargetID, e.Index);
                    break;
                case SkillTriggerType.eSTT_Execute:
                    OnBeExecutedNotify(uTargetID, e.Index);
                    break;
                case SkillTriggerType.eSTT_GodProof:
                    OnGodProofChange(e.State);
                    break;
                case SkillTriggerType.eSTT_FastDodge:
                    OnFastDodgeChange(uTargetID, e.State, e.Index);
                    break;
            }
        }
        private void OnCastSkillNotifyToEmemy(ulong uTargetID, int nSkillIndex)
        {
            GameWorld.Instance.Output("[Skill]OnCastSkillNotifyToEmemy-------------------ID = [" + this.ID.ToString() + "]: ", 6);
            // Raises CastSkill with this object as attacker, the target and the cast skill's
            // template ID. Target 0 or no cast skill ends early.
            if (uTargetID == 0)
                return;

           Skill skill = GetCastSkill();
           if (skill == null)
               return ;

            GameEvent.ScriptEvent.CastSkillArgs myArgs = new GameEvent.ScriptEvent.CastSkillArgs();
            myArgs.AttackID = ID;
            myArgs.TargetID = uTargetID;
            myArgs.SkillID = skill.templateID;
            myArgs.Index = nSkillIndex;
            GameEvent.ScriptEvent.CastSkill(this, myArgs);
        }

        private void OnBeExecutedNotify(ulong target, int nSkillIndex)
        {
            GameWorld.Instance.Output("[Skill]OnBeExecutedNotify-------------------ID = [" + this.ID.ToString() + "]: ", 6);

            // Looks up the executing object, maps the trigger index through this object's
            // BeExecutedSkillState table, and applies that state's damage with GetHurt.
            Object objAttacker = SceneMgr.GetInstance().GetObject(target);
            if (objAttacker == null)
                return ;

            int skillStateID = GetBeExecutedSkillStateID(objAttacker, nSkillIndex);
            SkillState skillState = TableList.GetSkillState(skillStateID);
            // An unmapped index yields -1, and when GetSkillState then returns null, no damage is
            // dealt.
            if (skillState == null)
                return;

            GetHurt(skillStateID);
        }

        public bool IsGodProof()
        {
            return m_bGodProof;
        }
        private void OnGodProofChange(int nState)
        {
            GameWorld.Instance.Output("[Skill]OnGodProofChange-------------------ID = [" + this.ID.ToString() + "]: State = " + nState.ToString(), 6);

            // Enter turns invulnerability on and Leave turns it off. Any other state leaves it as
            // it was.
            SkillTriggerState state = (SkillTriggerState)nState;
            if (state == SkillTriggerState.eSTS_Enter)
                m_bGodProof = true;

            if (state == SkillTriggerState.eSTS_Leave)
                m_bGodProof = false;

        }

        public int GetFastDodgeIndex()
        {
            return m_nFastDodgeIndex;
        }
        private void OnFastDodgeChange(ulong target, int nState, int nSkillIndex)
        {
            GameWorld.Instance.Output("[Skill]OnFastDodgeChange-------------------ID = [" + this.ID.ToString() + "]: State = " + nState.ToString(), 6);

            SkillTriggerState state = (SkillTriggerState)nState;

            // The target is told that this object is the one it can dodge, whatever the state.
            Object objTarget = SceneMgr.GetInstance().GetObject(target);
            if (objTarget != null)
                objTarget.WhoCanDodge = this.ID;

            // The skill index is kept on Enter and reset to -1 on Leave.
            if (state == SkillTriggerState.eSTS_Enter)
                m_nFastDodgeIndex = nSkillIndex;

            if (state == SkillTriggerState.eSTS_Leave)
                m_nFastDodgeIndex = -1;

        }
        public int GetFastDodgeType()
        {
            // Returns -1 outside a fast-dodge window or without a cast skill. Otherwise returns
            // the skill's dodge type at the recorded index.
            if (m_nFastDodgeIndex < 0)
                return -1;

            Skill skill = GetCastSkill();
            if (skill == null)
                return -1;

            return skill.GetDodgeType(m_nFastDodgeIndex);
        }

        #endregion 玩家战斗流程事件

        public void SetDefenceState(DefenceStates eType)
        {
            GameWorld.Instance.Output("[Script Skill Info][" + this.ID.ToString() + "]SetDefenceState-----------:" + eType.ToString(), 6);

            eDefenceState = eType;
        }
        public void CheckParryState(ulong victimID, int skillStateID)
        {
            // Classifies a defence by how long Defend has been held, and returns without change
            // for an unknown skill state.
            SkillState skillState = TableList.GetSkillState(skillStateID);
            if (skillState == null)
                return;

            // A previous parry or perfect-parry result reverts to DS_Normal first, so a stale
            // result never carries over.
            if (eDefenceState == DefenceStates.DS_Parry || eDefenceState == DefenceStates.DS_Perfect_Parry)
            {
                eDefenceState = DefenceStates.DS_Normal;
            }
            long currentTime = GameEvent.GameWorldEvent.GetElapsedMilliseconds();
            long BeginTime = InputControl.Instance.GetDownTime(InputControl.InputState.Defend);
            // Elapsed time since the Defend press, in the units GetElapsedMilliseconds and
            // GetDownTime share.
            long currentTick = currentTime - BeginTime;

            // X < t <= Y gives perfect parry and Y < t <= Z gives parry. With (0, 150, 400), 100
            // gives perfect parry, 300 gives parry and 500 leaves the state unchanged; states such
            // as DS_BeUnloaded are kept when no window matches.
            if (skillState.v3ParryTime.X < currentTick && currentTick <= skillState.v3ParryTime.Y)
                eDefenceState = DefenceStates.DS_Perfect_Parry;
            else if (skillState.v3ParryTime.Y < currentTick && currentTick <= skillState.v3ParryTime.Z)
                eDefenceState = DefenceStates.DS_Parry;
        }

        public void ApplySkillDefence(ulong attackerID, int skillStateID)
        {
            GameWorld.Instance.Output("[Script Skill Info]ApplySkillDefence-----------: " + attackerID.ToString() + ", " + skillStateID.ToString(), 6);

            // An unknown attacker or skill state aborts before anything is recorded.
            Object attacker = SceneMgr.GetInstance().GetObject(attackerID);
            if (attacker == null)
                return;

            SkillState skillState = TableList.GetSkillState(skillStateID);
            if (skillState == null)
                return;

            this.BeHitAttackerID = attacker.ID;
            this.BeHitSkillState = skillState;

            // Parry and perfect parry use their own balance pairs and plan events. Every other
            // state, DS_None and DS_Normal included, is treated as a block.
            switch (eDefenceState)
            {
                case DefenceStates.DS_Parry:
                    {
                        attacker.AddBalance(skillState.BalanceParry);
                        AddBalance(skillState.BalanceBeParry);
                        PlanValueChangeEvent(PlanEventType.Parry);
                    }
                    break;
                case DefenceStates.DS_Perfect_Parry:
                    {
                        attacker.AddBalance(skillState.BalancePerfectParry);
                        AddBalance(skillState.BalanceBePerfectParry);
                        PlanValueChangeEvent(PlanEventType.PerfectParry);
                    }
                    break;
                default: //格挡
                    {
                        attacker.AddBalance(skillState.BalanceBlock);
                        AddBalance(skillState.BalanceBeBlock);
                        PlanValueChangeEvent(PlanEventType.Block);
                    }
                    break;
            }
            // The defence animation runs only if this object keeps positive balance, but the
            // effect always plays.
            if (Balance > 0)
                ApplySkillDefenceState(attacker, skillState);

            //特效
            PlaySkillDefenceStateEffect(attacker, skillState);
        }

        private void ApplySkillDefenceState(Object attacker, SkillState skillState)
        {
            // Yaw from this object toward the attacker, used both for the parry turn and the block
            // quadrant.
            float fAngle = ScriptCommon.CustomFunction.GetYawFromVector(this.Position, attacker.Position); //格挡方向

            string defenceState = "Block";
            string attackStage = null;

            if (skillState != null)
            {
                Random rdm = new Random();
                // Roll from 0 to 99. A roll below the skill's parry or block rebound rate makes
                // the attacker break its attack.
                int RdmValue = rdm.Next(0, showBalanceTime);

                if (eDefenceState == DefenceStates.DS_Parry || eDefenceState == DefenceStates.DS_Perfect_Parry)
                {
                    if(RdmValue < skillState.PerryReboundAttackRate)
                        attackStage = "AttackBreak";
                }
                else
                {
                    if(RdmValue < skillState.BlockReboundAttackRate)
                        attackStage = "AttackBreak";
                }
            }

            if (eDefenceState == DefenceStates.DS_Parry || eDefenceState == DefenceStates.DS_Perfect_Parry)
            {
                defenceState = "Parry";

                // On a parry, an attacker whose balance is 0 or less is unloaded instead. This
                // replaces any rebound roll with BeUnloaded.
                bool toUnload = false;
                if(attacker.Balance <= 0)
                {
                    toUnload = true;
                }

                if(toUnload)
                {
                    defenceState = "Unload";
                    attackStage = "BeUnloaded";
                }
                // The yaw is truncated to an integer before it becomes the new facing.
                this.Direction = (int)fAngle;
            }

            MorphemeBroadcastMessage(defenceState);

            BlockTypes blockType = BlockTypes.Horizontal;
            float modDirection = 0;
            float deltDirection = ScriptCommon.CustomFunction.MinimumDeltaDirection(this.Direction, fAngle);
            // Snaps the facing difference to whole quarter turns by truncating toward zero. A
            // difference of 2.0 divides to 1.27 and becomes π/2, while -2.0 becomes -π/2, before
            // NormalizeDirection.
            float blockQuad = (int)(deltDirection / (float)(Math.PI / 2)) * (float)(Math.PI / 2);
            modDirection = ScriptCommon.CustomFunction.NormalizeDirection(blockQuad);

            // The lambda only returns the skill state's block type.
            Func<BlockTypes> TestGetBlocvkType = () =>
            {
                return skillState.BlockType;
            };

            blockType = TestGetBlocvkType();
            this.MorphemeSendParam("BlockType", (float)blockType);
            this.MorphemeSendParam("BlockDirection", modDirection);

            // The attacker receives the block type only when it also gets a reaction message.
            if(attackStage != null)
            {
                attacker.MorphemeBroadcastMessage(attackStage);
                attacker.MorphemeSendParam("BlockType", (float)blockType);
            }
        }

        private void PlaySkillDefenceStateEffect(Object attacker, SkillState skillState)
        {
            // Parry and perfect parry have their own effects, and every other state uses the block
            // effect. All spawn at the recorded collision point.
            if (eDefenceState == DefenceStates.DS_Parry)
                SceneMgr.GetInstance().CreateEffect(ID, (uint)skillState.ParryEffectID, "", m_HitArgs.v3CollisionPos, new Mathematics.Vector3(0, 0, 0), skillState.ParryEffectScale, 0);

            else if (eDefenceState == DefenceStates.DS_Perfect_Parry)
                    SceneMgr.GetInstance().CreateEffect(ID, (uint)skillState.PerfectParryEffectID, "", m_HitArgs.v3CollisionPos, new Mathematics.Vector3(0, 0, 0), skillState.PerfectParryEffectScale, 0);
            else
                SceneMgr.GetInstance().CreateEffect(ID, (uint)skillState.BlockEffectID, "", m_HitArgs.v3CollisionPos, new Mathematics.Vector3(0, 0, 0), skillState.BlockEffectScale, 0);
        }

        public float GetBlockDirection(ulong attackerID)
        {
            // Same quarter-turn snap as the defence animation, with no side effects. Returns 0
            // when the attacker is unknown.
            Object attacker = SceneMgr.GetInstance().GetObject(attackerID);
            if (attacker == null)
                return 0;

            float modDirection = 0;
            float fAngle = ScriptCommon.CustomFunction.GetYawFromVector(this.Position, attacker.Position);

            float deltDirection = ScriptCommon.CustomFunction.MinimumDeltaDirection(this.Direction, fAngle);
            float blockQuad = (int)(deltDirection / (float)(Math.PI / 2)) * (float)(Math.PI / 2);

            modDirection = ScriptCommon.CustomFunction.NormalizeDirection(blockQuad);
            return modDirection;
        }
        #endregion 招式攻击逻辑

        #region 死亡
        public bool DoDeath(int skillStateID)
        {
            // Death is broadcast as a frame-typed message before the death variant is chosen.
            MorphemeBroadcastMessage("Death", BroadcastType.Frame);

            SkillState statereaction = TableList.GetSkillState(skillStateID);
            int settingDeathChooser = 1; //没设置statereaction时死亡总是用DeathChooser = 1
            // DeathChooser uses the skill state's value when it is positive, otherwise 1. The int
            // goes through the float overload of MorphemeSendParam.
            if (statereaction != null && statereaction.DeathChooser > 0)
            {
                settingDeathChooser = statereaction.DeathChooser;
            }
            MorphemeSendParam("DeathChooser", settingDeathChooser);

            Player player = GameObject.SceneMgr.GetInstance().GetPlayer();
            // If the player is targeting this object, its lock is released. The method always
            // returns true.
            if (player != null && player.GetTargetID() == this.ID)
            {//解除自动锁定
                player.UnLockNpc();
            }

            return true;
        }
        #endregion


        public void SendAnimationDriverParam(string param, float value)
        {
            // Same name, value and trigger sequence as MorphemeSendParam, but on the
            // animationDriver table and without the ControlParameters prefix.
            if (kvApplication == null)
                return;

            Table animationDriver = kvApplication.GetTable("animationDriver");
            if (animationDriver == null)
                return;

            animationDriver.Set("sendParamName", param);
            animationDriver.Clear("sendParamValue");
            animationDriver.Set("sendParamValue", value);
            animationDriver.Clear("sendParam");
            animationDriver.Set("sendParam", 1);
        }

        #region Balance
        // 兵力改变
        public void AddBalance(int nValue, bool bOver = false)
        {
            // bOver replaces the balance instead of adding to it. Either way the Balance setter
            // clamps the result.
            if (bOver)
                Balance = nValue;
            else
                Balance += nValue;

            // 被攻击触发
            if (nValue < 0)
                BalanceRecoverLockTimeStart = GameEvent.GameWorldEvent.GetElapsedMilliseconds();
        }

        // 闪避之类的操作后兵力恢复，实际上瞬间兵力动作，这里只是修改数值，真正意义上的显示在ui层完成
        public void AddDodgeBalance()
        {
            // Adds the configured dodge balance through the same clamping path.
            AddBalance(dodgeBalance);
        }
        #endregion

        #region Anchor
        /// <summary>
        /// Anchors bound to this object, scanned by QueryBindedAnchor. The list must be assigned
        /// before that call.
        /// </summary>
        public System.Collections.Generic.List<GameObject.Anchor.ObjectAnchor> listBindedAnchor;
        public System.Collections.Generic.List<GameObject.Anchor.ObjectAnchor> LoadAnchorFromFile(string strMdlPath)
        {
            // Swaps the text after the last dot for .Model and .Model.JsonAP. The path must
            // contain a dot, since LastIndexOf returns -1 otherwise and Substring throws.
            int nPos = strMdlPath.LastIndexOf('.');
            string strModelTabPath = strMdlPath.Substring(0, nPos) + ".Model";
            string strModelAPTabPath = strMdlPath.Substring(0, nPos) + ".Model.JsonAP";

            System.Collections.Generic.List<GameObject.Anchor.ObjectAnchor> outList = new System.Collections.Generic.List<GameObject.Anchor.ObjectAnchor>();

            // Both files are opened relative to the working directory. Anchors from the .Model
            // table come first in the returned list, followed by those from the AP table.
            Script.Table tabModelTaleData = new Script.Table(Environment.CurrentDirectory + "\\" + strModelTabPath);
            Script.Table tabModelAPTaleData = new Script.Table(Environment.CurrentDirectory + "\\" + strModelAPTabPath);

            _ParseAnchorTable(tabModelTaleData, outList);
            _ParseAnchorTable(tabModelAPTaleData, outList);

            return outList;
        }
        public void _ParseAnchorTable(Script.Table tabData, System.Collections.Generic.List<GameObject.Anchor.ObjectAnchor> listAnchor)
        {
            // An empty source table adds nothing.
            if (tabData.IsEmpty()) return;

            // 锚点
            Script.Table tabAnchorList = tabData.GetTable("anchorpoint");
            // Children are keyed by the strings 0 to num-1. Empty entries are skipped without
            // shifting later indexes.
            int nAnchorTabCount = tabAnchorList.GetInteger("num");

            for (int i = 0; i < nAnchorTabCount; ++i)
            {
                Script.Table anchorTable = tabAnchorList.GetTable(Convert.ToString(i));
                if (anchorTable.IsEmpty()) continue;

                Mathematics.Vector3 lt = anchorTable.GetFloat3("_translation");
                Mathematics.Vector4 ltR = anchorTable.GetFloat4("_rotation");
                Mathematics.Vector3 lS = anchorTable.GetFloat3("_scaling");

                // The enable flag defaults to 1, and Convert.ToBoolean treats any nonzero value as
                // true.
                int nEnable = anchorTable.Get("anchorPointEnable", 1);
                Script.Table tabAnchorProperty = anchorTable.GetTable("_property");
                GameObject.Anchor.ObjectAnchor objAnchor = new GameObject.Anchor.ObjectAnchor(lt, ltR, lS, this.ID, Convert.ToBoolean(nEnable), tabAnchorProperty);
                listAnchor.Add(objAnchor);
            }
        }

        public System.Collections.Generic.List<GameObject.Anchor.ObjectAnchor> QueryBindedAnchor(GameObject.Anchor.ObjectAnchorType eType)
        {
            System.Collections.Generic.List<GameObject.Anchor.ObjectAnchor> resultList = new System.Collections.Generic.List<GameObject.Anchor.ObjectAnchor>();
            for (int i = 0; i < listBindedAnchor.Count; ++i)
            {
                // Keeps enabled anchors whose _anchortype matches eType. ObjectAnchorType.All
                // matches every enabled anchor.
                GameObject.Anchor.ObjectAnchorType eAnchorType = (GameObject.Anchor.ObjectAnchorType)listBindedAnchor[i].GetPropertyTable().GetInteger("_anchortype");
                if ((eType == eAnchorType || eType == GameObject.Anchor.ObjectAnchorType.All) && listBindedAnchor[i].Enabled)
                    resultList.Add(listBindedAnchor[i]);
            }
            return resultList;
        }

        public void SetAdditionalDeltaTranslation(Mathematics.Vector3 deltaTranslation)
        {
            if (kvApplication == null)
                return;

            Table morpheme = kvApplication.GetTable("morpheme");
            if (morpheme == null)
                return;

            // Replaces the morpheme's additional delta translation, clearing the old value first.
            morpheme.Clear("additionalDeltaTranslation");
            morpheme.Set("additionalDeltaTranslation", deltaTranslation);
        }

        #endregion Anchor

        #region Interactive Animation
        public bool IsInteractiveAnimation = false;
        public float HorizonAxisSpeed = 0.0f;
        public float VerticalAxisSpeed = 1.0f;
        public float PrevHorizonAxisSpeed = 0.0f;
        public float PrevVerticalAxisSpeed = 1.0f;

        public float UpdateInteractiveAnimationDirection(Object objSource, Object objTarget, int nDirType, int nDir = -1)
        {
            float fDir = 0.0f;
            // Type 1 (Keep) applies only for nDir above 0; it returns nDir and copies the target's
            // facing to the source.
            switch (nDirType)
            {
                case 1://Keep
                    {
                        #region 保持当前角度
                        if (nDir > 0)
                        {
                            fDir = nDir;
                            objSource.Direction = objTarget.Direction;
                        }
                        #endregion 保持当前角度
                    }
                    break;
                // Type 2 (Face) turns the source toward the target and returns the normalized turn
                // it made.
                case 2: //Face
                    {
                        float fAngle = objSource.GetPointAngle(objTarget.Position);
                        fDir = ScriptCommon.CustomFunction.NormalizeDirection(fAngle - objSource.Direction);
                        objSource.Direction = fAngle;
                    }
                    break;
                // Type 3 (Align) copies and returns the target's facing. Any other type changes
                // nothing and returns 0.
                case 3: //Align
                    {
                        fDir = objTarget.Direction;
                        objSource.Direction = objTarget.Direction;
                    }
                    break;
            }
            return fDir;
        }

        public void PlayInteractiveAnimation(int nAnimationID, ulong uTargetID)
        {
            Table hAnimTable = TableList.GetInteractiveAnimation(nAnimationID);
            // An unknown animation ID or target logs a warning and stops before either object
            // turns.
            if (hAnimTable == null || hAnimTable.IsEmpty())
            {
                Debug.Output("[Warning]Interactive Animation ID don't exist." + nAnimationID.ToString());
                return;
            }

            Object objTarget = SceneMgr.GetInstance().GetObject(uTargetID);
            if (objTarget == null)
            {
                Debug.Output("[Warning]Interactive Animation target don't exist." + uTargetID.ToString());
                return;
            }

            string strName = hAnimTable.GetString("name");

            #region 位置对齐信息

            
            string strTargetAnimation = hAnimTable.GetString("targetAnimation");

            float fDir = 0.0f;

            int nDirType = hAnimTable.GetInteger("directionType");
            int nTargetDirType = hAnimTable.GetInteger("targetDirectionType");


            int nDir = -1;
            int nTargetDir = -1;
            if (hAnimTable.Has("direction"))
            {
                nDir = hAnimTable.GetInteger("direction");
            }
            if (hAnimTable.Has("targetDirection"))
            {
                nTargetDir = hAnimTable.GetInteger("direction");
            }

            // Only this object's turn is kept in fDir. The target is turned with the row's target
            // direction type, and that result is dropped.
            fDir = UpdateInteractiveAnimationDirection(this, objTarget, nDirType, nDir);
            UpdateInteractiveAnimationDirection(objTarget, this, nTargetDirType, nTargetDir);

            #region 距离设置
            if (hAnimTable.Has("distance"))
            {
                
                float fDistacne = hAnimTable.GetFloat("distance");
                // Distances below 0.000001 count as unset and leave the previous compensation in
                // place.
                if (fDistacne >= 0.000001)
                {
                    //位置对齐情况
                    if (hAnimTable.Has("initPosition") && hAnimTable.Has("targetInitPosition"))
                    {
                        Mathematics.Vector3 v3InitTran = hAnimTable.GetFloat3("initPosition");
                        Mathematics.Vector3 v3TargetInitTran = hAnimTable.GetFloat3("targetInitPosition");

                        // Position alignment: the target's position, offset by the difference of
                        // the two init positions, gives the point this object should reach. The
                        // horizontal distance to it and the facing feed
                        // GetTranslationDisplacement.
                        Mathematics.Vector3 v3V = v3InitTran - v3TargetInitTran;
                        Mathematics.Vector3 v3TargetFinalPos = objTarget.Position + v3V;

                        Mathematics.Vector2 v2TargetFinalPos = new Mathematics.Vector2(v3TargetFinalPos.X - this.Position.X, v3TargetFinalPos.Z - this.Position.Z);
                        fDistacne = v2TargetFinalPos.Length();
                        InterAnimDisplacementCompensation = ScriptCommon.CustomFunction.GetTranslationDisplacement(this.Direction, v3TargetFinalPos - this.Position, fDistacne);
                    }
                    else //距离对齐情况
                    {
                        // Distance alignment: the compensation is a forward shift of current minus
                        // wanted distance. Standing 300 apart with a distance of 200 gives (0, 0,
                        // 100).
                        int nCurDistance = this.GetPointDistance2D(objTarget.Position);
                        InterAnimDisplacementCompensation = new Mathematics.Vector3(0, 0, nCurDistance - fDistacne);
                        Console.WriteLine("------------" + nCurDistance + "====" + fDistacne);
                    }
                }
            }
            #endregion

            #endregion 位置对齐信息

            int nCurDistance2 = this.GetPointDistance2D(objTarget.Position);
            GameWorld.Instance.Output("[Script Skill Info]PlayInteractiveAnimation: " + strName + "-->" + strTargetAnimation + ": Dir = " + this.Direction.ToString() + ", Dis = "
                + nCurDistance2.ToString() + "-->" + InterAnimDisplacementCompensation.Length().ToString() + ", Target Dir = " + objTarget.Direction.ToString(), 6);

            // The target's animation is broadcast before this object's own.
            objTarget.MorphemeBroadcastMessage(strTargetAnimation);
            this.MorphemeBroadcastMessage(strName);
        }

        #endregion Interactive Animation

        #region Attack and Defence
        public void TestStopAnimation()
        {
            // Only when the scene enables it, the player and every NPC within 1000 of the player
            // are flagged as stopped. A null NPC list still leaves the player flagged.
            bool Enable = SceneMgr.GetInstance().TestIsEnableStopAnimation();
            if (!Enable)
                return;

            Player player = SceneMgr.GetInstance().GetPlayer();
            player.IsPlayStoped = true;

            List<Npc> res = NpcMgr.GetInstance().GetNpcAroundPlayer(1000);
            if (res == null)
                return;

            foreach (Npc npc in res)
                npc.IsPlayStoped = true;
        }

        public virtual bool HasLockTarget()
        {
            return false;
        }
        public void CalcBalance(ulong uAttackerID, int nSkillStateID)
        {
        }

        // 判断是否受到了Throw效果，处于可闪避状态
        public bool IsBeUnloading()
        {
            return eDefenceState == DefenceStates.DS_BeUnloaded;
        }
        #endregion Attack and Defence

        #region Staff Effect

        public void SetBeExecutedTarget(ulong uID)
        {
            m_uBeExecutedTargetID = uID;
        }
        public Object GetBeExecutedTarget()
        {
            // Resolves the stored ID through the scene on each call, so the result is null once
            // that object is gone.
            return SceneMgr.GetInstance().GetObject(m_uBeExecutedTargetID);
        }

        #region AdvancedJudge
        /// <summary>
        /// Tick of the last balance loss or recovery, the reference point for UpdateBalance's lock
        /// window.
        /// </summary>
        public long BalanceRecoverLockTimeStart = 0;
        public long CastSkillStartTick = 0;
        public const int SKILLSTATE_TIME_COUNT_MAX = 10;
        //这里面：0号位存储出招位的事件，1号位存储ID=1的SkillState事件，以此类推
        public int[] AttackerEventTag = new int[SKILLSTATE_TIME_COUNT_MAX];
        public void InitAdvancedJudgeData()
        {
            // Records the cast start tick and clears every event tag.
            CastSkillStartTick = GameEvent.GameWorldEvent.GetElapsedMilliseconds();
            for (int i = 0; i < SKILLSTATE_TIME_COUNT_MAX; ++i)
            {
                AttackerEventTag[i] = 0;
            }
        }

        /// <summary>
        /// 获取某个技能某个接口的持续时间
        /// </summary>
        /// <param name="nSkillID"></param>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        public int GetSkillStateTime(int nSkillID, int nIndex)
        {
            // Duration of a skill's state index, taken from the NPC stored in WhoWillAttackMe.
            // Returns 0 when that NPC or the skill is not found.
            Npc objAttacker = SceneMgr.GetInstance().GetNpc(this.WhoWillAttackMe);
            if (objAttacker == null)
                return 0;

            Skill objCasterSkill = objAttacker.GetSkill(nSkillID);
            if (objCasterSkill == null)
                return 0;

            return objCasterSkill.GetSkillStateTime(nIndex);
        }

        /// <summary>
        /// 获取被处决的skillstate
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns></returns>
        public int GetBeExecutedSkillStateID(Object objAttacker, int nIndex)
        {
            // The index is looked up as a string key in this object's BeExecutedSkillState logic
            // table. Returns -1 when the table is missing or empty, or lacks the key.
            Table tBeExecutedSkillState = this.kvLogic.GetTable("BeExecutedSkillState");
            if (tBeExecutedSkillState == null || tBeExecutedSkillState.IsEmpty())
                return -1;

            if (!tBeExecutedSkillState.Has(nIndex.ToString()))
                return -1;

            return tBeExecutedSkillState.GetInteger(nIndex.ToString());
        }
        #endregion

        public void UpdateBalance()
        {
            // 首先判断是否兵力正常
            long CurTick = GameEvent.GameWorldEvent.GetElapsedMilliseconds();
            // Strictly more than BalanceRecoverLockTime must have passed since the last loss or
            // recovery. With the default of 2000 and a last loss at 10000, a call at 12001
            // recovers, and the next recovery needs a tick above 14001.
            if (CurTick - BalanceRecoverLockTimeStart > BalanceRecoverLockTime)
            {
                // Adding the HP-dependent amount and then resetting the start tick keeps
                // recoveries at least one lock window apart. A negative amount would also restart
                // the lock inside AddBalance.
                AddBalance(BalanceRecoverPoint);
                BalanceRecoverLockTimeStart = CurTick;
            }
        }
        #endregion Staff Effect

        public bool IsEnableIK()
        {
            try
            {
                // IK is enabled when the controller's EnableIK is nonzero. A missing table or a
                // failed read gives false.
                if (kvController != null)
                {
                    int enableIk = kvController.GetInteger("EnableIK");
                    return enableIk != 0;
                }
                return false;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return false;
            }
        }
    }
}
