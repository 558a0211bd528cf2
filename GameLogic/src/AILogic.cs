/*
 * Bridges game script events to the behaviac runtime. Initialize starts the runtime and a
 * stopwatch and subscribes to the NPC start and destroy events. Activate ticks the runtime with
 * the milliseconds elapsed since Initialize, and Uninitialize undoes the setup. Each handler looks
 * the object up by the event's ID and starts or kills the behavior tree named by its AI member;
 * destroy events then also remove the NPC from the scene.
 */
using System;
using System.Diagnostics;
using behaviac;
using GameEvent;
using GameObject;

namespace GameLogic
{
	class AILogic
	{
		/// <summary>
		/// Created and started in Initialize, so the clock handed to the runtime restarts at zero
		/// on each Initialize.
		/// </summary>
		Stopwatch m_sWatcher;
        public bool Initialize()
        {
            BehaviacRuntime.Instance.Initialize();

            GameObject.DramaMgr.GetInstance();

            ScriptEvent.NpcStartAiEvent += new ScriptEvent.EventHandler(OnNpcStartAi);
            ScriptEvent.OnlyAIStartAiEvent += new ScriptEvent.EventHandler(OnOnlyAIStartAi);
            ScriptEvent.NpcDestroyEvent += new ScriptEvent.EventHandler(OnNpcDestroy);

            m_sWatcher = new Stopwatch();
            m_sWatcher.Start();

            return true;
        }

        public bool Uninitialize()
        {
			if(m_sWatcher!=null && m_sWatcher.IsRunning)
			{
				m_sWatcher.Stop();
				m_sWatcher = null;
			}
            ScriptEvent.NpcStartAiEvent -= new ScriptEvent.EventHandler(OnNpcStartAi);
            ScriptEvent.OnlyAIStartAiEvent -= new ScriptEvent.EventHandler(OnOnlyAIStartAi);
            ScriptEvent.NpcDestroyEvent -= new ScriptEvent.EventHandler(OnNpcDestroy);

            BehaviacRuntime.Instance.UnInitialize();

            return true;
        }

        public void Activate()
        {
            // Needs Initialize to have run and Uninitialize not yet, since the stopwatch is null
            // before and after that window.
            BehaviacRuntime.Instance.Activate(m_sWatcher.ElapsedMilliseconds);
        }

        // NPC 创建后按模板的 AI.name 启动行为树
        void OnNpcStartAi(object sender, EventArgs args)
        {
            Npc tNpc = SceneMgr.GetInstance().GetNpc(((ScriptEvent.StartAiArgs)args).ID);
            if (tNpc != null)
                BehaviacRuntime.Instance.StartBehavior(tNpc, tNpc.AI);
        }

        void OnOnlyAIStartAi(object sender, EventArgs args)
        {
            OnlyAI tAI = NpcMgr.GetInstance().GetOnlyAI(((ScriptEvent.StartAiArgs)args).ID);
            BehaviacRuntime.Instance.StartBehavior(tAI, tAI.AI);
        }

        // NPC 即将被回收：停止行为树并销毁（同 SCENE.DestroyNpc）
        void OnNpcDestroy(object sender, EventArgs args)
        {
            ulong tID = ((ScriptEvent.NpcDestroyArgs)args).ID;
            Npc tNpc = SceneMgr.GetInstance().GetNpc(tID);
            if (tNpc != null)
                BehaviacRuntime.Instance.KillBehavior(tNpc, tNpc.AI);
            // Runs even when the NPC lookup failed, so the scene is asked to destroy the ID in
            // either case.
            SceneMgr.GetInstance().DestroyNpc(tID);
        }
	}
}
