/*
 * Builds the behavior tree named "Scene/FrameActivate" and defines its custom nodes. The root Task
 * is parsed from SCENE::FrameActivate(0) and has one long local. It owns a Sequence that runs a
 * Noop, then three SCENE calls (GetAllNpcFightState, UpdateSceneTime,
 * GetCurrentBehaciorEventType), then a SelectorLoop. The SelectorLoop holds three WithPrecondition
 * branches. Each branch tests currentBehaviroEventType against a fixed string and, on a match,
 * writes MaxPassersNpc. Each child's event flag is OR-ed into its parent right after that child's
 * subtree is attached.
 */
using System;

namespace behaviac
{
	/// <summary>
	/// m_task is parsed once, at construction, from the method string, so the argument literal 0 is
	/// fixed here and not read per tick.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Task_bt_Scene_FrameActivate_node0 : Task
	{
		public Task_bt_Scene_FrameActivate_node0()
		{
			m_task = AgentMeta.ParseMethod("Self.behaviac::SCENE::FrameActivate(0)");
			this.m_bHTN = false;
		}
	}
	/// <summary>
	/// Calls GetAllNpcFightState and discards any return value; the node always returns BT_SUCCESS,
	/// so the Sequence always moves on to node5.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Action_bt_Scene_FrameActivate_node3 : Action
	{
		public Action_bt_Scene_FrameActivate_node3()
		{
			this.m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			((SCENE)pAgent).GetAllNpcFightState();
			return EBTStatus.BT_SUCCESS;
		}
	}
	/// <summary>
	/// Same always-succeed pattern for UpdateSceneTime; the Sequence runs it after node3 because
	/// children execute in insertion order.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Action_bt_Scene_FrameActivate_node5 : Action
	{
		public Action_bt_Scene_FrameActivate_node5()
		{
			this.m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			((SCENE)pAgent).UpdateSceneTime();
			return EBTStatus.BT_SUCCESS;
		}
	}
	/// <summary>
	/// This node is added to the Sequence just before the SelectorLoop whose conditions read
	/// currentBehaviroEventType, so it runs first on every pass.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Action_bt_Scene_FrameActivate_node8 : Action
	{
		public Action_bt_Scene_FrameActivate_node8()
		{
			this.m_resultOption = EBTStatus.BT_SUCCESS;
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			((SCENE)pAgent).GetCurrentBehaciorEventType();
			return EBTStatus.BT_SUCCESS;
		}
	}
	/// <summary>
	/// First branch's precondition. C# string == compares ordinally, so a null field does not match
	/// here. BT_FAILURE lets the SelectorLoop try the next branch.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Condition_bt_Scene_FrameActivate_node188 : Condition
	{
		public Condition_bt_Scene_FrameActivate_node188()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			string opl = ((SCENE)pAgent).currentBehaviroEventType;
			string opr = "";

			if (opl == opr)
			{
				return EBTStatus.BT_SUCCESS;
			}

			return EBTStatus.BT_FAILURE;
		}
	}
	/// <summary>
	/// Copies PassersNpc into MaxPassersNpc; both are int, so the cast changes nothing. For
	/// example, PassersNpc 12 gives MaxPassersNpc 12. It always returns success.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_Scene_FrameActivate_node4 : Assignment
	{
		public Assignment_bt_Scene_FrameActivate_node4()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;

			int opr = ((SCENE)pAgent).PassersNpc;
			((SCENE)pAgent).MaxPassersNpc = (int)opr;
			return result;
		}
	}
	/// <summary>
	/// Second branch's precondition, an exact, case-sensitive match. Its string differs from
	/// node276's, so these two conditions never both succeed for the same value.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Condition_bt_Scene_FrameActivate_node191 : Condition
	{
		public Condition_bt_Scene_FrameActivate_node191()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			string opl = ((SCENE)pAgent).currentBehaviroEventType;
			string opr = "This is a test Event";

			if (opl == opr)
			{
				return EBTStatus.BT_SUCCESS;
			}

			return EBTStatus.BT_FAILURE;
		}
	}
	/// <summary>
	/// Zeroes MaxPassersNpc when the second branch is selected; always succeeds.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_Scene_FrameActivate_node6 : Assignment
	{
		public Assignment_bt_Scene_FrameActivate_node6()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;

			int opr = 0;
			((SCENE)pAgent).MaxPassersNpc = (int)opr;
			return result;
		}
	}
	/// <summary>
	/// Third branch's precondition. "This is a test Event 2" is not equal to "This is a test
	/// Event", so a value matching node191 fails here.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Condition_bt_Scene_FrameActivate_node276 : Condition
	{
		public Condition_bt_Scene_FrameActivate_node276()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			string opl = ((SCENE)pAgent).currentBehaviroEventType;
			string opr = "This is a test Event 2";

			if (opl == opr)
			{
				return EBTStatus.BT_SUCCESS;
			}

			return EBTStatus.BT_FAILURE;
		}
	}
	/// <summary>
	/// Same zeroing as node6, under the third branch. A value matching none of the three strings
	/// runs no assignment, so MaxPassersNpc keeps its previous value.
	/// </summary>
	[GeneratedTypeMetaInfoAttribute]
	class Assignment_bt_Scene_FrameActivate_node7 : Assignment
	{
		public Assignment_bt_Scene_FrameActivate_node7()
		{
		}

		protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
		{
			EBTStatus result = EBTStatus.BT_SUCCESS;

			int opr = 0;
			((SCENE)pAgent).MaxPassersNpc = (int)opr;
			return result;
		}
	}

	/// <summary>
	/// Fills the given BehaviorTree in place and returns true unconditionally.
	/// </summary>
	public static class bt_Scene_FrameActivate
	{
		public static bool build_behavior_tree(behaviac.BehaviorTree bt)
		{
			bt.SetClassNameString("BehaviorTree");
			bt.SetId(-1);
			bt.SetName("Scene/FrameActivate");
			bt.IsFSM = (false);
			// Declares the long local for the Task's single parameter, with default "0".
			bt.AddLocal("behaviac::SCENE", "long", "_$local_task_param_$_0", "0");
			Task_bt_Scene_FrameActivate_node0 node0 = new Task_bt_Scene_FrameActivate_node0();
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

			// A parent's flag is complete only after every child in its subtree has been OR-ed in.
			// The three Actions below each repeat this for node1 as they are attached.
			node1.SetHasEvents(node1.HasEvents() | node2.HasEvents());
			Action_bt_Scene_FrameActivate_node3 node3 = new Action_bt_Scene_FrameActivate_node3();
			node3.SetClassNameString("Action");
			node3.SetId(3);
			node1.AddChild(node3);

			node1.SetHasEvents(node1.HasEvents() | node3.HasEvents());
			Action_bt_Scene_FrameActivate_node5 node5 = new Action_bt_Scene_FrameActivate_node5();
			node5.SetClassNameString("Action");
			node5.SetId(5);
			node1.AddChild(node5);

			node1.SetHasEvents(node1.HasEvents() | node5.HasEvents());
			Action_bt_Scene_FrameActivate_node8 node8 = new Action_bt_Scene_FrameActivate_node8();
			node8.SetClassNameString("Action");
			node8.SetId(8);
			node1.AddChild(node8);

			node1.SetHasEvents(node1.HasEvents() | node8.HasEvents());
			// Branches are added in priority order: node104, then node190, then node275.
			SelectorLoop node48 = new SelectorLoop();
			node48.SetClassNameString("SelectorLoop");
			node48.SetId(48);
			node1.AddChild(node48);

			// Each WithPrecondition gets its Condition as first child and its Sequence as second
			// child, in that order.
			WithPrecondition node104 = new WithPrecondition();
			node104.SetClassNameString("WithPrecondition");
			node104.SetId(104);
			node48.AddChild(node104);

			Condition_bt_Scene_FrameActivate_node188 node188 = new Condition_bt_Scene_FrameActivate_node188();
			node188.SetClassNameString("Condition");
			node188.SetId(188);
			node104.AddChild(node188);

			node104.SetHasEvents(node104.HasEvents() | node188.HasEvents());
			Sequence node271 = new Sequence();
			node271.SetClassNameString("Sequence");
			node271.SetId(271);
			node104.AddChild(node271);

			Assignment_bt_Scene_FrameActivate_node4 node4 = new Assignment_bt_Scene_FrameActivate_node4();
			node4.SetClassNameString("Assignment");
			node4.SetId(4);
			node271.AddChild(node4);

			node271.SetHasEvents(node271.HasEvents() | node4.HasEvents());
			node104.SetHasEvents(node104.HasEvents() | node271.HasEvents());
			node48.SetHasEvents(node48.HasEvents() | node104.HasEvents());
			WithPrecondition node190 = new WithPrecondition();
			node190.SetClassNameString("WithPrecondition");
			node190.SetId(190);
			node48.AddChild(node190);

			Condition_bt_Scene_FrameActivate_node191 node191 = new Condition_bt_Scene_FrameActivate_node191();
			node191.SetClassNameString("Condition");
			node191.SetId(191);
			node190.AddChild(node191);

			node190.SetHasEvents(node190.HasEvents() | node191.HasEvents());
			Sequence node273 = new Sequence();
			node273.SetClassNameString("Sequence");
			node273.SetId(273);
			node190.AddChild(node273);

			Assignment_bt_Scene_FrameActivate_node6 node6 = new Assignment_bt_Scene_FrameActivate_node6();
			node6.SetClassNameString("Assignment");
			node6.SetId(6);
			node273.AddChild(node6);

			node273.SetHasEvents(node273.HasEvents() | node6.HasEvents());
			node190.SetHasEvents(node190.HasEvents() | node273.HasEvents());
			node48.SetHasEvents(node48.HasEvents() | node190.HasEvents());
			WithPrecondition node275 = new WithPrecondition();
			node275.SetClassNameString("WithPrecondition");
			node275.SetId(275);
			node48.AddChild(node275);

			Condition_bt_Scene_FrameActivate_node276 node276 = new Condition_bt_Scene_FrameActivate_node276();
			node276.SetClassNameString("Condition");
			node276.SetId(276);
			node275.AddChild(node276);

			node275.SetHasEvents(node275.HasEvents() | node276.HasEvents());
			Sequence node277 = new Sequence();
			node277.SetClassNameString("Sequence");
			node277.SetId(277);
			node275.AddChild(node277);

			Assignment_bt_Scene_FrameActivate_node7 node7 = new Assignment_bt_Scene_FrameActivate_node7();
			node7.SetClassNameString("Assignment");
			node7.SetId(7);
			node277.AddChild(node7);

			node277.SetHasEvents(node277.HasEvents() | node7.HasEvents());
			node275.SetHasEvents(node275.HasEvents() | node277.HasEvents());
			node48.SetHasEvents(node48.HasEvents() | node275.HasEvents());
			// These final lines close the propagation upward, so bt.HasEvents reflects every node
			// added above.
			node1.SetHasEvents(node1.HasEvents() | node48.HasEvents());
			node0.SetHasEvents(node0.HasEvents() | node1.HasEvents());
			bt.SetHasEvents(bt.HasEvents() | node0.HasEvents());

			return true;
		}
	}
}
