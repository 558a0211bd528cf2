/*
 * Builds the behaviac lookup tables that let behaviors read and write agent state and call agent
 * code through numeric ids. Load creates one AgentMeta per block and stores it in the static
 * AgentMeta._AgentMetas_ table under its own key. It then fills that meta with property entries,
 * each a name plus setter and getter lambdas that cast the agent, and with method entries, each a
 * lambda or a dedicated method object. After the five meta blocks it registers the agent classes
 * and the enum and struct value types with their comparers, gives three agent types instance
 * names, and sets one Workspace flag.
 */
using System;

namespace behaviac
{
    public partial class BehaviorLoaderImplement : BehaviorLoader
    {
        /// <summary>
        /// Does every registration in one fixed sequence. Each braced block below declares its own
        /// local meta, which is why the same variable name can be reused. The blocks share nothing
        /// except the static tables they write into, and no block reads back what an earlier one
        /// stored. If a constructor or Register call throws, Load stops at that point and the
        /// exception propagates to the caller, leaving the tables partly filled.
        /// </summary>
        public override bool Load()
        {
            // Sets a single static value on AgentMeta before any meta object is built. The number
            // is used exactly as written, and nothing else in Load refers to it.
            AgentMeta.TotalSignature = 2392350714;

            {
                //Register Agent
                AgentMeta meta = new AgentMeta(24743406) ;
                // Stores the new meta in the static table under a key that differs from the number
                // passed to the constructor just above. The five blocks use five distinct keys, so
                // their entries do not overwrite one another. The registrations that follow change
                // this object after it is already stored, so it is filled in place. This first
                // block adds no properties and casts to no concrete agent class; it registers only
                // the shared logger and the vector helpers.
                AgentMeta._AgentMetas_[2436498804] = meta ;

                //Register Methods
                meta.RegisterMethod(1045109914, new CAgentStaticMethodVoid<System.String>((param0)=>{Agent.LogMessage(param0);})) ;
                // The five vector helpers (add, clear, contains, length, remove) are registered as
                // dedicated method objects rather than lambdas, under the same five ids in every
                // block. A fresh instance of each is constructed for each meta, so no helper
                // object is shared between metas.
                meta.RegisterMethod(2521019022, new CMethod_behaviac_Agent_VectorAdd()) ;
                meta.RegisterMethod(2306090221, new CMethod_behaviac_Agent_VectorClear()) ;
                meta.RegisterMethod(3483755530, new CMethod_behaviac_Agent_VectorContains()) ;
                meta.RegisterMethod(505785840, new CMethod_behaviac_Agent_VectorLength()) ;
                meta.RegisterMethod(502968959, new CMethod_behaviac_Agent_VectorRemove()) ;
            }

            {
                //Register Agent
                AgentMeta meta = new AgentMeta(3135067670) ;
                // Builds and stores the NPC meta. Every lambda in this block casts its self
                // argument to NPC before using it. Invoking one of these entries with an agent of
                // another class therefore throws InvalidCastException, and with a null self the
                // member access throws NullReferenceException.
                AgentMeta._AgentMetas_[2923376159] = meta ;

                //Register Properties
                meta.RegisterMemberProperty(3533252666, new CMemberProperty<System.Int32>("AdjustCastDistanceIndex", (self, value) => ((NPC)self).AdjustCastDistanceIndex = value, (self) => ((NPC)self).AdjustCastDistanceIndex));
                meta.RegisterMemberProperty(2126361778, new CMemberProperty<System.String>("AIState", (self, value) => ((NPC)self).AIState = value, (self) => ((NPC)self).AIState));
                meta.RegisterMemberProperty(1835633121, new CMemberProperty<System.Int32>("AroundTime", (self, value) => ((NPC)self).AroundTime = value, (self) => ((NPC)self).AroundTime));
                // Unlike the plain field assignments around it, AttackState is read and written
                // through _get_AttackState and _set_AttackState, so whatever those accessors do
                // runs on every behavior read or write. fSkillBlockType, m_nSkillBlockType and Nil
                // use the same accessor pattern.
                meta.RegisterMemberProperty(3674916586, new CMemberProperty<System.Boolean>("AttackState", (self, value) => ((NPC)self)._set_AttackState(value), (self) => ((NPC)self)._get_AttackState()));
                meta.RegisterMemberProperty(2776550585, new CMemberProperty<System.Int32>("BalanceValue", (self, value) => ((NPC)self).BalanceValue = value, (self) => ((NPC)self).BalanceValue));
                meta.RegisterMemberProperty(2147677690, new CMemberProperty<System.Boolean>("bAppearIn", (self, value) => ((NPC)self).bAppearIn = value, (self) => ((NPC)self).bAppearIn));
                // An empty setter lambda makes the property read-only from the behavior side: a
                // write to bAround is accepted and silently dropped, while reads still return the
                // NPC's current value. bAttack, bNavigate, FightState, ID, maxHP, and the
                // PatrolPath and Plan Max/Min values, among others, follow the same pattern.
                meta.RegisterMemberProperty(918173775, new CMemberProperty<System.Boolean>("bAround", (self, value) => { }, (self) => ((NPC)self).bAround));
                meta.RegisterMemberProperty(2342490985, new CMemberProperty<System.Boolean>("bAroundLeft", (self, value) => ((NPC)self).bAroundLeft = value, (self) => ((NPC)self).bAroundLeft));
                meta.RegisterMemberProperty(3294158054, new CMemberProperty<System.Boolean>("bAroundRight", (self, value) => ((NPC)self).bAroundRight = value, (self) => ((NPC)self).bAroundRight));
                meta.RegisterMemberProperty(2817012373, new CMemberProperty<System.Boolean>("bAttack", (self, value) => { }, (self) => ((NPC)self).bAttack));
                meta.RegisterMemberProperty(332117484, new CMemberProperty<System.Int32>("BeExecutedState", (self, value) => ((NPC)self).BeExecutedState = value, (self) => ((NPC)self).BeExecutedState));
                meta.RegisterMemberProperty(2145436934, new CMemberProperty<System.Int32>("BeHit", (self, value) => ((NPC)self).BeHit = value, (self) => ((NPC)self).BeHit));
                meta.RegisterMemberProperty(2100395058, new CMemberProperty<System.Int32>("BlockIdleState", (self, value) => ((NPC)self).BlockIdleState = value, (self) => ((NPC)self).BlockIdleState));
                meta.RegisterMemberProperty(738058673, new CMemberProperty<System.Int32>("BlockState", (self, value) => ((NPC)self).BlockState = value, (self) => ((NPC)self).BlockState));
                meta.RegisterMemberProperty(4178795526, new CMemberProperty<System.Boolean>("bNavigate", (self, value) => { }, (self) => ((NPC)self).bNavigate));
                meta.RegisterMemberProperty(2524314788, new CMemberProperty<System.Int32>("CastSkillDistance", (self, value) => ((NPC)self).CastSkillDistance = value, (self) => ((NPC)self).CastSkillDistance));
                // This is a read-only string. SCENE registers a property with the same id
                // 3049957478 and the same name, also read-only, so on both metas this id resolves
                // to a string that can be read but not changed.
                meta.RegisterMemberProperty(3049957478, new CMemberProperty<System.String>("currentBehaviroEventType", (self, value) => { }, (self) => ((NPC)self).currentBehaviroEventType));
                // currentLookAtDir is read-only, while ExpectLookAtDir a few entries below is
                // writable. Through these entries a behavior can set the expected look direction
                // but can only observe the current one.
                meta.RegisterMemberProperty(2524000120, new CMemberProperty<System.Single>("currentLookAtDir", (self, value) => { }, (self) => ((NPC)self).currentLookAtDir));
                meta.RegisterMemberProperty(271715049, new CMemberProperty<System.Int32>("currentRingDistance", (self, value) => ((NPC)self).currentRingDistance = value, (self) => ((NPC)self).currentRingDistance));
                meta.RegisterMemberProperty(314899717, new CMemberProperty<System.Int32>("currentRingID", (self, value) => ((NPC)self).currentRingID = value, (self) => ((NPC)self).currentRingID));
                meta.RegisterMemberProperty(1494266656, new CMemberProperty<System.Single>("currentSpeed", (self, value) => ((NPC)self).currentSpeed = value, (self) => ((NPC)self).currentSpeed));
                meta.RegisterMemberProperty(3065044192, new CMemberProperty<System.Int32>("currentTargetDistance", (self, value) => ((NPC)self).currentTargetDistance = value, (self) => ((NPC)self).currentTargetDistance));
                // DefenceState uses the GameObject.DefenceStates enum. Near the end of Load that
                // enum is registered with its own comparer, as is every other enum that appears as
                // a property or method type in this file.
                meta.RegisterMemberProperty(3871140686, new CMemberProperty<GameObject.DefenceStates>("DefenceState", (self, value) => ((NPC)self).DefenceState = value, (self) => ((NPC)self).DefenceState));
                meta.RegisterMemberProperty(1227490273, new CMemberProperty<System.Single>("Direction", (self, value) => ((NPC)self).Direction = value, (self) => ((NPC)self).Direction));
                meta.RegisterMemberProperty(2918684283, new CMemberProperty<System.String>("EventState", (self, value) => ((NPC)self).EventState = value, (self) => ((NPC)self).EventState));
                meta.RegisterMemberProperty(4152650073, new CMemberProperty<System.Single>("ExpectLookAtDir", (self, value) => ((NPC)self).ExpectLookAtDir = value, (self) => ((NPC)self).ExpectLookAtDir));
                meta.RegisterMemberProperty(2641749626, new CMemberProperty<System.Single>("fBlockDir", (self, value) => ((NPC)self).fBlockDir = value, (self) => ((NPC)self).fBlockDir));
                meta.RegisterMemberProperty(3213425736, new CMemberProperty<System.Int32>("FightCastSkillState", (self, value) => ((NPC)self).FightCastSkillState = value, (self) => ((NPC)self).FightCastSkillState));
                meta.RegisterMemberProperty(3554292224, new CMemberProperty<System.Int32>("FightingRingAvoidAngle", (self, value) => ((NPC)self).FightingRingAvoidAngle = value, (self) => ((NPC)self).FightingRingAvoidAngle));
                meta.RegisterMemberProperty(170461982, new CMemberProperty<System.Boolean>("FightState", (self, value) => { }, (self) => ((NPC)self).FightState));
                // fSkillBlockType is a Single reached through accessor methods, whereas
                // m_nSkillBlockType below is an Int32 with its own accessor pair. On this meta
                // GetSkillBlockType returns int, while the PLAYER method under the same id returns
                // float.
                meta.RegisterMemberProperty(767249763, new CMemberProperty<System.Single>("fSkillBlockType", (self, value) => ((NPC)self)._set_fSkillBlockType(value), (self) => ((NPC)self)._get_fSkillBlockType()));
                // GroupCount and GroupNum are UInt32, while GroupIndex and GroupDelayTime are
                // Int32. GetPoolSkill below also takes a uint group count among its int arguments,
                // so the group count keeps its unsigned type on both the property side and the
                // method side.
                meta.RegisterMemberProperty(892693830, new CMemberProperty<System.UInt32>("GroupCount", (self, value) => ((NPC)self).GroupCount = value, (self) => ((NPC)self).GroupCount));
                meta.RegisterMemberProperty(705864290, new CMemberProperty<System.Int32>("GroupDelayTime", (self, value) => ((NPC)self).GroupDelayTime = value, (self) => ((NPC)self).GroupDelayTime));
                meta.RegisterMemberProperty(3784046471, new CMemberProperty<System.Int32>("GroupIndex", (self, value) => ((NPC)self).GroupIndex = value, (self) => ((NPC)self).GroupIndex));
                meta.RegisterMemberProperty(1707756462, new CMemberProperty<System.UInt32>("GroupNum", (self, value) => ((NPC)self).GroupNum = value, (self) => ((NPC)self).GroupNum));
                // ID is a read-only UInt64 on this meta. SCENE registers its own ID under the same
                // id 99515279 as a UInt32, because each meta object keeps its own entries. A
                // behavior reading ID therefore gets a different value type depending on which
                // meta resolves it.
                meta.RegisterMemberProperty(99515279, new CMemberProperty<System.UInt64>("ID", (self, value) => { }, (self) => ((NPC)self).ID));
                meta.RegisterMemberProperty(3544225611, new CMemberProperty<System.Int32>("intDirection", (self, value) => ((NPC)self).intDirection = value, (self) => ((NPC)self).intDirection));
                meta.RegisterMemberProperty(2807778360, new CMemberProperty<GameObject.JobType>("Job", (self, value) => ((NPC)self).Job = value, (self) => ((NPC)self).Job));
                meta.RegisterMemberProperty(1921290322, new CMemberProperty<System.Int32>("LeftSpacing", (self, value) => ((NPC)self).LeftSpacing = value, (self) => ((NPC)self).LeftSpacing));
                // LogicState holds a GameObject.AIStates value and accepts writes. The string
                // AIState property above is a separate entry with its own member.
                meta.RegisterMemberProperty(2336981251, new CMemberProperty<GameObject.AIStates>("LogicState", (self, value) => ((NPC)self).LogicState = value, (self) => ((NPC)self).LogicState));
                // LookPoint, PlayerPostion and SearchAnchorPositon are read-only Vector3 values.
                // NpcCurrentPosition, RayNpcCurrentPosition, SourcePoint, TeamPlayerLastPosition
                // and WanderPoint accept writes. Vector3 itself gets a comparer registration at
                // the end of Load.
                meta.RegisterMemberProperty(3126273604, new CMemberProperty<Vector3>("LookPoint", (self, value) => { }, (self) => ((NPC)self).LookPoint));
                meta.RegisterMemberProperty(3086132144, new CMemberProperty<System.Int32>("m_nSkillBlockType", (self, value) => ((NPC)self)._set_m_nSkillBlockType(value), (self) => ((NPC)self)._get_m_nSkillBlockType()));
                // maxHP and maxSpeed are read-only, while currentSpeed above is writable. Through
                // these entries a behavior can change the current speed but cannot change the
                // maximum.
                meta.RegisterMemberProperty(1154933237, new CMemberProperty<System.Int32>("maxHP", (self, value) => { }, (self) => ((NPC)self).maxHP));
                meta.RegisterMemberProperty(1232732470, new CMemberProperty<System.Single>("maxSpeed", (self, value) => { }, (self) => ((NPC)self).maxSpeed));
                meta.RegisterMemberProperty(1881597251, new CMemberProperty<GameObject.MoveStates>("MoveState", (self, value) => { }, (self) => ((NPC)self).MoveState));
                meta.RegisterMemberProperty(1849269859, new CMemberProperty<System.Int32>("nDeBugVariable", (self, value) => ((NPC)self).nDeBugVariable = value, (self) => ((NPC)self).nDeBugVariable));
                meta.RegisterMemberProperty(1991394702, new CMemberProperty<System.Boolean>("NegativeShield", (self, value) => ((NPC)self).NegativeShield = value, (self) => ((NPC)self).NegativeShield));
                meta.RegisterMemberProperty(2828638971, new CMemberProperty<System.String>("nickName", (self, value) => { }, (self) => ((NPC)self).nickName));
                // Nil carries a System.Object value through _get_Nil and _set_Nil. It is the only
                // object-typed property in this block, and PLAYER registers an identical entry.
                meta.RegisterMemberProperty(2989984339, new CMemberProperty<System.Object>("Nil", (self, value) => ((NPC)self)._set_Nil(value), (self) => ((NPC)self)._get_Nil()));
                meta.RegisterMemberProperty(863137183, new CMemberProperty<Vector3>("NpcCurrentPosition", (self, value) => ((NPC)self).NpcCurrentPosition = value, (self) => ((NPC)self).NpcCurrentPosition));
                meta.RegisterMemberProperty(2460675662, new CMemberProperty<System.Int32>("NpcTargetCount", (self, value) => { }, (self) => ((NPC)self).NpcTargetCount));
                meta.RegisterMemberProperty(3855733650, new CMemberProperty<System.Int32>("nSendStopMessageIndex", (self, value) => ((NPC)self).nSendStopMessageIndex = value, (self) => ((NPC)self).nSendStopMessageIndex));
                meta.RegisterMemberProperty(3584457778, new CMemberProperty<System.Int32>("nSkillTime", (self, value) => ((NPC)self).nSkillTime = value, (self) => ((NPC)self).nSkillTime));
                meta.RegisterMemberProperty(1748993772, new CMemberProperty<System.Int32>("Offensive", (self, value) => ((NPC)self).Offensive = value, (self) => ((NPC)self).Offensive));
                meta.RegisterMemberProperty(1981443168, new CMemberProperty<System.Int32>("OffensiveStepMax", (self, value) => ((NPC)self).OffensiveStepMax = value, (self) => ((NPC)self).OffensiveStepMax));
                meta.RegisterMemberProperty(1687259151, new CMemberProperty<System.Int32>("OffensiveStepMin", (self, value) => ((NPC)self).OffensiveStepMin = value, (self) => ((NPC)self).OffensiveStepMin));
                meta.RegisterMemberProperty(893783679, new CMemberProperty<System.Int32>("ParryState", (self, value) => ((NPC)self).ParryState = value, (self) => ((NPC)self).ParryState));
                // The six PatrolPath entries (A and B, each with a Start and a Team variant) are
                // read-only Int32 values. Methods such as SetPatrolPath and SetPatrolPathPoint are
                // registered separately further down.
                meta.RegisterMemberProperty(970206406, new CMemberProperty<System.Int32>("PatrolPathA", (self, value) => { }, (self) => ((NPC)self).PatrolPathA));
                meta.RegisterMemberProperty(1714508272, new CMemberProperty<System.Int32>("PatrolPathAStart", (self, value) => { }, (self) => ((NPC)self).PatrolPathAStart));
                meta.RegisterMemberProperty(1734504458, new CMemberProperty<System.Int32>("PatrolPathATeam", (self, value) => { }, (self) => ((NPC)self).PatrolPathATeam));
                meta.RegisterMemberProperty(318340869, new CMemberProperty<System.Int32>("PatrolPathB", (self, value) => { }, (self) => ((NPC)self).PatrolPathB));
                meta.RegisterMemberProperty(1473858413, new CMemberProperty<System.Int32>("PatrolPathBStart", (self, value) => { }, (self) => ((NPC)self).PatrolPathBStart));
                meta.RegisterMemberProperty(3790996132, new CMemberProperty<System.Int32>("PatrolPathBTeam", (self, value) => { }, (self) => ((NPC)self).PatrolPathBTeam));
                // patrolState accepts writes, while TeamPatrolState further down, of the same
                // GameObject.PatrolState type, is read-only.
                meta.RegisterMemberProperty(2355265917, new CMemberProperty<GameObject.PatrolState>("patrolState", (self, value) => ((NPC)self).patrolState = value, (self) => ((NPC)self).patrolState));
                meta.RegisterMemberProperty(941848098, new CMemberProperty<System.Int32>("Performance", (self, value) => ((NPC)self).Performance = value, (self) => ((NPC)self).Performance));
                meta.RegisterMemberProperty(2331607246, new CMemberProperty<System.Int32>("PerformanceCD", (self, value) => ((NPC)self).PerformanceCD = value, (self) => ((NPC)self).PerformanceCD));
                // Each plan category (Anger, Attack, BeHit, Block, Dodge, Leisure, Parry, Patrol,
                // PerfectParry, Show) has a read-only Max and Min here and a writable PlanCurrent
                // value registered among these entries.
                meta.RegisterMemberProperty(3718559356, new CMemberProperty<System.Int32>("PlanAngerMax", (self, value) => { }, (self) => ((NPC)self).PlanAngerMax));
                meta.RegisterMemberProperty(3475984915, new CMemberProperty<System.Int32>("PlanAngerMin", (self, value) => { }, (self) => ((NPC)self).PlanAngerMin));
                meta.RegisterMemberProperty(738263097, new CMemberProperty<System.Int32>("PlanAttackMax", (self, value) => { }, (self) => ((NPC)self).PlanAttackMax));
                meta.RegisterMemberProperty(1049289814, new CMemberProperty<System.Int32>("PlanAttackMin", (self, value) => { }, (self) => ((NPC)self).PlanAttackMin));
                meta.RegisterMemberProperty(2016733761, new CMemberProperty<System.Int32>("PlanBeHitMax", (self, value) => { }, (self) => ((NPC)self).PlanBeHitMax));
                meta.RegisterMemberProperty(1790905902, new CMemberProperty<System.Int32>("PlanBeHitMin", (self, value) => { }, (self) => ((NPC)self).PlanBeHitMin));
                meta.RegisterMemberProperty(776656205, new CMemberProperty<System.Int32>("PlanBlockMax", (self, value) => { }, (self) => ((NPC)self).PlanBlockMax));
                meta.RegisterMemberProperty(1019293986, new CMemberProperty<System.Int32>("PlanBlockMin", (self, value) => { }, (self) => ((NPC)self).PlanBlockMin));
                // The ten PlanCurrent entries, from Anger to Show, are plain assignments. Their
                // setters pass any Int32 straight to the NPC member, unlike the fixed Max and Min
                // bounds around them.
                meta.RegisterMemberProperty(2002518766, new CMemberProperty<System.Int32>("PlanCurrentAnger", (self, value) => ((NPC)self).PlanCurrentAnger = value, (self) => ((NPC)self).PlanCurrentAnger));
                meta.RegisterMemberProperty(4130701581, new CMemberProperty<System.Int32>("PlanCurrentAttack", (self, value) => ((NPC)self).PlanCurrentAttack = value, (self) => ((NPC)self).PlanCurrentAttack));
                meta.RegisterMemberProperty(554279131, new CMemberProperty<System.Int32>("PlanCurrentBeHit", (self, value) => ((NPC)self).PlanCurrentBeHit = value, (self) => ((NPC)self).PlanCurrentBeHit));
                meta.RegisterMemberProperty(3509706341, new CMemberProperty<System.Int32>("PlanCurrentBlock", (self, value) => ((NPC)self).PlanCurrentBlock = value, (self) => ((NPC)self).PlanCurrentBlock));
                meta.RegisterMemberProperty(239289851, new CMemberProperty<System.Int32>("PlanCurrentDodge", (self, value) => ((NPC)self).PlanCurrentDodge = value, (self) => ((NPC)self).PlanCurrentDodge));
                meta.RegisterMemberProperty(1609319222, new CMemberProperty<System.Int32>("PlanCurrentLeisure", (self, value) => ((NPC)self).PlanCurrentLeisure = value, (self) => ((NPC)self).PlanCurrentLeisure));
                meta.RegisterMemberProperty(2698809234, new CMemberProperty<System.Int32>("PlanCurrentParry", (self, value) => ((NPC)self).PlanCurrentParry = value, (self) => ((NPC)self).PlanCurrentParry));
                meta.RegisterMemberProperty(1617957517, new CMemberProperty<System.Int32>("PlanCurrentPatrol", (self, value) => ((NPC)self).PlanCurrentPatrol = value, (self) => ((NPC)self).PlanCurrentPatrol));
                meta.RegisterMemberProperty(2283882205, new CMemberProperty<System.Int32>("PlanCurrentPerfectParry", (self, value) => ((NPC)self).PlanCurrentPerfectParry = value, (self) => ((NPC)self).PlanCurrentPerfectParry));
                meta.RegisterMemberProperty(1009438661, new CMemberProperty<System.Int32>("PlanCurrentShow", (self, value) => ((NPC)self).PlanCurrentShow = value, (self) => ((NPC)self).PlanCurrentShow));
                meta.RegisterMemberProperty(4118348713, new CMemberProperty<System.Int32>("PlanDodgeMax", (self, value) => { }, (self) => ((NPC)self).PlanDodgeMax));
                meta.RegisterMemberProperty(3891455942, new CMemberProperty<System.Int32>("PlanDodgeMin", (self, value) => { }, (self) => ((NPC)self).PlanDodgeMin));
                meta.RegisterMemberProperty(2722433798, new CMemberProperty<System.Int32>("PlanLeisureMax", (self, value) => { }, (self) => ((NPC)self).PlanLeisureMax));
                meta.RegisterMemberProperty(2966351721, new CMemberProperty<System.Int32>("PlanLeisureMin", (self, value) => { }, (self) => ((NPC)self).PlanLeisureMin));
                meta.RegisterMemberProperty(3822731961, new CMemberProperty<System.Int32>("PlanParryMax", (self, value) => { }, (self) => ((NPC)self).PlanParryMax));
                meta.RegisterMemberProperty(4048660182, new CMemberProperty<System.Int32>("PlanParryMin", (self, value) => { }, (self) => ((NPC)self).PlanParryMin));
                meta.RegisterMemberProperty(2448324585, new CMemberProperty<System.Int32>("PlanPatrolMax", (self, value) => { }, (self) => ((NPC)self).PlanPatrolMax));
                meta.RegisterMemberProperty(2204472198, new CMemberProperty<System.Int32>("PlanPatrolMin", (self, value) => { }, (self) => ((NPC)self).PlanPatrolMin));
                meta.RegisterMemberProperty(3932431973, new CMemberProperty<System.Int32>("PlanPerfectParryMax", (self, value) => { }, (self) => ((NPC)self).PlanPerfectParryMax));
                meta.RegisterMemberProperty(4176462346, new CMemberProperty<System.Int32>("PlanPerfectParryMin", (self, value) => { }, (self) => ((NPC)self).PlanPerfectParryMin));
                meta.RegisterMemberProperty(3387174509, new CMemberProperty<System.Int32>("PlanShowMax", (self, value) => { }, (self) => ((NPC)self).PlanShowMax));
                meta.RegisterMemberProperty(3681536514, new CMemberProperty<System.Int32>("PlanShowMin", (self, value) => { }, (self) => ((NPC)self).PlanShowMin));
                // PlanType is a writable GameObject.PlanEventType. GetPlanType among the methods
                // returns the same enum type.
                meta.RegisterMemberProperty(1792790325, new CMemberProperty<GameObject.PlanEventType>("PlanType", (self, value) => ((NPC)self).PlanType = value, (self) => ((NPC)self).PlanType));
                meta.RegisterMemberProperty(1800650460, new CMemberProperty<Vector3>("PlayerPostion", (self, value) => { }, (self) => ((NPC)self).PlayerPostion));
                // playerState is a writable GameObject.FightingState, and that enum gets its own
                // comparer registration at the end of Load.
                meta.RegisterMemberProperty(2718294864, new CMemberProperty<GameObject.FightingState>("playerState", (self, value) => ((NPC)self).playerState = value, (self) => ((NPC)self).playerState));
                meta.RegisterMemberProperty(2331414133, new CMemberProperty<System.Boolean>("PlayerTarget", (self, value) => { }, (self) => ((NPC)self).PlayerTarget));
                meta.RegisterMemberProperty(156334975, new CMemberProperty<System.Int32>("PoolIndex", (self, value) => ((NPC)self).PoolIndex = value, (self) => ((NPC)self).PoolIndex));
                meta.RegisterMemberProperty(2133238429, new CMemberProperty<System.Boolean>("PositiveShield", (self, value) => ((NPC)self).PositiveShield = value, (self) => ((NPC)self).PositiveShield));
                // QueueCD (Int64) and QueueCDint (Int32) are separate writable entries, and each
                // setter assigns only its own member.
                meta.RegisterMemberProperty(2690643486, new CMemberProperty<System.Int64>("QueueCD", (self, value) => ((NPC)self).QueueCD = value, (self) => ((NPC)self).QueueCD));
                meta.RegisterMemberProperty(2646390642, new CMemberProperty<System.Int32>("QueueCDint", (self, value) => ((NPC)self).QueueCDint = value, (self) => ((NPC)self).QueueCDint));
                meta.RegisterMemberProperty(3856456577, new CMemberProperty<System.Int32>("QueueIndex", (self, value) => ((NPC)self).QueueIndex = value, (self) => ((NPC)self).QueueIndex));
                meta.RegisterMemberProperty(532061800, new CMemberProperty<System.Int32>("QueueTab", (self, value) => ((NPC)self).QueueTab = value, (self) => ((NPC)self).QueueTab));
                meta.RegisterMemberProperty(2867561073, new CMemberProperty<System.Int32>("Rage", (self, value) => ((NPC)self).Rage = value, (self) => ((NPC)self).Rage));
                meta.RegisterMemberProperty(1026667553, new CMemberProperty<System.Int32>("RageCD", (self, value) => ((NPC)self).RageCD = value, (self) => ((NPC)self).RageCD));
                meta.RegisterMemberProperty(655505221, new CMemberProperty<System.Int32>("RayLeftAngle", (self, value) => ((NPC)self).RayLeftAngle = value, (self) => ((NPC)self).RayLeftAngle));
                meta.RegisterMemberProperty(1498643918, new CMemberProperty<Vector3>("RayNpcCurrentPosition", (self, value) => ((NPC)self).RayNpcCurrentPosition = value, (self) => ((NPC)self).RayNpcCurrentPosition));
                meta.RegisterMemberProperty(3484276726, new CMemberProperty<System.Int32>("RayRightAngle", (self, value) => ((NPC)self).RayRightAngle = value, (self) => ((NPC)self).RayRightAngle));
                meta.RegisterMemberProperty(933241532, new CMemberProperty<System.Int32>("RightSpacing", (self, value) => ((NPC)self).RightSpacing = value, (self) => ((NPC)self).RightSpacing));
                meta.RegisterMemberProperty(1877135413, new CMemberProperty<System.Int32>("RingPosition", (self, value) => { }, (self) => ((NPC)self).RingPosition));
                meta.RegisterMemberProperty(1880031715, new CMemberProperty<Vector3>("SearchAnchorPositon", (self, value) => { }, (self) => ((NPC)self).SearchAnchorPositon));
                meta.RegisterMemberProperty(493776165, new CMemberProperty<System.Int32>("SkillStateTime", (self, value) => ((NPC)self).SkillStateTime = value, (self) => ((NPC)self).SkillStateTime));
                meta.RegisterMemberProperty(4070199974, new CMemberProperty<System.Int32>("SlotID", (self, value) => ((NPC)self).SlotID = value, (self) => ((NPC)self).SlotID));
                meta.RegisterMemberProperty(2318819765, new CMemberProperty<Vector3>("SourcePoint", (self, value) => ((NPC)self).SourcePoint = value, (self) => ((NPC)self).SourcePoint));
                meta.RegisterMemberProperty(3942472005, new CMemberProperty<System.Single>("TargetAngle", (self, value) => ((NPC)self).TargetAngle = value, (self) => ((NPC)self).TargetAngle));
                meta.RegisterMemberProperty(831305810, new CMemberProperty<GameObject.PatrolState>("TeamPatrolState", (self, value) => { }, (self) => ((NPC)self).TeamPatrolState));
                meta.RegisterMemberProperty(1338411620, new CMemberProperty<Vector3>("TeamPlayerLastPosition", (self, value) => ((NPC)self).TeamPlayerLastPosition = value, (self) => ((NPC)self).TeamPlayerLastPosition));
                // TimeA and TimeB are writable Int64 values, the same width as the long returned
                // by GetTimerCount below.
                meta.RegisterMemberProperty(1398320479, new CMemberProperty<System.Int64>("TimeA", (self, value) => ((NPC)self).TimeA = value, (self) => ((NPC)self).TimeA));
                meta.RegisterMemberProperty(2020998812, new CMemberProperty<System.Int64>("TimeB", (self, value) => ((NPC)self).TimeB = value, (self) => ((NPC)self).TimeB));
                meta.RegisterMemberProperty(3217333231, new CMemberProperty<Vector3>("WanderPoint", (self, value) => ((NPC)self).WanderPoint = value, (self) => ((NPC)self).WanderPoint));

                //Register Methods
                meta.RegisterMethod(2920770614, new CAgentMethod<EBTStatus, int>((self, nValue) => ((NPC)self).AddBalance(nValue)));
                meta.RegisterMethod(2600105831, new CAgentMethod<EBTStatus, ulong, int>((self, attackID, skillStateID) => ((NPC)self).ApplySkillDefence(attackID, skillStateID)));
                meta.RegisterMethod(3944618581, new CAgentMethod<EBTStatus, ulong, int>((self, attackID, skillStateID) => ((NPC)self).ApplySkillHit(attackID, skillStateID)));
                // This entry and the next two are void entries whose lambdas are empty. The id and
                // parameter types are registered, but a call does nothing and ignores its
                // arguments.
                meta.RegisterMethod(681780971, new CAgentMethodVoid<System.Single>((self, Distance) => { }));
                meta.RegisterMethod(3863872370, new CAgentMethodVoid<System.UInt64, System.UInt32>((self, ID, Status) => { }));
                meta.RegisterMethod(1077061309, new CAgentMethodVoid<System.Single>((self, Distance) => { }));
                // Parameterless EBTStatus methods such as AroundStateChange pass their status
                // straight back through the wrapper, with nothing added by the lambda.
                meta.RegisterMethod(2851989522, new CAgentMethod<EBTStatus>((self) => ((NPC)self).AroundStateChange()));
                meta.RegisterMethod(2984721725, new CAgentMethod<EBTStatus>((self) => ((NPC)self).AroundToCharacterChange()));
                // AroundToCharacterLeft and AroundToCharacterRight both take a ulong character id
                // followed by an int radius, in that order.
                meta.RegisterMethod(3434658278, new CAgentMethod<EBTStatus, ulong, int>((self, CharacterID, nRadius) => ((NPC)self).AroundToCharacterLeft(CharacterID, nRadius)));
                meta.RegisterMethod(2419827672, new CAgentMethod<EBTStatus, ulong, int>((self, CharacterID, nRadius) => ((NPC)self).AroundToCharacterRight(CharacterID, nRadius)));
                meta.RegisterMethod(3130649584, new CAgentMethod<EBTStatus>((self) => ((NPC)self).AroundToPointChange()));
                // AroundToPointLeft and AroundToPointRight use dedicated CMethod_behaviac_NPC
                // classes, constructed with no arguments, instead of lambdas. Their parameter
                // handling lives inside those classes, so their signatures cannot be read from
                // this table. GetPositionAngle, MoveToPosition, the SetVector3 family and
                // WithinSight are registered the same way.
                meta.RegisterMethod(3364675032, new CMethod_behaviac_NPC_AroundToPointLeft());
                meta.RegisterMethod(845122314, new CMethod_behaviac_NPC_AroundToPointRight());
                meta.RegisterMethod(3785537697, new CAgentMethodVoid<System.UInt64, System.Int32, System.Int32>((self, uAttackID, nSkillID, nIndex) => { }));
                meta.RegisterMethod(2836651820, new CAgentMethod<EBTStatus, int, System.Single>((self, avoidDirection, avoidDistance) => ((NPC)self).Avoid(avoidDirection, avoidDistance)));
                meta.RegisterMethod(3636266062, new CAgentMethodVoid<System.Int32, System.Single>((self, Direction, Distance) => { }));
                meta.RegisterMethod(1636824211, new CAgentMethodVoid<System.UInt64, System.UInt64>((self, AttackerID, VictimID) => { }));
                meta.RegisterMethod(4154749107, new CAgentMethodVoid<System.UInt64, System.UInt64>((self, DeathID, KillerID) => { }));
                meta.RegisterMethod(2018295856, new CAgentMethodVoid<System.UInt64, System.String, System.Int32>((self, AttackerID, SkillAnimation, SkillStateID) => { }));
                // On NPC, CalcBalance takes only an attacker id. The PLAYER entry under the same
                // id 2140531913 also takes an int skill state id, so the argument list depends on
                // which meta resolves the call.
                meta.RegisterMethod(2140531913, new CAgentMethod<EBTStatus, ulong>((self, uAttackerID) => ((NPC)self).CalcBalance(uAttackerID)));
                // CastSkill takes no argument here, while the PLAYER entry with the same id
                // expects an int skill id.
                meta.RegisterMethod(3415733825, new CAgentMethod<EBTStatus>((self) => ((NPC)self).CastSkill()));
                meta.RegisterMethod(2454025640, new CAgentMethod<EBTStatus>((self) => ((NPC)self).CheckSkill()));
                meta.RegisterMethod(939456686, new CAgentMethodVoid<System.Int32, System.Single>((self, CollisionDirection, CollisionSpeed) => { }));
                meta.RegisterMethod(1856584839, new CAgentMethod<EBTStatus>((self) => ((NPC)self).CompleteHighestPriorityEvent()));
                // ComputeDistance receives its three ints in the order nTargetDistance, nDstance,
                // nDeviation. The lambda passes them positionally, so swapping the arguments in a
                // behavior swaps their roles.
                meta.RegisterMethod(4205686454, new CAgentMethod<EBTStatus, int, int, int>((self, nTargetDistance, nDstance, nDeviation) => ((NPC)self).ComputeDistance(nTargetDistance, nDstance, nDeviation)));
                meta.RegisterMethod(1825391660, new CAgentMethod<EBTStatus, int>((self, skillStateID) => ((NPC)self).DoDeath(skillStateID)));
                meta.RegisterMethod(1587525223, new CAgentMethod<EBTStatus, bool>((self, Inward) => ((NPC)self).EnterTargetRingList(Inward)));
                meta.RegisterMethod(4164368625, new CAgentMethod<EBTStatus, ulong>((self, killerID) => ((NPC)self).FireKillEvent(killerID)));
                meta.RegisterMethod(3134632433, new CAgentMethod<EBTStatus, int>((self, fightingRing) => ((NPC)self).ForceEnterTargetRingList(fightingRing)));
                meta.RegisterMethod(1600344038, new CAgentMethod<EBTStatus>((self) => ((NPC)self).FreeSearchAnchor()));
                // GetBlockDirection maps an attack id to a float. PLAYER registers the same id
                // with the same signature.
                meta.RegisterMethod(3364320915, new CAgentMethod<float, ulong>((self, AttackID) => ((NPC)self).GetBlockDirection(AttackID)));
                meta.RegisterMethod(1069789395, new CAgentMethod<int>((self) => ((NPC)self).GetChaseDistance()));
                meta.RegisterMethod(1403968037, new CAgentMethod<string>((self) => ((NPC)self).GetCurrentBehaciorEventType()));
                // GetForceRelations returns a GameObject.ForceRelations value rather than an
                // EBTStatus. That enum gets its own comparer registration below.
                meta.RegisterMethod(2472273631, new CAgentMethod<GameObject.ForceRelations, ulong>((self, targetID) => ((NPC)self).GetForceRelations(targetID)));
                meta.RegisterMethod(2331689809, new CAgentMethod<EBTStatus, int, ulong>((self, nHeal, AttackerID) => ((NPC)self).GetHeal(nHeal, AttackerID)));
                meta.RegisterMethod(572393909, new CAgentMethod<EBTStatus>((self) => ((NPC)self).GetHpHide()));
                meta.RegisterMethod(1184371134, new CAgentMethod<EBTStatus, int, ulong>((self, nDamage, AttackerID) => ((NPC)self).GetHurt(nDamage, AttackerID)));
                meta.RegisterMethod(2763509652, new CAgentMethod<EBTStatus>((self) => ((NPC)self).GetModelHide()));
                meta.RegisterMethod(3527840418, new CAgentMethod<GameObject.MoveStates>((self) => ((NPC)self).GetMoveState()));
                meta.RegisterMethod(1217543580, new CAgentMethod<EBTStatus>((self) => ((NPC)self).GetNameHide()));
                meta.RegisterMethod(3891609692, new CAgentMethod<EBTStatus>((self) => ((NPC)self).GetNavigateState()));
                meta.RegisterMethod(1269144747, new CAgentMethod<EBTStatus>((self) => ((NPC)self).GetNextPassersPath()));
                meta.RegisterMethod(2191868060, new CAgentMethod<EBTStatus>((self) => ((NPC)self).GetNextRunPath()));
                // GetPlanAnger through GetPlanShow each take a bool and return EBTStatus, covering
                // the same ten categories as the Plan properties.
                meta.RegisterMethod(346093129, new CAgentMethod<EBTStatus, bool>((self, value) => ((NPC)self).GetPlanAnger(value)));
                meta.RegisterMethod(1284655776, new CAgentMethod<EBTStatus, bool>((self, value) => ((NPC)self).GetPlanAttack(value)));
                meta.RegisterMethod(1123374204, new CAgentMethod<EBTStatus, bool>((self, value) => ((NPC)self).GetPlanBeHit(value)));
                meta.RegisterMethod(2999790274, new CAgentMethod<EBTStatus, bool>((self, value) => ((NPC)self).GetPlanBlock(value)));
                meta.RegisterMethod(1841279324, new CAgentMethod<EBTStatus, bool>((self, value) => ((NPC)self).GetPlanDodge(value)));
                meta.RegisterMethod(88554170, new CAgentMethod<EBTStatus, bool>((self, value) => ((NPC)self).GetPlanLeisure(value)));
                meta.RegisterMethod(3273685813, new CAgentMethod<EBTStatus, bool>((self, value) => ((NPC)self).GetPlanParry(value)));
                meta.RegisterMethod(3671578912, new CAgentMethod<EBTStatus, bool>((self, value) => ((NPC)self).GetPlanPatrol(value)));
                meta.RegisterMethod(201389566, new CAgentMethod<EBTStatus, bool>((self, value) => ((NPC)self).GetPlanPerfectParry(value)));
                meta.RegisterMethod(3252647389, new CAgentMethod<EBTStatus, bool>((self, value) => ((NPC)self).GetPlanShow(value)));
                meta.RegisterMethod(4107537833, new CAgentMethod<GameObject.PlanEventType>((self) => ((NPC)self).GetPlanType()));
                meta.RegisterMethod(3201826697, new CAgentMethod<string>((self) => ((NPC)self).GetPlayerAnimState()));
                meta.RegisterMethod(4182760732, new CAgentMethod<EBTStatus>((self) => ((NPC)self).GetPlayerFightState()));
                meta.RegisterMethod(3842316056, new CAgentMethod<int>((self) => ((NPC)self).GetPlayerMoveSound()));
                meta.RegisterMethod(1543089973, new CAgentMethod<float>((self) => ((NPC)self).GetPlayerMoveSpeed()));
                // GetPoolSkill has the longest argument list in this block, seven values in this
                // order: ring type, pool index, queue index, group index, group count (uint), slot
                // id and delay time. Their names match the PoolIndex, QueueIndex, GroupIndex,
                // GroupCount, SlotID and GroupDelayTime properties registered above.
                meta.RegisterMethod(311006740, new CAgentMethod<EBTStatus, int, int, int, int, uint, int, int>((self, nRingType, nPoolIndex, nQueueIndex, nGroupIndex, uGroupCount, nSlotID, nDelayTime) => ((NPC)self).GetPoolSkill(nRingType, nPoolIndex, nQueueIndex, nGroupIndex, uGroupCount, nSlotID, nDelayTime)));
                meta.RegisterMethod(4064932360, new CAgentMethod<Vector3>((self) => ((NPC)self).GetPosition()));
                meta.RegisterMethod(790508227, new CMethod_behaviac_NPC_GetPositionAngle());
                meta.RegisterMethod(269873011, new CMethod_behaviac_NPC_GetPositionDistance());
                meta.RegisterMethod(4108355572, new CMethod_behaviac_NPC_GetPositionDistance2D());
                // GetRingAvoidAngle, GetRingCount and GetTargetRingDistance each map one int
                // argument to an int result.
                meta.RegisterMethod(1258718433, new CAgentMethod<int, int>((self, _fightingRing) => ((NPC)self).GetRingAvoidAngle(_fightingRing)));
                meta.RegisterMethod(3335351180, new CAgentMethod<int, int>((self, ringPosition) => ((NPC)self).GetRingCount(ringPosition)));
                meta.RegisterMethod(4144960186, new CAgentMethod<EBTStatus>((self) => ((NPC)self).GetRunAngle()));
                meta.RegisterMethod(2108780520, new CAgentMethod<EBTStatus, bool, float>((self, LookAngle, Dir) => ((NPC)self).GetSearchAnchor(LookAngle, Dir)));
                meta.RegisterMethod(2275525929, new CAgentMethod<EBTStatus, GameObject.SkillType>((self, skillType) => ((NPC)self).GetSkill(skillType)));
                // On NPC, GetSkillBlockType returns int, the same type as the m_nSkillBlockType
                // property. The PLAYER method under this id returns float instead.
                meta.RegisterMethod(3782946403, new CAgentMethod<int, ulong, int, int>((self, uAttackID, nSkillID, nIndex) => ((NPC)self).GetSkillBlockType(uAttackID, nSkillID, nIndex)));
                meta.RegisterMethod(598510920, new CAgentMethod<int>((self) => ((NPC)self).GetSkillDistance()));
                meta.RegisterMethod(2259231710, new CAgentMethod<GameObject.HitTypes, int>((self, skillStateID) => ((NPC)self).GetSkillHitType(skillStateID)));
                meta.RegisterMethod(2033342425, new CAgentMethod<uint, int>((self, nSkillID) => ((NPC)self).GetSkillStateNum(nSkillID)));
                meta.RegisterMethod(4145123938, new CAgentMethod<int, int, int>((self, nSkillID, nIndex) => ((NPC)self).GetSkillStateTime(nSkillID, nIndex)));
                meta.RegisterMethod(1684029133, new CAgentMethod<int>((self) => ((NPC)self).GetSkillTime()));
                meta.RegisterMethod(3582651650, new CAgentMethod<uint>((self) => ((NPC)self).GetTargetCommunityCD()));
                meta.RegisterMethod(1923452455, new CAgentMethod<int, int>((self, ringPosition) => ((NPC)self).GetTargetRingDistance(ringPosition)));
                // GetTimerCount returns a long for an int index. ReSetTimer further down also
                // takes an int index.
                meta.RegisterMethod(738291304, new CAgentMethod<long, int>((self, index) => ((NPC)self).GetTimerCount(index)));
                // Int2Long returns a long from an int argument. It is wrapped like any other NPC
                // method, so the cast to NPC still applies.
                meta.RegisterMethod(1734049663, new CAgentMethod<long, int>((self, target) => ((NPC)self).Int2Long(target)));
                meta.RegisterMethod(2046154313, new CAgentMethod<EBTStatus>((self) => ((NPC)self).IsAlive()));
                meta.RegisterMethod(4199597454, new CAgentMethod<EBTStatus, ulong>((self, uObjectID) => ((NPC)self).IsPlayer(uObjectID)));
                meta.RegisterMethod(1697443667, new CAgentMethodVoid<long, int>((self, ObjectID, SoundType) => { }));
                // The shared log entry again, repeated so that NPC's own method table contains it.
                meta.RegisterMethod(1045109914, new CAgentStaticMethodVoid<System.String>((param0)=>{Agent.LogMessage(param0);})) ;
                meta.RegisterMethod(3041655277, new CAgentMethod<EBTStatus>((self) => ((NPC)self).LookAtDisable()));
                meta.RegisterMethod(1314338090, new CAgentMethod<EBTStatus, Single>((self, Direction) => ((NPC)self).LookAtEnableDirection(Direction)));
                meta.RegisterMethod(1756741315, new CMethod_behaviac_NPC_LookAtEnablePosition());
                meta.RegisterMethod(34737911, new CAgentMethod<EBTStatus, string>((self, strMsg) => ((NPC)self).MorphemeBroadcastMessage(strMsg)));
                meta.RegisterMethod(1699381559, new CAgentMethod<EBTStatus, string, float>((self, strName, fValue) => ((NPC)self).MorphemeSendParam(strName, fValue)));
                meta.RegisterMethod(833292056, new CAgentMethod<EBTStatus>((self) => ((NPC)self).MoveNavigate()));
                // MoveToAngle takes an int angle, an int distance and a bool for full speed, in
                // that order, and returns EBTStatus.
                meta.RegisterMethod(580498949, new CAgentMethod<EBTStatus, int, int, bool>((self, nAngle, nDistance, bFullSpeed) => ((NPC)self).MoveToAngle(nAngle, nDistance, bFullSpeed)));
                meta.RegisterMethod(2085443575, new CAgentMethod<EBTStatus>((self) => ((NPC)self).MoveToAvoidPath()));
                meta.RegisterMethod(3735360555, new CAgentMethod<EBTStatus>((self) => ((NPC)self).MoveToCurrentPassersPath()));
                meta.RegisterMethod(3644532092, new CAgentMethod<EBTStatus>((self) => ((NPC)self).MoveToCurrentPatrolPath()));
                meta.RegisterMethod(3823470545, new CAgentMethod<EBTStatus>((self) => ((NPC)self).MoveToPlayer()));
                meta.RegisterMethod(438892892, new CMethod_behaviac_NPC_MoveToPosition());
                meta.RegisterMethod(3715931888, new CAgentMethod<EBTStatus, int>((self, index) => ((NPC)self).MoveToScenePointWhitNavigate(index)));
                // A parameterless void entry with an empty body, so calling it has no effect.
                meta.RegisterMethod(1585824773, new CAgentMethodVoid((self) => { }));
                meta.RegisterMethod(3833584294, new CAgentMethod<EBTStatus>((self) => ((NPC)self).NextPatrolPathPoint()));
                meta.RegisterMethod(1004341094, new CAgentMethodVoid<System.Int32>((self, Num) => { }));
                meta.RegisterMethod(573514557, new CAgentMethod<EBTStatus, int>((self, nType) => ((NPC)self).Play3DSound(nType)));
                meta.RegisterMethod(2884863790, new CAgentMethod<EBTStatus>((self) => ((NPC)self).PlayDrama()));
                meta.RegisterMethod(4238807786, new CAgentMethod<EBTStatus, int, float>((self, pushedDirection, pushedSpeed) => ((NPC)self).Pushed(pushedDirection, pushedSpeed)));
                // Random forwards min and max in that order. Whether max is inclusive depends on
                // NPC.Random, not on this wrapper. PLAYER registers the same id and signature.
                meta.RegisterMethod(4253847898, new CAgentMethod<int, int, int>((self, min, max) => ((NPC)self).Random(min, max)));
                meta.RegisterMethod(3446131678, new CAgentMethod<EBTStatus>((self) => ((NPC)self).RandomRefreshNpc()));
                meta.RegisterMethod(1010640338, new CMethod_behaviac_NPC_RayTargetAngle());
                meta.RegisterMethod(2750388504, new CMethod_behaviac_NPC_RayTargetPosition());
                meta.RegisterMethod(3480712106, new CAgentMethod<EBTStatus>((self) => ((NPC)self).ResetAllSkillCD()));
                meta.RegisterMethod(2974511591, new CAgentMethod<EBTStatus>((self) => ((NPC)self).ReSetTargetCommunityCD()));
                meta.RegisterMethod(824592692, new CAgentMethod<EBTStatus, int>((self, index) => ((NPC)self).ReSetTimer(index)));
                // Say under id 702722749 differs by meta. Here and on ONLYAI it takes six strings
                // and returns EBTStatus; on PLAYER it takes six strings and returns nothing; on
                // SCENE it takes a single string and returns nothing. A behavior bound to this id
                // has to supply the arguments that the resolving meta expects.
                meta.RegisterMethod(702722749, new CAgentMethod<EBTStatus, string, string, string, string, string, string>((self, sMessage1, sMessage2, sMessage3, sMessage4, sMessage5, sMessage6) => ((NPC)self).Say(sMessage1, sMessage2, sMessage3, sMessage4, sMessage5, sMessage6)));
                meta.RegisterMethod(794204022, new CMethod_behaviac_NPC_SaySomething());
                meta.RegisterMethod(996108872, new CAgentMethod<EBTStatus>((self) => ((NPC)self).SearchLookAtPoint()));
                meta.RegisterMethod(651306209, new CAgentMethod<EBTStatus, string, float>((self, strName, fValue) => ((NPC)self).SendAnimationDriverParam(strName, fValue)));
                meta.RegisterMethod(1797625541, new CAgentMethod<EBTStatus, string>((self, request) => ((NPC)self).SendStateMachineRequest(request)));
                meta.RegisterMethod(259479422, new CAgentMethod<EBTStatus, ulong, string>((self, targetID, request) => ((NPC)self).SendTargetStateMachineRequest(targetID, request)));
                meta.RegisterMethod(3722492085, new CAgentMethod<EBTStatus, ulong>((self, uAttackID) => ((NPC)self).SetAttacker(uAttackID)));
                // SetAvoidState and SetPushedState further down both take a float angle followed
                // by a float speed and return EBTStatus.
                meta.RegisterMethod(2931399352, new CAgentMethod<EBTStatus, float, float>((self, fAvoidDegree, fSpeed) => ((NPC)self).SetAvoidState(fAvoidDegree, fSpeed)));
                meta.RegisterMethod(739632562, new CAgentMethod<EBTStatus, bool>((self, bDisarm) => ((NPC)self).SetDisarm(bDisarm)));
                meta.RegisterMethod(207300647, new CAgentMethod<EBTStatus, bool>((self, bHide) => ((NPC)self).SetHpHide(bHide)));
                meta.RegisterMethod(3490251736, new CAgentMethod<EBTStatus, bool>((self, bHide) => ((NPC)self).SetModelHide(bHide)));
                meta.RegisterMethod(1200417567, new CAgentMethod<EBTStatus, bool>((self, bHide) => ((NPC)self).SetNameHide(bHide)));
                meta.RegisterMethod(1840483610, new CAgentMethod<EBTStatus, string>((self, sName) => ((NPC)self).SetNpcName(sName)));
                meta.RegisterMethod(888383844, new CMethod_behaviac_NPC_SetNpcNameObject());
                meta.RegisterMethod(2100559096, new CAgentMethod<EBTStatus, int, int>((self, index, teamPoint) => ((NPC)self).SetPatrolPath(index, teamPoint)));
                meta.RegisterMethod(532121181, new CAgentMethod<EBTStatus, int>((self, nPoint) => ((NPC)self).SetPatrolPathPoint(nPoint)));
                // The ten SetPlan CD methods, from Anger to Show, take no arguments and return
                // EBTStatus.
                meta.RegisterMethod(3004178450, new CAgentMethod<EBTStatus>((self) => ((NPC)self).SetPlanAngerCD()));
                meta.RegisterMethod(1958092214, new CAgentMethod<EBTStatus>((self) => ((NPC)self).SetPlanAttackCD()));
                meta.RegisterMethod(704214581, new CAgentMethod<EBTStatus>((self) => ((NPC)self).SetPlanBeHitCD()));
                meta.RegisterMethod(3825359104, new CAgentMethod<EBTStatus>((self) => ((NPC)self).SetPlanBlockCD()));
                meta.RegisterMethod(1813867306, new CAgentMethod<EBTStatus>((self) => ((NPC)self).SetPlanDodgeCD()));
                meta.RegisterMethod(1302306947, new CAgentMethod<EBTStatus>((self) => ((NPC)self).SetPlanLeisureCD()));
                meta.RegisterMethod(2744336117, new CAgentMethod<EBTStatus>((self) => ((NPC)self).SetPlanParryCD()));
                meta.RegisterMethod(640930118, new CAgentMethod<EBTStatus>((self) => ((NPC)self).SetPlanPatrolCD()));
                meta.RegisterMethod(667574203, new CAgentMethod<EBTStatus>((self) => ((NPC)self).SetPlanPerfectParryCD()));
                meta.RegisterMethod(4291454605, new CAgentMethod<EBTStatus>((self) => ((NPC)self).SetPlanShowCD()));
                meta.RegisterMethod(4250346635, new CMethod_behaviac_NPC_SetPosition());
                meta.RegisterMethod(3269076207, new CAgentMethod<EBTStatus, float, float>((self, fPushedDegree, fSpeed) => ((NPC)self).SetPushedState(fPushedDegree, fSpeed)));
                meta.RegisterMethod(2358770517, new CAgentMethod<EBTStatus>((self) => ((NPC)self).SetTargetCommunityCD()));
                // SetVector3, SetVector3Float and SetVector3Int are separate method classes, each
                // instantiated once for this meta.
                meta.RegisterMethod(132046182, new CMethod_behaviac_NPC_SetVector3());
                meta.RegisterMethod(3758021166, new CMethod_behaviac_NPC_SetVector3Float());
                meta.RegisterMethod(3886883490, new CMethod_behaviac_NPC_SetVector3Int());
                meta.RegisterMethod(3529591552, new CMethod_behaviac_NPC_StartNavigate());
                meta.RegisterMethod(3843345555, new CAgentMethod<EBTStatus>((self) => ((NPC)self).StopAround()));
                meta.RegisterMethod(1780329539, new CAgentMethod<EBTStatus>((self) => ((NPC)self).StopMoveTo()));
                meta.RegisterMethod(385635426, new CAgentMethod<EBTStatus>((self) => ((NPC)self).StopNavigate()));
                meta.RegisterMethod(3743385889, new CAgentMethodVoid<System.String, System.Boolean>((self, strAnimation, bLeave) => { }));
                meta.RegisterMethod(1873064808, new CAgentMethodVoid<System.UInt64, System.Int32, System.Int32>((self, uAttackerID, nSkillID, nIndex) => { }));
                meta.RegisterMethod(3602781945, new CAgentMethod<EBTStatus, float>((self, dir) => ((NPC)self).TurnTo(dir)));
                meta.RegisterMethod(1498757558, new CAgentMethod<EBTStatus, int, float>((self, space, angle) => ((NPC)self).UpdateSearchTarget(space, angle)));
                // The vector helpers again, as fresh instances for NPC.
                meta.RegisterMethod(2521019022, new CMethod_behaviac_Agent_VectorAdd()) ;
                meta.RegisterMethod(2306090221, new CMethod_behaviac_Agent_VectorClear()) ;
                meta.RegisterMethod(3483755530, new CMethod_behaviac_Agent_VectorContains()) ;
                meta.RegisterMethod(505785840, new CMethod_behaviac_Agent_VectorLength()) ;
                meta.RegisterMethod(502968959, new CMethod_behaviac_Agent_VectorRemove()) ;
                // WithinSight is the last NPC method entry and is also registered as a dedicated
                // method class.
                meta.RegisterMethod(3387488229, new CMethod_behaviac_NPC_WithinSight());
            }

            {
                //Register Agent
                AgentMeta meta = new AgentMeta(202221440) ;
                // Builds and stores the PLAYER meta. Its lambdas cast self to PLAYER, so a call
                // with any other agent class fails in the same way as in the NPC block.
                AgentMeta._AgentMetas_[27141149] = meta ;

                //Register Properties
                meta.RegisterMemberProperty(2776550585, new CMemberProperty<System.Int32>("BalanceValue", (self, value) => ((PLAYER)self).BalanceValue = value, (self) => ((PLAYER)self).BalanceValue));
                meta.RegisterMemberProperty(3871140686, new CMemberProperty<GameObject.DefenceStates>("DefenceState", (self, value) => ((PLAYER)self).DefenceState = value, (self) => ((PLAYER)self).DefenceState));
                meta.RegisterMemberProperty(2641749626, new CMemberProperty<System.Single>("fBlockDir", (self, value) => ((PLAYER)self).fBlockDir = value, (self) => ((PLAYER)self).fBlockDir));
                meta.RegisterMemberProperty(767249763, new CMemberProperty<System.Single>("fSkillBlockType", (self, value) => ((PLAYER)self)._set_fSkillBlockType(value), (self) => ((PLAYER)self)._get_fSkillBlockType()));
                meta.RegisterMemberProperty(1881597251, new CMemberProperty<GameObject.MoveStates>("MoveState", (self, value) => { }, (self) => ((PLAYER)self).MoveState));
                meta.RegisterMemberProperty(2989984339, new CMemberProperty<System.Object>("Nil", (self, value) => ((PLAYER)self)._set_Nil(value), (self) => ((PLAYER)self)._get_Nil()));
                meta.RegisterMemberProperty(2460675662, new CMemberProperty<System.Int32>("NpcTargetCount", (self, value) => { }, (self) => ((PLAYER)self).NpcTargetCount));
                meta.RegisterMemberProperty(493776165, new CMemberProperty<System.Int32>("SkillStateTime", (self, value) => ((PLAYER)self).SkillStateTime = value, (self) => ((PLAYER)self).SkillStateTime));

                //Register Methods
                meta.RegisterMethod(2920770614, new CAgentMethod<EBTStatus, int>((self, nValue) => ((PLAYER)self).AddBalance(nValue)));
                // AddItem, AddMission and AddSkill each take an int template id and return
                // EBTStatus.
                meta.RegisterMethod(585319214, new CAgentMethod<EBTStatus, int>((self, templateID) => ((PLAYER)self).AddItem(templateID)));
                meta.RegisterMethod(3678493767, new CAgentMethod<EBTStatus, int>((self, templateID) => ((PLAYER)self).AddMission(templateID)));
                meta.RegisterMethod(1607409907, new CAgentMethod<EBTStatus, int>((self, templateID) => ((PLAYER)self).AddSkill(templateID)));
                meta.RegisterMethod(2600105831, new CAgentMethod<EBTStatus, ulong, int>((self, attackID, skillStateID) => ((PLAYER)self).ApplySkillDefence(attackID, skillStateID)));
                meta.RegisterMethod(3944618581, new CAgentMethod<EBTStatus, ulong, int>((self, victimID, skillStateID) => ((PLAYER)self).ApplySkillHit(victimID, skillStateID)));
                // Here CalcBalance takes the attacker id plus a skill state id, one argument more
                // than the NPC entry under the same id.
                meta.RegisterMethod(2140531913, new CAgentMethod<EBTStatus, ulong, int>((self, uAttackerID, nSkillStateID) => ((PLAYER)self).CalcBalance(uAttackerID, nSkillStateID)));
                // PLAYER's CastSkill takes an int skill id, while the NPC entry with this id takes
                // none.
                meta.RegisterMethod(3415733825, new CAgentMethod<EBTStatus, int>((self, skillID) => ((PLAYER)self).CastSkill(skillID)));
                // The Check methods each return EBTStatus. CheckParryState and CheckSkillRadius
                // take a ulong id and an int, CheckSkillCD and CheckSkillCost take a single int,
                // and CheckTargetShield takes only a ulong target id.
                meta.RegisterMethod(2861978871, new CAgentMethod<EBTStatus, ulong, int>((self, victimID, skillStateID) => ((PLAYER)self).CheckParryState(victimID, skillStateID)));
                meta.RegisterMethod(2757316978, new CAgentMethod<EBTStatus, int>((self, templateID) => ((PLAYER)self).CheckSkillCD(templateID)));
                meta.RegisterMethod(2232436968, new CAgentMethod<EBTStatus, int>((self, skillID) => ((PLAYER)self).CheckSkillCost(skillID)));
                meta.RegisterMethod(615627372, new CAgentMethod<EBTStatus, ulong, int>((self, targetID, skillID) => ((PLAYER)self).CheckSkillRadius(targetID, skillID)));
                meta.RegisterMethod(458706128, new CAgentMethod<EBTStatus, ulong>((self, targetID) => ((PLAYER)self).CheckTargetShield(targetID)));
                // The three GetSkillAttributeType methods share one parameter list (skill id,
                // SkillAttributeType, attribute name, parameter count). They differ only in result
                // type, bool, float or int, and each has its own id.
                meta.RegisterMethod(3889596388, new CAgentMethod<bool, int, GameObject.SkillAttributeType, string, int>((self, skillID, type, AttributeTypeName, paramCount) => ((PLAYER)self).GetSkillAttributeTypeBoolValue(skillID, type, AttributeTypeName, paramCount)));
                meta.RegisterMethod(2924666890, new CAgentMethod<float, int, GameObject.SkillAttributeType, string, int>((self, skillID, type, AttributeTypeName, paramCount) => ((PLAYER)self).GetSkillAttributeTypeFloatValue(skillID, type, AttributeTypeName, paramCount)));
                meta.RegisterMethod(116219463, new CAgentMethod<int, int, GameObject.SkillAttributeType, string, int>((self, skillID, type, AttributeTypeName, paramCount) => ((PLAYER)self).GetSkillAttributeTypeIntValue(skillID, type, AttributeTypeName, paramCount)));
                meta.RegisterMethod(3364320915, new CAgentMethod<float, ulong>((self, AttackerID) => ((PLAYER)self).GetBlockDirection(AttackerID)));
                // GetDefendTimeOut takes an int named Milliseconds and returns EBTStatus.
                meta.RegisterMethod(170631176, new CAgentMethod<EBTStatus, int>((self, Milliseconds) => ((PLAYER)self).GetDefendTimeOut(Milliseconds)));
                meta.RegisterMethod(2472273631, new CAgentMethod<GameObject.ForceRelations, ulong>((self, targetID) => ((PLAYER)self).GetForceRelations(targetID)));
                meta.RegisterMethod(2331689809, new CAgentMethod<EBTStatus, int, ulong>((self, nHeal, AttackerID) => ((PLAYER)self).GetHeal(nHeal, AttackerID)));
                meta.RegisterMethod(572393909, new CAgentMethod<EBTStatus>((self) => ((PLAYER)self).GetHpHide()));
                meta.RegisterMethod(1184371134, new CAgentMethod<EBTStatus, int, ulong>((self, nDamage, AttackerID) => ((PLAYER)self).GetHurt(nDamage, AttackerID)));
                meta.RegisterMethod(2763509652, new CAgentMethod<EBTStatus>((self) => ((PLAYER)self).GetModelHide()));
                meta.RegisterMethod(3527840418, new CAgentMethod<GameObject.MoveStates>((self) => ((PLAYER)self).GetMoveState()));
                meta.RegisterMethod(1217543580, new CAgentMethod<EBTStatus>((self) => ((PLAYER)self).GetNameHide()));
                meta.RegisterMethod(4083268312, new CMethod_behaviac_PLAYER_GetPointDistance());
                // PLAYER's GetSkillBlockType returns float, the same type as its Single
                // fSkillBlockType property, while NPC's entry under this id returns int.
                meta.RegisterMethod(3782946403, new CAgentMethod<float, ulong, int, int>((self, uAttackID, nSkillID, nIndex) => ((PLAYER)self).GetSkillBlockType(uAttackID, nSkillID, nIndex)));
                meta.RegisterMethod(2259231710, new CAgentMethod<GameObject.HitTypes, int>((self, skillStateID) => ((PLAYER)self).GetSkillHitType(skillStateID)));
                meta.RegisterMethod(4145123938, new CAgentMethod<int, int, int>((self, nSkillID, nIndex) => ((PLAYER)self).GetSkillStateTime(nSkillID, nIndex)));
                // GetTargetAngle maps an attacker id to an int and exists only on PLAYER.
                meta.RegisterMethod(358148979, new CAgentMethod<int, ulong>((self, uAttackerID) => ((PLAYER)self).GetTargetAngle(uAttackerID)));
                meta.RegisterMethod(2046154313, new CAgentMethod<EBTStatus>((self) => ((PLAYER)self).IsAlive()));
                meta.RegisterMethod(2497844962, new CAgentMethod<EBTStatus>((self) => ((PLAYER)self).IsGodProof()));
                meta.RegisterMethod(1045109914, new CAgentStaticMethodVoid<System.String>((param0)=>{Agent.LogMessage(param0);})) ;
                // These three void entries each take an int template id and have empty bodies, so
                // calls through them do nothing. AddItem, AddMission and AddSkill above take the
                // same kind of argument but actually call into PLAYER.
                meta.RegisterMethod(52116142, new CAgentMethodVoid<System.Int32>((self, templateID) => { }));
                meta.RegisterMethod(2895488582, new CAgentMethodVoid<System.Int32>((self, templateID) => { }));
                meta.RegisterMethod(406732557, new CAgentMethodVoid<System.Int32>((self, templateID) => { }));
                meta.RegisterMethod(34737911, new CAgentMethod<EBTStatus, string>((self, strMsg) => ((PLAYER)self).MorphemeBroadcastMessage(strMsg)));
                meta.RegisterMethod(1699381559, new CAgentMethod<EBTStatus, string, float>((self, strName, fValue) => ((PLAYER)self).MorphemeSendParam(strName, fValue)));
                meta.RegisterMethod(4253847898, new CAgentMethod<int, int, int>((self, min, max) => ((PLAYER)self).Random(min, max)));
                // Unlike NPC and ONLYAI, PLAYER registers Say as void. The lambda still calls
                // PLAYER.Say with all six messages, and any value that call returns is dropped.
                meta.RegisterMethod(702722749, new CAgentMethodVoid<System.String, System.String, System.String, System.String, System.String, System.String>((self, Message1, Message2, Message3, Message4, Message5, Message6) => ((PLAYER)self).Say(Message1, Message2, Message3, Message4, Message5, Message6)));
                meta.RegisterMethod(794204022, new CMethod_behaviac_PLAYER_SaySomething());
                meta.RegisterMethod(1797625541, new CAgentMethod<EBTStatus, string>((self, request) => ((PLAYER)self).SendStateMachineRequest(request)));
                meta.RegisterMethod(259479422, new CAgentMethod<EBTStatus, ulong, string>((self, targetID, request) => ((PLAYER)self).SendTargetStateMachineRequest(targetID, request)));
                meta.RegisterMethod(3722492085, new CAgentMethod<EBTStatus, ulong>((self, AttackID) => ((PLAYER)self).SetAttacker(AttackID)));
                meta.RegisterMethod(207300647, new CAgentMethod<EBTStatus, bool>((self, bHide) => ((PLAYER)self).SetHpHide(bHide)));
                meta.RegisterMethod(3490251736, new CAgentMethod<EBTStatus, bool>((self, bHide) => ((PLAYER)self).SetModelHide(bHide)));
                meta.RegisterMethod(1200417567, new CAgentMethod<EBTStatus, bool>((self, bHide) => ((PLAYER)self).SetNameHide(bHide)));
                meta.RegisterMethod(2484438843, new CAgentMethodVoid<System.UInt64, System.Int32>((self, targetID, skillID) => { }));
                // SkillCriticalStrike takes an animation string followed by an int skill id and
                // returns EBTStatus.
                meta.RegisterMethod(271377436, new CAgentMethod<EBTStatus, string, int>((self, skillAnimation, skillID) => ((PLAYER)self).SkillCriticalStrike(skillAnimation, skillID)));
                meta.RegisterMethod(1251583382, new CAgentMethod<EBTStatus, int>((self, templateID) => ((PLAYER)self).SkillExist(templateID)));
                // Another empty-bodied void entry. Its parameter types are registered, but the
                // arguments are ignored.
                meta.RegisterMethod(3193750249, new CAgentMethodVoid<System.UInt64, System.String, System.Int32>((self, AttackerID, SkillAnimation, SkillID) => { }));
                meta.RegisterMethod(1600143117, new CAgentMethodVoid<System.UInt64, System.Int32, System.Int32>((self, AttackerID, SkillID, nIndex) => { }));
                // TestFunction is a void call into PLAYER. SCENE registers a TestFunction under
                // the same id.
                meta.RegisterMethod(4140120382, new CAgentMethodVoid((self) => ((PLAYER)self).TestFunction()));
                // UpdateSearchTarget uses the same id and signature as on NPC: an int space and a
                // float angle.
                meta.RegisterMethod(1498757558, new CAgentMethod<EBTStatus, int, float>((self, space, angle) => ((PLAYER)self).UpdateSearchTarget(space, angle)));
                meta.RegisterMethod(2521019022, new CMethod_behaviac_Agent_VectorAdd()) ;
                meta.RegisterMethod(2306090221, new CMethod_behaviac_Agent_VectorClear()) ;
                meta.RegisterMethod(3483755530, new CMethod_behaviac_Agent_VectorContains()) ;
                meta.RegisterMethod(505785840, new CMethod_behaviac_Agent_VectorLength()) ;
                meta.RegisterMethod(502968959, new CMethod_behaviac_Agent_VectorRemove()) ;
            }

            {
                //Register Agent
                AgentMeta meta = new AgentMeta(121699315) ;
                // Builds and stores the SCENE meta, which has five properties. Its lambdas cast
                // self to SCENE.
                AgentMeta._AgentMetas_[3041378636] = meta ;

                //Register Properties
                meta.RegisterMemberProperty(3049957478, new CMemberProperty<System.String>("currentBehaviroEventType", (self, value) => { }, (self) => ((SCENE)self).currentBehaviroEventType));
                // ID is a read-only UInt32 here, and GetSceneID among the methods also returns
                // uint.
                meta.RegisterMemberProperty(99515279, new CMemberProperty<System.UInt32>("ID", (self, value) => { }, (self) => ((SCENE)self).ID));
                // MaxPassersNpc is writable, while PassersNpc and PassersNpcTime are read-only. A
                // behavior can set the first but can only read the other two.
                meta.RegisterMemberProperty(3120789594, new CMemberProperty<System.Int32>("MaxPassersNpc", (self, value) => ((SCENE)self).MaxPassersNpc = value, (self) => ((SCENE)self).MaxPassersNpc));
                meta.RegisterMemberProperty(2570802857, new CMemberProperty<System.Int32>("PassersNpc", (self, value) => { }, (self) => ((SCENE)self).PassersNpc));
                meta.RegisterMemberProperty(2466505696, new CMemberProperty<System.Int32>("PassersNpcTime", (self, value) => { }, (self) => ((SCENE)self).PassersNpcTime));

                //Register Methods
                meta.RegisterMethod(1856584839, new CAgentMethod<EBTStatus>((self) => ((SCENE)self).CompleteHighestPriorityEvent()));
                // ControlActorNpc, ControlPassersNpc, RefreshAutoCreateNpc, OutputSceneTime and
                // UpdateSceneTime are void and parameterless. A behavior can trigger them but gets
                // no status back.
                meta.RegisterMethod(4219866531, new CAgentMethodVoid((self) => ((SCENE)self).ControlActorNpc()));
                meta.RegisterMethod(1620555220, new CAgentMethodVoid((self) => ((SCENE)self).ControlPassersNpc()));
                // Creating an NPC goes through the dedicated CMethod_behaviac_SCENE_CreateNpc
                // class. DestroyNpc is a plain lambda that takes a UInt64 id, the same type the
                // NPC meta uses for its ID property.
                meta.RegisterMethod(3677378947, new CMethod_behaviac_SCENE_CreateNpc());
                // A parameterless void entry with an empty body, so calling it has no effect.
                meta.RegisterMethod(317027015, new CAgentMethodVoid((self) => { }));
                meta.RegisterMethod(3552305959, new CAgentMethodVoid<System.UInt64>((self, ID) => ((SCENE)self).DestroyNpc(ID)));
                meta.RegisterMethod(846494640, new CAgentMethodVoid<System.Int64>((self, TimeElapsed) => { }));
                // GetAllNpcFightState is registered as void, so no value reaches the behavior from
                // this call.
                meta.RegisterMethod(1698211584, new CAgentMethodVoid((self) => ((SCENE)self).GetAllNpcFightState()));
                meta.RegisterMethod(1403968037, new CAgentMethod<System.String>((self) => ((SCENE)self).GetCurrentBehaciorEventType()));
                meta.RegisterMethod(3912579179, new CAgentMethod<uint>((self) => ((SCENE)self).GetSceneID()));
                // LoadSceneData takes a uint scene id and returns EBTStatus, the only
                // status-returning SCENE method apart from CompleteHighestPriorityEvent.
                meta.RegisterMethod(1816208846, new CAgentMethod<EBTStatus, uint>((self, nSceneID) => ((SCENE)self).LoadSceneData(nSceneID)));
                meta.RegisterMethod(1045109914, new CAgentStaticMethodVoid<System.String>((param0)=>{Agent.LogMessage(param0);})) ;
                meta.RegisterMethod(1390369316, new CAgentMethodVoid((self) => ((SCENE)self).OutputSceneTime()));
                meta.RegisterMethod(474266697, new CAgentMethodVoid((self) => ((SCENE)self).RefreshAutoCreateNpc()));
                // SCENE's Say takes a single message and returns nothing.
                meta.RegisterMethod(702722749, new CAgentMethodVoid<System.String>((self, Message) => ((SCENE)self).Say(Message)));
                // Two distinct ids share the signature (UInt32, Boolean) and both have empty
                // bodies, so a call to either has no effect.
                meta.RegisterMethod(1662347971, new CAgentMethodVoid<System.UInt32, System.Boolean>((self, sceneID, LoginScene) => { }));
                meta.RegisterMethod(2413664323, new CAgentMethodVoid<System.UInt32, System.Boolean>((self, sceneID, LoginScene) => { }));
                // SetCamera takes a single bool and returns nothing.
                meta.RegisterMethod(4192643305, new CAgentMethodVoid<System.Boolean>((self, LoginScene) => ((SCENE)self).SetCamera(LoginScene)));
                meta.RegisterMethod(4140120382, new CAgentMethodVoid((self) => ((SCENE)self).TestFunction()));
                meta.RegisterMethod(2285007946, new CAgentMethodVoid((self) => ((SCENE)self).UpdateSceneTime()));
                meta.RegisterMethod(2521019022, new CMethod_behaviac_Agent_VectorAdd()) ;
                meta.RegisterMethod(2306090221, new CMethod_behaviac_Agent_VectorClear()) ;
                meta.RegisterMethod(3483755530, new CMethod_behaviac_Agent_VectorContains()) ;
                meta.RegisterMethod(505785840, new CMethod_behaviac_Agent_VectorLength()) ;
                meta.RegisterMethod(502968959, new CMethod_behaviac_Agent_VectorRemove()) ;
            }

            {
                //Register Agent
                AgentMeta meta = new AgentMeta(43350435) ;
                // Builds and stores the ONLYAI meta, which registers methods only and no
                // properties. Its lambdas cast self to ONLYAI.
                AgentMeta._AgentMetas_[2339360454] = meta ;

                //Register Methods
                meta.RegisterMethod(1237369204, new CAgentMethod<EBTStatus>((self) => ((ONLYAI)self).BeginDrama()));
                // GetPassersNpcTime returns an Int32. The similarly named SCENE property
                // PassersNpcTime is a separate entry on a different meta.
                meta.RegisterMethod(2038176935, new CAgentMethod<System.Int32>((self) => ((ONLYAI)self).GetPassersNpcTime()));
                meta.RegisterMethod(1045109914, new CAgentStaticMethodVoid<System.String>((param0)=>{Agent.LogMessage(param0);})) ;
                // PickDrama, like BeginDrama above, takes no argument and returns EBTStatus.
                meta.RegisterMethod(1392527611, new CAgentMethod<EBTStatus>((self) => ((ONLYAI)self).PickDrama()));
                // ONLYAI's Say has the same signature as NPC's: six strings and an EBTStatus
                // result.
                meta.RegisterMethod(702722749, new CAgentMethod<EBTStatus, string, string, string, string, string, string>((self, sMessage1, sMessage2, sMessage3, sMessage4, sMessage5, sMessage6) => ((ONLYAI)self).Say(sMessage1, sMessage2, sMessage3, sMessage4, sMessage5, sMessage6)));
                meta.RegisterMethod(2521019022, new CMethod_behaviac_Agent_VectorAdd()) ;
                meta.RegisterMethod(2306090221, new CMethod_behaviac_Agent_VectorClear()) ;
                meta.RegisterMethod(3483755530, new CMethod_behaviac_Agent_VectorContains()) ;
                meta.RegisterMethod(505785840, new CMethod_behaviac_Agent_VectorLength()) ;
                meta.RegisterMethod(502968959, new CMethod_behaviac_Agent_VectorRemove()) ;
            }

            //Register Agents
            AgentMeta.Register<Agent>("behaviac.Agent");
            AgentMeta.Register<NPC>("behaviac.NPC");
            AgentMeta.Register<PLAYER>("behaviac.PLAYER");
            AgentMeta.Register<SCENE>("behaviac.SCENE");
            AgentMeta.Register<ONLYAI>("behaviac.ONLYAI");

            //Register Enum/Struct Types
            AgentMeta.Register<EBTStatus>("behaviac.EBTStatus");
            ComparerRegister.RegisterType<EBTStatus, CompareValue_behaviac_EBTStatus>() ;
            // The GameObject enums are registered under GameObject-qualified names, not with the
            // behaviac prefix used for EBTStatus.
            AgentMeta.Register<GameObject.FightingState>("GameObject.FightingState");
            ComparerRegister.RegisterType<GameObject.FightingState, CompareValue_GameObject_FightingState>() ;
            AgentMeta.Register<GameObject.MoveStates>("GameObject.MoveStates");
            ComparerRegister.RegisterType<GameObject.MoveStates, CompareValue_GameObject_MoveStates>() ;
            AgentMeta.Register<GameObject.AIStates>("GameObject.AIStates");
            ComparerRegister.RegisterType<GameObject.AIStates, CompareValue_GameObject_AIStates>() ;
            AgentMeta.Register<GameObject.JobType>("GameObject.JobType");
            ComparerRegister.RegisterType<GameObject.JobType, CompareValue_GameObject_JobType>() ;
            AgentMeta.Register<GameObject.SkillType>("GameObject.SkillType");
            ComparerRegister.RegisterType<GameObject.SkillType, CompareValue_GameObject_SkillType>() ;
            AgentMeta.Register<GameObject.ForceRelations>("GameObject.ForceRelations");
            ComparerRegister.RegisterType<GameObject.ForceRelations, CompareValue_GameObject_ForceRelations>() ;
            AgentMeta.Register<GameObject.HitTypes>("GameObject.HitTypes");
            ComparerRegister.RegisterType<GameObject.HitTypes, CompareValue_GameObject_HitTypes>() ;
            AgentMeta.Register<GameObject.SkillAttributeType>("GameObject.SkillAttributeType");
            ComparerRegister.RegisterType<GameObject.SkillAttributeType, CompareValue_GameObject_SkillAttributeType>() ;
            AgentMeta.Register<GameObject.DefenceStates>("GameObject.DefenceStates");
            ComparerRegister.RegisterType<GameObject.DefenceStates, CompareValue_GameObject_DefenceStates>() ;
            AgentMeta.Register<GameObject.PatrolState>("GameObject.PatrolState");
            ComparerRegister.RegisterType<GameObject.PatrolState, CompareValue_GameObject_PatrolState>() ;
            AgentMeta.Register<GameObject.PlanEventType>("GameObject.PlanEventType");
            ComparerRegister.RegisterType<GameObject.PlanEventType, CompareValue_GameObject_PlanEventType>() ;
            // Vector3 is registered under the bare name Vector3, with no namespace prefix, and
            // gets its own comparer like the enums.
            AgentMeta.Register<Vector3>("Vector3");
            ComparerRegister.RegisterType<Vector3, CompareValue_Vector3>() ;

            //Register InstanceNames
            Agent.RegisterInstanceName<NPC>("behaviac::NPC");
            Agent.RegisterInstanceName<SCENE>("behaviac::SCENE");
            Agent.RegisterInstanceName<ONLYAI>("behaviac::ONLYAI");

            // Sets a flag on the Workspace instance after all registrations are done. This is the
            // only Workspace setting Load changes.
            Workspace.Instance.UseIntValue = true;

            // Load has no failure branch: it returns true whenever execution reaches this point,
            // and problems surface only as exceptions from the calls above.
            return true ;
        }
    }
}
