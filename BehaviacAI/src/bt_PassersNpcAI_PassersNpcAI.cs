/*
 * Builds the behaviac behavior tree "PassersNpcAI/PassersNpcAI". The root sequence first runs a
 * short setup sequence (an action followed by a Noop) and then a loop decorator. The loop carries
 * three event attachments and repeats a body built from nested IfElse nodes. Each IfElse takes its
 * children in insertion order: a condition, then the branch run on success, then the branch run
 * otherwise. The builder creates each node, names it, numbers it and attaches it to its parent,
 * then ORs every child's event flag up the chain to the tree.
 */
using System;
using behaviac;

namespace behaviac
{
    public static class bt_PassersNpcAI_PassersNpcAI
    {
        /// <summary>
        /// Nodes are built top-down, each added to its parent before its own children. A parent's
        /// event flag is updated only after the child's subtree is complete, so the flag includes
        /// everything beneath it.
        /// </summary>
        public static bool build_behavior_tree(BehaviorTree bt)
        {
            bt.SetClassNameString("BehaviorTree");
            bt.SetId(-1);
            bt.SetName("PassersNpcAI/PassersNpcAI");
            bt.IsFSM = (false);

            // Root sequence with two children: node1 (setup) and then node4 (the loop). The loop
            // starts only if node1 succeeds.
            Sequence node0 = new Sequence();
            node0.SetClassNameString("Sequence");
            node0.SetId(0);
            bt.AddChild(node0);

            // Node1 runs action node2 and then a Noop. Because Noop succeeds, node1's result is
            // decided by node2.
            Sequence node1 = new Sequence();
            node1.SetClassNameString("Sequence");
            node1.SetId(1);
            node0.AddChild(node1);

            Action_bt_PassersNpcAI_PassersNpcAI_node2 node2 = new Action_bt_PassersNpcAI_PassersNpcAI_node2();
            node2.SetClassNameString("Action");
            node2.SetId(2);
            node1.AddChild(node2);
            node1.SetHasEvents(node1.HasEvents() | node2.HasEvents());

            Noop node3 = new Noop();
            node3.SetClassNameString("Noop");
            node3.SetId(3);
            node1.AddChild(node3);
            node1.SetHasEvents(node1.HasEvents() | node3.HasEvents());

            node0.SetHasEvents(node0.HasEvents() | node1.HasEvents());

            // Loop decorator whose single child is node6. Three Event attachments (ids 7, 19 and
            // 34) are attached before the node is added to the tree.
            DecoratorLoop_bt_PassersNpcAI_PassersNpcAI_node4 node4 = new DecoratorLoop_bt_PassersNpcAI_PassersNpcAI_node4();
            node4.SetClassNameString("DecoratorLoop");
            node4.SetId(4);
            Event_bt_PassersNpcAI_PassersNpcAI_attach7 node7 = new Event_bt_PassersNpcAI_PassersNpcAI_attach7();
            node7.SetClassNameString("Event");
            node7.SetId(7);
            node4.Attach(node7, false, false, false);

            // In C#, != binds tighter than |, so this ORs in (node7 != null). Node7 was just
            // created and so is never null, which turns the flag on for node4.
            node4.SetHasEvents(node4.HasEvents() | node7 != null);

            Event_bt_PassersNpcAI_PassersNpcAI_attach19 node19 = new Event_bt_PassersNpcAI_PassersNpcAI_attach19();
            node19.SetClassNameString("Event");
            node19.SetId(19);
            node4.Attach(node19, false, false, false);

            node4.SetHasEvents(node4.HasEvents() | node19 != null);

            Event_bt_PassersNpcAI_PassersNpcAI_attach34 node34 = new Event_bt_PassersNpcAI_PassersNpcAI_attach34();
            node34.SetClassNameString("Event");
            node34.SetId(34);
            node4.Attach(node34, false, false, false);

            node4.SetHasEvents(node4.HasEvents() | node34 != null);

            // Node4 joins the root after its attachments are in place. Its body, node6, is added
            // next.
            node0.AddChild(node4);

            Sequence node6 = new Sequence();
            node6.SetClassNameString("Sequence");
            node6.SetId(6);
            node4.AddChild(node6);

            // IfElse whose roles come from insertion order: node27 is the condition, node31 runs
            // when it succeeds, and node15 runs when it fails.
            IfElse node23 = new IfElse();
            node23.SetClassNameString("IfElse");
            node23.SetId(23);
            node6.AddChild(node23);

            // An And node succeeds only when both of its conditions, node29 and node30, succeed.
            And node27 = new And();
            node27.SetClassNameString("And");
            node27.SetId(27);
            node23.AddChild(node27);

            Condition_bt_PassersNpcAI_PassersNpcAI_node29 node29 = new Condition_bt_PassersNpcAI_PassersNpcAI_node29();
            node29.SetClassNameString("Condition");
            node29.SetId(29);
            node27.AddChild(node29);
            node27.SetHasEvents(node27.HasEvents() | node29.HasEvents());

            Condition_bt_PassersNpcAI_PassersNpcAI_node30 node30 = new Condition_bt_PassersNpcAI_PassersNpcAI_node30();
            node30.SetClassNameString("Condition");
            node30.SetId(30);
            node27.AddChild(node30);
            node27.SetHasEvents(node27.HasEvents() | node30.HasEvents());

            node23.SetHasEvents(node23.HasEvents() | node27.HasEvents());

            // Then-branch of node23. It runs assignment node33, then action node32, then IfElse
            // node24, stopping at the first child that does not succeed.
            Sequence node31 = new Sequence();
            node31.SetClassNameString("Sequence");
            node31.SetId(31);
            node23.AddChild(node31);

            Assignment_bt_PassersNpcAI_PassersNpcAI_node33 node33 = new Assignment_bt_PassersNpcAI_PassersNpcAI_node33();
            node33.SetClassNameString("Assignment");
            node33.SetId(33);
            node31.AddChild(node33);
            node31.SetHasEvents(node31.HasEvents() | node33.HasEvents());

            Action_bt_PassersNpcAI_PassersNpcAI_node32 node32 = new Action_bt_PassersNpcAI_PassersNpcAI_node32();
            node32.SetClassNameString("Action");
            node32.SetId(32);
            node31.AddChild(node32);
            node31.SetHasEvents(node31.HasEvents() | node32.HasEvents());

            // Action node25 is the condition. On success node28 runs; otherwise the Noop runs and
            // succeeds, so a failed node25 does not fail node31.
            IfElse node24 = new IfElse();
            node24.SetClassNameString("IfElse");
            node24.SetId(24);
            node31.AddChild(node24);

            Action_bt_PassersNpcAI_PassersNpcAI_node25 node25 = new Action_bt_PassersNpcAI_PassersNpcAI_node25();
            node25.SetClassNameString("Action");
            node25.SetId(25);
            node24.AddChild(node25);
            node24.SetHasEvents(node24.HasEvents() | node25.HasEvents());

            Action_bt_PassersNpcAI_PassersNpcAI_node28 node28 = new Action_bt_PassersNpcAI_PassersNpcAI_node28();
            node28.SetClassNameString("Action");
            node28.SetId(28);
            node24.AddChild(node28);
            node24.SetHasEvents(node24.HasEvents() | node28.HasEvents());

            Noop node26 = new Noop();
            node26.SetClassNameString("Noop");
            node26.SetId(26);
            node24.AddChild(node26);
            node24.SetHasEvents(node24.HasEvents() | node26.HasEvents());

            node31.SetHasEvents(node31.HasEvents() | node24.HasEvents());

            node23.SetHasEvents(node23.HasEvents() | node31.HasEvents());

            // Else-branch of node23, taken when the And condition fails. Its children in order are
            // a True condition, node8 and node13.
            IfElse node15 = new IfElse();
            node15.SetClassNameString("IfElse");
            node15.SetId(15);
            node23.AddChild(node15);

            // True always succeeds, so node15 runs its second child, node8.
            True node16 = new True();
            node16.SetClassNameString("True");
            node16.SetId(16);
            node15.AddChild(node16);
            node15.SetHasEvents(node15.HasEvents() | node16.HasEvents());

            // The condition here is sequence node35, which succeeds only if assignment node36 and
            // then action node9 both succeed. Success runs node10; otherwise node11 runs.
            IfElse node8 = new IfElse();
            node8.SetClassNameString("IfElse");
            node8.SetId(8);
            node15.AddChild(node8);

            Sequence node35 = new Sequence();
            node35.SetClassNameString("Sequence");
            node35.SetId(35);
            node8.AddChild(node35);

            Assignment_bt_PassersNpcAI_PassersNpcAI_node36 node36 = new Assignment_bt_PassersNpcAI_PassersNpcAI_node36();
            node36.SetClassNameString("Assignment");
            node36.SetId(36);
            node35.AddChild(node36);
            node35.SetHasEvents(node35.HasEvents() | node36.HasEvents());

            Action_bt_PassersNpcAI_PassersNpcAI_node9 node9 = new Action_bt_PassersNpcAI_PassersNpcAI_node9();
            node9.SetClassNameString("Action");
            node9.SetId(9);
            node35.AddChild(node9);
            node35.SetHasEvents(node35.HasEvents() | node9.HasEvents());

            node8.SetHasEvents(node8.HasEvents() | node35.HasEvents());

            Sequence node10 = new Sequence();
            node10.SetClassNameString("Sequence");
            node10.SetId(10);
            node8.AddChild(node10);

            // Action node45 is the condition. On success the Noop runs, which makes node46
            // succeed; on failure action node47 runs and its status becomes node46's.
            IfElse node46 = new IfElse();
            node46.SetClassNameString("IfElse");
            node46.SetId(46);
            node10.AddChild(node46);

            Action_bt_PassersNpcAI_PassersNpcAI_node45 node45 = new Action_bt_PassersNpcAI_PassersNpcAI_node45();
            node45.SetClassNameString("Action");
            node45.SetId(45);
            node46.AddChild(node45);
            node46.SetHasEvents(node46.HasEvents() | node45.HasEvents());

            Noop node38 = new Noop();
            node38.SetClassNameString("Noop");
            node38.SetId(38);
            node46.AddChild(node38);
            node46.SetHasEvents(node46.HasEvents() | node38.HasEvents());

            Action_bt_PassersNpcAI_PassersNpcAI_node47 node47 = new Action_bt_PassersNpcAI_PassersNpcAI_node47();
            node47.SetClassNameString("Action");
            node47.SetId(47);
            node46.AddChild(node47);
            node46.SetHasEvents(node46.HasEvents() | node47.HasEvents());

            node10.SetHasEvents(node10.HasEvents() | node46.HasEvents());

            node8.SetHasEvents(node8.HasEvents() | node10.HasEvents());

            // Runs action node5 and, only if it succeeds, the Wait node12. The Wait's status
            // becomes the branch's result.
            Sequence node11 = new Sequence();
            node11.SetClassNameString("Sequence");
            node11.SetId(11);
            node8.AddChild(node11);

            Action_bt_PassersNpcAI_PassersNpcAI_node5 node5 = new Action_bt_PassersNpcAI_PassersNpcAI_node5();
            node5.SetClassNameString("Action");
            node5.SetId(5);
            node11.AddChild(node5);
            node11.SetHasEvents(node11.HasEvents() | node5.HasEvents());

            Wait_bt_PassersNpcAI_PassersNpcAI_node12 node12 = new Wait_bt_PassersNpcAI_PassersNpcAI_node12();
            node12.SetClassNameString("Wait");
            node12.SetId(12);
            node11.AddChild(node12);
            node11.SetHasEvents(node11.HasEvents() | node12.HasEvents());

            node8.SetHasEvents(node8.HasEvents() | node11.HasEvents());

            node15.SetHasEvents(node15.HasEvents() | node8.HasEvents());

            // Third child of node15. Sequence node20 is the condition, action node17 runs on
            // success, and the Noop runs otherwise.
            IfElse node13 = new IfElse();
            node13.SetClassNameString("IfElse");
            node13.SetId(13);
            node15.AddChild(node13);

            Sequence node20 = new Sequence();
            node20.SetClassNameString("Sequence");
            node20.SetId(20);
            node13.AddChild(node20);

            // Assignment node41 comes first, so IfElse node14 is evaluated only after it has
            // succeeded.
            Assignment_bt_PassersNpcAI_PassersNpcAI_node41 node41 = new Assignment_bt_PassersNpcAI_PassersNpcAI_node41();
            node41.SetClassNameString("Assignment");
            node41.SetId(41);
            node20.AddChild(node41);
            node20.SetHasEvents(node20.HasEvents() | node41.HasEvents());

            IfElse node14 = new IfElse();
            node14.SetClassNameString("IfElse");
            node14.SetId(14);
            node20.AddChild(node14);

            // True always succeeds, so node14 runs action node21. Node43 is its third child.
            True node22 = new True();
            node22.SetClassNameString("True");
            node22.SetId(22);
            node14.AddChild(node22);
            node14.SetHasEvents(node14.HasEvents() | node22.HasEvents());

            Action_bt_PassersNpcAI_PassersNpcAI_node21 node21 = new Action_bt_PassersNpcAI_PassersNpcAI_node21();
            node21.SetClassNameString("Action");
            node21.SetId(21);
            node14.AddChild(node21);
            node14.SetHasEvents(node14.HasEvents() | node21.HasEvents());

            Action_bt_PassersNpcAI_PassersNpcAI_node43 node43 = new Action_bt_PassersNpcAI_PassersNpcAI_node43();
            node43.SetClassNameString("Action");
            node43.SetId(43);
            node14.AddChild(node43);
            node14.SetHasEvents(node14.HasEvents() | node43.HasEvents());

            node20.SetHasEvents(node20.HasEvents() | node14.HasEvents());

            node13.SetHasEvents(node13.HasEvents() | node20.HasEvents());

            Action_bt_PassersNpcAI_PassersNpcAI_node17 node17 = new Action_bt_PassersNpcAI_PassersNpcAI_node17();
            node17.SetClassNameString("Action");
            node17.SetId(17);
            node13.AddChild(node17);
            node13.SetHasEvents(node13.HasEvents() | node17.HasEvents());

            Noop node18 = new Noop();
            node18.SetClassNameString("Noop");
            node18.SetId(18);
            node13.AddChild(node18);
            node13.SetHasEvents(node13.HasEvents() | node18.HasEvents());

            node15.SetHasEvents(node15.HasEvents() | node13.HasEvents());

            // From here the flags are ORed upward level by level (node23, node6, node4, node0,
            // tree). Each update comes after that node's last child has been added.
            node23.SetHasEvents(node23.HasEvents() | node15.HasEvents());

            node6.SetHasEvents(node6.HasEvents() | node23.HasEvents());

            node4.SetHasEvents(node4.HasEvents() | node6.HasEvents());

            node0.SetHasEvents(node0.HasEvents() | node4.HasEvents());

            bt.SetHasEvents(bt.HasEvents() | node0.HasEvents());

            // Returns true unconditionally once every node has been linked.
            return true;
        }
    }
}
