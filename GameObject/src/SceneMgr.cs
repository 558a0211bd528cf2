/*
 * Runs the current scene. It loads scene, building and anchor-point templates from JSON tables,
 * spawns scene and building NPCs, and keeps a week/hour/minute/second clock that drives hourly
 * behavior events. It keeps a population of passer NPCs on paths around the player and answers
 * object, point and anchor queries. Much of the NPC and remote-player work is passed on to the
 * NpcMgr and RemotePlayerMgr singletons. Sounds and effects go to the engine as key/value tables.
 * Most methods catch exceptions, log them through Debug.Output, and return a neutral value such as
 * null, -1, 0 or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Text;
using Script;
using System.IO;
using GameEvent;
using Mathematics;
using ScriptCommon;
namespace GameObject
{
    /// <summary>
    /// A position paired with an integer direction.
    /// </summary>
    public class AnchorPoint
    {
        public AnchorPoint(Vector3 _position, int _direction)
        {
            position = _position;
            direction = _direction;
        }

        public Vector3 position;
        public int direction;
    }

    /// <summary>
    /// Scene clock value. Filled from the scene time table, with the ranges that UpdateSceneTime
    /// keeps: second and minute 0-59, hour 0-23, week 0-6.
    /// </summary>
    public class Time
    {
        public int second;
        public int minute;
        public int hour;
        public int week;

        public Time(int _second, int _minute, int _hour, int _week)
        {
            second = _second;
            minute = _minute;
            hour = _hour;
            week = _week;
        }
    }

    public class NpcPosition
    {
        public int randomCount;
        public Vector3 position;
        public int direction;
        public int templateID;
    }

    public class SceneMgr
    {
        public uint ID { get; set; }
        public string SceneName { get; set; }
        /// <summary>
        /// Setting the cap also recomputes passersNpcTime as 40000 / n / 200 * 1000 ms. For n = 20
        /// that is 2000, then 10, then 10000. A value of 0 gives a time of 0 rather than an
        /// infinite float.
        /// </summary>
        public int maxPassersNpc
        {
            get
            {
                return _maxPassersNpc;
            }
            set
            {
                _maxPassersNpc = value;
                if (_maxPassersNpc == 0) passersNpcTime = 0;
                else passersNpcTime = 40000f / _maxPassersNpc / 200f * 1000f;
            }
        }
        public int PassersNpc { get; private set; }
        /// <summary>
        /// The constructor sets this to 3000 directly, so it only follows the formula in
        /// maxPassersNpc after that setter has run.
        /// </summary>
        public float passersNpcTime { get; private set; }
        public string currentBehaciorEventType { get; private set; }
        /// <summary>
        /// Passers spawn on path points in the ring between these two distances from the player. A
        /// passer is despawned past maxPassersNpcDistance + 200, that is 20200.
        /// </summary>
        private const int minPassersNpcDistance = 18000;
        private const int maxPassersNpcDistance = 20000;
        /// <summary>
        /// Number of recent passer template IDs kept in repeatList. It is read only in
        /// ControlPassersNpc.
        /// </summary>
        int maxRepeat;
        private int _maxPassersNpc = 20;
        /// <summary>
        /// ppPassersPath is static, so the cached path is shared by every instance and is tied to a
        /// scene through its ID.
        /// </summary>
        static SceneMgr _sceneInstance = null;
        static PassersPath ppPassersPath = null;
        private string _name = null;
        private Player _player = null;

        private Table _sceneTemplateList = null;
        private Table _buildingTemplateList = null;
        private Table _anchorpointTemplateList = null;

        private Table _pointList = null;
        private List<int> _passersID = null;
        /// <summary>
        /// Holds the most recent passer template IDs, oldest first. ControlPassersNpc uses it to
        /// prefer templates it has not used lately.
        /// </summary>
        private List<int> repeatList = new List<int>();

        private Table _time = null;

        private Table m_tabTest = null;

        private BehaviorEventList behaciorEvent = new BehaviorEventList();

        private Dictionary<int, PatrolPath> PatrolPathList = new Dictionary<int, PatrolPath>();

        /// <summary>
        /// Both managers are fetched once, when the instance is built, and every call below goes
        /// through them.
        /// </summary>
        NpcMgr g_npcMgr = NpcMgr.GetInstance();
        RemotePlayerMgr g_remotePlayerMgr = RemotePlayerMgr.GetInstance();

        /// <summary>
        /// Lazily creates the shared instance. Some members, such as GetCurrentBehaciorEventType,
        /// read time through this instance rather than through this.
        /// </summary>
        public static SceneMgr GetInstance()
        {
            if (_sceneInstance == null)
            {
                _sceneInstance = new SceneMgr();
            }
            return _sceneInstance;
        }
        
        public SceneMgr()
        {
            _player = null;
            PassersNpc = 20;
            passersNpcTime = 3000;

            if (_sceneTemplateList == null)
            {
                // Template paths are built from the current working directory with backslash
                // separators, so they depend on where the process was started.
                _sceneTemplateList = new Table(Environment.CurrentDirectory + @"\GameWorld\GameObject\scene_template.json");
            }

            if (_buildingTemplateList == null)
            {
                _buildingTemplateList = new Table(Environment.CurrentDirectory + @"\GameWorld\GameObject\building_template.json");
            }

            if (_anchorpointTemplateList == null)
            {
                _anchorpointTemplateList = new Table(Environment.CurrentDirectory + @"\GameWorld\GameObject\anchorpoint_template.json");
                if (_anchorpointTemplateList == null)
                {
                    throw new Exception("Load Anchor Point template fail !");                    
                }
            }            
        }

        

        /// <summary>
        /// Creates one scene NPC through NpcMgr for each file in npc\&lt;sceneName&gt;. The NPC
        /// objects it returns are not kept here. Returns false only when the directory is missing,
        /// and true otherwise, even when the directory holds no files.
        /// </summary>
        public bool LoadSceneNPC(string sceneName)
        {
            bool ret = false;
            string dirPath = null;
            string[] spath = null;

            dirPath = Environment.CurrentDirectory + @"\GameWorld\GameObject\npc\" + sceneName;
            if (!Directory.Exists(dirPath))
            {
                Debug.Output("load scene npc: not exist");
                return ret;
            }

            spath = Directory.GetFiles(dirPath);
            if (spath == null)
            {
                Debug.Output("load scene npc cout : 0");
                return ret;
            }
            foreach (string path in spath)
            {
                SceneNpc sceneNpc = g_npcMgr.CreateSceneNpc(path);
            }
            ret = true;
            return ret;
        }

        /// <summary>
        /// A non-empty SceneName wins. Otherwise the scene template maps the ID, as a string key,
        /// to a relative table path, and that table's "name" field gives the folder used by
        /// LoadSceneNPC. SceneDataLoadedFinishEvent fires whether or not the loading succeeded.
        /// </summary>
        public bool LoadSceneData(uint nSceneID)
        {
            string sceneName = SceneName;
            if (string.IsNullOrEmpty(sceneName))
            {
                // 场景名取自场景模板：场景ID -> 场景表
                string scenePath = _sceneTemplateList.GetString(nSceneID.ToString());
                sceneName = scenePath == null ? null : new Table(Environment.CurrentDirectory + scenePath).GetString("name");
            }
            bool ret = sceneName != null && LoadSceneNPC(sceneName);

            if (GameEvent.ScriptEvent.SceneDataLoadedFinishEvent != null)
                GameEvent.ScriptEvent.SceneDataLoadedFinishEvent(this, new EventArgs());
            return ret;
        }


        // when exiting this scene
        public void Destroy()
        {
            // Clears every NPC held by NpcMgr and detaches the state handler. Removing a handler
            // that was never attached does nothing. ID is reset to 0, so a later GetPassersPath
            // for another scene builds a new path.
            g_npcMgr.DestroyAllNpc();
            GameEvent.GameWorldEvent.StateChangedEvent -= StateChanged;            
            ID = 0;
        }

        /// <summary>
        /// Points are keyed by their index as a string. With no point table or no matching entry,
        /// this returns false and a zero vector.
        /// </summary>
        public bool GetPointPostion(int index, out Vector3 pos)
        {
            if (_pointList != null)
            {
                Table pointtable = _pointList.GetTable(index.ToString());
                if (pointtable != null)
                {
                    pos = pointtable.GetFloat3("Position");
                    return true;
                }
            }

            pos = new Vector3();
            return false;
        }

        public bool GetPointRotation(int index, out Vector3 rot)
        {
            if (_pointList != null)
            {
                Table pointtable = _pointList.GetTable(index.ToString());
                if (pointtable != null)
                {
                    rot = pointtable.GetFloat3("Rotation");
                    return true;
                }
            }

            rot = new Vector3();
            return false;
        }

        #region Time
        /// <summary>
        /// Returns a fresh snapshot, so changes to the returned Time do not touch the table.
        /// Returns null when the table is missing or a read throws.
        /// </summary>
        public Time GetSceneTime()
        {
            try
            {
                if (_time == null)
                {
                    return null;
                }

                Time time = new Time(_time.GetInteger("second"), _time.GetInteger("minute"), _time.GetInteger("hour"), _time.GetInteger("week"));
                return time;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Advances the clock one second and carries into minute, hour and week. For example, week
        /// 6 23:59:59 rolls over to week 0 00:00:00. With no time table it does nothing.
        /// </summary>
        public void UpdateSceneTime()
        {
            try
            {
                if (_time == null)
                {
                    return;
                }

                int second = _time.GetInteger("second");
                if(second < 59)
                {
                    second ++;
                    _time.Set("second", second);
                }
                else
                {
                    _time.Set("second", 0);
                    int minute = _time.GetInteger("minute");
                    if(minute < 59)
                    {
                        minute++;
                        _time.Set("minute", minute);

                    }
                    else
                    {
                        // Logs once an hour, on the minute carry. Second has already been set to 0
                        // at this point, so 2:59:59 logs as hour 2, minute 59, second 0.
                        Script.GameWorld.Instance.Output("week : " + _time.GetInteger("week").ToString() + " - hour : " + _time.GetInteger("hour").ToString() + " - minute : " + _time.GetInteger("minute").ToString() + " - second : " + _time.GetInteger("second").ToString());
                        _time.Set("minute", 0);
                        int hour = _time.GetInteger("hour");
                        if (hour < 23)
                        {
                            hour++;
                            _time.Set("hour", hour);
                        }
                        else
                        {
                            _time.Set("hour", 0);
                            int week = _time.GetInteger("week");
                            if(week < 6)
                            {
                                week++;
                                _time.Set("week", week);
                            }
                            else
                            {
                                _time.Set("week", 0);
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
        /// The four getters return the stored field, or -1 when there is no time table or the read
        /// throws.
        /// </summary>
        public int GetTimeWeek()
        {
            try
            {
                if (_time == null)
                {
                    return -1;
                }

                return _time.GetInteger("week");
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return -1;
            }
        }

        public int GetTimeHour()
        {
            try
            {
                if (_time == null)
                {
                    return -1;
                }

                return _time.GetInteger("hour");
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return -1;
            }
        }

        public int GetTimeMinute()
        {
            try
            {
                if (_time == null)
                {
                    return -1;
                }

                return _time.GetInteger("minute");
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return -1;
            }
        }

        public int GetTimeSecond()
        {
            try
            {
                if (_time == null)
                {
                    return -1;
                }

                return _time.GetInteger("second");
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return -1;
            }
        }
        #endregion

        /// <summary>
        /// Reloads the event list only on a call made exactly at minute 0, second 0. If no call
        /// lands on that second, the previous hour's events stay. The type of the event that
        /// GetEvent returns is cached in currentBehaciorEventType and is "" when there is none. A
        /// missing clock returns "" without updating the cache.
        /// </summary>
        public string GetCurrentBehaciorEventType()
        {
            Time time = GetInstance().GetSceneTime();
            if(time == null) 
                return "";

            if(time.minute == 0 && time.second == 0)
            {
                // The list is cleared before the new hour's events are added, so events left over
                // from the earlier hour are dropped even if the new hour has none.
                behaciorEvent.ClearEvent();
                List<BehaviorEvent> timeEventList = behaciorEvent.GetTimeEvent(time.week, time.hour);
                if(timeEventList.Count > 0)
                {
                    foreach (BehaviorEvent e in timeEventList)
                    {
                        behaciorEvent.AddEvent(e);
                    }
                }
            }

            BehaviorEvent currEvent = behaciorEvent.GetEvent();
            if(currEvent != null)
            {
                currentBehaciorEventType = currEvent.type;
                return currEvent.type;
            }
            else
            {
                currentBehaciorEventType = "";
                return "";
            }
            
        }

        public void CompleteHighestPriorityEvent()
        {
            behaciorEvent.CompleteHighestPriorityEvent();
        }

        #region BuildingHost
        /// <summary>
        /// idList is read as an array keyed "0".."count-1". One entry is picked at random and used
        /// as the NPC template ID, and 0 is rejected. Any failure, including a null idList or a
        /// null NPC, is caught and logged, so no host is created.
        /// </summary>
        public void CreateBuildingHostNpc(Table idList, Vector3 pos)
        {
            try
            {
                uint count = idList.GetCount();

                if(count < 1)
                    throw new Exception("CreateBuildingHostNpc ID count fail !");

                Random random = new Random();
                int mid = idList.GetInteger(random.Next(0, (int)count).ToString());
                if(mid == 0)
                    throw new Exception("CreateBuildingHostNpc ID == 0 !");


                Npc n = g_npcMgr.CreateNpc(mid, pos, 0, "");
                n.SetName("Host");
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }
        }

        /// <summary>
        /// Picks one of three layouts with equal odds. 0 places a man at position 0 and returns 1.
        /// 1 places a man at position 0 and a woman at position 1 and returns 2. 2 places a woman
        /// at position 1 and returns 0. Errors also return 0. At least two positions are needed,
        /// because the women use index 1.
        /// </summary>
        public int CreateBuildingHost(Table npclist)
        {
            try
            {

                if (npclist == null || npclist.IsEmpty())
                {
                    throw new Exception("CreateBuildingNpc fail !");
                }

                Random random = new Random();
                int random_ = random.Next(0, 3);
                

                Table id_man = npclist.GetTable("id_man");
                Table id_woman = npclist.GetTable("id_woman");

                Table position = npclist.GetTable("position");

                if(position.GetCount() < 2)
                    throw new Exception("Host position < 2 !");

                switch(random_)
                {
                    case 0:
                        CreateBuildingHostNpc(id_man, position.GetFloat3(0));
                        return 1;
                    case 1:
                        CreateBuildingHostNpc(id_man, position.GetFloat3(0));
                        CreateBuildingHostNpc(id_woman, position.GetFloat3(1));
                        return 2;
                    case 2:
                        CreateBuildingHostNpc(id_woman, position.GetFloat3(1));
                        return 0;
                    default:
                        throw new Exception("This is impossible ! count : " + random_.ToString());
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return 0;
            }
        }
        #endregion


        /// <summary>
        /// Looks up the building's template path by ID and creates its hosts. It then hands each
        /// listed position to one NPC group and lets every group spawn its NPCs. Failures are
        /// logged, and anything created before the failure stays in the world.
        /// </summary>
        public void CreateBuilding(int _id, Vector3 _pos)
        {
            try
            {
                if(_buildingTemplateList == null)
                {
                    throw new Exception("Load building template fail ! ID : " + _id.ToString());
                }
                string buildingTemplatePath = _buildingTemplateList.GetString(_id.ToString());
                Table buildingTemplate = new Table(Environment.CurrentDirectory + buildingTemplatePath);
                if (buildingTemplate == null || buildingTemplate.IsEmpty())
                {
                    buildingTemplate = null;
                    throw new Exception("Load building template fail ! ID : " + _id.ToString() + " - path : " + buildingTemplatePath);
                }

                string buildingTemplateName = buildingTemplate.GetString("name");
                GameWorld.Instance.Chat("start--------------------------------------------->");
                GameWorld.Instance.Chat("building name : " + buildingTemplateName);

                Table npclist = buildingTemplate.GetTable("npclist");
                if(npclist == null || npclist.IsEmpty())
                {
                    
                    return;
                }

                #region Host
                // Hosts are created before the positions are checked, so a template without
                // positions still gets its hosts.
                GameWorld.Instance.Chat("host count : " + CreateBuildingHost(npclist.GetTable("host")).ToString());
                #endregion

                List<BuildNpc> buildNpcList = new List<BuildNpc>();

                // One group per NpcType, each configured from its own sub-table. These eight
                // groups are the only types that can claim a position.
                BuildNpc concuinebuildNpc = new BuildNpc(NpcType.Concubine, npclist.GetTable("concubine"));
                buildNpcList.Add(concuinebuildNpc);

                BuildNpc elderbuildNpc = new BuildNpc(NpcType.Elder, npclist.GetTable("elder"));
                buildNpcList.Add(elderbuildNpc);

                BuildNpc peepbuildNpc = new BuildNpc(NpcType.Peep, npclist.GetTable("peep"));
                buildNpcList.Add(peepbuildNpc);

                BuildNpc youngerbuildNpc = new BuildNpc(NpcType.Younger, npclist.GetTable("younger"));
                buildNpcList.Add(youngerbuildNpc);
                
                BuildNpc housekeeperbuildNpc = new BuildNpc(NpcType.Housekeeper, npclist.GetTable("housekeeper"));
                buildNpcList.Add(housekeeperbuildNpc);

                BuildNpc retinuebuildNpc = new BuildNpc(NpcType.Retinue, npclist.GetTable("retinue"));
                buildNpcList.Add(retinuebuildNpc);

                BuildNpc slavesbuildNpc = new BuildNpc(NpcType.Slaves, npclist.GetTable("slaves"));
                buildNpcList.Add(slavesbuildNpc);

                BuildNpc handymanbuildNpc = new BuildNpc(NpcType.Handyman, npclist.GetTable("handyman"));
                buildNpcList.Add(handymanbuildNpc);


                Table posTable = npclist.GetTable("position");
                uint positioncount = posTable.GetCount();
                if (positioncount == 0)
                {
                    Script.GameWorld.Instance.Output("Path : " + buildingTemplatePath + " not have Position !");
                    return;
                }
                // Each position entry gives a list of allowed type numbers, a point, a "must" flag
                // and an NPC ID. A missing entry aborts the whole building, and groups created
                // earlier spawn nothing.
                for (int i = 0; i < positioncount; i++)
                {
                    Table posListTable = posTable.GetTable(i.ToString());
                    if(posListTable == null)
                    {
                        throw new Exception("Load building position fail ! ID : " + _id.ToString() + " - path : " + buildingTemplatePath + " - posID : " + i.ToString());
                    }

                    Table posType = posListTable.GetTable("type");
                    Vector3 pos = posListTable.GetFloat3("position");
                    int must = posListTable.GetInteger("must");
                    int npcID = posListTable.GetInteger("id");

                    // The sort runs again for every position, using BuildNpc's own ordering. A
                    // group's rank can therefore change after it takes a position, which decides
                    // which group gets the next one.
                    buildNpcList.Sort();

                    // The position goes only to the first group in sorted order whose type is in
                    // the position's type list. For types [3,5], the first group ranked with type
                    // 3 or 5 takes it and the search stops. A position with no matching group is
                    // ignored.
                    for(int i1 = 0; i1 < buildNpcList.Count; i1++)
                    {
                        bool isbreak = false;
                        for(int j1 = 0; j1 < posType.GetCount(); j1++)
                        {
                            int type = posType.GetInteger(j1.ToString());
                            if((int)buildNpcList[i1].type == type)
                            {
                                buildNpcList[i1].AddBuildNpc(pos, must, npcID);
                                isbreak = true;
                                break;
                            }
                        }
                        if (isbreak)
                        {
                            break;
                        }
                    }
                }

                // The groups spawn their NPCs only after all positions have been handed out. Each
                // group is given this scene and returns the number it created.
                for (int i2 = 0; i2 < buildNpcList.Count; i2++)
                {
                    int count = buildNpcList[i2].CreateBuildingNpc(this);
                    GameWorld.Instance.Chat(buildNpcList[i2].type.ToString() + " - Count : " + count.ToString());
                }
                GameWorld.Instance.Chat("end--------------------------------------------->");
                
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }            
        }


        //Object
        public Object GetObject(ulong _ID)
        {
            try
            {
                if (_ID == Player.playerID)
                    return _player;
                else if (g_npcMgr.GetNpcList().ContainsKey(_ID))
                {
                    Npc npc = g_npcMgr.GetNpcList()[_ID];
                    if (!npc.IsExist())
                    {
                        g_npcMgr.DestroyNpc(_ID);
                        return null;
                    }
                    return npc;
                }
                return null;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return null;
            }
        }

        public void TestFunction()
        {
        }

        public Player GetPlayer()
        {
            return _player;
        }

        /// <summary>
        /// The local player's data is always loaded with ID 1. An earlier player object is replaced
        /// without being destroyed.
        /// </summary>
        public void CreatePlayer()
        {
            _player = new Player();
            _player.UpdatePlayerData(1);
        }

        /// <summary>
        /// Needs a prior CreatePlayer. With no player, the Destroy call throws, and nothing here
        /// catches it.
        /// </summary>
        public void DestroyPlayer()
        {
            _player.Destroy();
            _player = null;
        }

        public Player GetRemotePlayer(ulong _ID)
        {
            return g_remotePlayerMgr.GetRemotePlayer(_ID);
        }

        public Player CreateRemotePlayer(ulong _ID)
        {
            return g_remotePlayerMgr.CreateRemotePlayer(_ID);
        }

        public void DestroyRemotePlayer(ulong _ID)
        {
            g_remotePlayerMgr.DestroyRemotePlayer(_ID);
        }

        // mouse click
        public void RayHitFromScreen(object sender, EventArgs args)
        {
            try
            {
                GameWorldEvent.RayHitFromScreenEventArgs _args = (GameWorldEvent.RayHitFromScreenEventArgs)args;                
                if (InputControl.Instance.IsDown(InputControl.InputState.Defend))
                {
                    // The eight values are the offsets ±100 in the same corner order as the four
                    // NPCs created below: (+,+), (+,-), (-,-), (-,+) in x and z.
                    List<int> boundList = new List<int>();
                    boundList.Add(100);
                    boundList.Add(100);
                    boundList.Add(100);
                    boundList.Add(-100);
                    boundList.Add(-100);
                    boundList.Add(-100);
                    boundList.Add(-100);
                    boundList.Add(100);
                    long id = GameWorld.Instance.AddObstacle(boundList, true, _args.x, _args.y, _args.z);

                    g_npcMgr.CreateNpc(1, new Vector3(_args.x + 100, _args.y, _args.z + 100), 0, "");
                    g_npcMgr.CreateNpc(1, new Vector3(_args.x + 100, _args.y, _args.z - 100), 0, "");
                    g_npcMgr.CreateNpc(1, new Vector3(_args.x - 100, _args.y, _args.z - 100), 0, "");
                    g_npcMgr.CreateNpc(1, new Vector3(_args.x - 100, _args.y, _args.z + 100), 0, "");
                    GameWorld.Instance.Output(id.ToString() + " - " + _args.x.ToString() + "," + _args.y.ToString() + "," + _args.z.ToString());
                    foreach (ulong npcID in g_npcMgr.GetPasserAllNPC())
                    {
                        Npc npc = g_npcMgr.GetNpc(npcID);
                        if (npc != null)
                        {
                            npc.ExpectSpeed = npc.MaxSpeed;
                            npc.ReStartNavigate();
                        }
                    }
                }
                else
                {
                    foreach (ulong npcID in g_npcMgr.GetPasserAllNPC())
                    {
                        Npc npc = g_npcMgr.GetNpc(npcID);
                        if (npc != null)
                        {
                            npc.ExpectSpeed = npc.MaxSpeed;
                            npc.StartNavigate(new Vector3(_args.x, _args.y, _args.z), true);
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
        /// The static path is reused only while its ID matches this scene's ID. Otherwise a new one
        /// is built and cached in its place.
        /// </summary>
        public PassersPath GetPassersPath()
        {
            if (ppPassersPath != null &&  ppPassersPath.ID == ID)
            {
                return ppPassersPath;
            }
            else
            {
                ppPassersPath = new PassersPath(ID);                
                return ppPassersPath;
            }
        }

        /// <summary>
        /// Called repeatedly to keep the passers around the player. It first flags far passers for
        /// removal, then spawns at most one new passer per call if the count is below the cap. It
        /// does nothing until _passersID is set, and it needs a local player.
        /// </summary>
        public void ControlPassersNpc()
        {
            if (_passersID == null)
                return;

            List<ulong> destroyPasserList = new List<ulong>();
            foreach (ulong npcID in g_npcMgr.GetPasserAllNPC())
            {
                Npc npc = g_npcMgr.GetNpc(npcID);
                // A far passer is always removed while the count is over the cap. At or under the
                // cap, it is removed only if GetPassersPathReverse returns false.
                if (npc != null && npc.GetPointDistance(GetPlayer().Position) > maxPassersNpcDistance + 200)
                {
                    if (g_npcMgr.GetPasserAllNPC().Count > maxPassersNpc)
                    {

                        destroyPasserList.Add(npc.ID);
                    }
                    else
                    {
                        if (!npc.GetPassersPathReverse())
                            destroyPasserList.Add(npc.ID);
                    }
                }
            }

            // Removal is only requested through NpcDestroyEvent. The IDs are collected first so
            // that no event fires while the passer collection is being enumerated.
            foreach (ulong id in destroyPasserList)
            {
                ScriptEvent.NpcDestroyArgs args = new ScriptEvent.NpcDestroyArgs();
                args.ID = id;
                ScriptEvent.NpcDestroyEvent(this, args);
            }

            // The count is read again after the destroy events, in case handlers shrank the passer
            // collection.
            if (g_npcMgr.GetPasserAllNPC().Count < maxPassersNpc)
            {                
                Vector3 playerPos = GetPlayer().Position;
                List<PathPoint> pointList = GetPassersPath().GetPassersPathAroundPos(playerPos, minPassersNpcDistance, maxPassersNpcDistance);                
                if (pointList.Count > 0)
                {
                    Random random = new Random();
                    PathPoint pp = pointList[random.Next(0, pointList.Count)];                    
                    // The point is used only along a path angle within 60 degrees of the direction
                    // to the player. The difference is plain subtraction, so 350 and 10 differ by
                    // 340 and do not match.
                    int playerAngle = CustomFunction.GetPointAngle(pp.pos, playerPos);                    
                    foreach (KeyValuePair<int, int> angle in pp.pathAngleList)
                    {                        
                        if ((Math.Abs(playerAngle - angle.Value) < 60))
                        {
                            // ran1 falls in 4000..9999 and is negated when a second draw lands
                            // above 5000. That happens for 4999 of the 10000 values, so slightly
                            // under half the time. ran2 is therefore ±0.4 to just under 1.0.
                            int ran1 = random.Next(0, 6000) + 4000;
                            if (random.Next(0, 10000) > 5000)
                                ran1 = -ran1;
                            float ran2 = (float)ran1 / 10000;

                            /// new position offset angle.
                            int offsetangle = angle.Value;

                            // The spawn point is pushed sideways, at 90 degrees to the path: to
                            // the left or right depending on the sign of ran2. Only values above
                            // 360 or below 0 are wrapped. For example, path angle 300 with ran2 =
                            // 0.5 and width 1000 gives an offset angle of 390, wrapped to 30, at a
                            // distance of 500.
                            if (ran2 > 0)
                            {
                                offsetangle += 90;
                                if (offsetangle > 360)
                                    offsetangle -= 360;
                            }
                            else
                            {
                                offsetangle -= 90;
                                if (offsetangle < 0)
                                    offsetangle += 360;
                            }

                            Vector2 offset = CustomFunction.Angel2Point(offsetangle, Math.Abs(pp.width * ran2));
                            Vector3 offPos = new Vector3();
                            offPos.X = pp.pos.X + offset.X; ;                            
                            offPos.Y = 0;
                            offPos.Z = pp.pos.Z + offset.Y;
                            // Y is zeroed before the floor query, and the query's result then
                            // replaces it as the spawn height.
                            offPos.Y = GameWorld.Instance.GetFloor(offPos);
                            
                            List<Npc> npcList = g_npcMgr.GetNpcAroundPosition(offPos, 100);
                            // Any NPC within 100 of the spot cancels spawning for the whole call.
                            // The remaining angles are not tried.
                            if (npcList.Count > 0)
                            {
                                return;
                            }                            

                            // Prefers template IDs that are not in repeatList. If every ID was
                            // used recently, it picks from the full list. _passersID must be
                            // non-empty, since index 0 is read unconditionally.
                            List<int> diffList = new List<int>();                            

                            //diff list
                            for (int i = 0; i < _passersID.Count; i ++ )
                            {
                                if (!repeatList.Contains(_passersID[i]))
                                {
                                    diffList.Add(_passersID[i]);
                                }
                            }

                            int templateID = _passersID[0];

                            if (diffList.Count <=0 )
                            {
                                templateID = _passersID[random.Next(0, _passersID.Count)];
                            }
                            else
                            {
                                templateID = diffList[random.Next(0, diffList.Count)];
                            }
                            repeatList.Add(templateID);
                            // Trims repeatList to its newest maxRepeat entries, dropping the
                            // oldest first.
                            while (repeatList.Count > maxRepeat)
                            {
                                repeatList.RemoveAt(0);
                            }

                            Npc newNpc = g_npcMgr.CreateNpc(templateID, offPos, 0, "");
                            if (newNpc != null)
                            {
                                g_npcMgr.GetPasserAllNPC().Add(newNpc.ID);
                                // Picks a speed between 0 and just under MaxSpeed, then lowers
                                // MaxSpeed to that speed, so the passer keeps this speed.
                                // Direction and path progress come from the chosen path point and
                                // angle.
                                newNpc.ExpectSpeed = random.Next(0, 100000) / 100000f * newNpc.MaxSpeed;
                                newNpc.MaxSpeed = newNpc.ExpectSpeed;
                                newNpc.SetPassersPathCount(pp.ID, angle.Key, ran2, angle.Value);
                                newNpc.Direction = angle.Value;
                            }
                            // At most one passer is spawned per call, even when more angles match.
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the path only if SetPatrolPathTeam accepts the team point and ID. A missing
        /// index or a refused assignment gives null.
        /// </summary>
        public PatrolPath GetPatrolPath(int index, int teamPoint, ulong id)
        {
            if (PatrolPathList.ContainsKey(index))
            {                
                PatrolPath patrolPath = PatrolPathList[index];
                if (patrolPath.SetPatrolPathTeam(teamPoint, id))
                    return patrolPath;
            }
            return null;
        }
        ////state change
        private void StateChanged(object sender, EventArgs args)
        {
            try
            {
                GameWorldEvent.StateChangedArgs _args = (GameWorldEvent.StateChangedArgs)args;
                Object ob = GetObject(_args.ID);
                if (ob == null)
                    return;
                ob.ChangeState(_args.State);
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }
        }

        // camera
        public void SetCamera(bool LoginScene)
        {
        }
        
        /// <summary>
        /// The point is inside when it is within the radius and its angle from the unit direction
        /// is below the half-angle whose cosine is given. The angles are compared through squared
        /// values, so no square root is needed.
        /// </summary>
        public bool IsPointInCircularSector(
         float cx, float cy, // circle center point
         float ux, float uy,// unit vector of the sector
         float squaredR,    // square of radius
         float cosTheta,    // cosine of angle QAP, where Q PA is sector
         float px, float py // point to be detected

            )
        {
            try
            {
                float spx = px - cx;
                float spy = py - cy;
                float sq = spx * spx + spy * spy;
                // The distance check comes first, and its squared distance sq is reused below.
                if (sq > squaredR) return false;

                // s equals |d|·cosφ, where φ is the angle between the offset and the direction.
                // Example: center (0,0), u = (1,0), r² = 100, cosθ = 0.5, point (3,4). Then sq =
                // 25 and s = 3, and 9 > 6.25, so the point is inside. For point (1,4), 1 > 4.25
                // fails, so it is outside.
                float s = spx * ux + spy * uy;
                // With s and cosθ both non-negative, squaring keeps the order, so this tests cosφ
                // > cosθ. With both negative, squaring flips the order. If only s is negative the
                // point is outside, and if only cosθ is negative it is inside. The center itself,
                // where s = 0 and sq = 0, counts as outside when cosθ ≥ 0.
                if (s >= 0 && cosTheta >= 0) return s * s > sq * cosTheta * cosTheta;
                if (s < 0 && cosTheta < 0) return s * s < sq * cosTheta * cosTheta;
                return s >= 0;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return false;
            }
        }




        /// <summary>
        /// Packs the arguments into a keyed table for the engine and returns the engine's sound ID.
        /// The loop flag is sent as 1 or 0.
        /// </summary>
        public uint Play3DSound(
            ulong uID,
            PlaySoundType eType,
            string strFile,
            float fVolume,
            bool bLoop,
            Vector3 v3Pos,
            Vector3 v3Vecolity,
            float fMinDistance,
            float fMaxDistance,
            int nBindType = 0,
            string strBoneName = ""
            )
        {
            Table frontTable = new Table();

            frontTable.Set("objid", uID);
            frontTable.Set("type", (int)eType);
            frontTable.Set("volume", fVolume);
            frontTable.Set("mindistance", fMinDistance);
            frontTable.Set("maxdistance", fMaxDistance);
            frontTable.Set("filename", strFile);   

            frontTable.Set("loop", bLoop ? 1 : 0);
            
            frontTable.Set("position", v3Pos);

            frontTable.Set("bindtype", nBindType);

            frontTable.Set("bindBone", strBoneName);            

            return Script.GameWorld.Instance.Play3DSound(frontTable); 
        }
        
        /// <summary>
        /// Packs the effect settings into a keyed table for the engine and returns the effect ID,
        /// which DestroyEffect expects later.
        /// </summary>
        public ulong CreateEffect(
            ulong uID,            
            uint uTagID,
            string strFile,
            Vector3 v3Pos,
            Vector3 v3Rot,
            float fScale,
            int nBindType = 0,
            string strBindPos = ""
            )
        {
            Table frontTable = new Table();

            frontTable.Set("objectID", uID);

            frontTable.Set("tagID", uTagID);

            frontTable.Set("effectFileName", strFile);

            frontTable.Set("position", v3Pos);

            frontTable.Set("rotation", v3Rot);

            frontTable.Set("scale", fScale);                
                        
            frontTable.Set("bindType", nBindType);

            frontTable.Set("bindPos", strBindPos);

            return Script.GameWorld.Instance.CreateEffect(frontTable);
        }
        public void DestroyEffect(ulong uEffectID)
        {
            Script.GameWorld.Instance.DestroyEffect(uEffectID);
        }

        /// <summary>
        /// The scene-level NPC calls below pass straight through to NpcMgr.
        /// </summary>
        public Npc CreateNpc(int _templateID, Vector3 pos, int direction, string nickName="", int team = -1)
        {
            return g_npcMgr.CreateNpc(_templateID, pos, direction, nickName, team);
        }

        public void GetAllNpcFightState()
        {
            g_npcMgr.GetAllNpcFightState();
        }

        public void ControlActorNpc()
        {
            g_npcMgr.ControlActorNpc();
        }

        public bool DestroyNpc(ulong _ID)
        {
            return g_npcMgr.DestroyNpc(_ID);
        }

        public Npc GetNpc(ulong _ID)
        {
            return g_npcMgr.GetNpc(_ID);
        }

        /// <summary>
        /// Dictionary.ValueCollection is a live view, so it reflects later additions and removals
        /// of NPCs.
        /// </summary>
        public Dictionary<ulong,Npc>.ValueCollection GetAllNpc()
        {
            return g_npcMgr.GetAllNpc();
        }

        /// <summary>
        /// The engine fills the result list with up to nMaxNum anchor IDs. The method returns null,
        /// not an empty list, if the query throws.
        /// </summary>
        public List<uint> QuerySceneAnchorPoint(Vector3 srcPos, float fDis, uint uTagMask, GameObject.Anchor.SceneAnchorType eType, int nMaxNum = 1000)
        {
            try
            {
                List<uint> result = new List<uint>();
                GameWorld.Instance.QueryAnchorPoint(srcPos, fDis, uTagMask, (int)eType, result, nMaxNum);
                return result;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Collects the bound anchors of the given type from every NPC whose 2D distance to srcPos
        /// is strictly less than fDis. The player is not included. Returns null if any step throws.
        /// </summary>
        public List<GameObject.Anchor.ObjectAnchor> QueryObjectAnchorPoint(Vector3 srcPos, float fDis, GameObject.Anchor.ObjectAnchorType eType)
        {
            try
            {
                List<GameObject.Anchor.ObjectAnchor> result = new List<GameObject.Anchor.ObjectAnchor>();
                foreach (Npc target in GetAllNpc())
                {
                    if (CustomFunction.GetPointDistance2D(srcPos, target.Position) >= fDis)
                    {
                        continue;
                    }
                    List<GameObject.Anchor.ObjectAnchor> lstAnchors = target.QueryBindedAnchor(eType);
                    foreach (GameObject.Anchor.ObjectAnchor var in lstAnchors)
                        result.Add(var);
                }
                return result;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return null;
            }            
        }

        /// <summary>
        /// Returns false until TestEnableStopAnimation has stored the flag, and true for any
        /// non-zero value.
        /// </summary>
        public bool TestIsEnableStopAnimation()
        {
            if (null == m_tabTest) return false;
            if (!m_tabTest.Has("EnableStop")) return false;
            return m_tabTest.GetInteger("EnableStop") == 0 ? false : true;
        }

        public void TestEnableStopAnimation(bool bEnable)
        {
            // The test table is created on first use and keeps only this one flag.
            if (null == m_tabTest) m_tabTest = new Table();
            m_tabTest.Set("EnableStop", bEnable ? 1 : 0);
        }
        
    }
}
