/*
 * Wraps one game-world Npc as a behaviac Agent, so that behavior trees can read its state, call
 * its actions and react to game events. There are two kinds of properties. Some keep their value
 * on this agent only. Others read and write straight through to the wrapped Npc; a few of these
 * pair a setter on an Expect field with a getter on the live field. Action methods forward to the
 * Npc and map its bool results onto EBTStatus values. The constructor hooks twelve static game and
 * script events, most handlers filter by this NPC's ID and re-raise a named agent event, and
 * Dispose unhooks all of them and drops the Npc. The GetPlan methods combine a counter, a maximum,
 * a random slack and a cooldown on the Npc to decide whether a plan may start.
 */
namespace behaviac {
    using System;
    using GameObject;
	
    /// <summary>
    /// Holds exactly one Npc from construction until Dispose. Pass-through members dereference it
    /// with no null test, so none of them may be used after Dispose. Only some event handlers and
    /// GetBlockDirection check for null and return early.
    /// </summary>
    public class NPC : Agent, IDisposable
    {
		/// <summary>
		/// The wrapped game object, set by the constructor and cleared by Dispose. Every
		/// pass-through property below reads or writes its fields, so changes made by game code
		/// show up here at once.
		/// </summary>
		private Npc _GameWorldNpc;

		private int _AdjustCastDistanceIndex = 0;
	    /// <summary>
	    /// Agent-side value only. The Npc never sees it, so setting it affects nothing until tree
	    /// logic reads it back.
	    /// </summary>
	    public int AdjustCastDistanceIndex
		{
			set
			{
				_AdjustCastDistanceIndex = value;
			}
			get
			{
				return _AdjustCastDistanceIndex;
			}
		}
		private string _AIState = "";
	    public string AIState
		{
			set
			{
				_AIState = value;
			}
			get
			{
				return _AIState;
			}
		}
		private int _AroundTime = 0;
	    public int AroundTime
		{
			set
			{
				_AroundTime = value;
			}
			get
			{
				return _AroundTime;
			}
		}
		/// <summary>
		/// Exposed through a _set_/_get_ method pair instead of a property. The pair only writes
		/// and reads this private field; the Npc's own bAttack is a separate value.
		/// </summary>
		private bool AttackState=false;
		public void _set_AttackState(bool value)
        {
            AttackState=value;
        }

		public bool _get_AttackState()
        {
            return AttackState;
        }
		private int _BalanceValue = 0;
	    /// <summary>
	    /// Reads and writes the Npc's Balance directly. The value is therefore shared with anything
	    /// else that changes Balance, including AddBalance further down.
	    /// </summary>
	    public int BalanceValue
		{
			set
			{
				_GameWorldNpc.Balance = value;
			}
			get
			{    
                return _GameWorldNpc.Balance;
			}
		}
		private bool _bAppearIn = false;
	    /// <summary>
	    /// Pass-through to the Npc's bAppearIn, so a write here is visible to game code that reads
	    /// the Npc.
	    /// </summary>
	    public bool bAppearIn
		{
			set
			{
				_GameWorldNpc.bAppearIn = value;
			}
			get
			{    
				return _GameWorldNpc.bAppearIn;
			}
		}
		private bool _bAround = false;
	    /// <summary>
	    /// Read-only view of the Npc's bAround. The bAroundLeft and bAroundRight flags below are
	    /// separate agent-side values, not derived from it.
	    /// </summary>
	    public bool bAround
		{
			get
			{    
				return _GameWorldNpc.bAround;
			}
		}
		private bool _bAroundLeft = false;
	    /// <summary>
	    /// Stored on the agent only; it is not copied from the Npc's around state, and the
	    /// AroundLeft event does not set it.
	    /// </summary>
	    public bool bAroundLeft
		{
			set
			{
				_bAroundLeft = value;
			}
			get
			{
				return _bAroundLeft;
			}
		}
		private bool _bAroundRight = false;
	    public bool bAroundRight
		{
			set
			{
				_bAroundRight = value;
			}
			get
			{
				return _bAroundRight;
			}
		}
		private bool _bAttack = false;
	    /// <summary>
	    /// Read-only view of the Npc's bAttack, distinct from the AttackState field reached through
	    /// _get_AttackState.
	    /// </summary>
	    public bool bAttack
		{
			get
			{    
				return _GameWorldNpc.bAttack;
			}
		}
		private int _BeExecutedState = 0;
	    public int BeExecutedState
		{
			set
			{
				_BeExecutedState = value;
			}
			get
			{
				return _BeExecutedState;
			}
		}
		private int _BeHit = 0;
	    public int BeHit
		{
			set
			{
				_BeHit = value;
			}
			get
			{
				return _BeHit;
			}
		}
		private int _BlockIdleState = 0;
	    public int BlockIdleState
		{
			set
			{
				_BlockIdleState = value;
			}
			get
			{
				return _BlockIdleState;
			}
		}
		private int _BlockState = 0;
	    public int BlockState
		{
			set
			{
				_BlockState = value;
			}
			get
			{
				return _BlockState;
			}
		}
		private bool _bNavigate = false;
	    /// <summary>
	    /// Read-only view of the Npc's bNavigate flag, read afresh on every access.
	    /// </summary>
	    public bool bNavigate
		{
			get
			{    
				return _GameWorldNpc.bNavigate;
			}
		}
		private int _CastSkillDistance = 0;
	    /// <summary>
	    /// Pass-through to the Npc's CastSkillDistance; reads and writes share one value with the
	    /// game object.
	    /// </summary>
	    public int CastSkillDistance
		{
			set
			{
				_GameWorldNpc.CastSkillDistance = value;
			}
			get
			{    
				return _GameWorldNpc.CastSkillDistance;
			}
		}
		private string _currentBehaviroEventType = "";
	    /// <summary>
	    /// Reads the Npc's currentBehaciorEventType field directly rather than calling
	    /// GetCurrentBehaciorEventType.
	    /// </summary>
	    public string currentBehaviroEventType
		{
			get
			{    
				return _GameWorldNpc.currentBehaciorEventType;
			}
		}
		private float _currentLookAtDir = 0f;
	    /// <summary>
	    /// Read-only copy of the Npc's current look-at direction. WithinSight passes this same Npc
	    /// field as the facing to test against.
	    /// </summary>
	    public float currentLookAtDir
		{
			get
			{    
				return _GameWorldNpc.currentLookAtDir;
			}
		}
		private int _currentRingDistance = 0;
	    /// <summary>
	    /// Pass-through to the Npc's currentRingDistance.
	    /// </summary>
	    public int currentRingDistance
		{
			set
			{
				_GameWorldNpc.currentRingDistance = value;
			}
			get
			{    
				return _GameWorldNpc.currentRingDistance;
			}
		}
		private int _currentRingID = 0;
	    /// <summary>
	    /// Agent-side ring ID only; the Npc's ring state is reached through RingPosition and
	    /// currentRingDistance instead.
	    /// </summary>
	    public int currentRingID
		{
			set
			{
				_currentRingID = value;
			}
			get
			{
				return _currentRingID;
			}
		}
		private float _currentSpeed = 0f;
	    /// <summary>
	    /// The setter writes ExpectSpeed, but the getter returns Speed. After setting 3, a read
	    /// returns whatever Speed currently holds, which need not be 3.
	    /// </summary>
	    public float currentSpeed
		{
			set
			{
				_GameWorldNpc.ExpectSpeed = value;
			}
			get
			{    
				return _GameWorldNpc.Speed;
			}
		}
		private int _currentTargetDistance = 0;
	    /// <summary>
	    /// Pass-through to the Npc's currentTargetDistance.
	    /// </summary>
	    public int currentTargetDistance
		{
			set
			{
				_GameWorldNpc.currentTargetDistance = value;
			}
			get
			{    
				return _GameWorldNpc.currentTargetDistance;
			}
		}
		private DefenceStates _DefenceState = DefenceStates.DS_None;
	    /// <summary>
	    /// Pass-through to the Npc's DefenceState.
	    /// </summary>
	    public DefenceStates DefenceState
		{
			set
			{
				_GameWorldNpc.DefenceState = value;
			}
			get
			{    
				return _GameWorldNpc.DefenceState;
			}
		}
		private float _Direction = 0f;
	    /// <summary>
	    /// Split like currentSpeed: a write goes to ExpectDirection, and a read returns the live
	    /// Direction.
	    /// </summary>
	    public float Direction
		{
			set
			{
				_GameWorldNpc.ExpectDirection = value;
			}
			get
			{    
				return _GameWorldNpc.Direction;
			}
		}
		private string _EventState = "";
	    public string EventState
		{
			set
			{
				_EventState = value;
			}
			get
			{
				return _EventState;
			}
		}
		private float _ExpectLookAtDir = 0f;
	    /// <summary>
	    /// Unlike Direction, both the setter and the getter use ExpectLookAtDir, so reading it back
	    /// returns the value just set. currentLookAtDir gives the live value.
	    /// </summary>
	    public float ExpectLookAtDir
		{
			set
			{
				_GameWorldNpc.ExpectLookAtDir = value;
			}
			get
			{    
				return _GameWorldNpc.ExpectLookAtDir;
			}
		}
		private float _fBlockDir = 0f;
	    /// <summary>
	    /// Agent-side block direction. GetBlockDirection computes a value from the Npc but does not
	    /// store it here.
	    /// </summary>
	    public float fBlockDir
		{
			set
			{
				_fBlockDir = value;
			}
			get
			{
				return _fBlockDir;
			}
		}
		private int _FightCastSkillState = 0;
	    public int FightCastSkillState
		{
			set
			{
				_FightCastSkillState = value;
			}
			get
			{
				return _FightCastSkillState;
			}
		}
		private int _FightingRingAvoidAngle = 0;
	    public int FightingRingAvoidAngle
		{
			set
			{
				_FightingRingAvoidAngle = value;
			}
			get
			{
				return _FightingRingAvoidAngle;
			}
		}
		private bool _FightState = false;
	    /// <summary>
	    /// Read-only view of the Npc's FightState.
	    /// </summary>
	    public bool FightState
		{
			get
			{    
				return _GameWorldNpc.FightState;
			}
		}
		/// <summary>
		/// Float block type held on the agent and reached through _set_/_get_ methods. The int
		/// m_nSkillBlockType further down is a separate field, and GetSkillBlockType asks the Npc
		/// instead.
		/// </summary>
		private float fSkillBlockType=0;
		public void _set_fSkillBlockType(float value)
        {
            fSkillBlockType=value;
        }

		public float _get_fSkillBlockType()
        {
            return fSkillBlockType;
        }
		private uint _GroupCount = 0;
	    /// <summary>
	    /// GroupCount, GroupDelayTime, GroupIndex, PoolIndex, QueueIndex and SlotID are written
	    /// together by GetPoolSkill when it succeeds. A failed call leaves all six unchanged.
	    /// </summary>
	    public uint GroupCount
		{
			set
			{
				_GroupCount = value;
			}
			get
			{
				return _GroupCount;
			}
		}
		private int _GroupDelayTime = 0;
	    public int GroupDelayTime
		{
			set
			{
				_GroupDelayTime = value;
			}
			get
			{
				return _GroupDelayTime;
			}
		}
		private int _GroupIndex = 0;
	    public int GroupIndex
		{
			set
			{
				_GroupIndex = value;
			}
			get
			{
				return _GroupIndex;
			}
		}
		private uint _GroupNum = 0;
	    public uint GroupNum
		{
			set
			{
				_GroupNum = value;
			}
			get
			{
				return _GroupNum;
			}
		}
		private ulong _ID = 0;
	    /// <summary>
	    /// The Npc's ID, read on each access. Several event handlers compare event IDs against it,
	    /// so it must be reachable whenever those handlers run.
	    /// </summary>
	    public ulong ID
		{
			get
			{    
				return _GameWorldNpc.ID;
			}
		}
		private int _intDirection = 0;
	    public int intDirection
		{
			set
			{
				_intDirection = value;
			}
			get
			{
				return _intDirection;
			}
		}
		private JobType _Job = JobType.Nothing;
	    /// <summary>
	    /// Pass-through to the Npc's Job.
	    /// </summary>
	    public JobType Job
		{
			set
			{
				_GameWorldNpc.Job = value;
			}
			get
			{    
				return _GameWorldNpc.Job;
			}
		}
		private int _LeftSpacing = 0;
	    /// <summary>
	    /// Pass-through to the Npc's LeftSpacing; RightSpacing follows the same pattern.
	    /// </summary>
	    public int LeftSpacing
		{
			set
			{
				_GameWorldNpc.LeftSpacing = value;
			}
			get
			{    
				return _GameWorldNpc.LeftSpacing;
			}
		}
		private AIStates _LogicState = AIStates.Normal;
	    /// <summary>
	    /// Pass-through to the Npc's LogicState.
	    /// </summary>
	    public AIStates LogicState
		{
			set
			{
				_GameWorldNpc.LogicState = value;
			}
			get
			{    
				return _GameWorldNpc.LogicState;
			}
		}
		private Vector3 _LookPoint = new Vector3();
	    /// <summary>
	    /// Each read calls GetLookAtPosition and copies X, Y and Z into a new agent-side Vector3.
	    /// The result follows the Npc on every read, and editing the returned vector does not move
	    /// the look point.
	    /// </summary>
	    public Vector3 LookPoint
		{
			get
			{    
				Vector3 neww = new Vector3();
				Mathematics.Vector3 ii = _GameWorldNpc.GetLookAtPosition();
				neww.X = ii.X;
				neww.Y = ii.Y;
				neww.Z = ii.Z;
				return neww;
			}
		}
		/// <summary>
		/// Int block type held on the agent through the _set_/_get_ method pair, independent of
		/// fSkillBlockType.
		/// </summary>
		private int m_nSkillBlockType=0;
		public void _set_m_nSkillBlockType(int value)
        {
            m_nSkillBlockType=value;
        }

		public int _get_m_nSkillBlockType()
        {
            return m_nSkillBlockType;
        }
		private int _maxHP = 0;
	    /// <summary>
	    /// Returns the Npc's HP field.
	    /// </summary>
	    public int maxHP
		{
			get
			{    
				return _GameWorldNpc.HP;
			}
		}
		private float _maxSpeed = 0f;
	    /// <summary>
	    /// Returns the Npc's MaxSpeed, read on each access.
	    /// </summary>
	    public float maxSpeed
		{
			get
			{    
				return _GameWorldNpc.MaxSpeed;
			}
		}
		private MoveStates _MoveState = MoveStates.Invalid;
	    /// <summary>
	    /// Read-only view of the Npc's MoveState; GetMoveState returns the same field.
	    /// </summary>
	    public MoveStates MoveState
		{
			get
			{    
				return _GameWorldNpc.MoveState;
			}
		}
		private int _nDeBugVariable = 0;
	    public int nDeBugVariable
		{
			set
			{
				_nDeBugVariable = value;
			}
			get
			{
				return _nDeBugVariable;
			}
		}
		private bool _NegativeShield = false;
	    /// <summary>
	    /// Pass-through to the Npc's NegativeShield flag.
	    /// </summary>
	    public bool NegativeShield
		{
			set
			{
				_GameWorldNpc.NegativeShield = value;
			}
			get
			{    
				return _GameWorldNpc.NegativeShield;
			}
		}
		private string _nickName = "";
	    /// <summary>
	    /// Read-only view of the Npc's nickName. SetNpcName and SetNpcNameObject change the name
	    /// through SetName instead.
	    /// </summary>
	    public string nickName
		{
			get
			{    
				return _GameWorldNpc.nickName;
			}
		}
		/// <summary>
		/// Object slot on the agent reached through _set_/_get_ methods. It starts as null and
		/// holds whatever the tree stores in it.
		/// </summary>
		private object Nil=null;
		public void _set_Nil(object value)
        {
            Nil=value;
        }

		public object _get_Nil()
        {
            return Nil;
        }
		private Vector3 _NpcCurrentPosition = new Vector3();
	    /// <summary>
	    /// Holds only what the tree stores here. The Npc's live position comes from GetPosition and
	    /// is written by SetPosition.
	    /// </summary>
	    public Vector3 NpcCurrentPosition
		{
			set
			{
				_NpcCurrentPosition = value;
			}
			get
			{
				return _NpcCurrentPosition;
			}
		}
		private int _NpcTargetCount = 0;
	    /// <summary>
	    /// Counts searchTargetNpcList on each read, so the value reflects the list's size at that
	    /// moment.
	    /// </summary>
	    public int NpcTargetCount
		{
			get
			{    
				return _GameWorldNpc.searchTargetNpcList.Count;
			}
		}
		private int _nSendStopMessageIndex = 0;
	    public int nSendStopMessageIndex
		{
			set
			{
				_nSendStopMessageIndex = value;
			}
			get
			{
				return _nSendStopMessageIndex;
			}
		}
		private int _nSkillTime = 0;
	    public int nSkillTime
		{
			set
			{
				_nSkillTime = value;
			}
			get
			{
				return _nSkillTime;
			}
		}
		private int _Offensive = 0;
	    public int Offensive
		{
			set
			{
				_Offensive = value;
			}
			get
			{
				return _Offensive;
			}
		}
		private int _OffensiveStepMax = 0;
	    public int OffensiveStepMax
		{
			set
			{
				_OffensiveStepMax = value;
			}
			get
			{
				return _OffensiveStepMax;
			}
		}
		private int _OffensiveStepMin = 0;
	    public int OffensiveStepMin
		{
			set
			{
				_OffensiveStepMin = value;
			}
			get
			{
				return _OffensiveStepMin;
			}
		}
		private int _ParryState = 0;
	    public int ParryState
		{
			set
			{
				_ParryState = value;
			}
			get
			{
				return _ParryState;
			}
		}
		private int _PatrolPathA = 0;
	    /// <summary>
	    /// This and the next five properties are read-only views of the Npc's patrol path fields:
	    /// paths A and B, each with a path, a start and a team value.
	    /// </summary>
	    public int PatrolPathA
		{
			get
			{    
				return _GameWorldNpc.patrolPathA;
			}
		}
		private int _PatrolPathAStart = 0;
	    public int PatrolPathAStart
		{
			get
			{    
				return _GameWorldNpc.patrolPathAStart;
			}
		}
		private int _PatrolPathATeam = 0;
	    public int PatrolPathATeam
		{
			get
			{    
				return _GameWorldNpc.patrolPathATeam;
			}
		}
		private int _PatrolPathB = 0;
	    public int PatrolPathB
		{
			get
			{    
				return _GameWorldNpc.patrolPathB;
			}
		}
		private int _PatrolPathBStart = 0;
	    public int PatrolPathBStart
		{
			get
			{    
				return _GameWorldNpc.patrolPathBStart;
			}
		}
		private int _PatrolPathBTeam = 0;
	    public int PatrolPathBTeam
		{
			get
			{    
				return _GameWorldNpc.patrolPathBTeam;
			}
		}
		private PatrolState _patrolState = PatrolState.Patrol;
	    /// <summary>
	    /// Pass-through to the Npc's own patrolState. TeamPatrolState asks the Npc for a team-level
	    /// state instead.
	    /// </summary>
	    public PatrolState patrolState
		{
			set
			{
				_GameWorldNpc.patrolState = value;
			}
			get
			{    
				return _GameWorldNpc.patrolState;
			}
		}
		private int _Performance = 0;
	    public int Performance
		{
			set
			{
				_Performance = value;
			}
			get
			{
				return _Performance;
			}
		}
		private int _PerformanceCD = 0;
	    public int PerformanceCD
		{
			set
			{
				_PerformanceCD = value;
			}
			get
			{
				return _PerformanceCD;
			}
		}
		private int _PlanAngerMax = 0;
	    /// <summary>
	    /// PlanXMax returns the Npc's XPlanMax, and PlanXMin returns the plain XPlan field. The
	    /// matching GetPlanX method tests the current counter against the same XPlanMax.
	    /// </summary>
	    public int PlanAngerMax
		{
			get
			{    
				return _GameWorldNpc.AngerPlanMax;
			}
		}
		private int _PlanAngerMin = 0;
	    public int PlanAngerMin
		{
			get
			{    
				return _GameWorldNpc.AngerPlan;
			}
		}
		private int _PlanAttackMax = 0;
	    public int PlanAttackMax
		{
			get
			{    
				return _GameWorldNpc.AttackPlanMax;
			}
		}
		private int _PlanAttackMin = 0;
	    public int PlanAttackMin
		{
			get
			{    
				return _GameWorldNpc.AttackPlan;
			}
		}
		private int _PlanBeHitMax = 0;
	    public int PlanBeHitMax
		{
			get
			{    
				return _GameWorldNpc.BeHitPlanMax;
			}
		}
		private int _PlanBeHitMin = 0;
	    public int PlanBeHitMin
		{
			get
			{    
				return _GameWorldNpc.BeHitPlan;
			}
		}
		private int _PlanBlockMax = 0;
	    public int PlanBlockMax
		{
			get
			{    
				return _GameWorldNpc.BlockPlanMax;
			}
		}
		private int _PlanBlockMin = 0;
	    public int PlanBlockMin
		{
			get
			{    
				return _GameWorldNpc.BlockPlan;
			}
		}
		private int _PlanCurrentAnger = 0;
	    /// <summary>
	    /// The PlanCurrent properties read and write the Npc's currentXPlan counters. These are the
	    /// values the matching GetPlan method compares against its threshold, so raising one can
	    /// make that check pass.
	    /// </summary>
	    public int PlanCurrentAnger
		{
			set
			{
				_GameWorldNpc.currentAngerPlan = value;
			}
			get
			{    
				return _GameWorldNpc.currentAngerPlan;
			}
		}
		private int _PlanCurrentAttack = 0;
	    public int PlanCurrentAttack
		{
			set
			{
				_GameWorldNpc.currentAttackPlan = value;
			}
			get
			{    
				return _GameWorldNpc.currentAttackPlan;
			}
		}
		private int _PlanCurrentBeHit = 0;
	    public int PlanCurrentBeHit
		{
			set
			{
				_GameWorldNpc.currentBeHitPlan = value;
			}
			get
			{    
				return _GameWorldNpc.currentBeHitPlan;
			}
		}
		private int _PlanCurrentBlock = 0;
	    public int PlanCurrentBlock
		{
			set
			{
				_GameWorldNpc.currentBlockPlan = value;
			}
			get
			{    
				return _GameWorldNpc.currentBlockPlan;
			}
		}
		private int _PlanCurrentDodge = 0;
	    public int PlanCurrentDodge
		{
			set
			{
				_GameWorldNpc.currentDodgePlan = value;
			}
			get
			{    
				return _GameWorldNpc.currentDodgePlan;
			}
		}
		private int _PlanCurrentLeisure = 0;
	    public int PlanCurrentLeisure
		{
			set
			{
				_GameWorldNpc.currentLeisurePlan = value;
			}
			get
			{    
				return _GameWorldNpc.currentLeisurePlan;
			}
		}
		private int _PlanCurrentParry = 0;
	    public int PlanCurrentParry
		{
			set
			{
				_GameWorldNpc.currentParryPlan = value;
			}
			get
			{    
				return _GameWorldNpc.currentParryPlan;
			}
		}
		private int _PlanCurrentPatrol = 0;
	    public int PlanCurrentPatrol
		{
			set
			{
				_GameWorldNpc.currentPatrolPlan = value;
			}
			get
			{    
				return _GameWorldNpc.currentPatrolPlan;
			}
		}
		private int _PlanCurrentPerfectParry = 0;
	    public int PlanCurrentPerfectParry
		{
			set
			{
				_GameWorldNpc.currentPerfectParryPlan = value;
			}
			get
			{    
				return _GameWorldNpc.currentPerfectParryPlan;
			}
		}
		private int _PlanCurrentShow = 0;
	    public int PlanCurrentShow
		{
			set
			{
				_GameWorldNpc.currentShowPlan = value;
			}
			get
			{    
				return _GameWorldNpc.currentShowPlan;
			}
		}
		private int _PlanDodgeMax = 0;
	    /// <summary>
	    /// Same Max/Min mapping as the plans above, for the dodge, leisure, parry, patrol, perfect
	    /// parry and show plans.
	    /// </summary>
	    public int PlanDodgeMax
		{
			get
			{    
				return _GameWorldNpc.DodgePlanMax;
			}
		}
		private int _PlanDodgeMin = 0;
	    public int PlanDodgeMin
		{
			get
			{    
				return _GameWorldNpc.DodgePlan;
			}
		}
		private int _PlanLeisureMax = 0;
	    public int PlanLeisureMax
		{
			get
			{    
				return _GameWorldNpc.LeisurePlanMax;
			}
		}
		private int _PlanLeisureMin = 0;
	    public int PlanLeisureMin
		{
			get
			{    
				return _GameWorldNpc.LeisurePlan;
			}
		}
		private int _PlanParryMax = 0;
	    public int PlanParryMax
		{
			get
			{    
				return _GameWorldNpc.ParryPlanMax;
			}
		}
		private int _PlanParryMin = 0;
	    public int PlanParryMin
		{
			get
			{    
				return _GameWorldNpc.ParryPlan;
			}
		}
		private int _PlanPatrolMax = 0;
	    public int PlanPatrolMax
		{
			get
			{    
				return _GameWorldNpc.PatrolPlanMax;
			}
		}
		private int _PlanPatrolMin = 0;
	    public int PlanPatrolMin
		{
			get
			{    
				return _GameWorldNpc.PatrolPlan;
			}
		}
		private int _PlanPerfectParryMax = 0;
	    public int PlanPerfectParryMax
		{
			get
			{    
				return _GameWorldNpc.PerfectParryPlanMax;
			}
		}
		private int _PlanPerfectParryMin = 0;
	    public int PlanPerfectParryMin
		{
			get
			{    
				return _GameWorldNpc.PerfectParryPlan;
			}
		}
		private int _PlanShowMax = 0;
	    public int PlanShowMax
		{
			get
			{    
				return _GameWorldNpc.ShowPlanMax;
			}
		}
		private int _PlanShowMin = 0;
	    public int PlanShowMin
		{
			get
			{    
				return _GameWorldNpc.ShowPlan;
			}
		}
		private PlanEventType _PlanType = PlanEventType.Attack;
	    /// <summary>
	    /// Stored on the agent only. GetPlanType asks the Npc instead, so the two can hold
	    /// different values.
	    /// </summary>
	    public PlanEventType PlanType
		{
			set
			{
				_PlanType = value;
			}
			get
			{
				return _PlanType;
			}
		}
		private Vector3 _PlayerPostion = new Vector3();
	    /// <summary>
	    /// Each read calls GetPlayerPostion on the Npc and copies the three components into a new
	    /// agent-side Vector3.
	    /// </summary>
	    public Vector3 PlayerPostion
		{
			get
			{    
				Vector3 neww = new Vector3();
				Mathematics.Vector3 ii = _GameWorldNpc.GetPlayerPostion();
				neww.X = ii.X;
				neww.Y = ii.Y;
				neww.Z = ii.Z;
				return neww;
			}
		}
		private FightingState _playerState = FightingState.Fighting;
	    /// <summary>
	    /// Maps onto the Npc's targetFightingState field.
	    /// </summary>
	    public FightingState playerState
		{
			set
			{
				_GameWorldNpc.targetFightingState = value;
			}
			get
			{    
				return _GameWorldNpc.targetFightingState;
			}
		}
		private bool _PlayerTarget = false;
	    /// <summary>
	    /// True when the Npc's searchTargetPlayer is not null; no other test is made.
	    /// </summary>
	    public bool PlayerTarget
		{
			get
			{    
				return _GameWorldNpc.searchTargetPlayer != null;
			}
		}
		private int _PoolIndex = 0;
	    public int PoolIndex
		{
			set
			{
				_PoolIndex = value;
			}
			get
			{
				return _PoolIndex;
			}
		}
		private bool _PositiveShield = false;
	    public bool PositiveShield
		{
			set
			{
				_GameWorldNpc.PositiveShield = value;
			}
			get
			{    
				return _GameWorldNpc.PositiveShield;
			}
		}
		private long _QueueCD = 0;
	    /// <summary>
	    /// Long cooldown value kept on the agent. QueueCDint below is a separate int field;
	    /// Int2Long can widen an int for comparison with it.
	    /// </summary>
	    public long QueueCD
		{
			set
			{
				_QueueCD = value;
			}
			get
			{
				return _QueueCD;
			}
		}
		private int _QueueCDint = 0;
	    public int QueueCDint
		{
			set
			{
				_QueueCDint = value;
			}
			get
			{
				return _QueueCDint;
			}
		}
		private int _QueueIndex = 0;
	    public int QueueIndex
		{
			set
			{
				_QueueIndex = value;
			}
			get
			{
				return _QueueIndex;
			}
		}
		private int _QueueTab = 0;
	    public int QueueTab
		{
			set
			{
				_QueueTab = value;
			}
			get
			{
				return _QueueTab;
			}
		}
		private int _Rage = 0;
	    public int Rage
		{
			set
			{
				_Rage = value;
			}
			get
			{
				return _Rage;
			}
		}
		private int _RageCD = 0;
	    public int RageCD
		{
			set
			{
				_RageCD = value;
			}
			get
			{
				return _RageCD;
			}
		}
		private int _RayLeftAngle = 0;
	    public int RayLeftAngle
		{
			set
			{
				_RayLeftAngle = value;
			}
			get
			{
				return _RayLeftAngle;
			}
		}
		private Vector3 _RayNpcCurrentPosition = new Vector3();
	    /// <summary>
	    /// Agent-side position; it is not read from the Npc.
	    /// </summary>
	    public Vector3 RayNpcCurrentPosition
		{
			set
			{
				_RayNpcCurrentPosition = value;
			}
			get
			{
				return _RayNpcCurrentPosition;
			}
		}
		private int _RayRightAngle = 0;
	    public int RayRightAngle
		{
			set
			{
				_RayRightAngle = value;
			}
			get
			{
				return _RayRightAngle;
			}
		}
		private int _RightSpacing = 0;
	    /// <summary>
	    /// Pass-through to the Npc's RightSpacing.
	    /// </summary>
	    public int RightSpacing
		{
			set
			{
				_GameWorldNpc.RightSpacing = value;
			}
			get
			{    
				return _GameWorldNpc.RightSpacing;
			}
		}
		private int _RingPosition = 0;
	    /// <summary>
	    /// Read-only view of the Npc's RingPosition.
	    /// </summary>
	    public int RingPosition
		{
			get
			{    
				return _GameWorldNpc.RingPosition;
			}
		}
		private Vector3 _SearchAnchorPositon = new Vector3();
	    /// <summary>
	    /// Only GetSearchAnchor writes the backing field, and only when it succeeds. Until the
	    /// first success this returns a default Vector3, and after a failure it keeps the last
	    /// anchor found.
	    /// </summary>
	    public Vector3 SearchAnchorPositon
		{
			get
			{
				return _SearchAnchorPositon;
			}
		}
		private int _SkillStateTime = 0;
	    public int SkillStateTime
		{
			set
			{
				_SkillStateTime = value;
			}
			get
			{
				return _SkillStateTime;
			}
		}
		private int _SlotID = 0;
	    public int SlotID
		{
			set
			{
				_SlotID = value;
			}
			get
			{
				return _SlotID;
			}
		}
		private Vector3 _SourcePoint = new Vector3();
	    /// <summary>
	    /// The setter copies X, Y and Z one by one into the Npc's sourcePoint. The getter copies
	    /// them out into a new agent-side Vector3.
	    /// </summary>
	    public Vector3 SourcePoint
		{
			set
			{
				_GameWorldNpc.sourcePoint.X = value.X;
				_GameWorldNpc.sourcePoint.Y = value.Y;
				_GameWorldNpc.sourcePoint.Z = value.Z;
			}
			get
			{
				Mathematics.Vector3 sourcePoint = _GameWorldNpc.sourcePoint;
				Vector3 neww = new Vector3();
				neww.X = sourcePoint.X;
				neww.Y = sourcePoint.Y;
				neww.Z = sourcePoint.Z;
				return neww;
			}
		}
		private float _TargetAngle = 0f;
	    public float TargetAngle
		{
			set
			{
				_TargetAngle = value;
			}
			get
			{
				return _TargetAngle;
			}
		}
		private PatrolState _TeamPatrolState = PatrolState.Patrol;
	    /// <summary>
	    /// Calls GetTeamPatrolState on each read instead of returning the Npc's own patrolState.
	    /// </summary>
	    public PatrolState TeamPatrolState
		{
			get
			{    
				return _GameWorldNpc.GetTeamPatrolState();
			}
		}
		private Vector3 _TeamPlayerLastPosition = new Vector3();
	    /// <summary>
	    /// The setter goes through SetTeamPlayerLastPosition with a freshly built
	    /// Mathematics.Vector3. The getter reads the Npc's TeamPlayerLastPosition field and copies
	    /// it.
	    /// </summary>
	    public Vector3 TeamPlayerLastPosition
		{
			set
			{
				_GameWorldNpc.SetTeamPlayerLastPosition(new Mathematics.Vector3(value.X, value.Y, value.Z));
			}
			get
			{
				Mathematics.Vector3 TeamPlayerLastPosition = _GameWorldNpc.TeamPlayerLastPosition;
				Vector3 neww = new Vector3();
				neww.X = TeamPlayerLastPosition.X;
				neww.Y = TeamPlayerLastPosition.Y;
				neww.Z = TeamPlayerLastPosition.Z;
				return neww;
			}
		}
		private long _TimeA = 0;
	    /// <summary>
	    /// Agent-side long values, separate from the Npc timers reached through GetTimerCount and
	    /// ReSetTimer.
	    /// </summary>
	    public long TimeA
		{
			set
			{
				_TimeA = value;
			}
			get
			{
				return _TimeA;
			}
		}
		private long _TimeB = 0;
	    public long TimeB
		{
			set
			{
				_TimeB = value;
			}
			get
			{
				return _TimeB;
			}
		}
		private Vector3 _WanderPoint = new Vector3();
	    /// <summary>
	    /// Agent-side point, set and read only by the tree.
	    /// </summary>
	    public Vector3 WanderPoint
		{
			set
			{
				_WanderPoint = value;
			}
			get
			{
				return _WanderPoint;
			}
		}
        /// <summary>
        /// Subscribes twelve handlers to static events. Static events hold a reference to this
        /// agent until Dispose removes the handlers, and every raise reaches every NPC agent. That
        /// is why most handlers compare the event's ID or sender with this NPC before acting.
        /// </summary>
        public NPC(Npc gNpc) {
            
			_GameWorldNpc = gNpc;

			GameEvent.GameWorldEvent.NavigateEvent += new GameEvent.GameWorldEvent.EventHandler(_OnNavigateResult);
			GameEvent.GameWorldEvent.HitEvent += new GameEvent.GameWorldEvent.EventHandler(_OnBeHit);
			GameEvent.GameWorldEvent.StarManAnimationFinish += new GameEvent.GameWorldEvent.EventHandler(_OnAnimationFinish);
			GameEvent.GameWorldEvent.AnimStateChangedEvent += new GameEvent.GameWorldEvent.EventHandler(_AnimStateChanged);
			GameEvent.ScriptEvent.NpcAroundLeftEvent += new GameEvent.ScriptEvent.EventHandler(_OnAroundLeft);
			GameEvent.ScriptEvent.NpcAroundRightEvent += new GameEvent.ScriptEvent.EventHandler(_OnAroundRight);
			GameEvent.GameWorldEvent.NumpadDownEvent += new GameEvent.GameWorldEvent.EventHandler(_NumpadDownEvent);
			GameEvent.GameWorldEvent.ReloadEvent += new GameEvent.GameWorldEvent.EventHandler(_OnReload);
			GameEvent.GameWorldEvent.NpcSkillTest += new GameEvent.GameWorldEvent.EventHandler(_OnNpcSkillTest);

			GameEvent.ScriptEvent.CastSkill += new GameEvent.ScriptEvent.EventHandler (_OnAttackerCastSkill);
			GameEvent.ScriptEvent.ListenedSound += new GameEvent.ScriptEvent.EventHandler (_OnListenedSound);
			GameEvent.ScriptEvent.AnimationChange += new GameEvent.ScriptEvent.EventHandler (_OnAnimationChange);
        }

		/// <summary>
		/// Each -= builds a new delegate, which still removes the one added in the constructor
		/// because delegate equality compares target and method. Each subscription there has a
		/// matching removal here, so an event added in the constructor needs a removal here too.
		/// </summary>
		public void Dispose()
		{
			GameEvent.GameWorldEvent.HitEvent -= new GameEvent.GameWorldEvent.EventHandler(_OnBeHit);
			GameEvent.GameWorldEvent.NavigateEvent -= new GameEvent.GameWorldEvent.EventHandler(_OnNavigateResult);
			GameEvent.GameWorldEvent.StarManAnimationFinish -= new GameEvent.GameWorldEvent.EventHandler(_OnAnimationFinish);
			GameEvent.GameWorldEvent.AnimStateChangedEvent -= new GameEvent.GameWorldEvent.EventHandler(_AnimStateChanged);
			GameEvent.ScriptEvent.NpcAroundLeftEvent -= new GameEvent.ScriptEvent.EventHandler(_OnAroundLeft);
			GameEvent.ScriptEvent.NpcAroundRightEvent -= new GameEvent.ScriptEvent.EventHandler(_OnAroundRight);
			GameEvent.GameWorldEvent.NumpadDownEvent -= new GameEvent.GameWorldEvent.EventHandler(_NumpadDownEvent);
			GameEvent.GameWorldEvent.ReloadEvent -= new GameEvent.GameWorldEvent.EventHandler(_OnReload);
			GameEvent.GameWorldEvent.NpcSkillTest -= new GameEvent.GameWorldEvent.EventHandler(_OnNpcSkillTest);

			GameEvent.ScriptEvent.CastSkill -= new GameEvent.ScriptEvent.EventHandler (_OnAttackerCastSkill);
			GameEvent.ScriptEvent.ListenedSound -= new GameEvent.ScriptEvent.EventHandler (_OnListenedSound);
			GameEvent.ScriptEvent.AnimationChange -= new GameEvent.ScriptEvent.EventHandler (_OnAnimationChange);

			// From here on, pass-through members must not be used. Handlers that test for null
			// return early if they still run.
			_GameWorldNpc = null;
		}
	        
        private void _OnReload(object sender, EventArgs args)
        {
        }
        private void _OnNpcSkillTest(object sender, EventArgs args)
        {
            if (_GameWorldNpc == null)
                return;
        }
      
		/// <summary>
		/// Casts args to CastSkillArgs, so any other argument type throws. The handler acts only
		/// when the skill's TargetID equals this NPC's ID.
		/// </summary>
		private void _OnAttackerCastSkill(object sender, EventArgs args)
		{
			if (_GameWorldNpc == null)
				return;
			
			GameEvent.ScriptEvent.CastSkillArgs a = (GameEvent.ScriptEvent.CastSkillArgs)args;
			if (a.TargetID != _GameWorldNpc.ID)
				return;
			
			// Writes a trace line through GameWorld.Output with 6 as the second argument, then
			// raises TaskPlayerCastSkillToMe with the attacker ID, skill ID and index.
			Script.GameWorld.Instance.Output ("[" + _GameWorldNpc.ID + "]_OnAttackerCastSkill: Attacker = " + a.AttackID, 6);
			
			base.FireEvent<ulong, int, int> ("TaskPlayerCastSkillToMe", a.AttackID, a.SkillID, a.Index);
		}

		private void _OnListenedSound(object sender, EventArgs args)
		{
			if (_GameWorldNpc == null)
				return;

			// Filters by reference identity: the sender must be this exact Npc object, not just an
			// object with the same ID.
			if (sender != _GameWorldNpc) {
				return;
			}

			GameEvent.ScriptEvent.ListenedSoundArgs a = (GameEvent.ScriptEvent.ListenedSoundArgs)args;
			// Raises ListenedSound with the args' ObjectID and SoundType.
			base.FireEvent<ulong, int>("ListenedSound", a.ObjectID, a.SoundType);
		}

		private void _OnAnimationChange(object sender, EventArgs args)
		{
			if (_GameWorldNpc == null)
				return;

			GameEvent.ScriptEvent.AnimationChangeArgs a = (GameEvent.ScriptEvent.AnimationChangeArgs)args;
			// Ignores animation changes of any other object; for this NPC it raises
			// TaskAnimationChange with the animation name and the IsLeave flag.
			if (a.ObjectID != _GameWorldNpc.ID)
				return;
			
			base.FireEvent<string, bool>("TaskAnimationChange", a.Animation, a.IsLeave);
		}
        
		/// <summary>
		/// Has no ID filter, so every NPC agent raises NumpadDown with the key number cast to int
		/// for each key event.
		/// </summary>
		private void _NumpadDownEvent(object sender, EventArgs args)
		{
			GameEvent.GameWorldEvent.NumpadDownArgs a = (GameEvent.GameWorldEvent.NumpadDownArgs)args;
			base.FireEvent<int>("NumpadDown", (int)(a.Num));
		}
		
		private void _OnAroundLeft(object sender, EventArgs args)
		{
			GameEvent.ScriptEvent.NpcAroundLeftArgs a = (GameEvent.ScriptEvent.NpcAroundLeftArgs)args;
			// Raises AroundLeft with the requested distance only for this NPC, and only while
			// MoveState is not already StrafeLeft. A request that arrives mid-strafe is dropped.
			if (a.ObjectID == _GameWorldNpc.ID && _GameWorldNpc.MoveState != MoveStates.StrafeLeft)
			{
				base.FireEvent<int>("AroundLeft", a.distance);
			}
		}
		
		private void _OnAroundRight(object sender, EventArgs args)
		{
			GameEvent.ScriptEvent.NpcAroundRightArgs a = (GameEvent.ScriptEvent.NpcAroundRightArgs)args;
			// Mirror of _OnAroundLeft: it requires this NPC's ID and a MoveState other than
			// StrafeRight before raising AroundRight.
			if (a.ObjectID == _GameWorldNpc.ID && _GameWorldNpc.MoveState != MoveStates.StrafeRight) {
				base.FireEvent<int>("AroundRight", a.distance);
			}
		}
	     
        private void _OnBeHit(object sender, EventArgs args)
        {
			GameEvent.GameWorldEvent.HitArgs a = (GameEvent.GameWorldEvent.HitArgs)args;
			if (a.VictimID == ID)
			{
				// ForceRelations values are compared by enum order. Only a relation ranked above
				// Neutral raises beHit; Neutral and anything below it ignore the hit.
				ForceRelations re = GetForceRelations(a.AttackerID);
				if (re > ForceRelations.Neutral)
				{
					// The collision position is stored on the Npc's m_HitArgs first. beHit then
					// carries the attacker ID, the skill animation and the skill state ID cast to
					// int.
					_GameWorldNpc.m_HitArgs.v3CollisionPos = a.CollisionPos;
					base.FireEvent<ulong, string, int>("beHit", a.AttackerID, a.SkillAnimation, (int)a.SkillStateID);
				}

			}
        }
        private void _OnAnimationFinish(object sender, EventArgs args)
        {
			GameEvent.GameWorldEvent.StarManAnimationFinishArgs finishArgs = (GameEvent.GameWorldEvent.StarManAnimationFinishArgs)args;
			// On a finish event for this NPC, sends the Npc a Stop state-machine request; there is
			// no agent event.
			if (finishArgs.ObjectID == ID)
			{
				_GameWorldNpc.SendStateMachineRequest("Stop");
			}
        }
        private void _AnimStateChanged(object sender, EventArgs args)
        {
            // Logs every character's animation state change without an ID filter. Any exception,
            // including a failed cast of args, is caught and dropped, so nothing escapes to the
            // event raiser.
            try
            {
                GameEvent.GameWorldEvent.AnimStateChangedArgs states = (GameEvent.GameWorldEvent.AnimStateChangedArgs)args;
                Script.GameWorld.Instance.Output(string.Format("Character {0} current animation state is {1}.", states.ID, states.State), 2);
            }
			catch(Exception)
            {

            }
        }
        private void _OnNavigateResult(object sender, EventArgs args)
        {
			// The cast runs before the null test. The handler then stops if the Npc was disposed
			// here or no longer exists in the game.
			GameEvent.GameWorldEvent.NavigateArgs na = (GameEvent.GameWorldEvent.NavigateArgs)args;
			if(_GameWorldNpc == null || !_GameWorldNpc.IsExist())
			{
				return;
			}
			if (na.ObjectID == _GameWorldNpc.ID)
			{
				// Passes the whole NavigateArgs to setNavigate, and raises the parameterless
				// Navigate event only when that call returns true.
				if (_GameWorldNpc.setNavigate(na))
				{
					this.FireEvent("Navigate");
				}
			}
        }
        
		/// <summary>
		/// Acts only when this NPC is objId1 of the collision pair. It has no null test, so
		/// _GameWorldNpc must still be set when it runs.
		/// </summary>
		private void _OnCollisionWitch(object sender, EventArgs args)
		{
			if(!_GameWorldNpc.IsExist())
			{
				return;
			}
			GameEvent.GameWorldEvent.ObjectCollisonEventArgs a = (GameEvent.GameWorldEvent.ObjectCollisonEventArgs)args;
			
			if (a.objId0 == _GameWorldNpc.ID) {
			}
			if (a.objId1 == _GameWorldNpc.ID) {
				
				float tempSpeed = 0;
				// An objId0 of 1 takes the speed from the scene's player; any other ID looks up
				// that NPC in the scene manager.
				if(a.objId0 == 1)
				{
					tempSpeed = GameObject.SceneMgr.GetInstance().GetPlayer().Speed;
				}
				else 
				{
					tempSpeed = GameObject.SceneMgr.GetInstance().GetNpc(a.objId0).Speed;
				}
				// Folds a negative angle into the positive range by adding 360 once: -90 becomes
				// 270, and 45 stays 45.
				int aa = a.angle < 0 ? a.angle + 360: a.angle;
				base.FireEvent<int, float> ("Collision", aa, tempSpeed);
			}
			
		}
		/// <summary>
		/// Same pairing and speed lookup as _OnCollisionWitch, but it raises beAvoid instead, and
		/// only for slow movers.
		/// </summary>
		private void _OnAvoid(object sender, EventArgs args)
		{
			if(!_GameWorldNpc.IsExist())
			{
				return;
			}
			GameEvent.GameWorldEvent.ObjectTendToCollisonEventArgs a = (GameEvent.GameWorldEvent.ObjectTendToCollisonEventArgs)args;

			if (a.objId0 == _GameWorldNpc.ID) {
			}
			if (a.objId1 == _GameWorldNpc.ID) {
				float tempSpeed = 0;
				if(a.objId0 == 1)
				{
					tempSpeed = GameObject.SceneMgr.GetInstance().GetPlayer().Speed;
				}
				else 
				{
					tempSpeed = GameObject.SceneMgr.GetInstance().GetNpc(a.objId0).Speed;
				}
				// The other object's speed must be strictly below 0.9: a speed of 0.5 raises
				// beAvoid with the folded angle, while 0.9 or 1.2 raises nothing.
				if(tempSpeed < 0.9)
				{
					int ab = a.angle < 0 ? a.angle + 360 : a.angle;					
					base.FireEvent<int, float> ("beAvoid", ab, tempSpeed);
				}

			}
		}
		
		/// <summary>
		/// Forwards the amount to the Npc's AddBalance; the change is visible through BalanceValue.
		/// Always returns success.
		/// </summary>
		public EBTStatus AddBalance(int nValue)
		{
			_GameWorldNpc.AddBalance(nValue);
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus ApplySkillDefence(ulong attackID, int skillStateID)
		{
			// Only the scene's player counts as an attacker here. Any other attackID fails without
			// touching the Npc.
			if(SceneMgr.GetInstance().GetPlayer().ID != attackID)
				return EBTStatus.BT_FAILURE;
			
			_GameWorldNpc.ApplySkillDefence(attackID, skillStateID);
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus ApplySkillHit(ulong attackID, int skillStateID)
		{
			// Same player-only check as ApplySkillDefence before the hit is applied to the Npc.
			if(SceneMgr.GetInstance().GetPlayer().ID != attackID)
				return EBTStatus.BT_FAILURE;
			
			_GameWorldNpc.ApplySkillHit(attackID, skillStateID);
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus AroundStateChange()
		{
			_GameWorldNpc.AroundStateChange();
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus AroundToCharacterChange()
		{
			_GameWorldNpc.AroundToCharacterChange();
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus AroundToCharacterLeft(ulong CharacterID, int nRadius)
		{
			_GameWorldNpc.AroundToCharacterLeft(CharacterID, nRadius);
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus AroundToCharacterRight(ulong CharacterID, int nRadius)
		{
			_GameWorldNpc.AroundToCharacterRight(CharacterID, nRadius);
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus AroundToPointChange()
		{
			_GameWorldNpc.AroundToPointChange();
			return EBTStatus.BT_SUCCESS;
		}
		/// <summary>
		/// Converts the agent-side point to a Mathematics.Vector3 component by component before
		/// handing it on with the radius.
		/// </summary>
		public EBTStatus AroundToPointLeft(Vector3 point, int nRadius)
		{
			_GameWorldNpc.AroundToPointLeft(new Mathematics.Vector3(point.X, point.Y, point.Z), nRadius);
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus AroundToPointRight(Vector3 point, int nRadius)
		{
			_GameWorldNpc.AroundToPointRight(new Mathematics.Vector3(point.X, point.Y, point.Z), nRadius);
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus Avoid(int avoidDirection, float avoidDistance)
		{
			// Fails when the Npc is not in the game. Otherwise it sends the Avoid request first
			// and then writes the direction and distance onto the Npc.
			if(!_GameWorldNpc.IsExist())
			{
				return EBTStatus.BT_FAILURE;
			}
			_GameWorldNpc.SendStateMachineRequest("Avoid");
			_GameWorldNpc.AvoidDirection = avoidDirection;
			_GameWorldNpc.AvoidDistance = avoidDistance;
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus CalcBalance(ulong uAttackerID)
		{
			return EBTStatus.BT_INVALID;
		}
		/// <summary>
		/// Like most actions below, turns the Npc's bool result into BT_SUCCESS or BT_FAILURE.
		/// </summary>
		public EBTStatus CastSkill()
		{
			if (_GameWorldNpc.CastSkill())
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		public EBTStatus CheckSkill()
		{
			// A passing check also calls SetTargetCommunityCD and returns its result, so
			// CheckSkill fails whenever setting the community cooldown fails.
			if (_GameWorldNpc.CheckSkill())
			{
				return SetTargetCommunityCD();
			}
			return EBTStatus.BT_FAILURE;
		}
		public EBTStatus CompleteHighestPriorityEvent()
		{
			_GameWorldNpc.CompleteHighestPriorityEvent();
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus ComputeDistance(int nTargetDistance, int nDstance, int nDeviation)
		{
			if (_GameWorldNpc.ComputeDistance(nTargetDistance, nDstance, nDeviation))
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		public EBTStatus DoDeath(int skillStateID)
		{
			// A failed death maps to BT_INVALID, not BT_FAILURE, unlike the other bool-wrapping
			// actions here.
			if (_GameWorldNpc.DoDeath(skillStateID))
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_INVALID;
		}
		public EBTStatus EnterTargetRingList(bool Inward)
		{
			if (_GameWorldNpc.EnterTargetRingList(Inward))
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		public EBTStatus FireKillEvent(ulong killerID)
		{
			_GameWorldNpc.FireKillEvent(killerID);
			return EBTStatus.BT_SUCCESS;
		}
		/// <summary>
		/// Same success mapping as EnterTargetRingList, but takes a ring number instead of the
		/// Inward flag.
		/// </summary>
		public EBTStatus ForceEnterTargetRingList(int fightingRing)
		{
			if (_GameWorldNpc.ForceEnterTargetRingList(fightingRing))
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		public EBTStatus FreeSearchAnchor()
		{
			_GameWorldNpc.FreeSearchAnchor();
			return EBTStatus.BT_SUCCESS;
		}
		public float GetBlockDirection(ulong AttackID)
		{
			// One of the few members that tolerate a disposed agent: with no Npc it returns 0.
			if(_GameWorldNpc != null)
				return _GameWorldNpc.GetBlockDirection(AttackID);
			
			return 0;
		}
		public int GetChaseDistance()
		{
			return _GameWorldNpc.GetChaseDistance();
		}
		public string GetCurrentBehaciorEventType()
		{
			return _GameWorldNpc.GetCurrentBehaciorEventType();
		}
		public ForceRelations GetForceRelations(ulong targetID)
		{
			return _GameWorldNpc.GetForceRelations(targetID);
		}
		/// <summary>
		/// Forwards only the heal amount to the Npc and always succeeds.
		/// </summary>
		public EBTStatus GetHeal(int nHeal, ulong AttackerID)
		{
			_GameWorldNpc.GetHeal(nHeal);
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus GetHpHide()
		{
			if (_GameWorldNpc.GetHpHide())
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		/// <summary>
		/// Forwards only the damage amount to the Npc and always succeeds.
		/// </summary>
		public EBTStatus GetHurt(int nDamage, ulong AttackerID)
		{
			_GameWorldNpc.GetHurt(nDamage);
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus GetModelHide()
		{
			if (_GameWorldNpc.GetModelHide())
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		public MoveStates GetMoveState()
		{
			return _GameWorldNpc.MoveState;
		}
		public EBTStatus GetNameHide()
		{
			if (_GameWorldNpc.GetNameHide())
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		public EBTStatus GetNavigateState()
		{
			if (_GameWorldNpc.GetNavigateState())
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		public EBTStatus GetNextPassersPath()
		{
			if (_GameWorldNpc.GetNextPassersPath())
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		public EBTStatus GetNextRunPath()
		{
			if (_GameWorldNpc.GetNextRunPath())
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		public EBTStatus GetPlanAnger(bool value)
		{
			// Passing true rerolls the random slack stored on the Npc. Passing false reuses the
			// last fraction, so repeated checks measure against the same roll.
			if (value)
			{
				Random rd = new Random();
				// The AngerPlanMaxFloat value is capped at 100 and scaled by 10000 for Next. With
				// 30: Next(0, 300000) might return 123456, integer division by 10000 gives 12, and
				// /100f gives 0.12. The fraction therefore ranges from 0 to 0.99. A value of 0
				// gives 0, and a negative value makes Next throw.
				_GameWorldNpc.currentAngerPlanMaxFloat = Convert.ToInt32(rd.Next(0, (_GameWorldNpc.AngerPlanMaxFloat > 100 ? 100 : _GameWorldNpc.AngerPlanMaxFloat) * 10000)) / 10000 / 100f;
			}
			// A running cooldown fails the check even when the counter is high. SetPlanAngerCD is
			// what arms currentAngerPlanCD.
			if (_GameWorldNpc.currentAngerPlanCD > 0)
			{
				return EBTStatus.BT_FAILURE;
			}
			// With AngerPlanMax 200 and a slack of 0.12, the threshold is 200 × 0.88 = 176: a
			// currentAngerPlan of 180 succeeds and 170 fails. A slack of 0 demands the full
			// maximum.
			if (_GameWorldNpc.currentAngerPlan >= _GameWorldNpc.AngerPlanMax * (1f - _GameWorldNpc.currentAngerPlanMaxFloat))
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		/// <summary>
		/// Same reroll, cooldown and threshold steps as GetPlanAnger, applied to the attack plan
		/// fields.
		/// </summary>
		public EBTStatus GetPlanAttack(bool value)
		{
			if (value)
			{
				Random rd = new Random();
				_GameWorldNpc.currentAttackPlanMaxFloat = Convert.ToInt32(rd.Next(0, (_GameWorldNpc.AttackPlanMaxFloat > 100 ? 100 : _GameWorldNpc.AttackPlanMaxFloat) * 10000)) / 10000 / 100f;
			}
			if (_GameWorldNpc.currentAttackPlanCD > 0)
			{
				return EBTStatus.BT_FAILURE;
			}
			if (_GameWorldNpc.currentAttackPlan >= _GameWorldNpc.AttackPlanMax * (1f - _GameWorldNpc.currentAttackPlanMaxFloat))
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		/// <summary>
		/// Same steps as GetPlanAnger, applied to the be-hit plan fields.
		/// </summary>
		public EBTStatus GetPlanBeHit(bool value)
		{
			if (value)
			{
				Random rd = new Random();
				_GameWorldNpc.currentBeHitPlanMaxFloat = Convert.ToInt32(rd.Next(0, (_GameWorldNpc.BeHitPlanMaxFloat > 100 ? 100 : _GameWorldNpc.BeHitPlanMaxFloat) * 10000)) / 10000 / 100f;
			}
			if (_GameWorldNpc.currentBeHitPlanCD > 0)
			{
				return EBTStatus.BT_FAILURE;
			}
			if (_GameWorldNpc.currentBeHitPlan >= _GameWorldNpc.BeHitPlanMax * (1f - _GameWorldNpc.currentBeHitPlanMaxFloat))
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		/// <summary>
		/// Same steps as GetPlanAnger, applied to the block plan fields.
		/// </summary>
		public EBTStatus GetPlanBlock(bool value)
		{
			if (value)
			{
				Random rd = new Random();
				_GameWorldNpc.currentBlockPlanMaxFloat = Convert.ToInt32(rd.Next(0, (_GameWorldNpc.BlockPlanMaxFloat > 100 ? 100 : _GameWorldNpc.BlockPlanMaxFloat) * 10000)) / 10000 / 100f;
			}
			if (_GameWorldNpc.currentBlockPlanCD > 0)
			{
				return EBTStatus.BT_FAILURE;
			}
			if (_GameWorldNpc.currentBlockPlan >= _GameWorldNpc.BlockPlanMax * (1f - _GameWorldNpc.currentBlockPlanMaxFloat))
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		/// <summary>
		/// Same steps as GetPlanAnger, applied to the dodge plan fields.
		/// </summary>
		public EBTStatus GetPlanDodge(bool value)
		{
			if (value)
			{
				Random rd = new Random();
				_GameWorldNpc.currentDodgePlanMaxFloat = Convert.ToInt32(rd.Next(0, (_GameWorldNpc.DodgePlanMaxFloat > 100 ? 100 : _GameWorldNpc.DodgePlanMaxFloat) * 10000)) / 10000 / 100f;
			}
			if (_GameWorldNpc.currentDodgePlanCD > 0)
			{
				return EBTStatus.BT_FAILURE;
			}
			if (_GameWorldNpc.currentDodgePlan >= _GameWorldNpc.DodgePlanMax * (1f - _GameWorldNpc.currentDodgePlanMaxFloat))
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		/// <summary>
		/// Same steps as GetPlanAnger, applied to the leisure plan fields.
		/// </summary>
		public EBTStatus GetPlanLeisure(bool value)
		{
			if (value)
			{
				Random rd = new Random();
				_GameWorldNpc.currentLeisurePlanMaxFloat = Convert.ToInt32(rd.Next(0, (_GameWorldNpc.LeisurePlanMaxFloat > 100 ? 100 : _GameWorldNpc.LeisurePlanMaxFloat) * 10000)) / 10000 / 100f;
			}
			if (_GameWorldNpc.currentLeisurePlanCD > 0)
			{
				return EBTStatus.BT_FAILURE;
			}
			if (_GameWorldNpc.currentLeisurePlan >= _GameWorldNpc.LeisurePlanMax * (1f - _GameWorldNpc.currentLeisurePlanMaxFloat))
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		/// <summary>
		/// Same steps as GetPlanAnger, applied to the parry plan fields.
		/// </summary>
		public EBTStatus GetPlanParry(bool value)
		{
			if (value)
			{
				Random rd = new Random();
				_GameWorldNpc.currentParryPlanMaxFloat = Convert.ToInt32(rd.Next(0, (_GameWorldNpc.ParryPlanMaxFloat > 100 ? 100 : _GameWorldNpc.ParryPlanMaxFloat) * 10000)) / 10000 / 100f;
			}
			if (_GameWorldNpc.currentParryPlanCD > 0)
			{
				return EBTStatus.BT_FAILURE;
			}
			if (_GameWorldNpc.currentParryPlan >= _GameWorldNpc.ParryPlanMax * (1f - _GameWorldNpc.currentParryPlanMaxFloat))
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		/// <summary>
		/// Same steps as GetPlanAnger, applied to the patrol plan fields.
		/// </summary>
		public EBTStatus GetPlanPatrol(bool value)
		{
			if (value)
			{
				Random rd = new Random();
				_GameWorldNpc.currentPatrolPlanMaxFloat = Convert.ToInt32(rd.Next(0, (_GameWorldNpc.PatrolPlanMaxFloat > 100 ? 100 : _GameWorldNpc.PatrolPlanMaxFloat) * 10000)) / 10000 / 100f;
			}
			if (_GameWorldNpc.currentPatrolPlanCD > 0)
			{
				return EBTStatus.BT_FAILURE;
			}
			if (_GameWorldNpc.currentPatrolPlan >= _GameWorldNpc.PatrolPlanMax * (1f - _GameWorldNpc.currentPatrolPlanMaxFloat))
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		/// <summary>
		/// Same steps as GetPlanAnger, applied to the perfect parry plan fields.
		/// </summary>
		public EBTStatus GetPlanPerfectParry(bool value)
		{
			if (value)
			{
				Random rd = new Random();
				_GameWorldNpc.currentPerfectParryPlanMaxFloat = Convert.ToInt32(rd.Next(0, (_GameWorldNpc.PerfectParryPlanMaxFloat > 100 ? 100 : _GameWorldNpc.PerfectParryPlanMaxFloat) * 10000)) / 10000 / 100f;
			}
			if (_GameWorldNpc.currentPerfectParryPlanCD > 0)
			{
				return EBTStatus.BT_FAILURE;
			}
			if (_GameWorldNpc.currentPerfectParryPlan >= _GameWorldNpc.PerfectParryPlanMax * (1f - _GameWorldNpc.currentPerfectParryPlanMaxFloat))
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		/// <summary>
		/// Same steps as GetPlanAnger, applied to the show plan fields.
		/// </summary>
		public EBTStatus GetPlanShow(bool value)
		{
			if (value)
			{
				Random rd = new Random();
				_GameWorldNpc.currentShowPlanMaxFloat = Convert.ToInt32(rd.Next(0, (_GameWorldNpc.ShowPlanMaxFloat > 100 ? 100 : _GameWorldNpc.ShowPlanMaxFloat) * 10000)) / 10000 / 100f;
			}
			if (_GameWorldNpc.currentShowPlanCD > 0)
			{
				return EBTStatus.BT_FAILURE;
			}
			if (_GameWorldNpc.currentShowPlan >= _GameWorldNpc.ShowPlanMax * (1f - _GameWorldNpc.currentShowPlanMaxFloat))
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		/// <summary>
		/// Asks the Npc for its plan type; this can differ from the agent-side PlanType property.
		/// </summary>
		public PlanEventType GetPlanType()
		{
			return _GameWorldNpc.GetPlanType();
		}
		public string GetPlayerAnimState()
		{
			return _GameWorldNpc.GetPlayerAnimStates();
		}
		public EBTStatus GetPlayerFightState()
		{
			if (_GameWorldNpc.GetPlayerFightState())
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		public int GetPlayerMoveSound()
		{
			return _GameWorldNpc.GetPlayerSoundSpace();
		}
		public float GetPlayerMoveSpeed()
		{
			return _GameWorldNpc.GetPlayerMoveSpeed();
		}
		/// <summary>
		/// The parameters act as locals passed by ref. The Npc fills them, and they are copied into
		/// the six agent properties only on success, so a failure leaves the previous pool
		/// selection intact.
		/// </summary>
		public EBTStatus GetPoolSkill(int nRingType, int nPoolIndex, int nQueueIndex, int nGroupIndex, uint uGroupCount, int nSlotID, int nDelayTime)
		{
			if (_GameWorldNpc.GetPoolSkill(nRingType, ref nPoolIndex, ref nQueueIndex, ref nGroupIndex, ref uGroupCount, ref nSlotID, ref nDelayTime))
			{
				PoolIndex = nPoolIndex;
				QueueIndex = nQueueIndex;
				GroupIndex = nGroupIndex;
				GroupCount = uGroupCount;
				SlotID = nSlotID;
				GroupDelayTime = nDelayTime;
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		/// <summary>
		/// Reads the Npc's Position and copies it into a new agent-side Vector3; editing the result
		/// does not move the Npc.
		/// </summary>
		public Vector3 GetPosition()
		{
			Vector3 neww = new Vector3();
			Mathematics.Vector3 position = _GameWorldNpc.Position;
			neww.X = position.X;
			neww.Y = position.Y;
			neww.Z = position.Z;
			return neww;
		}
		public int GetPositionAngle(Vector3 Position)
		{
			return _GameWorldNpc.GetPointAngle(new Mathematics.Vector3(Position.X, Position.Y, Position.Z));
		}
		public int GetPositionDistance(Vector3 Position)
		{
			return _GameWorldNpc.GetPointDistance(new Mathematics.Vector3(Position.X, Position.Y, Position.Z));
		}
		/// <summary>
		/// Same conversion as GetPositionDistance, but it calls the Npc's GetPointDistance2D.
		/// </summary>
		public int GetPositionDistance2D(Vector3 Position)
		{
			return _GameWorldNpc.GetPointDistance2D(new Mathematics.Vector3(Position.X, Position.Y, Position.Z));
		}
		public int GetRingAvoidAngle(int _fightingRing)
		{
			return _GameWorldNpc.GetRingAvoidAngle(_fightingRing);
		}
		/// <summary>
		/// Counts come from the scene player's rings, not from this Npc.
		/// </summary>
		public int GetRingCount(int ringPosition)
		{
			return SceneMgr.GetInstance().GetPlayer().GetRingCount(ringPosition);
		}
		public EBTStatus GetRunAngle()
		{
			// The result comes from GetPassersPathReverse on the Npc, mapped to success or
			// failure.
			if (_GameWorldNpc.GetPassersPathReverse())
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		public EBTStatus GetSearchAnchor(bool LookAngle, float Dir)
		{
			Mathematics.Vector3 SearchAnchor = new Mathematics.Vector3();
			// SearchAnchor is filled through an out parameter. Only a successful call copies it
			// into _SearchAnchorPositon, which SearchAnchorPositon then returns.
			if (_GameWorldNpc.GetSearchAnchor(LookAngle, Dir, out SearchAnchor))
			{
				Vector3 ss = new Vector3();
				ss.X = SearchAnchor.X;
				ss.Y = SearchAnchor.Y;
				ss.Z = SearchAnchor.Z;
				_SearchAnchorPositon = ss;
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		public EBTStatus GetSkill(SkillType skillType)
		{
			if (_GameWorldNpc.GetSkill(skillType))
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		public int GetSkillBlockType(ulong uAttackID, int nSkillID, int nIndex)
		{
			return _GameWorldNpc.GetSkillBlockType(nSkillID, nIndex);
		}
		public int GetSkillDistance()
		{
			return _GameWorldNpc.GetSkillDistance();
		}
		public HitTypes GetSkillHitType(int skillStateID)
		{
			return _GameWorldNpc.GetSkillHitType(skillStateID);
		}
		public uint GetSkillStateNum(int nSkillID)
		{
			return 0;
		}
		public int GetSkillStateTime(int nSkillID, int nIndex)
		{
			return _GameWorldNpc.GetSkillStateTime(nSkillID, nIndex);
		}
		/// <summary>
		/// The Npc's skill time is narrowed to int by an explicit cast before it is returned.
		/// </summary>
		public int GetSkillTime()
		{
			return (int)_GameWorldNpc.GetSkillTime();
		}
		public uint GetTargetCommunityCD()
		{
			return _GameWorldNpc.GetTargetCommunityCD();
		}
		public int GetTargetRingDistance(int ringPosition)
		{
			return _GameWorldNpc.GetTargetRingDistance(ringPosition);
		}
		public long GetTimerCount(int index)
		{
			return _GameWorldNpc.GetTimerCount(index);
		}
		/// <summary>
		/// Widens an int to long; every int value converts exactly.
		/// </summary>
		public long Int2Long(int target)
		{
			long  c = target;
			return c;
		}
		public EBTStatus IsAlive()
		{
			if (_GameWorldNpc.IsAlive())
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		public EBTStatus IsPlayer(ulong uObjectID)
		{
			// Compares against the static Player.playerID without looking anything up in the
			// scene.
			if (uObjectID == GameObject.Player.playerID)
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		public EBTStatus LookAtDisable()
		{
			_GameWorldNpc.LookAtDisable();
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus LookAtEnableDirection(float Direction)
		{
			_GameWorldNpc.LookAtEnable(Direction);
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus LookAtEnablePosition(Vector3 Position)
		{
			_GameWorldNpc.LookAtEnable(new Mathematics.Vector3(Position.X, Position.Y, Position.Z));
			return EBTStatus.BT_SUCCESS;
		}
		/// <summary>
		/// Always broadcasts with BroadcastType.Normal.
		/// </summary>
		public EBTStatus MorphemeBroadcastMessage(string strMsg)
		{
			_GameWorldNpc.MorphemeBroadcastMessage(strMsg, BroadcastType.Normal);
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus MorphemeSendParam(string strName, float fValue)
		{
			_GameWorldNpc.MorphemeSendParam(strName, fValue);
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus MoveNavigate()
		{
			if (_GameWorldNpc.MoveNavigate())
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		public EBTStatus MoveToAngle(int nAngle, int nDistance, bool bFullSpeed)
		{
			if (_GameWorldNpc.MoveToAngle(nAngle, nDistance, bFullSpeed))
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		public EBTStatus MoveToAvoidPath()
		{
			if (_GameWorldNpc.MoveToAvoidPath())
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		public EBTStatus MoveToCurrentPassersPath()
		{
			if (_GameWorldNpc.MoveToCurrentPassersPath())
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		public EBTStatus MoveToCurrentPatrolPath()
		{
			if (_GameWorldNpc.MoveToCurrentPatrolPath())
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		public EBTStatus MoveToPlayer()
		{
			_GameWorldNpc.MoveToPlayer();
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus MoveToPosition(Vector3 Position, int nDistance, bool bFullSpeed)
		{
			// A distance of zero or less selects the point-only MoveToPoint overload, so 0 or -5
			// move straight to the point, while 3 passes 3 on as the stopping distance.
			if (nDistance <= 0)
			{
				if (_GameWorldNpc.MoveToPoint(new Mathematics.Vector3(Position.X, Position.Y, Position.Z), bFullSpeed))
				{
					return EBTStatus.BT_SUCCESS;
				}
				return EBTStatus.BT_FAILURE;
			}
			
			if (_GameWorldNpc.MoveToPoint(new Mathematics.Vector3(Position.X, Position.Y, Position.Z), nDistance, bFullSpeed))
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		
		public EBTStatus MoveToScenePointWhitNavigate(int index)
		{
			if (_GameWorldNpc.MoveToScenePointWhitNavigate(index))
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		public EBTStatus NextPatrolPathPoint()
		{
			_GameWorldNpc.NextPatrolPathPoint();
            return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus Play3DSound(int nType)
		{
			_GameWorldNpc.Play3DSound(nType);
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus PlayDrama()
		{
			if (_GameWorldNpc.PlayDrama())
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		public EBTStatus Pushed(int pushedDirection, float pushedSpeed)
		{
			// Same shape as Avoid: it fails if the Npc is gone, otherwise sends the Pushed request
			// and then writes the direction and speed.
			if(!_GameWorldNpc.IsExist())
			{
				return EBTStatus.BT_FAILURE;
			}
			_GameWorldNpc.SendStateMachineRequest("Pushed");
			_GameWorldNpc.PushedDirection = pushedDirection;
			_GameWorldNpc.PushedSpeed = pushedSpeed;
			return EBTStatus.BT_SUCCESS;
		}
		/// <summary>
		/// Next excludes the upper bound, so Random(1, 4) yields 1, 2 or 3. Equal bounds return
		/// min, and min greater than max throws ArgumentOutOfRangeException.
		/// </summary>
		public int Random(int min, int max)
		{
			Random rd = new Random();
			return rd.Next(min, max);
		}
		public EBTStatus RandomRefreshNpc()
		{
			// Stops this Npc's behavior before asking it for a replacement NPC. Behavior is
			// started on that NPC only when one comes back non-null. The method returns success
			// either way.
			bool bKill = BehaviacRuntime.Instance.KillBehavior(_GameWorldNpc, _GameWorldNpc.AI);
			Npc npc = _GameWorldNpc.RandomRefreshNpc();
			if (npc != null)
			{
				bool bResult = BehaviacRuntime.Instance.StartBehavior(npc, npc.AI);
			}
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus RayTargetAngle(Vector3 position, int nAngle, int Distance)
		{
			// The bool result of the ray test maps directly to success or failure.
			return _GameWorldNpc.RayTargetAngle(new Mathematics.Vector3(position.X, position.Y, position.Z), nAngle, Distance) ? EBTStatus.BT_SUCCESS : EBTStatus.BT_FAILURE;
		}
		public EBTStatus RayTargetPosition(Vector3 position, Vector3 target)
		{
			return _GameWorldNpc.RayTargetPosition(new Mathematics.Vector3(position.X, position.Y, position.Z), new Mathematics.Vector3(target.X, target.Y, target.Z)) ? EBTStatus.BT_SUCCESS : EBTStatus.BT_FAILURE;
		}
		public EBTStatus ResetAllSkillCD()
		{
			_GameWorldNpc.ResetAllSkillCD();
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus ReSetTargetCommunityCD()
		{
			if (_GameWorldNpc.ReSetTargetCommunityCD())
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		public EBTStatus ReSetTimer(int index)
		{
			_GameWorldNpc.ReSetTimer(index);
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus Say(string sMessage1, string sMessage2, string sMessage3, string sMessage4, string sMessage5, string sMessage6)
		{
			// Joins all six parts with ", ", and string concatenation turns a null part into empty
			// text. For example, ("a", "b", null, null, null, null) says "a, , , , , " with the
			// separators kept: "a, b, , , , ".
			_GameWorldNpc.Say(sMessage1 + ", " + sMessage2 + ", " + sMessage3 + ", " + sMessage4 + ", " + sMessage5 + ", " + sMessage6);
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus SaySomething(object Message1, object Message2, object Message3, object Message4, object Message5, object Message6)
		{
			// Skips null parts but always prefixes later parts with ", ". So (null, "a", null,
			// "b", null, null) gives ", a, b", while ("x", "y", null…) gives "x, y".
			string message = "";
			if (Message1 != null)
			{
				message += Message1.ToString();
			}
			if (Message2 != null)
			{
				message = message + ", " + Message2.ToString();
			}
			if (Message3 != null)
			{
				message = message + ", " + Message3.ToString();
			}
			if (Message4 != null)
			{
				message = message + ", " + Message4.ToString();
			}
			if (Message5 != null)
			{
				message = message + ", " + Message5.ToString();
			}
			if (Message6 != null)
			{
				message = message + ", " + Message6.ToString();
			}
			_GameWorldNpc.Say(message);
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus SearchLookAtPoint()
		{
			if (_GameWorldNpc.SearchLookAtObject())
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		public EBTStatus SendAnimationDriverParam(string strName, float fValue)
		{
			// Writes the current DateTime tick count to the console before forwarding the
			// parameter to the Npc.
			Console.WriteLine("\t\tSendAnimationDriverParam = " + DateTime.Now.Ticks + "\n\t},");
			_GameWorldNpc.SendAnimationDriverParam(strName, fValue);
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus SendStateMachineRequest(string request)
		{
			_GameWorldNpc.SendStateMachineRequest(request);
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus SendTargetStateMachineRequest(ulong targetID, string request)
		{
			// Routes the request to the scene's player when targetID is the player ID, and to the
			// scene NPC with that ID otherwise. A target that is not found is skipped, and the
			// method still reports success.
			if (targetID == GameObject.Player.playerID)
			{
				GameObject.Object p = GameObject.SceneMgr.GetInstance().GetPlayer();
				if(p != null)
					p.SendStateMachineRequest(request);
			}
			else
			{
				GameObject.Object npc = GameObject.SceneMgr.GetInstance().GetNpc(targetID);
				if(npc != null)
					npc.SendStateMachineRequest(request);
			}
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus SetAttacker(ulong uAttackID)
		{
			// Records the attacker on the Npc's WhoWillAttackMe field and always succeeds.
			_GameWorldNpc.WhoWillAttackMe = uAttackID;
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus SetAvoidState(float fAvoidDegree, float fSpeed)
		{
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus SetDisarm(bool bDisarm)
		{
			_GameWorldNpc.SetDisarm(bDisarm);
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus SetHpHide(bool bHide)
		{
			_GameWorldNpc.SetHpHide(bHide);
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus SetModelHide(bool bHide)
		{
			_GameWorldNpc.SetModelHide(bHide);
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus SetNameHide(bool bHide)
		{
			_GameWorldNpc.SetNameHide(bHide);
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus SetNpcName(string sName)
		{
			_GameWorldNpc.SetName(sName);
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus SetNpcNameObject(object name)
		{
			// Uses the object overload of SetName, which lets a tree pass a non-string name.
			_GameWorldNpc.SetName(name);
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus SetPatrolPath(int index, int teamPoint)
		{
			if (_GameWorldNpc.SetPatrolPath(index, teamPoint))
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		public EBTStatus SetPatrolPathPoint(int nPoint)
		{
			_GameWorldNpc.SetPatrolPathPoint(nPoint);
			return EBTStatus.BT_SUCCESS;
		}
		/// <summary>
		/// Copies the configured AngerPlanCD into currentAngerPlanCD. While that is above zero,
		/// GetPlanAnger fails. The nine SetPlan methods below do the same for their own plans.
		/// </summary>
		public EBTStatus SetPlanAngerCD()
		{
			_GameWorldNpc.currentAngerPlanCD = _GameWorldNpc.AngerPlanCD;
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus SetPlanAttackCD()
		{
			_GameWorldNpc.currentAttackPlanCD = _GameWorldNpc.AttackPlanCD;
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus SetPlanBeHitCD()
		{
			_GameWorldNpc.currentBeHitPlanCD = _GameWorldNpc.BeHitPlanCD;
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus SetPlanBlockCD()
		{
			_GameWorldNpc.currentBlockPlanCD = _GameWorldNpc.BlockPlanCD;
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus SetPlanDodgeCD()
		{
			_GameWorldNpc.currentDodgePlanCD = _GameWorldNpc.DodgePlanCD;
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus SetPlanLeisureCD()
		{
			_GameWorldNpc.currentLeisurePlanCD = _GameWorldNpc.LeisurePlanCD;
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus SetPlanParryCD()
		{
			_GameWorldNpc.currentParryPlanCD = _GameWorldNpc.ParryPlanCD;
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus SetPlanPatrolCD()
		{
			_GameWorldNpc.currentPatrolPlanCD = _GameWorldNpc.PatrolPlanCD;
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus SetPlanPerfectParryCD()
		{
			_GameWorldNpc.currentPerfectParryPlanCD = _GameWorldNpc.PerfectParryPlanCD;
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus SetPlanShowCD()
		{
			_GameWorldNpc.currentShowPlanCD = _GameWorldNpc.ShowPlanCD;
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus SetPosition(Vector3 Position)
		{
			// Writes a freshly built Mathematics.Vector3 into the Npc's Position; GetPosition
			// reads it back.
			_GameWorldNpc.Position = new Mathematics.Vector3(Position.X, Position.Y, Position.Z);
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus SetPushedState(float fPushedDegree, float fSpeed)
		{
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus SetTargetCommunityCD()
		{
			// Also called by CheckSkill after a passing skill check.
			if (_GameWorldNpc.SetTargetCommunityCD())
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
		/// <summary>
		/// Adds rather than sets: (1, 2, 3) with add (4, 5, 6) returns (5, 7, 9). Source is left as
		/// it was.
		/// </summary>
		public Vector3 SetVector3(Vector3 Source, Vector3 add)
		{
			Vector3 neww = new Vector3();
			neww.X = Source.X + add.X;
			neww.Y = Source.Y + add.Y;
			neww.Z = Source.Z + add.Z;
			return neww;
		}
		/// <summary>
		/// Offsets Source by three separate floats into a new vector: (1, 1, 1) with 0.5, 0, -1
		/// gives (1.5, 1, 0).
		/// </summary>
		public Vector3 SetVector3Float(Vector3 Source, float X, float Y, float Z)
		{
			Vector3 neww = new Vector3();
			neww.X = Source.X + X;
			neww.Y = Source.Y + Y;
			neww.Z = Source.Z + Z;
			return neww;
		}
		/// <summary>
		/// Same as SetVector3Float, but the offsets are ints, for example (1, 1, 1) with 2, 0, -1
		/// gives (3, 1, 0).
		/// </summary>
		public Vector3 SetVector3Int(Vector3 Source, int X, int Y, int Z)
		{
			Vector3 neww = new Vector3();
			neww.X = Source.X + X;
			neww.Y = Source.Y + Y;
			neww.Z = Source.Z + Z;
			return neww;
		}
		public EBTStatus StartNavigate(Vector3 pos, bool withWayPoint)
		{
			// Hands the target and the way-point flag to the Npc and reports success without
			// checking whether navigation started.
			_GameWorldNpc.StartNavigate(new Mathematics.Vector3(pos.X, pos.Y, pos.Z), withWayPoint);
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus StopAround()
		{
			_GameWorldNpc.StopAround();
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus StopMoveTo()
		{
			_GameWorldNpc.StopMoveTo();
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus StopNavigate()
		{
			_GameWorldNpc.StopNavigate();
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus TurnTo(float dir)
		{
			// Always passes false as the second TurnTo argument.
			_GameWorldNpc.TurnTo(dir, false);
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus UpdateSearchTarget(int space, float angle)
		{
			_GameWorldNpc.UpdateSearchTarget(space, angle);
			return EBTStatus.BT_SUCCESS;
		}
		public EBTStatus WithinSight(Vector3 Position, float Angle)
		{
			// Tests the position against the given angle, using the Npc's current look-at
			// direction (currentLookAtDir) as the facing, not its body Direction.
			if (_GameWorldNpc.WithinSight(new Mathematics.Vector3(Position.X, Position.Y, Position.Z), Angle, _GameWorldNpc.currentLookAtDir))
			{
				return EBTStatus.BT_SUCCESS;
			}
			return EBTStatus.BT_FAILURE;
		}
    }
}
