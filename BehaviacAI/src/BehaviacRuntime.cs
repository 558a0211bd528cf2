/*
 * Tracks behavior-tree agents that wrap game objects of four kinds (OnlyAI, Player, SceneMgr, Npc)
 * in a single shared list, and drives their lifetime. A StartBehavior overload builds the wrapper,
 * loads and selects the named tree, then appends it marked as running. Activate advances the
 * workspace clock and frame counter, then executes each running agent once. Once an entry's status
 * is no longer running, Activate disposes and drops it on a later pass. KillBehavior overloads
 * dispose and drop a matching entry at once. UnInitialize cleans up the workspace and clears the
 * singleton.
 */
using System;
using System.Collections.Generic;
using GameObject;
using ScriptCommon;

namespace behaviac
{
	/// <summary>
	/// BehaviacRuntime、エージェント（npc、player、scene、onlyai）の生存期間管理
	/// </summary>
	public class BehaviacRuntime
	{
		#region Singleton

		/// <summary>
		/// Set by the constructor and cleared by Dispose, so the most recently constructed runtime
		/// is the one Instance returns.
		/// </summary>
		private static BehaviacRuntime ms_instance = null;

		public BehaviacRuntime()
		{
			ms_instance = this;
		}

		private void Dispose()
		{
			ms_instance = null;
		}

		/// <summary>
		/// BehaviacRuntimeを取得するプロパティ
		/// </summary>
		public static BehaviacRuntime Instance
		{
			get
			{
				if (ms_instance == null)
				{
					// The constructor stores itself in ms_instance, so the new object needs no
					// assignment here.
					new BehaviacRuntime();
				}
				return ms_instance;
			}
		}
		#endregion

		/// <summary>
		/// Entries are identified by the pair of types and ID; each StartBehavior overload refuses
		/// a pair that is already present, so each pair appears at most once.
		/// </summary>
		private List<AgentActor> _AgentList = new List<AgentActor>();

		/// <summary>
		/// BehaviacRuntimeの初期化
		/// </summary>
		public void Initialize()
		{
			(Workspace.Instance as Workspace).FilePath = "./Script/exported/";
			(Workspace.Instance as Workspace).FileFormat = Workspace.EFileFormat.EFF_cs;
		}

		/// <summary>
		/// BehaviacRuntimeのリソース解放
		/// </summary>
		public void UnInitialize()
		{
			// Workspace cleanup runs before the singleton is cleared, so the next Instance access
			// starts with a new runtime and an empty agent list.
			Workspace.Instance.Cleanup();
			Dispose();
		}

		/// <summary>
		/// BehaviacRuntimeの更新
		/// </summary>
		public void Activate(long elapseTime)
		{
			//Update our mock game time
			if (Workspace.Instance.UseIntValue)
			{
				// The value is assigned, not added, so callers pass total time since startup
				// rather than a per-frame delta.
				Workspace.Instance.IntValueSinceStartup = elapseTime;
			}
			else
			{
				Workspace.Instance.DoubleValueSinceStartup = elapseTime;
			}
			Workspace.Instance.FrameSinceStartup++;

			// Walking backwards keeps RemoveAt safe: with three entries, removing index 2 leaves
			// indices 0 and 1 unchanged for the remaining iterations.
			for (int i = _AgentList.Count - 1; i >= 0; i--)
			{
				// An exception from one agent is swallowed, so the other agents are still
				// processed; the failing entry stays in the list and is retried on the next call.
				try
				{
					// An entry whose agent reference was cleared is dropped without calling
					// Dispose.
					if (_AgentList[i].agent == null)
					{
						_AgentList.RemoveAt(i);
						continue;
					}
					if (_AgentList[i].status == EBTStatus.BT_RUNNING)
					{
						// The status from this tick is only acted on in a later Activate, so an
						// agent that finishes stays in the list until the next call removes and
						// disposes it.
						_AgentList[i].status = _AgentList[i].agent.btexec();
						Workspace.Instance.DebugUpdate();
						continue;
					}
					else
					{
						// The entry is removed from the list before disposal, so an exception
						// thrown by Dispose cannot leave it listed.
						AgentActor finished = _AgentList[i];
						_AgentList.RemoveAt(i);
						DisposeAgent(finished);
					}
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Casts to the concrete wrapper chosen by types; for atInvalid no Dispose is called, and
		/// only the reference is cleared.
		/// </summary>
		private static void DisposeAgent(AgentActor actor)
		{
			switch (actor.types)
			{
				case AgentType.atOnlyAI: (actor.agent as ONLYAI).Dispose(); break;
				case AgentType.atPlayer: (actor.agent as PLAYER).Dispose(); break;
				case AgentType.atScene: (actor.agent as SCENE).Dispose(); break;
				case AgentType.atNpc: (actor.agent as NPC).Dispose(); break;
			}
			actor.agent = null;
		}

		private class AgentActor
		{
			public Agent agent;
			public UInt64 ID;

			public AgentType types = AgentType.atInvalid;
			/// <summary>
			/// Starting as BT_RUNNING makes the first Activate after insertion execute the tree
			/// rather than dispose it.
			/// </summary>
			public EBTStatus status = EBTStatus.BT_RUNNING;
		}

		public enum AgentType
		{
			atInvalid = 0,
			atNpc,
			atPlayer,
			atScene,
			atOnlyAI,
		};

		/// <summary>
		/// Returns false for a repeated start of the same ID, for a failed tree load, or for any
		/// exception; returns true only after the entry is added.
		/// </summary>
		public bool StartBehavior(OnlyAI ai, string name)
		{
			try
			{
				for (int i = _AgentList.Count - 1; i >= 0; i--)
				{
					if (_AgentList[i].types == AgentType.atOnlyAI)
					{
						if (_AgentList[i].ID == ai.ID)
						{
							//重复启动
							return false;
						}
					}
				}
				AgentActor agentLoad = new AgentActor();
				agentLoad.agent = new ONLYAI(ai);
				// On load failure the wrapper is disposed right away because it never reaches the
				// list, so Activate will never dispose it.
				if (!agentLoad.agent.btload(name))
				{
					(agentLoad.agent as ONLYAI).Dispose(); // 载入失败，释放已订阅事件的代理
					return false;
				}

				// The same name is used to load the tree and then to select it, so the two must
				// match.
				agentLoad.agent.btsetcurrent(name);
				agentLoad.types = AgentType.atOnlyAI;
				agentLoad.ID = ai.ID;
				agentLoad.status = EBTStatus.BT_RUNNING;
				_AgentList.Add(agentLoad);
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}

		public bool StartBehavior(Player player, string name)
		{
			try
			{
				for (int i = _AgentList.Count - 1; i >= 0; i--)
				{
					if (_AgentList[i].types == AgentType.atPlayer)
					{
						if (_AgentList[i].ID == player.ID)
						{
							//重复启动
							return false;
						}
					}
				}
				AgentActor agentLoad = new AgentActor();
				agentLoad.agent = new PLAYER(player);
				if (!agentLoad.agent.btload(name))
				{
					(agentLoad.agent as PLAYER).Dispose(); // 载入失败，释放已订阅事件的代理
					return false;
				}

				agentLoad.agent.btsetcurrent(name);
				agentLoad.types = AgentType.atPlayer;
				agentLoad.ID = player.ID;
				agentLoad.status = EBTStatus.BT_RUNNING;
				_AgentList.Add(agentLoad);
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}

		public bool StartBehavior(SceneMgr scene, string name)
		{
			try
			{
				for (int i = _AgentList.Count - 1; i >= 0; i--)
				{
					if (_AgentList[i].types == AgentType.atScene)
					{
						if (_AgentList[i].ID == scene.ID)
						{
							//重复启动
							return false;
						}
					}
				}
				AgentActor agentLoad = new AgentActor();
				// The SCENE wrapper is built without the scene object; scene only supplies the ID
				// used for duplicate checks and removal.
				agentLoad.agent = new SCENE();
				if (!agentLoad.agent.btload(name))
				{
					(agentLoad.agent as SCENE).Dispose(); // 载入失败，释放已订阅事件的代理
					return false;
				}

				agentLoad.agent.btsetcurrent(name);
				agentLoad.types = AgentType.atScene;
				agentLoad.ID = scene.ID;
				agentLoad.status = EBTStatus.BT_RUNNING;
				_AgentList.Add(agentLoad);
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}

		public bool StartBehavior(Npc npc, string name)
		{
			try
			{
				for (int i = _AgentList.Count - 1; i >= 0; i--)
				{
					if (_AgentList[i].types == AgentType.atNpc)
					{
						if (_AgentList[i].ID == npc.ID)
						{
							//重复启动
							return false;
						}
					}
				}
				AgentActor agentLoad = new AgentActor();
				agentLoad.agent = new NPC(npc);
				if (!agentLoad.agent.btload(name))
				{
					(agentLoad.agent as NPC).Dispose(); // 载入失败，释放已订阅事件的代理
					return false;
				}

				agentLoad.agent.btsetcurrent(name);
				agentLoad.types = AgentType.atNpc;
				agentLoad.ID = npc.ID;
				agentLoad.status = EBTStatus.BT_RUNNING;
				_AgentList.Add(agentLoad);
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}
		
		/// <summary>
		/// Returns true even when no matching entry exists; false only if an exception is thrown,
		/// in which case the entry may remain listed.
		/// </summary>
		public bool KillBehavior(OnlyAI ai, string name)
		{
			try
			{
				for (int i = _AgentList.Count - 1; i >= 0; i--)
				{
					if (_AgentList[i].types == AgentType.atOnlyAI)
					{
						if (_AgentList[i].ID == ai.ID)
						{
							(_AgentList[i].agent as ONLYAI).Dispose();
							_AgentList[i].agent = null;
							_AgentList.RemoveAt(i);
							// Stopping at the first match is enough because StartBehavior allows
							// only one entry per kind and ID.
							break;
						}
					}
				}
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}

		public bool KillBehavior(Player player, string name)
		{
			try
			{
				for (int i = _AgentList.Count - 1; i >= 0; i--)
				{
					if (_AgentList[i].types == AgentType.atPlayer)
					{
						if (_AgentList[i].ID == player.ID)
						{
							(_AgentList[i].agent as PLAYER).Dispose();
							_AgentList[i].agent = null;
							_AgentList.RemoveAt(i);
							break;
						}
					}
				}
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}

		public bool KillBehavior(Npc npc, string name)
		{
			try
			{
				for (int i = _AgentList.Count - 1; i >= 0; i--)
				{
					if (_AgentList[i].types == AgentType.atNpc)
					{
						if (_AgentList[i].ID == npc.ID)
						{
							(_AgentList[i].agent as NPC).Dispose();
							_AgentList[i].agent = null;
							_AgentList.RemoveAt(i);
							break;
						}
					}
				}
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}
		
		public bool KillBehavior(SceneMgr scene, string name)
		{
			try
			{
				for (int i = _AgentList.Count - 1; i >= 0; i--)
				{
					if (_AgentList[i].types == AgentType.atScene)
					{
						if (_AgentList[i].ID == scene.ID)
						{
							(_AgentList[i].agent as SCENE).Dispose();
							_AgentList[i].agent = null;
							_AgentList.RemoveAt(i);
							break;
						}
					}
				}
			}
			catch (Exception)
			{
				return false;
			}

			return true;
		}
	}
}
