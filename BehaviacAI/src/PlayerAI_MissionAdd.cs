/*
 * Builds the behaviac behavior tree "PlayerAI/MissionAdd". The root is a task node bound to the
 * PLAYER MissionAdd method, and its only child is an action. When the action runs, it reads the
 * tree-local integer declared in build_behavior_tree, passes it to SaySomething, and returns that
 * call's status as the tree's status.
 */
using System;
using System.Reflection;
using behaviac;

namespace behaviac
{
    [GeneratedTypeMetaInfoAttribute]
    internal class Task_bt_PlayerAI_MissionAdd_node0 : Task
        {
            public Task_bt_PlayerAI_MissionAdd_node0()
            {
                m_task = AgentMeta.ParseMethod("Self.behaviac::PLAYER::MissionAdd(0)");
                m_bHTN = false;
            }
        }
        [GeneratedTypeMetaInfoAttribute]
        internal class Action_bt_PlayerAI_MissionAdd_node1 : Action
        {
            public Action_bt_PlayerAI_MissionAdd_node1()
            {
                m_resultOption = EBTStatus.BT_INVALID;
            }
        
            protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
            {
                // Reads the int local that AddLocal declares in build_behavior_tree (default "0").
                // The name string must match that declaration exactly.
                int local_task_param_0 = pAgent.GetVariable<int>("_$local_task_param_$_0");;
                // The cast throws if the agent is not a PLAYER. Each of the five remaining
                // arguments is read from the agent's "Nil" property.
                EBTStatus result = ((behaviac.PLAYER)pAgent).SaySomething(local_task_param_0, AgentMetaVisitor.GetProperty(pAgent, "Nil"), AgentMetaVisitor.GetProperty(pAgent, "Nil"), AgentMetaVisitor.GetProperty(pAgent, "Nil"), AgentMetaVisitor.GetProperty(pAgent, "Nil"), AgentMetaVisitor.GetProperty(pAgent, "Nil"));
                return result;
            }
        }
public static class bt_PlayerAI_MissionAdd
    {
        public static bool build_behavior_tree(BehaviorTree bt)
        {
            bt.SetClassNameString("BehaviorTree");
            bt.SetId(-1);
            bt.SetName("PlayerAI/MissionAdd");
            bt.IsFSM = (false);
            bt.AddLocal("behaviac::PLAYER", "int", "_$local_task_param_$_0", "0");

            Task_bt_PlayerAI_MissionAdd_node0 node0 = new Task_bt_PlayerAI_MissionAdd_node0();
            node0.SetClassNameString("Task");
            node0.SetId(0);
            bt.AddChild(node0);

            Action_bt_PlayerAI_MissionAdd_node1 node1 = new Action_bt_PlayerAI_MissionAdd_node1();
            node1.SetClassNameString("Action");
            node1.SetId(1);
            node0.AddChild(node1);
            // Event flags are ORed upward from child to parent, then from parent to tree. Each OR
            // must come after the child is built so the root learns whether any descendant handles
            // events.
            node0.SetHasEvents(node0.HasEvents() | node1.HasEvents());

            bt.SetHasEvents(bt.HasEvents() | node0.HasEvents());

            return true;
        }
    }
}
