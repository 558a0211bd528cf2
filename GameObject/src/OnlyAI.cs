/*
 * Builds one scripted AI from a template file and lets it set up and run dramas (scripted scenes)
 * with nearby NPCs. The constructor uses a static index, shared by all instances, to find the
 * template path for a template ID. It creates a world object and copies the template's "logic",
 * "application" and "AI" sections into it. It then asks DramaMgr for one Drama per entry in the
 * Director's "drama" list. The properties read and write through the sub-tables kept in the kv
 * fields. Each one logs an error and returns a default when its table is missing. PickDrama casts
 * NPCs into idle dramas, BeginDrama plays them, ReLoadDrama rebuilds them from the template, and
 * Destroy releases the world object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Script;
using Mathematics;
using ScriptCommon;

namespace GameObject
{
    /////////////
    // OnlyAI
    //单个AI
    public class OnlyAI
    {
        /// <summary>
        /// Created by GameWorld.CreateObject in the constructor and set to null by Destroy; ID
        /// reads "csid" from it and returns 0 once it is gone.
        /// </summary>
        public Table kvTable;           // Root Table

        /// <summary>
        /// These are fetched back from kvTable after each section is set on it, so the properties
        /// below read and write the tables that kvTable holds.
        /// </summary>
        public Table kvLogic;
        public Table kvApplication;
        public Table kvTransForm;

        /// <summary>
        /// Taken from the "name" field of the template's "AI" section; it stays null if the
        /// template has no such section.
        /// </summary>
        public string AI { get;private set; }

        public UInt64 ID 
        {
            get 
            {
                if (kvTable != null)
                {
                    return (UInt64)kvTable.GetInteger64("csid");
                }
                else { Debug.Error("Get onlyAI ID is ERROR !"); return 0; }
            }
        }

        /// <summary>
        /// Stored inside the logic table, so it reads 0 when the template had no "logic" section;
        /// ReLoadDrama uses it to find the same template again.
        /// </summary>
        public int templateID
        {
            get 
            {
                if (kvLogic != null)
                    return kvLogic.GetInteger("templateID");
                else { Debug.Error("Get onlyAI templateID is ERROR !"); return 0; }
            }
            private set 
            {
                if (kvLogic != null)
                    kvLogic.Set("templateID", value);
                else Debug.Error("Set onlyAI templateID is ERROR !");
            }
        }

        /// <summary>
        /// Loaded once by the first constructor call and shared by every instance; it maps a
        /// template ID string to a path that is appended directly to the current directory.
        /// ReLoadDrama needs a constructor to have loaded it first.
        /// </summary>
        private static Table templateList = null;       //模板列表

        /// <summary>
        /// Kept in application/transform/position; it is the centre used for creating dramas and
        /// for the NPC search and distance checks in PickDrama.
        /// </summary>
        public Vector3 Position
        {
            get 
            {
                if (kvTransForm != null)
                    return kvTransForm.GetFloat3("position");
                else { Debug.Error("Get onlyAI Position is ERROR !"); return default(Vector3); }
            }
            set 
            {
                if (kvTransForm != null)
                    kvTransForm.Set("position", value);
                else Debug.Error("Set onlyAI Position is ERROR !");
            }
        }

        //剧情世界
        int dramaSpace = -1;
        /// <summary>
        /// dramaSpace starts at -1 and is only set from a non-empty Director table. With -1,
        /// PickDrama releases every reserved NPC and never starts a player drama. DisposableNpc
        /// holds NPCs that a ready drama has reserved as disposable actors.
        /// </summary>
        List<Drama> dramaList = new List<Drama>();

        //被导演挑选的NPC
        List<Npc> DisposableNpc = new List<Npc>();

        /// <summary>
        /// 单个AI
        /// </summary>
        /// <param name="_templateID">模版ID</param>
        /// <param name="pos">AI位置</param>
        /// <param name="direction">AI朝向</param>
        public OnlyAI(int _templateID, Vector3 pos, int direction)
        {
            // Every failure below is logged and swallowed, so the object can come out half built;
            // IsExist reports whether the root and application tables exist.
            try
            {
              if (templateList == null)
              {
                  templateList = new Table(Environment.CurrentDirectory + "\\GameWorld\\GameObject\\onlyai_template.json");
              }

              // The stored path is concatenated straight onto the current directory, so it has to
              // begin with a path separator.
              string templatePath = templateList.GetString(_templateID.ToString());
              Table logicData = new Table(Environment.CurrentDirectory + templatePath);
              // An empty table counts as a failed load; the throw goes to the catch below and
              // leaves kvTable null.
              if (logicData == null || logicData.IsEmpty())
              {
                  logicData = null;
                  throw new Exception("Load onlyAI template fail ! ID : " + _templateID.ToString() + " - path : " + templatePath);
              }

              //创建NPC
              kvTable = GameWorld.Instance.CreateObject(0);
              // If CreateObject returns null, none of the sections are attached and no dramas are
              // built.
              if (kvTable != null)
              {
                  Table logic = logicData.GetTable("logic");
                  if (logic != null)
                  {
                      kvTable.Set("logic", logic);
                      kvLogic = kvTable.GetTable("logic");
                      if (kvLogic != null)
                      {
                          // Set only after kvLogic exists, because the setter writes into kvLogic
                          // and only logs an error without it.
                          templateID = _templateID;
                      }
                  }
                  logic = null;

                  Table Application = logicData.GetTable("application");
                  if (Application != null)
                  {
                      kvTable.Set("application", Application);
                      kvApplication = kvTable.GetTable("application");
                      if (kvApplication != null)
                      {
                          // Without a transform table the position and direction are dropped, and
                          // Position returns a default vector when the dramas are created.
                          kvTransForm = kvApplication.GetTable("transform");
                          if (kvTransForm != null)
                          {
                              kvTransForm.Set("position", pos);
                              kvTransForm.Set("direction", direction);
                          }
                      }
                  }
                  Application = null;

                  //初始化Drama
                  Table dramaTable = logicData.GetTable("AI");
                  if(dramaTable != null)
                  {
                      //添加AI
                      kvTable.Set("AI", dramaTable);
                      AI = dramaTable.GetString("name");

                      //获取导演和剧情
                      Table directorTable = dramaTable.GetTable("Director");
                      if (directorTable != null && !directorTable.IsEmpty())
                      {
                          //剧情世界半径
                          dramaSpace = directorTable.GetInteger("dramaSpace");
                          //玩家查找半径
                          int playerSpace = directorTable.GetInteger("playerSpace");
                          //剧本
                          Table all = directorTable.GetTable("drama");
                          // Entries are read by the keys "0" to count-1, so the list must be
                          // numbered from 0 without gaps. A missing "drama" table throws here and
                          // is caught by the handler below.
                          UInt32 dramaCount = all.GetCount();
                          for (int i = 0; i < dramaCount; i++)
                          {
                              Table dramaTable2 = all.GetTable(i.ToString());
                              int dramaID = dramaTable2.GetInteger("id");
                              int dramaCD = dramaTable2.GetInteger("cd");
                              //创建剧本
                              Drama drama = DramaMgr.GetInstance().GetDrama(Position, dramaID, dramaSpace, playerSpace, dramaCD);
                              // The manager may return null for a drama it cannot create; such
                              // entries are skipped.
                              if(drama != null)
                                dramaList.Add(drama);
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
        /// The root table alone is not enough: a template without an "application" section also
        /// makes this false.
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
        /// The application table is deprived first and the root destroyed after it. A second call
        /// does nothing, because kvTable is already null.
        /// </summary>
        public void Destroy()
        {
            // deprive logic table's reference in application table
            if (kvTable != null)
            {
                if (kvApplication != null)
                {
                    GameWorld.Instance.DepriveObject(kvApplication);
                    kvApplication = null;
                }

                GameWorld.Instance.DestroyObject(kvTable);
                kvTable = null;
            }
        }

        #region Logic
        #region Drama
        //Drama
        //重新加载剧本
        public void ReLoadDrama()
        {
            //停止该AI所有剧情
            for (int i = 0; i < dramaList.Count; i++)
            {
                Drama drama = dramaList[i];
                // The old dramas are stopped before the list is cleared, so none keeps playing
                // without a reference here.
                drama.Stop();
            }
            dramaList.Clear();
            //重新获取模板
            string templatePath = templateList.GetString(templateID.ToString());
            Table logicData = new Table(Environment.CurrentDirectory + templatePath);
            if (logicData == null || logicData.IsEmpty())
            {
                logicData = null;
                throw new Exception("Load npc template fail ! ID : " + templateID.ToString() + " - path : " + templatePath);
            }
            //初始化Drama
            Table dramaTable = logicData.GetTable("AI");
            if (dramaTable != null)
            {
                //获取导演和剧情
                Table directorTable = dramaTable.GetTable("Director");
                if (directorTable != null && !directorTable.IsEmpty())
                {
                    //剧情世界半径
                    int dramaSpace = directorTable.GetInteger("dramaSpace");
                    //玩家查找半径
                    int playerSpace = directorTable.GetInteger("playerSpace");
                    //剧本
                    Table all = directorTable.GetTable("drama");
                    UInt32 dramaCount = all.GetCount();
                    for (int i = 0; i < dramaCount; i++)
                    {
                        Table dramaTable2 = all.GetTable(i.ToString());
                        int dramaID = dramaTable2.GetInteger("id");
                        int dramaCD = dramaTable2.GetInteger("cd");
                        //创建剧本
                        Drama drama = DramaMgr.GetInstance().GetDrama(Position, dramaID, dramaSpace, playerSpace, dramaCD);
                        if (drama != null)
                            dramaList.Add(drama);
                    }
                }
            }
            Debug.Output("**************Drama List Reload Complete !**************");
        }
#endregion

        #region Out Put
        /// <summary>
        /// 频道输出
        /// </summary>
        /// <param name="Message">频道信息</param>
        public void Say(string Message)
        {
            GameWorld.Instance.Output(Message, 3);//屏幕和聊天窗口输出
        }
        #endregion

        /// <summary>
        /// 获取玩家位置
        /// </summary>
        public Vector3 GetPlayerPostion()
        {
            return SceneMgr.GetInstance().GetPlayer().Position;
        }

        /// <summary>
        /// 获取过客Npc刷新时间
        /// </summary>
        public float GetPassersNpcTime()
        {
            return SceneMgr.GetInstance().passersNpcTime;
        }

        /// <summary>
        /// 过程驱动方法
        /// </summary>
        public bool BeginDrama()
        {
            // Plays every drama whatever its state; the result is always true.
            for (int i = 0; i < dramaList.Count; i++)
            {
                Drama drama = dramaList[i];
                drama.Play();
            }
            return true;
        }

        /// <summary>
        /// It first releases reserved NPCs, then tries to cast actors into each idle drama. When a
        /// drama reports that it is ready, its disposable actors are reserved.
        /// </summary>
        public bool PickDrama()
        {
            //排除被导演已经选走并且不在自己身边的演员
            List<Npc> removeList = new List<Npc>();
            for (int i = 0; i < DisposableNpc.Count; i++)
            {                
                if (DisposableNpc[i] != null && DisposableNpc[i].kvTable != null)
                {
                    // For example, with dramaSpace 10, a reserved NPC more than 12 units away is
                    // released.
                    if (CustomFunction.GetPointDistance2D(DisposableNpc[i].Position, Position) > dramaSpace * 1.2f)
                    {     
                        removeList.Add(DisposableNpc[i]);
                    }
                }
                else
                {
                    // Null entries and NPCs whose table is gone are released too.
                    removeList.Add(DisposableNpc[i]);
                }
            }
            // Removal is done in a second pass so that the index loop above does not skip any
            // entries.
            for (int i = 0; i < removeList.Count; i++)
            {
                DisposableNpc.Remove(removeList[i]);
            }

            int playDistance = CustomFunction.GetPointDistance2D(Position, GetPlayerPostion());
            for (int i = 0; i < dramaList.Count; i++)
            {
                Drama drama = dramaList[i];
                // A drama is considered only when it is not already acting. A player drama also
                // needs the player closer than dramaSpace; other dramas ignore the player.
                if (!drama.action && ((drama.playerDrama && playDistance < dramaSpace) || !drama.playerDrama))
                {
                    //选择演员
                    List<Npc> allNpc = NpcMgr.GetInstance().GetNpcAroundPosition(Position, dramaSpace);
                    foreach (KeyValuePair<int, DramaActorNpcNeed> jobNeed in drama.jobNeeds)
                    {
                        foreach (Npc npc in allNpc)
                        {
                            bool isHave = false;
                            for (int job = 0; job < jobNeed.Value.job.Count; job++)
                            {
                                if (jobNeed.Value.job[job] == npc.Job)
                                    isHave = true;
                            }
                            // A candidate must have one of the needed jobs, must not be reserved,
                            // and must match the need's static type.
                            if (isHave && !DisposableNpc.Contains(npc) && jobNeed.Value.type == npc.actorStaticType)
                            {
                                if (drama.SetActorNpcNeed(jobNeed.Key, npc))
                                {
                                    // Once an NPC is accepted it is removed from the candidates,
                                    // so it fills only one need per drama. The break leaves the
                                    // foreach at once, before the modified list is enumerated
                                    // again.
                                    allNpc.Remove(npc);
                                    break;
                                }
                            }
                        }
                    }
                    if (drama.CheckReady(dramaList, Position, dramaSpace))
                    {
                        // jobNeeds is indexed by key 0 to Count-1 here, so its keys must be
                        // numbered from 0 without gaps.
                        for (int i1 = 0; i1 < drama.jobNeeds.Count; i1++)
                        {
                            if (drama.jobNeeds[i1].disposable)
                                DisposableNpc.Add(drama.jobNeeds[i1].npc);
                        }
                    }
                }
            }
            return true;
        }
        #endregion
    }
}
