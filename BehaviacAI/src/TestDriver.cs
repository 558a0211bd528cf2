/*
 * Builds the behavior tree named "PlayerAI/TestDriver". Its root is a bare Sequence with a single
 * Action that calls PLAYER.CastSkill(0) and reports whatever status that call returns.
 */
using System;

namespace behaviac
{
	[GeneratedTypeMetaInfoAttribute]
	class Action_bt_PlayerAI_TestDriver_node22 : Action
	{
		private int method_p0;

		public Action_bt_PlayerAI_TestDriver_node22()
		{
			// The node returns CastSkill's result, so the skill call decides success, failure or
			// running.
			this.m_resultOption = EBTStatus.BT_INVALID;
			method_p0 = 0;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			EBTStatus result = ((PLAYER)pAgent).CastSkill(method_p0);
			return result;
		}
	}

	public static class bt_PlayerAI_TestDriver
	{
		public static bool build_behavior_tree(behaviac.BehaviorTree bt)
		{
			bt.SetClassNameString("BehaviorTree");
			bt.SetId(-1);
			bt.SetName("PlayerAI/TestDriver");
			bt.IsFSM = (false);
			// No Task wrapper or locals in this tree; the Sequence is attached directly to bt.
			Sequence node0 = new Sequence();
			node0.SetClassNameString("Sequence");
			node0.SetId(0);
			bt.AddChild(node0);

			Action_bt_PlayerAI_TestDriver_node22 node22 = new Action_bt_PlayerAI_TestDriver_node22();
			node22.SetClassNameString("Action");
			node22.SetId(22);
			node0.AddChild(node22);

			node0.SetHasEvents(node0.HasEvents() | node22.HasEvents());
			bt.SetHasEvents(bt.HasEvents() | node0.HasEvents());

			return true;
		}
	}
}
