/*
 * Player is the controllable character. It reads its settings from the world's key-value tables,
 * listens to world events, and handles target search and lock-on, choosing and casting skills,
 * click-to-move, head look-at and debug drawing. UpdatePlayerData must run before most other
 * members, because it fills kvLogic, the skill list and the debug shape handles that the search
 * and attack code read. Destroy removes its event handlers and frees those shapes. Targeting takes
 * the fighting NPCs near the player and runs them through a TargetComparer strategy, which ranks
 * each one by distance band and 15-degree angle bucket; distance breaks ties. For skills,
 * SetNextSkill queues currentSkillID, GetNextSkill hands it out, and CastSkill turns the player
 * and requests the Attack state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Mathematics;
using Script;
using ScriptCommon;
using GameEvent;

namespace GameObject
{
    /// <summary>
    /// Fields such as kvTable, kvLogic, targetID, ringDistance, ringNpcList and communityCD, and
    /// the Morpheme calls, are not declared in this class and come from the Object base.
    /// </summary>
    public class Player : Object
    {
        /// <summary>
        ///  用户id
        /// </summary>
        public const UInt64 playerID = 1;

        /// <summary>
        ///  公共冷却计时时间
        /// </summary>
        long cdTime = 0;

        /// <summary>
        ///  当前游戏时间
        /// </summary>
        public long currentTime = 0;

        /// <summary>
        ///  格挡动作开始持续时间
        /// </summary>
        public long DefendStartTime = 0;

        /// <summary>
        /// Filled on the first SetNextSkill call from a JSON file and reused by every later call.
        /// </summary>
        Script.Table kvXieYunLiu360 = null;

        /// <summary>
        /// Distance to ExpectPosition at the previous UpdateMoveTo call, or at the MoveToPoint
        /// call. It lets UpdateMoveTo see when the player starts moving away from the goal.
        /// </summary>
        int beforeDistance = 0;
        /// <summary>
        /// Arrival radius for click-to-move. MoveToPoint only starts a move when the goal is
        /// farther than this, and UpdateMoveTo only stops inside it.
        /// </summary>
        public int minDistance = 150;
        public int minNavDistance = 200;
        public int maxDistance = 384;
        public int turnAngle = 45;

        MissionMgr missionList;
        ItemMgr itemList;
        SkillMgr skillList;

        /// <summary>
        /// 最近搜到的敌人
        /// </summary>
        public List<Npc> searchTargetNpcList = new List<Npc>();
        /// <summary>
        /// Half-angle in degrees for UpdateLookAt. The head turns to the camera only when the
        /// camera is inside this cone, and the look direction is never allowed to lag its goal by
        /// more than this.
        /// </summary>
        float lookLimit = 30;
        /// <summary>
        /// Kept between UpdateLookAt calls: the current head yaw in degrees and the height of the
        /// look-at point. Each call moves them a little toward their goal.
        /// </summary>
        float currentLookAtDir;
        float currentLookAtHeight;

        UInt64[] searchObjects = new UInt64[256];
        const UInt32 MaxSearchObjectsCount = 256;

        /// <summary>
        /// Mouse movement seen on the latest UpdateTargetLock call.
        /// </summary>
        Mathematics.Vector2 m_v2LastMouseMove;
        /// <summary>
        /// Maps a Morpheme state name to a sound value. It is filled from the logic table's
        /// MoveSound entries and read by GetPlayerMoveSound.
        /// </summary>
        Dictionary<string, int> MoveSound = new Dictionary<string, int>();
        /// <summary>
        /// Elapsed-time stamp of the last mouse-driven target switch, used to allow at most one
        /// switch per 1000 ms.
        /// </summary>
        long m_lLockTime = 0;
        float m_fLastSpeed = 0;
        /// <summary>
        /// Last terrain state accepted by UpdateTerrainState. It starts as OnLand, so the first
        /// grass reading calls EnterGrass.
        /// </summary>
        TerrainState m_eCurTerrainState = TerrainState.OnLand;

        /// <summary>
        /// Created only for a player whose ID differs from playerID. While it is null,
        /// OnSyncRemoteInputState ignores sync events.
        /// </summary>
        public InputControl RemoteInputState = null;

        public string AI
        {
            get;
            private set;
        }

        public bool moveToEnable
        {
            get;
            private set;
        }

        public float Bank
        {
            set;
            get;
        }

        public float Backward
        {
            set;
            get;
        }

        public bool isBacking
        {
            set;
            get;
        }

        /// <summary>
        /// Read from the logic table on every access, not cached, so it follows later changes to
        /// the table. Without the table it logs an error and gives 0.
        /// </summary>
        public int AttackDistance
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("AttackDistance");
                }
                else
                {
                    Debug.Error("Get player AttackDistance is ERROR !");
                    return 0;
                }
            }
        }

        /// <summary>
        /// Pursuit range, read the same way as AttackDistance. It gives 0 when the logic table is
        /// missing.
        /// </summary>
        public int PursuedDistance
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("PursuedDistance");
                }
                else
                {
                    Debug.Error("Get player PursuedDistance is ERROR !");
                    return 0;
                }
            }
        }

        /// <summary>
        /// Gives 1000 when the logic table is missing, where the other range properties give 0.
        /// </summary>
        public int SearchDistance
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("SearchDistance");
                }
                else
                {
                    Debug.Error("Get player PursuedDistance is ERROR !");
                    return 1000;
                }
            }
        }

        /// <summary>
        /// Full cone width in degrees. The targeting code halves it to get the allowed deviation on
        /// each side of the search direction.
        /// </summary>
        public int DetectionDegree
        {
            get
            {
                if (kvLogic != null)
                {
                    return kvLogic.GetInteger("DetectionDegree");
                }
                else
                {
                    Debug.Error("Get player DetectionDegree is ERROR !");
                    return 0;
                }
            }
        }

        public InputControl.Direction QGSpinrtDirection
        {
            get;
            set;
        }

        /// <summary>
        /// Looks up targetID in the scene on every access. It is null when no object has that ID.
        /// </summary>
        public Object Target
        {
            get
            {
                return SceneMgr.GetInstance().GetObject(targetID);
            }
        }

        public Script.ObstCheckResult ObstacleCheckResult
        {
            set;
            get;
        }

        /// <summary>
        /// Plain accessor over m_fLastSpeed.
        /// </summary>
        public float LastSpeed
        {
            get
            {
                return m_fLastSpeed;
            }

            set
            {
                m_fLastSpeed = value;
            }
        }

        public bool EnableDoubleJump
        {
            set;
            get;
        }

        /// <summary>
        /// Only creates the empty mission, item and skill managers and resets flags. No table data
        /// is read until UpdatePlayerData.
        /// </summary>
        public Player()
        {
            //基础动作
            moveToEnable = false;

            //任务、物品、技能
            missionList = new MissionMgr();
            itemList = new ItemMgr();
            skillList = new SkillMgr();

            //一些特殊变量
            InitUGCVariable();
        }

        /// <summary>
        /// 初始化玩家数据
        /// </summary>
        /// <param name="uID">玩家ID</param>
        public void UpdatePlayerData(UInt64 uID = 1)
        {
            // All loading runs inside one try block. If any step throws, the error is logged and
            // every later step is skipped, including the event subscriptions and
            // LoadQingGongStates.
            try
            {
                //远程玩家的输入状态
                if (uID != playerID)
                {
                    // Only non-local IDs get a RemoteInputState. OnSyncRemoteInputState needs it
                    // before it forwards anything.
                    RemoteInputState = new InputControl();
                }
                
                // Fetches the player's key-value record by ID. If it is missing, only the event
                // subscriptions and LoadQingGongStates below still run.
                kvTable = GameWorld.Instance.GetGameObject(uID);
                if (kvTable != null)
                {
                    kvLogic = kvTable.GetTable("logic");
                    if (kvLogic != null)
                    {
                        // RingDistance entries are keyed "0", "1" and so on. Each entry adds one
                        // distance to ringDistance and appends one empty NPC list to ringNpcList.
                        Table ringDistTab = kvLogic.GetTable("RingDistance");
                        if (null != ringDistTab)
                        {
                            ringDistance = new List<int>();
                            for (int d = 0;  d < ringDistTab.GetCount(); d++ )
                            {
                                int tempDist = ringDistTab.GetInteger(d.ToString());
                                ringDistance.Add(tempDist);
                                ringNpcList.Add(new List<AroundNpc>());
                            }
                        }

                        #region 载入能量恢复数据 ******************************************

                        // Each BalanceIntervalHP entry, keyed from "0", is a sub-table. Its
                        // Interval float and value integer become one balanceRecover record, kept
                        // in table order.
                        Table BalanceIntervalHP = kvLogic.GetTable("BalanceIntervalHP");
                        if (null != BalanceIntervalHP)
                        {
                            balanceRecoverList = new List<Object.balanceRecover>();
                            for (int d = 0; d < BalanceIntervalHP.GetCount(); d++)
                            {
                                Table t = BalanceIntervalHP.GetTable("" + d);
                                Object.balanceRecover r = new Object.balanceRecover();
                                r.Hp = t.GetFloat("Interval");
                                r.balanceValue = t.GetInteger("value");
                                balanceRecoverList.Add(r);
                            }
                        }

                        #endregion ******************************************************************************      
                      
                        // Walks every key of the MoveSound table. Keys must not already be in the
                        // dictionary: Dictionary.Add throws on a repeat, and the catch below then
                        // abandons the rest of setup.
                        Table movesound = kvLogic.GetTable("MoveSound");
                        if (null != movesound)
                        {
                            for (Table.Iterator it = movesound.Begin(); it != null; it = movesound.Next(it))
                            {
                                MoveSound.Add(it.GetKey(), it.GetInteger());
                            }
                        }

                        // Skill IDs are read by integer index. Only positive IDs go to the skill
                        // manager; others are logged with their index and skipped.
                        Table skillTab = kvLogic.GetTable("SkillList");
                        if (null != skillTab)
                        {
                            for (int a = 0; a < skillTab.GetCount(); a++)
                            {
                                int tempID = skillTab.GetInteger(a);
                                if (tempID > 0)
                                {
                                    skillList.AddSkill(tempID);
                                }
                                else
                                {
                                    Debug.Output("Error Player Skill ID List : " + a.ToString());
                                }
                            }
                        }
                    }

                    // The presentation sub-tables (transform, caption, controller, starman, pick)
                    // all sit under "application".
                    kvApplication = kvTable.GetTable("application");
                    if (kvApplication != null)
                    {
                        kvTransForm = kvApplication.GetTable("transform");
                        kvCaption = kvApplication.GetTable("caption");
                        if (kvCaption != null)
                        {
                            // Sets a default name built from the ID, shown in green; for example,
                            // uID 3 gives "testNpc3". GetHurt is then called with zero.
                            SetName("testNpc" + uID.ToString()); //缺省备份名字
                            SetNameColor(0, 255, 0);
                            GetHurt(0);
                        }

                        // The per-frame handler is hooked only when the application table exists.
                        // Destroy checks the same condition before unhooking it.
                        GameWorldEvent.FrameActivateEvent += new GameWorldEvent.EventHandler(this.FrameActivate);

                        kvController = kvApplication.GetTable("controller");
                        kvStarMan = kvApplication.GetTable("starman");
                        kvPick = kvApplication.GetTable("pick");

                    }

                    Table ai = kvTable.GetTable("AI");
                    if (ai != null)
                    {
                        // The AI table is written back under the same key, and its "name" string
                        // becomes the AI property.
                        kvTable.Set("AI", ai);
                        AI = ai.GetString("name");
                    }

                    // Debug shapes are created once here and reused later: two lines for the
                    // search cone edges, one for the look-at ray, and below, 48 lines and 48
                    // points for target search.
                    debugLineA = GameWorld.Instance.CreateLine(Position + new Vector3(0, 100, 0), new Vector3(), new Vector4(0, 1, 0, 1));
                    debugLineB = GameWorld.Instance.CreateLine(Position + new Vector3(0, 100, 0), new Vector3(), new Vector4(0, 1, 0, 1));
                    debugLookAtLine = GameWorld.Instance.CreateLine(new Vector3(), new Vector3(), new Vector4(0, 1, 0, 1));

                    // The 48 lines give three rays each (left shoulder, right shoulder, pelvis) to
                    // the up to 16 NPCs that UpdateSearchTarget tests, at indices j*3 to j*3+2.
                    for (int i = 0; i < 48; i++)
                    {
                        targetListLine.Add(GameWorld.Instance.CreateLine(Position + new Vector3(0, 100, 0), new Vector3(), new Vector4(0, 1, 0, 1)));
                        targetListPoint.Add(GameWorld.Instance.CreatePoint(Position, 4, new Vector4(1, 0, 1, 0.5f)));
                    }

                    debugPointGrass = GameWorld.Instance.CreatePoint(Position, 4, new Vector4(1, 0, 1, 0.5f));
                }

                // These handlers are added even when the game object record was not found. Destroy
                // removes each of them.
                ScriptEvent.StoreQinggongTableEvent += new ScriptEvent.EventHandler(OnStoreQingGongTable);
                GameWorldEvent.RayHitFromScreenEvent += new GameWorldEvent.EventHandler(OnRayHitFromScreenEvent);
                GameWorldEvent.BlendShapeTest       += new GameWorldEvent.EventHandler(OnBlendShapeTest);
                GameWorldEvent.PlaySoundEvent       += new GameWorldEvent.EventHandler(OnPlaySound);
                GameWorldEvent.AnimStateChangedEvent += new GameWorldEvent.EventHandler(OnAnimStateChanged);
                GameWorldEvent.SkillTriggerEvent += new GameWorldEvent.EventHandler(OnSkillTrigger);

                GameWorldEvent.SyncRemoteInputStateEvent += new GameWorldEvent.EventHandler(OnSyncRemoteInputState);

                // 载入轻功状态
                LoadQingGongStates();
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }
        }

        /// <summary>
        /// Undoes UpdatePlayerData by removing its handlers and freeing each debug point and line
        /// handle. debugPointID is only created inside UpdateSearchTarget, so it can still be -1
        /// here.
        /// </summary>
        public void Destroy()
        {
            if (kvApplication != null) GameWorldEvent.FrameActivateEvent -= new GameWorldEvent.EventHandler(this.FrameActivate);

            GameWorld.Instance.DestroyPoint(debugPointID);
            GameWorld.Instance.DestroyLine(debugLineA);
            GameWorld.Instance.DestroyLine(debugLineB);
            GameWorld.Instance.DestroyLine(debugLookAtLine);
            foreach (int line in targetListLine) GameWorld.Instance.DestroyLine(line);
            foreach (int point in targetListPoint) GameWorld.Instance.DestroyPoint(point);
            GameWorld.Instance.DestroyPoint(debugPointGrass);
            ScriptEvent.StoreQinggongTableEvent -= new ScriptEvent.EventHandler(OnStoreQingGongTable);
            GameWorldEvent.RayHitFromScreenEvent -= new GameWorldEvent.EventHandler(OnRayHitFromScreenEvent);
            GameWorldEvent.BlendShapeTest -= new GameWorldEvent.EventHandler(OnBlendShapeTest);
            GameWorldEvent.PlaySoundEvent -= new GameWorldEvent.EventHandler(OnPlaySound);
            GameWorldEvent.AnimStateChangedEvent -= new GameWorldEvent.EventHandler(OnAnimStateChanged);
            GameWorldEvent.SkillTriggerEvent -= new GameWorldEvent.EventHandler(OnSkillTrigger);

            GameWorldEvent.SyncRemoteInputStateEvent -= new GameWorldEvent.EventHandler(OnSyncRemoteInputState);
    }

        /// <summary>
        /// Runs on every world frame. Exceptions are logged and the frame continues.
        /// </summary>
        public void FrameActivate(object sender, System.EventArgs args)
        {

            try
            {
                GameWorldEvent.FrameActivateArgs frameArgs = (GameWorldEvent.FrameActivateArgs)args;

                // cdTime gates a 32 ms tick, so communityCD drops by at most one per tick whatever
                // the frame rate. Example: with cdTime 0, a frame at 16 ms decrements and sets
                // cdTime to 48; a frame at 33 ms is skipped; a frame at 50 ms decrements again and
                // sets cdTime to 82.
                if (cdTime < frameArgs.TimeMilliseconds)
                {
                    cdTime = frameArgs.TimeMilliseconds + 32;
                    if (communityCD != 0) communityCD--;
                }

                // Ends any expired speed change first. Then the grass marker is placed 200 units
                // above the player while inGrass is set, and at a fixed point near the world
                // origin otherwise.
                UpdatePlaySpeed();
                if(inGrass)
                    GameWorld.Instance.UpdatePoint(debugPointGrass, Position+new Vector3(0, 200, 0));
                else
                    GameWorld.Instance.UpdatePoint(debugPointGrass, new Vector3(0, 200, 0));

            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }
        }

        /// <summary>
        /// Passes the new animation state to AnimChangeState. Any exception, including a wrong
        /// argument type, is swallowed without a log.
        /// </summary>
        private void OnAnimStateChanged(object sender, System.EventArgs args)
        {
            try
            {
                GameWorldEvent.AnimStateChangedArgs frameArgs = (GameWorldEvent.AnimStateChangedArgs)args;
                AnimChangeState(frameArgs.State);
            }
            catch (Exception )
            {
            }
        }

        /// <summary>
        /// Picks a target for the triggered skill. It uses the locked target if there is one;
        /// otherwise the best NPC within AttackDistance from the direction-free comparer (compare
        /// type 1); otherwise 0.
        /// </summary>
        private void OnSkillTrigger(object sender, System.EventArgs args)
        {
            try
            {
                UInt64 target_id = GetTargetID();
                if (target_id == 0)
                {
                    Npc r = GetExepectedNpc(AttackDistance, 1, DetectionDegree);
                    if (r != null)
                        target_id = r.ID;
                }

                SkillTrigger(sender, args, target_id);
            }
            catch (Exception )
            {
            }
        }

        /// <summary>
        /// Rebuilds searchTargetNpcList. It keeps NPCs within space of the player and within angle
        /// degrees of currentLookAtDir that also pass a line-of-sight test from the head bone, and
        /// moves the debug shapes to match.
        /// </summary>
        public void UpdateSearchTarget( int space, float angle)
        {
            searchTargetNpcList.Clear();
            Vector3 ePosition = GameWorld.Instance.GetBonePos(ID, "b_M_head_v1_JNT");
            if (debugPointID == -1) debugPointID = GameWorld.Instance.CreatePoint(Position, space, new Vector4(1, 0, 0, 0.1f));

            GameWorld.Instance.UpdatePoint(debugPointID, ePosition);

            // The cone-edge debug lines start at the head and point along Direction plus and minus
            // angle, each space units long.
            Vector2 pt1 = CustomFunction.Angel2Point(Direction + angle, space);
            Vector2 pt2 = CustomFunction.Angel2Point(Direction - angle, space);

            GameWorld.Instance.UpdateLine(debugLineA, ePosition, ePosition + new Vector3(pt1.X, 0, pt1.Y), new Vector4(0, 1, 0, 1));
            GameWorld.Instance.UpdateLine(debugLineB, ePosition, ePosition + new Vector3(pt2.X, 0, pt2.Y), new Vector4(0, 1, 0, 1));

            List<Npc> npcInSpace = new List<Npc>();
            List<Npc> npcList = NpcMgr.GetInstance().GetNpcAroundPosition(Position, space);

            // Distance is checked again in 2D with a strict bound, so an NPC exactly space away is
            // left out.
            for (int i = 0; i < npcList.Count; i++)
            {
                int distance = CustomFunction.GetPointDistance2D(Position, npcList[i].Position);
                if (distance < space && WithinSight(npcList[i].Position, angle, currentLookAtDir))
                {
                    npcInSpace.Add(npcList[i]);
                }
            }
            // At most 16 NPCs are ray-tested, taken in list order, because only 48 ray lines (3
            // per NPC) exist.
            int actTargetNum = 16;
            int m;//有效数量
            int j;

            if (npcInSpace.Count < actTargetNum) actTargetNum = npcInSpace.Count;
            for (m = 0, j = 0; j < actTargetNum; j++)
            {
                int checkNum = 0;

                Vector3 leftPos = GameWorld.Instance.GetBonePos(npcInSpace[j].ID, "b_L_shoulder_v1_JNT");
                Vector3 rightPos = GameWorld.Instance.GetBonePos(npcInSpace[j].ID, "b_R_shoulder_v1_JNT");
                Vector3 spinePos = GameWorld.Instance.GetBonePos(npcInSpace[j].ID, "b_M_pelvis_v1_JNT");

                Vector4 results;
                // Each ray that reaches its bone adds 2, so the threshold of 3 needs at least two
                // clear rays. Both shoulders clear with the pelvis blocked gives 4 and passes; a
                // single clear ray gives 2 and fails.
                if (RayTarget(targetListLine[j * 3], ePosition, leftPos, out results))
                {
                    checkNum += 2;
                }
                if (RayTarget(targetListLine[j * 3 + 1], ePosition, rightPos, out results))
                {
                    checkNum += 2;
                }
                if (RayTarget(targetListLine[j * 3 + 2], ePosition, spinePos, out results))
                {
                    checkNum += 2;
                }

                // m counts the accepted NPCs, so their markers fill targetListPoint from index 0
                // with no gaps. Each marker sits 20 units above that NPC's lookAtHeight.
                if (checkNum >= 3)
                {
                    GameWorld.Instance.UpdatePoint(targetListPoint[m], npcInSpace[j].Position + new Vector3(0, npcInSpace[j].lookAtHeight + 20, 0));
                    m++;
                    searchTargetNpcList.Add(npcInSpace[j]);
                }
            }
            // Ray lines of the untested slots, from j up to 16, are shrunk to a tiny segment at
            // the origin so rays from an earlier call do not stay on screen.
            for (; j < 16; j++)
            {
                GameWorld.Instance.UpdateLine(targetListLine[j * 3], new Vector3(0, 0, 0), new Vector3(1, 1, 1), new Vector4(1, 1, 1, 1));
                GameWorld.Instance.UpdateLine(targetListLine[j * 3 + 1], new Vector3(0, 0, 0), new Vector3(1, 1, 1), new Vector4(1, 1, 1, 1));
                GameWorld.Instance.UpdateLine(targetListLine[j * 3 + 2], new Vector3(0, 0, 0), new Vector3(1, 1, 1), new Vector4(1, 1, 1, 1));
            }
            // Markers past the accepted count are moved to the origin.
            for (; m < 16; m++)
            {
                GameWorld.Instance.UpdatePoint(targetListPoint[m], new Vector3(0, 0, 0));
            }
        }

        /// <summary>
        /// A screen-ray hit becomes the click-to-move goal. MoveToPoint ignores it outside god
        /// mode.
        /// </summary>
        public void OnRayHitFromScreenEvent(object sender, System.EventArgs args)
        {

            try
            {
                GameWorldEvent.RayHitFromScreenEventArgs e = (GameWorldEvent.RayHitFromScreenEventArgs)args;

                    MoveToPoint(new Vector3(e.x, e.y, e.z));
            }
            catch (System.Exception ex)
            {
                Debug.Output(ex.ToString());
            }
        }

        /// <summary>
        /// Attaches the blend shape file named in the event to this player's ID.
        /// </summary>
        public void OnBlendShapeTest(object sender, System.EventArgs args)
        {

            try
            {
                GameWorldEvent.BlendShapeArgs e = (GameWorldEvent.BlendShapeArgs)args;

                GameWorld.Instance.AttachBlendShape(ID, e.file);
            }
            catch (System.Exception ex)
            {
                Debug.Output(ex.ToString());
            }
        }

        /// <summary>
        /// Looks up the current Morpheme state in MoveSound and returns 0 for any state without an
        /// entry.
        /// </summary>
        public int GetPlayerMoveSound()
        {
            string STATE = this.MorphemeGetState();

            if (MoveSound.ContainsKey(STATE))
            {
                return MoveSound[STATE];
            }

            return 0;
        }

        public void OnPlaySound(object sender, System.EventArgs args)
        {
            try
            {
                GameWorldEvent.PlaySoundArgs e = (GameWorldEvent.PlaySoundArgs)args;


            }
            catch (System.Exception ex)
            {
                Debug.Output(ex.ToString());
            }
        }

        /// <summary>
        /// Runs click-to-move once per call, and only with a loaded record and god mode on. While
        /// no move is active, ExpectPosition follows the player.
        /// </summary>
        public void UpdateMoveTo()
        {
            if (kvTable == null) return;
            if (!Camera.Instance.IsGodMode) return;

            if (!moveToEnable)
            {
                ExpectPosition = Position;
            }
            else
            {
                int distance = GetPointDistance2D(ExpectPosition);
                // Stopping needs both conditions: being inside minDistance and the distance having
                // grown since the last call. So the player stops when it overshoots, not as soon
                // as it enters the radius. Example with minDistance 150: distances 160, 120, 130
                // stop at 130.
                if (distance < minDistance && distance > beforeDistance)
                {
                    StopMoveTo();
                }
                else
                {
                    beforeDistance = distance;

                    // Turns toward the goal. The shortest signed angle is sent as CutTurnHeading,
                    // Start is broadcast, and Direction changes by that angle cut to an int; for
                    // example, 12.7 turns by 12.
                    ExpectDirection = GetPointAngle(ExpectPosition);
                    float tagAngle = CustomFunction.MinimumDeltaDirection(Direction, ExpectDirection);

                    MorphemeSendParam("CutTurnHeading", tagAngle);
                    MorphemeBroadcastMessage("Start", BroadcastType.Normal);
                    Direction += (int)tagAngle;
                }
            }
        }

        /// <summary>
        /// Broadcasts Stop, moves the goal onto the player and clears the move flag. UpdateMoveTo
        /// also calls it on arrival.
        /// </summary>
        public void StopMoveTo()
        {
            MorphemeBroadcastMessage("Stop", BroadcastType.Normal);
            ExpectPosition = Position;
            moveToEnable = false;
        }

        /// <summary>
        /// Sets a new goal, and enables movement only when the goal is farther than minDistance.
        /// Returns true when no move is active afterwards: with no move running, a goal 100 away
        /// returns true and one 400 away returns false. Outside god mode it returns false and
        /// changes nothing.
        /// </summary>
        public bool MoveToPoint(Vector3 targetPos)
        {
            if (!Camera.Instance.IsGodMode) return false;

            ExpectPosition = targetPos;
            beforeDistance = GetPointDistance2D(targetPos);
            if (beforeDistance > minDistance)
            {
                moveToEnable = true;
            }

            return !moveToEnable;
        }

        /// <summary>
        /// Moves the head look-at point toward a goal on each call. The goal is a point 1000 units
        /// ahead along Direction at head height, or the camera when the camera lies within
        /// lookLimit of the current look direction.
        /// </summary>
        private void UpdateLookAt()
        {
            Vector3 ePosition = GameWorld.Instance.GetBonePos(ID, "b_M_head_v1_JNT");
            Vector2 pt = CustomFunction.Angel2Point(Direction, 1000);
            Vector3 dest = new Vector3(ePosition.X + pt.X, ePosition.Y, ePosition.Z + pt.Y);

            if (WithinSight(Camera.Instance.Position, lookLimit, currentLookAtDir))
            {
                dest = Camera.Instance.Position;
            }

            float angle = CustomFunction.GetPointAngle(ePosition, dest);
            float distance = CustomFunction.GetPointDistance2D(ePosition, dest);

            float delta = CustomFunction.MinimumDeltaDirection(currentLookAtDir, angle);

            // The step is a tenth of the angle gap, at least 1 degree. When the gap is larger than
            // lookLimit, the step becomes the excess instead, so the look never lags by more than
            // lookLimit. With lookLimit 30: a gap of 5 steps 1, a gap of 20 steps 2, a gap of 50
            // steps 20.
            float move = Math.Abs(delta) / 10;
            if (move < 1f) move = 1f;
            if (Math.Abs(delta) > lookLimit) move = Math.Abs(delta) - lookLimit;

            // A gap under 1 degree either way leaves the yaw as it is. Going up, the yaw wraps to
            // 0 at 360; going down, it wraps to 360 at 0.
            if (delta >= 1)
            {
                currentLookAtDir += move;
                if (currentLookAtDir >= 360) currentLookAtDir = 0;
            }
            else if (delta < 1 && delta > -1)
            {
            }
            else if (delta <= -1)
            {
                currentLookAtDir -= move;
                if (currentLookAtDir <= 0) currentLookAtDir = 360;
            }
            // Height moves one unit per call toward the goal height, and is set to the goal once
            // within one unit.
            if (currentLookAtHeight > dest.Y)
            {
                if(currentLookAtHeight-dest.Y > 1)
                    currentLookAtHeight--;
                else
                    currentLookAtHeight = dest.Y;
            }
            else
            {
                if (dest.Y - currentLookAtHeight > 1)
                    currentLookAtHeight ++;
                else
                    currentLookAtHeight = dest.Y;
            }

             // The final point keeps the goal's horizontal distance but uses the adjusted yaw and
             // height.
             pt = CustomFunction.Angel2Point(currentLookAtDir, distance);

            SetLookAtEnable(true);

            Vector3 d = new Vector3(ePosition.X + pt.X, currentLookAtHeight, ePosition.Z + pt.Y);
            
            GameWorld.Instance.UpdateLine(debugLookAtLine, ePosition, d, new Vector4(0, 1, 0, 1));

            SetLookAtPosition( d );
        }

        /// <summary>
        /// Sets every NPC's TargetID to 1, the player's ID. Names are coloured by force relation:
        /// red above Neutral, yellow at Neutral, green below. Ring spacing checks follow.
        /// </summary>
        public void TestFunction()
        {
            foreach (Npc npc in SceneMgr.GetInstance().GetAllNpc())
            {
                npc.TargetID = 1;
                ForceRelations relation = GetForceRelations(npc.ID);
                if (relation > ForceRelations.Neutral)
                {
                    npc.SetNameColor(255, 0, 0);
                }
                else if (relation == ForceRelations.Neutral)
                {
                    npc.SetNameColor(255, 255, 0);
                }
                else
                {
                    npc.SetNameColor(0, 255, 0);
                }
            }

            for (int i = 0; i < ringNpcList.Count - 1; i++)
            {
                CheckRingSpacing(ringNpcList[i]);
            }
        }

        #region MLB && KILL
        /// <summary>
        ///  搜索距离、索敌角度、宽松模式
        /// </summary>
        public Npc SearchTarget(int attackDist, int pursueDist, int detectionDegree, int nDir = 0)
        {
            // Ranks the fighting NPCs within pursueDist around a search direction and returns the
            // best one. Returns null when nothing ranks above the comparer's worst level, and also
            // on any exception.
            try
            {
                
                    Vector3 pos = Position;

                    float lockingDirection = 0;

                    // 把周边战斗状态的NPC都放到一个list
                    SearchNpcFightingFilter snFilter = new SearchNpcFightingFilter();
                    // If the fighting filter yields a null list, the search logs an error and
                    // fails.
                    List<Npc> npc_list = NpcMgr.GetInstance().GetNpcAroundPlayer(pursueDist, snFilter);
                    if (npc_list == null)
                    {
                        Debug.Error(string.Format("can't find npcs"));
                        return null;

                    }

                    // 初始化比较对象
                    TargetComparer target_comparer = null;

                    // With a side given (nDir -1 or 1), the search is centred on the angle to the
                    // current Target, and the key-direction comparer accepts only NPCs on that
                    // side. A null Target throws here, so the method returns null. With nDir 0,
                    // the search is centred on the camera yaw plus 180.
                    if (0 != nDir)
                    {
                        lockingDirection = GetPointAngle(Target.Position);

                        target_comparer = new TargetCompareWithKeyDirection();
                    }
                    else
                    {
                        lockingDirection = Camera.Instance.Yaw + 180;

                        target_comparer = new TargetCompareWithoutKeyDirection();
                    }

                    target_comparer.AttackDistance = attackDist;
                    target_comparer.PursueDistance = pursueDist;
                    // The comparer gets half the cone. For example, detectionDegree 120 allows 60
                    // degrees on each side.
                    target_comparer.ABSDetectionDegree = detectionDegree / 2.0f;
                    // The starting candidate has ID 0 and maximal distance and angle, so it sits
                    // at the comparer's worst level. Ties at that level return false, so an NPC
                    // outside every band can never replace it.
                    TargetCandidate targetCandidate = new TargetCandidate { ID = 0, DistanceToPlayer = int.MaxValue, DeltaAngleToSearchDir = int.MaxValue };

                    // 搜索最优对象
                    foreach (Npc npc in npc_list)
                    {
                        Vector3 vecTargetPos = npc.Position;
                        TargetCandidate aCandidate = new TargetCandidate { };
                        // The gap is signed; its absolute value is used for ranking. Compare
                        // returns true when the new candidate beats the best so far: the lower
                        // level wins, and equal levels go to the smaller distance.
                        float fDetectionDegree = CustomFunction.MinimumDeltaDirection(GetPointAngle(vecTargetPos), lockingDirection);

                        aCandidate.ID = npc.ID;
                        aCandidate.DistanceToPlayer = GetPointDistance2D(vecTargetPos);
                        aCandidate.DeltaAngleToSearchDir = Math.Abs(fDetectionDegree);
                        // Same side is decided by the sign of the gap: nDir -1 accepts a positive
                        // gap and nDir 1 a negative one. With nDir 0, no NPC is marked as on the
                        // same side.
                        aCandidate.SameDirection = false;

                        // 方向的理解只能是左右了
                        if ((-1 == nDir && fDetectionDegree > 0) || (1 == nDir && fDetectionDegree < 0))
                            aCandidate.SameDirection = true;

                        // 比较最优对象
                        if (target_comparer.Compare(ref aCandidate, ref targetCandidate))
                            targetCandidate = aCandidate;

                    }

                    // A non-zero ID means at least one NPC replaced the starting candidate.
                    if (targetCandidate.ID != 0) return SceneMgr.GetInstance().GetNpc(targetCandidate.ID);
                
                return null;
            }
            catch (Exception e)
            {
                Debug.Error(e.ToString());
                return null;
            }
        }

        /// <summary>
        ///  根据所需条件查找符合条件的目标NPC
        /// </summary>
        /// <param name="nCompareType">要使用的比较器类型</param>
        /// <param name="nRadius">查找范围</param>
        /// <param name="fSearchDegree">半侧角</param>
        /// <param name="fSearchDirection">查找的方向</param>
        /// <param name="bSameDir">是否只查找是相同方向的NPC</param>
        /// <returns>找到的符合条件的NPC对象</returns>
        public Npc GetExepectedNpc(int nRadius, int nCompareType, float fSearchDegree = 180, float fSearchDirection = -1, bool bSameDir = false)
        {
            // Works like SearchTarget, but the caller chooses the comparer and the search
            // direction, and each NPC must pass the comparer's Filter before it is compared. A
            // negative fSearchDirection means the camera yaw plus 180.
            try
            {
                ///
                /// 参数默认值
                /// 
                if (fSearchDirection < 0) fSearchDirection = Camera.Instance.Yaw + 180;

                /// 把周边战斗状态的NPC都放到一个list
                SearchNpcFightingFilter snFilter = new SearchNpcFightingFilter();
                // The NPC query uses nRadius. A null list returns null without a log.
                List<Npc> npc_list = NpcMgr.GetInstance().GetNpcAroundPlayer(nRadius, snFilter);
                if (npc_list == null)
                {
                    return null;
                }

                /// 初始化比较对象
                /// 使用多态性，比较对象可以不一样，只要继承TargetComparer
                TargetComparer[] target_comparers = { new TargetCompareForExecute(), new TargetCompareWithoutKeyDirection() };
                // nCompareType indexes the array: 0 is the execute comparer, 1 the direction-free
                // comparer. A value past the end logs and returns null; a negative value throws,
                // is caught, and also returns null.
                if (nCompareType >= target_comparers.Length)
                {
                    Debug.Error(string.Format("[Error]The CompareType is out of range."));
                    return null;
                }
                TargetComparer target_comparer = target_comparers[nCompareType];
                // The rank bands always use this player's own AttackDistance and PursuedDistance,
                // whatever nRadius is.
                target_comparer.AttackDistance = this.AttackDistance;
                target_comparer.PursueDistance = this.PursuedDistance;
                // fSearchDegree defaults to 180, so by default the cone spans 90 degrees on each
                // side.
                target_comparer.ABSDetectionDegree = fSearchDegree / 2.0f;
                TargetCandidate targetCandidate = new TargetCandidate { ID = 0, DistanceToPlayer = int.MaxValue, DeltaAngleToSearchDir = int.MaxValue };

                // 搜索最优对象
                foreach (Npc npc in npc_list)
                {
                    Vector3 vecTargetPos = npc.Position;
                    TargetCandidate aCandidate = new TargetCandidate { };
                    float fDetectionDegree = CustomFunction.MinimumDeltaDirection(GetPointAngle(vecTargetPos), fSearchDirection);

                    aCandidate.ID = npc.ID;
                    aCandidate.DistanceToPlayer = GetPointDistance2D(vecTargetPos);
                    aCandidate.DeltaAngleToSearchDir = Math.Abs(fDetectionDegree);
                    aCandidate.SameDirection = bSameDir;

                    // 比较最优对象
                    if (
                        target_comparer.Filter(npc) &&
                        target_comparer.Compare(ref aCandidate, ref targetCandidate)
                       )
                    {
                        targetCandidate = aCandidate;
                    }
                }

                if (targetCandidate.ID != 0)
                {
                    return SceneMgr.GetInstance().GetNpc(targetCandidate.ID);
                }

                return null;
            }
            catch (Exception e)
            {
                Script.Debug.Output(e.ToString());
                return null;
            }
        }
        #endregion
        #region 格挡时间判断
        /// <summary>
        /// Records the elapsed time when a Block input arrives. GetDefendTimeOut measures from this
        /// stamp.
        /// </summary>
        public void StartDefendState(GameEvent.ScriptEvent.CommitInputArgs param)
        {
            if ((int)param.InputState == (int)InputControl.InputState.Block)
            {
                DefendStartTime = GameWorldEvent.GetElapsedMilliseconds();
                Debug.Output(DefendStartTime.ToString());
            }
        }
        /// <summary>
        /// Returns true while fewer than Milliseconds have passed since the last block started.
        /// Example with start 1000 and window 200: at 1150 it is true, at 1200 false. A clock
        /// reading before the start gives false.
        /// </summary>
        public bool GetDefendTimeOut(int Milliseconds)
        {
            long offs = GameWorldEvent.GetElapsedMilliseconds();
            if (offs < DefendStartTime) // 时间暂停或者溢出
                return false;
            else if (offs - DefendStartTime < Milliseconds)
                return true;
            else
                return false;
        }
        #endregion

        #region 连连击
        /// <summary>
        /// Light and heavy attacks always set FightState. Weapon flips it. Other inputs leave it
        /// unchanged.
        /// </summary>
        public void SetFightState(GameEvent.ScriptEvent.CommitInputArgs param)
        {
            switch ((InputControl.InputState)param.InputState)
            {
                case InputControl.InputState.LightAttack:
                    FightState = true;
                    break;
                case InputControl.InputState.HeavyAttack:
                    FightState = true;
                    break;
                case InputControl.InputState.Weapon:
                    FightState = !FightState;
                    break;
            }
        }

        /// <summary>
        /// Advances skill cooldowns in the skill manager using the frame arguments.
        /// </summary>
        public void CheckSkillCD(GameEvent.GameWorldEvent.FrameActivateArgs param)
        {
            skillList.SkillCDMgr(param);
        }

        /// <summary>
        /// Returns the queued skill ID only while currentSkillTime is 0, otherwise -1. CastSkill
        /// sets the ID to -1, so right after a cast this gives -1 until SetNextSkill queues
        /// another.
        /// </summary>
        public int GetNextSkill(GameEvent.GameWorldEvent.FrameActivateArgs param)
        {
            if (skillList.currentSkillTime == 0)
            {
                return skillList.currentSkillID;
            }
            else
                return -1;
        }

        /// <summary>
        /// Queues the next skill for a light or heavy attack. It asks the skill manager first, and
        /// only if that queues nothing does it read a cell from the LightAttack or HeavyAttack
        /// table of the JSON skill tree.
        /// </summary>
        public void SetNextSkill(GameEvent.ScriptEvent.CommitInputArgs param)
        {
            try
            {

                if (kvXieYunLiu360 == null)
                {
                    // The path is relative to the process's current directory, and the file is
                    // read only once.
                    kvXieYunLiu360 = new Table(System.Environment.CurrentDirectory + "\\GameWorld\\GameObject\\skilltree\\xieyunliu_360.json");
                }

                if (skillList.SetNextSkill(param))
                    return;

                // 到这个表示不存在下一个技能追加～～

                Table kvt = null;
                switch ((InputControl.InputState)param.InputState)
                {
                    case InputControl.InputState.LightAttack:
                        kvt = kvXieYunLiu360.GetTable("LightAttack");
                        break;

                    case InputControl.InputState.HeavyAttack:
                        kvt = kvXieYunLiu360.GetTable("HeavyAttack");
                        break;

                    default:
                        return;
                }

                if (kvt == null)
                    return;

                // A found target decides both which cell is used and which key is read: AttackID
                // when within AttackDistance, PursuedID when farther.
                Npc target = this.SearchTarget(this.AttackDistance, this.PursuedDistance, this.DetectionDegree, 0);
                if (target != null)
                {
                    int distance = GetPointDistance(target.Position);

                    string targetName = "PursuedID";
                    if (distance <= this.AttackDistance)
                        targetName = "AttackID";

                    int angle = GetPointAngle(target.Position);

                    uint iCount = kvt.GetCount();
                    // The cells split 360 degrees evenly, and the angle to the target picks one.
                    // With 8 cells each spans 45 degrees, so angle 100 gives index 2; angle 360
                    // gives 8, which wraps to 0.
                    int iIndex = (int)(angle / ((float)360 / iCount));
                    if (iIndex >= iCount)
                        iIndex = 0;

                    Table kvCell = kvt.GetTable("" + iIndex);
                    if (kvCell != null)
                    {
                        int attckTempID = kvCell.GetInteger(targetName);
                        skillList.currentSkillID = attckTempID;
                        skillList.currentSkillTime = 0;
                    }
                }
                else
                {
                    // With no target found, the AttackID of cell "0" is queued.
                    if (kvt != null)
                    {
                        Table kvCell = kvt.GetTable("0");
                        if (kvCell != null)
                        {
                            int attckTempID = kvCell.GetInteger("AttackID");
                            skillList.currentSkillID = attckTempID;
                            skillList.currentSkillTime = 0;
                        }
                    }
                }


            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }
        }
        #endregion

        #region 攻击
        /// <summary>
        /// Casts a skill the player owns; returns false when the skill ID is unknown. Otherwise it
        /// turns the player, restarts the cooldown, requests the Attack state and updates the chain
        /// bookkeeping.
        /// </summary>
        public bool CastSkill(int skillID)
        {
            try
            {
                castSkill = skillList.GetSkill(skillID);

                if (castSkill == null)
                {
                    return false;
                }

                // IDs 0 and playerID mean no NPC target, so the player faces the input's expected
                // direction. A larger ID is looked up as an NPC; if that NPC is missing, Direction
                // stays unchanged.
                if (targetID > playerID)
                {
                    Npc targetNpc = SceneMgr.GetInstance().GetNpc(targetID);
                    if (targetNpc != null)
                    {
                        Direction = GetPointAngle(targetNpc.Position);
                    }
                }
                else
                {
                    Direction = (int)InputControl.Instance.ExpectDirection;
                }
                // The cooldown restarts at the full CD. The cast skill then becomes prevSkillID,
                // stamped with the current elapsed time, and the queue is cleared so GetNextSkill
                // returns -1.
                castSkill.currentCD = castSkill.CD;
                castSkill.IsAnimationPlaying = false;
                GameWorld.Instance.Output("-->CastSkill: " + skillID.ToString() +"    "+castSkill.StarManAnimation, 6);
                SendStateMachineRequest("Attack", StateMachineRequestValidTime.Normal, 0);

                skillList.prevSkillID = skillID;
                skillList.currentSkillID = -1;
                skillList.currentSkillTime = 0;
                skillList.prevSkillTime = GameWorldEvent.GetElapsedMilliseconds();

                return true;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Calls in this group go to the skill manager; any exception is logged and reported as a
        /// failure value, Unknown or false.
        /// </summary>
        public SkillAddReturn AddSkill(int skillID)
        {
            try
            {
                return skillList.AddSkill(skillID);
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return SkillAddReturn.Unknown;
            }
        }

        public bool CheckSkillCD(int skillID)
        {
            try
            {
                return skillList.CheckSkillCD(skillID);

            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return false;
            }
        }

        public bool SkillExist(int skillID)
        {
            try
            {
                return skillList.SkillExist(skillID);

            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Both costs must be strictly below the current HP and MP. A skill costing 50 HP is
        /// refused with exactly 50 HP left. An unknown skill is refused too.
        /// </summary>
        public bool CheckSkillCost(int skillID)
        {
            try
            {
                Skill skill = skillList.GetSkill(skillID);
                if (skill != null)
                {
                    if (skill.CostHP < this.HP && skill.CostMP < this.MP)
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
        /// Sets or clears the critical flag on the skill found by animation name. A draw from 0 to
        /// 9999 below CriticalStrike succeeds, so CriticalStrike is per ten thousand; 2500 gives a
        /// 25% chance.
        /// </summary>
        public void SkillCriticalStrike(string skillAnimation, int skillID)
        {
            try
            {
                Skill skill = skillList.GetSkill(skillAnimation);
                if (skill != null)
                {
                    Random rnd = new Random();
                    if (rnd.Next(0, 10000) < CriticalStrike)
                        skill.CriticalStrike = true;
                    else
                        skill.CriticalStrike = false;
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }
        }

        /// <summary>
        /// With no NPC target (ID 0 or playerID) the range check always passes. A missing NPC
        /// fails. Otherwise the 3D distance goes to the skill manager.
        /// </summary>
        public bool CheckSkillRadius(UInt64 targetID, int skillID)
        {
            try
            {
                if (targetID <= playerID)
                {
                    return true;
                }

                Npc targetNpc = SceneMgr.GetInstance().GetNpc(targetID);
                if (targetNpc != null)
                {
                    int distance = GetPointDistance(targetNpc.Position);
                    return skillList.CheckSkillRadius(skillID, distance);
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
        /// Returns true only when the target has NegativeShield and lacks PositiveShield. A target
        /// ID of 0 or playerID throws, and that exception, like any other here, gives true.
        /// </summary>
        public bool CheckTargetShield(UInt64 targetID)
        {
            try
            {
                if (targetID <= playerID)
                {
                    throw new Exception("Skill target type is ERROR !");
                }

                Npc targetNpc = SceneMgr.GetInstance().GetNpc(targetID);
                if (targetNpc != null)
                {
                    bool ret = false;
                    if (!targetNpc.PositiveShield && targetNpc.NegativeShield)
                        ret = true;

                    return ret;
                }

                return false;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return true;
            }
        }

        /// <summary>
        /// This getter and the two below return false or 0 when the skill is unknown or the lookup
        /// throws.
        /// </summary>
        public bool GetSkillAttributeTypeBoolValue(int skillID, SkillAttributeType type, string AttributeTypeName, int paramCount)
        {
            try
            {
                Skill skill = skillList.GetSkill(skillID);
                if (skill != null)
                {
                    return skill.GetAttributeTypeBoolValue(type, AttributeTypeName, paramCount);
                }

                return false;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return false;
            }
        }

        public int GetSkillAttributeTypeIntValue(int skillID, SkillAttributeType type, string AttributeTypeName, int paramCount)
        {
            try
            {
                Skill skill = skillList.GetSkill(skillID);
                if (skill != null)
                {
                    return skill.GetAttributeTypeIntValue(type, AttributeTypeName, paramCount);
                }

                return 0;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return 0;
            }
        }

        public float GetSkillAttributeTypeFloatValue(int skillID, SkillAttributeType type, string AttributeTypeName, int paramCount)
        {
            try
            {
                Skill skill = skillList.GetSkill(skillID);
                if (skill != null)
                {
                    return skill.GetAttributeTypeFloatValue(type, AttributeTypeName, paramCount);
                }

                return 0;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return 0;
            }
        }

        public Skill GetSkill(int nSkillID)
        {
            return skillList.GetSkill(nSkillID);
        }

        /// <summary>
        /// Reads the block type at nIndex from the attacking NPC's skill. Returns 0 when the
        /// attacker or its skill is missing.
        /// </summary>
        public int GetSkillBlockType(UInt64 uAttackerID, int nSkillID, int nIndex)
        {
            GameObject.Npc attacker = GameObject.SceneMgr.GetInstance().GetNpc(uAttackerID);
            if (attacker == null)
                return 0;

            Skill attackSkill = attacker.GetSkill(nSkillID);
            if (attackSkill == null)
                return 0;

            return attackSkill.GetBlockType(nIndex);
        }
        #endregion

        #region 任务

        /// <summary>
        ///  增加任务
        /// </summary>
        /// <param name="templateID">任务ID</param>
        /// <returns></returns>
        public MissionAddReturn AddMission(int templateID)
        {
            // Calls the mission manager; an exception is logged and reported as Unknown.
            try
            {
                return missionList.AddMission(templateID);

            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return MissionAddReturn.Unknown;
            }
        }

        /// <summary>
        /// Passes a mission progress event, with its target type and ID, to the mission manager.
        /// </summary>
        public void CheckMision(MissionTargetType type, int id)
        {
            missionList.CheckMission(type, id);
        }

        /// <summary>
        /// Exposes the mission manager's MissionIDList.
        /// </summary>
        public Dictionary<int, Mission> GetMissionTable()
        {
            return missionList.MissionIDList;
        }
        #endregion

        #region 物品

        /// <summary>
        ///  增加物品
        /// </summary>
        /// <param name="templateID">物品ID</param>
        /// <returns></returns>
        public ItemAddReturn AddItem(int templateID)
        {
            // Calls the item manager; an exception is logged and reported as Unknown.
            try
            {
                return itemList.AddItem(templateID);
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return ItemAddReturn.Unknown;
            }
        }
        #endregion

        #region 锁定时候的施放技能

        /// <summary>
        /// The Lock input works as a toggle: it releases the current lock if there is one, and
        /// otherwise searches and locks.
        /// </summary>
        public void OnLockNpc(GameEvent.ScriptEvent.CommitInputArgs param)
        {
            if ((int)param.InputState == (int)InputControl.InputState.Lock)
            {
                if (targetID != 0)
                {
                    UnLockNpc();
                }
                else
                    LockNpc();
            }
        }

        /// <summary>
        /// Searches with the player's own ranges on side nDir. Finding nothing, or finding the NPC
        /// already locked, changes nothing. Otherwise the old lock is released first, so the
        /// previous NPC's highlight and the camera lock are cleared before the new NPC is marked,
        /// the camera locks on it and isLocked is set to 1.
        /// </summary>
        public void LockNpc(int nDir = 0)
        {
            Npc tgtNpc = SearchTarget(AttackDistance, PursuedDistance, DetectionDegree, nDir);
            if (tgtNpc != null)
            {
                if (tgtNpc.ID == targetID) return;

                UnLockNpc();

                /// 上次锁定目标
                lastTargetID = targetID;
                /// 本次锁定目标
                targetID = tgtNpc.ID;

                tgtNpc.SetBeTarget(true);      ///< 设置选中目标
                GameWorld.Instance.CameraSetLock(tgtNpc.ID);

                MorphemeSendParam("isLocked", 1);
            }
        }
        
        /// <summary>
        /// Does nothing when nothing is locked. Otherwise it clears targetID, unmarks the NPC if it
        /// still exists, frees the camera and sets isLocked to 0.
        /// </summary>
        public void UnLockNpc()
        {
            if (targetID != 0)
            {
                Npc npc = SceneMgr.GetInstance().GetNpc(targetID);
                lastTargetID = targetID;
                targetID = 0;
                if (npc != null)
                    npc.SetBeTarget(false);         ///< 设置选中目标
                GameWorld.Instance.CameraSetLock(0);


                MorphemeSendParam("isLocked", 0);
            }
        }

        /// <summary>
        /// While a target is locked, horizontal mouse movement switches target toward that side, at
        /// most once per 1000 ms. Positive X passes 1 to LockNpc, negative X passes -1.
        /// </summary>
        public void UpdateTargetLock()
        {
            if (targetID != 0)
            {
                if (Camera.Instance.MouseMove.X != 0)
                {
                    int dir = -1;
                    if (Camera.Instance.MouseMove.X > 0)
                    {
                        dir = 1;
                    }
                    long lTime = GameEvent.GameWorldEvent.GetElapsedMilliseconds();
                    if ((lTime - m_lLockTime) > 1000)
                    {
                        LockNpc(dir);
                        m_lLockTime = lTime;
                    }
                }
            }
            m_v2LastMouseMove = Camera.Instance.MouseMove;
        }

        /// <summary>
        /// Locked exactly when targetID is non-zero.
        /// </summary>
        public override bool HasLockTarget()
        {
            return targetID != 0;
        }


        /// <summary>
        /// Copies the Block button state into the BlockButtonDown parameter as 1 or 0, and logs it.
        /// </summary>
        public void OnInputDefend(GameEvent.ScriptEvent.CommitInputArgs param)
        {
            if ((int)param.InputState == (int)InputControl.InputState.Block)
            {
                int down = param.IsDown ? 1 : 0;
                MorphemeSendParam("BlockButtonDown", down);

                GameWorld.Instance.Output("[Skill]OnInputDefend =====" + down.ToString(), 6);
            }
        }



        /// <summary>
        /// Only LightAttack acts here: it calls TestGetPoolSkill on Target when Target is an Npc.
        /// </summary>
        public void InputTest(GameEvent.ScriptEvent.CommitInputArgs param)
        {
            switch ((InputControl.InputState)param.InputState)
            {
                    
                case InputControl.InputState.LightAttack:

                    if (Target != null)
                    {
                        Npc tarNpc = Target as Npc;
                        if (tarNpc != null)
                        {
                            tarNpc.TestGetPoolSkill();
                        }
                    }

                    break;

                case InputControl.InputState.HeavyAttack:
                    break;

                case InputControl.InputState.Weapon:
                    break;

                case InputControl.InputState.Accelerate:
                    break;

                case InputControl.InputState.Execute:
                    break;
                case InputControl.InputState.Lock:
                    break;
            }
        }

        #endregion

        #region UGC New Interface
        /// <summary>
        /// Values match the integers from QueryTerrainSituation. OnNum is the count of valid states
        /// and their upper bound.
        /// </summary>
        enum TerrainState
        {
            OnLand,
            OnGrass,
            OnNum,
        };


        /// <summary>
        /// Queries the terrain 100 units above the player. It ignores an unchanged reading and any
        /// value of OnNum or more, and calls EnterGrass or LeaveGrass only when the state changes.
        /// </summary>
        private void UpdateTerrainState()
        {
            Vector3 pos = Position;
            int nTerrainState = GameWorld.Instance.QueryTerrainSituation(pos.X, pos.Y +100, pos.Z);
            if (nTerrainState == (int)m_eCurTerrainState)
                return;
            if (nTerrainState >= (int)TerrainState.OnNum)
                return;
            m_eCurTerrainState = (TerrainState)nTerrainState;
            if (m_eCurTerrainState == TerrainState.OnGrass)
                EnterGrass();
            else if (m_eCurTerrainState == TerrainState.OnLand)
                LeaveGrass();
            
        }

        /// <summary>
        /// Handles of this player's debug shapes; -1 means not yet created.
        /// </summary>
        int debugPointID = -1;
        int debugLineA = -1;
        int debugLineB = -1;
        int debugLookAtLine = -1;
        List<int> targetListLine = new List<int>();
        List<int> targetListPoint = new List<int>();

        /// <summary>
        /// Set by EnterGrass and LeaveGrass, and read by FrameActivate to place the grass marker.
        /// </summary>
        bool inGrass = false;
        int  debugPointGrass = -1;
        private void EnterGrass()
        {
            GameWorld.Instance.Output("enter grass!!!!", 0x8);
            inGrass = true;
        }

        private void LeaveGrass()
        {
            GameWorld.Instance.Output("leave grass!!!!", 0x8);
            inGrass = false;
        }

        /// <summary>
        /// Spawns NPC template 174 at 100 units offset in X and Y from the player, and returns true
        /// whatever the result.
        /// </summary>
        public bool CreatePhysxObj()
        {
            Vector3 pos = new Vector3(Position.X + 100, Position.Y + 100, Position.Z);

            Npc npc = NpcMgr.GetInstance().CreateNpc(174, pos, 100, "");

            return true;
        }

        /// <summary>
        /// Called from the constructor to reset the backing flag.
        /// </summary>
        private void InitUGCVariable()
        {
            isBacking = false;
        }
        #endregion



        #region
        /// <summary>
        /// This handler receives sync events for every player, so it acts only when OwnerID matches
        /// this player and a RemoteInputState exists. The name, state index and down flag are
        /// copied into an InputStateArgs and replayed through that input state.
        /// </summary>
        public void OnSyncRemoteInputState(object sender, System.EventArgs args)
        {
            GameWorldEvent.SyncRemoteInputStateArgs frameArgs = (GameWorldEvent.SyncRemoteInputStateArgs)args;

            if (frameArgs.OwnerID != ID)
                return;

            if (RemoteInputState == null)
                return;

            GameWorldEvent.InputStateArgs inputargs = new GameWorldEvent.InputStateArgs();
            inputargs.Name = frameArgs.Name;
            inputargs.StateIndex = frameArgs.StateIndex;
            inputargs.Down = frameArgs.Down;

            RemoteInputState.OnInputState(sender, inputargs);
        }
        #endregion

        #region 轻功界面

        /// <summary>
        /// Stores whatever index it is given, with no range check.
        /// </summary>
        public int CurQingGongStateIndex
        {
            set { curQingGongStateIndex = value; }
            get { return curQingGongStateIndex; }
        }

        int curQingGongStateIndex = 0;
        const int DefaultQingGongStateCount = 8;

        /// <summary>
        /// Returns the stored state at index, or ActiveState.END when the list is null or the index
        /// is past its end.
        /// </summary>
        public int GetQingGongState(int index)
        {
            if (null == listQinggongStates) return (int)ActiveState.END;

            if (index >= listQinggongStates.Count)
                return (int)ActiveState.END;

            return listQinggongStates[index];
        }

        List<int> listQinggongStates = new List<int>();

        /// <summary>
        /// 更新轻功状态
        /// </summary>
        /// <returns></returns>
        private bool LoadQingGongStates()
        {
            // Entries in the saved table are keyed "1" up to the count and stored in order, so key
            // "1" becomes index 0. Returns false and keeps the old list when the table is absent.
            // On an exception it loads the default states 1 to 8 and also returns false.
            try
            {
                Table tb = GameWorld.Instance.GetGameSavedData().GetTable("QinggongStateTable");
                if (null == tb) return false;

                listQinggongStates.Clear();
                uint iNum = tb.GetCount();
                for (uint i = 1; i <= iNum; i++)
                {
                    listQinggongStates.Add(tb.GetInteger(i.ToString()));
                }
                return true;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                listQinggongStates.Clear();
                for (int i = 0; i < DefaultQingGongStateCount; i++) listQinggongStates.Add(i + 1);
            }
            return false;
        }

        /// <summary>
        /// //存储后刷新缓存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnStoreQingGongTable(object sender, System.EventArgs args)
        {
            // Reloads after the table is saved so the cached list matches the saved data.
            LoadQingGongStates();
        }

        #endregion

        #region 更新玩家状态
        /// <summary>
        /// Once the elapsed time reaches enter time plus duration and the rate is not 1, the rate
        /// goes back to 1 and both fields are cleared. Example: a change entered at 5000 for 2000
        /// ms resets at 7000. Always returns true.
        /// </summary>
        public bool UpdatePlaySpeed()
        {
            if ((PlaySpeedRateDuration + PlaySpeedRateEnterTime) <= GameEvent.GameWorldEvent.GetElapsedMilliseconds() && PlaySpeedRate != 1.0f)
            {
                this.PlaySpeedRateDuration = 0;
                this.PlaySpeedRateEnterTime = 0;
                this.PlaySpeedRate = 1.0f;
            }
            return true;
        }

        #endregion

        #region 拾取
        /// <summary>
        /// Sets PickID to the first NPC in the list NpcMgr returns for a 1000 radius. Logs an error
        /// and returns false when the list is null or empty.
        /// </summary>
        public bool Pick()
        {
            List<Npc> npcList = NpcMgr.GetInstance().GetNpcAroundPlayer(1000);
            if (null == npcList || npcList.Count == 0)
            {
                Debug.Error(string.Format("can't find pick npcs"));
                return false;
            }
            Npc tgtNpc = npcList[0];
            PickID = tgtNpc.ID;

            return true;
        }


        /// <summary>
        /// Clears the picked NPC; always returns true.
        /// </summary>
        public bool Drop()
        {
            PickID = 0;
            return true;
        }
        #endregion

        #region 目标比较
        /// <summary>
        /// One ranked NPC: its ID (0 means none), its 2D distance, its absolute angle from the
        /// search direction, and whether it is on the requested side.
        /// </summary>
        private struct TargetCandidate
        {
            public UInt64 ID
            {
                get;
                set;
            }

            public float DistanceToPlayer
            {
                get;
                set;
            }

            public float DeltaAngleToSearchDir
            {
                get;
                set;
            }

            public bool SameDirection
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Filter decides whether an NPC may be compared at all, and Compare returns true when x
        /// should replace y. Each subclass gives a candidate a level where lower is better: a band
        /// base of 100, 200 and so on, plus the angle in 15-degree buckets.
        /// </summary>
        private abstract class TargetComparer
        {
            public abstract bool Filter(Npc npc);

            public abstract bool Compare(ref TargetCandidate x, ref TargetCandidate y);

            public float ABSDetectionDegree
            {
                get;
                set;
            }

            public int AttackDistance
            {
                get;
                set;
            }

            public int PursueDistance
            {
                get;
                set;
            }
        }

        private class TargetCompareWithKeyDirection : TargetComparer
        {
            public override bool Filter(Npc npc)
            {
                return true;
            }

            /// <summary>
            /// The worst level, 300, never wins even a tie. So a candidate has to beat the starting
            /// candidate's band to be chosen.
            /// </summary>
            public override bool Compare(ref TargetCandidate x, ref TargetCandidate y)
            {
                int levelX = GetLevel(ref x);
                int levelY = GetLevel(ref y);
                if (levelX == levelY)
                {
                    if (levelX == 300)
                        return false;
                    return x.DistanceToPlayer < y.DistanceToPlayer;
                }
                return levelX < levelY;
            }

            /// <summary>
            /// Only NPCs on the same side and inside the cone can rank: 100 plus bucket within
            /// AttackDistance, 200 plus bucket within PursueDistance. Example: 200 away with attack
            /// range 250, 40 degrees off in a 60-degree half-cone, gives 102.
            /// </summary>
            private int GetLevel(ref TargetCandidate candidate)
            {
                int angleLevel = (int)candidate.DeltaAngleToSearchDir / 15;
                if (candidate.DistanceToPlayer <= AttackDistance && candidate.DeltaAngleToSearchDir <= ABSDetectionDegree && candidate.SameDirection)
                    return 100 + angleLevel;
                else if (candidate.DistanceToPlayer <= PursueDistance && candidate.DeltaAngleToSearchDir <= ABSDetectionDegree && candidate.SameDirection)
                    return 200 + angleLevel;
                else
                    return 300;
            }
        }

        private class TargetCompareWithoutKeyDirection : TargetComparer
        {
            public override bool Filter(Npc npc)
            {
                return true;
            }

            /// <summary>
            /// The worst level, 500, never wins even a tie. Equal better levels go to the nearer
            /// NPC.
            /// </summary>
            public override bool Compare(ref TargetCandidate x, ref TargetCandidate y)
            {
                int levelX = GetLevel(ref x);
                int levelY = GetLevel(ref y);
                if (levelX == levelY)
                {
                    if (levelX == 500)
                        return false;
                    return x.DistanceToPlayer < y.DistanceToPlayer;
                }
                return levelX < levelY;
            }

            /// <summary>
            /// Five bands, best first: attack range inside the cone, attack range outside it,
            /// pursue range inside, pursue range outside, and 500 beyond pursue range. Example: 100
            /// away and 70 degrees off, with a 60-degree half-cone and attack range 250, gives 204,
            /// so any in-cone NPC in attack range beats it.
            /// </summary>
            private int GetLevel(ref TargetCandidate candidate)
            {
                int angleLevel = (int)candidate.DeltaAngleToSearchDir / 15;
                if (candidate.DistanceToPlayer <= AttackDistance && candidate.DeltaAngleToSearchDir <= ABSDetectionDegree)
                    return 100 + angleLevel;
                else if (candidate.DistanceToPlayer <= AttackDistance)
                    return 200 + angleLevel;
                else if (candidate.DistanceToPlayer <= PursueDistance && candidate.DeltaAngleToSearchDir <= ABSDetectionDegree)
                    return 300 + angleLevel;
                else if (candidate.DistanceToPlayer <= PursueDistance)
                    return 400 + angleLevel;
                else
                    return 500;
            }
        }

        /// <summary>
        /// Only NPCs for which IsBeUnloading returns true are eligible.
        /// </summary>
        private class TargetCompareForExecute : TargetComparer
        {
            public override bool Filter(Npc npc)
            {
                return npc.IsBeUnloading();
            }

            public override bool Compare(ref TargetCandidate x, ref TargetCandidate y)
            {
                int levelX = GetLevel(ref x);
                int levelY = GetLevel(ref y);
                if (levelX == levelY)
                {
                    if (levelX == 200)
                        return false;
                    return x.DistanceToPlayer < y.DistanceToPlayer;
                }
                return levelX < levelY;
            }

            /// <summary>
            /// The level ignores distance: 100 plus bucket inside the cone, and 200 outside it,
            /// which never wins. Equal levels go to the nearer NPC.
            /// </summary>
            private int GetLevel(ref TargetCandidate candidate)
            {
                int angleLevel = (int)candidate.DeltaAngleToSearchDir / 15;
                if (candidate.DeltaAngleToSearchDir <= ABSDetectionDegree)
                    return 100 + angleLevel;
                else
                    return 200;
            }
        }
        #endregion

    }
}
