/*
 * Builds Drama scenes from table files and keeps each one it builds in a static registry keyed by
 * an increasing ID. The template index file is read once on first use and maps a template id to a
 * template path; each call of the loading GetDrama reads that template, turns its conflict, actor,
 * point and timeline sections into the structures Drama takes, resolves anchor-point references
 * into positions, and registers the result. The ID overload is what Drama.CheckReady uses to find
 * the scene that owns a busy npc. Any missing or malformed section makes the load print the error
 * and return null, and nothing is registered.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Mathematics;

using GameEvent;

using Script;
using ScriptCommon;

namespace GameObject
{
    public class DramaMgr
    {
        /// <summary>
        /// Created on the first request; the registry, index table and ID counter are static
        /// fields, so they are shared by every caller.
        /// </summary>
        public static DramaMgr GetInstance()
        {
            if (_dramaInstance == null)
            {
                _dramaInstance = new DramaMgr();
            }
            return _dramaInstance;
        }

        private DramaMgr()
        {
            GameWorld.Instance.Output("Drama is ready !", 3);
        }

        public Drama GetDrama(int _ID)
        {
            // Looks up a scene built by the loading overload; an unknown ID gives null.
            if (DramaMgr.dramaList.ContainsKey(_ID))
            {
                return DramaMgr.dramaList[_ID];
            }

            return null;
        }

        #region 外部用
        /// <summary>
        /// Loads template id and builds a scene at position with the given radii and cooldown in
        /// milliseconds, registers it under the next ID and returns it; returns null if any step
        /// fails.
        /// </summary>
        public Drama GetDrama(Vector3 position, int id, int space, int playerSpace, int cd)
        {
            try
            {
                // The index table is read once and cached in a static field for later calls.
                if (DramaMgr.templateList == null)
                {
                    DramaMgr.templateList = new Table(Environment.CurrentDirectory + "\\GameWorld\\GameObject\\drama_template.json");
                }

                // The template id, as a string key, maps to a path that is appended to
                // Environment.CurrentDirectory with no separator added.
                string path = DramaMgr.templateList.GetString(id.ToString());

                Table template = new Table(Environment.CurrentDirectory + path);
                if (template == null || template.IsEmpty())
                {
                    template = null;
                    throw new Exception("Load drama template fail ! ID : " + id.ToString() + " - path : " + path);
                }

                int priority = template.GetInteger("priority"); //优先级
                // playerDrama is true only for the value 1.
                bool playerDrama = template.GetInteger("playerDrama") == 1 ? true : false;

                //检测互斥表
                Table conflict = template.GetTable("conflict");
                // The conflict section is required and must be non-empty; its entries are read
                // under the keys "0", "1" and so on up to its count.
                if (conflict == null || conflict.IsEmpty())
                {
                    conflict = null;
                    throw new Exception("Load drama template  " + id.ToString() + " - path : " + path + " conflict IsEmpty !!!");
                }

                List<int> conflictList = new List<int>();
                uint count = conflict.GetCount();
                for (int i = 0; i < count; i++)
                {
                    int conflictID = conflict.GetInteger(i.ToString());
                    conflictList.Add(conflictID);
                }

                //检测角色表
                Table actorTable = template.GetTable("actor");
                if (actorTable == null || actorTable.IsEmpty())
                {
                    actorTable = null;
                    throw new Exception("Load drama template  " + id.ToString() + " - path : " + path + " actor IsEmpty !!!");
                }
                Dictionary<int, DramaActorNpcNeed> jobNeeds = new Dictionary<int, DramaActorNpcNeed>();
                // Actor entries are iterated by key; each key, converted to int, becomes the slot
                // number that actions name as player, and a key that is not numeric makes
                // Convert.ToInt32 throw and fails the load.
                for (Table.Iterator iterator = actorTable.Begin(); iterator.GetTable() != null; iterator = actorTable.Next(iterator))
                {
                    Table jobTable = iterator.GetTable();
                    int index = Convert.ToInt32(iterator.GetKey());
                    Table jobTypeTable = jobTable.GetTable("job");
                    List<JobType> jobTypeList = new List<JobType>();
                    // A missing job list leaves the slot's job types empty, and CheckReady never
                    // asks NpcMgr for an actor for such a slot.
                    if (jobTypeTable != null)
                    {
                        for (int i = 0; i < jobTypeTable.GetCount(); i++)
                        {
                            JobType jobType = (JobType)jobTypeTable.GetInteger(i.ToString());
                            jobTypeList.Add(jobType);
                        }
                    }
                    DramaActorStaticType type = (DramaActorStaticType)jobTable.GetInteger("type");

                    // Disposable is passed to the slot as true only when it equals 1.
                    int _overDelete = jobTable.GetInteger("Disposable");
                    DramaActorNpcNeed item = new DramaActorNpcNeed(jobTypeList, _overDelete == 1, type);
                    jobNeeds.Add(index, item);
                }

                //检测站位点表
                Table points = template.GetTable("point");
                // The point section is required; an empty one fails the load.
                if (points == null || points.IsEmpty())
                {
                    throw new Exception("Load drama template  " + id.ToString() + " - path : " + path + " point IsEmpty !!!");
                }
                Dictionary<int, AnchorPoint> pointList = new Dictionary<int, AnchorPoint>();
                uint pointCount = points.GetCount();
                // Points are read under the keys "0" up to count minus 1 and stored under the same
                // index, which is the number that point-based moves, look-ats and turns refer to.
                for (int i = 0; i < pointCount; i++)
                {
                    Table pointTable = points.GetTable(i.ToString());
                    Vector3 pointPos = pointTable.GetFloat3("position");
                    int direction = pointTable.GetInteger("direction");
                    AnchorPoint anchorPoint = new AnchorPoint(pointPos, direction);
                    pointList.Add(i, anchorPoint);
                }

                //检测动作时间线 - 一条时间线一条轨道
                Table timeline = template.GetTable("timeline");
                // A timeline with no steps fails the load.
                if (timeline == null || timeline.IsEmpty())
                {
                    timeline = null;
                    throw new Exception("Load drama template  " + id.ToString() + " - path : " + path + " timeLine IsEmpty !!!");
                }

                uint timeLineCount = timeline.GetCount(); //获取动作时间线总数
                List<TimeLine> timeLineList = new List<TimeLine>(); //实例化执行轨道
                for (int i = 0; i < timeLineCount; i++) //提取动作时间线上的动作数据
                {
                    Table timeLineTable = timeline.GetTable(i.ToString());
                    // Delay in milliseconds that Drama waits after issuing this step before the
                    // next step or the end check.
                    int time = timeLineTable.GetInteger("time"); //获取时间

                    //转折点
                    Table waitTable = timeLineTable.GetTable("wait");
                    List<int> waitList = new List<int>();
                    // The wait list is optional; an empty one never holds the step back.
                    if (waitTable != null && !waitTable.IsEmpty())
                    {
                        uint waitTableCount = waitTable.GetCount();
                        for (int j = 0; j < waitTableCount; j++)
                        {
                            int _wait = waitTable.GetInteger(j.ToString());
                            waitList.Add(_wait);
                        }
                    }

                    //动作集
                    Table actionTable = timeLineTable.GetTable("action");
                    List<DramaAction> actionList = new List<DramaAction>(); //添加当前动作时间线动作实例
                    if (actionTable != null && !actionTable.IsEmpty())
                    {
                        //根据动作表实例
                        for (Table.Iterator iterator = actionTable.Begin(); iterator.GetTable() != null; iterator = actionTable.Next(iterator))
                        {
                            Table subTable = iterator.GetTable(); //获取子表
                            // Slot key from the actor section that Play uses to find the npc for
                            // this action.
                            int player = subTable.GetInteger("player"); //获取动作对象ID

                            //检测坐标
                            Table posTable = subTable.GetTable("move"); //获取坐标子表
                            DramaMove dramaMove = null;
                            float moveSpeed = 1;
                            if (posTable != null)
                            {
                                // Point and position moves are fixed to coordinates here; actor
                                // and player moves store an empty position that Play fills when
                                // the step is issued.
                                DramaMoveType type = (DramaMoveType)posTable.GetInteger("type");
                                moveSpeed = posTable.GetFloat("speed");
                                switch (type)
                                {
                                    case DramaMoveType.MoveToPoint:
                                        int point = posTable.GetInteger("point");
                                        float speed = posTable.GetFloat("speed");
                                        AnchorPoint anchorPoint = null;
                                        // A point index missing from pointList leaves dramaMove
                                        // null, and the check after the switch turns that into a
                                        // load error.
                                        if (pointList.ContainsKey(point))
                                        {
                                            anchorPoint = pointList[point];
                                            dramaMove = new DramaMove(type, anchorPoint.position, anchorPoint.direction, speed, -1);
                                        }
                                        break;
                                    case DramaMoveType.MoveToPosition:
                                        Vector3 _position = posTable.GetFloat3("position");
                                        int _direction = posTable.GetInteger("direction");
                                        float _speed = posTable.GetFloat("speed");
                                        dramaMove = new DramaMove(type, _position, _direction, _speed, -1);
                                        break;
                                    case DramaMoveType.MoveToActor:
                                        float actorSpeed = posTable.GetFloat("speed");
                                        int actor = posTable.GetInteger("actor");
                                        dramaMove = new DramaMove(type, new Vector3(), -1, actorSpeed, actor);
                                        break;
                                    case DramaMoveType.MoveToPlayer:
                                        float playerSpeed = posTable.GetFloat("speed");
                                        dramaMove = new DramaMove(type, new Vector3(), -1, playerSpeed, -1);
                                        break;
                                    default:
                                        throw new Exception("Load drama template  " + id.ToString() + " - path : " + path + " Move Type Error : " + type.ToString());
                                                    
                                }
                                if (dramaMove == null) throw new Exception("Load drama template  " + id.ToString() + " - path : " + path + " PositionPoint Error !!!");
                            }

                            //检测LookAt
                            Table lookTable = subTable.GetTable("lookat"); //获取朝向子表
                            DramaLookAt dramaLookAt = null;
                            if (lookTable != null)
                            {
                                DramaLookAtType type = (DramaLookAtType)lookTable.GetInteger("type");
                                switch (type)
                                {
                                    case DramaLookAtType.Off:
                                        dramaLookAt = new DramaLookAt(type, new Vector3(), -1);
                                        break;
                                    case DramaLookAtType.LookAtPosition:
                                        Vector3 lookPos = lookTable.GetFloat3("position");
                                        dramaLookAt = new DramaLookAt(type, lookPos, -1);
                                        break;
                                    case DramaLookAtType.LookAtDirection:
                                        int direction =  lookTable.GetInteger("direction");
                                        // The direction value goes through
                                        // CustomFunction.Angel2Point with 100 as its second
                                        // argument; the returned X and Y become the look target's
                                        // X and Z, with Y set to 0.
                                        Vector2 pos = CustomFunction.Angel2Point((float)direction, 100);
                                        Vector3 dirPos = new Vector3(pos.X, 0, pos.Y);
                                        dramaLookAt = new DramaLookAt(type, dirPos, -1);
                                        break;
                                    case DramaLookAtType.LookAtActor:
                                        int actor = lookTable.GetInteger("actor");
                                        dramaLookAt = new DramaLookAt(type, new Vector3(), actor);
                                        break;
                                    case DramaLookAtType.LookAtPlayer:
                                        dramaLookAt = new DramaLookAt(type, new Vector3(), -1);
                                        break;
                                    // The point's position is copied now, so Play only passes this
                                    // look-at through.
                                    case DramaLookAtType.LookAtPoint:
                                        int point = lookTable.GetInteger("point");
                                        AnchorPoint anchorPoint = null;
                                        if (pointList.ContainsKey(point))
                                        {
                                            anchorPoint = pointList[point];
                                            dramaLookAt = new DramaLookAt(type, anchorPoint.position, -1); 
                                        }
                                        break;
                                    default:
                                        throw new Exception("Load drama template  " + id.ToString() + " - path : " + path + " LookAt Type Error : " + type.ToString());
                                }
                                // A look-at section that yields no object, such as an unknown
                                // point index, fails the load.
                                if (dramaLookAt == null) throw new Exception("Load drama template  " + id.ToString() + " - path : " + path + " LookAt Error !!!");
                            }

                            //检测TurnTo
                            Table turnTable = subTable.GetTable("turn"); //获取朝向子表
                            DramaTurnTo dramaTurnTo = null;
                            if (turnTable != null)
                            {
                                // Unlike look-ats, a direction turn keeps the raw direction value
                                // rather than a computed point.
                                DramaTurnToType type = (DramaTurnToType)turnTable.GetInteger("type");
                                switch (type)
                                {
                                    case DramaTurnToType.TurnToPosition:
                                        Vector3 turnPos = turnTable.GetFloat3("position");
                                        dramaTurnTo = new DramaTurnTo(type, turnPos, -1, -1);
                                        break;
                                    case DramaTurnToType.TurnToDirection:
                                        int direction = turnTable.GetInteger("direction");
                                        dramaTurnTo = new DramaTurnTo(type, new Vector3(), direction, -1);
                                        break;
                                    case DramaTurnToType.TurnToActor:
                                        int actor = turnTable.GetInteger("actor");
                                        dramaTurnTo = new DramaTurnTo(type, new Vector3(), -1, actor);
                                        break;
                                    case DramaTurnToType.TurnToPlayer:
                                        dramaTurnTo = new DramaTurnTo(type, new Vector3(), -1, -1);
                                        break;
                                    case DramaTurnToType.TurnToPoint:
                                        int point = turnTable.GetInteger("point");
                                        AnchorPoint anchorPoint = null;
                                        if (pointList.ContainsKey(point))
                                        {
                                            anchorPoint = pointList[point];
                                            dramaTurnTo = new DramaTurnTo(type, anchorPoint.position, -1, -1);
                                        }
                                        break;
                                    default:
                                        throw new Exception("Load drama template  " + id.ToString() + " - path : " + path + " TurnTo Type Error : " + type.ToString());
                                }
                                // A turn section that yields no object, such as an unknown point
                                // index, fails the load.
                                if (dramaTurnTo == null) throw new Exception("Load drama template  " + id.ToString() + " - path : " + path + " TurnTo Error !!!");
                            }

                            //拾取物信息
                            int pick = subTable.GetInteger("pick"); //获取拾取物ID

                            // Play appends this text to each action's log entry.
                            string message = subTable.GetString("morphememessage"); //获取动作描述

                            DramaActorStaticType staticType = (DramaActorStaticType)subTable.GetInteger("static"); //获取收归类型
                            // Every part of the action is optional; a null move, look-at or turn
                            // means the action has no such part.
                            DramaAction dramaAction = new DramaAction(player, dramaMove, dramaLookAt, dramaTurnTo, message, staticType, pick); //实例化动作
                            actionList.Add(dramaAction); //添加动作语义实例
                        }
                    }

                    TimeLine timeLine = new TimeLine(time, waitList, actionList);
                    timeLineList.Add(timeLine); //添加时间线
                }

                // The scene takes the current registry ID, the part of path after its first 28
                // characters for its log messages, and the caller's position, radii and cooldown;
                // a path shorter than that throws and the load fails.
                Drama drama = new Drama(DramaMgr.ID, path.Substring(28), position, id, space, playerSpace, conflictList, jobNeeds, pointList, timeLineList, cd, priority, playerDrama);
                // Registration happens only after every section has parsed, so a failed load uses
                // no ID.
                DramaMgr.dramaList.Add(DramaMgr.ID, drama); //添加资源库
                DramaMgr.ID++; //ID自动+1

                return drama;
            }
            catch (Exception e)
            {
                // The error is printed and the method falls through to return null.
                Debug.Output(e.ToString());
            }

            return null;
        }

        /// <summary>
        /// Template index, read on the first loading call and kept for the rest of the run.
        /// </summary>
        private static Table templateList = null; //预设的模板表
        private static DramaMgr _dramaInstance = null;
        /// <summary>
        /// Registry of every scene built by the loading GetDrama, keyed by its assigned ID.
        /// </summary>
        private static Dictionary<int, Drama> dramaList = new Dictionary<int, Drama>(); //剧本库
        /// <summary>
        /// Next registry key, starting at 0 and increased after each successful load.
        /// </summary>
        private static int ID = 0;
        #endregion
    }
}
