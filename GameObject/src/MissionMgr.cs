/*
 * Keeps the player's missions keyed by template ID, plus three lookups from a condition's target
 * ID to the MissionTarget that locates it in a mission's objective tree, one each for kill, talk
 * and item conditions. AddMission builds a Mission, checks its level limit, registers every parent
 * and child condition in those lookups, and only then stores it; a failure destroys the mission
 * and unregisters whatever it had added. Kill reports arrive through CheckMission, which finds the
 * matching node, advances its count and may complete the mission. A frame handler hooked in the
 * constructor runs every mission's CheckTime at most once per 1000 ms.
 */
using System;
using Script;
using GameEvent;


namespace GameObject
{ 
  public class MissionMgr
  {
    /// <summary>
    /// Returns the live dictionary itself, so callers can change the manager's mission set through
    /// it.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, Mission> MissionIDList
    {
      get
      {
        return missionIDList;
      }
    }

    /// <summary>
    /// tick时间
    /// </summary>
    long cdTime = 0;

    /// <summary>
    /// 玩家任务
    /// </summary>
    private System.Collections.Generic.Dictionary<int, Mission> missionIDList = null;

    /// <summary>
    /// 任务目标表
    /// </summary>
    System.Collections.Generic.Dictionary<int, MissionTarget> killMissionList = null;
    /// <summary>
    /// Each lookup maps one target ID to a single MissionTarget, so two live objectives with the
    /// same type and target ID cannot coexist; AddMissionTarget rejects the second.
    /// </summary>
    System.Collections.Generic.Dictionary<int, MissionTarget> talkMissionList = null;
    System.Collections.Generic.Dictionary<int, MissionTarget> itemMissionList = null;    


    /// <summary>
    /// The dictionaries are created before subscribing because the frame handler reads
    /// missionIDList.
    /// </summary>
    public MissionMgr()
    {
        missionIDList = new System.Collections.Generic.Dictionary<int, Mission>();
        killMissionList = new System.Collections.Generic.Dictionary<int, MissionTarget>();
        talkMissionList = new System.Collections.Generic.Dictionary<int, MissionTarget>();
        itemMissionList = new System.Collections.Generic.Dictionary<int, MissionTarget>();

        GameWorldEvent.FrameActivateEvent += MissionTimeMgr;    
    }

    /// <summary>
    /// 任务时间监控
    /// </summary>
    public void MissionTimeMgr(object sender, EventArgs args)
    {
      GameWorldEvent.FrameActivateArgs e = (GameWorldEvent.FrameActivateArgs)args;
      // cdTime holds the next due time in ms. Example: with cdTime 0, a frame at 5000 runs the
      // checks and sets cdTime to 6000; frames up to and including 6000 are skipped and the next
      // one after runs.
      if(cdTime < e.TimeMilliseconds)
      {
          cdTime = e.TimeMilliseconds + 1000;

          foreach (var value in missionIDList.Values)
          {
            if (value.CheckTime())
            {
              // Raised once per mission that reports a change, so several timed missions can raise
              // it several times in one tick.
              ScriptEvent.UpdateQuestPanelEvent(this);
            }
          }
      }
    }

    /// <summary>
    /// 添加任务
    /// </summary>
    public MissionAddReturn AddMission(int template)
    {
      try
      {
        // The duplicate check uses the argument, while the store below uses the ID read back from
        // the mission.
        if (missionIDList.ContainsKey(template))
        {
          return MissionAddReturn.Already;
        }

        // The constructor logs its own failures; a mission whose tables failed to load passes the
        // limit check but is rejected by GetMissionTarget, since it has no Parent list.
        Mission mission = new Mission(template);
        // && short-circuits, so targets are registered only for missions that pass the level
        // limit; GetMissionTarget cleans up its own partial registrations when it fails.
        if (CanAddMission(mission) && GetMissionTarget(mission))
        {
          missionIDList.Add(mission.templateID, mission);

          ScriptEvent.OpenQuestPanelEvent(this);
          return MissionAddReturn.Success;
        }
        else
        {
          mission.Destroy();
          return MissionAddReturn.Unqualified;
        }
      }
      catch (Exception e)
      {
        Debug.Output(e.ToString());
        return MissionAddReturn.Unknown;
      }
    }

    /// <summary>
    /// 当前是否可以添加任务
    /// </summary>
    public bool CanAddMission(Mission mission)
    {
      try
      {
        // A missing player throws and is logged, which rejects the mission.
        Player player = SceneMgr.GetInstance().GetPlayer();
        
        Table limit = mission.GetLimitTable();
        if (limit != null)
        {
          Table level = limit.GetTable("level");
          if (level != null)
          {
            int min = level.GetInteger("min");
            int max = level.GetInteger("max");
            // Both bounds are inclusive: with min 10 and max 20, levels 10 and 20 pass while 9 and
            // 21 fail. A missing level table skips the check entirely.
            if (player.Level < min || player.Level > max) 
            {
              return false;
            }
          }
          
          // Only the level limit is enforced; a test entry is merely logged.
          Table test = limit.GetTable("test");
          if (test != null)
          {
            Debug.Output("WTF");
          }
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
    /// 检测任务目标条件
    /// </summary>
    public void CheckMission(MissionTargetType type, int id)
    {      
      try
      {
          // Only kill reports have a handler; item and talk reports change nothing, though the
          // panel update is still raised on every call that does not throw.
          switch (type)
          {
              case MissionTargetType.Kill:
                  CheckKillMision(id);
                  break;
              case MissionTargetType.Item:
                  break;
              case MissionTargetType.Talk:
                  break;
          }

          ScriptEvent.UpdateQuestPanelEvent(this);
      }
      catch (Exception e)
      {
          Debug.Output(e.ToString());
      }
    }

    /// <summary>
    /// 检查任务目标条件-杀
    /// </summary>
    private void CheckKillMision(int deathID)
    {
      try
      {
        // An ID with no registered kill target is ignored.
        if (killMissionList.ContainsKey(deathID))
        {
          MissionTarget target = killMissionList[deathID];
          // The indexer assumes the owning mission is still stored; if not, the
          // KeyNotFoundException is logged.
          Mission mission = missionIDList[target.missionTemplateID];
          if (!mission.complete && !mission.fail)
          {
            // childIndex -1 marks a parent-level objective; otherwise the target is child
            // childIndex of parent parentIndex.
            if (target.childIndex == -1)
            {
              Table p = mission.GetParent(target.parentIndex);
              if (p != null)
              {
                int complete = p.GetInteger("complete");
                int fail = p.GetInteger("fail");
                if(complete == 0 && fail != 1)
                {
                  int QuestValue = p.GetInteger("QuestValue");
                  Table condition = p.GetTable("Condition");
                  if(condition != null)
                  {
                      int count = condition.GetInteger("count");
                      count++;
                        
                      // Example: QuestValue 3 with a stored count of 2 makes count 3, so the node
                      // completes; on completion the new count is not written back and the stored
                      // count stays 2.
                      if(QuestValue <= count)
                      {
                          p.Set("complete", 1);
                          // Only a parent's completion can complete the mission; finishing a child
                          // just marks the child.
                          mission.CheckComplete();
                      }
                      else
                      {
                          condition.Set("count", count);
                      }
                  }
                }
              }
            }
            else
            {
              Table c = mission.GetChild(target.parentIndex, target.childIndex);
              if (c != null)
              {
                int complete = c.GetInteger("complete");
                int fail = c.GetInteger("fail");
                if(complete == 0 && fail != 1)
                {
                  int QuestValue = c.GetInteger("QuestValue");
                  Table condition = c.GetTable("Condition");
                  if(condition != null)
                  {
                      int count = condition.GetInteger("count");
                      count++;
                        
                      if(QuestValue <= count)
                      {
                          c.Set("complete", 1);
                      }
                      else
                      {
                          condition.Set("count", count);
                      }
                  }
                }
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

    private bool AddMissionTarget(MissionTarget missionTarget)
    {
      try
      {
        // Target IDs are unique per condition type across all missions; a repeat throws and comes
        // back as false. A type with no case here is accepted without being stored.
        switch (missionTarget.type)
        {
            case MissionTargetType.Kill:
                if (killMissionList.ContainsKey(missionTarget.targetID))
                {
                    throw new Exception("Mission parent condition targetID is REPEAT !, ID : " + missionTarget.targetID);
                }
                killMissionList.Add(missionTarget.targetID, missionTarget);
                break;
            case MissionTargetType.Item:
                if (itemMissionList.ContainsKey(missionTarget.targetID))
                {
                    throw new Exception("Mission parent condition targetID is REPEAT !, ID : " + missionTarget.targetID);
                }
                itemMissionList.Add(missionTarget.targetID, missionTarget);
                break;
            case MissionTargetType.Talk:
                if (talkMissionList.ContainsKey(missionTarget.targetID))
                {
                    throw new Exception("Mission parent condition targetID is REPEAT !, ID : " + missionTarget.targetID);
                }
                talkMissionList.Add(missionTarget.targetID, missionTarget);
                break;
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
    /// Registers a MissionTarget for every parent (child index -1) and every child of the mission.
    /// It needs a Parent list with at least one entry and a Condition on every node; any violation,
    /// or a duplicate target ID, throws. A null Parent list returns false with nothing registered.
    /// </summary>
    private bool GetMissionTarget(Mission mission)
    {
      try
      {
        Table pList = mission.GetParentList();
        if (pList != null)
        {
          uint pCount = pList.GetCount();
          if (pCount < 1)
          {
            throw new Exception("Mission parent target count is ERROR !, ID : " + mission.templateID);
          }
          for (int i = 0; i < pCount; i++)
          {
            Table p = pList.GetTable("" + i);
            if (p == null)
            {
              throw new Exception("Mission parent target index is ERROR !, ID : " + mission.templateID + ", index : " + i);
            }
            Table condition = p.GetTable("Condition");
            if (condition == null)
            {
              throw new Exception("Mission parent condition is ERROR !, ID : " + mission.templateID + ", index : " + i);
            }
            MissionTargetType type = (MissionTargetType)condition.GetInteger("type");
            int targetID = condition.GetInteger("id");

            if (!AddMissionTarget(new MissionTarget(type, mission.templateID, i, -1, targetID)))
            {
              throw new Exception("AddMissionTarget is ERROR !, ID : " + mission.templateID + ", index : " + i);
            }

            Table cList = p.GetTable("Child");
            if (cList != null)
            {
              uint cCount = cList.GetCount();
              for (int j = 0; j < cCount; j++)
              {
                Table c = cList.GetTable(j + "");
                if (c == null)
                {
                  throw new Exception("Mission parent target index is ERROR !, ID : " + mission.templateID + ", pIndex : " + i + ", cIndex : " + j);
                }
                Table cCondition = c.GetTable("Condition");
                if (cCondition == null)
                {
                  throw new Exception("Mission parent condition is ERROR !, ID : " + mission.templateID + ", index : " + i + ", cIndex : " + j);
                }
                MissionTargetType cType = (MissionTargetType)cCondition.GetInteger("type");
                int cTargetID = cCondition.GetInteger("id");
                if (!AddMissionTarget(new MissionTarget(cType, mission.templateID, i, j, cTargetID)))
                {
                  throw new Exception("AddMissionTarget is ERROR !, ID : " + mission.templateID + ", index : " + i + ", cIndex : " + j);
                }
              }
            }
          }
          return true;
        }

        return false;
      }
      catch (Exception e)
      {
        // Every target tagged with this template ID is removed from all three lookups, so a partly
        // registered mission leaves nothing behind.
        Debug.Output(e.ToString());
        RemoveMissionTargets(killMissionList, mission.templateID);
        RemoveMissionTargets(itemMissionList, mission.templateID);
        RemoveMissionTargets(talkMissionList, mission.templateID);
        return false;
      }
    }

    /// <summary>
    /// Keys are gathered first and removed afterward because a Dictionary cannot be modified while
    /// it is being enumerated.
    /// </summary>
    private void RemoveMissionTargets(System.Collections.Generic.Dictionary<int, MissionTarget> list, int templateID)
    {
      System.Collections.Generic.List<int> keys = new System.Collections.Generic.List<int>();
      foreach (var pair in list)
      {
        if (pair.Value.missionTemplateID == templateID)
        {
          keys.Add(pair.Key);
        }
      }
      foreach (int key in keys)
      {
        list.Remove(key);
      }
    }
  }
}
