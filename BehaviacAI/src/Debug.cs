/*
 * Builds the behavior tree named "Scene/Debug". Its root Task is parsed from SCENE::Debug() and
 * owns a Sequence holding a single Noop. Each child's event flag is then folded into its parent,
 * from the bottom up.
 */
namespace behaviac
{
	[GeneratedTypeMetaInfoAttribute]
	class Task_bt_Scene_Debug_node0 : Task
	{
		public Task_bt_Scene_Debug_node0()
		{
			m_task = AgentMeta.ParseMethod("Self.behaviac::SCENE::Debug()");
			this.m_bHTN = false;
		}
	}

	public static class bt_Scene_Debug
	{
		public static bool build_behavior_tree(behaviac.BehaviorTree bt)
		{
			bt.SetClassNameString("BehaviorTree");
			bt.SetId(-1);
			bt.SetName("Scene/Debug");
			bt.IsFSM = (false);
			Task_bt_Scene_Debug_node0 node0 = new Task_bt_Scene_Debug_node0();
			node0.SetClassNameString("Task");
			node0.SetId(0);
			bt.AddChild(node0);

			Sequence node1 = new Sequence();
			node1.SetClassNameString("Sequence");
			node1.SetId(1);
			node0.AddChild(node1);

			Noop node2 = new Noop();
			node2.SetClassNameString("Noop");
			node2.SetId(2);
			node1.AddChild(node2);

			// Flags are OR-ed child before parent, so bt ends up reporting events if any node
			// below it has them.
			node1.SetHasEvents(node1.HasEvents() | node2.HasEvents());
			node0.SetHasEvents(node0.HasEvents() | node1.HasEvents());
			bt.SetHasEvents(bt.HasEvents() | node0.HasEvents());

			return true;
		}
	}
}
