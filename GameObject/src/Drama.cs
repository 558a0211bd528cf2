/*
 * Runs one scripted NPC scene. CheckReady gates a start on cooldown, on running scenes listed as
 * conflicting, and on every role slot holding an NPC within range; it may stop other running
 * scenes whose actors it takes over. It then switches action on, which marks the actors and
 * rewinds the step index. Play is called repeatedly: it counts down cooldown, or, once the wait
 * after the previous step has passed and the awaited actors are idle, sends the next TimeLine's
 * actions to the NPCs. After the last step, once every actor is idle, action goes false, which
 * releases the actors and restarts the cooldown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Mathematics;

using GameEvent;

using Script;
using ScriptCommon;

namespace GameObject
{
    public class Drama
    {
        private string path; //资源路径
        /// <summary>
        /// Centre for the player-distance checks in Play: playerSpace gates MoveToPlayer, while
        /// space gates LookAtPlayer and TurnToPlayer.
        /// </summary>
        private Vector3 pos; //设置坐标

        private int templateID; //模板ID

        //判断
        private int space; //距离范围
        /// <summary>
        /// Only read by MoveToPlayer in Play, compared against the 2D distance from pos to the
        /// player.
        /// </summary>
        private int playerSpace; //针对玩家的距离范围
        /// <summary>
        /// In CheckReady, an actor held by a running drama whose priority is lower than this value
        /// may be taken over.
        /// </summary>
        private int priority; //优先级
        /// <summary>
        /// Holds template IDs, not drama IDs; any drama passed to CheckReady with one of these
        /// templateIDs and action true blocks the start.
        /// </summary>
        private List<int> conflictList; //互斥表
        /// <summary>
        /// Copied into currentCD when action turns false, and counted down in milliseconds from
        /// GetElapsedMilliseconds.
        /// </summary>
        private int cd; //CD时间

        /// <summary>
        /// While above zero, Play only counts it down and CheckReady refuses to start; it can end
        /// below zero, since it is reduced by whole elapsed spans.
        /// </summary>
        private long currentCD = 0; //CD累计时间 - 累计完成减小至0
        /// <summary>
        /// Timestamp of the last cooldown step, so each Play subtracts only the time since the
        /// previous call.
        /// </summary>
        private long tempCD; //CDTemp状态更新时间

        //本次剧情ID
        public int ID
        {
            get;
            private set;
        }

        //是否被玩家触发
        public bool playerDrama
        {
            // When true, CheckReady takes over actors from any running drama, whatever that
            // drama's priority.
            get;
            private set;
        }

        //需要角色表
        public Dictionary<int, DramaActorNpcNeed> jobNeeds
        {
            // Keyed by role index, the same index used by SetActorNpcNeed, TimeLine.wait and
            // DramaAction.playerID; each value's npc slot is filled and cleared by this class.
            get;
            private set;
        }

        //角色站位点
        public Dictionary<int, AnchorPoint> pointList
        {
            get;
            private set;
        }

        //执行队列
        public List<TimeLine> timeLineList
        {
            // Steps run in list order; currentIndex points at the next one, and each step's time
            // is the wait before the step after it.
            get;
            private set;
        }

        //剧情动作开启切换状态
        private bool _action = false;
        /// <summary>
        /// The setter acts only on a real change, so setting true while already running does not
        /// rewind, and stopping twice does not restart the cooldown twice.
        /// </summary>
        public bool action
        {
            get
            {
                return _action;
            }
            private set
            {
                if (_action != value)
                {
                    _action = value;
                    if (_action)
                    {
                        // Rewinds to step 0 before the actors are marked; dramaID lets another
                        // drama's CheckReady find this one through DramaMgr when it wants the same
                        // NPC.
                        this.Reset();
                        foreach (KeyValuePair<int, DramaActorNpcNeed> kvp in this.jobNeeds)
                        {
                            if (kvp.Value.npc != null)
                            {
                                kvp.Value.npc.bAppearIn = true;
                                kvp.Value.npc.dramaID = this.ID;
                                kvp.Value.npc.LookAtDisable();
                            }
                        }
                        this.beforeTime = GameWorldEvent.GetElapsedMilliseconds();
                        // With nextTime 0, the target time equals beforeTime, and since Play needs
                        // the clock strictly past it, step 0 runs on the first Play at least a
                        // millisecond later.
                        this.nextTime = 0;
                        GameWorld.Instance.Output("Drama Start : " + templateID.ToString(), 3);
                    }
                    else
                    {
                        // Stopping starts a full cooldown from now and empties every slot after
                        // clearing the NPC's queued actions, so a later start has to find actors
                        // again.
                        this.currentCD = cd; //重置CD
                        this.tempCD = GameWorldEvent.GetElapsedMilliseconds();
                        foreach (KeyValuePair<int, DramaActorNpcNeed> kvp in this.jobNeeds)
                        {
                            if (kvp.Value.npc != null)
                            {
                                kvp.Value.npc.ClearAction();
                                kvp.Value.npc.bAppearIn = false;
                                kvp.Value.npc = null;
                            }
                        }
                        GameWorld.Instance.Output("Drama End : " + templateID.ToString(), 3);
                    }
                }
            }
        }

        //运算控制参数
        public int currentIndex = -1;
        /// <summary>
        /// beforeTime is when the last step was sent and nextTime is the wait in milliseconds after
        /// it; Play fires when the clock passes their sum.
        /// </summary>
        public long beforeTime = -1;
        public int nextTime = 0;
        /// <summary>
        /// Last whole-second remaining-time value written to the log, used only to limit Play's log
        /// output to about once per second.
        /// </summary>
        private long tempTime = 0;

        /// <summary>
        /// The lists and dictionaries are stored as given, so the caller and this drama share them;
        /// currentCD starts at 0, so a new drama has no cooldown.
        /// </summary>
        public Drama(int _id, string _path, Vector3 _pos, int _templateID, int _space, int _playerSpace, List<int> _conflictList, Dictionary<int, DramaActorNpcNeed> _jobNeeds, Dictionary<int, AnchorPoint> _pointList, List<TimeLine> _timeLineList, int _cd, int _priority, bool _playerDrama)
        {
            this.ID = _id;
            this.path = _path;
            this.pos = _pos;
            this.templateID = _templateID;
            
            //判断
            this.space = _space;
            this.playerSpace = _playerSpace;
            this.conflictList = _conflictList;
            this.jobNeeds = _jobNeeds;

            this.pointList = _pointList;
            this.timeLineList = _timeLineList;

            this.cd = _cd;
            this.priority = _priority;
            this.playerDrama = _playerDrama;
        }

        //设置角色
        public bool SetActorNpcNeed(int index, Npc npc)
        {
            // An empty slot takes any NPC; a filled slot is swapped only when its occupant is in a
            // scene and the newcomer is not. Every other case, including an unknown index, returns
            // false.
            if (this.jobNeeds.ContainsKey(index))
            {
                if (this.jobNeeds[index].npc == null)
                {
                    this.jobNeeds[index].npc = npc;
                    return true;
                }
                else if (!npc.bAppearIn && this.jobNeeds[index].npc.bAppearIn)
                {
                    this.jobNeeds[index].npc = npc;
                    return true;
                }
            }

            return false;
        }

        //设置终止
        public void Stop()
        {
            // Goes through the action setter, so a running drama releases its actors and enters
            // cooldown; a drama that is not running is left unchanged.
            this.action = false;
        }

        //演出
        public void Play()
        {
            // Every exception is logged and swallowed; fields already changed in this tick stay
            // changed and the next Play carries on from there.
            try
            {
                // During cooldown the tick does nothing else. Example: currentCD 500, tempCD 1000,
                // clock 1250 gives currentCD 250 and tempCD 1250.
                if (this.currentCD > 0) //CD中
                {
                    long currentTime = GameWorldEvent.GetElapsedMilliseconds();
                    if (currentTime >= this.tempCD)
                    {
                        this.currentCD -= (currentTime - this.tempCD);
                    }
                    else
                    {
                        // A clock reading below tempCD is treated as having wrapped past
                        // long.MaxValue, and the distance covered is taken as (MaxValue - tempCD)
                        // + current.
                        this.currentCD -= (long.MaxValue - this.tempCD + currentTime); //救时间轴问题
                    }
                    this.tempCD = currentTime;
                }
                else
                {
                    if (this.action) //演出开启
                    {
                        long currentTime = GameWorldEvent.GetElapsedMilliseconds();
                        bool bPlay = false;

                        //计算是否演出
                        long targetTime = 0;
                        // Adds nextTime to beforeTime without signed overflow. Example: beforeTime
                        // = MaxValue - 10 and nextTime 30 wrap to a targetTime of 20.
                        if (long.MaxValue - this.beforeTime < this.nextTime)
                        {
                            targetTime = this.nextTime - (long.MaxValue - this.beforeTime);
                        }
                        else
                        {
                            targetTime = this.beforeTime + this.nextTime;
                        }
                        // Fires only when the clock is strictly after the target and the gap is
                        // below the fixed bound; a gap at or above the bound counts as not
                        // reached.
                        if (currentTime > targetTime && currentTime - targetTime < 3074457345618258602) bPlay = true;

                        long elapsedTime = 0;
                        // Despite its name, this holds the remaining wait and is used only for the
                        // log. Example: beforeTime 10000, nextTime 5000, clock 12300 gives 2700.
                        if (currentTime > this.beforeTime && currentTime - this.beforeTime < 3074457345618258602)
                        {
                            elapsedTime = this.nextTime - (currentTime - this.beforeTime); //计算剩下时间
                        }
                        else
                        {
                            elapsedTime = long.MaxValue - this.beforeTime + currentTime; //救时间轴问题
                        }
                        // Splits off the sub-second part: 2700 becomes 2000 plus 700. C# % keeps
                        // the sign, so a negative remainder (wait already over) rounds toward
                        // zero.
                        long displayTime = elapsedTime % (long)1000;
                        elapsedTime -= displayTime;

                        // Logs when the rounded value rises or drops by at least a full second
                        // since the last log, which gives one line per second of countdown.
                        if (this.tempTime < elapsedTime || this.tempTime - elapsedTime >= 1000) //数值有变动或者第一次计算显示时间
                        {
                            GameWorld.Instance.Output("Drama index : " + this.templateID.ToString() + " - Play Time : " + (elapsedTime + displayTime).ToString() + " - next : " + this.nextTime.ToString() + "[" + currentTime.ToString() + "-" + this.beforeTime.ToString() + "] - Index : " + this.currentIndex.ToString() + " - " + (bPlay ? "Action" : "Wait"), 3);
                            this.tempTime = elapsedTime;
                        }

                        if (bPlay)
                        {
                            // End phase, which is reached only after the last step's own wait has
                            // passed. Idle actors are released one by one; the drama stops only
                            // when no slot still holds an NPC.
                            if (this.currentIndex >= this.timeLineList.Count)
                            {
                                bool bEnd = true;

                                //剧情结束
                                foreach (KeyValuePair<int, DramaActorNpcNeed> kvp in this.jobNeeds)
                                {
                                    if (kvp.Value.npc != null && kvp.Value.npc.NoDrama())
                                    {
                                        kvp.Value.npc.bAppearIn = false;
                                        kvp.Value.npc = null;
                                    }
                                    else if (kvp.Value.npc != null)
                                    {
                                        bEnd = false;
                                    }
                                }

                                // The action setter then starts the cooldown; the actors that were
                                // busy have already been waited for on earlier ticks.
                                if (bEnd) this.action = false;
                            }
                            else
                            {
                                TimeLine timeLine = this.timeLineList[this.currentIndex];
                                // Role indexes that must be idle before this step runs; if any is
                                // busy, Play returns without advancing, so the same step is
                                // retried on the next tick.
                                List<int> waitList = timeLine.wait;

                                for (int i = 0; i < waitList.Count; i++)
                                {
                                    int index = waitList[i];
                                    // Indexes that are not role keys are ignored; a listed role
                                    // must have an NPC in its slot for NoDrama to be called.
                                    if (this.jobNeeds.ContainsKey(index))
                                    {
                                        if (!this.jobNeeds[index].npc.NoDrama()) //角色忙碌中...
                                        {
                                            GameWorld.Instance.Output("Player : " + index.ToString() + " - Job : " + this.jobNeeds[index].npc.Job.ToString() + " is Busy !!!", 3);
                                            return;
                                        }
                                    }
                                }

                                List<DramaAction> actionList = timeLine.actionList;
                                foreach (DramaAction timeLineAction in actionList)
                                {
                                    // Built fresh for each run, so the positions and the nulling
                                    // below act on this instance rather than on the TimeLine's
                                    // entry.
                                    DramaAction dramaAction = new DramaAction(timeLineAction.playerID, timeLineAction.position, timeLineAction.lookat, timeLineAction.turnto, timeLineAction.message, timeLineAction.type, timeLineAction.pickTempdateID); //本次演出的副本，跳过的步骤不影响以后的演出
                                    // Actions for unknown roles or empty slots are skipped
                                    // silently, and the step still advances.
                                    if (this.jobNeeds.ContainsKey(dramaAction.playerID))
                                    {
                                        Npc npc = this.jobNeeds[dramaAction.playerID].npc;
                                        if (npc != null)
                                        {
                                            string msg = "-->>AddDramaAction -- Payer job : " + ((int)npc.Job).ToString();
                                            //Move
                                            if (dramaAction.position != null)
                                            {
                                                // Point and Position targets are sent as authored.
                                                // MoveToActor copies the named actor's current
                                                // position. MoveToPlayer copies the player's
                                                // position only within playerSpace of pos, and
                                                // otherwise drops the move but keeps the rest of the
                                                // action; with no player, the target stays as
                                                // authored.
                                                switch (dramaAction.position.type)
                                                {
                                                    case DramaMoveType.MoveToPoint:
                                                        msg += "\n - MoveToPoint : " + dramaAction.position.position.X.ToString() + ", " + dramaAction.position.position.Y.ToString() + ", " + dramaAction.position.position.Z.ToString() + ", " + dramaAction.position.direction.ToString();
                                                        break;
                                                    case DramaMoveType.MoveToPosition:
                                                        msg += "\n - MoveToPosition : " + dramaAction.position.position.X.ToString() + ", " + dramaAction.position.position.Y.ToString() + ", " + dramaAction.position.position.Z.ToString() + ", " + dramaAction.position.direction.ToString();
                                                        break;
                                                    case DramaMoveType.MoveToActor:
                                                        if (this.jobNeeds.ContainsKey(dramaAction.position.playerID))
                                                        {
                                                            dramaAction.position.position.X = this.jobNeeds[dramaAction.position.playerID].npc.Position.X;
                                                            dramaAction.position.position.Y = this.jobNeeds[dramaAction.position.playerID].npc.Position.Y;
                                                            dramaAction.position.position.Z = this.jobNeeds[dramaAction.position.playerID].npc.Position.Z;
                                                        }
                                                        msg += "\n - MoveToActor : " + dramaAction.position.position.X.ToString() + ", " + dramaAction.position.position.Y.ToString() + ", " + dramaAction.position.position.Z.ToString() + ", " + dramaAction.position.direction.ToString();
                                                        break;
                                                    case DramaMoveType.MoveToPlayer:
                                                        Player player = SceneMgr.GetInstance().GetPlayer();
                                                        if (player != null)
                                                        {
                                                            if (CustomFunction.GetPointDistance2D(this.pos, player.Position) < this.playerSpace)
                                                            {
                                                                dramaAction.position.position.X = player.Position.X;
                                                                dramaAction.position.position.Y = player.Position.Y;
                                                                dramaAction.position.position.Z = player.Position.Z;
                                                                msg += "\n - MoveToPlayer : " + dramaAction.position.position.X.ToString() + ", " + dramaAction.position.position.Y.ToString() + ", " + dramaAction.position.position.Z.ToString() + ", " + dramaAction.position.direction.ToString();
                                                            }
                                                            else
                                                            {
                                                                dramaAction.position = null;
                                                            }
                                                        }
                                                        break;
                                                }
                                            }
                                            //LookAt
                                            if (dramaAction.lookat != null)
                                            {
                                                // Same resolution as the move, except LookAtPlayer
                                                // is gated by space instead of playerSpace; a
                                                // dropped look-at leaves lookat null for the NPC.
                                                switch (dramaAction.lookat.type)
                                                {
                                                    case DramaLookAtType.Off:
                                                        msg += "\n - AddLookAt : OFF";
                                                        break;
                                                    case DramaLookAtType.LookAtPosition:
                                                        msg += "\n - AddLookAt - Pos : " + dramaAction.lookat.position.X.ToString() + ", " + dramaAction.lookat.position.Y.ToString() + ", " + dramaAction.lookat.position.Z.ToString();
                                                        break;
                                                    case DramaLookAtType.LookAtDirection:
                                                        msg += "\n - AddLookAt - Dir : " + dramaAction.lookat.position.X.ToString() + ", " + dramaAction.lookat.position.Y.ToString() + ", " + dramaAction.lookat.position.Z.ToString();
                                                        break;
                                                    case DramaLookAtType.LookAtActor:
                                                        if (this.jobNeeds.ContainsKey(dramaAction.lookat.playerID))
                                                        {
                                                            dramaAction.lookat.position.X = this.jobNeeds[dramaAction.lookat.playerID].npc.Position.X;
                                                            dramaAction.lookat.position.Y = this.jobNeeds[dramaAction.lookat.playerID].npc.Position.Y;
                                                            dramaAction.lookat.position.Z = this.jobNeeds[dramaAction.lookat.playerID].npc.Position.Z;
                                                        }
                                                        msg += "\n - AddLookAt - Actor : " + dramaAction.lookat.playerID.ToString() + dramaAction.lookat.position.X.ToString() + ", " + dramaAction.lookat.position.Y.ToString() + ", " + dramaAction.lookat.position.Z.ToString();
                                                        break;
                                                    case DramaLookAtType.LookAtPlayer:
                                                        Player player = SceneMgr.GetInstance().GetPlayer();
                                                        if (player != null)
                                                        {
                                                            if (CustomFunction.GetPointDistance2D(this.pos, player.Position) < this.space)
                                                            {
                                                                dramaAction.lookat.position.X = player.Position.X;
                                                                dramaAction.lookat.position.Y = player.Position.Y;
                                                                dramaAction.lookat.position.Z = player.Position.Z;
                                                                msg += "\n - AddLookAt - Player : " + dramaAction.lookat.position.X.ToString() + ", " + dramaAction.lookat.position.Y.ToString() + ", " + dramaAction.lookat.position.Z.ToString();
                                                            }
                                                            else
                                                            {
                                                                dramaAction.lookat = null;
                                                            }
                                                        }
                                                        break;
                                                }
                                            }
                                            //TurnTo
                                            if (dramaAction.turnto != null)
                                            {
                                                // Turn-to follows the same pattern; TurnToDirection
                                                // carries only an angle, and TurnToPlayer is also
                                                // gated by space.
                                                switch (dramaAction.turnto.type)
                                                {
                                                    case DramaTurnToType.TurnToPoint:
                                                        msg += "\n - AddTurnTo - Point : " + dramaAction.turnto.position.X.ToString() + ", " + dramaAction.turnto.position.Y.ToString() + ", " + dramaAction.turnto.position.Z.ToString();
                                                        break;
                                                    case DramaTurnToType.TurnToPosition:
                                                        msg += "\n - AddTurnTo - Pos : " + dramaAction.turnto.position.X.ToString() + ", " + dramaAction.turnto.position.Y.ToString() + ", " + dramaAction.turnto.position.Z.ToString();
                                                        break;
                                                    case DramaTurnToType.TurnToDirection:
                                                        msg += "\n - AddTurnTo - Dir : " + dramaAction.turnto.direction.ToString();
                                                        break;
                                                    case DramaTurnToType.TurnToActor:
                                                        if (this.jobNeeds.ContainsKey(dramaAction.turnto.playerID))
                                                        {
                                                            dramaAction.turnto.position.X = this.jobNeeds[dramaAction.turnto.playerID].npc.Position.X;
                                                            dramaAction.turnto.position.Y = this.jobNeeds[dramaAction.turnto.playerID].npc.Position.Y;
                                                            dramaAction.turnto.position.Z = this.jobNeeds[dramaAction.turnto.playerID].npc.Position.Z;
                                                        }
                                                        msg += "\n - AddTurnTo - Actor : " + dramaAction.turnto.playerID.ToString() + dramaAction.turnto.position.X.ToString() + ", " + dramaAction.turnto.position.Y.ToString() + ", " + dramaAction.turnto.position.Z.ToString();
                                                        break;
                                                    case DramaTurnToType.TurnToPlayer:
                                                        Player player = SceneMgr.GetInstance().GetPlayer();
                                                        if (player != null)
                                                        {
                                                            if (CustomFunction.GetPointDistance2D(this.pos, player.Position) < this.space)
                                                            {
                                                                dramaAction.turnto.position.X = player.Position.X;
                                                                dramaAction.turnto.position.Y = player.Position.Y;
                                                                dramaAction.turnto.position.Z = player.Position.Z;
                                                                msg += "\n - AddTurnTo - Player : " + dramaAction.turnto.position.X.ToString() + ", " + dramaAction.turnto.position.Y.ToString() + ", " + dramaAction.turnto.position.Z.ToString();
                                                            }
                                                            else
                                                            {
                                                                dramaAction.turnto = null;
                                                            }
                                                        }
                                                        break;
                                                }
                                            }

                                            // The whole trace for this action is logged before the
                                            // action is queued on the NPC.
                                            msg += "\n <<" + dramaAction.message + ">>";
                                            GameWorld.Instance.Output(msg, 3);

                                            //设置角色行为
                                            npc.AddDramaAction(dramaAction);
                                        }
                                    }
                                }

                                // The wait for the next step counts from the moment of sending.
                                // Example: a step with time 2000 sent at 50000 lets the next step
                                // fire once the clock passes 52000.
                                this.beforeTime = GameWorldEvent.GetElapsedMilliseconds();
                                this.nextTime = timeLine.time;
                                this.currentIndex++; //推送下一个动作序列
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Swallowed here so one faulting drama does not interrupt the caller's loop.
                Debug.Output(e.ToString());
            }
        }

        //设置执行剧本 - 仅判断启动条件
        public bool CheckReady(List<Drama> dramaList, Vector3 pos, float space)
        {
            try
            {
                bool bAction = true;

                string msg = "Drama : " + this.path + " - ";

                // Cooldown blocks the start but does not stop the role checks below.
                if (this.currentCD > 0)
                {
                    msg += " [CD] ";
                    bAction = false;
                }

                //互斥事项
                for (int i = 0; i < dramaList.Count; i++)
                {
                    Drama drama = dramaList[i];
                    for (int j = 0; j < this.conflictList.Count; j++)
                    {
                        if (drama.templateID == this.conflictList[j] && drama.action)
                        {
                            msg += " [Conflict] ";
                            bAction = false;
                        }
                    }
                }
                
                // Local list, shadowing the field, of running dramas that will be stopped if this
                // one starts because it takes over their actors.
                List<Drama> conflictList = new List<Drama>();
                //角色检查-检查是否可以演出 - 检查完毕后切换状态
                foreach (KeyValuePair<int, DramaActorNpcNeed> kvp in this.jobNeeds)
                {
                    if (kvp.Value.npc == null)
                    {
                        // An empty slot always fails this call; a random entry of the role's job
                        // list is passed to NpcMgr. Example: job [3, 7] gives Next(0, 2), so 3 or
                        // 7. The slot itself stays empty here.
                        bAction = false; //没有找到合适角色 - 生成角色
                        msg += "(" + kvp.Key.ToString() + ")X,";
                        //添加该角色
                        if (kvp.Value.job.Count > 0)
                        {
                            Random random = new Random();
                            int index = random.Next(0, kvp.Value.job.Count);
                            NpcMgr.GetInstance().AddActorNpc(kvp.Value.job[index]);
                        }
                    }
                    else
                    {
                        // An NPC whose kvTable is null is dropped from the slot without failing
                        // the check.
                        if (kvp.Value.npc.kvTable != null)
                        {
                            // Too far from the given point: the slot is cleared and the role must
                            // be filled again.
                            if (CustomFunction.GetPointDistance2D(kvp.Value.npc.Position, pos) > space)
                            {
                                kvp.Value.npc = null; //该角色不在范围内 - 重新寻找角色
                                bAction = false;
                                msg += "(" + kvp.Key.ToString() + ")F,";
                            }
                            else
                            {
                                if (kvp.Value.npc.bAppearIn)
                                {
                                    // The actor is already in a scene; its owning drama is looked
                                    // up through the dramaID set by the action setter.
                                    Drama drama = DramaMgr.GetInstance().GetDrama(kvp.Value.npc.dramaID);
                                    if (drama != null)
                                    {
                                        // Taken over if the actor's static state matches this
                                        // role's type (None excluded), if the owner has lower
                                        // priority, or if this is a player drama. Otherwise it is
                                        // released here. Log marks: V taken, t state match, p
                                        // priority or player.
                                        if ((kvp.Value.npc.GetActorStatic() == kvp.Value.type && kvp.Value.type != DramaActorStaticType.None) || drama.priority < this.priority || this.playerDrama)
                                        {
                                            conflictList.Add(drama);
                                            msg += "(" + kvp.Key.ToString() + ")V";
                                            if (kvp.Value.npc.GetActorStatic() == kvp.Value.type && kvp.Value.type != DramaActorStaticType.None) msg += "t";
                                            if (drama.priority < this.priority || this.playerDrama) msg += "p";
                                            msg += ", ";
                                        }
                                        else
                                        {
                                            kvp.Value.npc = null;
                                            bAction = false;
                                            msg += "(" + kvp.Key.ToString() + ")S,";
                                        }
                                    }
                                    else
                                    {
                                        // If the owning drama is not found, the actor is neither
                                        // taken nor released and readiness is unchanged.
                                        GameWorld.Instance.Output("*********************Drama npc not have dramaID*********************", 3);
                                    }
                                }
                                else
                                {
                                    // An actor not in any scene is accepted as it is.
                                    msg += "(" + kvp.Key.ToString() + ")O,"; //正在处于未完成状态
                                }
                            }
                        }
                        else
                        {
                            kvp.Value.npc = null;
                        }
                    }
                }
               
                //开启演出
                if (bAction)
                {
                    // The displaced dramas are stopped first because their stop clears bAppearIn
                    // and the queued actions on the shared NPCs; setting this.action afterwards
                    // marks those NPCs as belonging to this drama. Duplicate entries are harmless
                    // because a second false is ignored.
                    foreach (Drama drama in conflictList)
                    {
                        drama.action = false; //剧情等级不足 - 关闭演出
                    }

                    this.action = true;
                }

                msg += bAction ? " - Action" : " - Not ready";
                GameWorld.Instance.Output(msg, 3);
                // True also when the drama was already running before this call.
                return this.action;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }

            return false;
        }

        /// <summary>
        /// Called only from the action setter when a run starts.
        /// </summary>
        private void Reset()
        {
            currentIndex = 0;
            this.beforeTime = GameWorldEvent.GetElapsedMilliseconds();
        }
    }
}
