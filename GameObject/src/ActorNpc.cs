/*
 * Picks and spawns NPCs of one job type from a pool of template IDs, and keeps the IDs of the NPCs
 * it has spawned in actorList up to a cap. Each spawn draws a random template while avoiding the
 * last few picks. It creates the NPC through the NpcMgr singleton and rejects it if its job does
 * not match. When NpcMgr destroys an NPC, it removes that ID from the pool registered under the
 * NPC's job.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mathematics;
using Script;
using GameEvent;

namespace GameObject
{
    public class ActorNpc
    {
        public List<ulong> actorList { get; private set; }
        JobType type = JobType.Nothing;
        List<int> idList = null;
        List<int> repeatList = null;
        int maxRepeat = 0;
        int maxCout = 0;

        public ActorNpc(JobType _type, List<int> _idList, int _maxCout)
        {
            type = _type;
            idList = _idList;
            // Half the pool size, rounded down, is how many recent picks are held back. Five IDs
            // give maxRepeat 2, while a single ID gives 0, so nothing is excluded.
            if (idList.Count > 1) { maxRepeat = idList.Count / 2; }
            else { maxRepeat = 0; };
            maxCout = _maxCout;
            actorList = new List<ulong>();
            repeatList = new List<int>();
        }

        public Npc CreateActorNpc(JobType _type, Vector3 pos, int dir)
        {
            try
            {
                // Once maxCout IDs are tracked, no more are spawned until entries leave actorList.
                if (actorList.Count >= maxCout) return null;

                System.Random ran = new System.Random();
                List<int> tempList = new List<int>();
                if (_type == type)
                {
                    // Candidates are the IDs that are not among the recent picks. When every ID is
                    // recent, the fallback below draws from the whole list. An empty idList makes
                    // idList[0] throw, and the catch turns that into null.
                    for (int i = 0; i < idList.Count; i++)
                    {
                        if (!repeatList.Contains(idList[i]))
                        {
                            tempList.Add(idList[i]);
                        }
                    }

                    int templateID = idList[0];
                    if (tempList.Count <= 0)
                    {
                        templateID = idList[ran.Next(0, idList.Count)];
                    }
                    else
                    {
                        templateID = tempList[ran.Next(0, tempList.Count)];
                    }
                    // Records the pick and drops the oldest ones, so at most maxRepeat stay
                    // excluded. A pick of -1 is recorded too, but it spawns nothing and returns
                    // null.
                    repeatList.Add(templateID);
                    while (repeatList.Count > maxRepeat)
                    {
                        repeatList.RemoveAt(0);
                    }

                    if (templateID != -1)
                    {
                        Npc npc = NpcMgr.GetInstance().CreateNpc(templateID, pos, dir);
                        if (npc == null) throw new Exception("CreateActorNpc ERROR ! ID : " + templateID.ToString());
                        // An NPC whose job differs from the requested type is destroyed again
                        // instead of being tracked, and the exception message logs its template
                        // ID.
                        if (npc.Job == _type)
                        {
                            actorList.Add(npc.ID);
                        }
                        else
                        {
                            NpcMgr.GetInstance().DestroyNpc(npc.ID);
                            throw new Exception("CreateActorNpc job ERROR ! ID : " + templateID.ToString());
                        }
                        return npc;
                    }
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
