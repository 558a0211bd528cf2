/*
 * Collects candidate spawn points for one NPC type and later spawns NPCs at them. Points flagged
 * as required each get an NPC. Optional points are shuffled, and a random number of them, bounded
 * by the table's min and max, are filled. Each added point updates percent, the share of the
 * min-to-max range already reached, and CompareTo orders instances by that value. A point's own
 * template is used unless it is 0, in which case one is drawn from the table's id list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mathematics;
using Script;
using ScriptCommon;

namespace GameObject
{
    public class BuildNpc : IComparable
    {
        public NpcType type { get; private set; }
        public float percent { get; private set; }
        int max;
        int min;
        int current;
        List<NpcPosition> must;
        List<NpcPosition> build;
        List<int> listID;

        public BuildNpc(NpcType _type, Table npclist)
        {
            try
            {
                // A failure anywhere in this table reading is only logged. Fields set before the
                // failure keep their values and the rest stay at their defaults.
                max = npclist.GetInteger("max");
                min = npclist.GetInteger("min");
                type = _type;
                percent = 0;

                must = new List<NpcPosition>();
                build = new List<NpcPosition>();
                listID = new List<int>();
                Table idList = npclist.GetTable("id");
                uint count = idList.GetCount();
                if (count < 1)
                {
                    throw new Exception("CreateBuildingNpc fail ! : ID list is empty");
                }
                // Entries are read under the keys "0", "1" and so on up to count - 1, and IDs of 0
                // are skipped.
                for (var i = 0; i < count; i++)
                {
                    int id = idList.GetInteger(i.ToString());
                    if (id != 0)
                    {
                        listID.Add(id);
                    }
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }
        }

        public float AddBuildNpc(Vector3 _pos, int _must, int _id)
        {
            if (_must != 0)
            {
                NpcPosition tempPosition = new NpcPosition();
                tempPosition.position = _pos;
                tempPosition.templateID = _id;
                must.Add(tempPosition);
            }
            else
            {
                NpcPosition tempPosition = new NpcPosition();
                tempPosition.position = _pos;
                tempPosition.templateID = _id;
                build.Add(tempPosition);
            }
            // Required and optional points both count toward current. With min 2 and max 6, the
            // fourth point gives (4 - 2) / (6 - 2) = 0.5, and once current passes max the value
            // rises above 1.
            current++;
            if (current > min)
            {
                percent = (float)(current - min) / (float)(max - min);
                return percent;
            }
            else
            {
                // While current is at or below min the result is 0, and percent keeps its previous
                // value.
                return 0;
            }
        }

        public int CompareTo(object obj)
        {
            try
            {
                int flag;
                BuildNpc tempNpc = obj as BuildNpc;
                // Equal percents return -1 rather than 0. An argument that is not a BuildNpc
                // causes a null dereference, which the catch logs and reports as 0.
                if (percent > tempNpc.percent)
                {
                    flag = 1;
                    return flag;
                }
                else
                {
                    flag = -1;
                    return flag;
                }
            }
            catch (Exception e)
            {
                Debug.Error(e.Message);
                return 0;
            }
        }

        public int CreateBuildingNpc(SceneMgr scene)
        {
            try
            {
                System.Random ran = new System.Random();
                int count = 0;
                if (must.Count > 0)
                {
                    // Every required point spawns one NPC, with a random template from listID when
                    // the point's templateID is 0.
                    for (var i = 0; i < must.Count; i++)
                    {
                        NpcPosition np = must[i];
                        int id = 0;
                        if (np.templateID == 0 && listID.Count > 0)
                        {
                            id = listID[ran.Next(0, listID.Count)];
                        }
                        else
                        {
                            id = np.templateID;
                        }
                        // If CreateNpc returns null, SetName throws and the catch returns 0, even
                        // though NPCs created before it remain in the scene.
                        Npc newNpc = NpcMgr.GetInstance().CreateNpc(id, np.position, np.direction, "", 0);
                        // Names run "<type> 0", "<type> 1" and so on across required and optional
                        // spawns, because count is shared between the two loops.
                        newNpc.SetName(type.ToString() + " " + count.ToString());
                        count++;
                    }
                }

                if (build.Count > 0)
                {
                    if (build.Count > 1)
                    {
                        // Swaps each slot with a random slot at or after it (a Fisher–Yates
                        // shuffle), so the first mount entries used below form a random subset.
                        for (var i = 0; i < build.Count - 1; i++)
                        {
                            var pos = ran.Next(i, build.Count);
                            NpcPosition temp = build[i];
                            build[i] = build[pos];
                            build[pos] = temp;
                        }
                    }
                    int mount;
                    // Chooses how many optional points to fill. With min 2 and max 4, six points
                    // give a random 2 to 4, three points give 2 or 3, and two or fewer points are
                    // all filled.
                    if (build.Count > min)
                    {
                        if (build.Count > max)
                        {
                            mount = ran.Next(min, max + 1);
                        }
                        else
                        {
                            mount = ran.Next(min, build.Count + 1);
                        }
                    }
                    else
                    {
                        mount = build.Count;
                    }
                    for (var i = 0; i < mount; i++)
                    {
                        NpcPosition np = build[i];
                        int id = 0;
                        if (np.templateID == 0 && listID.Count > 0)
                        {
                            id = listID[ran.Next(0, listID.Count)];
                        }
                        else
                        {
                            id = np.templateID;
                        }
                        Npc newNpc = NpcMgr.GetInstance().CreateNpc(id, np.position, np.direction, "", 0);
                        newNpc.SetName(type.ToString() + " " + count.ToString());
                        count++;
                    }

                }

                // The return value counts required and optional NPCs together.
                return count;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return 0;
            }

        }
    }
}
