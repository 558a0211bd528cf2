/*
 * Exposes the SceneMgr singleton as a behaviac agent. Its properties read through to the manager,
 * and NPC creation, destruction and refresh are paired with starting or killing the behavior named
 * by each NPC's AI string. Scene-loaded and scene-destroyed events for non-login scenes become
 * behaviac events. They also switch a per-frame "FrameActivate" event on and off by subscribing to
 * and removing from FrameActivateEvent; Dispose removes that subscription again along with the
 * others.
 */
using System;

using GameObject;
using Mathematics;
using GameEvent;
using behaviac;

namespace behaviac
{
    public class SCENE : Agent, IDisposable
    {
        /// <summary>
        /// Taken from SceneMgr.GetInstance in the constructor and cleared by Dispose. Only some
        /// methods check it for null first.
        /// </summary>
        private GameObject.SceneMgr _GameWorldScene;

        private string _currentBehaviroEventType = "";

        /// <summary>
        /// Reads the manager's value on every access; nothing is cached on this agent.
        /// </summary>
        public string currentBehaviroEventType
        {
            get { return _GameWorldScene.currentBehaciorEventType; }
        }

        private uint _ID = 0;

        public uint ID
        {
            get { return _GameWorldScene.ID; }
        }

        private int _MaxPassersNpc = 0;

        public int MaxPassersNpc
        {
            get { return _GameWorldScene.maxPassersNpc; }
            // The setter writes straight into the manager, so trees can change the limit the scene
            // uses.
            set { _GameWorldScene.maxPassersNpc = value; }
        }

        private int _PassersNpc = 0;

        public int PassersNpc
        {
            get { return _GameWorldScene.PassersNpc; }
        }

        private int _PassersNpcTime = 0;
        public int PassersNpcTime
        {
            // Converted to int on each read.
            get { return (int)_GameWorldScene.passersNpcTime; }
        }


        public EBTStatus CompleteHighestPriorityEvent()
        {
            _GameWorldScene.CompleteHighestPriorityEvent();
            return EBTStatus.BT_SUCCESS;
        }

        public void ControlActorNpc()
        {
            _GameWorldScene.ControlActorNpc();
        }

        public void ControlPassersNpc()
        {
            _GameWorldScene.ControlPassersNpc();
        }

		public ulong CreateNpc(int _templateID, Vector3 pos, int direction, string nickName, int team)
		{
			// Returns 0 when there is no scene manager; 0 is also returned when creation yields no
			// NPC.
			if (_GameWorldScene == null)
			{
                return 0;               
			}
			GameObject.Npc npc = _GameWorldScene.CreateNpc(_templateID, new Mathematics.Vector3(pos.X, pos.Y, pos.Z), direction, nickName, team);

			// A behavior starts only for an NPC whose AI name is non-null and non-empty; an NPC
			// with AI "" is created with no behavior.
			if (npc != null && npc.AI != null && (!(npc.AI.Equals(""))))
			{
				BehaviacRuntime.Instance.StartBehavior(npc, npc.AI);
			}
			
            if (npc == null)
                return 0;
            return npc.ID;
		}

		public void DestroyNpc(ulong ID)
		{
			if (_GameWorldScene == null)
				return;
			
			GameObject.Npc npc = _GameWorldScene.GetNpc(ID);

			// The behavior is killed before the NPC is destroyed, while the NPC object still
			// exists.
			if (npc != null && npc.AI != null && (!(npc.AI.Equals(""))))
			{
				BehaviacRuntime.Instance.KillBehavior(npc, npc.AI);
			}

			// An unknown ID leaves the scene unchanged.
			if (npc != null)
				_GameWorldScene.DestroyNpc(ID);
		}

        public void GetAllNpcFightState()
        {
            if (_GameWorldScene == null)
                return;
            _GameWorldScene.GetAllNpcFightState();
        }

        public string GetCurrentBehaciorEventType()
        {
            return _GameWorldScene.GetCurrentBehaciorEventType();
        }

        public uint GetSceneID()
        {
            if (_GameWorldScene == null)
                return 0;
            return _GameWorldScene.ID;
        }

        public EBTStatus LoadSceneData(uint nSceneID)
        {
            if (_GameWorldScene.LoadSceneData(nSceneID))
                return EBTStatus.BT_SUCCESS;
            else
                return EBTStatus.BT_FAILURE;
        }

        public void OutputSceneTime()
        {
            GameObject.Time time = _GameWorldScene.GetSceneTime();
            if (time != null)
            {
                // Writes, for example, "S : 5, M : 30, H : 12, W : 2". Nothing is written when
                // GetSceneTime returns null.
                Say("S : " + time.second.ToString() + ", M : "
                    + time.minute.ToString() + ", H : " + time.hour.ToString() + ", W : " + time.week.ToString());
            }
        }

		/// <summary>
		/// 刷新在“站立自动创建的Npc”，目前通过销毁现有的Npc，重新加载当前场景的方法实现
		/// </summary>
		public void RefreshAutoCreateNpc()
		{
            if (_GameWorldScene == null)
                return;

            //调用所有Npc的agent的Destroy
            uint curSceneID = _GameWorldScene.ID;
            // The scene ID is captured before Destroy so the reload uses the scene that was
            // loaded. Every NPC behavior is killed first, then the scene is torn down and
            // reloaded, and behaviors are started for whatever NPCs the reload produced.
            foreach (Npc npc in _GameWorldScene.GetAllNpc())
            {
                if (npc.AI != null && (!(npc.AI.Equals(""))))
                {
                    BehaviacRuntime.Instance.KillBehavior(npc, npc.AI);
                }
            }
            _GameWorldScene.Destroy();
            // LoadSceneData's result is ignored; the start loop runs over whatever GetAllNpc
            // returns afterwards.
            _GameWorldScene.LoadSceneData(curSceneID);
            foreach (Npc npc in _GameWorldScene.GetAllNpc())
            {
                if (npc.AI != null && (!(npc.AI.Equals(""))))
                {
                    BehaviacRuntime.Instance.StartBehavior(npc, npc.AI);
                }
            }
		}

        public void Say(string Message)
        {
            // Passes 1 as the output's second argument, where PLAYER's animation log passes 2.
            Script.GameWorld.Instance.Output(Message, 1);
        }

        public void SetCamera(bool LoginScene)
        {
            _GameWorldScene.SetCamera(LoginScene);
        }

        public void TestFunction()
        {
            if (_GameWorldScene == null)
                return;
            
            _GameWorldScene.TestFunction();
			
        }

        public void UpdateSceneTime()
        {
            _GameWorldScene.UpdateSceneTime();
        }

        public SCENE()
        {
            // FrameActivateEvent is not subscribed here; _OnSceneLoaded adds it once a non-login
            // scene loads.
            _GameWorldScene = GameObject.SceneMgr.GetInstance();
            GameWorldEvent.SceneLoadedEvent += new GameWorldEvent.EventHandler(_OnSceneLoaded);
            GameWorldEvent.SceneDestroyEvent += new GameWorldEvent.EventHandler(_OnSceneDestroy);
            GameWorldEvent.DebugEvent += new GameWorldEvent.EventHandler(_OnDebug);
        }

        public void Dispose()
        {
            //注销监听事件，事件监听先注销，再释放其他资源
            GameWorldEvent.SceneLoadedEvent -= new GameWorldEvent.EventHandler(_OnSceneLoaded);
            GameWorldEvent.SceneDestroyEvent -= new GameWorldEvent.EventHandler(_OnSceneDestroy);
            GameWorldEvent.DebugEvent -= new GameWorldEvent.EventHandler(_OnDebug);            
            // Covers the case where a scene is still loaded at Dispose. Removing a handler that
            // was never added has no effect.
            GameWorldEvent.FrameActivateEvent -= new GameWorldEvent.EventHandler(_OnFrameActivate);
            _GameWorldScene = null;
        }

        void _OnSceneLoaded(object sender, EventArgs args)
        {
            GameWorldEvent.SceneLoadedArgs sceneLoadedArgs = (GameWorldEvent.SceneLoadedArgs)args;
            // Login scenes are ignored entirely: no "SceneLoaded" event fires and per-frame events
            // are not switched on.
            if (!sceneLoadedArgs.LoginScene)
            {
                FireEvent<uint, bool>("SceneLoaded", sceneLoadedArgs.SceneID, sceneLoadedArgs.LoginScene);
                GameWorldEvent.FrameActivateEvent += new GameWorldEvent.EventHandler(_OnFrameActivate);
            }
        }

        void _OnSceneDestroy(object sender, EventArgs args)
        {
            GameWorldEvent.SceneDestroyArgs sceneDestroyArgs = (GameWorldEvent.SceneDestroyArgs)args;
            if (!sceneDestroyArgs.IsLoginScene)
            {
                // Only non-login scene teardown fires "SceneDestroy" and stops the per-frame
                // "FrameActivate" events.
                FireEvent<int, bool>("SceneDestroy", sceneDestroyArgs.CurSceneID, sceneDestroyArgs.IsLoginScene);
                GameWorldEvent.FrameActivateEvent -= new GameWorldEvent.EventHandler(_OnFrameActivate);
            }
        }

        void _OnDebug(object sender, EventArgs args)
        {
            FireEvent("Debug");
        }

        void _OnFrameActivate(object sender, EventArgs args)
        {
            GameWorldEvent.FrameActivateArgs frameActivateArgs = (GameWorldEvent.FrameActivateArgs)args;
            // Forwards the frame's TimeElapsed as a long argument of "FrameActivate".
            FireEvent<long>("FrameActivate", frameActivateArgs.TimeElapsed);
        }
    }
}
