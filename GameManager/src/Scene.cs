/*
 * Keeps one scene's player and its NPCs, keyed by NPC ID. The constructor builds the player and an
 * empty NPC table. CreateNpc adds an NPC only after its behavior starts. DestroyNpc stops that
 * behavior before destroying and unregistering the NPC. Failures are caught and logged, and the
 * caller gets null or false instead of an exception.
 */
using System;
using System.Collections.Generic;
using behaviac;

namespace GameManager
{
    using Script;
    using GameObject;

    public enum SceneID
    {
        testScene1 = 1,

        ChangAn = 2,

        testScene4 = 4,

        testScene5 = 5,

        testScene6 = 6,

        testScene8 = 8,
    }

    public class Scene
    {
        public uint ID;

        private GameObject.Player player;
        /// <summary>
        /// Holds only NPCs whose behavior started in CreateNpc; outside code can read the table but
        /// not replace it.
        /// </summary>
        public Dictionary<ulong, Npc> npcList
        {
            get;
            private set;
        }

        public Scene(uint sceneID)
        {
            npcList = new Dictionary<ulong, Npc>();
            player = new Player();
            player.UpdatePlayerData(1);
            ID = sceneID;
        }

        public void Destroy()
        {
            DestroyAllNpc();
            player.Destroy();
            ID = 0;
        }

        /// <summary>
        /// An NPC with a null or empty _AI, or whose behavior fails to start, is destroyed and null
        /// is returned, so it never enters npcList.
        /// </summary>
        public Npc CreateNpc(uint _templateID, Mathematics.Vector3 pos, string _AI)
        {
            try
            {
                Npc tmpNpc = new Npc((int)_templateID, pos, 0, "", -1);

                if (_AI != null && !_AI.Equals(""))
                {
                    if (BehaviacRuntime.Instance.StartBehavior(tmpNpc, _AI))
                    {
                        tmpNpc.AI = _AI;

                        // A duplicate ID makes Add throw, and the catch below turns that into a
                        // null return.
                        npcList.Add(tmpNpc.ID, tmpNpc);

                        return tmpNpc;
                    }
                    else
                    {
                        Debug.Output("加载AI [" + _AI + "] 失败！！");
                    }
                }
                tmpNpc.Destroy();
                return null;
            }
            catch (Exception ex)
            {
                Debug.Output(ex.Message);
                return null;
            }
        }

        public Player GetPlayer()
        {
            try
            {
                // Rebuilds the player the same way the constructor does if the field is null.
                if (player == null)
                {
                    player = new Player();
                    player.UpdatePlayerData(1);
                }
                return player;
            }
            catch (Exception ex)
            {
                Debug.Output(ex.Message);
                return null;
            }
        }

        public Npc GetNpc(ulong _ID)
        {
            try
            {
                // A missing ID makes the indexer throw KeyNotFoundException, which becomes a null
                // return.
                Npc tmpNpc = npcList[_ID];
                return tmpNpc;
            }
            catch (Exception ex)
            {
                Debug.Output(ex.Message);
                return null;
            }
        }

        public Dictionary<ulong, Npc>.ValueCollection GetAllNpc()
        {
            try
            {
                // Returns a live view, so later creates and destroys show up in it.
                return npcList.Values;
            }
            catch (Exception ex)
            {
                Debug.Output(ex.Message);
                return null;
            }
        }

        public bool DestroyAllNpc()
        {
            try
            {
                // Iterates over a copy because DestroyNpc removes entries, and changing the
                // dictionary during its own enumeration would throw.
                foreach (Npc tmp in new List<Npc>(npcList.Values))
                {
                    DestroyNpc(tmp.ID);
                }
                npcList.Clear();
                return true;
            }
            catch (Exception ex)
            {
                Debug.Output(ex.Message);
                return false;
            }
        }

        public bool DestroyNpc(ulong _ID)
        {
            try
            {
                // An unknown ID throws here and yields false rather than reaching the removal.
                Npc tmpNpc = npcList[_ID];
                if (tmpNpc != null)
                {
                    if (tmpNpc.AI != null && !tmpNpc.AI.Equals(""))
                    {
                        // A failed behavior kill is only logged; the NPC is still destroyed and
                        // removed.
                        if (!BehaviacRuntime.Instance.KillBehavior(tmpNpc, tmpNpc.AI))
                        {
                             Debug.Output("卸载AI [" + tmpNpc.AI + "] 失败！！");
                        }
                    }
                    tmpNpc.Destroy();
                    npcList.Remove(_ID);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Debug.Output(ex.Message);
                return false;
            }
        }
    }
}
