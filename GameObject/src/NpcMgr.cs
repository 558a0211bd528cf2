/*
 * Keeps the scene's registries of spawned characters: scene-placed ones built from a path,
 * template-based NPCs with an optional unique nickname and team number, AI-only objects, and
 * passer and per-job actor lists. Creation methods construct the object, register it and then
 * raise a start-AI event. Lookups check IsExist and drop stale entries from the index they
 * consulted. DestroyNpc removes an id from every index before destroying the object, and
 * DestroyAllNpc destroys everything and then clears all collections. The remaining methods query
 * by distance from a point or from the player, copy the player's fight state onto NPCs, and spawn
 * or cull actor passers in a ring around the player.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mathematics;
using Script;
using ScriptCommon;
using GameEvent;

namespace GameObject
{
    public class NpcMgr
    {
        #region Variables
        /// <summary>
        /// Inner radius of the ring around the player where AddActorNpc picks path points; the
        /// outer radius is the next constant.
        /// </summary>
        const int minPassersNpcDistance = 18000;
        /// <summary>
        /// Outer radius of that ring, and also the distance beyond which ControlActorNpc culls
        /// actor NPCs that have not appeared yet.
        /// </summary>
        const int maxPassersNpcDistance = 20000;
        #endregion

        #region Lists
        /// <summary>
        /// This class never adds ids here; it only removes and clears them. Callers get the live
        /// list from GetPasserAllNPC.
        /// </summary>
        private List<ulong> _passersNpcList = null;
        /// <summary>
        /// Keyed by SceneNpc.ID. A duplicate id makes Add throw, which CreateSceneNpc catches.
        /// </summary>
        private Dictionary<ulong, SceneNpc> _scneNpcList = null;
        private Dictionary<ulong, Npc> _npcList = null;
        private Dictionary<ulong, OnlyAI> _aiList = null;
        /// <summary>
        /// Maps a non-empty nickname to one NPC. CreateNpc rejects a second NPC with a nickname
        /// that is already taken.
        /// </summary>
        private Dictionary<string, Npc> _nickNameList = null;
        /// <summary>
        /// Only team numbers above zero get an entry; NPCs created with the default -1 join no
        /// team.
        /// </summary>
        private Dictionary<int, List<Npc>> _teamList = null;
        /// <summary>
        /// One ActorNpc per JobType, each holding an actorList of NPC ids.
        /// </summary>
        private Dictionary<JobType, ActorNpc> _actorNpcList = null;
        #endregion

        public NpcMgr()
        {
            _passersNpcList = new List<ulong>();
            _scneNpcList = new Dictionary<ulong, SceneNpc>();
            _npcList = new Dictionary<ulong, Npc>();
            _aiList = new Dictionary<ulong, OnlyAI>();
            _nickNameList = new Dictionary<string, Npc>();
            _teamList = new Dictionary<int, List<Npc>>();
            _actorNpcList = new Dictionary<JobType, ActorNpc>();
        }

        private static NpcMgr _npcMgrInstance = null;
        /// <summary>
        /// The shared instance is created on the first call and reused after that. The constructor
        /// is public, so separate instances can still be made.
        /// </summary>
        public static NpcMgr GetInstance()
        {
            if (_npcMgrInstance == null)
            {
                _npcMgrInstance = new NpcMgr();
            }

            return _npcMgrInstance;
        }

        public SceneNpc CreateSceneNpc(string path)
        {
            // Act runs before the object is registered. If the constructor, Act or Add throws, for
            // example on a duplicate ID, the error is logged and null is returned.
            try
            {
                SceneNpc scnenpc = new SceneNpc(path);
                if (scnenpc != null)
                {
                    scnenpc.Act();
                    _scneNpcList.Add(scnenpc.ID, scnenpc);
                }
                return scnenpc;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return null;
            }
        }

        //创建临时NPC，纯AI驱动
        public Npc CreateNpc(int _templateID, Vector3 pos, int direction, string nickName = "", int team = -1)
        {
            // The NPC is put into _npcList before the nickname check, so a nickname clash has to
            // undo that entry and destroy the NPC before throwing. The throw lands in this
            // method's own catch, so the caller gets null rather than an exception.
            try
            {
                //创建新的NPC
                Npc npc = new Npc(_templateID, pos, direction, nickName, team);

                if (npc != null)
                {
                    npc.Act();
                    _npcList.Add(npc.ID, npc);
                    if (!nickName.Equals(""))
                    {
                        // Duplicate nicknames are refused so that GetNpc(string) always resolves
                        // to a single NPC.
                        if (_nickNameList.ContainsKey(nickName))
                        {
                            _npcList.Remove(npc.ID);
                            npc.Destroy();
                            throw new Exception("Npc nickName fail ! templateID : "
                              + _templateID.ToString() + " - nickName : " + nickName);
                        }
                        _nickNameList.Add(nickName, npc);
                    }
                    // Team 0 and negative numbers mean no team; a new number starts a new list.
                    if (team > 0)
                    {
                        if (_teamList.ContainsKey(team))
                        {
                            _teamList[team].Add(npc);
                        }
                        else
                        {
                            List<Npc> newTeam = new List<Npc>();
                            newTeam.Add(npc);
                            _teamList.Add(team, newTeam);
                        }
                    }

                    // The start-AI event is raised only after every index has accepted the NPC, so
                    // handlers can find it through GetNpc.
                    ScriptEvent.StartAiArgs a = new ScriptEvent.StartAiArgs();
                    a.ID = npc.ID;
                    ScriptEvent.NpcStartAiEvent(this, a);
                }

                return npc;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return null;
            }
        }

        public OnlyAI CreateOnlyAI(int _templateID, Vector3 pos, int direction)
        {
            try
            {
                // The Y value passed in is replaced by the floor height at that point, so the AI
                // always starts on the ground. Unlike CreateNpc, Act is not called here.
                int floor = Script.GameWorld.Instance.GetFloor(pos);
                pos.Y = floor;
                OnlyAI newai = new OnlyAI(_templateID, pos, direction);
                _aiList.Add(newai.ID, newai);

                ScriptEvent.StartAiArgs a = new ScriptEvent.StartAiArgs();
                a.ID = newai.ID;
                ScriptEvent.OnlyAIStartAiEvent(this, a);

                return newai;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return null;
            }
        }

        public Npc GetNpc(ulong _ID)
        {
            try
            {
                if (_npcList.ContainsKey(_ID))
                {
                    Npc needNpc = _npcList[_ID];
                    // A stale entry is fully deregistered through DestroyNpc, so the next lookup
                    // of this id misses at once.
                    if (!needNpc.IsExist())
                    {
                        DestroyNpc(_ID);
                        return null;
                    }
                    else
                    {
                        return needNpc;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return null;
            }
        }

        public Npc GetNpc(string nickName)
        {
            try
            {
                if (_nickNameList.ContainsKey(nickName))
                {
                    Npc needNpc = _nickNameList[nickName];
                    // Only the nickname entry is dropped; the NPC stays in _npcList and in its
                    // team until DestroyNpc or GetNpc(ulong) removes it.
                    if (!needNpc.IsExist())
                    {
                        _nickNameList.Remove(nickName);
                        return null;
                    }
                    else
                    {
                        return needNpc;
                    }
                }
                else
                {
                    Debug.Output("Nickname Npc does not exist ! : " + nickName);
                    return null;
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Prunes members that no longer exist and returns the stored list itself, so changes the
        /// caller makes affect the registry. The team key is kept even when pruning leaves the list
        /// empty. An unknown team returns null.
        /// </summary>
        public List<Npc> GetNpcTeam(int _ID)
        {
            try
            {
                if (_teamList.ContainsKey(_ID))
                {
                    List<Npc> needTeam = _teamList[_ID];
                    List<Npc> removeNpc = new List<Npc>();
                    foreach (Npc np in needTeam)
                    {
                        if (!np.IsExist())
                        {
                            removeNpc.Add(np);
                        }
                    }
                    // Removal happens in a second pass because removing from a List while a
                    // foreach walks it throws InvalidOperationException.
                    foreach (Npc np in removeNpc)
                    {
                        needTeam.Remove(np);
                    }

                    return needTeam;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return null;
            }
        }

        public Dictionary<ulong, Npc>.ValueCollection GetAllNpc()
        {
            try
            {
                // Returns a live view of the dictionary. Enumerating it while NPCs are created or
                // destroyed throws, which is why the loops below copy ids out before changing
                // anything.
                return _npcList.Values;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return null;
            }
        }

        public Dictionary<ulong, Npc> GetNpcList()
        {
            try
            {
                // Hands out the dictionary itself, not a copy.
                return _npcList;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return null;
            }
        }

        public List<ulong> GetPasserAllNPC()
        {
            return _passersNpcList;
        }

        public Dictionary<JobType, ActorNpc> GetActorAllNPC()
        {
            return _actorNpcList;
        }

        public bool DestroyAllNpc()
        {
            try
            {
                // Every object is destroyed before any collection is cleared. If one Destroy
                // throws, the error is logged, false is returned and nothing has been cleared. The
                // passer and actor collections are only cleared, never destroyed.
                foreach (Npc npc in _npcList.Values)
                {
                    npc.Destroy();
                }

                foreach (SceneNpc scenenpc in _scneNpcList.Values)
                {
                    scenenpc.Destroy();
                }

                foreach (OnlyAI ai in _aiList.Values)
                {
                    ai.Destroy();
                }

                _npcList.Clear();
                _scneNpcList.Clear();
                _aiList.Clear();
                _passersNpcList.Clear();
                _actorNpcList.Clear();
                _nickNameList.Clear();
                _teamList.Clear();
                return true;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return false;
            }
        }

        public bool DestroyNpc(ulong _ID)
        {
            try
            {
                // Indexes are cleaned in this order: the actor list for the NPC's job, every
                // nickname pointing to it, every team, then _npcList, and only after that the
                // object is destroyed.
                if (_npcList.ContainsKey(_ID))
                {
                    Npc _npc = _npcList[_ID];
                    if (_actorNpcList.ContainsKey(_npc.Job)) _actorNpcList[_npc.Job].actorList.Remove(_ID);
                    // ToList copies the matching keys first, so removing them does not disturb the
                    // enumeration.
                    foreach (string key in _nickNameList.Where(kv => kv.Value == _npc).Select(kv => kv.Key).ToList()) _nickNameList.Remove(key);
                    foreach (List<Npc> teamNpcs in _teamList.Values) teamNpcs.Remove(_npc);
                    _npcList.Remove(_ID);
                    _npc.Destroy();
                }

                // The passer entry is removed even when the id was not in _npcList. An unknown id
                // still returns true.
                if (_passersNpcList.Contains(_ID)) _passersNpcList.Remove(_ID);
                return true;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return false;
            }
        }

        public OnlyAI GetOnlyAI(ulong _ID)
        {
            try
            {
                if (_aiList.ContainsKey(_ID))
                {
                    OnlyAI _ai = _aiList[_ID];
                    // DestroyNpc looks the id up in the NPC and passer lists, so the _aiList entry
                    // itself is not removed here.
                    if (!_ai.IsExist())
                    {
                        DestroyNpc(_ID);
                        return null;
                    }
                    else
                    {
                        return _ai;
                    }
                }
                else
                {
                    Debug.Output("OnlyAI does not exist ! : " + _ID.ToString());
                    return null;
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return null;
            }
        }

        //获取周围Npc的战斗状态
        public void GetAllNpcFightState()
        {
            // Each NPC gets its distance to the player and a target state copied from the player:
            // Fighting while the player fights, otherwise Normal. IsExist is not checked, so stale
            // entries are updated too.
            try
            {
                Vector3 pos = SceneMgr.GetInstance().GetPlayer().Position;
                if (SceneMgr.GetInstance().GetPlayer().FightState)
                {
                    foreach (Npc npc in GetAllNpc())
                    {
                        npc.currentTargetDistance = npc.GetPointDistance(pos);
                        npc.targetFightingState = FightingState.Fighting;
                    }
                }
                else
                {
                    foreach (Npc npc in GetAllNpc())
                    {
                        npc.currentTargetDistance = npc.GetPointDistance(pos);
                        npc.targetFightingState = FightingState.Normal;
                    }
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }
        }

        public void ControlActorNpc()
        {
            // Destruction is requested through NpcDestroyEvent after the loops, so that handlers
            // do not change _actorNpcList while it is being enumerated.
            List<ulong> removeID = new List<ulong>();
            foreach (ActorNpc temp in _actorNpcList.Values)
            {
                List<ulong> removeTemp = new List<ulong>();
                for (int i = 0; i < temp.actorList.Count; i++)
                {
                    var iNpcID = temp.actorList[i];
                    Npc _npc = GetNpc(iNpcID);
                    // A null result covers both a missing id and a stale one; GetNpc has already
                    // deregistered a stale one.
                    if (_npc == null) removeTemp.Add(iNpcID);
                    // Only NPCs that have not appeared are culled, and only when strictly farther
                    // than the outer radius: 20001 is culled, 20000 is kept.
                    if (_npc != null && !_npc.bAppearIn && _npc.GetPointDistance(SceneMgr.GetInstance().GetPlayer().Position) > maxPassersNpcDistance)
                    {
                        removeID.Add(_npc.ID);
                    }
                }
                foreach (ulong i in removeTemp)
                {
                    temp.actorList.Remove(i);
                }
            }
            foreach (ulong i in removeID)
            {
                ScriptEvent.NpcDestroyArgs args = new ScriptEvent.NpcDestroyArgs();
                args.ID = i;
                ScriptEvent.NpcDestroyEvent(this, args);
            }
        }

        /// <summary>
        /// Asks each ActorNpc in turn to create an NPC of the given job, and the first non-null
        /// result wins. The direction of 0 is overwritten by AddActorNpc afterwards.
        /// </summary>
        private Npc GetActorNpcID(JobType type, Vector3 pos, int dir)
        {
            foreach (ActorNpc temp in _actorNpcList.Values)
            {
                Npc npc = temp.CreateActorNpc(type, pos, dir);
                if (npc != null) return npc;
            }
            return null;
        }

        public void AddActorNpc(JobType type)
        {
            Vector3 pos = SceneMgr.GetInstance().GetPlayer().Position;
            // Path points in the 18000–20000 ring around the player are candidates, and one of
            // them is picked at random.
            List<PathPoint> pathAroundList = SceneMgr.GetInstance().GetPassersPath().GetPassersPathAroundPos(pos, minPassersNpcDistance, maxPassersNpcDistance);
            if (pathAroundList.Count > 0)
            {
                System.Random ran = new System.Random();
                PathPoint path = pathAroundList[ran.Next(0, pathAroundList.Count)];
                var yaw = ScriptCommon.CustomFunction.GetPointAngle(path.pos, pos);
                foreach (KeyValuePair<int, int> temp in path.pathAngleList)
                {
                    // The first path direction within 60 degrees of the angle between the point
                    // and the player is used. The difference is taken without wrapping at 360, so
                    // a yaw of 350 and a path angle of 10 count as 340 apart.
                    if (Math.Abs(yaw - temp.Value) < 60)
                    {
                        // tempValue falls in 0..3999 and is negated when the second draw is above
                        // 5000, so dis lies in (-0.4, 0.4). For example, 2500 that stays positive
                        // gives dis 0.25.
                        var tempValue = ran.Next(0, 4000);
                        if (ran.Next(0, 10000) > 5000) tempValue = -tempValue;
                        float dis = (float)tempValue / 10000;
                        int dir = temp.Value;
                        // A positive offset turns the path angle by +90 and a non-positive one by
                        // -90, choosing a side of the path. For example, 300+90=390 wraps to 30,
                        // and 40-90=-50 wraps to 310. An exact 360 stays 360.
                        if (dis > 0)
                        {
                            dir += 90;
                            if (dir > 360) dir -= 360;
                        }
                        else
                        {
                            dir -= 90;
                            if (dir < 0) dir += 360;
                        }
                        // The sideways distance is |path.width * dis|; with width 800 and dis 0.25
                        // that is 200. The returned point's Y feeds the world Z.
                        var npcpos = ScriptCommon.CustomFunction.Angel2Point(dir, Math.Abs(path.width * dis));
                        Vector3 newpos = new Vector3();
                        newpos.X = path.pos.X + npcpos.X;
                        // Y is zeroed before the floor query and then set to the floor height at
                        // the new X/Z.
                        newpos.Y = 0;
                        newpos.Z = path.pos.Z + npcpos.Y;
                        newpos.Y = GameWorld.Instance.GetFloor(newpos);
                        List<Npc> around = GetNpcAroundPosition(newpos, 100);
                        // Spawning is abandoned if any existing NPC stands within 100 of the spot.
                        // Only one direction is ever tried, because both outcomes return.
                        if (around.Count > 0) return;
                        Npc npc = GetActorNpcID(type, newpos, 0);
                        if (npc != null)
                        {
                            // The expected speed is drawn uniformly from [0, MaxSpeed) and
                            // MaxSpeed is lowered to it. For example, a draw of 50000 gives half
                            // the original MaxSpeed.
                            npc.ExpectSpeed = (float)ran.Next(0, 100000) / 100000 * npc.MaxSpeed;
                            npc.MaxSpeed = npc.ExpectSpeed;
                            // Records the path id, the path-direction key, the lateral fraction
                            // and the path angle, and then faces the NPC along that angle.
                            npc.SetPassersPathCount(path.ID, temp.Key, dis, temp.Value);
                            npc.Direction = temp.Value;
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// GetNpcAroundPosition
        /// 获得一定范围内的Npc（存活）
        /// position：范围圆心坐标
        /// radius：半径
        /// return：范围内的Npc
        /// </summary>
        public List<Npc> GetNpcAroundPosition(Vector3 pos, int radius)
        {
            // Compares squared distance with radius*radius, which avoids a square root: radius 100
            // compares against 10000. The check is strict, and only NPCs that still exist are
            // returned. The int product overflows for radii above 46340.
            try
            {
                List<Npc> list = new List<Npc>();
                int dis = 0;
                foreach (Npc npc in GetAllNpc())
                {
                    dis = npc.GetPointDistanceSquare(pos);
                    if (dis < radius * radius && npc.IsExist())
                    {
                        list.Add(npc);
                    }
                }
                return list;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// GetNpcAroundPlayer
        /// 获得一定范围内的Npc（存活）
        /// radius：半径
        /// filter：需要过滤的类型
        /// return：范围内的Npc
        /// </summary>
        public List<Npc> GetNpcAroundPlayer(int radius, SearchNpcFilter filter = null)
        {
            // Uses plain distance and IsAlive, not IsExist. When a filter is given, an NPC is kept
            // only if IsFiltered returns true.
            try
            {
                List<Npc> list = new List<Npc>();
                Vector3 pos = SceneMgr.GetInstance().GetPlayer().Position;
                int dis = 0;
                foreach (Npc npc in GetAllNpc())
                {
                    dis = npc.GetPointDistance(pos);
                    if (dis < radius && npc.IsAlive())
                    {
                        if (filter == null || filter.IsFiltered(npc))
                            list.Add(npc);
                    }
                }
                return list;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// GetNpcAroundPlayer
        /// 获得一定半径内，角度内的Npc
        /// radius：半径
        /// direction：朝向
        /// return：作用范围内的Npc
        /// </summary>
        public List<Npc> GetNpcAroundPlayer(int radius, int direction, int alpha)
        {
            // direction becomes a unit vector through Angel2Point, and the squared radius plus
            // alpha go to the sector test on X/Z only, so height is ignored. No existence or alive
            // check is made here.
            try
            {
                List<Npc> list = new List<Npc>();
                Vector3 pos = SceneMgr.GetInstance().GetPlayer().Position;
                var dirVec = ScriptCommon.CustomFunction.Angel2Point(direction, 1);
                foreach (Npc npc in GetAllNpc())
                {
                    if (SceneMgr.GetInstance().IsPointInCircularSector(pos.X, pos.Z, dirVec.X, dirVec.Y, (float)radius * radius, alpha, npc.Position.X, npc.Position.Z))
                    {
                        list.Add(npc);
                    }
                }
                return list;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return null;
            }
        }

    }

}
