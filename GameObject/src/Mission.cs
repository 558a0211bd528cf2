/*
 * Wraps one quest built from a JSON template: the template ID is looked up in a shared index file,
 * the referenced template's "mission" table is stored in a world object, and every property reads
 * or writes that table. The objective tree lives under "Parent", a list keyed "0", "1", and so on,
 * whose entries may hold a "Child" list of the same shape; nodes carry describe, complete, fail,
 * time, QuestValue, Condition, Award and Group fields. An outside manager drives it: CheckTime
 * counts down once per call, kill updates mark nodes complete and call CheckComplete, and setting
 * complete pays out through GetAward and raises the completion event. Construction errors are only
 * logged, so most accessors cope with null tables by logging and returning defaults.
 */
using Mathematics;
using Script;
using System;

namespace GameObject
{
  public class Mission
  {
    /// <summary>
    /// 任务分类
    /// </summary>
    public string QuestSub
    {
      // Uses the enum name of type, so a mission whose tables failed to load reports the none
      // member.
      get 
      { 
        return type.ToString(); 
      }
    }

    /// <summary>
    /// 任务名
    /// </summary>
    public string QuestName
    {
      get
      {
        return name;
      }
    }

    /// <summary>
    /// 任务描述
    /// </summary>
    public string QuestDes
    {
      // The text is a leading newline, the mission describe, a status word when complete or
      // failed, then GetMissionInfo for each parent followed by its children in index order.
      // Unlike the other accessors it throws when kvMission is null, and it returns null, dropping
      // the text built so far, when there is no Parent list.
      get
      {
        string result = "\n";
        if (kvMission != null)
        {
          result += kvMission.GetString("describe");
        }
        else 
        {
          throw new Exception("Get mission is ERROR !");
        }

        if (complete)
        {
          result += "Mission Complete";
        }
        else if (fail)
        {
          result += "Mission Fail";
        }

        Table pList = GetParentList();
        if (pList == null) return null;

        uint pCount = pList.GetCount();
        for (int i = 0; i < pCount; i++)
        {
          // List entries are keyed by their index written as a string.
          Table p = pList.GetTable(i + "");
          if (p != null)
          {
            result += GetMissionInfo(p);
            Table cList = p.GetTable("Child");
            if (cList != null)
            {
              uint cCount = cList.GetCount();
              for (int j = 0; j < cCount; j++)
              {
                Table c = cList.GetTable(j + "");
                if (c != null)
                {
                  result += GetMissionInfo(c);
                }
              }
            }
          }
        }
        return result;
      }
    }

    /// <summary>
    /// Index from template ID (as a string key) to a template path; it is loaded on the first
    /// construction and shared by every Mission.
    /// </summary>
    static Table missionTemplateList = null;
    /// <summary>
    /// Kept on kvTable itself, not in the mission sub-table like the other fields.
    /// </summary>
    public string name 
    {
      get 
      {
        if (kvTable != null)
        {
          return kvTable.GetString("name");
        }
        else
        {
          Debug.Error("Get mission name is ERROR !");
          return "";
        }
      } 
      private set
      {
        if (kvTable != null)
        {
          kvTable.Set("name", value);
        }
        else Debug.Error("Set mission name is ERROR !");
      }
    }

    /// <summary>
    /// Read from the "csid" field of the world object and cast from a signed 64-bit value; this
    /// class never writes it.
    /// </summary>
    public ulong ID
    {
      get 
      {
        if (kvTable != null)
        {
          return (ulong)kvTable.GetInteger64("csid");
        }
        else
        {
          Debug.Error("Get mission ID is ERROR !");
          return 0;
        }
      }
    }

    public int templateID
    {
      get 
      {
        if (kvMission != null)
        {
          return kvMission.GetInteger("templateID");
        }
        else
        {
          Debug.Error("Get mission templateID is ERROR !");
          return 0;
        }
      }
      private set
      {
        if (kvMission != null)
        {
          kvMission.Set("templateID", value);
        }
        else Debug.Error("Set mission templateID is ERROR !");
      }
    }

    /// <summary>
    /// Stored as an integer; the getter casts it back without any range check.
    /// </summary>
    public MissionType type
    {
      get 
      {
        if (kvMission != null)
        {
          return (MissionType)kvMission.GetInteger("type");
        }
        else
        {
          Debug.Error("Get mission type is ERROR !");
          return MissionType.none;
        }
      }
      private set
      {
        if (kvMission != null)
        {
          kvMission.Set("type", (int)value);
        }
        else Debug.Error("Set mission type is ERROR !");
      }
    }

    /// <summary>
    /// Mission-wide countdown measured in CheckTime calls; -1 means no limit.
    /// </summary>
    public int time
    {
      get
      {
        if (kvMission != null)
        {
          return kvMission.GetInteger("time");
        }
        else
        {
          Debug.Error("Get mission time is ERROR !");
          return 0;
        }
      }
      set
      {
        if (kvMission != null)
        {
          kvMission.Set("time", value);
        }
        else Debug.Error("Set mission time is ERROR !");
      }
    }


    /// <summary>
    /// 任务是否完成
    /// </summary>
    public bool complete
    {
      get
      {
        if (kvMission != null)
        {
          // Any nonzero stored value counts as true.
          return kvMission.GetInteger("complete") == 0 ? false : true;
        }
        else
        {
          Debug.Error("Get mission complete is ERROR !");
          return false;
        }
      }
      // Setting true stores 1, then pays the awards and raises the completion event with the
      // template ID; this happens on every true assignment, even when already complete, while
      // setting false only stores 0.
      set
      {
        if (kvMission != null)
        {
          kvMission.Set("complete", value == true ? 1 : 0);
          if (value)
          {
            GetAward();
            GameEvent.ScriptEvent.MissionCompleteArgs e = new GameEvent.ScriptEvent.MissionCompleteArgs();
            e.missionTemplateID = templateID;
            GameEvent.ScriptEvent.MissionCompleteEvent(this, e);
          }
        }
        else Debug.Error("Set mission complete is ERROR !");
      }
    }

    public bool fail
    {
      get
      {
        if (kvMission != null)
        {
          return kvMission.GetInteger("fail") == 0 ? false : true;
        }
        else
        {
          Debug.Error("Get mission fail is ERROR !");
          return false;
        }
      }
      // Same pattern as complete, but it raises the failure event and gives no award.
      set
      {
        if (kvMission != null)
        {
          kvMission.Set("fail", value == true ? 1 : 0);
          if (value)
          {
            GameEvent.ScriptEvent.MissionFailArgs e = new GameEvent.ScriptEvent.MissionFailArgs();
            e.missionTemplateID = templateID;
            GameEvent.ScriptEvent.MissionFailEvent(this, e);
          }
        }
        else Debug.Error("Set mission fail is ERROR !");
      }
    }

    /// <summary>
    /// kvTable is the world object made for this mission and kvMission its "mission" sub-table,
    /// where the objective tree and status fields live; both stay null if construction fails.
    /// </summary>
    Table kvTable = null;
    Table kvMission = null;
    /// <summary>
    /// Steps run in order: index lookup, template file, world object, then the mission table;
    /// templateID can only be written after kvMission exists because its setter targets that table.
    /// Every failure is logged and swallowed, leaving a Mission whose getters return defaults.
    /// </summary>
    public Mission(int _templateID)
    {
      try
      {
        if (missionTemplateList == null)
        {
          missionTemplateList = new Script.Table(Environment.CurrentDirectory + "\\GameWorld\\GameObject\\mission_template.json");
        }

        // The stored path is appended directly to the current directory with no separator added,
        // so it must begin with one.
        string path = missionTemplateList.GetString("" + _templateID);

        Table templateTable = new Script.Table(Environment.CurrentDirectory + path);
        if (templateTable == null || templateTable.IsEmpty())
        {
          throw new Exception("Load mission template fail ! ID : " + _templateID + " - path : " + path);
        }

        kvTable = GameWorld.Instance.CreateObject(0);
        if (kvTable != null)
        {
          string name = templateTable.GetString("name");
          this.name = name;

          Table mission = templateTable.GetTable("mission");
          kvTable.Set("mission", mission);
          // kvMission is read back from kvTable after the Set, so later writes go to the table
          // that kvTable holds under "mission".
          kvMission = kvTable.GetTable("mission");  
          
          if (kvMission != null)
          {
            templateID = _templateID;
          }
          else
          {
            throw new Exception("Load mission Table is empty ! ID : " + _templateID + " - path : " + path);
          }
        }
        else
        {
          throw new Exception("Create empty Table is fail ! ID : " + _templateID + " - path : " + path);
        }
      }
      catch (Exception e)
      {
        Debug.Output(e.ToString());
      }
    }

    /// <summary>
    /// The sub-table is passed to DepriveObject before the world object is destroyed; both fields
    /// are nulled, so calling Destroy again does nothing.
    /// </summary>
    public void Destroy()
    {
      try
      {
        if (kvTable != null)
        {
          if (kvMission != null)
          {
            GameWorld.Instance.DepriveObject(kvMission);
            kvMission = null;
          }
          GameWorld.Instance.DestroyObject(kvTable);
          kvTable = null;
        }
      }
      catch (Exception e)
      {
        Debug.Output(e.ToString());
      }
    }

    /// <summary>
    /// 获取指定任务的描述信息
    /// </summary>
    /// <param name="target">任务目标结点</param>
    public string GetMissionInfo(Table target)
    {
      try
      {
        string result = "";
        if (target != null)
        {
          result += ("\n\t" + target.GetString("describe"));

          // A completed node ends with 完成 and a failed one with 失败, and neither shows its
          // condition or time.
          int complete = target.GetInteger("complete");
          int fail = target.GetInteger("fail");
          if (complete > 0)
          {
            result += "\n\t\t完成";
            return result;
          }
          else if (fail > 0)
          {
            result += "\n\t\t失败";
            return result;
          }

          Table condition = target.GetTable("Condition");
          int QuestValue = target.GetInteger("QuestValue");
          if (condition != null)
          {
            int count = condition.GetInteger("count");
            MissionTargetType type = (MissionTargetType)condition.GetInteger("type");
            int targetID = condition.GetInteger("id");
            result += ("    " + type);
            // For count 2 and QuestValue 5 this adds "目标 ： <id>， 数量 ： 2 \ 5"; the escaped
            // backslash prints as one character.
            result += ("\n    目标 ： " + targetID + "， 数量 ： " + count + " \\ " + QuestValue);
          }

          int lTime = target.GetInteger("time");
          // -1 means the node is untimed; fail is always 0 here because failed nodes already
          // returned above.
          if (lTime != -1 && fail != 1)
          {
            result += ("\n    时间 ： " + lTime);
          }
        }
        return result;
      }
      catch (Exception e)
      {
        Debug.Output(e.ToString());
        return "";
      }
    }

    /// <summary>
    /// Index from award ID to an award file path, loaded once and shared by every Mission like the
    /// mission index.
    /// </summary>
    static Table awardTemplateList = null;
    /// <summary>
    /// 给予奖励
    /// </summary>
    public void GiveAward(int awardID)
    {
      try
      {
        if (awardTemplateList == null)
        {
          awardTemplateList = new Script.Table(Environment.CurrentDirectory + "\\GameWorld\\GameObject\\award_template.json");
        }

        string path = awardTemplateList.GetString("" + awardID);
        // Award file entries are keyed by index strings, and each is read for its type and value.
        Table attrTable = new Script.Table(Environment.CurrentDirectory + path);
        if (attrTable == null || attrTable.IsEmpty())
        {
          throw new Exception("Load award template fail ! ID : " + awardID + " - path : " + path);
        }

        uint count = attrTable.GetCount();
        for (int i = 0; i < count; ++i)
        {
          Table values = attrTable.GetTable("" + i);
          int attrType = values.GetInteger("type");
          int attrValue = values.GetInteger("value");
        }
      }
      catch (Exception e)
      {
        Debug.Output(e.ToString());
      }      
    }

    /// <summary>
    /// 领取当前任务的奖励
    /// </summary>
    public void GetAward()
    {
      try
      {
        // Runs only for a completed, unfailed mission. It gives the mission's own Award IDs, then
        // those of every parent and every child, whatever each node's own complete or fail flag
        // says.
        if (complete && !fail)
        {
          
          Table award = kvMission.GetTable("Award");
          if (award != null && award.GetCount() != 0)
          {
            for (int j = 0; j < award.GetCount(); j++)
            {
              int awardID = award.GetInteger("" + j);
              GiveAward(awardID);
            }
          }

          // With no Parent list, GetCount throws on null and the catch logs it, after the
          // mission-level awards have already been given.
          Table pList = GetParentList();
          uint pCount = pList.GetCount();
          for (int i = 0; i < pCount; i++)
          {
            Table p = pList.GetTable("" + i);
            if (p != null)
            {
              Table pAward = p.GetTable("Award");
              if (pAward != null && pAward.GetCount() != 0)
              {
                for (int j = 0; j < pAward.GetCount(); j++)
                {
                  int awardID = pAward.GetInteger("" + j);
                  GiveAward(awardID);
                }
              }
              
              Table cList = p.GetTable("Child");
              if (cList != null && cList.GetCount() != 0)
              {
                for (int j = 0; j < cList.GetCount(); j++)
                {
                  Table c = cList.GetTable(j + "");
                  if (c != null)
                  {
                    Table cAward = c.GetTable("Award");
                    if (cAward != null && cAward.GetCount() != 0)
                    {
                      for (int k = 0; k < cAward.GetCount(); k++)
                      {
                        int awardID = cAward.GetInteger("" + k);
                        GiveAward(awardID);
                      }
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

    /// <summary>
    /// 检测当前任务是否完成
    /// </summary>
    public void CheckComplete()
    {
      try
      {
        // Parents are bucketed by their Group value, each bucket holding one flag per parent that
        // is complete and not failed.
        System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<bool>> groups = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<bool>>();

        //先搜集Group
        Table pList = GetParentList();
        uint pCount = pList.GetCount();
        for (int i = 0; i < pCount; i++)
        {
          Table p = pList.GetTable("" + i);
          if (p != null)
          {
            int group = p.GetInteger("Group");
            int complete = p.GetInteger("complete");
            int fail = p.GetInteger("fail");

            if (!groups.ContainsKey(group))
            {
              System.Collections.Generic.List<bool> list = new System.Collections.Generic.List<bool>();
              list.Add(complete == 1 && fail == 0 ? true : false);
              groups.Add(group,list);
            }
            else
            {
              System.Collections.Generic.List<bool> list = groups[group];
              list.Add(complete == 1 && fail == 0 ? true : false);
            }
          }
        }

        // The mission completes when any single group has all its parents done; child nodes are
        // not consulted. Example: groups 0 → [true, false] and 1 → [true] complete the mission
        // through group 1.
        foreach (var e in groups.Values)
        {
          bool result = true;
          for (int j = 0; j < e.Count; j++)
          {
            if (!e[j])
              result = false;
          }

          // The !complete check keeps the award and event from firing again when a further group
          // also qualifies.
          if (result && !complete)
          {
            complete = true;
          }
        }
      }
      catch (Exception e)
      {
        Debug.Output(e.ToString());
      }
    }

    /// <summary>
    /// 检测当前任务是否超时
    /// </summary>
    public bool CheckTime()
    {
      try
      {
        if (complete || fail) return false; // 已完成或已失败的任务不再计时
        // Example: time 1 becomes 0, so the mission fails and true is returned before any node is
        // counted down.
        if (time != -1)
        {
          time--;
          if (time <= 0)
          {
            fail = true;
            return true;
          }
        }

        Table pList = GetParentList();
        if (pList == null) return false;
        // result turns true once any timed parent or child is decremented, so the caller knows to
        // refresh; a node reaching 0 is marked failed but the mission itself is not failed here.
        bool result = false;
        uint pCount = pList.GetCount();
        for (int i = 0; i < pCount; i++)
        {
          Table p = pList.GetTable("" + i);
          if (p != null)
          {
            int pTime = p.GetInteger("time");
            if (pTime != -1)
            {
              pTime--;
              if (pTime <= 0)
              {
                p.Set("fail", 1);
                p.Set("time", -1); // 失败的目标不再计时
              }
              else
              {
                p.Set("time", pTime);
              }
              result = true;
            }

            Table cList = p.GetTable("Child");
            if (cList != null && cList.GetCount() != 0)
            {
              for (int j = 0; j < cList.GetCount(); j++)
              {
                Table c = cList.GetTable(j + "");
                if (c != null)
                {
                  int cTime = c.GetInteger("time");
                  if (cTime != -1)
                  {
                    cTime--;
                    if (cTime <= 0)
                    {
                      c.Set("fail", 1);
                      c.Set("time", -1);
                    }
                    else
                    {
                      c.Set("time", cTime);
                    }
                    result = true;
                  }
                }
              }
            }
          }
        }
        return result;
      }
      catch (Exception e)
      {
        Debug.Output(e.ToString());
        return false;
      }
    }

    /// <summary>
    /// 获取Limit表
    /// </summary>
    public Table GetLimitTable()
    {
      try
      {
        // A null kvMission throws here and is turned into a logged null, as in GetParentList.
        return kvMission.GetTable("limit");
      }
      catch (Exception e)
      {
        Debug.Output(e.ToString());
        return null;
      }
    }
    
    /// <summary>
    /// 获取父目标节点
    /// </summary>
    public Table GetParentList()
    {
      try
      {
        return kvMission.GetTable("Parent");
      }
      catch (Exception e)
      {
        Debug.Output(e.ToString());
        return null;
      }
    }

    /// <summary>
    /// 获取父目标节点
    /// </summary>
    public Table GetParent(int index)
    {
      try
      {
        Table parentList = kvMission.GetTable("Parent");
        // Only an index above the count is rejected; any other index, negatives included, goes on
        // to the key lookup.
        if (parentList.GetCount() < index) return null;

        Table parent = parentList.GetTable("" + index);
        return parent;
      }
      catch (Exception e)
      {
        Debug.Output(e.ToString());
        return null;
      }
    }

    /// <summary>
    /// 获取任务目标结点
    /// </summary>
    public Table GetChild(int pIndex, int cIndex)
    {
      try
      {
        Table parent = GetParent(pIndex);
        if (parent != null)
        {
          Table childList = parent.GetTable("Child");
          // Same bound rule as GetParent, applied to the child list; a parent without a Child list
          // throws on null and yields a logged null.
          if (childList.GetCount() < cIndex) return null;

          Table child = childList.GetTable("" + cIndex);
          return child;
        }
        return null;
      }
      catch (Exception e)
      {
        Debug.Output(e.ToString());
        return null;
      }
    }
  }
}
