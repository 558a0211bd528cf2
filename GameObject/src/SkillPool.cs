/*
 * Picks the next skill an NPC casts from configured skill pools, advancing a cursor that the
 * caller keeps between calls. Init walks the pool table once and caches three things: ring type to
 * pool, slot ID to slot position, and each slot's queue weights and skill counts. GetNextSkill
 * combines those caches with the live table. It keeps stepping through the current skill group
 * while skills remain; otherwise it follows the slot's NextSlot link and draws a new queue by
 * weight, skipping queues whose skills are all on cooldown. The chosen skill goes to the NPC found
 * by the id passed to Init.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mathematics;
using Script;

namespace GameObject
{
    /// <summary>
    /// Init must succeed first: GetNextSkill fails when no pool table is set, and it relies on the
    /// lookups that Init fills.
    /// </summary>
    public class SkillPool
    {
        /// <summary>
        /// These static fields are the cursor that only TestGetNextSkill passes to GetNextSkill.
        /// Being static, they are shared by every SkillPool instance. nPoolIndex starts at -1, so
        /// the first call counts as a pool change and starts at the first slot.
        /// </summary>
        private static int nPoolIndex = -1;

        private static int nQueueIndex = -1;

        private static int nGroupIndex = -1;

        private static uint uGroupCount = 0;

        private static int nSlotID = -1;

        private static int nDelayTime = 0;

        /// <summary>
        /// Pool count, stored at the end of a successful Init; it is only printed.
        /// </summary>
        private uint m_uNum = 0;

        /// <summary>
        /// Id of the NPC this pool casts for. It is looked up through SceneMgr on every cooldown
        /// check and every cast.
        /// </summary>
        private ulong m_id = 0;

        /// <summary>
        /// One entry per queue of a slot, in queue order: uCount is how many skills that queue's
        /// group holds, and nWeight is its draw weight from QueueWeight.
        /// </summary>
        private struct SkillQueueElem
        {
            public uint uCount;

            public int nWeight;
        }

        /// <summary>
        /// The setter replaces only the table and leaves the caches built by Init unchanged, so
        /// pools added this way are not found by ring type in GetNextSkill.
        /// </summary>
        public Table SkillPoolData
        {
            get
            {
                return m_tabSkillPoolData;
            }

            set
            {
                m_tabSkillPoolData = value;
            }
        }

        private Table m_tabSkillPoolData = null;

        /// <summary>
        /// Maps a ring type to a pool index. A ring ID can appear in only one pool, because a
        /// second Add of the same key throws and Init then returns false.
        /// </summary>
        private Dictionary<int, int> m_dicRingID2PoolIndex = null;

        /// <summary>
        /// Maps a SlotID to the slot's position in its own pool's Slot table. The key is the SlotID
        /// alone, so slot IDs must be unique across all pools or Add throws.
        /// </summary>
        private Dictionary<int, int> m_dicSlotID2Index = null;

        /// <summary>
        /// Maps a SlotID to its queue list, whose order matches the numbered entries of that slot's
        /// Queue table.
        /// </summary>
        private Dictionary<int, List<SkillQueueElem>> m_dicSlotQueue = null;

        public SkillPool()
        {
            m_dicRingID2PoolIndex = new Dictionary<int, int>();
            m_dicSlotID2Index = new Dictionary<int, int>();
            m_dicSlotQueue = new Dictionary<int, List<SkillQueueElem>>();
        }

        /// <summary>
        /// Logs and returns false when anything is missing or malformed: a null table, a pool
        /// without RingSet or Slot, a negative ring or slot ID, a slot without Queue, or fewer
        /// Queue entries than QueueWeight values. Any exception thrown inside the try, including
        /// one from a duplicate key, ends the same way.
        /// </summary>
        public bool Init(Table tabSkillPool, ulong uID)
        {
            try
            {
                m_id = uID;
                if (tabSkillPool == null)
                {
                    throw new Exception("[Error]There is wrong skill pool data!");
                }

                m_tabSkillPoolData = tabSkillPool;

                uint uPoolCount = m_tabSkillPoolData.GetCount();
                // Pools are numbered entries: pool i is read under the key i converted to a
                // string, for i from 0 up to GetCount.
                for (int i = 0; i < uPoolCount; ++i)
                {
                    Table table = m_tabSkillPoolData.GetTable(i.ToString());
                    if (table == null)
                    {
                        throw new Exception("[Error]Pool is null! index = " + i);
                    }

                    List<int> listRing = SemanticHelper.GetListFromTable<int>(table, "RingSet");
                    if (listRing == null)
                    {
                        throw new Exception("[Error]There is no ring set! Pool index = " + i);
                    }

                    for (int j = 0; j < listRing.Count; ++j)
                    {
                        int nRingID = listRing[j];
                        if (nRingID >= 0)
                        {
                            m_dicRingID2PoolIndex.Add(nRingID, i);
                        }
                        else
                        {
                            throw new Exception("[Error]Wrong Ring Type: " + nRingID);
                        }

                    }

                    Table tabSlot = table.GetTable("Slot");
                    if (tabSlot == null)
                    {
                        throw new Exception("[Error]There is no Slot data: Pool Index = " + i);
                    }

                    uint uSlotCount = tabSlot.GetCount();
                    for (int j = 0; j < uSlotCount; ++j)
                    {
                        Table tabSlotElem = tabSlot.GetTable(j.ToString());
                        if (tabSlotElem == null)
                        {
                            throw new Exception("[Error]Slot is null! index = " + i + "-" + j);
                        }

                        int nSlotID = tabSlotElem.GetInteger("SlotID");
                        if (nSlotID >= 0)
                        {
                            // Stores j, the position within this pool only; GetSlotTable later
                            // uses it as the key into the current pool's Slot table.
                            m_dicSlotID2Index.Add(nSlotID, j);
                        }
                        else
                        {
                            throw new Exception("[Error]Wrong Slot ID: " + nSlotID);
                        }

                        Table tabQueue = tabSlotElem.GetTable("Queue");
                        if (tabQueue == null)
                        {
                            throw new Exception("[Error]There is no Queue Data, Slot =  " + nSlotID);
                        }

                        List<SkillQueueElem> listSkillQueue = new List<SkillQueueElem>();
                        List<int> listQueueWeight = SemanticHelper.GetListFromTable<int>(tabSlotElem, "QueueWeight");
                        // The number of queues comes from QueueWeight. Each weight needs a Queue
                        // entry with the same index, while any extra Queue entries are ignored.
                        for (int k = 0; k < listQueueWeight.Count; ++k)
                        {
                            Table tabSkillData = tabQueue.GetTable(k.ToString());
                            if (tabSkillData == null)
                            {
                                throw new Exception("[Error]Weight and Queue is not consistent " + nSlotID);
                            }

                            SkillQueueElem elem = new SkillQueueElem();
                            elem.nWeight = listQueueWeight[k];
                            // Number of skills in the group; GetNextSkill uses it to decide when
                            // to leave the group.
                            elem.uCount = tabSkillData.GetCount();
                            listSkillQueue.Add(elem);

                        }

                        m_dicSlotQueue.Add(nSlotID, listSkillQueue);

                    }
                }

                m_uNum = uPoolCount;
                System.Console.WriteLine("Pool sum: " + m_uNum);
                // Dumps each slot's count and weight pairs to the console for inspection.
                foreach (KeyValuePair<int, List<SkillQueueElem>> kvp in m_dicSlotQueue)
                {
                    System.Console.WriteLine("Key = {0}, Value = ", kvp.Key);
                    foreach (SkillQueueElem sq in kvp.Value)
                    {
                        System.Console.Write(sq.uCount + " " + sq.nWeight + ", ");
                    }
                    System.Console.WriteLine("");
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// The ref arguments are the caller's cursor and must be passed back unchanged on the next
        /// call. A pool change resets the slot and queue, so any nPoolIndex that differs from the
        /// ring's pool starts fresh. On success the cursor points at the cast skill, uGroupCount
        /// holds its group size and nDelayTime holds its DelayTime. Any lookup failure is logged
        /// and returns false.
        /// </summary>
        public bool GetNextSkill(int nRingType, ref int nPoolIndex, ref int nQueueIndex, ref int nGroupIndex, ref uint uGroupCount, ref int nSlotID, ref int nDelayTime)
        {
            if (m_tabSkillPoolData == null)
            {
                Debug.Output("[Error]There is no skill pool data!");
                return false;
            }

            if (nRingType < 0)
            {
                Debug.Output("[Error]Ring Type is wrong!");
                return false;
            }

            int nNewPoolIndex;
            if (!m_dicRingID2PoolIndex.TryGetValue(nRingType, out nNewPoolIndex))
            {
                Debug.Output("[Error]There is no pool for Ring Type = " + nRingType);
                return false;
            }
            // Switching pools restarts at the pool's first slot, because nSlotID -1 makes
            // GetSlotTable use slot position 0.
            if (nNewPoolIndex != nPoolIndex)
            {
                nPoolIndex = nNewPoolIndex;
                nSlotID = -1;
                nQueueIndex = 0;
            }
            Table tabPool = m_tabSkillPoolData.GetTable(nPoolIndex.ToString());
            if (tabPool == null)
            {
                Debug.Output("[Error]There is no Pool Index = " + nPoolIndex);
                return false;
            }                     
            
            Table tabSlots = tabPool.GetTable("Slot");
            if (tabSlots == null)
            {
                Debug.Output("[Error]Slot data is empty!");
                return false;
            }

            // True means stay in the current queue and take its next skill; false means a new
            // queue must be drawn.
            bool bIsNewQueue = false;
            if (nSlotID >= 0 && nQueueIndex >= 0)
            {
                List<SkillQueueElem> listCountNumber = m_dicSlotQueue[nSlotID];
                if (listCountNumber != null && nQueueIndex < listCountNumber.Count)
                {
                    // Example: a group with uCount 3 yields group indexes 0, 1 and 2 on successive
                    // calls. On the fourth call 2 + 1 is not below 3, so the cursor moves on.
                    if (nGroupIndex + 1 < listCountNumber[nQueueIndex].uCount)
                    {
                        ++nGroupIndex;
                        bIsNewQueue = true;
                    }
                }
            }

            // With nSlotID -1 this is the pool's first slot; otherwise it is the current slot.
            Table tabSlotElem = GetSlotTable(ref tabSlots, nSlotID);
            if (nSlotID >= 0 && !bIsNewQueue)
            {
                // The current group is used up, so the cursor follows the slot's NextSlot link and
                // draws from that slot.
                nSlotID = tabSlotElem.GetInteger("NextSlot");
                tabSlotElem = GetSlotTable(ref tabSlots, nSlotID);
            }
            else if (nSlotID < 0)
            {
                // First call in this pool: take the first slot's own SlotID.
                nSlotID = tabSlotElem.GetInteger("SlotID");
            }

            Table tabQueue = tabSlotElem.GetTable("Queue");
            if (tabQueue == null)
            {
                Debug.Output("[Error]Queue is empty ");
                return false;
            }
            if (!bIsNewQueue)
            {
                if (!m_dicSlotQueue.ContainsKey(nSlotID))
                {
                    Debug.Output("[Error]There is no SlotID [" + nSlotID + "] Dictionary.");
                    return false;
                }

                // A queue gets weight 0 if it has no numbered group table or no skill off cooldown
                // for this ring, so it cannot be drawn.
                List<int> listValidWeight = new List<int>();
                List<SkillQueueElem> listCountNumber = m_dicSlotQueue[nSlotID];
                for (int k = 0; k < listCountNumber.Count; ++k)
                {
                    Table tabSkillGroup = tabQueue.GetTable(k.ToString());
                    listValidWeight.Add(tabSkillGroup != null && HasValidSkillInGroup(nRingType, tabSkillGroup) ? listCountNumber[k].nWeight : 0);
                }

                // This also fails when every weight is 0, since there is nothing to draw from.
                if (listValidWeight.Sum() <= 0)
                {
                    Debug.Output("[Error]No valid skill! ");
                    return false;
                }

                // Example: weights [3, 0, 5] sum to 8. A draw of 4 passes queue 0 (4 - 3 = 1),
                // passes queue 1 (1 is not below 0) and lands in queue 2.
                nQueueIndex = GetRandomIndex(listValidWeight);
                nGroupIndex = 0;
                uGroupCount = listCountNumber[nQueueIndex].uCount;
            }
            Table tabGroup = tabQueue.GetTable(nQueueIndex.ToString());
            if (tabGroup == null)
            {
                Debug.Output("[Error]Group is not exist. index = " + nQueueIndex);
                return false;
            }

            Table tabSkill = tabGroup.GetTable(nGroupIndex.ToString());
            if (tabSkill == null)
            {
                Debug.Output("[Error]Skill is null. index = " + nGroupIndex);
                return false;
            }
            int nSkillId = tabSkill.GetInteger("SkillID");
            // DelayTime is written to the cursor even when the skill ID check below fails.
            nDelayTime = tabSkill.GetInteger("DelayTime");

            Console.WriteLine("\t---GetNextSkill = " + nSkillId + ", DelayTime = " + nDelayTime);

            if (nSkillId <= 0)
            {
                Debug.Output("[Error]Skill id is wront. " + nSkillId);
                return false;
            }

            // The cast goes through the NPC registered under the id given to Init. A missing NPC
            // or a refused SetCastSkill fails the call after the cursor has already moved.
            Npc npc = SceneMgr.GetInstance().GetNpc(m_id);
            if (npc == null)
            {
                Debug.Output("[Error]npc is not exist. ");
                return false;
            }

            if (!npc.SetCastSkill(nSkillId))
            {
                Debug.Output("[Error]SetCastSkill failed. ");
                return false;
            }

            return true;
        }

        /// <summary>
        /// For a negative ID this returns the slot at position 0; otherwise it returns the slot at
        /// the position cached by Init. It logs and returns null when the ID is unknown or the
        /// table has no entry at that position. tabSlots is only read.
        /// </summary>
        private Table GetSlotTable(ref Table tabSlots, int nSlotID)
        {
            int nIndex = -1;
            if (nSlotID < 0)
            {
                nIndex = 0;
            }
            else
            {
                if (!m_dicSlotID2Index.ContainsKey(nSlotID))
                {
                    Debug.Output("[Error]Slot has no key = " + nSlotID);
                    return null;
                }

                nIndex = m_dicSlotID2Index[nSlotID];
            }

            Table elem = tabSlots.GetTable(nIndex.ToString());
            if (elem == null)
            {
                Debug.Output("[Error]Slot has no key = " + nSlotID);
                return null;
            }

            return elem;
        }


        /// <summary>
        /// Weighted pick: draws n in [0, total) and walks the list, subtracting each weight, until
        /// n falls below one; it returns 0 if none does. The total must not be negative, because
        /// Random.Next throws on a negative bound.
        /// </summary>
        private Int32 GetRandomIndex(List<int> listNumber)
        {
            Int32 index = 0;
            int nNumber = 0;
            foreach (int num in listNumber)
                nNumber += num;

            Random rand = new Random();
            Int32 n = (Int32)rand.Next(nNumber);
            for (Int32 i = 0; i < listNumber.Count; ++i)
            {
                if (n < listNumber[i])
                {
                    index = i;
                    break;
                }
                n -= listNumber[i];
            }
            return index;
        }

        /// <summary>
        /// True if any skill in the group has a current cooldown of 0 or less for this ring type on
        /// the NPC. It returns false when the NPC is not found, which gives every queue weight 0.
        /// </summary>
        private bool HasValidSkillInGroup(int nRingType, Table tabSkillGroup)
        {
            Npc npc = SceneMgr.GetInstance().GetNpc(m_id);
            if (npc == null)
                return false;

            uint uCount = tabSkillGroup.GetCount();
            for (int j = 0; j < uCount; ++j)
            {
                Table tabSkill = tabSkillGroup.GetTable(j.ToString());
                if (tabSkill != null && npc.GetRingSkillCurrentCD(nRingType, tabSkill.GetInteger("SkillID")) <= 0)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Draws a ring type from 0 up to but not including RingTypes.HighRing and runs one step on
        /// the shared static cursor, printing the cursor before and after. It returns true whatever
        /// GetNextSkill returned.
        /// </summary>
        public bool TestGetNextSkill()
        {
            Random rand = new Random();
            int nPoolType = rand.Next((int)RingTypes.HighRing);

            Console.WriteLine("[0]GetPoolSkill = " + nPoolType + ", " + nPoolIndex + ", " + nQueueIndex + ", " + nGroupIndex + ", " + uGroupCount + ", " + nSlotID + ", " + nDelayTime);
            GetNextSkill(nPoolType, ref nPoolIndex, ref nQueueIndex, ref nGroupIndex, ref uGroupCount, ref nSlotID, ref nDelayTime);
            Console.WriteLine("[1]GetPoolSkill = " + nPoolType + ", " + nPoolIndex + ", " + nQueueIndex + ", " + nGroupIndex + ", " + uGroupCount + ", " + nSlotID + ", " + nDelayTime);

            return true;
        }
    }
}
