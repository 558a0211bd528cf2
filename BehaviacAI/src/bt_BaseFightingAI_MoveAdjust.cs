/*
 * Builds the "BaseFightingAI/MoveAdjust" behavior tree for an NPC agent. The root is a Task node
 * whose body is an IfElse: if the agent's AIState string is "AroundCharacter" or "ReturnAround", a
 * Sequence sets AIState to "MoveAdjust"; otherwise a Noop branch runs. The condition and
 * assignment classes all read or write the same AIState property. build_behavior_tree wires the
 * nodes together by id and passes each child's has-events flag up to the root.
 */
using behaviac;

namespace behaviac
{
    [GeneratedTypeMetaInfoAttribute()]
    class Task_bt_BaseFightingAI_MoveAdjust_node0 : behaviac.Task
    {
        public Task_bt_BaseFightingAI_MoveAdjust_node0()
        {
            // The task signature has one argument, and the tree registers one float local for the
            // task parameter.
            this.m_task = (AgentMeta.ParseMethod("behaviac::NPC.behaviac::NPC::AroundLeft(0)"));

            this.m_bHTN = false;
        }
    }

    [GeneratedTypeMetaInfoAttribute()]
    class Condition_bt_BaseFightingAI_MoveAdjust_node71 : behaviac.Condition
    {
        public Condition_bt_BaseFightingAI_MoveAdjust_node71()
        {
        }
        protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
        {
            string __left = ((behaviac.NPC)pAgent).AIState;
            string __right = "AroundCharacter";

            // Plain string equality: a null or differently cased AIState gives BT_FAILURE, and the
            // Or parent then tries the next condition.
            return (__left == __right) ? EBTStatus.BT_SUCCESS : EBTStatus.BT_FAILURE;
        }
    }

    [GeneratedTypeMetaInfoAttribute()]
    class Condition_bt_BaseFightingAI_MoveAdjust_node5 : behaviac.Condition
    {
        public Condition_bt_BaseFightingAI_MoveAdjust_node5()
        {
        }
        protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
        {
            string __left = ((behaviac.NPC)pAgent).AIState;
            string __right = "ReturnAround";

            return (__left == __right) ? EBTStatus.BT_SUCCESS : EBTStatus.BT_FAILURE;
        }
    }

    [GeneratedTypeMetaInfoAttribute()]
    class Assignment_bt_BaseFightingAI_MoveAdjust_node16 : behaviac.Assignment
    {
        public Assignment_bt_BaseFightingAI_MoveAdjust_node16()
        {
        }
        protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
        {
            // Always reports success, so the enclosing Sequence finishes after this one step and
            // the IfElse returns the then-branch's success.
            EBTStatus __resulttmp__ = EBTStatus.BT_SUCCESS;
(((behaviac.NPC)pAgent).AIState) = "MoveAdjust";

            return __resulttmp__;
        }
    }
    public static class bt_BaseFightingAI_MoveAdjust
    {
        public static bool build_behavior_tree(BehaviorTree bt)
        {
            bt.SetClassNameString("BehaviorTree");
            bt.SetId(-1);
            bt.SetName("BaseFightingAI/MoveAdjust");
            bt.IsFSM = false;
            
            // The float local holds the task's parameter while this tree runs, and its default is
            // "0".
            bt.AddLocal("behaviac::NPC", "float", "_$local_task_param_$_0", "0");
Task_bt_BaseFightingAI_MoveAdjust_node0 node0 = new Task_bt_BaseFightingAI_MoveAdjust_node0();
node0.SetClassNameString("Task");
node0.SetId(0);
bt.AddChild(node0);
// IfElse children are taken in order: condition (node4), then-branch (node2), else-branch (node3).
// Reordering these AddChild calls would change which branch runs.
IfElse node1 = new IfElse();
node1.SetClassNameString("IfElse");
node1.SetId(1);
node0.AddChild(node1);
Or node4 = new Or();
node4.SetClassNameString("Or");
node4.SetId(4);
node1.AddChild(node4);
Condition_bt_BaseFightingAI_MoveAdjust_node71 node71 = new Condition_bt_BaseFightingAI_MoveAdjust_node71();
node71.SetClassNameString("Condition");
node71.SetId(71);
node4.AddChild(node71);
// Each SetHasEvents call ORs the child's flag into the parent, so the root learns whether any
// descendant carries event attachments.
node4.SetHasEvents(node4.HasEvents() | node71.HasEvents());
Condition_bt_BaseFightingAI_MoveAdjust_node5 node5 = new Condition_bt_BaseFightingAI_MoveAdjust_node5();
node5.SetClassNameString("Condition");
node5.SetId(5);
node4.AddChild(node5);
node4.SetHasEvents(node4.HasEvents() | node5.HasEvents());
node1.SetHasEvents(node1.HasEvents() | node4.HasEvents());
Sequence node2 = new Sequence();
node2.SetClassNameString("Sequence");
node2.SetId(2);
node1.AddChild(node2);
Assignment_bt_BaseFightingAI_MoveAdjust_node16 node16 = new Assignment_bt_BaseFightingAI_MoveAdjust_node16();
node16.SetClassNameString("Assignment");
node16.SetId(16);
node2.AddChild(node16);
node2.SetHasEvents(node2.HasEvents() | node16.HasEvents());
node1.SetHasEvents(node1.HasEvents() | node2.HasEvents());
Noop node3 = new Noop();
node3.SetClassNameString("Noop");
node3.SetId(3);
node1.AddChild(node3);
node1.SetHasEvents(node1.HasEvents() | node3.HasEvents());
node0.SetHasEvents(node0.HasEvents() | node1.HasEvents());
bt.SetHasEvents(bt.HasEvents() | node0.HasEvents());

            return true;
        }
    }
}
