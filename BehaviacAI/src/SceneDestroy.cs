/*
 * Builds the behavior tree named "Scene/SceneDestroy". Its root Task is parsed from
 * SCENE::SceneDestroy(0,false) and backed by a uint local and a bool local. The Task's Sequence
 * first calls Say with a fixed message and then runs a Noop. Event flags propagate from child to
 * parent as each node is attached.
 */
using System;

namespace behaviac
{
	[GeneratedTypeMetaInfoAttribute]
	class Task_bt_Scene_SceneDestroy_node0 : Task
	{
		public Task_bt_Scene_SceneDestroy_node0()
		{
			m_task = AgentMeta.ParseMethod("Self.behaviac::SCENE::SceneDestroy(0,false)");
			this.m_bHTN = false;
		}
	}
	[GeneratedTypeMetaInfoAttribute]
	class Action_bt_Scene_SceneDestroy_node9 : Action
	{
		/// <summary>
		/// Argument for Say, set once in the constructor and read on every update.
		/// </summary>
		private string method_p0;

		public Action_bt_Scene_SceneDestroy_node9()
		{
			this.m_resultOption = EBTStatus.BT_SUCCESS;
			method_p0 = "SceneDestroy-----------------------";
		}

		/// <summary>
		/// Always reports success after Say, so the Sequence continues to the Noop.
		/// </summary>
		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			((SCENE)pAgent).Say(method_p0);
			return EBTStatus.BT_SUCCESS;
		}
	}

	public static class bt_Scene_SceneDestroy
	{
		public static bool build_behavior_tree(behaviac.BehaviorTree bt)
		{
			bt.SetClassNameString("BehaviorTree");
			bt.SetId(-1);
			bt.SetName("Scene/SceneDestroy");
			bt.IsFSM = (false);
			// Locals are declared in parameter order: index 0 as uint with default "0", and index
			// 1 as bool with default "false". This matches the two arguments in the Task's method
			// string.
			bt.AddLocal("behaviac::SCENE", "uint", "_$local_task_param_$_0", "0");
			bt.AddLocal("behaviac::SCENE", "bool", "_$local_task_param_$_1", "false");
			Task_bt_Scene_SceneDestroy_node0 node0 = new Task_bt_Scene_SceneDestroy_node0();
			node0.SetClassNameString("Task");
			node0.SetId(0);
			bt.AddChild(node0);

			Sequence node1 = new Sequence();
			node1.SetClassNameString("Sequence");
			node1.SetId(1);
			node0.AddChild(node1);

			Action_bt_Scene_SceneDestroy_node9 node9 = new Action_bt_Scene_SceneDestroy_node9();
			node9.SetClassNameString("Action");
			node9.SetId(9);
			node1.AddChild(node9);

			node1.SetHasEvents(node1.HasEvents() | node9.HasEvents());
			Noop node2 = new Noop();
			node2.SetClassNameString("Noop");
			node2.SetId(2);
			node1.AddChild(node2);

			node1.SetHasEvents(node1.HasEvents() | node2.HasEvents());
			node0.SetHasEvents(node0.HasEvents() | node1.HasEvents());
			bt.SetHasEvents(bt.HasEvents() | node0.HasEvents());

			return true;
		}
	}
}
