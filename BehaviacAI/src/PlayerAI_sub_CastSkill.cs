/*
 * Builds the behaviac behavior tree "PlayerAI/CastSkill". It declares two tree locals, a ulong and
 * an int, and puts a task node bound to the two-argument PLAYER SkillCast method at the root.
 * Under the task is one sequence that runs, in insertion order, a Noop, then SkillExist,
 * CheckSkillCD, CheckSkillCost and CheckSkillRadius, and finally CastSkill, with custom script
 * nodes placed between the checks. Every script node returns success, so only the Action nodes
 * decide whether the sequence stops early. CastSkill runs only after every earlier child has
 * succeeded.
 */
using System;
using behaviac;

namespace behaviac
{
    /// <summary>
    /// Root task node. ParseMethod binds it to PLAYER SkillCast with two arguments, one for each
    /// local declared in build_behavior_tree. m_bHTN false keeps it an ordinary behavior-tree task.
    /// </summary>
    [GeneratedTypeMetaInfoAttribute]
    internal class Task_bt_PlayerAI_CastSkill_node0 : Task
        {
            public Task_bt_PlayerAI_CastSkill_node0()
            {
                m_task = AgentMeta.ParseMethod("Self.behaviac::PLAYER::SkillCast(0,0)");
                m_bHTN = false;
            }
        }
        [GeneratedTypeMetaInfoAttribute]
        internal class Action_bt_PlayerAI_CastSkill_node10 : Action
        {
            public Action_bt_PlayerAI_CastSkill_node10()
            {
                // No fixed result option is set here; the node's status is whatever update_impl
                // returns.
                m_resultOption = EBTStatus.BT_INVALID;
            }
        
            protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
            {
                // Reads the int local "_$local_task_param_$_1". Every check in this tree except
                // the radius check takes only this value.
                int local_task_param_1 = pAgent.GetVariable<int>("_$local_task_param_$_1");;
                // First real check in the sequence. If SkillExist returns anything but success,
                // none of the later checks or the cast runs on this pass.
                EBTStatus result = ((behaviac.PLAYER)pAgent).SkillExist(local_task_param_1);
                return result;
            }
        }
        [GeneratedTypeMetaInfoAttribute]
        internal class CustomScript_bt_PlayerAI_CastSkill_node4 : CustomScript
        {
            public CustomScript_bt_PlayerAI_CastSkill_node4()
            {
            }
        
            /// <summary>
            /// Casts the agent to PLAYER, which throws for any other agent type, and then always
            /// succeeds. In the sequence it therefore just hands control to the next child.
            /// </summary>
            protected override EBTStatus ExecuteScript(Agent pAgent, EBTStatus childStatus)
            {
                behaviac.PLAYER ___this = ((behaviac.PLAYER)pAgent);
                return EBTStatus.BT_SUCCESS;
            }
        
        }
        [GeneratedTypeMetaInfoAttribute]
        internal class Action_bt_PlayerAI_CastSkill_node3 : Action
        {
            public Action_bt_PlayerAI_CastSkill_node3()
            {
                m_resultOption = EBTStatus.BT_INVALID;
            }
        
            protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
            {
                int local_task_param_1 = pAgent.GetVariable<int>("_$local_task_param_$_1");;
                // Runs only after SkillExist has succeeded for the same int value, so the cooldown
                // check never sees a skill that failed the existence check.
                EBTStatus result = ((behaviac.PLAYER)pAgent).CheckSkillCD(local_task_param_1);
                return result;
            }
        }
        [GeneratedTypeMetaInfoAttribute]
        internal class Action_bt_PlayerAI_CastSkill_node47 : Action
        {
            public Action_bt_PlayerAI_CastSkill_node47()
            {
                m_resultOption = EBTStatus.BT_INVALID;
            }
        
            protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
            {
                int local_task_param_1 = pAgent.GetVariable<int>("_$local_task_param_$_1");;
                // Runs after the cooldown check. A non-success status here keeps the radius check
                // and the cast from running.
                EBTStatus result = ((behaviac.PLAYER)pAgent).CheckSkillCost(local_task_param_1);
                return result;
            }
        }
        [GeneratedTypeMetaInfoAttribute]
        internal class CustomScript_bt_PlayerAI_CastSkill_node6 : CustomScript
        {
            public CustomScript_bt_PlayerAI_CastSkill_node6()
            {
            }
        
            protected override EBTStatus ExecuteScript(Agent pAgent, EBTStatus childStatus)
            {
                behaviac.PLAYER ___this = ((behaviac.PLAYER)pAgent);
                // Same behaviour as node4: the PLAYER cast, then an unconditional success.
                return EBTStatus.BT_SUCCESS;
            }
        
        }
        [GeneratedTypeMetaInfoAttribute]
        internal class CustomScript_bt_PlayerAI_CastSkill_node7 : CustomScript
        {
            public CustomScript_bt_PlayerAI_CastSkill_node7()
            {
            }
        
            protected override EBTStatus ExecuteScript(Agent pAgent, EBTStatus childStatus)
            {
                behaviac.PLAYER ___this = ((behaviac.PLAYER)pAgent);
                return EBTStatus.BT_SUCCESS;
            }
        
        }
        [GeneratedTypeMetaInfoAttribute]
        internal class Action_bt_PlayerAI_CastSkill_node43 : Action
        {
            public Action_bt_PlayerAI_CastSkill_node43()
            {
                m_resultOption = EBTStatus.BT_INVALID;
            }
        
            protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
            {
                // This is the only node that reads the ulong local "_$local_task_param_$_0". It is
                // passed together with the int local to CheckSkillRadius.
                ulong local_task_param_0 = pAgent.GetVariable<ulong>("_$local_task_param_$_0");;
                int local_task_param_1 = pAgent.GetVariable<int>("_$local_task_param_$_1");;
                EBTStatus result = ((behaviac.PLAYER)pAgent).CheckSkillRadius(local_task_param_0, local_task_param_1);
                return result;
            }
        }
        [GeneratedTypeMetaInfoAttribute]
        internal class CustomScript_bt_PlayerAI_CastSkill_node11 : CustomScript
        {
            public CustomScript_bt_PlayerAI_CastSkill_node11()
            {
            }
        
            protected override EBTStatus ExecuteScript(Agent pAgent, EBTStatus childStatus)
            {
                behaviac.PLAYER ___this = ((behaviac.PLAYER)pAgent);
                return EBTStatus.BT_SUCCESS;
            }
        
        }
        [GeneratedTypeMetaInfoAttribute]
        internal class Action_bt_PlayerAI_CastSkill_node5 : Action
        {
            public Action_bt_PlayerAI_CastSkill_node5()
            {
                m_resultOption = EBTStatus.BT_INVALID;
            }
        
            protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
            {
                int local_task_param_1 = pAgent.GetVariable<int>("_$local_task_param_$_1");;
                // Last child of the sequence, reached only when every earlier child succeeded. Its
                // status becomes the sequence's status and, through the task, the tree's status.
                EBTStatus result = ((behaviac.PLAYER)pAgent).CastSkill(local_task_param_1);
                return result;
            }
        }
public static class bt_PlayerAI_CastSkill
    {
        public static bool build_behavior_tree(BehaviorTree bt)
        {
            bt.SetClassNameString("BehaviorTree");
            bt.SetId(-1);
            bt.SetName("PlayerAI/CastSkill");
            bt.IsFSM = (false);
            // Both locals default to 0. The type strings here must agree with the
            // GetVariable<ulong> and GetVariable<int> calls in the Action nodes that read the same
            // names.
            bt.AddLocal("behaviac::PLAYER", "ulong", "_$local_task_param_$_0", "0");
            bt.AddLocal("behaviac::PLAYER", "int", "_$local_task_param_$_1", "0");

            Task_bt_PlayerAI_CastSkill_node0 node0 = new Task_bt_PlayerAI_CastSkill_node0();
            node0.SetClassNameString("Task");
            node0.SetId(0);
            bt.AddChild(node0);

            // A Sequence runs its children in the order of the AddChild calls below and stops at
            // the first child that does not succeed. Reordering those calls changes the order of
            // the checks.
            Sequence node1 = new Sequence();
            node1.SetClassNameString("Sequence");
            node1.SetId(1);
            node0.AddChild(node1);

            // Noop succeeds at once, so as the first child it has no effect on the outcome.
            Noop node2 = new Noop();
            node2.SetClassNameString("Noop");
            node2.SetId(2);
            node1.AddChild(node2);
            // After each child is added, the sequence ORs in that child's event flag. The
            // sequence's flag then covers every child before it is passed up to node0.
            node1.SetHasEvents(node1.HasEvents() | node2.HasEvents());

            Action_bt_PlayerAI_CastSkill_node10 node10 = new Action_bt_PlayerAI_CastSkill_node10();
            node10.SetClassNameString("Action");
            node10.SetId(10);
            node1.AddChild(node10);
            node1.SetHasEvents(node1.HasEvents() | node10.HasEvents());

            CustomScript_bt_PlayerAI_CastSkill_node4 node4 = new CustomScript_bt_PlayerAI_CastSkill_node4();
            node4.SetClassNameString("CustomScript");
            node4.SetId(4);
            node1.AddChild(node4);
            node1.SetHasEvents(node1.HasEvents() | node4.HasEvents());

            Action_bt_PlayerAI_CastSkill_node3 node3 = new Action_bt_PlayerAI_CastSkill_node3();
            node3.SetClassNameString("Action");
            node3.SetId(3);
            node1.AddChild(node3);
            node1.SetHasEvents(node1.HasEvents() | node3.HasEvents());

            Action_bt_PlayerAI_CastSkill_node47 node47 = new Action_bt_PlayerAI_CastSkill_node47();
            node47.SetClassNameString("Action");
            node47.SetId(47);
            node1.AddChild(node47);
            node1.SetHasEvents(node1.HasEvents() | node47.HasEvents());

            CustomScript_bt_PlayerAI_CastSkill_node6 node6 = new CustomScript_bt_PlayerAI_CastSkill_node6();
            node6.SetClassNameString("CustomScript");
            node6.SetId(6);
            node1.AddChild(node6);
            node1.SetHasEvents(node1.HasEvents() | node6.HasEvents());

            CustomScript_bt_PlayerAI_CastSkill_node7 node7 = new CustomScript_bt_PlayerAI_CastSkill_node7();
            node7.SetClassNameString("CustomScript");
            node7.SetId(7);
            node1.AddChild(node7);
            node1.SetHasEvents(node1.HasEvents() | node7.HasEvents());

            Action_bt_PlayerAI_CastSkill_node43 node43 = new Action_bt_PlayerAI_CastSkill_node43();
            node43.SetClassNameString("Action");
            node43.SetId(43);
            node1.AddChild(node43);
            node1.SetHasEvents(node1.HasEvents() | node43.HasEvents());

            CustomScript_bt_PlayerAI_CastSkill_node11 node11 = new CustomScript_bt_PlayerAI_CastSkill_node11();
            node11.SetClassNameString("CustomScript");
            node11.SetId(11);
            node1.AddChild(node11);
            node1.SetHasEvents(node1.HasEvents() | node11.HasEvents());

            Action_bt_PlayerAI_CastSkill_node5 node5 = new Action_bt_PlayerAI_CastSkill_node5();
            node5.SetClassNameString("Action");
            node5.SetId(5);
            node1.AddChild(node5);
            node1.SetHasEvents(node1.HasEvents() | node5.HasEvents());

            // Set only after all ten children have been added, so node0's flag reflects the whole
            // sequence.
            node0.SetHasEvents(node0.HasEvents() | node1.HasEvents());

            bt.SetHasEvents(bt.HasEvents() | node0.HasEvents());

            // Returns true unconditionally; no step above reports failure.
            return true;
        }
    }
}
