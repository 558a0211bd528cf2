/*
 * Keeps the local player, remote players and the UI in step. World events create and destroy
 * player objects in the scene manager, and the kill event feeds mission progress. UI messages ask
 * for the map marker position, a teleport to a map point, or a horse model change, with positions
 * converted between world units and fractions of the scene size offset by the scene origin.
 * Initialize must run before any handler, because they all go through the scene manager it caches.
 * Uninitialize removes each subscription it added.
 */
using System;
using System.Text;
using Mathematics;
using Script;

using GameEvent;
using GameObject;
using hbui = HummingbirdUIProxyx64;

namespace GameLogic
{
    using Vector3 = Mathematics.Vector3; // BehaviacAI 的 global::Vector3 之外
    class PlayerLogic
    {
        /// <summary>
        /// Cached from SceneMgr.GetInstance in Initialize and null until then.
        /// </summary>
        SceneMgr m_scene;

        public bool Initialize()
        {
            m_scene = SceneMgr.GetInstance();

            ScriptEvent.KillEvent += new ScriptEvent.EventHandler(OnBeKill);

            GameWorldEvent.PlayerCreatedEvent += new GameWorldEvent.EventHandler(OnPlayerCreated);
            GameWorldEvent.DestroyPlayerEvent += new GameWorldEvent.EventHandler(OnDestroyPlayer);
            GameWorldEvent.RemotePlayerCreatedEvent += new GameWorldEvent.EventHandler(OnRemotePlayerCreated);
            GameWorldEvent.DestroyRemotePlayerEvent += new GameWorldEvent.EventHandler(OnDestroyRemotePlayer);

            HBUIEvent.Register(HBUIEvent.UI2S_UpdateMapLocation, UpdateMapLocation);
            HBUIEvent.Register(HBUIEvent.UI2S_RelocatePlayer, RelocatePlayer);

            HBUIEvent.Register(HBUIEvent.UI2S_SetPlayerHorseModel, SetHorseModel);

            return true;
        }

        public bool Uninitialize()
        {
            ScriptEvent.KillEvent -= new ScriptEvent.EventHandler(OnBeKill);

            GameWorldEvent.PlayerCreatedEvent -= new GameWorldEvent.EventHandler(OnPlayerCreated);
            GameWorldEvent.DestroyPlayerEvent -= new GameWorldEvent.EventHandler(OnDestroyPlayer);
            GameWorldEvent.RemotePlayerCreatedEvent -= new GameWorldEvent.EventHandler(OnRemotePlayerCreated);
            GameWorldEvent.DestroyRemotePlayerEvent -= new GameWorldEvent.EventHandler(OnDestroyRemotePlayer);

            HBUIEvent.Unregister(HBUIEvent.UI2S_UpdateMapLocation, UpdateMapLocation);
            HBUIEvent.Unregister(HBUIEvent.UI2S_RelocatePlayer, RelocatePlayer);

            HBUIEvent.Unregister(HBUIEvent.UI2S_SetPlayerHorseModel, SetHorseModel);

            return true;
        }

        void OnBeKill(object sender, EventArgs args)
        {
            ScriptEvent.KillArgs arg = (ScriptEvent.KillArgs)args;

            // Only kills made by the local player count, and death IDs of 0 or 1 are skipped. The
            // mission check uses the NPC's template ID, so every NPC of one template counts toward
            // the same kill target.
            if (arg.KillerObjectID == Player.playerID)
            {
                if (arg.DeathObjectID > 1)
                {
                    // 玩家击杀了NPC
                    Npc tNpc = m_scene.GetNpc(arg.DeathObjectID);
                    Player tPlayer = m_scene.GetPlayer();

                    if (tNpc != null && tPlayer != null)
                    {
                        tPlayer.CheckMision(MissionTargetType.Kill, tNpc.templateID);
                    }
                }
            }
        }

        void OnPlayerCreated(object sender, EventArgs args)
        {
            // GetPlayer right after CreatePlayer reads the object just made. Its position and
            // facing go to the UI before its behavior tree starts, and the tree starts only when
            // the player has an AI.
            m_scene.CreatePlayer();
            Player tPlayer = m_scene.GetPlayer();

            HBUIEvent.S2UI_OnPlayerCreated(tPlayer.Position.X, tPlayer.Position.Y, tPlayer.Position.Z, tPlayer.Direction);
            if (tPlayer.AI != null)
                behaviac.BehaviacRuntime.Instance.StartBehavior(tPlayer, tPlayer.AI);
        }

        void OnDestroyPlayer(object sender, EventArgs args)
        {
            Player tPlayer = m_scene.GetPlayer();
            // The tree is killed before DestroyPlayer while the player is still retrievable from
            // the scene.
            behaviac.BehaviacRuntime.Instance.KillBehavior(tPlayer, tPlayer.AI);
            m_scene.DestroyPlayer();
        }

        void OnRemotePlayerCreated(object sender, EventArgs args)
        {
            GameWorldEvent.RemotePlayerCreatedEventArgs arg = (GameWorldEvent.RemotePlayerCreatedEventArgs)args;
            m_scene.CreateRemotePlayer(arg.ObjectID);
        }

        void OnDestroyRemotePlayer(object sender, EventArgs args)
        {
            GameWorldEvent.DestroyRemotePlayerEventArgs arg = (GameWorldEvent.DestroyRemotePlayerEventArgs)args;
            Player tPlayer = m_scene.GetRemotePlayer(arg.ObjectID);
            m_scene.DestroyRemotePlayer(arg.ObjectID);
        }

        void UpdateMapLocation(Table data)
        {
            Player tPlayer = m_scene.GetPlayer();
            if (tPlayer == null)
            {
                return;
            }

            int tSceneSize = GameWorld.Instance.GetSceneSize();
            float tSceneOriginX = GameWorld.Instance.GetSceneOriginX();
            float tSceneOriginZ = GameWorld.Instance.GetSceneOriginY();

            // Converts the world position to a map fraction: with origin X 500, size 2000 and X
            // 1500, the marker sits at (1500 - 500) / 2000 = 0.5. The origin's Y getter supplies
            // the Z offset.
            HBUIEvent.S2UI_UpdateMapLocation((tPlayer.Position.X - tSceneOriginX) / tSceneSize, (tPlayer.Position.Z - tSceneOriginZ) / tSceneSize, tPlayer.Direction);
        }

        void RelocatePlayer(Table data)
        {
            Player tPlayer = m_scene.GetPlayer();
            if (tPlayer == null)
            {
                return;
            }

            int tSceneSize = GameWorld.Instance.GetSceneSize();

            Vector3 tPos = new Vector3();
            tPos.X = data.GetFloat("xPercent");
            tPos.Z = data.GetFloat("yPercent");
            tPos.X *= tSceneSize;
            tPos.Z *= tSceneSize;

            // The floor is queried at the scaled point, before the origin offset is added further
            // down.
            int tHeight = GameWorld.Instance.GetFloor(tPos);

            // A floor of 0 gives Y = 50000 + 1000 = 51000. A floor of 300 gives 300 + 1000 + 1000
            // = 2300, two thousand units above the ground.
            if (tHeight == 0)
            {
                // 可能该点在陆地以外，设置玩家高度为真实高度50000
                tHeight = 50000;
            }
            else
            {
                tHeight += 1000;
            }
            tPos.Y = tHeight + 1000;

            float tSceneOriginX = GameWorld.Instance.GetSceneOriginX();
            float tSceneOriginZ = GameWorld.Instance.GetSceneOriginY();

            tPos.X += tSceneOriginX;
            tPos.Z += tSceneOriginZ;

            tPlayer.Position = tPos;
            // Speed is zeroed and Stop is requested so the character ends the jump at rest instead
            // of in its previous movement state.
            tPlayer.MorphemeSendParam("Speed", 0);
            tPlayer.SendStateMachineRequest("Stop");
        }

        void SetHorseModel(Table data)
        {
            Player tPlayer = m_scene.GetPlayer();
            if (tPlayer == null)
            {
                return;
            }

            string tState = tPlayer.MorphemeGetState();

            // The model changes only while the animation state is exactly "Idle"; in any other
            // state the request is dropped.
            if (tState != "Idle")
            {
                return;
            }

            string tName = data.GetString("horseModel");

            GameWorld.Instance.SetPlayerHorseModel(tName);
            // Horse mode follows the name: null or empty switches it off, and any other string
            // switches it on.
            InputControl.Instance.IsHorseMode = (tName != null && tName.Length > 0); 
        }

    }
}
