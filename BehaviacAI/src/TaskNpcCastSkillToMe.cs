/*
 * Builds the behavior tree named "PlayerAI/TaskNpcCastSkillToMe" for a PLAYER agent and defines
 * three of its nodes. The root Task has three locals (ulong, int, int), which node9 reads to call
 * GetSkillBlockType. The float result is stored in the agent variable fSkillBlockType. node11 then
 * reads that variable and sends it as the "BlockType" parameter, and node6 broadcasts
 * "PrepareBlock". These three run at the end of the Sequence that forms the then-branch of an
 * IfElse. The IfElse condition is an Or of two Conditions, and its else-branch is a Noop.
 */
using System;
using System.Reflection;

namespace behaviac
{
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_PlayerAI_TaskNpcCastSkillToMe_node9 : Assignment
	{
		public Assignment_bt_PlayerAI_TaskNpcCastSkillToMe_node9()
		{
			this.m_bCast = true;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;

			// Locals are fetched by name on each update; their types match the ulong, int, int
			// declared in the builder.
			UInt64 local0 = pAgent.GetVariable<UInt64>("_$local_task_param_$_0");
			Int32 local1 = pAgent.GetVariable<Int32>("_$local_task_param_$_1");
			Int32 local2 = pAgent.GetVariable<Int32>("_$local_task_param_$_2");
			float opr = ((PLAYER)pAgent).GetSkillBlockType(local0, (int)local1, (int)local2);
			// Stores the result in fSkillBlockType. node11 reads this variable back later in the
			// same Sequence, so node9 must stay ahead of it.
			pAgent.SetVariable<float>("fSkillBlockType", 767249763u, opr);
			return result;
		}
	}
	[GeneratedTypeMetaInfoAttribute]
	class Action_bt_PlayerAI_TaskNpcCastSkillToMe_node11 : Action
	{
		private string method_p0;

		public Action_bt_PlayerAI_TaskNpcCastSkillToMe_node11()
		{
			// The node's status is MorphemeSendParam's return, so a failure here stops the
			// Sequence before node6.
			this.m_resultOption = EBTStatus.BT_INVALID;
			method_p0 = "BlockType";
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			// The (float) cast on the object returned by GetProperty is an unboxing, so it throws
			// InvalidCastException unless the value is a boxed float.
			EBTStatus result = ((PLAYER)pAgent).MorphemeSendParam(method_p0, (float)(AgentMetaVisitor.GetProperty(pAgent, "fSkillBlockType")));
			return result;
		}
	}
	[GeneratedTypeMetaInfoAttribute]
	class Action_bt_PlayerAI_TaskNpcCastSkillToMe_node6 : Action
	{
		private string method_p0;

		public Action_bt_PlayerAI_TaskNpcCastSkillToMe_node6()
		{
			this.m_resultOption = EBTStatus.BT_INVALID;
			method_p0 = "PrepareBlock";
		}

		/// <summary>
		/// Last step of the Sequence; it runs only if every earlier step succeeded, and its status
		/// becomes the branch's result.
		/// </summary>
		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			EBTStatus result = ((PLAYER)pAgent).MorphemeBroadcastMessage(method_p0);
			return result;
		}
	}

	public static class bt_PlayerAI_TaskNpcCastSkillToMe
	{
		public static bool build_behavior_tree(behaviac.BehaviorTree bt)
		{
			bt.SetClassNameString("BehaviorTree");
			bt.SetId(-1);
			bt.SetName("PlayerAI/TaskNpcCastSkillToMe");
			bt.IsFSM = (false);

			// The local names must match those node9 reads with GetVariable.
			bt.AddLocal("behaviac::PLAYER", "ulong", "_$local_task_param_$_0", "0");
			bt.AddLocal("behaviac::PLAYER", "int", "_$local_task_param_$_1", "0");
			bt.AddLocal("behaviac::PLAYER", "int", "_$local_task_param_$_2", "0");

			Task_bt_PlayerAI_TaskNpcCastSkillToMe_node0 node0 = new Task_bt_PlayerAI_TaskNpcCastSkillToMe_node0();
			node0.SetClassNameString("Task");
			node0.SetId(0);
			bt.AddChild(node0);

			// IfElse children are added as condition, then-branch, else-branch: node12, node7,
			// node1.
			IfElse node3 = new IfElse();
			node3.SetClassNameString("IfElse");
			node3.SetId(3);
			node0.AddChild(node3);

			// Succeeds when either of its two Conditions succeeds, choosing the Sequence;
			// otherwise the Noop runs.
			Or node12 = new Or();
			node12.SetClassNameString("Or");
			node12.SetId(12);
			node3.AddChild(node12);

			Condition_bt_PlayerAI_TaskNpcCastSkillToMe_node5 node5 = new Condition_bt_PlayerAI_TaskNpcCastSkillToMe_node5();
			node5.SetClassNameString("Condition");
			node5.SetId(5);
			node12.AddChild(node5);

			node12.SetHasEvents(node12.HasEvents() | node5.HasEvents());
			Condition_bt_PlayerAI_TaskNpcCastSkillToMe_node13 node13 = new Condition_bt_PlayerAI_TaskNpcCastSkillToMe_node13();
			node13.SetClassNameString("Condition");
			node13.SetId(13);
			node12.AddChild(node13);

			node12.SetHasEvents(node12.HasEvents() | node13.HasEvents());
			node3.SetHasEvents(node3.HasEvents() | node12.HasEvents());
			// Steps run in insertion order: node37, node10, node4, node9, node11, node6. A failing
			// step ends the branch.
			Sequence node7 = new Sequence();
			node7.SetClassNameString("Sequence");
			node7.SetId(7);
			node3.AddChild(node7);

			Action_bt_PlayerAI_TaskNpcCastSkillToMe_node37 node37 = new Action_bt_PlayerAI_TaskNpcCastSkillToMe_node37();
			node37.SetClassNameString("Action");
			node37.SetId(37);
			node7.AddChild(node37);

			node7.SetHasEvents(node7.HasEvents() | node37.HasEvents());
			Assignment_bt_PlayerAI_TaskNpcCastSkillToMe_node10 node10 = new Assignment_bt_PlayerAI_TaskNpcCastSkillToMe_node10();
			node10.SetClassNameString("Assignment");
			node10.SetId(10);
			node7.AddChild(node10);

			node7.SetHasEvents(node7.HasEvents() | node10.HasEvents());
			Action_bt_PlayerAI_TaskNpcCastSkillToMe_node4 node4 = new Action_bt_PlayerAI_TaskNpcCastSkillToMe_node4();
			node4.SetClassNameString("Action");
			node4.SetId(4);
			node7.AddChild(node4);

			node7.SetHasEvents(node7.HasEvents() | node4.HasEvents());
			Assignment_bt_PlayerAI_TaskNpcCastSkillToMe_node9 node9 = new Assignment_bt_PlayerAI_TaskNpcCastSkillToMe_node9();
			node9.SetClassNameString("Assignment");
			node9.SetId(9);
			node7.AddChild(node9);

			node7.SetHasEvents(node7.HasEvents() | node9.HasEvents());
			Action_bt_PlayerAI_TaskNpcCastSkillToMe_node11 node11 = new Action_bt_PlayerAI_TaskNpcCastSkillToMe_node11();
			node11.SetClassNameString("Action");
			node11.SetId(11);
			node7.AddChild(node11);

			node7.SetHasEvents(node7.HasEvents() | node11.HasEvents());
			Action_bt_PlayerAI_TaskNpcCastSkillToMe_node6 node6 = new Action_bt_PlayerAI_TaskNpcCastSkillToMe_node6();
			node6.SetClassNameString("Action");
			node6.SetId(6);
			node7.AddChild(node6);

			node7.SetHasEvents(node7.HasEvents() | node6.HasEvents());
			node3.SetHasEvents(node3.HasEvents() | node7.HasEvents());
			// Else-branch; a false condition ends in this Noop instead of the Sequence.
			Noop node1 = new Noop();
			node1.SetClassNameString("Noop");
			node1.SetId(1);
			node3.AddChild(node1);

			node3.SetHasEvents(node3.HasEvents() | node1.HasEvents());
			node0.SetHasEvents(node0.HasEvents() | node3.HasEvents());
			bt.SetHasEvents(bt.HasEvents() | node0.HasEvents());

			return true;
		}
	}
}
