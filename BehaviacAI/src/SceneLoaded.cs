/*
 * Defines custom nodes whose root Task is parsed from SCENE::SceneLoaded(0,false). Two nodes read
 * the bool local "_$local_task_param_$_1": node12 passes it to SetCamera, and node3 succeeds only
 * when it is false. The other nodes log a fixed message through Say, wait a constant time, call
 * TestFunction, or forward the status returned by LoadSceneData.
 */
using System;

namespace behaviac
{
	[GeneratedTypeMetaInfoAttribute]
	class Task_bt_Scene_SceneLoaded_node0 : Task
	{
		public Task_bt_Scene_SceneLoaded_node0()
		{
			m_task = AgentMeta.ParseMethod("Self.behaviac::SCENE::SceneLoaded(0,false)");
			this.m_bHTN = false;
		}
	}
	[GeneratedTypeMetaInfoAttribute]
	class Action_bt_Scene_SceneLoaded_node9 : Action
	{
		private string method_p0;

		public Action_bt_Scene_SceneLoaded_node9()
		{
			this.m_resultOption = EBTStatus.BT_SUCCESS;
			// Message passed to Say, fixed at construction.
			method_p0 = "SceneLoaded+++++++++++++++";
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			((SCENE)pAgent).Say(method_p0);
			return EBTStatus.BT_SUCCESS;
		}
	}
	[GeneratedTypeMetaInfoAttribute]
	class Action_bt_Scene_SceneLoaded_node12 : Action
	{
		public Action_bt_Scene_SceneLoaded_node12()
		{
			this.m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			// The local is read at update time, so SetCamera receives whatever value the agent
			// holds for it at that moment.
			bool local0 = pAgent.GetVariable<bool>("_$local_task_param_$_1");
			((SCENE)pAgent).SetCamera(local0);
			return EBTStatus.BT_SUCCESS;
		}
	}
	[GeneratedTypeMetaInfoAttribute]
	class Condition_bt_Scene_SceneLoaded_node3 : Condition
	{
		public Condition_bt_Scene_SceneLoaded_node3()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			// Returns BT_SUCCESS when the local is false and BT_FAILURE when it is true.
			bool opl = pAgent.GetVariable<bool>("_$local_task_param_$_1");
			bool opr = false;

			if (opl == opr)
			{
				return EBTStatus.BT_SUCCESS;
			}

			return EBTStatus.BT_FAILURE;
		}
	}
	[GeneratedTypeMetaInfoAttribute]
	class Wait_bt_Scene_SceneLoaded_node2 : Wait
	{
		public Wait_bt_Scene_SceneLoaded_node2()
		{
		}

		/// <summary>
		/// Returns the constant 10000 on every call, regardless of agent state.
		/// </summary>
		protected override int GetIntTime(Agent pAgent)
		{
			int ret = (int)10000;
			return ret;
		}
	}
	[GeneratedTypeMetaInfoAttribute]
	class Action_bt_Scene_SceneLoaded_node4 : Action
	{
		public Action_bt_Scene_SceneLoaded_node4()
		{
			// Unlike the actions fixed to BT_SUCCESS, this node returns LoadSceneData's status
			// unchanged, so it can also report failure or running.
			this.m_resultOption = EBTStatus.BT_INVALID;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			// Passes the agent's own ID, read at update time.
			EBTStatus result = ((SCENE)pAgent).LoadSceneData(((SCENE)pAgent).ID);
			return result;
		}
	}
	[GeneratedTypeMetaInfoAttribute]
	class Action_bt_Scene_SceneLoaded_node14 : Action
	{
		public Action_bt_Scene_SceneLoaded_node14()
		{
			this.m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			((SCENE)pAgent).TestFunction();
			// Always succeeds, whatever TestFunction does.
			return EBTStatus.BT_SUCCESS;
		}
	}
}
