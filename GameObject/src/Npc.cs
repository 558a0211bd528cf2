/*
 * Drives one scripted non-player character and keeps its state in world key-value tables. The
 * first constructor loads a JSON template by template ID, copies its logic, application and AI
 * sections into a new world object, builds rings, balance steps, the weekly behaviour schedule and
 * skills, then subscribes to world events. The second constructor only wraps a world object that
 * already exists. On every frame, FrameActivate counts cooldowns down in 32 ms ticks and then runs
 * the circling, move-to, play-speed, look-at and balance updates. Script-facing methods set state
 * that those updates act on: MoveToPoint sets ExpectPosition and moveToEnable for UpdateMoveTo,
 * and GetSkill picks npcCastSkill for CheckSkill and CastSkill. Destroy must be called to
 * unsubscribe the handlers and release the world objects and debug shapes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Script;
using GameEvent;
using System.Runtime.Serialization.Json;
using ScriptCommon;
using Mathematics;

namespace GameObject
{
    /// <summary>
    /// The key-value tables used throughout (kvTable, kvLogic, kvApplication and others) are not
    /// declared here, so they come from the base Object; almost every member reads or writes
    /// through them rather than through private fields.
    /// </summary>
    public class Npc : Object
    {
        /// <summary>
        /// Holds the Skill objects built from the template's SkillList; CastSkill resolves the
        /// chosen skill ID here, while GetSkill(SkillType) declares a local List&lt;Table&gt; with
        /// the same name that hides this field.
        /// </summary>
        private SkillMgr skillList;

        /// <summary>
        /// Starts as the spawn position passed to the constructor; GetNextPassersPath overwrites it
        /// with each new passers-path point it heads for.
        /// </summary>
        public Vector3 sourcePoint;
        /// <summary>
        /// Target for LookAtType.Object; UpdateLookAt and GetLookAtPosition drop it and switch to
        /// Off once its kvTable is null, which is how a destroyed object is detected.
        /// </summary>
        private Object lookObject;
        private Vector3 lookPosition;
        /// <summary>
        /// World Y of the smoothed gaze point; it starts at Position.Y + lookAtHeight, and
        /// UpdateLookAt moves it at most 1 unit per frame toward the target's Y.
        /// </summary>
        private float currentLookAtHeight;
        /// <summary>
        /// Caches of the last values returned by GetSkillDistance and GetSkillTime for the chosen
        /// cast skill.
        /// </summary>
        public int CastSkillDistance;
        public float CastSkillTime;
        /// <summary>
        /// Circling target for UpdateAround; the point variants set the ID to 0 and use aroundPoint
        /// instead.
        /// </summary>
        private ulong aroundCharacterID;
        private int aroundRadius;

        /// <summary>
        /// Arrival threshold, in the 2D distance units of GetPointDistance2D, shared by
        /// MoveToPoint, UpdateMoveTo, passers-path arrival and GetNavigateDestination.
        /// </summary>
        public int minDistance = 150;
        /// <summary>
        /// MoveNavigate skips ahead past waypoints that are already closer than this, so the NPC
        /// does not stall on points it has nearly reached.
        /// </summary>
        public int minNavDistance = 200;
        /// <summary>
        /// Within this distance UpdateMoveTo scales speed down linearly, StartNavigate builds no
        /// path, and MoveToScenePointWhitNavigate moves straight to the point.
        /// </summary>
        public Int32 maxDistance = 384;
        /// <summary>
        /// Heading error in degrees above which UpdateMoveTo plays a turn instead of requesting
        /// Forward.
        /// </summary>
        public int turnAngle = 45;
        /// <summary>
        /// Four start times in elapsed milliseconds, one per slot, set by ReSetTimer and read by
        /// GetTimerCount.
        /// </summary>
        private long[] TimerList = new long[4];
        /// <summary>
        /// Results of the last UpdateSearchTarget call; that call clears both before refilling
        /// them.
        /// </summary>
        public Player searchTargetPlayer = null;
        public List<Npc> searchTargetNpcList = new List<Npc>();
        /// <summary>
        /// Selected by the LookAtEnable overloads and LookAtDisable; UpdateLookAt branches on it.
        /// </summary>
        private LookAtType lookType = LookAtType.Off;
        private float _ExpectLookAtDir = 0.0f;
        /// <summary>
        /// Countdown in SearchLookAtObject calls; it is set to 300 when a new object is picked, and
        /// the object is dropped once it reaches 0.
        /// </summary>
        private int lookTime = 0;
        /// <summary>
        /// Half-angle in degrees of the cone used by the look and anchor sight checks; UpdateLookAt
        /// also uses it to bound how far the gaze may lag behind its target.
        /// </summary>
        private float lookLimit = 30.0f;

        /// <summary>
        /// Waypoint list from the last path request; entries 0 to count-1 are read with GetFloat3,
        /// and the last entry is treated as the destination.
        /// </summary>
        private Table kvNavigation = null;
        private Table kvSkill = null;
        private Table kvEquipment = null;
        /// <summary>
        /// Index of the next waypoint and the waypoint count; GetNavigateState stays true while the
        /// index is at most the count, and StopNavigate pushes the index past it.
        /// </summary>
        private int currentWaypoints = 1;
        private int maxWaypoints = 0;

        /// <summary>
        /// Elapsed-ms time of the next cooldown tick in FrameActivate; each tick moves it 32 ms
        /// past that frame's time.
        /// </summary>
        private long cdTime = 0;

        /// <summary>
        /// Created only when the template's logic has a SkillPool table; GetPoolSkill and
        /// TestGetPoolSkill return or do nothing while it is null.
        /// </summary>
        private SkillPool m_SkillPool = null;

        public bool FightState = false;
        /// <summary>
        /// Whether the target marker effect is shown, and the effect ID needed to destroy it again
        /// in SetBeTarget.
        /// </summary>
        private bool m_bIsTarget = false;
        private ulong m_nTargetEffectID = 0;

        /// <summary>
        /// Weekly schedule (day 0-6, hour 0-23) of behaviour events loaded by the constructor, plus
        /// the active queue fed by GetCurrentBehaciorEventType.
        /// </summary>
        private BehaviorEventList behaciorEvent = new BehaviorEventList();

        /// <summary>
        /// Move-to state: UpdateMoveTo runs only while moveToEnable is set, uses full speed when
        /// moveToFullSpeed is set, and compares against beforeDistance to detect passing the goal.
        /// </summary>
        private bool moveToFullSpeed = false;
        private bool moveToEnable = false;
        private int beforeDistance = 0;

        /// <summary>
        /// Nickname and team passed to the first constructor; teamID selects the team list in
        /// GetTeamPatrolState and SetTeamPlayerLastPosition.
        /// </summary>
        public string nickName { get; private set; }
        public int teamID { get; private set; }
        /// <summary>
        /// Gaze direction in degrees that UpdateLookAt aims at in LookAtType.Direction mode; set by
        /// LookAtEnable(float).
        /// </summary>
        public float ExpectLookAtDir
        {
            get
            {
                return _ExpectLookAtDir;
            }
            set
            {
                _ExpectLookAtDir = value;
            }
        }
        /// <summary>
        /// Smoothed gaze heading in degrees, wrapped to 0..360 by UpdateLookAt and used as the
        /// centre of every sight cone in this class.
        /// </summary>
        public float currentLookAtDir { get; private set; }
        public string AI { get; set; }
        /// <summary>
        /// Last type returned by GetCurrentBehaciorEventType, or "" when the queue was empty.
        /// </summary>
        public string currentBehaciorEventType { get; private set; }

        public int AvoidDirection { get; set; }
        public float AvoidDistance { get; set; }
        public int PushedDirection { get; set; }
        public float PushedSpeed { get; set; }
        /// <summary>
        /// Drama state set from the head action in PlayDrama and reset to Idle when that action is
        /// popped.
        /// </summary>
        public DramaActorStaticType actorStaticType { get; private set; }
        /// <summary>
        /// Changing the value clears queued drama actions and the current navigation path, and
        /// turning it off also resets dramaID to -1; setting the value it already has does nothing.
        /// </summary>
        public bool bAppearIn
        {
            get
            {
                    return _bAppearIn;
            }
            set
            {
                if(_bAppearIn != value)
                {
                    _bAppearIn = value;
                    actionList.Clear();
                    kvNavigation = null;
                    if (!_bAppearIn) dramaID = -1;
                }
            }
        }
        /// <summary>
        /// Copied from moveToEnable on every UpdateMoveTo call while the object exists.
        /// </summary>
        public bool bNeedRecycleWeapon = false;

        /// <summary>
        /// Extra world object made with CreateObject(21) by both constructors and released in
        /// Destroy.
        /// </summary>
        public Script.Table CollisionTable { get; private set; }

        #region easy access - logic
	    /// <summary>
	    /// Stored as "templateID" in the logic table; the getter logs an error and returns 0 when
	    /// kvLogic is null, and the private setter is used only during construction.
	    /// </summary>
	    public int templateID
	    {
		    get
		    {
			    if(kvLogic != null)
			    {
				    return kvLogic.GetInteger("templateID");
			    }
			    else
			    {
				    Debug.Error("Get npc templateID is ERROR !");
				    return 0;
			    }
		    }
            private set
            {
                if (kvLogic != null)
                {
                    kvLogic.Set("templateID", value);
                }
                else Debug.Error("Set npc templateID is ERROR !");
            }
	    }
        /// <summary>
        /// Template flag stored as an integer; true only when the value is exactly 1, and false
        /// with an error log when kvLogic is null. bAround, bNavigate and bLookAt below follow the
        /// same rule.
        /// </summary>
        public bool bAttack
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("bAttack") == 1 ? true : false;
                }
                else
                {
                    Debug.Error("Get npc bAttack is ERROR !");
                    return false;
                }
            }
        }
        public bool bAround
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("bAround") == 1 ? true : false;
                }
                else
                {
                    Debug.Error("Get npc bAround is ERROR !");
                    return false;
                }
            }
        }
        public bool bNavigate
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("bNavigate") == 1 ? true : false;
                }
                else
                {
                    Debug.Error("Get npc bNavigate is ERROR !");
                    return false;
                }
            }
        }
        public bool bLookAt
        {
            get
            {
                if(kvLogic != null)
                {
                    return kvLogic.GetInteger("bLookAt") == 1 ? true : false;
                }
                else
                {
                    Debug.Error("Get npc bLookAt is ERROR !");
                    return false;
                }
            }
        }
        #endregion easy access - logic

        #region Drama
        /// <summary>
        /// Queue of drama actions; PlayDrama only works on index 0 and pops it when that action
        /// completes.
        /// </summary>
        private List<DramaAction> actionList = new List<DramaAction>();
        /// <summary>
        /// Set when a drama action turns or moves the actor; while set and the queue is empty,
        /// PlayDrama keeps easing position and direction toward the expected values.
        /// </summary>
        private bool bPositionFix = false;
        /// <summary>
        /// -1 means no drama; bAppearIn resets it to -1 when it is turned off.
        /// </summary>
        public int dramaID = -1;
        private bool _bAppearIn = false;
        #endregion Drama

        #region transform
        /// <summary>
        /// Avoid angle per fighting ring index, read from the template's RingAngle list;
        /// GetRingAvoidAngle returns -1 for indices outside it.
        /// </summary>
        public List<int> ringAngle = new List<int>();

        /// <summary>
        /// World debug shape handles; -1 means not created yet, and debugPointID is only created on
        /// the first UpdateSearchTarget call.
        /// </summary>
        private int debugPointID = -1;
        private int debugLineA = -1;
        private int debugLineB = -1;
        private int debugLookAtLine = -1;

        /// <summary>
        /// 17 slots of three ray lines and one marker point: slots 0-15 belong to nearby NPCs and
        /// slot 16 to the player in UpdateSearchTarget, giving 51 lines and 17 points.
        /// </summary>
        private List<int> targetListLine = new List<int>();
        private List<int> targetListPoint = new List<int>();
        #endregion transform

        /// <summary>
        /// True only when _targetDistance lies strictly inside (_distance - _deviation, _distance +
        /// _deviation); for example 100, 120, 30 gives 90 &lt; 100 &lt; 150, which is true, while
        /// 150 fails because the upper bound is exclusive.
        /// </summary>
        public bool ComputeDistance(int _targetDistance, int _distance, int _deviation)
        {
            if (_targetDistance < _distance + _deviation && _targetDistance > _distance - _deviation)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns the avoid angle for a ring index, or -1 when the index is negative or past the
        /// end of ringAngle.
        /// </summary>
        public int GetRingAvoidAngle(int _fightingRing)
        {
            if (_fightingRing >= 0 && _fightingRing < ringAngle.Count)
                return ringAngle[_fightingRing];
            else
                return -1;
        }

        #region cehck Ray
        /// <summary>
        /// Debug handles for the single-ray queries, the patrol-path line and point, and the
        /// claimed-anchor marker.
        /// </summary>
        private int debugCheckRay = -1;
        private int debugPPLine = -1;
        private int debugPPPoint = -1;
        private int anchorListPoint = -1;
        #endregion

        #region SkillRing

        /// <summary>
        /// Lazily built map from ring SkillType to its key inside the skill table; see
        /// GetRingKeyByType.
        /// </summary>
        private Dictionary<SkillType, string> m_dicRingType2Key = null;
        /// <summary>
        /// Cache from ring key plus skill ID (for example "closeSkill" and 12 give "closeSkill12")
        /// to that skill's index in the ring table, filled by GetRingSkillCurrentCD.
        /// </summary>
        private Dictionary<string, int> m_dicSkillID2Index = null;

        #endregion

        //skill npc cast
        private Table npcCastSkill = null;

        //patrol path
        private PatrolPath patrolPath = null;
        /// <summary>
        /// Team slot passed to the patrol path when it is fetched and when its current point is
        /// queried.
        /// </summary>
        private int teamPoint = -1;
        public int patrolPathA = -1;
        public int patrolPathB = -1;

        public int patrolPathAStart = 0;
        public int patrolPathBStart = 0;
        public int patrolPathATeam = 0;
        public int patrolPathBTeam = 0;

        /// <summary>
        /// Shared team memory; SetTeamPlayerLastPosition writes the same value into every member of
        /// the team.
        /// </summary>
        public Vector3 TeamPlayerLastPosition = new Vector3();

        //passers path
        int beforePathCount = -1;
        /// <summary>
        /// Passers-path cursor: the index of the point being approached, its heading, and the
        /// sideways offset as a fraction of the point's width (see GetCurrentPathPointPos);
        /// beforePathCount holds the previous index.
        /// </summary>
        int currentPathCount = 0;
        int currentPathAngle = 0;
        float pathOffsetPercentage = 0.0f;
        /// <summary>
        /// Set only by SetPassersPathCount; until then MoveToCurrentPassersPath returns false
        /// without moving.
        /// </summary>
        bool passersPathStart = false;

        /// <summary>
        /// Exposed to other code through public fields; this class never reads them.
        /// </summary>
        public FightingState targetFightingState = FightingState.Normal;
        public PatrolState patrolState = PatrolState.Patrol;
        public uint patrolAnchorID = 0;

        /// <summary>
        /// Spawn offsets (direction, distance) around the player used by RandomRefreshNpc; they are
        /// read only when the template's logic also has a skill table.
        /// </summary>
        List<RefreshPos> RefreshPosList = new List<RefreshPos>();
        /// <summary>
        /// Static, so the template index file is loaded once and shared by all NPCs, including
        /// later SetDisarm calls.
        /// </summary>
        private static Table templateList = null;
        /// <summary>
        /// Static cache of the animation set name-to-index table and the file it came from; it is
        /// reloaded only when an NPC uses a different animation network.
        /// </summary>
        private static Table tabAnimationSetName2Index = null;
        private static string tabAnimationSetName2IndexFile = null;

        /// <summary>
        /// Large starting values until GetTargetRingDistance or other code updates them.
        /// </summary>
        public int currentTargetDistance = 100000;
        public int currentRingDistance = 100000;
	#region New
	    /// <summary>
	    /// Set when GetNextPassersPath starts navigating and cleared when MoveNavigate finishes or
	    /// MoveToAvoidPath arrives; while set, GetNextPassersPath returns false at once.
	    /// </summary>
	    public bool waitNavigate = false;
	    #endregion
        #region toBeDel
        private Vector3 aroundPoint = new Vector3();
        private bool bAroundPoint = false;
        /// <summary>
        /// 默认环绕向左
        /// </summary>
        private AroundDirection aroundDirection = AroundDirection.AroundLeft;
        private AroundState aroundState = AroundState.Around;
        private bool aroundEnable = false;
        #endregion toBeDel

        /// <summary>
        /// Static, so all NPCs share one cycling index into their own RefreshPosList in
        /// RandomRefreshNpc.
        /// </summary>
        private static int RefreshCount = 0;
        private static string strPreAroundMsg = "";

        /// <summary>
        /// Builds the NPC from its template. The order matters: the template must load before
        /// kvTable is created, the logic section before application (the animation error message
        /// reads templateID), and event subscriptions come last. Any exception is logged and
        /// construction stops, so a failure leaves kvTable or kvApplication null, no handlers
        /// subscribed, and IsExist false.
        /// </summary>
        public Npc(int _templateID, Vector3 pos, float direction, string _nickName, int _team)
        {
            try
            {
                actorStaticType = DramaActorStaticType.Idle;
                skillList = new SkillMgr();

                if (templateList == null)
                {
                    // Loaded on the first construction only; the index maps template ID strings to
                    // template file paths.
                    templateList = new Table(Environment.CurrentDirectory + "\\GameWorld\\GameObject\\npc_template.json");
                }

                // The stored path is appended to the current directory with no separator added, so
                // index entries must start with one themselves.
                string npcPath = templateList.GetString(_templateID.ToString());
                Table npcTemplate = new Table(Environment.CurrentDirectory + npcPath);
                // A missing or empty template throws before any world object is created, so
                // nothing has to be released.
                if (npcTemplate == null || npcTemplate.IsEmpty())
                {
                    npcTemplate = null;
                    throw new Exception("Load npc template fail ! ID : " + _templateID.ToString() + " - path : " + npcPath);
                }

                // Creates the world object that every later Set writes into.
                kvTable = GameWorld.Instance.CreateObject(0);
                sourcePoint = pos;
                ExpectPosition = pos;
                ExpectDirection = direction;
                // The whole body depends on the world object; if CreateObject returns null,
                // nothing else is set up and no events are subscribed.
                if (kvTable != null)
                {
                    // The collision object is created before any template section is read, so it
                    // exists even if a later step throws.
                    CollisionTable = GameWorld.Instance.CreateObject(21);

                    #region .logic
                    // The logic section is stored into kvTable first and then fetched back, so the
                    // templateID write and later reads go through kvTable's entry rather than the
                    // template table.
                    Table kvLogicTemp = npcTemplate.GetTable("logic");
                    if (kvLogicTemp != null)
                    {
                        kvTable.Set("logic", kvLogicTemp);
                        kvLogic = kvTable.GetTable("logic");
                        if (kvLogic != null)
                        {
                            name = npcTemplate.GetString("name");
                            templateID = _templateID;

                            // Every current plan weight starts at the template's default;
                            // GetPlanType later draws from the current values.
                            currentBlockPlan = BlockPlan;
                            currentBeHitPlan = BeHitPlan;
                            currentParryPlan = ParryPlan;
                            currentPerfectParryPlan = PerfectParryPlan;
                            currentDodgePlan = DodgePlan;
                            currentAngerPlan = AngerPlan;
                            currentAttackPlan = AttackPlan;
                            currentShowPlan = ShowPlan;
                            currentPatrolPlan = PatrolPlan;
                            currentLeisurePlan = LeisurePlan;

                            //ring
                            Table ringAngleList = kvLogic.GetTable("RingAngle");
                            // List tables are keyed by the strings "0" to "count-1", so entries
                            // are read in index order.
                            if (ringAngleList != null)
                            {
                                ringAngle = new List<int>();
                                for (int i = 0; i < ringAngleList.GetCount(); i++)
                                {
                                    int angle = ringAngleList.GetInteger(i.ToString());
                                    ringAngle.Add(angle);
                                }
                            }

                            // Each ring distance also adds an empty AroundNpc list to ringNpcList,
                            // so the two lists grow together one entry per ring.
                            Table ringDistanceList = kvLogic.GetTable("RingDistance");
                            if (ringDistanceList != null)
                            {
                                ringDistance = new List<int>();
                                for (int i = 0; i < ringDistanceList.GetCount(); i++)
                                {
                                    int ringTemp = ringDistanceList.GetInteger(i.ToString());
                                    ringDistance.Add(ringTemp);
                                    // ringNpcList is only appended to here, so its entries line up
                                    // with ringDistance by index.
                                    ringNpcList.Add(new List<AroundNpc>());
                                }
                            }

                            // Each entry pairs an HP interval with a balance value, kept in
                            // template order.
                            Table BalanceIntervalHP = kvLogic.GetTable("BalanceIntervalHP");
                            if (BalanceIntervalHP != null)
                            {
                                balanceRecoverList = new List<balanceRecover>();
                                for (int i = 0; i < BalanceIntervalHP.GetCount(); i++)
                                {
                                    Table table = BalanceIntervalHP.GetTable(i.ToString());
                                    balanceRecover recover = new balanceRecover();
                                    recover.Hp = table.GetFloat("Interval");
                                    recover.balanceValue = table.GetInteger("value");
                                    balanceRecoverList.Add(recover);
                                }
                            }

                            // Schedule tables are nested by day "0"-"6", then hour "0"-"23", then
                            // job "0"..; a missing day or hour is skipped, and each job's Type
                            // string and integer priority become one BehaviorEvent for that slot.
                            Table kvBehavior = kvLogic.GetTable("Behavior");
                            if (kvBehavior != null)
                            {
                                for (int week = 0; week < 7; week++)
                                {
                                    Table kvWeek = kvBehavior.GetTable(week.ToString());
                                    if (kvWeek != null)
                                    {
                                        for (int hour = 0; hour < 24; hour++)
                                        {
                                            Table kvTime = kvWeek.GetTable(hour.ToString());
                                            if (kvTime != null)
                                            {
                                                if (kvTime.GetCount() != 0)
                                                {
                                                    for (int job = 0; job < kvTime.GetCount(); job++)
                                                    {
                                                        Table kvType = kvTime.GetTable(job.ToString());
                                                        string eventType = kvType.GetString("Type");
                                                        // The integer priority is cast straight to the enum,
                                                        // so the template must use the enum's numeric
                                                        // values.
                                                        BrhaviorEventPriority priority = (BrhaviorEventPriority)kvType.GetInteger("priority");
                                                        BehaviorEvent newEvent = new BehaviorEvent(eventType, priority);
                                                        behaciorEvent.AddTimeEvent(week, hour, newEvent);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Skill IDs greater than 0 are added to the SkillMgr; zero or negative
                            // IDs are logged and skipped.
                            List<int> npcSkillList = SemanticHelper.GetListFromTable<int>(kvLogic, "SkillList");
                            if (npcSkillList != null)
                            {
                                for (int i = 0; i < npcSkillList.Count; i++)
                                {
                                    int skillID = npcSkillList[i];
                                    // Entries in the skill list are added in order, and a bad
                                    // entry does not stop the ones after it.
                                    if (skillID > 0)
                                        skillList.AddSkill(skillID);
                                    else
                                        Debug.Output("Error NPC Skill ID List : " + npcSkillList[i].ToString());
                                }
                            }

                            // kvSkill must be set for FrameActivate's cooldown tick; when it is
                            // null that tick logs and returns early.
                            kvSkill = kvLogic.GetTable("skill");
                            if (kvSkill != null)
                            {
                                // Each refresh entry stores a direction "nDir" and a distance
                                // "nDistance"; entries whose table is missing are skipped.
                                Table RefreshPlayerPos = kvLogic.GetTable("RefreshPos");
                                if (RefreshPlayerPos != null)
                                {
                                    uint nCount = RefreshPlayerPos.GetCount();
                                    for (int i = 0; i < nCount; ++i)
                                    {
                                        Table PosTable = RefreshPlayerPos.GetTable(i.ToString());
                                        if (PosTable != null)
                                        {
                                            RefreshPosList.Add(new RefreshPos( PosTable.GetInteger("nDir"), PosTable.GetInteger("nDistance")));
                                        }
                                    }
                                    
                                }
                            }

                            // Pool setup is given this NPC's ID along with the table.
                            Table kvSkillPool = kvLogic.GetTable("SkillPool");
                            if (kvSkillPool != null)
                            {
                                m_SkillPool = new SkillPool();
                                m_SkillPool.Init(kvSkillPool,ID);
                            }      
                        }
                    }
                    kvLogicTemp = null;
                    #endregion

                    #region .application
                    // Application data covers animation, equipment, transform, caption,
                    // controller, starman, pick and render.
                    Table kvApplicationTemp = npcTemplate.GetTable("application");
                    if (kvApplicationTemp != null)
                    {
                        #region morpheme
                        // The animation network file name decides which animation set index table
                        // is used.
                        Table kvMorpheme = kvApplicationTemp.GetTable("morpheme");
                        if (kvMorpheme != null)
                        {
                            const string nmbSuffix = ".nmb";
                            string animNetworkFile = kvMorpheme.GetString("network");
                            // The index table sits next to the network file: ".nmb" is replaced by
                            // "_Library.json", so "x\\a.nmb" becomes "x\\a_Library.json".
                            string animSetIndexTableFile = animNetworkFile.Replace(nmbSuffix, "_Library.json");
                            // The static table is reloaded only when the file name differs from
                            // the cached one, so NPCs that share a network also share one loaded
                            // table.
                            if (tabAnimationSetName2Index == null || tabAnimationSetName2IndexFile != animSetIndexTableFile)
                            {
                                tabAnimationSetName2Index = new Table(Environment.CurrentDirectory + "\\" + animSetIndexTableFile);
                                tabAnimationSetName2IndexFile = animSetIndexTableFile;
                            }

                            // An index given directly in the template wins; only when it is
                            // missing is the set name looked up and its string value converted to
                            // an int and stored.
                            if (!kvMorpheme.Has("activeAnimSetIndex"))
                            {
                                string animSetName = kvMorpheme.GetString("activeAnimSetName");
                                if (!tabAnimationSetName2Index.IsEmpty() && animSetName != null && tabAnimationSetName2Index.Has(animSetName))
                                {
                                    //tabAnimationSetName2Index is string table
                                    int animSetIndex = Convert.ToInt32(tabAnimationSetName2Index.GetString(animSetName));
                                    kvMorpheme.Set("activeAnimSetIndex", animSetIndex);
                                }
                            }
                            
                            // Without an index, the exception is caught by the outer handler
                            // before application is attached to kvTable, so the NPC never gets
                            // kvApplication.
                            if (!kvMorpheme.Has("activeAnimSetIndex"))
                            {
                                throw new Exception("[Error]npc = " + templateID.ToString() + ": activeAnimSetIndex is not exist or AnimSetName is wrong!!! ");
                            }
                        }
                        #endregion
                        // Attached only after the animation index has been resolved, then fetched
                        // back so later writes go through kvTable.
                        kvTable.Set("application", kvApplicationTemp);
                        kvApplication = kvTable.GetTable("application");
                        if (kvApplication != null)
                        {
                            kvEquipment = kvApplication.GetTable("equipment");
                            kvTransForm = kvApplication.GetTable("transform");
                            // The template's transform is overwritten with the spawn position and
                            // direction passed in.
                            if (kvTransForm != null)
                            {
                                kvTransForm.Set("position", pos);
                                kvTransForm.Set("direction", direction);
                            }
                            // When a caption table exists, the caption gets a fixed label built
                            // from the object ID, a green colour and a GetHurt(0) call.
                            kvCaption = kvApplication.GetTable("caption");
                            if (kvCaption != null)
                            {
                                SetName("testNpc" + ID);
                                SetNameColor(0, 255, 0);
                                GetHurt(0);
                            }
                            kvController = kvApplication.GetTable("controller");
                            kvStarMan = kvApplication.GetTable("starman");
                            kvPick = kvApplication.GetTable("pick");

                            // Anchors bound to the model are loaded from the file named by
                            // render.model; Destroy clears this list.
                            String filePath = kvApplication.GetTable("render").GetString("model");
                            listBindedAnchor = this.LoadAnchorFromFile(filePath);
                        }
                    }
                    kvApplicationTemp = null;
                    #endregion

                    #region .AI
                    // The AI section is stored as is, and its name is exposed through the AI
                    // property.
                    Table kvAITemp = npcTemplate.GetTable("AI");
                    if (kvAITemp != null)
                    {
                        kvTable.Set("AI", kvAITemp);
                        AI = kvAITemp.GetString("name");
                    }
                    #endregion AI

                    nickName = _nickName;
                    teamID = _team;
                    // Gaze height starts at the NPC's eye height above its spawn Y.
                    currentLookAtHeight = Position.Y + lookAtHeight;

                    // Debug lines start at 100 units above the NPC and are moved later by
                    // UpdateSearchTarget and the other debug updates.
                    debugLineA = GameWorld.Instance.CreateLine(Position + new Vector3(0, 100, 0), new Vector3(), new Vector4(0, 1, 0, 1));
                    debugLineB = GameWorld.Instance.CreateLine(Position + new Vector3(0, 100, 0), new Vector3(), new Vector4(0, 1, 0, 1));
                    debugLookAtLine = GameWorld.Instance.CreateLine(new Vector3(), new Vector3(), new Vector4(0, 1, 0, 1));

                    // 17 iterations create three lines and one point each; UpdateSearchTarget
                    // indexes slot n's lines as n*3, n*3+1 and n*3+2.
                    for (int i = 0; i < 17; i++)
                    {
                        targetListLine.Add(GameWorld.Instance.CreateLine(Position + new Vector3(0, 100, 0), new Vector3(), new Vector4(0, 1, 0, 1)));
                        targetListLine.Add(GameWorld.Instance.CreateLine(Position + new Vector3(0, 100, 0), new Vector3(), new Vector4(0, 1, 0, 1)));
                        targetListLine.Add(GameWorld.Instance.CreateLine(Position + new Vector3(0, 100, 0), new Vector3(), new Vector4(0, 1, 0, 1)));
                        targetListPoint.Add(GameWorld.Instance.CreatePoint(Position, 4, new Vector4(1, 0, 1, 0.5f)));
                    }

                    debugCheckRay = GameWorld.Instance.CreateLine(Position + new Vector3(0, 100, 0), new Vector3(), new Vector4(0, 1, 0, 1));
                    debugPPLine = GameWorld.Instance.CreateLine(Position + new Vector3(0, 100, 0), new Vector3(), new Vector4(0, 1, 0, 1));
                    debugPPPoint = GameWorld.Instance.CreatePoint(Position, 4, new Vector4(1, 0, 0, 0.5f));

                    // Marker moved to the claimed anchor by GetSearchAnchor, or to the origin when
                    // nothing is claimed.
                    anchorListPoint = GameWorld.Instance.CreatePoint(Position, 200, new Vector4(1f, 1f, 1f, 0.5f));

                    // Handlers are bound to static world events, which keep this instance
                    // reachable until Destroy removes them.
                    GameWorldEvent.BeforeFrameActivateEvent += new GameEvent.GameWorldEvent.EventHandler(BeforeFrameActivate);
                    GameWorldEvent.FrameActivateEvent += new GameEvent.GameWorldEvent.EventHandler(FrameActivate);
                    GameWorldEvent.PlaySoundEvent += new GameEvent.GameWorldEvent.EventHandler(OnPlaySound);
                    GameWorldEvent.AnimStateChangedEvent += new GameEvent.GameWorldEvent.EventHandler(OnAnimStateChanged);
                    GameWorldEvent.SkillTriggerEvent += new GameEvent.GameWorldEvent.EventHandler(OnSkillTrigger);
                }
            }
            catch (Exception e)
            {
                // Any failure is logged and swallowed, so callers must check IsExist to know
                // whether construction succeeded.
                Debug.Output(e.ToString());
            }
        }

        /// <summary>
        /// 创建Npc
        /// </summary>
        /// <param name="_ID">ID</param>
        public Npc(ulong _ID)
        {
            // Wraps an existing world object by ID: it only looks up the application, transform,
            // controller, starman, logic, skill and AI tables and creates a collision object. It
            // loads no template, creates no debug shapes and subscribes no events.
            try
            {
                skillList = new SkillMgr();
                // If no world object has this ID, kvTable stays null and every later step is
                // skipped.
                kvTable = GameWorld.Instance.GetGameObject(_ID);
                if (kvTable != null)
                {
                    kvApplication = kvTable.GetTable("application");
                    if (kvApplication != null)
                    {
                        kvTransForm = kvApplication.GetTable("transform");
                        if(kvTransForm != null)
                        {
                        }
                        kvController = kvApplication.GetTable("controller");
                        kvStarMan = kvApplication.GetTable("starman");
                    }

                    // kvSkill is set only when a logic table exists, as the cooldown methods
                    // require.
                    kvLogic = kvTable.GetTable("logic");
                    if (kvLogic != null)
                    {
                        kvSkill = kvLogic.GetTable("skill");
                    }

                    Table kvAI = kvTable.GetTable("AI");
                    if (kvAI != null)
                    {
                        AI = kvAI.GetString("name");
                    }

                    // A new collision object is created here too, so Destroy releases one object
                    // for either constructor.
                    CollisionTable = GameWorld.Instance.CreateObject(21);
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }
        }

        /// <summary>
        /// Hands the world object and its application table to the world each time it is called; it
        /// does nothing once either is gone.
        /// </summary>
        public void Act()
        {
            if (kvTable != null && kvApplication != null)
                GameWorld.Instance.ActObject(kvTable, kvApplication);
        }

        /// <summary>
        /// True only while both kvTable and kvApplication are set, which rules out failed
        /// construction and Destroy.
        /// </summary>
        public bool IsExist()
        {
            if (kvTable != null && kvApplication != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Releases everything the first constructor took. Everything except the anchor clear
        /// depends on kvTable, so a second call does almost nothing.
        /// </summary>
        public void Destroy()
        {
            // The anchor list is cleared even when kvTable is already null.
            if(listBindedAnchor != null)
                listBindedAnchor.Clear();

            if (kvTable != null)
            {
                // Removing a freshly created delegate works because delegates compare equal when
                // their method and target match.
                GameWorldEvent.BeforeFrameActivateEvent -= new GameEvent.GameWorldEvent.EventHandler(BeforeFrameActivate);
                GameWorldEvent.FrameActivateEvent -= new GameEvent.GameWorldEvent.EventHandler(FrameActivate);
                GameWorldEvent.PlaySoundEvent -= new GameWorldEvent.EventHandler(OnPlaySound);
                GameWorldEvent.AnimStateChangedEvent -= new GameEvent.GameWorldEvent.EventHandler(OnAnimStateChanged);

                GameWorldEvent.SkillTriggerEvent -= new GameEvent.GameWorldEvent.EventHandler(OnSkillTrigger);
                
                // The application entry is removed from the world before the world object itself
                // is destroyed, and kvApplication is nulled so IsExist becomes false.
                if (kvApplication != null)
                {
                    //根据kvApplication删除kvTable里面的application
                    GameWorld.Instance.DepriveObject(kvApplication);
                    kvApplication = null;
                }

                // Destroys the world objects, then every debug line and point, including all 51
                // target lines and 17 target points.
                GameWorld.Instance.DestroyObject(kvTable);
                GameWorld.Instance.DestroyObject(CollisionTable);
                GameWorld.Instance.DestroyLine(debugLineA);
                GameWorld.Instance.DestroyLine(debugLineB);
                GameWorld.Instance.DestroyLine(debugLookAtLine);
                foreach (int line in targetListLine) GameWorld.Instance.DestroyLine(line);
                foreach (int point in targetListPoint) GameWorld.Instance.DestroyPoint(point);
                GameWorld.Instance.DestroyLine(debugCheckRay);
                GameWorld.Instance.DestroyLine(debugPPLine);
                GameWorld.Instance.DestroyPoint(debugPPPoint);
                GameWorld.Instance.DestroyPoint(anchorListPoint);
                GameWorld.Instance.DestroyPoint(debugPointID);
                // With kvTable null, UpdateMoveTo returns at once, and any NPC looking at this one
                // drops it on its next look update.
                kvSkill = null;
                kvTable = null;
            }
        }

        /// <summary>
        /// Subscribed and unsubscribed with the other handlers.
        /// </summary>
        private void BeforeFrameActivate(object sender, EventArgs args)
        {
        }

        /// <summary>
        /// Runs on every world frame. The cooldown block runs at most once per 32 ms of frame time;
        /// for example, a tick at 100 sets cdTime to 132, frames at 110 and 130 skip the block, and
        /// a frame at 133 runs it. A cooldown unit is therefore one tick. The per-frame updates run
        /// after the block.
        /// </summary>
        public void FrameActivate(object sender, EventArgs args)
        {
            try
            {
                GameEvent.GameWorldEvent.FrameActivateArgs FrameActivateArgs = (GameWorldEvent.FrameActivateArgs)args;

                // Comparing with the frame time means a long frame gives only one tick, not a
                // catch-up.
                if (cdTime < FrameActivateArgs.TimeMilliseconds)
                {
                    cdTime = FrameActivateArgs.TimeMilliseconds + 32;
                    // The community cooldown drops by one per tick and stops at zero.
                    if (communityCD != 0)
                        communityCD--;

                    // This return skips the per-frame updates below as well, but only on tick
                    // frames; frames between ticks still run them.
                    if (kvSkill == null)
                    {
                        GameWorld.Instance.Output("Not have skill !", 3);
                        return;
                    }

                    // Visits the four ring categories in SkillType order from 0 to 3 and counts
                    // down each skill entry's currentCD.
                    for (int i = 0; i < 4; ++i)
                    {
                        // The local hides the field, so the field is reached through this.kvSkill.
                        Table kvSkill = null;
                        switch ((SkillType)i)
                        {
                            case SkillType.LongRangeSkill:
                                kvSkill = this.kvSkill.GetTable("longRangeSkill");
                                break;
                            case SkillType.OutSideSkill:
                                kvSkill = this.kvSkill.GetTable("outSideSkill");
                                break;
                            case SkillType.InSideSkill:
                                kvSkill = this.kvSkill.GetTable("inSideSkill");
                                break;
                            case SkillType.CloseSkill:
                                kvSkill = this.kvSkill.GetTable("closeSkill");
                                break;
                        }
                        if (kvSkill != null)
                        {
                            uint nCount = kvSkill.GetCount();
                            if (nCount != 0)
                            {
                                for (uint index = 0; index < nCount; ++index)
                                {
                                    Table skill = kvSkill.GetTable(index.ToString());
                                    if (skill == null)
                                    {
                                        // A missing entry throws; the catch below logs it, and
                                        // this frame's updates are skipped.
                                        throw new Exception("Skill is ERROR !!! : " + index.ToString());
                                    }

                                    // currentCD only moves toward zero; CastSkill sets it back to
                                    // the skill's cd.
                                    int currentCD = skill.GetInteger("currentCD");
                                    if (currentCD > 0)
                                    {
                                        skill.Set("currentCD", currentCD - 1);
                                    }
                                }
                            }
                        }
                    }
                    // Time-driven plan changes are raised once per tick, after the cooldowns have
                    // moved.
                    PlanValueChangeEvent(PlanEventType.Time);
                }

                // Fixed order: circling, then move-to, then play speed, look-at and balance.
                // UpdateMoveTo and UpdateAround both send state-machine requests, and the later
                // one in a frame is the one that follows the earlier.
                UpdateAround();
                UpdateMoveTo();
                UpdatePlaySpeed();
                UpdateLookAt();

                UpdateBalance();
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }
        }

        /// <summary>
        /// Passes the new animation state to AnimChangeState; any exception, including a wrong args
        /// type, is ignored.
        /// </summary>
        private void OnAnimStateChanged(object sender, EventArgs args)
        {
            try
            {
                GameEvent.GameWorldEvent.AnimStateChangedArgs AnimStateChangedArgs = (GameWorldEvent.AnimStateChangedArgs)args;

                AnimChangeState(AnimStateChangedArgs.State);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Skill triggers are always evaluated against the scene's player ID; errors are ignored.
        /// </summary>
        private void OnSkillTrigger(object sender, EventArgs args)
        {
            try
            {
                // Throws when there is no player, and the handler swallows that.
                ulong playerID = SceneMgr.GetInstance().GetPlayer().ID;
                SkillTrigger(sender, args, playerID);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Indices outside 0-3 are ignored.
        /// </summary>
        public void ReSetTimer(int index)
        {
            if (index >= 0 && index < TimerList.Length)
            {
                TimerList[index] = GameWorldEvent.GetElapsedMilliseconds();
            }
        }

        /// <summary>
        /// Elapsed ms since ReSetTimer for the slot, or -1 for a bad index.
        /// </summary>
        public long GetTimerCount(int index)
        {
            if (index >= 0 && index < TimerList.Length)
            {
                long current = GameWorldEvent.GetElapsedMilliseconds();
                // A slot that was never reset holds 0, so it reports the whole elapsed time.
                if (current >= TimerList[index])
                {
                    return current - TimerList[index];
                }
                else
                {
                    // When the clock reads lower than the stored start, the result is MaxValue -
                    // start + current; for example, start 500 and current 200 give MaxValue - 300.
                    return Int64.MaxValue - TimerList[index] + current;
                }
            }
            else
                return -1;
        }

        /// <summary>
        /// Recomputes what this NPC can see inside a cone of half-angle angle around
        /// currentLookAtDir out to distance space. A candidate is seen when at least two of three
        /// rays from the head bone to its left shoulder, right shoulder and pelvis succeed. The
        /// player uses debug slot 16; up to 16 NPCs use slots 0-15, and their markers are packed
        /// from slot 0. Unused lines and points are parked at fixed positions.
        /// </summary>
        public void UpdateSearchTarget(int space, float angle)
        {
            searchTargetPlayer = null;
            searchTargetNpcList.Clear();

            // Every ray starts at the head bone, not at Position.
            Vector3 head_pos = GameWorld.Instance.GetBonePos(ID, "b_M_head_v1_JNT");

            // The marker is created on the first call, sized by that call's space; later calls
            // only move it.
            if (debugPointID == -1)
                debugPointID = GameWorld.Instance.CreatePoint(Position, space, new Vector4(1f, 0f, 0f, 0.1f));

            GameWorld.Instance.UpdatePoint(debugPointID, head_pos); //眼部位置

            // Cone edge lines drawn at currentLookAtDir plus and minus angle, each space long.
            Vector2 rightLine = CustomFunction.Angel2Point(currentLookAtDir + angle, space);
            Vector2 leftLine = CustomFunction.Angel2Point(currentLookAtDir - angle, space);
            GameWorld.Instance.UpdateLine(debugLineA, head_pos, head_pos + new Vector3(rightLine.X, 0, rightLine.Y), new Vector4(0, 1, 0, 1));
            GameWorld.Instance.UpdateLine(debugLineB, head_pos, head_pos + new Vector3(leftLine.X, 0, leftLine.Y), new Vector4(0, 1, 0, 1));

            bool playerInSight = true;
            // The range test uses flat 2D distance, while the rays below use real bone positions.
            int playerDistanceFromSelf = CustomFunction.GetPointDistance2D(Position, SceneMgr.GetInstance().GetPlayer().Position);
            if (playerDistanceFromSelf < space && WithinSight(SceneMgr.GetInstance().GetPlayer().Position, angle, currentLookAtDir))
            {
                int rateOfSight = 0;
                Vector3 HandPos = GameWorld.Instance.GetBonePos(SceneMgr.GetInstance().GetPlayer().ID, "b_L_shoulder_v1_JNT");
                Vector3 HandPos1 = GameWorld.Instance.GetBonePos(SceneMgr.GetInstance().GetPlayer().ID, "b_R_shoulder_v1_JNT");
                Vector3 DropPos = GameWorld.Instance.GetBonePos(SceneMgr.GetInstance().GetPlayer().ID, "b_M_pelvis_v1_JNT");
                Vector4 HitPos;

                // Each ray that RayTarget reports true adds 2 and also updates that ray's debug
                // line.
                if (RayTarget(targetListLine[16 * 3], head_pos, HandPos, out HitPos))
                {
                    rateOfSight += 2;
                }
                if (RayTarget(targetListLine[16 * 3 + 1], head_pos, HandPos1, out HitPos))
                {
                    rateOfSight += 2;
                }
                if (RayTarget(targetListLine[16 * 3 + 2], head_pos, DropPos, out HitPos))
                {
                    rateOfSight += 2;
                }
                // A threshold of 3 with steps of 2 means two or three successful rays are needed;
                // one is not enough.
                if (rateOfSight >= 3)
                {
                    GameWorld.Instance.UpdatePoint(targetListPoint[16], SceneMgr.GetInstance().GetPlayer().Position + new Vector3(0, SceneMgr.GetInstance().GetPlayer().lookAtHeight + 20, 0));
                    searchTargetPlayer = SceneMgr.GetInstance().GetPlayer();
                }
            }
            else
            {
                playerInSight = false;
            }

            // A player outside range or cone gets its slot-16 lines and point parked; a player in
            // the cone who fails the ray test keeps the lines this frame's rays drew.
            if (!playerInSight)
            {
                GameWorld.Instance.UpdateLine(targetListLine[16 * 3], new Vector3(0, 0, 0), new Vector3(1, 1, 1), new Vector4(1, 1, 1, 1));
                GameWorld.Instance.UpdateLine(targetListLine[16 * 3 + 1], new Vector3(0, 0, 0), new Vector3(1, 1, 1), new Vector4(1, 1, 1, 1));
                GameWorld.Instance.UpdateLine(targetListLine[16 * 3 + 2], new Vector3(0, 0, 0), new Vector3(1, 1, 1), new Vector4(1, 1, 1, 1));
                GameWorld.Instance.UpdatePoint(targetListPoint[16], new Vector3(0, 0, 0));
            }

            // Candidate NPCs come from the manager's area query and are filtered again by 2D
            // distance and the cone; this NPC is excluded by ID.
            List<Npc> tempNpcList = new List<Npc>();
            List<Npc> aroundNpcList = NpcMgr.GetInstance().GetNpcAroundPosition(Position, space);
            for (int i = 0; i < aroundNpcList.Count; i++)
            {
                // Excluding its own ID keeps the NPC from seeing itself.
                if (aroundNpcList[i].ID != ID)
                {
                    int distanceFromSelf = CustomFunction.GetPointDistance2D(Position, aroundNpcList[i].Position);
                    if (distanceFromSelf < space && WithinSight(aroundNpcList[i].Position, angle, currentLookAtDir))
                    {
                        tempNpcList.Add(aroundNpcList[i]);
                    }
                }
            }
            // Only the first 16 candidates are ray-tested, because there are 16 NPC debug slots;
            // the rest are ignored this call.
            int SIZE = 16;
            int ShowInLinePoint = 0;
            int ShowInListIndex = 0;
            if (tempNpcList.Count < SIZE)
                SIZE = tempNpcList.Count;
            for (ShowInLinePoint = 0; ShowInLinePoint < SIZE; ShowInLinePoint++)
            {
                int rateOfSight = 0;
                Vector3 HandPos = GameWorld.Instance.GetBonePos(tempNpcList[ShowInLinePoint].ID, "b_L_shoulder_v1_JNT");
                Vector3 HandPos1 = GameWorld.Instance.GetBonePos(tempNpcList[ShowInLinePoint].ID, "b_R_shoulder_v1_JNT");
                Vector3 DropPos = GameWorld.Instance.GetBonePos(tempNpcList[ShowInLinePoint].ID, "b_M_pelvis_v1_JNT");
                Vector4 HitPos;

                if (RayTarget(targetListLine[ShowInLinePoint * 3], head_pos, HandPos, out HitPos))
                {
                    rateOfSight += 2;
                }
                if (RayTarget(targetListLine[ShowInLinePoint * 3 + 1], head_pos, HandPos1, out HitPos))
                {
                    rateOfSight += 2;
                }
                if (RayTarget(targetListLine[ShowInLinePoint * 3 + 2], head_pos, DropPos, out HitPos))
                {
                    rateOfSight += 2;
                }
                // Marker points are written at ShowInListIndex, which only grows on success, so
                // visible NPCs take slots 0, 1, 2 and so on with no gaps.
                if (rateOfSight >= 3)
                {
                    GameWorld.Instance.UpdatePoint(targetListPoint[ShowInListIndex], tempNpcList[ShowInLinePoint].Position + new Vector3(0, tempNpcList[ShowInLinePoint].lookAtHeight + 20, 0));
                    ShowInListIndex++;
                    searchTargetNpcList.Add(tempNpcList[ShowInLinePoint]);
                }
            }
            // Continues from where the test loop stopped and parks the lines of slots no candidate
            // used.
            for (; ShowInLinePoint < 16; ShowInLinePoint++)
            {
                GameWorld.Instance.UpdateLine(targetListLine[ShowInLinePoint * 3], new Vector3(0, 0, 0), new Vector3(1, 1, 1), new Vector4(1, 1, 1, 1));
                GameWorld.Instance.UpdateLine(targetListLine[ShowInLinePoint * 3 + 1], new Vector3(0, 0, 0), new Vector3(1, 1, 1), new Vector4(1, 1, 1, 1));
                GameWorld.Instance.UpdateLine(targetListLine[ShowInLinePoint * 3 + 2], new Vector3(0, 0, 0), new Vector3(1, 1, 1), new Vector4(1, 1, 1, 1));
            }
            // Parks the marker points past the last visible NPC.
            for (; ShowInListIndex < 16; ShowInListIndex++)
            {
                GameWorld.Instance.UpdatePoint(targetListPoint[ShowInListIndex], new Vector3(0, 0, 0));
            }
        }

        /// <summary>
        /// Single ray test between two arbitrary points, drawn on the shared debugCheckRay line.
        /// </summary>
        public bool RayTargetPosition(Vector3 position, Vector3 target)
        {
            Vector4 HitPos;
            bool result = RayTarget(debugCheckRay, position, target, out HitPos);
            return result;
        }

        /// <summary>
        /// Ray test from a position along an angle for a distance, using the same debug line.
        /// </summary>
        public bool RayTargetAngle(Vector3 position, int nAngle, int Distance)
        {
            Vector4 HitPos;
            bool result = RayTargetAngle(debugCheckRay, position, nAngle, Distance, out HitPos);
            return result;
        }

        /// <summary>
        /// Chase distance from the logic table, or 0 when there is no logic or the read throws.
        /// </summary>
        public int GetChaseDistance()
        {
            try
            {
                if (kvLogic == null)
                {
                    return 0;
                }
                int distance = kvLogic.GetInteger("ChaseDistance");
                return distance;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return 0;
            }
        }
        #region Path

        /// <summary>
        /// Returns the passers-path point at the given index, moved sideways by point.width *
        /// pathOffsetPercentage. The sideways angle is currentPathAngle + 90 for indices above 0
        /// and - 90 for index 0, wrapped into range. For example, angle 300 and index 3 give 390,
        /// then 30; width 200 and 0.25 then move the point 50 units along 30 degrees. Y is reset to
        /// the floor height there.
        /// </summary>
        private Vector3 GetCurrentPathPointPos(int currentPathCount, out bool hasPathPoint)
        {
            PathPoint point = SceneMgr.GetInstance().GetPassersPath().GetPathPoint(currentPathCount);
            Vector3 pos = new Vector3();

            // With no point at that index, the flag is false and the zero vector is returned.
            hasPathPoint = (point != null) ? true : false;

            if(!hasPathPoint)
            {
                return pos;
            }

            // The parameter hides the field of the same name, so the +90/-90 choice uses the index
            // that was passed in.
            int pathAngle = currentPathAngle;
            if (currentPathCount > 0)
            {
                pathAngle += 90;
                if (pathAngle > 360) pathAngle -= 360;
            }
            else
            {
                pathAngle -= 90;
                if (pathAngle < 0) pathAngle += 360;
            }
            // A negative percentage reverses the offset, which moves the point to the other side
            // of the path line.
            Vector2 pos2d = CustomFunction.Angel2Point(pathAngle, point.width * pathOffsetPercentage);
            pos.X = point.pos.X + pos2d.X;
            pos.Y = 0;
            pos.Z = point.pos.Z + pos2d.Y;
            // Y is first set to 0 and then replaced by the floor height at the offset X and Z.
            pos.Y = GameWorld.Instance.GetFloor(pos);

             return pos;
        }
        /// <summary>
        /// 环绕规避
        /// </summary>
        public bool MoveToAvoidPath()
        {
            // Moves straight toward the current offset path point with MoveToPoint. It returns
            // that call's result, which is true only when the point is within minDistance and no
            // earlier move is still active; it also returns false when the path has no such point.
            bool hasPathPoint = false;
            Vector3 pos = GetCurrentPathPointPos(currentPathCount, out hasPathPoint);

            if (!hasPathPoint)
                return false;
            
            // MoveToPoint returns !moveToEnable, so a move started earlier and still running makes
            // this false even when the NPC is close.
            bool result = MoveToPoint(pos, false);

            // Reaching the point ends the wait that GetNextPassersPath set.
            if (result) waitNavigate = false;

            return result;
        }
	
        /// <summary>
        /// 按角度移动
        /// </summary>
        public bool MoveToCurrentPassersPath()
        {
            // Steers along the passers path by heading only: it sets ExpectDirection toward the
            // offset point and requests Forward, with no speed ramp and no automatic stop. It
            // returns true once within minDistance in 2D, and false before the path has started,
            // when the point is missing or on error.
            try
            {
                if (!passersPathStart) return false;
                
                bool hasPathPoint = false;
                Vector3 pos = GetCurrentPathPointPos(currentPathCount, out hasPathPoint);

                if (!hasPathPoint)
                    return false;

                // The heading is recomputed on every call, so calling this each frame corrects
                // drift.
                int angle = CustomFunction.GetPointAngle(Position, pos);

                MoveToAngleAllways(angle);

                // The caller must stop or advance the NPC on true; this method keeps it walking.
                return GetPointDistance2D(pos) < minDistance;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());

                return false;
            }
        }

        /// <summary>
        /// 反向
        /// </summary>
        /// <returns></returns>
        public bool GetPassersPathReverse()
        {
            // Turns the NPC back toward the previous point: it swaps the current and previous
            // indices and negates the sideways offset. It fails without changing anything when
            // either point is missing.
            PathPoint point = SceneMgr.GetInstance().GetPassersPath().GetPathPoint(currentPathCount);
            PathPoint beforePoint = SceneMgr.GetInstance().GetPassersPath().GetPathPoint(beforePathCount);

            if(point == null || beforePoint == null)
                return false;

            // The indices are swapped before the heading is read, so currentPathCount already
            // names the point being returned to.
            int temp = currentPathCount;
            currentPathCount = beforePathCount;
            beforePathCount = temp;
            // The heading comes from the point being left, indexed by the destination index; for
            // example, leaving point 5 for point 2 reads point 5's pathAngleList[2].
            currentPathAngle = point.pathAngleList[currentPathCount];
            // The offset sign flips so the sideways position is measured the opposite way on the
            // return leg.
            pathOffsetPercentage = -pathOffsetPercentage;

            return true;
        }

        /// <summary>
        /// Always returns true and changes nothing.
        /// </summary>
        public bool GetNextRunPath()
        {
            return true;
        }
        /// <summary>
        /// 往前走
        /// </summary>
        /// <returns></returns>
        public bool GetNextPassersPath()
        {
            try
            {
        	// Refuses to advance while the last navigation has not finished.
        	if(waitNavigate) return false;
                // Asks the path which point follows the pair (previous, current); -1 means the
                // path ends here.
                int nextPathCount = SceneMgr.GetInstance().GetPassersPath().GetNextPathCount(beforePathCount, currentPathCount, false);
                // At the end of the path, a destroy request for this NPC's ID is raised, and false
                // is returned so the caller stops.
                if(nextPathCount == -1)
                {
                    ScriptEvent.NpcDestroyArgs npcArgs = new ScriptEvent.NpcDestroyArgs();
                    npcArgs.ID = ID;
                    ScriptEvent.NpcDestroyEvent(this, npcArgs);

                    return false;
                }
                
                // The heading for the next leg comes from the point being left, indexed by the new
                // target.
                PathPoint point = SceneMgr.GetInstance().GetPassersPath().GetPathPoint(currentPathCount);
                if (point != null)
                {
                    beforePathCount = currentPathCount;
                    currentPathCount = nextPathCount;
                    // From here the cursor points at the new target; the previous index is kept so
                    // the path can choose the next point and so GetPassersPathReverse can swap
                    // them.
                    currentPathAngle = point.pathAngleList[nextPathCount];

                    bool hasPathPoint = false;
                    // sourcePoint follows the new offset target whenever one exists.
                    Vector3 pos = GetCurrentPathPointPos(currentPathCount, out hasPathPoint);
                    if (hasPathPoint)
                    {
                        sourcePoint.X = pos.X;
                        sourcePoint.Y = pos.Y;
                        sourcePoint.Z = pos.Z;
                    }

            
                    // StartNavigate builds a curved path only when the target is farther than
                    // maxDistance; otherwise it keeps the old path.
                    StartNavigate(pos, false);
		    // Set even when no new path was built, so MoveNavigate or MoveToAvoidPath has to clear
		    // it before the NPC can advance again.
		    waitNavigate = true;

                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Places the NPC on the passers path and enables MoveToCurrentPassersPath; the offset is a
        /// fraction of each point's width.
        /// </summary>
        public void SetPassersPathCount(int _beforePathCount, int _currentPathCount,float _pathOffsetCount, int _currentPathAngle)
        {
            beforePathCount = _beforePathCount;
            currentPathCount = _currentPathCount;
            pathOffsetPercentage = _pathOffsetCount;
            currentPathAngle = _currentPathAngle;
            passersPathStart = true;
        }
        #endregion

        #region PatrolPath

        /// <summary>
        /// Moves toward this NPC's current patrol point for its team slot and draws the debug line
        /// and point there. It returns MoveToPoint's result, or false when there is no path or no
        /// point.
        /// </summary>
        public bool MoveToCurrentPatrolPath()
        {
            if (patrolPath != null)
            {
                Vector3 pos;
                // The path itself works out the point from this NPC and its team slot.
                if (patrolPath.GetCurrentPoint(this, teamPoint, out pos))
                {
                    GameWorld.Instance.UpdateLine(debugPPLine, Position, pos, new Vector4(0, 1, 0, 1));

                    GameWorld.Instance.UpdatePoint(debugPPPoint, pos);
                    return MoveToPoint(pos, false);
                }
            }

            return false;
        }

        /// <summary>
        /// 跳转巡逻点
        /// </summary>
        public void NextPatrolPathPoint()
        {
            // Moves the patrol path on to its next point for this NPC's ID; nothing happens when
            // no path is set.
            if (patrolPath != null)
            {
                patrolPath.NextPatrolPathPoint(ID);
            }
        }

        public void SetPatrolPathPoint(int nPoint)
        {
            if (patrolPath != null)
            {
                patrolPath.SetPatrolPathPoint(nPoint);
            }
        }


        /// <summary>
        /// Stores the team slot, then fetches the patrol path; true when one was found. The slot is
        /// kept even when the lookup fails.
        /// </summary>
        public bool SetPatrolPath(int index, int _teamPoint)
        {
            teamPoint = _teamPoint;
            patrolPath = SceneMgr.GetInstance().GetPatrolPath(index, teamPoint,ID);

            return (patrolPath != null);
        }

        /// <summary>
        /// Returns the lowest patrolState among team members by enum order, starting from Stand. A
        /// team whose members are all at or above Stand reports Stand, and with no team list the
        /// NPC's own state is returned.
        /// </summary>
        public PatrolState GetTeamPatrolState()
        {
            PatrolState teamstate = PatrolState.Stand;
            try
            {
                // The team list comes from the manager by teamID, so it may or may not include
                // this NPC.
                List<Npc> teamlist = NpcMgr.GetInstance().GetNpcTeam(teamID);
                if (teamlist == null)
                    return patrolState;
                foreach (Npc npc in teamlist)
                {
                    if (npc != null)
                    {
                        // Null members are skipped; only a state that compares below the current
                        // minimum replaces it.
                        if (npc.patrolState < teamstate)
                        {
                            teamstate = npc.patrolState;
                        }
                    }
                }
                return teamstate;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return teamstate;
            }
        }

        /// <summary>
        /// Writes the same position into every non-null member of the team; nothing happens when
        /// there is no team list.
        /// </summary>
        public void SetTeamPlayerLastPosition(Vector3 pos)
        {
            List<Npc> teamlist = NpcMgr.GetInstance().GetNpcTeam(teamID);
            if (teamlist == null)
                return;
            foreach (Npc npc in teamlist)
            {
                if (npc != null)
                {
                    npc.TeamPlayerLastPosition = pos;
                }
            }
        }
        #endregion

        #region SearchAnchor

        /// <summary>
        /// Releases any anchor claimed earlier, then walks the anchors returned by the scene query.
        /// The first one that has a position and whose AnchorType parses is claimed: its
        /// PatrolNpcID is set to this ID, and its position is returned in pos. Both branches below
        /// claim the anchor, so LookAngle and the other tests do not change which one is taken.
        /// </summary>
        public bool GetSearchAnchor(bool LookAngle, float Dir, out Vector3 pos)
        {
            // The old claim is freed first, so calling this again moves the claim rather than
            // piling claims up.
            FreeSearchAnchor();
            patrolAnchorID = 0;
            // The query runs from the NPC's position along Dir and covers all anchor types.
            List<uint> ListVec = SceneMgr.GetInstance().QuerySceneAnchorPoint(Position, Dir, 0, Anchor.SceneAnchorType.All, 10);

            for (int i = 0; i < ListVec.Count; i++)
            {
                if (GameWorld.Instance.AnchorGetProperty(ListVec[i], "position", out pos))
                {
                    GameWorld.Instance.UpdatePoint(anchorListPoint, pos);

                    Table anchorAction = GameWorld.Instance.AnchorGetPropertyTable(ListVec[i]);
                    if (anchorAction != null)
                    {
                        ulong nEntityID = (ulong)anchorAction.GetInteger64("PatrolNpcID");
                        Anchor.AnchorUseType eType = Anchor.AnchorUseType.NoUse;
                        // Anchors whose type string does not parse are passed over.
                        if (Enum.TryParse<Anchor.AnchorUseType>(anchorAction.GetString("AnchorType"), out eType))
                        {
                            // This branch requires a look angle, a sight check, no owner and the
                            // Search type.
                            if (LookAngle && WithinSight(Position, lookLimit, currentLookAtDir) && nEntityID == 0 && eType == Anchor.AnchorUseType.Search )
                            {
                                patrolAnchorID = ListVec[i];
                                anchorAction.Set("PatrolNpcID", ID);
                                return true;
                            }
                            else
                            {//没有角度的巡逻点,随机获取,被抢了可以重新选择
                                // Per the existing note, anchors without an angle are picked as
                                // they come; if another NPC takes one, a later call can choose
                                // again.
                                patrolAnchorID = ListVec[i];
                                anchorAction.Set("PatrolNpcID", ID);
                                return true;
                            }
                        }
                    }
                }
            }
            // With no usable anchor, pos is zeroed, the marker goes to the origin and false is
            // returned; patrolAnchorID stays 0.
            pos = new Vector3();
            GameWorld.Instance.UpdatePoint(anchorListPoint, pos);
            return false;
        }

        /// <summary>
        /// Writes 0 back into PatrolNpcID of the claimed anchor; patrolAnchorID keeps its value
        /// until GetSearchAnchor resets it.
        /// </summary>
        public void FreeSearchAnchor()
        {
            if (patrolAnchorID != 0)
            {
                Table World_Anchor = GameWorld.Instance.AnchorGetPropertyTable(patrolAnchorID);
                if (World_Anchor != null)
                    World_Anchor.Set("PatrolNpcID", 0);
            }
        }

        #endregion

        /// <summary>
        /// Weighted random choice of a defensive reaction from the five current plan weights,
        /// scaled by 10000. For example, Block 2, BeHit 3 and the rest 0 give a roll in [0, 50000):
        /// below 20000 is Block, otherwise BeHit. If every weight is 0, Next(0) returns 0, every
        /// threshold is 0, and the result falls through to Dodge.
        /// </summary>
        public PlanEventType GetPlanType()
        {
            int planSum = currentBlockPlan + currentBeHitPlan + currentParryPlan + currentPerfectParryPlan + currentDodgePlan;

            Random rMin = new Random();

            // Random.Next throws for a negative bound, so the weights must not add up to less than
            // zero.
            int right = rMin.Next(planSum * 10000);

            PlanEventType result = PlanEventType.None;

            // The thresholds are running sums of the weights in a fixed order: Block, BeHit,
            // Parry, PerfectParry, then Dodge as the remainder.
            if (right < currentBlockPlan * 10000)
            {
                result = PlanEventType.Block;
            }
            else if (right < (currentBlockPlan + currentBeHitPlan) * 10000)
            {
                result = PlanEventType.BeHit;
            }
            else if (right < (currentBlockPlan + currentBeHitPlan + currentParryPlan) * 10000)
            {
                result = PlanEventType.Parry;
            }
            else if (right < (currentBlockPlan + currentBeHitPlan + currentParryPlan + currentPerfectParryPlan) * 10000)
            {
                result = PlanEventType.PerfectParry;
            }
            else
            {
                result = PlanEventType.Dodge;
            }

            return result;
        }

        #region SkillOperate

        /// <summary>
        /// Looks up a Skill object by ID in the SkillMgr filled from the template.
        /// </summary>
        public Skill GetSkill(int nSkillID)
        {
            return skillList.GetSkill(nSkillID);
        }

        /// <summary>
        /// Sets every skill entry's currentCD in all four rings to that entry's reSetCD. A missing
        /// entry or a null skill table throws; the exception is logged and the remaining entries
        /// keep their values.
        /// </summary>
        public void ResetAllSkillCD()
        {
            try
            {
                for (int i = 0; i < 4; ++i)
                {
                    Table kvSkill = null;
                    switch ((SkillType)i)
                    {
                        case SkillType.LongRangeSkill:
                            kvSkill = this.kvSkill.GetTable("longRangeSkill");
                            break;
                        case SkillType.OutSideSkill:
                            kvSkill = this.kvSkill.GetTable("outSideSkill");
                            break;
                        case SkillType.InSideSkill:
                            kvSkill = this.kvSkill.GetTable("inSideSkill");
                            break;
                        case SkillType.CloseSkill:
                            kvSkill = this.kvSkill.GetTable("closeSkill");
                            break;
                    }
                    if (kvSkill != null)
                    {
                        uint nCount = kvSkill.GetCount();
                        if (nCount != 0)
                        {
                            for (int index = 0; index < nCount; ++index)
                            {
                                Table skill = kvSkill.GetTable(index.ToString());
                                if (skill == null)
                                {
                                    throw new Exception("Skill is ERROR !!! : " + index.ToString());
                                }

                                // reSetCD is per skill, so this sets each skill to its own reset
                                // value rather than to zero.
                                int reSetCD = skill.GetInteger("reSetCD");

                                skill.Set("currentCD", reSetCD);

                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }
        }

        /// <summary>
        /// Reads the chosen skill's animationTime and scales it by 1000/30, treating it as frames
        /// at 30 per second; for example, 45 gives 1500 ms. The result is cached in CastSkillTime.
        /// It returns 0 when no skill has been chosen or on error.
        /// </summary>
        public float GetSkillTime()
        {
            try
            {
                if (npcCastSkill == null)
                {
                    return 0;
                }
                float spanFrames = npcCastSkill.GetFloat("animationTime");
                // Multiplying before dividing keeps float precision; 45 becomes 45000 and then
                // 1500.
                spanFrames *= 1000;
                spanFrames /= 30;
                CastSkillTime = spanFrames;
                return spanFrames;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return 0;
            }
        }

        /// <summary>
        /// 获取释放技能的安全距离
        /// </summary>
        /// <returns>获取到的安全距离</returns>
        public int GetSkillDistance()
        {
            try
            {
                if (npcCastSkill == null)
                {
                    return 0;
                }
                // The distance is cached in CastSkillDistance as well as returned.
                int distance = npcCastSkill.GetInteger("distance");
                CastSkillDistance = distance;
                return distance;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return 0;
            }
        }

        /// <summary>
        /// ID of the chosen cast skill, or 0 when none is chosen.
        /// </summary>
        public int GetSkillID()
        {
            if (npcCastSkill == null) return 0;
            return npcCastSkill.GetInteger("id");
        }

        /// <summary>
        /// Clears the choice, so CheckSkill and CastSkill fail until GetSkill or SetCastSkill sets
        /// one again.
        /// </summary>
        public void ResetCastSkill()
        {
            npcCastSkill = null;
        }

        /// <summary>
        /// Maps a ring type to its table key; the map is built on the first call, and types outside
        /// the four rings give null.
        /// </summary>
        private string GetRingKeyByType(SkillType _skillType)
        {
            if (m_dicRingType2Key == null)
            {
                m_dicRingType2Key = new Dictionary<SkillType, string>();
                m_dicRingType2Key.Add(SkillType.LongRangeSkill, "longRangeSkill");
                m_dicRingType2Key.Add(SkillType.OutSideSkill, "outSideSkill");
                m_dicRingType2Key.Add(SkillType.InSideSkill, "inSideSkill");
                m_dicRingType2Key.Add(SkillType.CloseSkill, "closeSkill");
            }

            if (!m_dicRingType2Key.ContainsKey(_skillType)) return null;
            return m_dicRingType2Key[_skillType];
        }

        /// <summary>
        /// Finds a skill by ID inside one ring's table and returns its currentCD, or -1 when the
        /// ring table or the skill is missing. The index found on the first call is cached, and
        /// later calls go straight to that index without checking the ID again.
        /// </summary>
        public int GetRingSkillCurrentCD(int nRingType,int nSkillID)
        {
            // The integer is cast straight to SkillType, so callers pass the enum's numeric value.
            SkillType eSkillType = (SkillType)nRingType;
            string strSkillKey = GetRingKeyByType(eSkillType);

            Table kvSkill = this.kvSkill.GetTable(strSkillKey);
            if (kvSkill == null) return -1;

            if (m_dicSkillID2Index == null)
            {
                m_dicSkillID2Index = new Dictionary<string, int>();
            }
            // The cache key is the ring key followed by the ID digits.
            string strSkillIDKey = strSkillKey + nSkillID.ToString();
            Table skill = null;
            int nIndex = -1;
            // A cache hit skips the scan and reads the entry at the stored index.
            if (m_dicSkillID2Index.ContainsKey(strSkillIDKey))
            {
                nIndex = m_dicSkillID2Index[strSkillIDKey];
                skill = kvSkill.GetTable(nIndex.ToString());
            }
            else
            {
                // The scan stops at the first entry whose id matches, and only a match is cached.
                uint uCount = kvSkill.GetCount();
                for(uint index = 0;index < uCount;++ index)
                {
                    skill = kvSkill.GetTable(index.ToString());
                    if (skill == null) continue;

                    int nTempID = skill.GetInteger("id");
                    if(nTempID == nSkillID)
                    {
                        nIndex = (int)index;
                        m_dicSkillID2Index.Add(strSkillIDKey, nIndex);
                        break;
                    }
                }
            }

            // After a scan with no match, skill may still hold the last entry read, so the -1
            // index check is what makes the result -1.
            if (skill == null || nIndex < 0) return -1;

            int currentcd = skill.GetInteger("currentCD");
            return currentcd;
        }

        /// <summary>
        /// Chooses the skill to cast in a ring and stores it in npcCastSkill, or null on failure.
        /// Only entries with currentCD &lt;= 0 count. Among those, the lowest priority number wins,
        /// and ties are collected and one is picked at random. A ready entry whose id equals
        /// nPointedID (when positive) replaces the list and ends the scan. For example, ready A
        /// with priority 2 and ready B with priority 1 give B; two ready skills at priority 1 give
        /// either one.
        /// </summary>
        public bool GetSkill(SkillType _skillType, int nPointedID = 0)
        {
            try
            {
                Table kvSkill = null;

                switch (_skillType)
                {
                    case SkillType.LongRangeSkill:
                        kvSkill = this.kvSkill.GetTable("longRangeSkill");
                        break;
                    case SkillType.OutSideSkill:
                        kvSkill = this.kvSkill.GetTable("outSideSkill");
                        break;
                    case SkillType.InSideSkill:
                        kvSkill = this.kvSkill.GetTable("inSideSkill");
                        break;
                    case SkillType.CloseSkill:
                        kvSkill = this.kvSkill.GetTable("closeSkill");
                        break;
                }
                if (kvSkill == null)
                {
                    npcCastSkill = null;
                    return false;
                }

                uint SkillCount = kvSkill.GetCount();
                if (SkillCount < 1)
                {
                    Debug.Output("You have 0 skill !" + _skillType.ToString());
                    npcCastSkill = null;
                    return false;
                }
                // Candidate list for this call; it hides the skillList field.
                List<Table> skillList = new List<Table>();
                // Starts at Int32.MaxValue so the first ready skill always sets the priority.
                int Priority = Int32.MaxValue;
  
                #region 技能优先级
                for (uint index = 0; index < SkillCount; ++index)
                {
                    Table skill = kvSkill.GetTable(index.ToString());
                    if (skill == null)
                    {
                        throw new Exception("Skill is ERROR !!! : " + index.ToString());
                    }
                    
                    int currentCD = skill.GetInteger("currentCD");
                    int skillPriority = skill.GetInteger("priority");
                    int skillID = skill.GetInteger("id");

                    // Skills still cooling down are never candidates, not even when pointed to.
                    if (currentCD <= 0)
                    {
                        // Reaching the pointed skill clears any candidates found earlier and stops
                        // the scan, so skills listed after it are never looked at.
                        if (nPointedID > 0 && skillID == nPointedID)
                        {
                            skillList.Clear();
                            skillList.Add(skill);
                            break;
                        }
                        // A smaller number is a better priority; it replaces the whole candidate
                        // list.
                        if (skillPriority < Priority)
                        {
                            Priority = skillPriority;
                            skillList.Clear();

                            skillList.Add(skill);
                        }
                        else if (skillPriority == Priority)
                        {
                            skillList.Add(skill);
                        }
                    }
                }
                #endregion

                #region skill cast
                
                // All skills cooling down: nothing is chosen and npcCastSkill is cleared.
                if (skillList.Count == 0)
                {
                    npcCastSkill = null;
                    return false;
                }

                if (skillList.Count == 1)
                {
                    npcCastSkill = skillList[0];
                }
                else
                {
                        // A new Random on each call picks uniformly among the tied candidates.
                        Random rnd = new Random();
                        int nRandom = rnd.Next(0, skillList.Count);
                        npcCastSkill = skillList[nRandom];
                }

                if (npcCastSkill == null)
                {
                    return false;
                }
                
                #endregion

                return true;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Passes the request to the skill pool, which updates the ref values; false when the
        /// template had no pool.
        /// </summary>
        public bool GetPoolSkill(int nRingType, ref int nPoolIndex,ref int nQueueIndex,ref int nGroupIndex,ref uint uGroupCount,ref int nSlotID,ref int nDelayTime)
        {            
            if (m_SkillPool == null) return false;

            return m_SkillPool.GetNextSkill(nRingType, ref nPoolIndex, ref nQueueIndex, ref nGroupIndex, ref uGroupCount, ref nSlotID, ref nDelayTime);
        }

        /// <summary>
        /// Sets the cast skill by ID with cd and currentCD of 0. If npcCastSkill already refers to
        /// a table, for example one chosen by GetSkill, these keys are written into that same
        /// table.
        /// </summary>
        public bool SetCastSkill(int nSkillID)
        {
            // A new table is created only when nothing is chosen.
            if (npcCastSkill == null)
                npcCastSkill = new Table();
            npcCastSkill.Set("id", nSkillID);
            npcCastSkill.Set("cd", 0);
            npcCastSkill.Set("currentCD", 0);
            return true;
        }

        /// <summary>
        /// Clears the player's community cooldown so CheckSkill can pass again; false when the
        /// player lookup throws.
        /// </summary>
        public bool ReSetTargetCommunityCD()
        {
            try
            {
                SceneMgr.GetInstance().GetPlayer().communityCD = 0;
                return true;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Copies the chosen skill's communityCD to the player, cast to uint; while it is nonzero,
        /// CheckSkill refuses every NPC, and FrameActivate counts this NPC's own value down.
        /// </summary>
        public bool SetTargetCommunityCD()
        {
            try
            {
                if (npcCastSkill == null)
                {
                    return false;
                }
                int CommunityCD = npcCastSkill.GetInteger("communityCD");
                // The integer is cast straight to uint, so a negative template value becomes a
                // very large cooldown.
                SceneMgr.GetInstance().GetPlayer().communityCD = (uint)CommunityCD;
                return true;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// The player's community cooldown, or 999 when the lookup throws.
        /// </summary>
        public uint GetTargetCommunityCD()
        {
            try
            {
                return SceneMgr.GetInstance().GetPlayer().communityCD;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return 999;
            }
        }

        /// <summary>
        /// A cast may go ahead only when the NPC is not in DS_BeExecuted or DS_BeUnloaded, a skill
        /// has been chosen, the player's community cooldown is 0, and the player's CheckAvoid
        /// accepts this NPC at its current ring position.
        /// </summary>
        public bool CheckSkill()
        {
            try
            {
                GameWorld.Instance.Output("[Script Skill Info]CheckSkill: " + eDefenceState.ToString(), 6);
                // The defence state is logged on every call before any check.
                if (eDefenceState == DefenceStates.DS_BeExecuted || eDefenceState == DefenceStates.DS_BeUnloaded)//频繁反击随机被处决
                    return false;

                if (npcCastSkill == null)
                {
                    return false;
                }
                // A single shared cooldown on the player limits how often any NPC may attack.
                if (SceneMgr.GetInstance().GetPlayer().communityCD != 0)
                {
                    return false;
                }
                // The ring position and a fresh wrapper of this NPC are handed to the player's
                // avoid check.
                if (!SceneMgr.GetInstance().GetPlayer().CheckAvoid(RingPosition, new AroundNpc(this)))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Carries out the chosen skill. It resolves the Skill object into castSkill, faces the
        /// player at once, writes the skill's cd into currentCD of the chosen table, requests the
        /// Attack state and raises the Attack plan event. It returns false when no skill is chosen
        /// or the ID has no Skill object.
        /// </summary>
        public bool CastSkill()
        {
            try
            {
                if (npcCastSkill == null)
                {
                    return false;
                }
                int skillID = npcCastSkill.GetInteger("id");
                // The ID must also exist in the SkillMgr built from SkillList; a skill-table entry
                // with no matching SkillMgr entry fails here.
                castSkill = skillList.GetSkill(skillID);
                if (castSkill == null)
                {
                    return false;
                }
                // Direction is set directly, turning the NPC to face the player instantly.
                Direction = GetPointAngle(SceneMgr.GetInstance().GetPlayer().Position);
                int cd = npcCastSkill.GetInteger("cd");
                // This restarts the cooldown; FrameActivate counts skill-table entries down by one
                // every 32 ms tick.
                npcCastSkill.Set("currentCD", cd);
                GameWorld.Instance.Output("-->CastSkill: " + ID.ToString() + "    " + skillID.ToString(), 6);
                // The state request comes after the cooldown is set, so a cast that fails later
                // still spends its cooldown.
                SendStateMachineRequest("Attack", StateMachineRequestValidTime.Normal, 0);
                PlanValueChangeEvent(PlanEventType.Attack);
                return true;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Block type of the skill at the given index, or 0 when the skill ID is unknown.
        /// </summary>
        public int GetSkillBlockType(int nSkillID, int nIndex)
        {
            Skill skill = GetSkill(nSkillID);

            if (skill == null) return 0;

            return skill.GetBlockType(nIndex);
        }

        /// <summary>
        /// Shows or hides the target effect on the head bone; the effect is created or destroyed
        /// only when the selection actually changes. It always returns true.
        /// </summary>
        public bool SetBeTarget(bool bSelected)
        {
            // Repeated calls with the same value do nothing, so at most one effect exists.
            if (m_bIsTarget != bSelected)
            {
                if (bSelected)
                {
                    m_nTargetEffectID = SceneMgr.GetInstance().CreateEffect(
                        ID,
                        50001,
                        "data\\source\\effect\\fabao\\hum\\hum_t01_buff_jiasu01.pss",
                        m_HitArgs.v3CollisionPos,
                        new Vector3(0, 0, 0),
                        1.0f,
                        2,
                        "b_M_head_v1_JNT");
                }
                else
                {
                    SceneMgr.GetInstance().DestroyEffect(m_nTargetEffectID);
                }
                // The state is stored after the effect call, so m_nTargetEffectID always matches
                // the effect that is showing.
                m_bIsTarget = bSelected;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// Turns the gaze smoothly toward the mode's target when the template enables bLookAt. The
        /// step is |delta|/10 degrees, at least 1, but when |delta| exceeds lookLimit the step
        /// becomes |delta| - lookLimit, which brings the gaze back to the edge of the limit at
        /// once. For example, a delta of 50 gives a step of 20 and leaves 30, and a delta of 20
        /// gives a step of 2. Deltas between -1 and 1 leave the heading unchanged.
        /// </summary>
        private void UpdateLookAt()
        {
            if (bLookAt)
            {
                // Default target: 1000 units ahead along the body heading at eye height; it is
                // used for Off mode and for one frame after an Object target is lost.
                Vector2 dir = CustomFunction.Angel2Point(Direction, 1000);

                Vector3 targetPos = new Vector3(Position.X + dir.X, Position.Y + lookAtHeight, Position.Z + dir.Y);
                switch (lookType)
                {
                    case LookAtType.Object:
                        // With Object mode and a null lookObject, the default target stays in
                        // place.
                        if (lookObject != null)
                        {
                            if (lookObject.kvTable != null)
                            {
                                targetPos = lookObject.Position;
                                targetPos.Y += lookObject.lookAtHeight;
                            }
                            else
                            {
                                // A destroyed target switches the mode to Off; this frame still
                                // aims at the default point.
                                lookObject = null;
                                lookType = LookAtType.Off;
                            }
                        }
                        break;
                    case LookAtType.Position:
                        targetPos = lookPosition;
                        break;
                    case LookAtType.Direction:
                        // Direction mode aims 1000 units along ExpectLookAtDir at eye height.
                        Vector2 lookat = CustomFunction.Angel2Point(ExpectLookAtDir, 1000);
                        targetPos = new Vector3(Position.X + lookat.X, Position.Y + lookAtHeight, Position.Z + lookat.Y);
                        break;
                }
                // The target's 2D distance is kept so the final gaze point lies as far away as the
                // real target.
                float expectDirection = CustomFunction.GetPointAngle(Position, targetPos);
                float distance = CustomFunction.GetPointDistance2D(Position, targetPos);
                float delta = CustomFunction.MinimumDeltaDirection(currentLookAtDir, expectDirection);
                // Larger errors turn faster; at least 1 degree per frame so small errors still
                // close.
                float turnSpeed = Math.Abs(delta) / 10.0f;
                if (turnSpeed < 1.0f)
                    turnSpeed = 1.0f;
                // Overrides the step, so the gaze never ends a frame more than lookLimit behind a
                // target that is still.
                if (Math.Abs(delta) > lookLimit)
                    turnSpeed = Math.Abs(delta) - lookLimit;
                // The heading wraps at 360 down to 0 and at 0 up to 360, so it stays in the 0..360
                // range.
                if (delta >= 1.0f)
                {
                    currentLookAtDir += turnSpeed;
                    if (currentLookAtDir >= 360.0f)
                        currentLookAtDir = 0;
                }
                else if (delta < 1.0f && delta > -1.0f)
                {
                }
                else if(delta <= -1.0f)
                {
                    currentLookAtDir -= turnSpeed;
                    if (currentLookAtDir <= 0.0f)
                        currentLookAtDir = 360.0f;
                }

                // Height moves at most 1 unit per frame and snaps once within 1.
                if (currentLookAtHeight > targetPos.Y)
                {
                    if (currentLookAtHeight - targetPos.Y > 1.0f)
                    {
                        currentLookAtHeight -= 1.0f;
                    }
                    else
                    {
                        currentLookAtHeight = targetPos.Y;
                    }
                }
                else
                {
                    if (targetPos.Y - currentLookAtHeight > 1.0f)
                    {
                        currentLookAtHeight += 1.0f;
                    }
                    else
                    {
                        currentLookAtHeight = targetPos.Y;
                    }
                }

                // The point sent on is built from the smoothed heading and height, not from the
                // raw target.
                Vector2 current2D = CustomFunction.Angel2Point(currentLookAtDir, distance);
                SetLookAtEnable(true);
                Vector3 loc = new Vector3(Position.X + current2D.X, currentLookAtHeight, Position.Z + current2D.Y);

                SetLookAtPosition(loc);
            }
        }

        /// <summary>
        /// Returns the raw target for the current mode with no smoothing. Direction and Off modes
        /// fall through to a point 1000 units ahead at ground level, and a destroyed Object target
        /// switches the mode to Off.
        /// </summary>
        public Vector3 GetLookAtPosition()
        {
            switch (lookType)
            {
                case LookAtType.Object:
                    if (lookObject != null)
                    {
                        if (lookObject.kvTable != null)
                        {
                            return lookObject.Position;
                        }
                        else
                        {
                            lookObject = null;
                            lookType = LookAtType.Off;
                        }
                    }
                    break;
                case LookAtType.Position:
                    return lookPosition;
            }
            // Unlike UpdateLookAt, this default point does not add lookAtHeight.
            Vector2 dir = CustomFunction.Angel2Point(Direction, 1000);
            return new Vector3(Position.X + dir.X, Position.Y, Position.Z + dir.Y);
        }

        /// <summary>
        /// Casts three 1500-unit rays at the heading and 45 degrees to either side. It returns the
        /// first clear one in the order Front, Left, Right, or Stop when all three are blocked.
        /// </summary>
        public MoveAngle RayQueryFront()
        {
            // Side headings are brought back into range; the left one gets 360 added when it goes
            // below 0.
            float leftDirection = Direction - 45;
            if (leftDirection < 0) leftDirection += 360;
            float rightDirection = Direction + 45;
            if (rightDirection > 360) rightDirection -= 360;
            bool block = false;
            bool leftBlock = false;
            bool rightBlock = false;
            Vector3 queryLeft = GameWorld.Instance.RayQuery2(Position, leftDirection, 1500, false, out leftBlock);
            Vector3 queryRight = GameWorld.Instance.RayQuery2(Position, rightDirection, 1500, false, out rightBlock);
            Vector3 queryStraight = GameWorld.Instance.RayQuery2(Position, Direction, 1500, false, out block);
            // The straight-ahead ray is tested first, so Front wins whenever it is clear.
            if (block == false)
            {
                return MoveAngle.Front;
            }
            else if (leftBlock == false)
            {
                return MoveAngle.Left;
            }
            else if (rightBlock == false)
            {
                return MoveAngle.Right;
            }
            else
            {
                return MoveAngle.Stop;
            }
        }

        /// <summary>
        /// A non-null object switches to Object mode; null switches to Off and keeps the old
        /// lookObject.
        /// </summary>
        public void LookAtEnable(Object obj)
        {
            if (obj != null)
            {
                lookType = LookAtType.Object;
                lookObject = obj;
            }
            else
            {
                lookType = LookAtType.Off;
            }
        }
        /// <summary>
        /// Direction mode; the heading is stored in ExpectLookAtDir.
        /// </summary>
        public void LookAtEnable(float dir)
        {
            lookType = LookAtType.Direction;
            ExpectLookAtDir = dir;
        }
        /// <summary>
        /// Position mode aims straight at a fixed world point, including its Y.
        /// </summary>
        public void LookAtEnable(Vector3 pos)
        {
            lookType = LookAtType.Position;
            lookPosition = pos;
        }
        public void LookAtDisable()
        {
            lookType = LookAtType.Off;
        }
        /// <summary>
        /// Keeps or finds an object to glance at, and is meant to be called repeatedly. An existing
        /// object is kept while it is within 1000, inside the lookLimit cone and lookTime is still
        /// positive; otherwise it is dropped and false is returned, with lookType left unchanged.
        /// With no object, it collects the player and other NPCs within 1000 in the cone and picks
        /// one at random for 300 calls.
        /// </summary>
        public bool SearchLookAtObject()
        {
            if (!bLookAt)
                return false;
            // lookTime counts calls, not milliseconds, and stops at zero.
            if (lookTime > 0)
                lookTime--;
            if (lookObject != null)
            {
                if (lookObject.kvTable == null)
                {
                    lookObject = null;
                    return false;
                }
                int distance = CustomFunction.GetPointDistance2D(Position, lookObject.Position);
                // Any one failing condition drops the object: distance over 1000, outside the
                // cone, or time used up.
                if (distance > 1000 || !WithinSight(lookObject.Position, lookLimit, currentLookAtDir) || lookTime <= 0)
                {
                    lookObject = null;
                    return false;
                }
                return true;
            }
            else
            {
                if (lookObject == null)
                {
                    // Candidates are the player and the NPCs in range, excluding this NPC.
                    List<Object> tempLookObject = new List<Object>();
                    int distance = CustomFunction.GetPointDistance2D(Position, SceneMgr.GetInstance().GetPlayer().Position);
                    if (distance < 1000 && WithinSight(SceneMgr.GetInstance().GetPlayer().Position, lookLimit, currentLookAtDir))
                    {
                        tempLookObject.Add(SceneMgr.GetInstance().GetPlayer());
                    }
                    List<Npc> aroundNpcList = NpcMgr.GetInstance().GetNpcAroundPosition(Position, 1000);
                    for (int i = 0; i < aroundNpcList.Count; i++)
                    {
                        if (aroundNpcList[i].ID != ID)
                        {
                            int distanceFromSelf = CustomFunction.GetPointDistance2D(Position, aroundNpcList[i].Position);
                            if (distanceFromSelf < 1000 && WithinSight(aroundNpcList[i].Position, lookLimit, currentLookAtDir))
                            {
                                tempLookObject.Add(aroundNpcList[i]);
                            }
                        }
                    }
                    if (tempLookObject.Count > 0)
                    {
                        // The pick is uniform across all visible candidates.
                        Random Rnd = new Random();
                        int nRandom = Rnd.Next(0, tempLookObject.Count);
                        lookType = LookAtType.Object;
                        lookObject = tempLookObject[nRandom];
                        // The lookType switch makes UpdateLookAt track the new object.
                        lookTime = 300;

                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// 停止移动
        /// </summary>
        public void StopMoveTo()
        {
            // Requests Stop and disables UpdateMoveTo's steering; ExpectPosition is left
            // unchanged.
            SendStateMachineRequest("Stop", StateMachineRequestValidTime.Normal, 0);
            moveToEnable = false;
        }
        /// <summary>
        /// Plays a turn animation. It clears the Forward broadcast, sends the turn amount as
        /// CutTurnHeading, then broadcasts TurnLeft for a negative delta and TurnRight otherwise;
        /// both bAttack branches choose the same message.
        /// </summary>
        public void TurnTo(float deltaAngle, bool idle)
        {
            // Forward is cleared first so the turn message is not mixed with forward movement.
            MorphemeBroadcastMessage("Forward", BroadcastType.Clear, 0);
            MorphemeSendParam("CutTurnHeading", deltaAngle);

            string str = "";
            // Zero counts as non-negative and plays TurnRight.
            if (bAttack)
            {
                if (deltaAngle < 0)
                {
                    str = "TurnLeft";
                }
                else
                {
                    str = "TurnRight";
                }
            }
            else
            {
                if (deltaAngle < 0)
                {
                    str = "TurnLeft";
                }
                else
                {
                    str = "TurnRight";
                }
            }
            MorphemeBroadcastMessage(str, BroadcastType.Frame, 0);
        }

        /// <summary>
        /// Per-frame steering toward ExpectPosition while moveToEnable is set. It stops once inside
        /// minDistance and the distance has started to grow, which means the closest point has been
        /// passed. Otherwise it sends the goal to the Agent table, takes speed and heading from the
        /// agent's velocity, turns or moves forward, and caps ExpectSpeed by distance.
        /// </summary>
        public void UpdateMoveTo()
        {
            if (kvTable == null)
                return;

            // Mirrors the move flag every frame, including frames where moving is disabled.
            bNeedRecycleWeapon = moveToEnable;

            if (!moveToEnable)
                return;
            string morphemeState = MorphemeGetState();
            string statemachineState = StateMachineGetState();

            int distance = GetPointDistance2D(ExpectPosition);
            // Needs both conditions; for example, with minDistance 150, going from 140 to 145
            // stops, while 160 to 140 continues and records 140.
            if (distance < minDistance && distance > beforeDistance)
            {
                StopMoveTo();
            }
            else
            {
                beforeDistance = distance;
                // The goal is written every frame, so the agent follows changes to ExpectPosition.
                Table agent = kvTable.GetTable("Agent");
                agent.Set("goalPos", ExpectPosition);
                Vector2 velocity = agent.GetFloat2("velocity");
                Vector3 vc;
                vc.X = velocity.X;
                vc.Z = velocity.Y;
                vc.Y = 0;

                float vLength = velocity.Length();
                // Speed follows the agent's velocity above 140, as (v - 140) / 460; for example,
                // 600 gives 1.0 and 370 gives 0.5. At or below 140, Speed keeps its last value.
                if (vLength > 140)
                    Speed = (vLength - 140) / 460;

                Vector3 tempPosition = Position + vc;
                // A zero velocity leaves direction and turn requests alone for this frame.
                if (vc.X != 0 || vc.Y != 0 || vc.Z != 0)
                {
                    int expectDirection = GetPointAngle(tempPosition);

                    // ExpectDirection changes only when it differs by more than 10 degrees, which
                    // avoids jitter; the raw difference is compared without wrapping.
                    if (Math.Abs(ExpectDirection - expectDirection) > 10)
                        ExpectDirection = expectDirection;

		    float expectDirection1 = GetPointAngle(ExpectPosition);
		    float deltaDirection = CustomFunction.MinimumDeltaDirection(Direction, expectDirection1);
		    // Turn decisions wait until the previous turn has finished.
		    if (TurnOver)
		    {
			// Above turnAngle a turn animation plays; otherwise the turn heading is zeroed and
			// Forward is requested.
			if (Math.Abs(deltaDirection) > turnAngle)
			{
			    TurnTo(deltaDirection, false);
			}
			else
			{
			    MorphemeSendParam("CutTurnHeading", 0);
			    SendStateMachineRequest("Forward", StateMachineRequestValidTime.Normal, 0);
			}
		    }
		    else
		    {
		    }
                }

                // Full speed ignores distance.
                if (moveToFullSpeed)
                {
                    ExpectSpeed = MaxSpeed;
                }
                else
                {
                    // Within maxDistance, speed scales with distance over maxDistance; for
                    // example, 192 out of 384 gives half of MaxSpeed.
                    float computeSpeed = distance <= maxDistance ? MaxSpeed * ((float)distance / (float)maxDistance) : MaxSpeed;

                    // ExpectSpeed is only lowered here, never raised, so it has to be set higher
                    // elsewhere before a new move.
                    ExpectSpeed = computeSpeed < ExpectSpeed ? computeSpeed : ExpectSpeed;
                }                
            } 
        }
        /// <summary>
        /// Moves targetDistance units from the current position toward targetPos, not to targetPos
        /// itself; for example, a target 1000 away with distance 300 sets a goal 300 units toward
        /// it at the current Y. The return value works as in the two-argument overload.
        /// </summary>
        public bool MoveToPoint(Vector3 targetPos, int targetDistance, bool fullSpeed)
        {
            Vector3 sourcePos = Position;
            int targetAngle = GetPointAngle(targetPos);
            // Only the direction of targetPos is used; the goal length comes from targetDistance.
            Vector2 pos = CustomFunction.Angel2Point(targetAngle, targetDistance);
            Vector3 newTargetPos = new Vector3(sourcePos.X + pos.X, sourcePos.Y, sourcePos.Z + pos.Y);
            moveToFullSpeed = fullSpeed;
            ExpectPosition = newTargetPos;
            beforeDistance = GetPointDistance2D(newTargetPos);
            if (beforeDistance > minDistance)
            {
                moveToEnable = true;
            }
            // True means no move is running: the goal was within minDistance and no earlier move
            // was active.
            return !moveToEnable;
        }
        /// <summary>
        /// Sets the goal for UpdateMoveTo and enables it when farther than minDistance. A closer
        /// goal leaves moveToEnable as it was, so an earlier active move keeps the result false.
        /// </summary>
        public bool MoveToPoint(Vector3 targetPos, bool fullSpeed)
        {
            moveToFullSpeed = fullSpeed;
            ExpectPosition = targetPos;
            beforeDistance = GetPointDistance2D(targetPos);
            if (beforeDistance > minDistance)
            {
                moveToEnable = true;
            }
            return !moveToEnable;
        }

        /// <summary>
        /// 移动角度永久到此角度
        /// </summary>
        /// <param name="angle">要转向的角度</param>
        public void MoveToAngleAllways(int angle)
        {
            // Only the heading is set and Forward requested; there is no arrival check, so the NPC
            // keeps walking until something stops it.
            ExpectDirection = angle;
            SendStateMachineRequest("Forward", StateMachineRequestValidTime.Normal, 0);
        }

        /// <summary>
        /// Moves targetDistance units along an absolute angle from the current position; the return
        /// value has the same meaning as MoveToPoint.
        /// </summary>
        public bool MoveToAngle(int targetAngle, int targetDistance, bool fullSpeed)
        {
            Vector3 sourcePos = Position;
            Vector2 pos = CustomFunction.Angel2Point(targetAngle, targetDistance);
            Vector3 newTargetPos = new Vector3(sourcePos.X + pos.X, sourcePos.Y, sourcePos.Z + pos.Y);
            moveToFullSpeed = fullSpeed;
            ExpectPosition = newTargetPos;
            beforeDistance = GetPointDistance2D(newTargetPos);
            if (beforeDistance > minDistance)
            {
                moveToEnable = true;
            }
            return !moveToEnable;
        }
        /// <summary>
        /// Starts a move toward the player's current position; false when there is no player.
        /// </summary>
        public bool MoveToPlayer()
        {
            Player player = SceneMgr.GetInstance().GetPlayer();
            if (player == null)
                return false;
            return MoveToPoint(player.Position, false);
        }
        /// <summary>
        /// Moves toward a numbered scene point, meant to be called repeatedly. Within maxDistance
        /// it moves straight there. Otherwise it builds a waypoint path the first time (when the
        /// current path does not end near the point) and returns false, then steps through the path
        /// on later calls and returns true once MoveNavigate reports it is finished. False is also
        /// returned for an unknown index.
        /// </summary>
        public bool MoveToScenePointWhitNavigate(int index)
        {
            Vector3 pos;
            if (SceneMgr.GetInstance().GetPointPostion(index, out pos))
            {
                // This distance check is 3D, unlike the 2D arrival checks.
                if (GetPointDistance(pos) <= maxDistance)
                    return MoveToPoint(pos, false);
                // A path whose end lies near the point is reused; any other path is replaced.
                if (!GetNavigateDestination(pos))
                {
                    StartNavigate(pos, true);
                    return false;
                }
                else
                {
                    // MoveNavigate returns false once the final waypoint has been handed to
                    // MoveToPoint, which is this method's finished case.
                    if (MoveNavigate() == false)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return false;
        }

        #region Navigation

        /// <summary>
        /// Takes a path the engine wrote into kvTable's navigation table: it stores
        /// param.NodesCount and resets the waypoint index. False when there is no table or the
        /// count is zero or less.
        /// </summary>
        public bool setNavigate(GameWorldEvent.NavigateArgs param)
        {
            if (kvTable != null)
            {
                kvNavigation = kvTable.GetTable("navigation");
                if (kvNavigation == null)
                    return false;
                // The count comes from the event arguments, not from the table's own size.
                maxWaypoints = param.NodesCount;
                currentWaypoints = 0;
                if (param.NodesCount <= 0)
                {
                    GameWorld.Instance.Output("0 Navigate Path Count !", 3);
                    return false;
                }
                Vector3 pos = new Vector3();
                for (int i = 0; i < param.NodesCount; i++)
                {

                    if (i == 0)
                    {
                        pos = kvNavigation.GetFloat3(i);
                    }
                    else
                    {
                        Vector3 posTemp = kvNavigation.GetFloat3(i);
                        pos.X = posTemp.X;
                        pos.Y = posTemp.Y;
                        pos.Z = posTemp.Z;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// True until the index passes the waypoint count, which StopNavigate forces.
        /// </summary>
        public bool GetNavigateState()
        {
            return currentWaypoints <= maxWaypoints;
        }

        /// <summary>
        /// Builds a new path only when the 3D distance is over maxDistance: a waypoint path when
        /// withWayPoint is set, otherwise a curved one. Either way it replaces kvNavigation and
        /// resets the index. A closer target leaves the existing path untouched.
        /// </summary>
        public void StartNavigate(Vector3 pos, bool withWayPoint)
        {
            // The path builders' numeric arguments are passed through unchanged.
            if (GetPointDistance(pos) > maxDistance)
            {
                // A null result leaves kvNavigation null, so MoveNavigate reports finished at
                // once.
                if (withWayPoint)
                    kvNavigation = GameWorld.Instance.FindPathWithWayPoint(Position.X, Position.Y, Position.Z, pos.X, pos.Y, pos.Z, 20000.0f, -0.5f, 1); //得到路点路径的路点列表
                else
                    kvNavigation = GameWorld.Instance.GetCurvedNavigateResult(Position, pos, 300, 0.2f, 0.3f, 5);    //得到一条曲线的路点列表

                if (kvNavigation == null)
                    return;
                // An empty path logs and returns; the index and count are already reset to 0.
                maxWaypoints = (int)kvNavigation.GetCount();
                currentWaypoints = 0;
                if (maxWaypoints <= 0)
                {
                    GameWorld.Instance.Output("0 Navigate Path Count !", 3);
                    return;
                }

                Vector3 pos_nav = new Vector3();
                for (int i = 0; i < maxWaypoints; i++)
                {
                    if (i == 0)
                    {
                        pos_nav = kvNavigation.GetFloat3(i);
                    }
                    else
                    {
                        Vector3 posTemp = kvNavigation.GetFloat3(i);
                        pos_nav.X = posTemp.X;
                        pos_nav.Y = posTemp.Y;
                        pos_nav.Z = posTemp.Z;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds a waypoint path to the current path's last point; nothing happens without a
        /// non-empty path.
        /// </summary>
        public void ReStartNavigate()
        {
            if (kvNavigation == null)
                return;
            int count = (int)kvNavigation.GetCount();
            if (count <= 0)
                return;
            // The last entry of the path is its destination.
            Vector3 pos = kvNavigation.GetFloat3(count - 1);
            StartNavigate(pos, true);
        }

        /// <summary>
        /// 判断寻路结果终点与寻路点之间的距离公式――是否达到了终点
        /// </summary>
        /// <param name="pos">寻路点</param>
        /// <returns>True:到达目的地，False:未到达</returns>
        public bool GetNavigateDestination(Vector3 pos)
        {
            // False when there is no path or it is empty; otherwise true when the path's last
            // point lies within minDistance in 2D of pos.
            if (kvNavigation == null)
            {
                return false;
            }
            int count = (int)kvNavigation.GetCount();
            if (count <= 0)
            {
                return false;
            }
            Vector3 destination = kvNavigation.GetFloat3(count - 1);
            // Comparing the path's end rather than the NPC's position tells whether the stored
            // path still leads to pos.
            return CustomFunction.GetPointDistance2D(destination, pos) < minDistance;
        }

        /// <summary>
        /// Moving the index past the count makes GetNavigateState false; the path itself is kept.
        /// </summary>
        public void StopNavigate()
        {
            currentWaypoints = maxWaypoints + 1;
        }
        /// <summary>
        /// Advances along the waypoint path, one call per update. At or past the last index, or
        /// with a negative index, it moves straight to the final waypoint, clears waitNavigate and
        /// returns false. Otherwise it skips waypoints closer than minNavDistance (never beyond the
        /// last one), moves toward the chosen waypoint, advances the index if that waypoint is
        /// already reached, and returns true.
        /// </summary>
        public bool MoveNavigate()
        {
            if (kvNavigation == null)
            {
		waitNavigate = false;
                return false;
            }
            // A stopped path (index past the count) also takes this branch and heads for the last
            // point.
            if (currentWaypoints >= maxWaypoints - 1 || currentWaypoints < 0)
            {
                Vector3 pos = kvNavigation.GetFloat3(maxWaypoints - 1);
                MoveToPoint(pos, false);

		waitNavigate = false;
                return false;
            }

            Vector3 position = kvNavigation.GetFloat3(currentWaypoints);
            if (currentWaypoints < maxWaypoints - 1)
            {
                // For example, with 5 waypoints and index 1, if points 1 and 2 are within 200 the
                // index becomes 3 and point 3 is the target.
                while (currentWaypoints < maxWaypoints - 1 && GetPointDistance2D(position) < minNavDistance)
                {
                    currentWaypoints++;
                    position = kvNavigation.GetFloat3(currentWaypoints);
                }
            }
                // MoveToPoint returns true only when already there with no active move; that is
                // when the index moves on.
                if (MoveToPoint(position, false))
                {
                    currentWaypoints++;
                }
                return true;
        }

        #endregion

        public bool UpdatePlaySpeed()
        {
            // Once the effect's start time plus duration has passed, the rate goes back to 1 and
            // both times are cleared; a rate of 1 is left alone. Always returns true.
            if (PlaySpeedRateDuration + PlaySpeedRateEnterTime <= GameWorldEvent.GetElapsedMilliseconds() && PlaySpeedRate != 1.0f)
            {
                PlaySpeedRateDuration = 0;
                PlaySpeedRateEnterTime = 0;
                PlaySpeedRate = 1.0f;
            }
            return true;
        }

        /// <summary>
        /// Sound events from anywhere in the world come here.
        /// </summary>
        public void OnPlaySound(object sender, EventArgs args)
        {
            try
            {
                GameEvent.GameWorldEvent.PlaySoundArgs PlaySoundArgs = (GameWorldEvent.PlaySoundArgs)args;

                // Integer division by 100 before the range test; for example, 2550 becomes 25, and
                // both range ends count as inside.
                int distance = GetPointDistance(PlaySoundArgs.Position) / 100;
                if (PlaySoundArgs.MinDistance <= distance && distance <= PlaySoundArgs.MaxDistance)
                {
                    GameEvent.ScriptEvent.ListenedSoundArgs npcSoundListen = new GameEvent.ScriptEvent.ListenedSoundArgs();
                    npcSoundListen.ObjectID = PlaySoundArgs.ObjectID;
                    npcSoundListen.SoundType = 0; // 0.脚步 1.跳 2.攻击 3.受击 4.倒地 5.复活
                    GameEvent.ScriptEvent.ListenedSound(this, npcSoundListen);
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }
        }
        #region Around

        /// <summary>
        /// Sends Stop only while in a strafe, forward or back state, so other actions are not cut
        /// off; circling is turned off in every case.
        /// </summary>
        public void StopAround()
        {
            // Any other move state is left running.
            if(MoveState == MoveStates.StrafeIdle || MoveState == MoveStates.StrafeRight || MoveState == MoveStates.StrafeLeft ||
		MoveState == MoveStates.Forward || MoveState == MoveStates.Back)
                SendStateMachineRequest("Stop", StateMachineRequestValidTime.Normal, 0);
            aroundEnable = false;
        }

        /// <summary>
        /// Per-frame circling at aroundRadius. It faces the target instantly; in Idle it requests
        /// StrafeIdle. Otherwise it keeps a band of plus or minus 50: closer than radius - 50 backs
        /// off, farther than radius + 50 walks forward, both at MaxSpeed, and inside the band it
        /// strafes left or right, at 0.1 speed when within 600. For example, with radius 400, 320
        /// backs off, 470 walks forward and 420 strafes at 0.1.
        /// </summary>
        public void UpdateAround()
        {
            if (!aroundEnable)
                return;
            Vector3 arountTargetPosition = new Vector3();
            // Point mode uses the stored point; otherwise the character is looked up each frame,
            // and a missing one skips the frame without stopping the circling.
            if (bAroundPoint)
            {
                arountTargetPosition = aroundPoint;
            }
            else
            {
                Object character = SceneMgr.GetInstance().GetObject(aroundCharacterID);
                if (character == null)
                    return;
                arountTargetPosition = character.Position;
            }

            // Direction is set directly, not eased, so the NPC always faces the centre.
            ExpectDirection = GetPointAngle(arountTargetPosition);
            Direction = ExpectDirection;

            // Idle keeps facing the centre but does not move.
            if (aroundState == AroundState.Idle)
            {
                SendStateMachineRequest("StrafeIdle", StateMachineRequestValidTime.Normal, 0);
                return;
            }

            // 2D distance to the centre, compared with the radius below.
            int distance = GetPointDistance2D(arountTargetPosition);
            if (distance < 600)
                ExpectSpeed = 0.1F;
            else
                ExpectSpeed = MaxSpeed;
            string state = "";
            // The +-50 band keeps the NPC from switching between Back and Forward near the radius.
            if (distance + 50 < aroundRadius)
            {
                state = "Back";
                ExpectSpeed = MaxSpeed;
            }
            else if (distance - 50 > aroundRadius)
            {
                state = "Forward";
                ExpectSpeed = MaxSpeed;
            }
            else
            {
                // Left or right only changes the strafe direction.
                state = aroundDirection == AroundDirection.AroundLeft ? "StrafeLeft" : "StrafeRight";
            }

            SendStateMachineRequest(state, StateMachineRequestValidTime.Normal, 0);
        }

        /// <summary>
        /// Circles a point to the left and turns circling on; bAroundPoint is not changed here, and
        /// AroundToPointChange is what sets it true.
        /// </summary>
        public void AroundToPointLeft(Vector3 point, int radius)
        {
            aroundPoint = point;
            aroundCharacterID = 0;
            aroundRadius = radius;
            aroundDirection = AroundDirection.AroundLeft;
            aroundState = AroundState.Around;
            aroundEnable = true;
        }

        /// <summary>
        /// Same as the left variant but strafes right.
        /// </summary>
        public void AroundToPointRight(Vector3 point, int radius)
        {
            aroundPoint = point;
            aroundCharacterID = 0;
            aroundRadius = radius;
            aroundDirection = AroundDirection.AroundRight;
            aroundState = AroundState.Around;
            aroundEnable = true;
        }

        /// <summary>
        /// Switches between Idle and Around while keeping the same target.
        /// </summary>
        public void AroundStateChange()
        {
            switch (aroundState)
            {
                case AroundState.Idle:
                    aroundState = AroundState.Around;
                    break;
                case AroundState.Around:
                    aroundState = AroundState.Idle;
                    break;
            }
        }

        /// <summary>
        /// Reverses the strafe direction around the stored point and radius, leaves the state in
        /// Around and selects point mode.
        /// </summary>
        public void AroundToPointChange()
        {
            switch (aroundDirection)
            {
                case AroundDirection.AroundLeft:
                    AroundToPointRight(aroundPoint, aroundRadius);
                    break;
                case AroundDirection.AroundRight:
                    AroundToPointLeft(aroundPoint, aroundRadius);
                    break;
            }
            aroundState = AroundState.Around;
            // Set after the direction change, so UpdateAround uses aroundPoint from now on.
            bAroundPoint = true;
        }

        /// <summary>
        /// Circles a character by ID to the left; it clears point mode so UpdateAround looks the
        /// character up each frame.
        /// </summary>
        public void AroundToCharacterLeft(ulong CharacterID, int radius)
        {
            aroundPoint = new Vector3();
            bAroundPoint = false;
            aroundCharacterID = CharacterID;
            aroundRadius = radius;
            aroundDirection = AroundDirection.AroundLeft;
            aroundState = AroundState.Around;
            aroundEnable = true;
        }
        public void AroundToCharacterRight(ulong CharacterID, int radius)
        {
            aroundPoint = new Vector3();
            bAroundPoint = false;
            aroundCharacterID = CharacterID;
            aroundRadius = radius;
            aroundDirection = AroundDirection.AroundRight;
            aroundState = AroundState.Around;
            aroundEnable = true;
        }
        /// <summary>
        /// Reverses the strafe direction around the same character and radius and leaves the state
        /// in Around.
        /// </summary>
        public void AroundToCharacterChange()
        {
            switch (aroundDirection)
            {
                case AroundDirection.AroundLeft:
                    AroundToCharacterRight(aroundCharacterID, aroundRadius);
                    break;
                case AroundDirection.AroundRight:
                    AroundToCharacterLeft(aroundCharacterID, aroundRadius);
                    break;
            }
            aroundState = AroundState.Around;
        }

        /// <summary>
        /// Values 0 and 1 select strafe left and strafe right in UpdateAround.
        /// </summary>
        private enum AroundDirection
        {
            AroundLeft = 0,
            AroundRight = 1,
        }

        /// <summary>
        /// Idle makes UpdateAround request StrafeIdle instead of moving.
        /// </summary>
        private enum AroundState
        {
            Idle = 0,
            Around = 1,
        }

        #endregion
        
        /// <summary>
        /// Raises the kill event with this NPC as the dead object and the given killer ID.
        /// </summary>
        public void FireKillEvent(ulong killerID)
        {
            ScriptEvent.KillArgs args = new ScriptEvent.KillArgs();
            args.DeathObjectID = ID;
            args.KillerObjectID = killerID;
            GameEvent.ScriptEvent.KillEvent(this, args);
        }

        #region Ring
        /// <summary>
        /// Asks the player for the distance of ring _RingPosition and caches it in
        /// currentRingDistance; 1000 is used when there is no scene manager.
        /// </summary>
        public int GetTargetRingDistance(int _RingPosition)
        {
            // The player itself is not null-checked.
            if (SceneMgr.GetInstance() != null)
            {
                currentRingDistance = SceneMgr.GetInstance().GetPlayer().GetRingDistance(_RingPosition);
            }
            else
            {
                currentRingDistance = 1000;
            }
            return currentRingDistance;
        }

        /// <summary>
        /// Removes the given wrapper from every ring of the player and marks this NPC as outside
        /// all rings with -1.
        /// </summary>
        public void SetRingOut(Player player, AroundNpc npc)
        {
            for (int i = 0; i < player.ringNpcList.Count; i++)
            {
                player.LeaveRingList(player.ringNpcList[i], npc);
            }
            RingPosition = -1;
        }

        /// <summary>
        /// Moves this NPC into ring _fightingRing of the player. It returns true at once if it is
        /// already there. Otherwise it works only when the target is the player: it finds its own
        /// wrapper in its current ring, leaves that ring, then tries to enter the new one. If the
        /// NPC is not found in the ring it claims, it leaves all rings and fails. The old ring is
        /// left before the new entry is tried, and RingPosition changes only on success.
        /// </summary>
        public bool ForceEnterTargetRingList(int _fightingRing)
        {
            try
            {
                // Already in the requested ring counts as success with no change.
                if (RingPosition == _fightingRing)//本ID竞争圈
                {
                    return true;
                }
                if (SceneMgr.GetInstance() == null)
                {
                    return false;
                }
                // Only the player has rings here; any other target fails.
                if (targetID == Player.playerID)//目标竞争圈
                {
                    Player player = SceneMgr.GetInstance().GetPlayer();
                    if (player != null)
                    {
                        AroundNpc npc = null;
                        // The existing wrapper is reused so the ring lists keep the same entry.
                        if (RingPosition >= 0 && RingPosition < player.ringNpcList.Count)
                        {

                            foreach (AroundNpc temp_npc_ in player.ringNpcList[RingPosition])
                            {
                                if (temp_npc_.npc.ID == ID)
                                {
                                    npc = temp_npc_;
                                    break;
                                }
                            }
                            // A ring position that does not list this NPC is reset to -1 and the
                            // NPC leaves all rings.
                            if (npc == null)
                            {
                                SetRingOut(player, npc);
                                return false;
                            }
                            // Leaving comes first so the NPC is never in two rings at once.
                            player.LeaveRingList(player.ringNpcList[RingPosition], npc);//退出本id位置竞争态
                        }
                        if (npc == null)
                        {
                            npc = new AroundNpc(this);
                        }

                        bool result = false;

                        // Out-of-range ring indices fail, with the NPC already out of its old
                        // ring.
                        if (_fightingRing >= 0 && _fightingRing < player.ringNpcList.Count)
                        {
                            result = player.ForceEnterRingList(player.ringNpcList[_fightingRing], npc);
                            if (result)
                            {
                                // Only a successful entry updates the ring position.
                                RingPosition = _fightingRing;//得到身份，进入竞争状态
                                return true;
                            }
                        }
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
        //是否能进入退出一圈
        public bool EnterTargetRingList(bool Inward)
        {
            // Moves one ring inward (lower index) or outward (higher index) around the player.
            // From positions 0 or below, or at or past the ring count, only an inward request does
            // anything: it tries the last ring. Otherwise it checks the neighbouring ring and
            // moves only if the player's check passes. Moving outward past the last ring leaves
            // the ring and stores the out-of-range index, which the first branch treats as
            // waiting. It returns the check or leave result.
            try
            {
                if (SceneMgr.GetInstance() == null)
                {
                    return false;
                }
                if (targetID == Player.playerID)//目标竞争圈
                {
                    Player player = SceneMgr.GetInstance().GetPlayer();
                    if (player != null)
                    {
                        // Position 0 is handled by this branch too, so from ring 0 an inward
                        // request aims at the last ring rather than staying.
                        if (RingPosition <= 0 || RingPosition >= player.ringNpcList.Count)//玩家目前未竞争 或者waiting ring
                        {
                            if (Inward)//玩家到达了竞争态的终点，踹向战斗态
                            {
                                // The return value is the check result, even if the following
                                // forced entry fails.
                                bool result = player.CheckRingList(player.ringNpcList[(player.ringNpcList.Count - 1)], new AroundNpc(this));
                                if (result)
                                {
                                    if (ForceEnterRingList(player.ringNpcList[player.ringNpcList.Count - 1], new AroundNpc(this)))
                                        RingPosition = player.ringNpcList.Count - 1;
                                }
                                return result;
                            }
                            return false;
                        }

                        // The NPC's own wrapper is needed so the player's lists remove the right
                        // entry.
                        AroundNpc npc = null;
                        foreach (AroundNpc temp_npc_ in player.ringNpcList[RingPosition])
                        {
                            if (temp_npc_.npc.ID == ID)
                            {
                                npc = temp_npc_;
                                break;
                            }
                        }

                        // Not found in its own ring: leave every ring, reset to -1 and fail.
                        if (npc == null)
                        {
                            SetRingOut(player, npc);
                            return false;
                        }

                        // For example, with 3 rings at position 2, inward targets 1 and outward
                        // targets 3, which is out of range.
                        int temp_ring;
                        if (Inward)
                        {
                            temp_ring = RingPosition - 1;
                        }
                        else
                        {
                            temp_ring = RingPosition + 1;
                        }

                        // The new ring is entered first and the old one left second, and only when
                        // the entry succeeds.
                        if (temp_ring >= 0 && temp_ring < player.ringNpcList.Count)
                        {
                            bool result = player.CheckRingList(player.ringNpcList[temp_ring], npc);
                            if (result)
                            {
                                // RingPosition changes only after the NPC is in the new ring and
                                // out of the old one.
                                if (ForceEnterRingList(player.ringNpcList[temp_ring], npc))
                                {
                                    player.LeaveRingList(player.ringNpcList[RingPosition], npc);
                                    RingPosition = temp_ring;
                                }
                            }
                            return result;
                        }
                        else
                        {
                            // Out of range: leave the current ring, and on success store the
                            // out-of-range index, for example 3 for 3 rings.
                            bool ggg = player.LeaveRingList(player.ringNpcList[RingPosition], npc);
                            if (ggg)
                                RingPosition = temp_ring;
                            return ggg;
                        }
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
        #region Script

        #region GetInfo
        /// <summary>
        /// Reads the player's fight flag; there is no null check on the player.
        /// </summary>
        public bool GetPlayerFightState()
        {
            return SceneMgr.GetInstance().GetPlayer().FightState;
        }

        public Vector3 GetPlayerPostion()
        {
            return SceneMgr.GetInstance().GetPlayer().Position;
        }

        /// <summary>
        /// Feeds the scheduled behaviour events into the active queue and returns the type of the
        /// event the queue gives back, or "". Scheduled events for the current day and hour are
        /// queued only when the scene clock is exactly at minute 0 and second 0.
        /// </summary>
        public string GetCurrentBehaciorEventType()
        {
            Time time = SceneMgr.GetInstance().GetSceneTime();
            BehaviorEvent be;
            // Only the first second of each hour adds scheduled events; all other calls just read
            // the queue.
            if (time.minute == 0 && time.second == 0)
            {
                List<BehaviorEvent> newEvent = behaciorEvent.GetTimeEvent(time.week, time.hour);
                if (newEvent.Count > 0)
                {
                    foreach (BehaviorEvent temp in newEvent)
                    {
                        behaciorEvent.AddEvent(temp);
                    }
                }
            }
            // The queue decides which event is returned; the type is also cached in
            // currentBehaciorEventType.
            be = behaciorEvent.GetEvent();
            if (be != null)
            {
                currentBehaciorEventType = be.type;
                return be.type;
            }
            else
            {
                currentBehaciorEventType = "";
                return "";
            }
        }

        #endregion

        #region Behavior Event

        /// <summary>
        /// Marks the top queued behaviour event complete so the next GetCurrentBehaciorEventType
        /// can return another.
        /// </summary>
        public void CompleteHighestPriorityEvent()
        {
            behaciorEvent.CompleteHighestPriorityEvent();
        }

        #endregion
    
        #region Drama

        #region Action
        /// <summary>
        /// Drops all queued drama actions and requests Stop; bPositionFix is left unchanged.
        /// </summary>
        public void ClearAction()
        {
            actionList.Clear();
            SendStateMachineRequest("Stop", StateMachineRequestValidTime.Normal, 0);
        }

        /// <summary>
        /// True when no drama action is queued.
        /// </summary>
        public bool NoDrama()
        {
            if (actionList.Count < 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Idle is always reported as is. Another state is reported only while exactly one action
        /// of that same type is left; anything else gives Error.
        /// </summary>
        public DramaActorStaticType GetActorStatic()
        {
            if (actorStaticType == DramaActorStaticType.Idle)
                return actorStaticType;

            if (actionList.Count == 1)
            {
                if (actionList[0].type == actorStaticType)
                    return actorStaticType;
            }

            return DramaActorStaticType.Error;
        }

        /// <summary>
        /// Runs one step of the drama queue. With an empty queue it eases the actor toward its
        /// expected position and direction when bPositionFix is set, and returns true. Otherwise it
        /// applies the head action's look-at, turn, move, message and pick or drop, and returns
        /// false. A head action is popped only once its move (if any) has arrived, and then only
        /// when it is LoopMove or more actions are waiting.
        /// </summary>
        public bool PlayDrama()
        {
            // An empty queue means the drama is idle or finished, which the true result reports.
            if (actionList.Count < 1)
            {
                // Position moves up to 10 units per call toward ExpectPosition and snaps once
                // within 10.
                if (bPositionFix)
                {
                    if (CustomFunction.GetPointDistance2D(ExpectPosition, Position) > 10)
                    {
                        int pointDirection = CustomFunction.GetPointAngle(Position, ExpectPosition);
                        Vector2 fixPos = CustomFunction.Angel2Point(pointDirection, 10);
                        Position = new Vector3(Position.X + fixPos.X, Position.Y, Position.Z + fixPos.Y);
                    }
                    else
                    {
                        Position = ExpectPosition;
                    }

                    // Direction snaps when within 1 degree; otherwise it moves 1 degree per call
                    // the shorter way.
                    if (Math.Abs(ExpectDirection - Direction) < 1.0f)
                    {
                        Direction = ExpectDirection;
                    }

                    // For example, from 350 to 10 the gap is 340, more than 180, so it counts up:
                    // 351, 352, and at 359 it wraps to 0 and goes on to 10.
                    if (ExpectDirection != Direction)
                    {
                        bool toRight = true;
                        if (ExpectDirection > Direction)
                        {
                            if (ExpectDirection - Direction > 180.0f)
                                toRight = true;
                            else
                                toRight = false;
                        }
                        else
                        {
                            if (Direction - ExpectDirection > 180.0f)
                                toRight = false;
                            else
                                toRight = true;
                        }

                        if (toRight)
                        {
                            Direction -= 1.0f;
                            if (Direction <= 1.0f)
                                Direction = 360.0f;
                        }
                        else
                        {
                            Direction += 1.0f;
                            if (Direction >= 359.0f)
                                Direction = 0.0f;
                        }
                    }
                }

                return true;
            }

            // Only the first queued action is processed on each call.
            DramaAction dramaAction = actionList[0];

            // The log line starts with the actor name and is printed at the end only if something
            // was added to it.
            string debugInfo = "Payer Name (" + name + ")";

            // The static type follows the head action from now on.
            if (actorStaticType != dramaAction.type)
                debugInfo += " - Static (" + dramaAction.type.ToString() + ")";
            actorStaticType = dramaAction.type;

            if (dramaAction.lookat != null)
            {
                if (dramaAction.lookat.type != DramaLookAtType.Off)
                {
                    debugInfo += " - LookAt (" + dramaAction.lookat.position.X.ToString() + ", " + dramaAction.lookat.position.Y.ToString() + "," + dramaAction.lookat.position.Z.ToString() + ")";
                    LookAtEnable(dramaAction.lookat.position);
                }
                else
                {
                    debugInfo += " - LookAt OFF";
                    LookAtDisable();

                }
            }
            // A turn action sets bPositionFix so direction keeps easing after the queue empties.
            if (dramaAction.turnto != null)
            {
                bPositionFix = true;

                int expectDirection = 0;
                // Every point-based turn type aims at turnto.position, and the direction type uses
                // its angle directly.
                switch(dramaAction.turnto.type)
                {
                    case DramaTurnToType.TurnToPoint:
                        expectDirection = CustomFunction.GetPointAngle(Position, dramaAction.turnto.position);
                        ExpectDirection = expectDirection;
                        break;
                    case DramaTurnToType.TurnToPosition:
                        expectDirection = CustomFunction.GetPointAngle(Position, dramaAction.turnto.position);
                        ExpectDirection = expectDirection;
                        break;
                    case DramaTurnToType.TurnToDirection:
                        ExpectDirection = dramaAction.turnto.direction;
                        break;
                    case DramaTurnToType.TurnToActor:
                        expectDirection = CustomFunction.GetPointAngle(Position, dramaAction.turnto.position);
                        ExpectDirection = expectDirection;
                        break;
                    case DramaTurnToType.TurnToPlayer:
                        expectDirection = CustomFunction.GetPointAngle(Position, dramaAction.turnto.position);
                        ExpectDirection = expectDirection;
                        break;
                }
                debugInfo += " - TurnTo (" + Direction.ToString() + "/" + ExpectDirection.ToString() + ")";

                // The turn animation uses the shortest signed difference between the current and
                // expected direction.
                float deltaDirection = CustomFunction.MinimumDeltaDirection(Direction, ExpectDirection);
                TurnTo(deltaDirection, true);
            }

            // The action's speed is applied before the move starts; UpdateMoveTo can then only
            // lower it.
            if (dramaAction.position != null)
            {
                bPositionFix = true;

                ExpectSpeed = dramaAction.position.speed;
                // MoveToPoint returns true only when already at the goal with no active move, so
                // the steps below run on the call where the actor has arrived.
                if (MoveToPoint(dramaAction.position.position, false))
                {
                    ExpectDirection = dramaAction.position.direction;

                    // An empty message means none; a message also clears bPositionFix so easing
                    // does not fight the animation.
                    if (!dramaAction.message.Equals(""))
                    {
                        bPositionFix = false;
                        debugInfo += " - Message (" + dramaAction.message + ")";
                        MorphemeBroadcastMessage(dramaAction.message, BroadcastType.Normal, 0);
                    }

                    // A final action that is not LoopMove stays at the head and is applied again
                    // on each call.
                    if(dramaAction.type == DramaActorStaticType.LoopMove || actionList.Count > 1)
                    {
                        actionList.RemoveAt(0);
                        actorStaticType = DramaActorStaticType.Idle;
                    }
                }
            }
            else
            {
                if (!dramaAction.message.Equals(""))
                {
                    bPositionFix = false;
                    debugInfo += " - Message (" + dramaAction.message + ")";
                    MorphemeBroadcastMessage(dramaAction.message, BroadcastType.Normal, 0);
                }

                // Same pop rule for actions without a move.
                if (dramaAction.type == DramaActorStaticType.LoopMove || actionList.Count > 1)
                {
                    actionList.RemoveAt(0);
                    actorStaticType = DramaActorStaticType.Idle;
                }
            }


            #region Bundle and Pick
            // Picks up nearby NPCs (within 200) whose template matches; each match calls Pick, so
            // the last one in the list ends up in PickID.
            if (PickID == 0 && dramaAction.pickTempdateID > 0)
            {
                List<Npc> aroundNpcList = NpcMgr.GetInstance().GetNpcAroundPosition(Position, 200);
                for (int i = 0; i < aroundNpcList.Count; i++)
                {
                    if (aroundNpcList[i].templateID == dramaAction.pickTempdateID)
                    {
                        Pick(aroundNpcList[i].ID);
                    }
                }
            }

            // A negative template ID in the action means drop whatever is held.
            if (PickID != 0 && dramaAction.pickTempdateID < 0)
            {
                Drop();
            }
            #endregion

            // Output only when the line differs from the bare name prefix.
            if (debugInfo != ("Payer Name (" + name + ")"))
                GameWorld.Instance.Output(debugInfo, 3);

            // False tells the caller the queue still had work this call.
            return false;
        }

        /// <summary>
        /// Appends to the end of the queue; PlayDrama takes actions from the front.
        /// </summary>
        public void AddDramaAction(DramaAction action)
        {
            actionList.Add(action);
        }


        #endregion Action

        #endregion Drama

	    /// <summary>
	    /// Checks the static frame event's handler list and writes a debug line for each handler
	    /// still bound to this instance.
	    /// </summary>
	    ~Npc()
        {
            if (GameEvent.GameWorldEvent.FrameActivateEvent == null)
                return;
            foreach (GameWorldEvent.EventHandler d in GameEvent.GameWorldEvent.FrameActivateEvent.GetInvocationList())
            {

                if (d.Target == this)
                {
                    Debug.Output("123");

                }
            }
        }

        #region Refresh
        /// <summary>
        /// Spawn offset around the player: a direction in degrees and a distance.
        /// </summary>
        private struct RefreshPos
        {
            public int nDir;
            public int nDistance;
            public RefreshPos(int _dir, int _dis)
            {
                nDir = _dir;
                nDistance = _dis;
            }
        }
        /// <summary>
        /// Replaces this NPC with a new one of the same template, placed at the next refresh offset
        /// around the player. The new NPC faces from its spawn point back toward this NPC's
        /// position, and this NPC is then destroyed. It returns null when the template gave no
        /// offsets.
        /// </summary>
        public Npc RandomRefreshNpc()
        {
            if (RefreshPosList.Count <= 0)
            {
                return null;
            }
            // The shared counter moves on before use and wraps to 0; for example, with 3 offsets,
            // 0 becomes 1, then 2, then 0, so the first call uses offset 1.
            RefreshCount++;
            if (RefreshCount >= RefreshPosList.Count)
            {
                RefreshCount = 0;
            }
            // The offset is added to the player's X and Z; Y stays at the player's height.
            Vector3 Pos = SceneMgr.GetInstance().GetPlayer().Position;
            Vector2 p = CustomFunction.Angel2Point(RefreshPosList[RefreshCount].nDir, RefreshPosList[RefreshCount].nDistance);
            Pos.X += p.X;
            Pos.Z += p.Y;
  
  
            // The new NPC gets direction 0, no nickname and team 0.
            Npc npc = SceneMgr.GetInstance().CreateNpc(templateID,Pos,0,"",0);            
            // The angle from this NPC to the spawn point, turned by 180 and wrapped into 0..360.
            int ExpectDir = GetPointAngle(Pos) - 180;
            if (ExpectDir < 0)
            {
                ExpectDir += 360;
            }
            npc.ExpectDirection = ExpectDir;
            // This NPC is destroyed by ID through the scene after the new one exists.
            SceneMgr.GetInstance().DestroyNpc(ID);
            return npc;
        }
        #endregion

        #region EquipSetting

        /// <summary>
        /// True removes the equipment entry from the application table. False reloads the template
        /// from disk and puts its equipment table back. Errors are logged and leave the equipment
        /// as it was.
        /// </summary>
        public void SetDisarm(bool bDisarm)
        {
            try
            {
                if (kvApplication != null)
                {
                    // Disarming only clears the application entry; kvEquipment keeps its old
                    // value.
                    if (bDisarm)
                        kvApplication.Clear("equipment");
                    else
                    {
                        if (templateList == null)
                        {
                            templateList = new Table(Environment.CurrentDirectory + "\\GameWorld\\GameObject\\npc_template.json");
                        }

                        // Uses the same index and path concatenation as the constructor.
                        string npcPath = templateList.GetString(templateID.ToString());
                        Table npcTemplate = new Table(Environment.CurrentDirectory + npcPath);
                        if (npcTemplate == null || npcTemplate.IsEmpty())
                        {
                            npcTemplate = null;
                            throw new Exception("Load npc template fail ! ID : " + templateID.ToString() + " - path : " + npcPath);
                        }

                        Table kvAppTemp = npcTemplate.GetTable("application");
                        if (kvAppTemp != null)
                        {
                            kvEquipment = kvAppTemp.GetTable("equipment");

                            // The freshly loaded equipment table is also stored in kvEquipment.
                            kvApplication.Set("equipment", kvEquipment);
                        }
                        kvAppTemp = null;
                    }
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                
            }
        }
        #endregion

        #region Bundle and Pick

        /// <summary>
        /// Stores the held object's ID; only one object can be held, and a new pick replaces the
        /// old one.
        /// </summary>
        public bool Pick(ulong ObjectID)
        {
            PickID = ObjectID;
            return true;
        }

        /// <summary>
        /// Clears the held ID; PlayDrama checks it to decide between picking up and dropping.
        /// </summary>
        public bool Drop()
        {
            PickID = 0;
            return true;
        }

        #endregion

        #region Script about speed & direction

        // Get Hero speed
        public float GetPlayerMoveSpeed()
        {
            // Reads the player's current speed; there is no null check on the player.
            return SceneMgr.GetInstance().GetPlayer().Speed;
        }

#endregion

        #region Script about sound
        /// <summary>
        /// Player movement sound level, as the player reports it.
        /// </summary>
        public int GetPlayerSoundSpace()
        {
            return SceneMgr.GetInstance().GetPlayer().GetPlayerMoveSound();
        }
        /// <summary>
        /// Player's current animation state name.
        /// </summary>
        public string GetPlayerAnimStates()
        {
            return SceneMgr.GetInstance().GetPlayer().MorphemeGetState();
        }
        /// <summary>
        /// Plays one of two fixed sound files at this NPC's position, chosen by index; any other
        /// index is ignored after the set size is written to the console.
        /// </summary>
        public void Play3DSound(int nType)
        {
            string[] soundSet = {
                                    "data\\sound\\Test\\warning.wav",
                                    "data\\sound\\战斗\\通用\\sword\\behit_sword_wood001a.wav"
                };
            Console.WriteLine("SoundSet.Length = " + soundSet.Length.ToString());
            // Valid indices are 0 and 1.
            if (nType < 0 || soundSet.Length <= nType)
                return;

            int nMinDists = 0;
            int nMaxDists = 30;
            bool isLoop = false;
            // Arguments go in the callee's order, with the maximum distance 30 passed before the
            // minimum 0.
            SceneMgr.GetInstance().Play3DSound(
                ID,
                PlaySoundType.CHARACTER_SOUND,
                soundSet[nType],
                100,
                isLoop,
                Position,
                new Vector3(0, 0, 0),
                0.0f,
                nMaxDists,
                nMinDists,
                "");
        }
        #endregion

        #region Skill Pool
        /// <summary>
        /// Runs the skill pool's test selection when a pool exists.
        /// </summary>
        public void TestGetPoolSkill()
        {
            if (m_SkillPool != null)    m_SkillPool.TestGetNextSkill();
        }
        #endregion
        #endregion
    }
}
