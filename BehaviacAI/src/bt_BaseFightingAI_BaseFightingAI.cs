/*
 * Builds the behaviac behavior tree named BaseFightingAI/BaseFightingAI in place on the
 * BehaviorTree it is given. It creates each node, gives it a class name string and an id, and
 * links it under its parent. At run time a root Sequence runs an Assignment and an Action, then
 * enters a DecoratorLoop. The loop's Sequence runs one Action and then a SelectorLoop of seven
 * prioritized WithPrecondition branches, each built from IfElse, Sequence, probability, wait and
 * leaf nodes. Once a child's subtree is finished, the child's HasEvents flag is ORed into its
 * parent, so the flag bubbles up to the tree.
 */
using System;
using behaviac;
namespace behaviac
{
    /// <summary>
    /// A static holder for the builder method with no fields. Nothing is shared between calls: each
    /// call to build_behavior_tree allocates its own node objects, so several BehaviorTree
    /// instances can be filled from it without sharing nodes.
    /// </summary>
    public static class bt_BaseFightingAI_BaseFightingAI
    {
        /// <summary>
        /// Fills the passed tree instead of returning a new one. It first sets the tree's class
        /// name, id, name and FSM flag. It then creates nodes depth first: each parent is created
        /// and linked before its children. After a child's whole subtree is built, that child's
        /// HasEvents flag is folded into the parent. There is a single return and it yields true,
        /// so a caller never gets false from this method. A null bt throws at the first call on it,
        /// before any node is created.
        /// </summary>
        public static bool build_behavior_tree(BehaviorTree bt)
        {
            // The tree itself is tagged with the class name string "BehaviorTree". Every node
            // below is tagged with the string of its own kind, such as "Sequence" or "IfElse",
            // right after it is created.
            bt.SetClassNameString("BehaviorTree");
            // The tree gets id -1, while each node below gets a non-negative id equal to the
            // number in its variable name and trailing comment (for example node12 gets 12). The
            // -1 sets the tree itself apart from its nodes.
            bt.SetId(-1);
            // The name is a slash-separated string set directly here. It is not derived from the
            // class name or the id, so renaming the class leaves the registered name unchanged.
            bt.SetName("BaseFightingAI/BaseFightingAI");
            
            // Marks the tree as a behavior tree rather than a finite state machine. Its nodes are
            // composites, decorators and leaves, linked with AddChild and Attach.
            bt.IsFSM = false;
            // Root Sequence 12 runs its three children in the order they are added: Assignment 54,
            // Action 106, then DecoratorLoop 0. A Sequence moves to the next child only when the
            // current one succeeds, so if Assignment 54 or Action 106 fails on a run, the loop
            // below is not entered on that run.
            Sequence node12 = new Sequence(); //12
            node12.SetClassNameString("Sequence");
            node12.SetId(12);
            // node12 is linked to the tree before any of its children exist. This works because
            // node12 is an object reference: every child added to it afterwards is under the tree
            // too.
            bt.AddChild(node12);
                // Assignment 54 is the first step of the root Sequence. No target or value is
                // passed in this method, so what it assigns comes from its own Assignment_…node54
                // class.
                Assignment_bt_BaseFightingAI_BaseFightingAI_node54 node54 = new Assignment_bt_BaseFightingAI_BaseFightingAI_node54(); //54
                node54.SetClassNameString("Assignment");
                node54.SetId(54);
                node12.AddChild(node54);
                // Folds node54's flag into node12 with a non-short-circuit OR. The OR can only
                // turn node12's flag on, never off, so the order in which children report does not
                // change the final value.
                node12.SetHasEvents(node12.HasEvents() | node54.HasEvents());

                // Action 106 runs only after Assignment 54 succeeds, and DecoratorLoop 0 starts
                // only after Action 106 succeeds.
                Action_bt_BaseFightingAI_BaseFightingAI_node106 node106 = new Action_bt_BaseFightingAI_BaseFightingAI_node106(); //106
                node106.SetClassNameString("Action");
                node106.SetId(106);
                node12.AddChild(node106);
                node12.SetHasEvents(node12.HasEvents() | node106.HasEvents());

                // DecoratorLoop 0 repeats its single child, Sequence 9. No loop count is passed
                // here, so how long it repeats comes from its DecoratorLoop_…node0 class. It is
                // set up with its four events before it is linked to the root.
                DecoratorLoop_bt_BaseFightingAI_BaseFightingAI_node0 node0 = new DecoratorLoop_bt_BaseFightingAI_BaseFightingAI_node0(); //0
                node0.SetClassNameString("DecoratorLoop");
                node0.SetId(0);
                // Event 453 is the first of four Event nodes (453, 5, 422, 13) that are attached
                // to DecoratorLoop 0 through Attach rather than added as children. They therefore
                // do not count among the loop's child nodes.
                Event_bt_BaseFightingAI_BaseFightingAI_attach453 event_attach453 = new Event_bt_BaseFightingAI_BaseFightingAI_attach453(); //453
                event_attach453.SetClassNameString("Event");
                event_attach453.SetId(453);
                // Each of the four events is attached with the same three false arguments. Only
                // the event object differs between the four Attach calls.
                node0.Attach(event_attach453, false, false, false);
                // Unlike the child updates, which use the bitwise OR, this one uses || with a null
                // test on the object created just above. The right-hand side is therefore true, so
                // node0 is passed true whatever node0.HasEvents() returned.
                node0.SetHasEvents(node0.HasEvents() || (event_attach453 != null));

                // Event 5 is the second event on DecoratorLoop 0. It is created and tagged like
                // Event 453 and attached in the same way.
                Event_bt_BaseFightingAI_BaseFightingAI_attach5 event_attach5 = new Event_bt_BaseFightingAI_BaseFightingAI_attach5(); //5
                event_attach5.SetClassNameString("Event");
                event_attach5.SetId(5);
                node0.Attach(event_attach5, false, false, false);
                // node0 was already passed true after the first event; this call passes true
                // again, so the flag stays set.
                node0.SetHasEvents(node0.HasEvents() || (event_attach5 != null));

                // Event 422 is the third event on DecoratorLoop 0, attached with the same false
                // flags as the others.
                Event_bt_BaseFightingAI_BaseFightingAI_attach422 event_attach422 = new Event_bt_BaseFightingAI_BaseFightingAI_attach422(); //422
                event_attach422.SetClassNameString("Event");
                event_attach422.SetId(422);
                node0.Attach(event_attach422, false, false, false);
                node0.SetHasEvents(node0.HasEvents() || (event_attach422 != null));

                // Event 13 is the last event attached to DecoratorLoop 0. After it, node0 is
                // linked into the root Sequence as its third child.
                Event_bt_BaseFightingAI_BaseFightingAI_attach13 event_attach13 = new Event_bt_BaseFightingAI_BaseFightingAI_attach13(); //13
                event_attach13.SetClassNameString("Event");
                event_attach13.SetId(13);
                node0.Attach(event_attach13, false, false, false);
                // After the fourth event, node0 has been passed true four times. Its flag is
                // already set before any child is added.
                node0.SetHasEvents(node0.HasEvents() || (event_attach13 != null));

                // node0 is added to node12 only after its events are attached, but before its
                // child Sequence 9 is built. The children added later still reach the tree because
                // node0 is the same object that node12 now holds.
                node12.AddChild(node0);
                // Sequence 9 is the loop body that DecoratorLoop 0 repeats. Each iteration runs
                // Action 437 first, and only if that Action succeeds is SelectorLoop 24 evaluated.
                Sequence node9 = new Sequence(); //9
                node9.SetClassNameString("Sequence");
                node9.SetId(9);
                node0.AddChild(node9);
                    // Action 437 runs at the start of every pass of the loop body, before any
                    // branch of SelectorLoop 24 is considered.
                    Action_bt_BaseFightingAI_BaseFightingAI_node437 node437 = new Action_bt_BaseFightingAI_BaseFightingAI_node437(); //437
                    node437.SetClassNameString("Action");
                    node437.SetId(437);
                    node9.AddChild(node437);
                    // Sequence 9's flag takes node437's here. node24's flag is folded in only at
                    // the end of the method, once all seven branches are complete.
                    node9.SetHasEvents(node9.HasEvents() | node437.HasEvents());

                    // SelectorLoop 24 holds seven WithPrecondition branches, added in the order
                    // 25, 20, 174, 177, 228, 464, 424. It checks their preconditions in that order
                    // and runs the action of the first branch whose precondition holds. The order
                    // of the AddChild calls is therefore the priority order: moving a branch
                    // earlier makes it win whenever its precondition and a later one are both
                    // true.
                    SelectorLoop node24 = new SelectorLoop(); //24
                    node24.SetClassNameString("SelectorLoop");
                    node24.SetId(24);
                    node9.AddChild(node24);
                        // First and highest-priority branch. WithPrecondition uses its first child
                        // as the precondition and its second as the action, so Condition 32 must
                        // be added before IfElse 61. Swapping them would make IfElse 61 act as the
                        // test.
                        WithPrecondition node25 = new WithPrecondition(); //25
                        node25.SetClassNameString("WithPrecondition");
                        node25.SetId(25);
                        node24.AddChild(node25);
                            // Condition 32 alone decides whether this first branch is taken. When
                            // it fails, SelectorLoop 24 moves on to WithPrecondition 20.
                            Condition_bt_BaseFightingAI_BaseFightingAI_node32 node32 = new Condition_bt_BaseFightingAI_BaseFightingAI_node32(); //32
                            node32.SetClassNameString("Condition");
                            node32.SetId(32);
                            node25.AddChild(node32);
                            node25.SetHasEvents(node25.HasEvents() | node32.HasEvents());

                            // IfElse 61 takes its three children as condition, then-branch and
                            // else-branch, in the order they are added: And 22, Sequence 33,
                            // SelectorProbability 62. For example, if Condition 436 and Condition
                            // 23 are both true, Sequence 33 runs; if either is false,
                            // SelectorProbability 62 runs instead.
                            IfElse node61 = new IfElse(); //61
                            node61.SetClassNameString("IfElse");
                            node61.SetId(61);
                            node25.AddChild(node61);
                                // And 22 holds only when all of its child conditions hold. Here
                                // that means both Condition 436 and Condition 23.
                                And node22 = new And(); //22
                                node22.SetClassNameString("And");
                                node22.SetId(22);
                                node61.AddChild(node22);
                                    Condition_bt_BaseFightingAI_BaseFightingAI_node436 node436 = new Condition_bt_BaseFightingAI_BaseFightingAI_node436(); //436
                                    node436.SetClassNameString("Condition");
                                    node436.SetId(436);
                                    node22.AddChild(node436);
                                    node22.SetHasEvents(node22.HasEvents() | node436.HasEvents());

                                    Condition_bt_BaseFightingAI_BaseFightingAI_node23 node23 = new Condition_bt_BaseFightingAI_BaseFightingAI_node23(); //23
                                    node23.SetClassNameString("Condition");
                                    node23.SetId(23);
                                    node22.AddChild(node23);
                                    node22.SetHasEvents(node22.HasEvents() | node23.HasEvents());

                                // node61 takes node22's flag only after both conditions have been
                                // folded into node22. Moving this line above them would leave
                                // their flags out of node61.
                                node61.SetHasEvents(node61.HasEvents() | node22.HasEvents());

                                // Sequence 33 is the then-branch: Noop 35, Noop 86, Wait 350,
                                // Assignment 34, Action 139. A Sequence does not start its next
                                // child while the current one is still running, so Assignment 34
                                // and Action 139 only happen after Wait 350 has finished.
                                Sequence node33 = new Sequence(); //33
                                node33.SetClassNameString("Sequence");
                                node33.SetId(33);
                                node61.AddChild(node33);
                                    // Noop 35 and the Noop 86 after it do no work of their own.
                                    // They only add steps to the Sequence ahead of Wait 350.
                                    Noop node35 = new Noop(); //35
                                    node35.SetClassNameString("Noop");
                                    node35.SetId(35);
                                    node33.AddChild(node35);
                                    node33.SetHasEvents(node33.HasEvents() | node35.HasEvents());

                                    Noop node86 = new Noop(); //86
                                    node86.SetClassNameString("Noop");
                                    node86.SetId(86);
                                    node33.AddChild(node86);
                                    node33.SetHasEvents(node33.HasEvents() | node86.HasEvents());

                                    // No duration is passed in this method. The length of Wait 350
                                    // comes from its Wait_…node350 class, so changing the timing
                                    // means changing that class, not this wiring.
                                    Wait_bt_BaseFightingAI_BaseFightingAI_node350 node350 = new Wait_bt_BaseFightingAI_BaseFightingAI_node350(); //350
                                    node350.SetClassNameString("Wait");
                                    node350.SetId(350);
                                    node33.AddChild(node350);
                                    node33.SetHasEvents(node33.HasEvents() | node350.HasEvents());

                                    // Assignment 34 runs after the wait and before Action 139. Any
                                    // value it sets is therefore already in place when Action 139
                                    // runs.
                                    Assignment_bt_BaseFightingAI_BaseFightingAI_node34 node34 = new Assignment_bt_BaseFightingAI_BaseFightingAI_node34(); //34
                                    node34.SetClassNameString("Assignment");
                                    node34.SetId(34);
                                    node33.AddChild(node34);
                                    node33.SetHasEvents(node33.HasEvents() | node34.HasEvents());

                                    // Action 139 is the final step of the then-branch. It runs
                                    // only if the two Noops, the wait and Assignment 34 have all
                                    // succeeded.
                                    Action_bt_BaseFightingAI_BaseFightingAI_node139 node139 = new Action_bt_BaseFightingAI_BaseFightingAI_node139(); //139
                                    node139.SetClassNameString("Action");
                                    node139.SetId(139);
                                    node33.AddChild(node139);
                                    node33.SetHasEvents(node33.HasEvents() | node139.HasEvents());

                                node61.SetHasEvents(node61.HasEvents() | node33.HasEvents());

                                // SelectorProbability 62 is the else-branch of IfElse 61. It picks
                                // one of its three DecoratorWeight children at random, in
                                // proportion to their weights: Noop 31, Action 64 or Noop 37. Two
                                // of the three outcomes do nothing. No weight is passed here. With
                                // weights of 1, 2 and 1, for instance, Action 64 would be picked 2
                                // times out of 4.
                                SelectorProbability_bt_BaseFightingAI_BaseFightingAI_node62 node62 = new SelectorProbability_bt_BaseFightingAI_BaseFightingAI_node62(); //62
                                node62.SetClassNameString("SelectorProbability");
                                node62.SetId(62);
                                node61.AddChild(node62);
                                    // DecoratorWeight 91 only supplies a weight to its parent
                                    // selector and wraps Noop 31. Choosing this child means the
                                    // else-branch does nothing on that pass.
                                    DecoratorWeight_bt_BaseFightingAI_BaseFightingAI_node91 node91 = new DecoratorWeight_bt_BaseFightingAI_BaseFightingAI_node91(); //91
                                    node91.SetClassNameString("DecoratorWeight");
                                    node91.SetId(91);
                                    node62.AddChild(node91);
                                        Noop node31 = new Noop(); //31
                                        node31.SetClassNameString("Noop");
                                        node31.SetId(31);
                                        node91.AddChild(node31);
                                        node91.SetHasEvents(node91.HasEvents() | node31.HasEvents());

                                    node62.SetHasEvents(node62.HasEvents() | node91.HasEvents());

                                    // DecoratorWeight 63 wraps Action 64, the only child of
                                    // SelectorProbability 62 that does any work.
                                    DecoratorWeight_bt_BaseFightingAI_BaseFightingAI_node63 node63 = new DecoratorWeight_bt_BaseFightingAI_BaseFightingAI_node63(); //63
                                    node63.SetClassNameString("DecoratorWeight");
                                    node63.SetId(63);
                                    node62.AddChild(node63);
                                        Action_bt_BaseFightingAI_BaseFightingAI_node64 node64 = new Action_bt_BaseFightingAI_BaseFightingAI_node64(); //64
                                        node64.SetClassNameString("Action");
                                        node64.SetId(64);
                                        node63.AddChild(node64);
                                        node63.SetHasEvents(node63.HasEvents() | node64.HasEvents());

                                    node62.SetHasEvents(node62.HasEvents() | node63.HasEvents());

                                    // DecoratorWeight 36 wraps the second Noop. Its weight adds to
                                    // the share of passes on which nothing happens.
                                    DecoratorWeight_bt_BaseFightingAI_BaseFightingAI_node36 node36 = new DecoratorWeight_bt_BaseFightingAI_BaseFightingAI_node36(); //36
                                    node36.SetClassNameString("DecoratorWeight");
                                    node36.SetId(36);
                                    node62.AddChild(node36);
                                        Noop node37 = new Noop(); //37
                                        node37.SetClassNameString("Noop");
                                        node37.SetId(37);
                                        node36.AddChild(node37);
                                        node36.SetHasEvents(node36.HasEvents() | node37.HasEvents());

                                    node62.SetHasEvents(node62.HasEvents() | node36.HasEvents());

                                // node61 takes SelectorProbability 62's flag only after all three
                                // weighted children have been folded in, so the flags of all three
                                // branches of IfElse 61 are now counted.
                                node61.SetHasEvents(node61.HasEvents() | node62.HasEvents());

                            // node25 absorbs IfElse 61's flag only after the whole subtree below
                            // 61 is complete: condition, then-branch and else-branch.
                            node25.SetHasEvents(node25.HasEvents() | node61.HasEvents());

                        // SelectorLoop 24 is updated once per branch, right after that branch is
                        // finished. It ends up flagged if any one of its seven branches reports
                        // events.
                        node24.SetHasEvents(node24.HasEvents() | node25.HasEvents());

                        // Second branch: it is tried only when Condition 32 of the first branch
                        // fails. Its precondition is Condition 49 and its action is IfElse 75.
                        WithPrecondition node20 = new WithPrecondition(); //20
                        node20.SetClassNameString("WithPrecondition");
                        node20.SetId(20);
                        node24.AddChild(node20);
                            Condition_bt_BaseFightingAI_BaseFightingAI_node49 node49 = new Condition_bt_BaseFightingAI_BaseFightingAI_node49(); //49
                            node49.SetClassNameString("Condition");
                            node49.SetId(49);
                            node20.AddChild(node49);
                            node20.SetHasEvents(node20.HasEvents() | node49.HasEvents());

                            // IfElse 75 uses CustomScript 17 in its condition slot. The result of
                            // CustomScript 17 chooses between the nested IfElse 81 and Noop 83, so
                            // a false result makes this branch do nothing.
                            IfElse node75 = new IfElse(); //75
                            node75.SetClassNameString("IfElse");
                            node75.SetId(75);
                            node20.AddChild(node75);
                                CustomScript_bt_BaseFightingAI_BaseFightingAI_node17 node17 = new CustomScript_bt_BaseFightingAI_BaseFightingAI_node17(); //17
                                node17.SetClassNameString("CustomScript");
                                node17.SetId(17);
                                node75.AddChild(node17);
                                node75.SetHasEvents(node75.HasEvents() | node17.HasEvents());

                                // IfElse 81 tests And 452, which needs Condition 85 and Condition
                                // 448 both true. If they are, it runs Sequence 121. Otherwise it
                                // runs Sequence 442: Action 74, Action 90, Assignment 172.
                                IfElse node81 = new IfElse(); //81
                                node81.SetClassNameString("IfElse");
                                node81.SetId(81);
                                node75.AddChild(node81);
                                    // And 452 must finish collecting both conditions before
                                    // node81's flag is updated from it, which happens right after
                                    // Condition 448 is added.
                                    And node452 = new And(); //452
                                    node452.SetClassNameString("And");
                                    node452.SetId(452);
                                    node81.AddChild(node452);
                                        Condition_bt_BaseFightingAI_BaseFightingAI_node85 node85 = new Condition_bt_BaseFightingAI_BaseFightingAI_node85(); //85
                                        node85.SetClassNameString("Condition");
                                        node85.SetId(85);
                                        node452.AddChild(node85);
                                        node452.SetHasEvents(node452.HasEvents() | node85.HasEvents());

                                        Condition_bt_BaseFightingAI_BaseFightingAI_node448 node448 = new Condition_bt_BaseFightingAI_BaseFightingAI_node448(); //448
                                        node448.SetClassNameString("Condition");
                                        node448.SetId(448);
                                        node452.AddChild(node448);
                                        node452.SetHasEvents(node452.HasEvents() | node448.HasEvents());

                                    node81.SetHasEvents(node81.HasEvents() | node452.HasEvents());

                                    // Sequence 121 runs IfElse 130 and then IfElse 247. IfElse 247
                                    // is reached only when IfElse 130 succeeds, whichever of its
                                    // branches was taken.
                                    Sequence node121 = new Sequence(); //121
                                    node121.SetClassNameString("Sequence");
                                    node121.SetId(121);
                                    node81.AddChild(node121);
                                        // IfElse 130 tests And 131 over three conditions: 132, 133
                                        // and 125. All three must hold to run Sequence 396. For
                                        // example, with 132 and 133 true but 125 false, Sequence
                                        // 114 runs instead.
                                        IfElse node130 = new IfElse(); //130
                                        node130.SetClassNameString("IfElse");
                                        node130.SetId(130);
                                        node121.AddChild(node130);
                                            // And 131 is the only And in this branch with three
                                            // operands. Adding a fourth condition to it would make
                                            // the test stricter.
                                            And node131 = new And(); //131
                                            node131.SetClassNameString("And");
                                            node131.SetId(131);
                                            node130.AddChild(node131);
                                                Condition_bt_BaseFightingAI_BaseFightingAI_node132 node132 = new Condition_bt_BaseFightingAI_BaseFightingAI_node132(); //132
                                                node132.SetClassNameString("Condition");
                                                node132.SetId(132);
                                                node131.AddChild(node132);
                                                node131.SetHasEvents(node131.HasEvents() | node132.HasEvents());

                                                Condition_bt_BaseFightingAI_BaseFightingAI_node133 node133 = new Condition_bt_BaseFightingAI_BaseFightingAI_node133(); //133
                                                node133.SetClassNameString("Condition");
                                                node133.SetId(133);
                                                node131.AddChild(node133);
                                                node131.SetHasEvents(node131.HasEvents() | node133.HasEvents());

                                                Condition_bt_BaseFightingAI_BaseFightingAI_node125 node125 = new Condition_bt_BaseFightingAI_BaseFightingAI_node125(); //125
                                                node125.SetClassNameString("Condition");
                                                node125.SetId(125);
                                                node131.AddChild(node125);
                                                node131.SetHasEvents(node131.HasEvents() | node125.HasEvents());

                                            node130.SetHasEvents(node130.HasEvents() | node131.HasEvents());

                                            // Sequence 396 is the then-branch of IfElse 130. It
                                            // runs CustomScript 1, then Assignment 414, then
                                            // IfElse 134. Here CustomScript 1 is a step of the
                                            // Sequence, not a condition: if it fails, the
                                            // assignment and the IfElse are skipped.
                                            Sequence node396 = new Sequence(); //396
                                            node396.SetClassNameString("Sequence");
                                            node396.SetId(396);
                                            node130.AddChild(node396);
                                                CustomScript_bt_BaseFightingAI_BaseFightingAI_node1 node1 = new CustomScript_bt_BaseFightingAI_BaseFightingAI_node1(); //1
                                                node1.SetClassNameString("CustomScript");
                                                node1.SetId(1);
                                                node396.AddChild(node1);
                                                node396.SetHasEvents(node396.HasEvents() | node1.HasEvents());

                                                // Assignment 414 runs between CustomScript 1 and
                                                // IfElse 134, so its value is set before Condition
                                                // 135 is tested.
                                                Assignment_bt_BaseFightingAI_BaseFightingAI_node414 node414 = new Assignment_bt_BaseFightingAI_BaseFightingAI_node414(); //414
                                                node414.SetClassNameString("Assignment");
                                                node414.SetId(414);
                                                node396.AddChild(node414);
                                                node396.SetHasEvents(node396.HasEvents() | node414.HasEvents());

                                                // IfElse 134 tests Condition 135 and runs Action 136
                                                // if it holds, or Action 137 if it does not. Unlike
                                                // most IfElse nodes in this tree, neither branch is
                                                // a Noop, so one of the two Actions runs every time
                                                // this point is reached.
                                                IfElse node134 = new IfElse(); //134
                                                node134.SetClassNameString("IfElse");
                                                node134.SetId(134);
                                                node396.AddChild(node134);
                                                    Condition_bt_BaseFightingAI_BaseFightingAI_node135 node135 = new Condition_bt_BaseFightingAI_BaseFightingAI_node135(); //135
                                                    node135.SetClassNameString("Condition");
                                                    node135.SetId(135);
                                                    node134.AddChild(node135);
                                                    node134.SetHasEvents(node134.HasEvents() | node135.HasEvents());

                                                    Action_bt_BaseFightingAI_BaseFightingAI_node136 node136 = new Action_bt_BaseFightingAI_BaseFightingAI_node136(); //136
                                                    node136.SetClassNameString("Action");
                                                    node136.SetId(136);
                                                    node134.AddChild(node136);
                                                    node134.SetHasEvents(node134.HasEvents() | node136.HasEvents());

                                                    Action_bt_BaseFightingAI_BaseFightingAI_node137 node137 = new Action_bt_BaseFightingAI_BaseFightingAI_node137(); //137
                                                    node137.SetClassNameString("Action");
                                                    node137.SetId(137);
                                                    node134.AddChild(node137);
                                                    node134.SetHasEvents(node134.HasEvents() | node137.HasEvents());

                                                // node396 takes node134's flag only after both of
                                                // IfElse 134's Actions have been folded into it.
                                                node396.SetHasEvents(node396.HasEvents() | node134.HasEvents());

                                            node130.SetHasEvents(node130.HasEvents() | node396.HasEvents());

                                            // Sequence 114 is the else-branch of IfElse 130. It
                                            // runs IfElse 243 and then IfElse 165, so the outcome
                                            // of 243 gates whether 165 is reached.
                                            Sequence node114 = new Sequence(); //114
                                            node114.SetClassNameString("Sequence");
                                            node114.SetId(114);
                                            node130.AddChild(node114);
                                                // IfElse 243 tests Condition 244. If it holds,
                                                // Sequence 446 runs Action 245 and then Assignment
                                                // 447. If it does not, Noop 246 does nothing.
                                                // Assignment 447 never runs unless Action 245 has
                                                // succeeded.
                                                IfElse node243 = new IfElse(); //243
                                                node243.SetClassNameString("IfElse");
                                                node243.SetId(243);
                                                node114.AddChild(node243);
                                                    Condition_bt_BaseFightingAI_BaseFightingAI_node244 node244 = new Condition_bt_BaseFightingAI_BaseFightingAI_node244(); //244
                                                    node244.SetClassNameString("Condition");
                                                    node244.SetId(244);
                                                    node243.AddChild(node244);
                                                    node243.SetHasEvents(node243.HasEvents() | node244.HasEvents());

                                                    Sequence node446 = new Sequence(); //446
                                                    node446.SetClassNameString("Sequence");
                                                    node446.SetId(446);
                                                    node243.AddChild(node446);
                                                        Action_bt_BaseFightingAI_BaseFightingAI_node245 node245 = new Action_bt_BaseFightingAI_BaseFightingAI_node245(); //245
                                                        node245.SetClassNameString("Action");
                                                        node245.SetId(245);
                                                        node446.AddChild(node245);
                                                        node446.SetHasEvents(node446.HasEvents() | node245.HasEvents());

                                                        Assignment_bt_BaseFightingAI_BaseFightingAI_node447 node447 = new Assignment_bt_BaseFightingAI_BaseFightingAI_node447(); //447
                                                        node447.SetClassNameString("Assignment");
                                                        node447.SetId(447);
                                                        node446.AddChild(node447);
                                                        node446.SetHasEvents(node446.HasEvents() | node447.HasEvents());

                                                    node243.SetHasEvents(node243.HasEvents() | node446.HasEvents());

                                                    Noop node246 = new Noop(); //246
                                                    node246.SetClassNameString("Noop");
                                                    node246.SetId(246);
                                                    node243.AddChild(node246);
                                                    node243.SetHasEvents(node243.HasEvents() | node246.HasEvents());

                                                node114.SetHasEvents(node114.HasEvents() | node243.HasEvents());

                                                // IfElse 165 uses CustomScript 28 as its condition.
                                                // A true result runs Action 171 alone; a false
                                                // result falls through to IfElse 138 and its two
                                                // probability selectors.
                                                IfElse node165 = new IfElse(); //165
                                                node165.SetClassNameString("IfElse");
                                                node165.SetId(165);
                                                node114.AddChild(node165);
                                                    CustomScript_bt_BaseFightingAI_BaseFightingAI_node28 node28 = new CustomScript_bt_BaseFightingAI_BaseFightingAI_node28(); //28
                                                    node28.SetClassNameString("CustomScript");
                                                    node28.SetId(28);
                                                    node165.AddChild(node28);
                                                    node165.SetHasEvents(node165.HasEvents() | node28.HasEvents());

                                                    Action_bt_BaseFightingAI_BaseFightingAI_node171 node171 = new Action_bt_BaseFightingAI_BaseFightingAI_node171(); //171
                                                    node171.SetClassNameString("Action");
                                                    node171.SetId(171);
                                                    node165.AddChild(node171);
                                                    node165.SetHasEvents(node165.HasEvents() | node171.HasEvents());

                                                    // IfElse 138 uses CustomScript 27 to choose between
                                                    // SelectorProbability 146 and SelectorProbability
                                                    // 18. Both have the same shape: a weighted Action
                                                    // first, then two weighted IfElse nodes. They are
                                                    // made of separate nodes, so changing one does not
                                                    // change the other.
                                                    IfElse node138 = new IfElse(); //138
                                                    node138.SetClassNameString("IfElse");
                                                    node138.SetId(138);
                                                    node165.AddChild(node138);
                                                        CustomScript_bt_BaseFightingAI_BaseFightingAI_node27 node27 = new CustomScript_bt_BaseFightingAI_BaseFightingAI_node27(); //27
                                                        node27.SetClassNameString("CustomScript");
                                                        node27.SetId(27);
                                                        node138.AddChild(node27);
                                                        node138.SetHasEvents(node138.HasEvents() | node27.HasEvents());

                                                        // SelectorProbability 146 picks one of
                                                        // DecoratorWeight 147 (Action 150), DecoratorWeight
                                                        // 6 (IfElse 11) and DecoratorWeight 151 (IfElse 103)
                                                        // in proportion to their weights. None of the
                                                        // weights is set in this method.
                                                        SelectorProbability_bt_BaseFightingAI_BaseFightingAI_node146 node146 = new SelectorProbability_bt_BaseFightingAI_BaseFightingAI_node146(); //146
                                                        node146.SetClassNameString("SelectorProbability");
                                                        node146.SetId(146);
                                                        node138.AddChild(node146);
                                                            DecoratorWeight_bt_BaseFightingAI_BaseFightingAI_node147 node147 = new DecoratorWeight_bt_BaseFightingAI_BaseFightingAI_node147(); //147
                                                            node147.SetClassNameString("DecoratorWeight");
                                                            node147.SetId(147);
                                                            node146.AddChild(node147);
                                                                Action_bt_BaseFightingAI_BaseFightingAI_node150 node150 = new Action_bt_BaseFightingAI_BaseFightingAI_node150(); //150
                                                                node150.SetClassNameString("Action");
                                                                node150.SetId(150);
                                                                node147.AddChild(node150);
                                                                node147.SetHasEvents(node147.HasEvents() | node150.HasEvents());

                                                            node146.SetHasEvents(node146.HasEvents() | node147.HasEvents());

                                                            // DecoratorWeight 6 wraps IfElse 11. When this child
                                                            // is picked, a further test still decides whether
                                                            // anything happens.
                                                            DecoratorWeight_bt_BaseFightingAI_BaseFightingAI_node6 node6 = new DecoratorWeight_bt_BaseFightingAI_BaseFightingAI_node6(); //6
                                                            node6.SetClassNameString("DecoratorWeight");
                                                            node6.SetId(6);
                                                            node146.AddChild(node6);
                                                                // IfElse 11 tests Or 110, which holds when either
                                                                // Condition 113 or Condition 116 holds. For example,
                                                                // with 113 false and 116 true, Sequence 117 still
                                                                // runs: Action 118, then WaitFrames 119. Only when
                                                                // both are false does Noop 123 run.
                                                                IfElse node11 = new IfElse(); //11
                                                                node11.SetClassNameString("IfElse");
                                                                node11.SetId(11);
                                                                node6.AddChild(node11);
                                                                    Or node110 = new Or(); //110
                                                                    node110.SetClassNameString("Or");
                                                                    node110.SetId(110);
                                                                    node11.AddChild(node110);
                                                                        Condition_bt_BaseFightingAI_BaseFightingAI_node113 node113 = new Condition_bt_BaseFightingAI_BaseFightingAI_node113(); //113
                                                                        node113.SetClassNameString("Condition");
                                                                        node113.SetId(113);
                                                                        node110.AddChild(node113);
                                                                        node110.SetHasEvents(node110.HasEvents() | node113.HasEvents());

                                                                        Condition_bt_BaseFightingAI_BaseFightingAI_node116 node116 = new Condition_bt_BaseFightingAI_BaseFightingAI_node116(); //116
                                                                        node116.SetClassNameString("Condition");
                                                                        node116.SetId(116);
                                                                        node110.AddChild(node116);
                                                                        node110.SetHasEvents(node110.HasEvents() | node116.HasEvents());

                                                                    node11.SetHasEvents(node11.HasEvents() | node110.HasEvents());

                                                                    Sequence node117 = new Sequence(); //117
                                                                    node117.SetClassNameString("Sequence");
                                                                    node117.SetId(117);
                                                                    node11.AddChild(node117);
                                                                        Action_bt_BaseFightingAI_BaseFightingAI_node118 node118 = new Action_bt_BaseFightingAI_BaseFightingAI_node118(); //118
                                                                        node118.SetClassNameString("Action");
                                                                        node118.SetId(118);
                                                                        node117.AddChild(node118);
                                                                        node117.SetHasEvents(node117.HasEvents() | node118.HasEvents());

                                                                        // WaitFrames 119 follows Action 118 in the same
                                                                        // Sequence, so the wait always comes after that
                                                                        // Action. Its frame count is not passed here.
                                                                        WaitFrames_bt_BaseFightingAI_BaseFightingAI_node119 node119 = new WaitFrames_bt_BaseFightingAI_BaseFightingAI_node119(); //119
                                                                        node119.SetClassNameString("WaitFrames");
                                                                        node119.SetId(119);
                                                                        node117.AddChild(node119);
                                                                        node117.SetHasEvents(node117.HasEvents() | node119.HasEvents());

                                                                    node11.SetHasEvents(node11.HasEvents() | node117.HasEvents());

                                                                    Noop node123 = new Noop(); //123
                                                                    node123.SetClassNameString("Noop");
                                                                    node123.SetId(123);
                                                                    node11.AddChild(node123);
                                                                    node11.SetHasEvents(node11.HasEvents() | node123.HasEvents());

                                                                node6.SetHasEvents(node6.HasEvents() | node11.HasEvents());

                                                            node146.SetHasEvents(node146.HasEvents() | node6.HasEvents());

                                                            // DecoratorWeight 151 wraps IfElse 103, which tests
                                                            // Condition 104. If it holds, Action 105 runs; if
                                                            // not, Noop 107 runs.
                                                            DecoratorWeight_bt_BaseFightingAI_BaseFightingAI_node151 node151 = new DecoratorWeight_bt_BaseFightingAI_BaseFightingAI_node151(); //151
                                                            node151.SetClassNameString("DecoratorWeight");
                                                            node151.SetId(151);
                                                            node146.AddChild(node151);
                                                                IfElse node103 = new IfElse(); //103
                                                                node103.SetClassNameString("IfElse");
                                                                node103.SetId(103);
                                                                node151.AddChild(node103);
                                                                    Condition_bt_BaseFightingAI_BaseFightingAI_node104 node104 = new Condition_bt_BaseFightingAI_BaseFightingAI_node104(); //104
                                                                    node104.SetClassNameString("Condition");
                                                                    node104.SetId(104);
                                                                    node103.AddChild(node104);
                                                                    node103.SetHasEvents(node103.HasEvents() | node104.HasEvents());

                                                                    Action_bt_BaseFightingAI_BaseFightingAI_node105 node105 = new Action_bt_BaseFightingAI_BaseFightingAI_node105(); //105
                                                                    node105.SetClassNameString("Action");
                                                                    node105.SetId(105);
                                                                    node103.AddChild(node105);
                                                                    node103.SetHasEvents(node103.HasEvents() | node105.HasEvents());

                                                                    Noop node107 = new Noop(); //107
                                                                    node107.SetClassNameString("Noop");
                                                                    node107.SetId(107);
                                                                    node103.AddChild(node107);
                                                                    node103.SetHasEvents(node103.HasEvents() | node107.HasEvents());

                                                                node151.SetHasEvents(node151.HasEvents() | node103.HasEvents());

                                                            node146.SetHasEvents(node146.HasEvents() | node151.HasEvents());

                                                        // node138 takes node146's flag only after all three
                                                        // weighted children of SelectorProbability 146 are
                                                        // folded in. The same is then done for
                                                        // SelectorProbability 18.
                                                        node138.SetHasEvents(node138.HasEvents() | node146.HasEvents());

                                                        // SelectorProbability 18 mirrors 146 with different
                                                        // nodes: DecoratorWeight 108 wraps Action 111,
                                                        // DecoratorWeight 14 wraps IfElse 15, and
                                                        // DecoratorWeight 112 wraps IfElse 16. Its weights
                                                        // are also not set here.
                                                        SelectorProbability_bt_BaseFightingAI_BaseFightingAI_node18 node18 = new SelectorProbability_bt_BaseFightingAI_BaseFightingAI_node18(); //18
                                                        node18.SetClassNameString("SelectorProbability");
                                                        node18.SetId(18);
                                                        node138.AddChild(node18);
                                                            DecoratorWeight_bt_BaseFightingAI_BaseFightingAI_node108 node108 = new DecoratorWeight_bt_BaseFightingAI_BaseFightingAI_node108(); //108
                                                            node108.SetClassNameString("DecoratorWeight");
                                                            node108.SetId(108);
                                                            node18.AddChild(node108);
                                                                Action_bt_BaseFightingAI_BaseFightingAI_node111 node111 = new Action_bt_BaseFightingAI_BaseFightingAI_node111(); //111
                                                                node111.SetClassNameString("Action");
                                                                node111.SetId(111);
                                                                node108.AddChild(node111);
                                                                node108.SetHasEvents(node108.HasEvents() | node111.HasEvents());

                                                            node18.SetHasEvents(node18.HasEvents() | node108.HasEvents());

                                                            DecoratorWeight_bt_BaseFightingAI_BaseFightingAI_node14 node14 = new DecoratorWeight_bt_BaseFightingAI_BaseFightingAI_node14(); //14
                                                            node14.SetClassNameString("DecoratorWeight");
                                                            node14.SetId(14);
                                                            node18.AddChild(node14);
                                                                // IfElse 15 tests Or 99 over Condition 95 and
                                                                // Condition 100. If either holds, Sequence 101 runs
                                                                // Action 96 and then WaitFrames 102. Otherwise Noop
                                                                // 98 runs.
                                                                IfElse node15 = new IfElse(); //15
                                                                node15.SetClassNameString("IfElse");
                                                                node15.SetId(15);
                                                                node14.AddChild(node15);
                                                                    Or node99 = new Or(); //99
                                                                    node99.SetClassNameString("Or");
                                                                    node99.SetId(99);
                                                                    node15.AddChild(node99);
                                                                        Condition_bt_BaseFightingAI_BaseFightingAI_node95 node95 = new Condition_bt_BaseFightingAI_BaseFightingAI_node95(); //95
                                                                        node95.SetClassNameString("Condition");
                                                                        node95.SetId(95);
                                                                        node99.AddChild(node95);
                                                                        node99.SetHasEvents(node99.HasEvents() | node95.HasEvents());

                                                                        Condition_bt_BaseFightingAI_BaseFightingAI_node100 node100 = new Condition_bt_BaseFightingAI_BaseFightingAI_node100(); //100
                                                                        node100.SetClassNameString("Condition");
                                                                        node100.SetId(100);
                                                                        node99.AddChild(node100);
                                                                        node99.SetHasEvents(node99.HasEvents() | node100.HasEvents());

                                                                    node15.SetHasEvents(node15.HasEvents() | node99.HasEvents());

                                                                    Sequence node101 = new Sequence(); //101
                                                                    node101.SetClassNameString("Sequence");
                                                                    node101.SetId(101);
                                                                    node15.AddChild(node101);
                                                                        Action_bt_BaseFightingAI_BaseFightingAI_node96 node96 = new Action_bt_BaseFightingAI_BaseFightingAI_node96(); //96
                                                                        node96.SetClassNameString("Action");
                                                                        node96.SetId(96);
                                                                        node101.AddChild(node96);
                                                                        node101.SetHasEvents(node101.HasEvents() | node96.HasEvents());

                                                                        WaitFrames_bt_BaseFightingAI_BaseFightingAI_node102 node102 = new WaitFrames_bt_BaseFightingAI_BaseFightingAI_node102(); //102
                                                                        node102.SetClassNameString("WaitFrames");
                                                                        node102.SetId(102);
                                                                        node101.AddChild(node102);
                                                                        node101.SetHasEvents(node101.HasEvents() | node102.HasEvents());

                                                                    node15.SetHasEvents(node15.HasEvents() | node101.HasEvents());

                                                                    Noop node98 = new Noop(); //98
                                                                    node98.SetClassNameString("Noop");
                                                                    node98.SetId(98);
                                                                    node15.AddChild(node98);
                                                                    node15.SetHasEvents(node15.HasEvents() | node98.HasEvents());

                                                                node14.SetHasEvents(node14.HasEvents() | node15.HasEvents());

                                                            node18.SetHasEvents(node18.HasEvents() | node14.HasEvents());

                                                            DecoratorWeight_bt_BaseFightingAI_BaseFightingAI_node112 node112 = new DecoratorWeight_bt_BaseFightingAI_BaseFightingAI_node112(); //112
                                                            node112.SetClassNameString("DecoratorWeight");
                                                            node112.SetId(112);
                                                            node18.AddChild(node112);
                                                                // IfElse 16 tests Condition 92 and runs Action 93 if
                                                                // it holds. Its else-branch is WaitFrames 72 rather
                                                                // than a Noop, so a false Condition 92 still spends
                                                                // frames instead of doing nothing.
                                                                IfElse node16 = new IfElse(); //16
                                                                node16.SetClassNameString("IfElse");
                                                                node16.SetId(16);
                                                                node112.AddChild(node16);
                                                                    Condition_bt_BaseFightingAI_BaseFightingAI_node92 node92 = new Condition_bt_BaseFightingAI_BaseFightingAI_node92(); //92
                                                                    node92.SetClassNameString("Condition");
                                                                    node92.SetId(92);
                                                                    node16.AddChild(node92);
                                                                    node16.SetHasEvents(node16.HasEvents() | node92.HasEvents());

                                                                    Action_bt_BaseFightingAI_BaseFightingAI_node93 node93 = new Action_bt_BaseFightingAI_BaseFightingAI_node93(); //93
                                                                    node93.SetClassNameString("Action");
                                                                    node93.SetId(93);
                                                                    node16.AddChild(node93);
                                                                    node16.SetHasEvents(node16.HasEvents() | node93.HasEvents());

                                                                    WaitFrames_bt_BaseFightingAI_BaseFightingAI_node72 node72 = new WaitFrames_bt_BaseFightingAI_BaseFightingAI_node72(); //72
                                                                    node72.SetClassNameString("WaitFrames");
                                                                    node72.SetId(72);
                                                                    node16.AddChild(node72);
                                                                    node16.SetHasEvents(node16.HasEvents() | node72.HasEvents());

                                                                node112.SetHasEvents(node112.HasEvents() | node16.HasEvents());

                                                            node18.SetHasEvents(node18.HasEvents() | node112.HasEvents());

                                                        node138.SetHasEvents(node138.HasEvents() | node18.HasEvents());

                                                    node165.SetHasEvents(node165.HasEvents() | node138.HasEvents());

                                                node114.SetHasEvents(node114.HasEvents() | node165.HasEvents());

                                            node130.SetHasEvents(node130.HasEvents() | node114.HasEvents());

                                        // node121 takes IfElse 130's flag only after both of 130's
                                        // branch Sequences, with their nested selectors, have been
                                        // folded in.
                                        node121.SetHasEvents(node121.HasEvents() | node130.HasEvents());

                                        // IfElse 247 is the second step of Sequence 121. It tests
                                        // CustomScript 10. If that holds, Sequence 310 runs three
                                        // Assignments (353, 497, 309). If not, the nested
                                        // SelectorLoop 41 runs.
                                        IfElse node247 = new IfElse(); //247
                                        node247.SetClassNameString("IfElse");
                                        node247.SetId(247);
                                        node121.AddChild(node247);
                                            CustomScript_bt_BaseFightingAI_BaseFightingAI_node10 node10 = new CustomScript_bt_BaseFightingAI_BaseFightingAI_node10(); //10
                                            node10.SetClassNameString("CustomScript");
                                            node10.SetId(10);
                                            node247.AddChild(node10);
                                            node247.SetHasEvents(node247.HasEvents() | node10.HasEvents());

                                            // Sequence 310 contains only Assignments, run in the
                                            // order 353, 497, 309. Later ones can overwrite values
                                            // set by earlier ones, so their order matters if they
                                            // write the same target.
                                            Sequence node310 = new Sequence(); //310
                                            node310.SetClassNameString("Sequence");
                                            node310.SetId(310);
                                            node247.AddChild(node310);
                                                Assignment_bt_BaseFightingAI_BaseFightingAI_node353 node353 = new Assignment_bt_BaseFightingAI_BaseFightingAI_node353(); //353
                                                node353.SetClassNameString("Assignment");
                                                node353.SetId(353);
                                                node310.AddChild(node353);
                                                node310.SetHasEvents(node310.HasEvents() | node353.HasEvents());

                                                Assignment_bt_BaseFightingAI_BaseFightingAI_node497 node497 = new Assignment_bt_BaseFightingAI_BaseFightingAI_node497(); //497
                                                node497.SetClassNameString("Assignment");
                                                node497.SetId(497);
                                                node310.AddChild(node497);
                                                node310.SetHasEvents(node310.HasEvents() | node497.HasEvents());

                                                Assignment_bt_BaseFightingAI_BaseFightingAI_node309 node309 = new Assignment_bt_BaseFightingAI_BaseFightingAI_node309(); //309
                                                node309.SetClassNameString("Assignment");
                                                node309.SetId(309);
                                                node310.AddChild(node309);
                                                node310.SetHasEvents(node310.HasEvents() | node309.HasEvents());

                                            node247.SetHasEvents(node247.HasEvents() | node310.HasEvents());

                                            // SelectorLoop 41 is a second, nested selector inside
                                            // the second branch of SelectorLoop 24. It has two
                                            // branches: WithPrecondition 55, whose precondition is
                                            // CustomScript 26, and WithPrecondition 120, whose
                                            // precondition is Condition 122. Branch 55 is checked
                                            // first, so it wins when both preconditions hold.
                                            SelectorLoop node41 = new SelectorLoop(); //41
                                            node41.SetClassNameString("SelectorLoop");
                                            node41.SetId(41);
                                            node247.AddChild(node41);
                                                // WithPrecondition 55 has CustomScript 26 as its
                                                // precondition and IfElse 29 as its action. The same
                                                // child-order rule as for the outer branches
                                                // applies.
                                                WithPrecondition node55 = new WithPrecondition(); //55
                                                node55.SetClassNameString("WithPrecondition");
                                                node55.SetId(55);
                                                node41.AddChild(node55);
                                                    CustomScript_bt_BaseFightingAI_BaseFightingAI_node26 node26 = new CustomScript_bt_BaseFightingAI_BaseFightingAI_node26(); //26
                                                    node26.SetClassNameString("CustomScript");
                                                    node26.SetId(26);
                                                    node55.AddChild(node26);
                                                    node55.SetHasEvents(node55.HasEvents() | node26.HasEvents());

                                                    // IfElse 29 uses CustomScript 30 to choose between
                                                    // IfElse 58 and IfElse 124. Both lead to the same
                                                    // pattern further down: an Assignment followed by a
                                                    // two-level test ladder, or a Noop.
                                                    IfElse node29 = new IfElse(); //29
                                                    node29.SetClassNameString("IfElse");
                                                    node29.SetId(29);
                                                    node55.AddChild(node29);
                                                        CustomScript_bt_BaseFightingAI_BaseFightingAI_node30 node30 = new CustomScript_bt_BaseFightingAI_BaseFightingAI_node30(); //30
                                                        node30.SetClassNameString("CustomScript");
                                                        node30.SetId(30);
                                                        node29.AddChild(node30);
                                                        node29.SetHasEvents(node29.HasEvents() | node30.HasEvents());

                                                        // IfElse 58 tests Condition 59. If it holds,
                                                        // Sequence 157 runs; if not, Noop 66 runs.
                                                        IfElse node58 = new IfElse(); //58
                                                        node58.SetClassNameString("IfElse");
                                                        node58.SetId(58);
                                                        node29.AddChild(node58);
                                                            Condition_bt_BaseFightingAI_BaseFightingAI_node59 node59 = new Condition_bt_BaseFightingAI_BaseFightingAI_node59(); //59
                                                            node59.SetClassNameString("Condition");
                                                            node59.SetId(59);
                                                            node58.AddChild(node59);
                                                            node58.SetHasEvents(node58.HasEvents() | node59.HasEvents());

                                                            // Sequence 157 runs Assignment 60 before IfElse 158,
                                                            // so the conditions in the ladder below are tested
                                                            // after that assignment.
                                                            Sequence node157 = new Sequence(); //157
                                                            node157.SetClassNameString("Sequence");
                                                            node157.SetId(157);
                                                            node58.AddChild(node157);
                                                                Assignment_bt_BaseFightingAI_BaseFightingAI_node60 node60 = new Assignment_bt_BaseFightingAI_BaseFightingAI_node60(); //60
                                                                node60.SetClassNameString("Assignment");
                                                                node60.SetId(60);
                                                                node157.AddChild(node60);
                                                                node157.SetHasEvents(node157.HasEvents() | node60.HasEvents());

                                                                // IfElse 158 forms a two-level ladder. If Condition
                                                                // 159 holds, Action 160 runs. Otherwise IfElse 161
                                                                // tests Condition 162 and runs Action 163, or Noop
                                                                // 164 if that also fails. For example, with 159
                                                                // false and 162 true, Action 163 runs; with both
                                                                // false, nothing runs.
                                                                IfElse node158 = new IfElse(); //158
                                                                node158.SetClassNameString("IfElse");
                                                                node158.SetId(158);
                                                                node157.AddChild(node158);
                                                                    Condition_bt_BaseFightingAI_BaseFightingAI_node159 node159 = new Condition_bt_BaseFightingAI_BaseFightingAI_node159(); //159
                                                                    node159.SetClassNameString("Condition");
                                                                    node159.SetId(159);
                                                                    node158.AddChild(node159);
                                                                    node158.SetHasEvents(node158.HasEvents() | node159.HasEvents());

                                                                    Action_bt_BaseFightingAI_BaseFightingAI_node160 node160 = new Action_bt_BaseFightingAI_BaseFightingAI_node160(); //160
                                                                    node160.SetClassNameString("Action");
                                                                    node160.SetId(160);
                                                                    node158.AddChild(node160);
                                                                    node158.SetHasEvents(node158.HasEvents() | node160.HasEvents());

                                                                    IfElse node161 = new IfElse(); //161
                                                                    node161.SetClassNameString("IfElse");
                                                                    node161.SetId(161);
                                                                    node158.AddChild(node161);
                                                                        Condition_bt_BaseFightingAI_BaseFightingAI_node162 node162 = new Condition_bt_BaseFightingAI_BaseFightingAI_node162(); //162
                                                                        node162.SetClassNameString("Condition");
                                                                        node162.SetId(162);
                                                                        node161.AddChild(node162);
                                                                        node161.SetHasEvents(node161.HasEvents() | node162.HasEvents());

                                                                        Action_bt_BaseFightingAI_BaseFightingAI_node163 node163 = new Action_bt_BaseFightingAI_BaseFightingAI_node163(); //163
                                                                        node163.SetClassNameString("Action");
                                                                        node163.SetId(163);
                                                                        node161.AddChild(node163);
                                                                        node161.SetHasEvents(node161.HasEvents() | node163.HasEvents());

                                                                        Noop node164 = new Noop(); //164
                                                                        node164.SetClassNameString("Noop");
                                                                        node164.SetId(164);
                                                                        node161.AddChild(node164);
                                                                        node161.SetHasEvents(node161.HasEvents() | node164.HasEvents());

                                                                    // node158 takes IfElse 161's flag only after all
                                                                    // three of 161's children are added, and before
                                                                    // node157 is updated from node158.
                                                                    node158.SetHasEvents(node158.HasEvents() | node161.HasEvents());

                                                                node157.SetHasEvents(node157.HasEvents() | node158.HasEvents());

                                                            node58.SetHasEvents(node58.HasEvents() | node157.HasEvents());

                                                            Noop node66 = new Noop(); //66
                                                            node66.SetClassNameString("Noop");
                                                            node66.SetId(66);
                                                            node58.AddChild(node66);
                                                            node58.SetHasEvents(node58.HasEvents() | node66.HasEvents());

                                                        node29.SetHasEvents(node29.HasEvents() | node58.HasEvents());

                                                        // IfElse 124 is the else-branch of IfElse 29. It
                                                        // tests CustomScript 38 and runs IfElse 290 if that
                                                        // holds, or Noop 302 if it does not.
                                                        IfElse node124 = new IfElse(); //124
                                                        node124.SetClassNameString("IfElse");
                                                        node124.SetId(124);
                                                        node29.AddChild(node124);
                                                            CustomScript_bt_BaseFightingAI_BaseFightingAI_node38 node38 = new CustomScript_bt_BaseFightingAI_BaseFightingAI_node38(); //38
                                                            node38.SetClassNameString("CustomScript");
                                                            node38.SetId(38);
                                                            node124.AddChild(node38);
                                                            node124.SetHasEvents(node124.HasEvents() | node38.HasEvents());

                                                            // IfElse 290 tests Condition 291. If it holds,
                                                            // Sequence 292 runs Assignment 293 and then the
                                                            // ladder IfElse 294. If not, Noop 68 runs.
                                                            IfElse node290 = new IfElse(); //290
                                                            node290.SetClassNameString("IfElse");
                                                            node290.SetId(290);
                                                            node124.AddChild(node290);
                                                                Condition_bt_BaseFightingAI_BaseFightingAI_node291 node291 = new Condition_bt_BaseFightingAI_BaseFightingAI_node291(); //291
                                                                node291.SetClassNameString("Condition");
                                                                node291.SetId(291);
                                                                node290.AddChild(node291);
                                                                node290.SetHasEvents(node290.HasEvents() | node291.HasEvents());

                                                                Sequence node292 = new Sequence(); //292
                                                                node292.SetClassNameString("Sequence");
                                                                node292.SetId(292);
                                                                node290.AddChild(node292);
                                                                    Assignment_bt_BaseFightingAI_BaseFightingAI_node293 node293 = new Assignment_bt_BaseFightingAI_BaseFightingAI_node293(); //293
                                                                    node293.SetClassNameString("Assignment");
                                                                    node293.SetId(293);
                                                                    node292.AddChild(node293);
                                                                    node292.SetHasEvents(node292.HasEvents() | node293.HasEvents());

                                                                    // IfElse 294 repeats the ladder shape of IfElse 158
                                                                    // with its own nodes. If Condition 295 holds, Action
                                                                    // 115 runs. Otherwise, if Condition 298 holds,
                                                                    // Action 126 runs. If both fail, Noop 300 runs.
                                                                    IfElse node294 = new IfElse(); //294
                                                                    node294.SetClassNameString("IfElse");
                                                                    node294.SetId(294);
                                                                    node292.AddChild(node294);
                                                                        Condition_bt_BaseFightingAI_BaseFightingAI_node295 node295 = new Condition_bt_BaseFightingAI_BaseFightingAI_node295(); //295
                                                                        node295.SetClassNameString("Condition");
                                                                        node295.SetId(295);
                                                                        node294.AddChild(node295);
                                                                        node294.SetHasEvents(node294.HasEvents() | node295.HasEvents());

                                                                        Action_bt_BaseFightingAI_BaseFightingAI_node115 node115 = new Action_bt_BaseFightingAI_BaseFightingAI_node115(); //115
                                                                        node115.SetClassNameString("Action");
                                                                        node115.SetId(115);
                                                                        node294.AddChild(node115);
                                                                        node294.SetHasEvents(node294.HasEvents() | node115.HasEvents());

                                                                        IfElse node297 = new IfElse(); //297
                                                                        node297.SetClassNameString("IfElse");
                                                                        node297.SetId(297);
                                                                        node294.AddChild(node297);
                                                                            Condition_bt_BaseFightingAI_BaseFightingAI_node298 node298 = new Condition_bt_BaseFightingAI_BaseFightingAI_node298(); //298
                                                                            node298.SetClassNameString("Condition");
                                                                            node298.SetId(298);
                                                                            node297.AddChild(node298);
                                                                            node297.SetHasEvents(node297.HasEvents() | node298.HasEvents());

                                                                            Action_bt_BaseFightingAI_BaseFightingAI_node126 node126 = new Action_bt_BaseFightingAI_BaseFightingAI_node126(); //126
                                                                            node126.SetClassNameString("Action");
                                                                            node126.SetId(126);
                                                                            node297.AddChild(node126);
                                                                            node297.SetHasEvents(node297.HasEvents() | node126.HasEvents());

                                                                            Noop node300 = new Noop(); //300
                                                                            node300.SetClassNameString("Noop");
                                                                            node300.SetId(300);
                                                                            node297.AddChild(node300);
                                                                            node297.SetHasEvents(node297.HasEvents() | node300.HasEvents());

                                                                        node294.SetHasEvents(node294.HasEvents() | node297.HasEvents());

                                                                    node292.SetHasEvents(node292.HasEvents() | node294.HasEvents());

                                                                node290.SetHasEvents(node290.HasEvents() | node292.HasEvents());

                                                                Noop node68 = new Noop(); //68
                                                                node68.SetClassNameString("Noop");
                                                                node68.SetId(68);
                                                                node290.AddChild(node68);
                                                                node290.SetHasEvents(node290.HasEvents() | node68.HasEvents());

                                                            node124.SetHasEvents(node124.HasEvents() | node290.HasEvents());

                                                            Noop node302 = new Noop(); //302
                                                            node302.SetClassNameString("Noop");
                                                            node302.SetId(302);
                                                            node124.AddChild(node302);
                                                            node124.SetHasEvents(node124.HasEvents() | node302.HasEvents());

                                                        node29.SetHasEvents(node29.HasEvents() | node124.HasEvents());

                                                    node55.SetHasEvents(node55.HasEvents() | node29.HasEvents());

                                                node41.SetHasEvents(node41.HasEvents() | node55.HasEvents());

                                                // WithPrecondition 120 is the second branch of
                                                // SelectorLoop 41. It is reached only when
                                                // CustomScript 26 fails, and it is taken when
                                                // Condition 122 holds.
                                                WithPrecondition node120 = new WithPrecondition(); //120
                                                node120.SetClassNameString("WithPrecondition");
                                                node120.SetId(120);
                                                node41.AddChild(node120);
                                                    Condition_bt_BaseFightingAI_BaseFightingAI_node122 node122 = new Condition_bt_BaseFightingAI_BaseFightingAI_node122(); //122
                                                    node122.SetClassNameString("Condition");
                                                    node122.SetId(122);
                                                    node120.AddChild(node122);
                                                    node120.SetHasEvents(node120.HasEvents() | node122.HasEvents());

                                                    // IfElse 304 tests Condition 314. If it holds,
                                                    // IfElse 318 runs; if not, Noop 241 runs.
                                                    IfElse node304 = new IfElse(); //304
                                                    node304.SetClassNameString("IfElse");
                                                    node304.SetId(304);
                                                    node120.AddChild(node304);
                                                        Condition_bt_BaseFightingAI_BaseFightingAI_node314 node314 = new Condition_bt_BaseFightingAI_BaseFightingAI_node314(); //314
                                                        node314.SetClassNameString("Condition");
                                                        node314.SetId(314);
                                                        node304.AddChild(node314);
                                                        node304.SetHasEvents(node304.HasEvents() | node314.HasEvents());

                                                        // IfElse 318 tests Condition 319. If it holds,
                                                        // Sequence 320 runs Assignment 321 and then ladder
                                                        // IfElse 322. If not, Noop 69 runs.
                                                        IfElse node318 = new IfElse(); //318
                                                        node318.SetClassNameString("IfElse");
                                                        node318.SetId(318);
                                                        node304.AddChild(node318);
                                                            Condition_bt_BaseFightingAI_BaseFightingAI_node319 node319 = new Condition_bt_BaseFightingAI_BaseFightingAI_node319(); //319
                                                            node319.SetClassNameString("Condition");
                                                            node319.SetId(319);
                                                            node318.AddChild(node319);
                                                            node318.SetHasEvents(node318.HasEvents() | node319.HasEvents());

                                                            Sequence node320 = new Sequence(); //320
                                                            node320.SetClassNameString("Sequence");
                                                            node320.SetId(320);
                                                            node318.AddChild(node320);
                                                                Assignment_bt_BaseFightingAI_BaseFightingAI_node321 node321 = new Assignment_bt_BaseFightingAI_BaseFightingAI_node321(); //321
                                                                node321.SetClassNameString("Assignment");
                                                                node321.SetId(321);
                                                                node320.AddChild(node321);
                                                                node320.SetHasEvents(node320.HasEvents() | node321.HasEvents());

                                                                // IfElse 322 is the third ladder of this shape. If
                                                                // Condition 323 holds, Action 127 runs. Otherwise,
                                                                // if Condition 338 holds, Action 155 runs. If both
                                                                // fail, Noop 340 runs. Edits to one ladder are not
                                                                // mirrored in the others.
                                                                IfElse node322 = new IfElse(); //322
                                                                node322.SetClassNameString("IfElse");
                                                                node322.SetId(322);
                                                                node320.AddChild(node322);
                                                                    Condition_bt_BaseFightingAI_BaseFightingAI_node323 node323 = new Condition_bt_BaseFightingAI_BaseFightingAI_node323(); //323
                                                                    node323.SetClassNameString("Condition");
                                                                    node323.SetId(323);
                                                                    node322.AddChild(node323);
                                                                    node322.SetHasEvents(node322.HasEvents() | node323.HasEvents());

                                                                    Action_bt_BaseFightingAI_BaseFightingAI_node127 node127 = new Action_bt_BaseFightingAI_BaseFightingAI_node127(); //127
                                                                    node127.SetClassNameString("Action");
                                                                    node127.SetId(127);
                                                                    node322.AddChild(node127);
                                                                    node322.SetHasEvents(node322.HasEvents() | node127.HasEvents());

                                                                    IfElse node337 = new IfElse(); //337
                                                                    node337.SetClassNameString("IfElse");
                                                                    node337.SetId(337);
                                                                    node322.AddChild(node337);
                                                                        Condition_bt_BaseFightingAI_BaseFightingAI_node338 node338 = new Condition_bt_BaseFightingAI_BaseFightingAI_node338(); //338
                                                                        node338.SetClassNameString("Condition");
                                                                        node338.SetId(338);
                                                                        node337.AddChild(node338);
                                                                        node337.SetHasEvents(node337.HasEvents() | node338.HasEvents());

                                                                        Action_bt_BaseFightingAI_BaseFightingAI_node155 node155 = new Action_bt_BaseFightingAI_BaseFightingAI_node155(); //155
                                                                        node155.SetClassNameString("Action");
                                                                        node155.SetId(155);
                                                                        node337.AddChild(node155);
                                                                        node337.SetHasEvents(node337.HasEvents() | node155.HasEvents());

                                                                        Noop node340 = new Noop(); //340
                                                                        node340.SetClassNameString("Noop");
                                                                        node340.SetId(340);
                                                                        node337.AddChild(node340);
                                                                        node337.SetHasEvents(node337.HasEvents() | node340.HasEvents());

                                                                    node322.SetHasEvents(node322.HasEvents() | node337.HasEvents());

                                                                node320.SetHasEvents(node320.HasEvents() | node322.HasEvents());

                                                            node318.SetHasEvents(node318.HasEvents() | node320.HasEvents());

                                                            Noop node69 = new Noop(); //69
                                                            node69.SetClassNameString("Noop");
                                                            node69.SetId(69);
                                                            node318.AddChild(node69);
                                                            node318.SetHasEvents(node318.HasEvents() | node69.HasEvents());

                                                        node304.SetHasEvents(node304.HasEvents() | node318.HasEvents());

                                                        Noop node241 = new Noop(); //241
                                                        node241.SetClassNameString("Noop");
                                                        node241.SetId(241);
                                                        node304.AddChild(node241);
                                                        node304.SetHasEvents(node304.HasEvents() | node241.HasEvents());

                                                    node120.SetHasEvents(node120.HasEvents() | node304.HasEvents());

                                                // SelectorLoop 41's flag now covers both of its
                                                // branches. It is passed up to IfElse 247 only after
                                                // the second branch is complete.
                                                node41.SetHasEvents(node41.HasEvents() | node120.HasEvents());

                                            node247.SetHasEvents(node247.HasEvents() | node41.HasEvents());

                                        // Sequence 121 takes IfElse 247's flag last, after both of
                                        // its IfElse steps are complete.
                                        node121.SetHasEvents(node121.HasEvents() | node247.HasEvents());

                                    node81.SetHasEvents(node81.HasEvents() | node121.HasEvents());

                                    // Sequence 442 is the else-branch of IfElse 81, run when And
                                    // 452 fails: Action 74, Action 90, then Assignment 172. The
                                    // assignment is reached only if both Actions succeed.
                                    Sequence node442 = new Sequence(); //442
                                    node442.SetClassNameString("Sequence");
                                    node442.SetId(442);
                                    node81.AddChild(node442);
                                        Action_bt_BaseFightingAI_BaseFightingAI_node74 node74 = new Action_bt_BaseFightingAI_BaseFightingAI_node74(); //74
                                        node74.SetClassNameString("Action");
                                        node74.SetId(74);
                                        node442.AddChild(node74);
                                        node442.SetHasEvents(node442.HasEvents() | node74.HasEvents());

                                        Action_bt_BaseFightingAI_BaseFightingAI_node90 node90 = new Action_bt_BaseFightingAI_BaseFightingAI_node90(); //90
                                        node90.SetClassNameString("Action");
                                        node90.SetId(90);
                                        node442.AddChild(node90);
                                        node442.SetHasEvents(node442.HasEvents() | node90.HasEvents());

                                        Assignment_bt_BaseFightingAI_BaseFightingAI_node172 node172 = new Assignment_bt_BaseFightingAI_BaseFightingAI_node172(); //172
                                        node172.SetClassNameString("Assignment");
                                        node172.SetId(172);
                                        node442.AddChild(node172);
                                        node442.SetHasEvents(node442.HasEvents() | node172.HasEvents());

                                    node81.SetHasEvents(node81.HasEvents() | node442.HasEvents());

                                // node75 takes IfElse 81's flag before its third child, Noop 83,
                                // is added. This is fine because the OR only adds flags and does
                                // not depend on the order of children.
                                node75.SetHasEvents(node75.HasEvents() | node81.HasEvents());

                                // Noop 83 is the else-branch of IfElse 75. When CustomScript 17 is
                                // false, the second outer branch does nothing.
                                Noop node83 = new Noop(); //83
                                node83.SetClassNameString("Noop");
                                node83.SetId(83);
                                node75.AddChild(node83);
                                node75.SetHasEvents(node75.HasEvents() | node83.HasEvents());

                            // WithPrecondition 20 takes IfElse 75's flag once every node under 75
                            // has been folded in, and then passes it to SelectorLoop 24.
                            node20.SetHasEvents(node20.HasEvents() | node75.HasEvents());

                        node24.SetHasEvents(node24.HasEvents() | node20.HasEvents());

                        // Third branch, reached only when Conditions 32 and 49 both fail. Its
                        // precondition is Condition 175 and its action is IfElse 180.
                        WithPrecondition node174 = new WithPrecondition(); //174
                        node174.SetClassNameString("WithPrecondition");
                        node174.SetId(174);
                        node24.AddChild(node174);
                            Condition_bt_BaseFightingAI_BaseFightingAI_node175 node175 = new Condition_bt_BaseFightingAI_BaseFightingAI_node175(); //175
                            node175.SetClassNameString("Condition");
                            node175.SetId(175);
                            node174.AddChild(node175);
                            node174.SetHasEvents(node174.HasEvents() | node175.HasEvents());

                            // IfElse 180 tests And 279, which needs Condition 182 and Condition
                            // 183 both true. If it holds, IfElse 355 runs. Otherwise Sequence 444
                            // runs, which has the same Action, Action, Assignment shape as
                            // Sequence 442.
                            IfElse node180 = new IfElse(); //180
                            node180.SetClassNameString("IfElse");
                            node180.SetId(180);
                            node174.AddChild(node180);
                                And node279 = new And(); //279
                                node279.SetClassNameString("And");
                                node279.SetId(279);
                                node180.AddChild(node279);
                                    Condition_bt_BaseFightingAI_BaseFightingAI_node182 node182 = new Condition_bt_BaseFightingAI_BaseFightingAI_node182(); //182
                                    node182.SetClassNameString("Condition");
                                    node182.SetId(182);
                                    node279.AddChild(node182);
                                    node279.SetHasEvents(node279.HasEvents() | node182.HasEvents());

                                    Condition_bt_BaseFightingAI_BaseFightingAI_node183 node183 = new Condition_bt_BaseFightingAI_BaseFightingAI_node183(); //183
                                    node183.SetClassNameString("Condition");
                                    node183.SetId(183);
                                    node279.AddChild(node183);
                                    node279.SetHasEvents(node279.HasEvents() | node183.HasEvents());

                                node180.SetHasEvents(node180.HasEvents() | node279.HasEvents());

                                // IfElse 355 tests Condition 354. If it holds, IfElse 184 runs. If
                                // not, Sequence 493 runs Action 494 and then Assignment 215.
                                IfElse node355 = new IfElse(); //355
                                node355.SetClassNameString("IfElse");
                                node355.SetId(355);
                                node180.AddChild(node355);
                                    Condition_bt_BaseFightingAI_BaseFightingAI_node354 node354 = new Condition_bt_BaseFightingAI_BaseFightingAI_node354(); //354
                                    node354.SetClassNameString("Condition");
                                    node354.SetId(354);
                                    node355.AddChild(node354);
                                    node355.SetHasEvents(node355.HasEvents() | node354.HasEvents());

                                    // IfElse 184 uses CustomScript 39 to choose. A true result
                                    // runs Sequence 346. A false result runs Sequence 211, which
                                    // is Compute 212 followed by Wait 213.
                                    IfElse node184 = new IfElse(); //184
                                    node184.SetClassNameString("IfElse");
                                    node184.SetId(184);
                                    node355.AddChild(node184);
                                        CustomScript_bt_BaseFightingAI_BaseFightingAI_node39 node39 = new CustomScript_bt_BaseFightingAI_BaseFightingAI_node39(); //39
                                        node39.SetClassNameString("CustomScript");
                                        node39.SetId(39);
                                        node184.AddChild(node39);
                                        node184.SetHasEvents(node184.HasEvents() | node39.HasEvents());

                                        // Sequence 346 runs Action 356 first. IfElse 194 is
                                        // reached only if Action 356 succeeds.
                                        Sequence node346 = new Sequence(); //346
                                        node346.SetClassNameString("Sequence");
                                        node346.SetId(346);
                                        node184.AddChild(node346);
                                            Action_bt_BaseFightingAI_BaseFightingAI_node356 node356 = new Action_bt_BaseFightingAI_BaseFightingAI_node356(); //356
                                            node356.SetClassNameString("Action");
                                            node356.SetId(356);
                                            node346.AddChild(node356);
                                            node346.SetHasEvents(node346.HasEvents() | node356.HasEvents());

                                            // IfElse 194 uses CustomScript 40 to choose between
                                            // Sequence 196 and Sequence 207.
                                            IfElse node194 = new IfElse(); //194
                                            node194.SetClassNameString("IfElse");
                                            node194.SetId(194);
                                            node346.AddChild(node194);
                                                CustomScript_bt_BaseFightingAI_BaseFightingAI_node40 node40 = new CustomScript_bt_BaseFightingAI_BaseFightingAI_node40(); //40
                                                node40.SetClassNameString("CustomScript");
                                                node40.SetId(40);
                                                node194.AddChild(node40);
                                                node194.SetHasEvents(node194.HasEvents() | node40.HasEvents());

                                                // Sequence 196 runs IfElse 140 and then IfElse 503.
                                                // IfElse 140 always ends in either Action 144 or
                                                // Noop 145 before IfElse 503 is considered.
                                                Sequence node196 = new Sequence(); //196
                                                node196.SetClassNameString("Sequence");
                                                node196.SetId(196);
                                                node194.AddChild(node196);
                                                    // IfElse 140 tests Or 141 over Condition 142 and
                                                    // Condition 143. If either holds, Action 144 runs.
                                                    // If both are false, Noop 145 runs.
                                                    IfElse node140 = new IfElse(); //140
                                                    node140.SetClassNameString("IfElse");
                                                    node140.SetId(140);
                                                    node196.AddChild(node140);
                                                        Or node141 = new Or(); //141
                                                        node141.SetClassNameString("Or");
                                                        node141.SetId(141);
                                                        node140.AddChild(node141);
                                                            Condition_bt_BaseFightingAI_BaseFightingAI_node142 node142 = new Condition_bt_BaseFightingAI_BaseFightingAI_node142(); //142
                                                            node142.SetClassNameString("Condition");
                                                            node142.SetId(142);
                                                            node141.AddChild(node142);
                                                            node141.SetHasEvents(node141.HasEvents() | node142.HasEvents());

                                                            Condition_bt_BaseFightingAI_BaseFightingAI_node143 node143 = new Condition_bt_BaseFightingAI_BaseFightingAI_node143(); //143
                                                            node143.SetClassNameString("Condition");
                                                            node143.SetId(143);
                                                            node141.AddChild(node143);
                                                            node141.SetHasEvents(node141.HasEvents() | node143.HasEvents());

                                                        node140.SetHasEvents(node140.HasEvents() | node141.HasEvents());

                                                        Action_bt_BaseFightingAI_BaseFightingAI_node144 node144 = new Action_bt_BaseFightingAI_BaseFightingAI_node144(); //144
                                                        node144.SetClassNameString("Action");
                                                        node144.SetId(144);
                                                        node140.AddChild(node144);
                                                        node140.SetHasEvents(node140.HasEvents() | node144.HasEvents());

                                                        Noop node145 = new Noop(); //145
                                                        node145.SetClassNameString("Noop");
                                                        node145.SetId(145);
                                                        node140.AddChild(node145);
                                                        node140.SetHasEvents(node140.HasEvents() | node145.HasEvents());

                                                    node196.SetHasEvents(node196.HasEvents() | node140.HasEvents());

                                                    // IfElse 503's condition slot holds
                                                    // DecoratorLoopUntil 496, not a Condition. The
                                                    // choice between Sequence 200 and IfElse 504 is made
                                                    // only after that decorator ends, and it depends on
                                                    // the result it ends with.
                                                    IfElse node503 = new IfElse(); //503
                                                    node503.SetClassNameString("IfElse");
                                                    node503.SetId(503);
                                                    node196.AddChild(node503);
                                                        // DecoratorLoopUntil 496 repeats Sequence 516. No
                                                        // stop rule or count is passed here, so when it
                                                        // stops comes from its DecoratorLoopUntil_…node496
                                                        // class.
                                                        DecoratorLoopUntil_bt_BaseFightingAI_BaseFightingAI_node496 node496 = new DecoratorLoopUntil_bt_BaseFightingAI_BaseFightingAI_node496(); //496
                                                        node496.SetClassNameString("DecoratorLoopUntil");
                                                        node496.SetId(496);
                                                        node503.AddChild(node496);
                                                            // Sequence 516 is one iteration of the loop. It
                                                            // checks Condition 517 first. If that fails, the
                                                            // iteration fails at once and IfElse 499 is not run
                                                            // on that pass.
                                                            Sequence node516 = new Sequence(); //516
                                                            node516.SetClassNameString("Sequence");
                                                            node516.SetId(516);
                                                            node496.AddChild(node516);
                                                                Condition_bt_BaseFightingAI_BaseFightingAI_node517 node517 = new Condition_bt_BaseFightingAI_BaseFightingAI_node517(); //517
                                                                node517.SetClassNameString("Condition");
                                                                node517.SetId(517);
                                                                node516.AddChild(node517);
                                                                node516.SetHasEvents(node516.HasEvents() | node517.HasEvents());

                                                                // IfElse 499 tests Condition 500. If it holds, only
                                                                // Assignment 501 runs. If not, Sequence 502 runs
                                                                // Action 71, Compute 513 and Wait 498, so each such
                                                                // iteration includes a wait.
                                                                IfElse node499 = new IfElse(); //499
                                                                node499.SetClassNameString("IfElse");
                                                                node499.SetId(499);
                                                                node516.AddChild(node499);
                                                                    Condition_bt_BaseFightingAI_BaseFightingAI_node500 node500 = new Condition_bt_BaseFightingAI_BaseFightingAI_node500(); //500
                                                                    node500.SetClassNameString("Condition");
                                                                    node500.SetId(500);
                                                                    node499.AddChild(node500);
                                                                    node499.SetHasEvents(node499.HasEvents() | node500.HasEvents());

                                                                    Assignment_bt_BaseFightingAI_BaseFightingAI_node501 node501 = new Assignment_bt_BaseFightingAI_BaseFightingAI_node501(); //501
                                                                    node501.SetClassNameString("Assignment");
                                                                    node501.SetId(501);
                                                                    node499.AddChild(node501);
                                                                    node499.SetHasEvents(node499.HasEvents() | node501.HasEvents());

                                                                    Sequence node502 = new Sequence(); //502
                                                                    node502.SetClassNameString("Sequence");
                                                                    node502.SetId(502);
                                                                    node499.AddChild(node502);
                                                                        Action_bt_BaseFightingAI_BaseFightingAI_node71 node71 = new Action_bt_BaseFightingAI_BaseFightingAI_node71(); //71
                                                                        node71.SetClassNameString("Action");
                                                                        node71.SetId(71);
                                                                        node502.AddChild(node71);
                                                                        node502.SetHasEvents(node502.HasEvents() | node71.HasEvents());

                                                                        // Compute 513 sits between Action 71 and Wait 498.
                                                                        // Whatever it computes is done after the Action and
                                                                        // before the wait begins.
                                                                        Compute_bt_BaseFightingAI_BaseFightingAI_node513 node513 = new Compute_bt_BaseFightingAI_BaseFightingAI_node513(); //513
                                                                        node513.SetClassNameString("Compute");
                                                                        node513.SetId(513);
                                                                        node502.AddChild(node513);
                                                                        node502.SetHasEvents(node502.HasEvents() | node513.HasEvents());

                                                                        Wait_bt_BaseFightingAI_BaseFightingAI_node498 node498 = new Wait_bt_BaseFightingAI_BaseFightingAI_node498(); //498
                                                                        node498.SetClassNameString("Wait");
                                                                        node498.SetId(498);
                                                                        node502.AddChild(node498);
                                                                        node502.SetHasEvents(node502.HasEvents() | node498.HasEvents());

                                                                    node499.SetHasEvents(node499.HasEvents() | node502.HasEvents());

                                                                node516.SetHasEvents(node516.HasEvents() | node499.HasEvents());

                                                            // node496 takes Sequence 516's flag only after the
                                                            // whole loop body, including IfElse 499, is
                                                            // complete.
                                                            node496.SetHasEvents(node496.HasEvents() | node516.HasEvents());

                                                        node503.SetHasEvents(node503.HasEvents() | node496.HasEvents());

                                                        // Sequence 200 is the then-branch of IfElse 503:
                                                        // Action 506, then Assignment 507. The assignment is
                                                        // skipped if the Action fails.
                                                        Sequence node200 = new Sequence(); //200
                                                        node200.SetClassNameString("Sequence");
                                                        node200.SetId(200);
                                                        node503.AddChild(node200);
                                                            Action_bt_BaseFightingAI_BaseFightingAI_node506 node506 = new Action_bt_BaseFightingAI_BaseFightingAI_node506(); //506
                                                            node506.SetClassNameString("Action");
                                                            node506.SetId(506);
                                                            node200.AddChild(node506);
                                                            node200.SetHasEvents(node200.HasEvents() | node506.HasEvents());

                                                            Assignment_bt_BaseFightingAI_BaseFightingAI_node507 node507 = new Assignment_bt_BaseFightingAI_BaseFightingAI_node507(); //507
                                                            node507.SetClassNameString("Assignment");
                                                            node507.SetId(507);
                                                            node200.AddChild(node507);
                                                            node200.SetHasEvents(node200.HasEvents() | node507.HasEvents());

                                                        node503.SetHasEvents(node503.HasEvents() | node200.HasEvents());

                                                        // IfElse 504 is the else-branch of IfElse 503. If
                                                        // Condition 519 holds, the long Sequence 505 runs.
                                                        // If not, Sequence 520 runs Action 521 and then
                                                        // Assignment 522.
                                                        IfElse node504 = new IfElse(); //504
                                                        node504.SetClassNameString("IfElse");
                                                        node504.SetId(504);
                                                        node503.AddChild(node504);
                                                            Condition_bt_BaseFightingAI_BaseFightingAI_node519 node519 = new Condition_bt_BaseFightingAI_BaseFightingAI_node519(); //519
                                                            node519.SetClassNameString("Condition");
                                                            node519.SetId(519);
                                                            node504.AddChild(node519);
                                                            node504.SetHasEvents(node504.HasEvents() | node519.HasEvents());

                                                            // Sequence 505 has nine steps: Actions 201 and 492,
                                                            // Assignments 202 and 484, Wait 203, CustomScript
                                                            // 42, Assignment 21, IfElse 487 and Assignment 65.
                                                            // Any failing step stops the rest, so a failing
                                                            // CustomScript 42 skips Assignment 21 and everything
                                                            // after it.
                                                            Sequence node505 = new Sequence(); //505
                                                            node505.SetClassNameString("Sequence");
                                                            node505.SetId(505);
                                                            node504.AddChild(node505);
                                                                Action_bt_BaseFightingAI_BaseFightingAI_node201 node201 = new Action_bt_BaseFightingAI_BaseFightingAI_node201(); //201
                                                                node201.SetClassNameString("Action");
                                                                node201.SetId(201);
                                                                node505.AddChild(node201);
                                                                node505.SetHasEvents(node505.HasEvents() | node201.HasEvents());

                                                                Action_bt_BaseFightingAI_BaseFightingAI_node492 node492 = new Action_bt_BaseFightingAI_BaseFightingAI_node492(); //492
                                                                node492.SetClassNameString("Action");
                                                                node492.SetId(492);
                                                                node505.AddChild(node492);
                                                                node505.SetHasEvents(node505.HasEvents() | node492.HasEvents());

                                                                Assignment_bt_BaseFightingAI_BaseFightingAI_node202 node202 = new Assignment_bt_BaseFightingAI_BaseFightingAI_node202(); //202
                                                                node202.SetClassNameString("Assignment");
                                                                node202.SetId(202);
                                                                node505.AddChild(node202);
                                                                node505.SetHasEvents(node505.HasEvents() | node202.HasEvents());

                                                                Assignment_bt_BaseFightingAI_BaseFightingAI_node484 node484 = new Assignment_bt_BaseFightingAI_BaseFightingAI_node484(); //484
                                                                node484.SetClassNameString("Assignment");
                                                                node484.SetId(484);
                                                                node505.AddChild(node484);
                                                                node505.SetHasEvents(node505.HasEvents() | node484.HasEvents());

                                                                // Wait 203 splits Sequence 505 in two: the two
                                                                // Actions and two Assignments happen before it, and
                                                                // the remaining steps only after the wait ends.
                                                                Wait_bt_BaseFightingAI_BaseFightingAI_node203 node203 = new Wait_bt_BaseFightingAI_BaseFightingAI_node203(); //203
                                                                node203.SetClassNameString("Wait");
                                                                node203.SetId(203);
                                                                node505.AddChild(node203);
                                                                node505.SetHasEvents(node505.HasEvents() | node203.HasEvents());

                                                                // CustomScript 42 is used here as a plain step of a
                                                                // Sequence rather than in an IfElse condition slot.
                                                                // Its result decides whether the Sequence continues.
                                                                CustomScript_bt_BaseFightingAI_BaseFightingAI_node42 node42 = new CustomScript_bt_BaseFightingAI_BaseFightingAI_node42(); //42
                                                                node42.SetClassNameString("CustomScript");
                                                                node42.SetId(42);
                                                                node505.AddChild(node42);
                                                                node505.SetHasEvents(node505.HasEvents() | node42.HasEvents());

                                                                Assignment_bt_BaseFightingAI_BaseFightingAI_node21 node21 = new Assignment_bt_BaseFightingAI_BaseFightingAI_node21(); //21
                                                                node21.SetClassNameString("Assignment");
                                                                node21.SetId(21);
                                                                node505.AddChild(node21);
                                                                node505.SetHasEvents(node505.HasEvents() | node21.HasEvents());

                                                                // IfElse 487 tests Condition 489 and runs Action 490
                                                                // if it holds, or Action 491 if it does not. One of
                                                                // the two always runs when this step is reached.
                                                                IfElse node487 = new IfElse(); //487
                                                                node487.SetClassNameString("IfElse");
                                                                node487.SetId(487);
                                                                node505.AddChild(node487);
                                                                    Condition_bt_BaseFightingAI_BaseFightingAI_node489 node489 = new Condition_bt_BaseFightingAI_BaseFightingAI_node489(); //489
                                                                    node489.SetClassNameString("Condition");
                                                                    node489.SetId(489);
                                                                    node487.AddChild(node489);
                                                                    node487.SetHasEvents(node487.HasEvents() | node489.HasEvents());

                                                                    Action_bt_BaseFightingAI_BaseFightingAI_node490 node490 = new Action_bt_BaseFightingAI_BaseFightingAI_node490(); //490
                                                                    node490.SetClassNameString("Action");
                                                                    node490.SetId(490);
                                                                    node487.AddChild(node490);
                                                                    node487.SetHasEvents(node487.HasEvents() | node490.HasEvents());

                                                                    Action_bt_BaseFightingAI_BaseFightingAI_node491 node491 = new Action_bt_BaseFightingAI_BaseFightingAI_node491(); //491
                                                                    node491.SetClassNameString("Action");
                                                                    node491.SetId(491);
                                                                    node487.AddChild(node491);
                                                                    node487.SetHasEvents(node487.HasEvents() | node491.HasEvents());

                                                                node505.SetHasEvents(node505.HasEvents() | node487.HasEvents());

                                                                // Assignment 65 is the last step of Sequence 505. It
                                                                // runs only after IfElse 487 succeeds, that is,
                                                                // after whichever of Action 490 or 491 was chosen
                                                                // has succeeded.
                                                                Assignment_bt_BaseFightingAI_BaseFightingAI_node65 node65 = new Assignment_bt_BaseFightingAI_BaseFightingAI_node65(); //65
                                                                node65.SetClassNameString("Assignment");
                                                                node65.SetId(65);
                                                                node505.AddChild(node65);
                                                                node505.SetHasEvents(node505.HasEvents() | node65.HasEvents());

                                                            node504.SetHasEvents(node504.HasEvents() | node505.HasEvents());

                                                            // Sequence 520 is the shorter else-branch of IfElse
                                                            // 504: Action 521 followed by Assignment 522.
                                                            Sequence node520 = new Sequence(); //520
                                                            node520.SetClassNameString("Sequence");
                                                            node520.SetId(520);
                                                            node504.AddChild(node520);
                                                                Action_bt_BaseFightingAI_BaseFightingAI_node521 node521 = new Action_bt_BaseFightingAI_BaseFightingAI_node521(); //521
                                                                node521.SetClassNameString("Action");
                                                                node521.SetId(521);
                                                                node520.AddChild(node521);
                                                                node520.SetHasEvents(node520.HasEvents() | node521.HasEvents());

                                                                Assignment_bt_BaseFightingAI_BaseFightingAI_node522 node522 = new Assignment_bt_BaseFightingAI_BaseFightingAI_node522(); //522
                                                                node522.SetClassNameString("Assignment");
                                                                node522.SetId(522);
                                                                node520.AddChild(node522);
                                                                node520.SetHasEvents(node520.HasEvents() | node522.HasEvents());

                                                            node504.SetHasEvents(node504.HasEvents() | node520.HasEvents());

                                                        // IfElse 503 takes IfElse 504's flag last. By then
                                                        // its loop condition and both branches are fully
                                                        // folded in.
                                                        node503.SetHasEvents(node503.HasEvents() | node504.HasEvents());

                                                    node196.SetHasEvents(node196.HasEvents() | node503.HasEvents());

                                                node194.SetHasEvents(node194.HasEvents() | node196.HasEvents());

                                                // Sequence 207 is the else-branch of IfElse 194. It
                                                // first runs IfElse 208, which tests Condition 312
                                                // and runs Action 313 or Action 344, and then runs
                                                // Wait 210. The wait happens only after that IfElse
                                                // succeeds.
                                                Sequence node207 = new Sequence(); //207
                                                node207.SetClassNameString("Sequence");
                                                node207.SetId(207);
                                                node194.AddChild(node207);
                                                    IfElse node208 = new IfElse(); //208
                                                    node208.SetClassNameString("IfElse");
                                                    node208.SetId(208);
                                                    node207.AddChild(node208);
                                                        Condition_bt_BaseFightingAI_BaseFightingAI_node312 node312 = new Condition_bt_BaseFightingAI_BaseFightingAI_node312(); //312
                                                        node312.SetClassNameString("Condition");
                                                        node312.SetId(312);
                                                        node208.AddChild(node312);
                                                        node208.SetHasEvents(node208.HasEvents() | node312.HasEvents());

                                                        Action_bt_BaseFightingAI_BaseFightingAI_node313 node313 = new Action_bt_BaseFightingAI_BaseFightingAI_node313(); //313
                                                        node313.SetClassNameString("Action");
                                                        node313.SetId(313);
                                                        node208.AddChild(node313);
                                                        node208.SetHasEvents(node208.HasEvents() | node313.HasEvents());

                                                        Action_bt_BaseFightingAI_BaseFightingAI_node344 node344 = new Action_bt_BaseFightingAI_BaseFightingAI_node344(); //344
                                                        node344.SetClassNameString("Action");
                                                        node344.SetId(344);
                                                        node208.AddChild(node344);
                                                        node208.SetHasEvents(node208.HasEvents() | node344.HasEvents());

                                                    node207.SetHasEvents(node207.HasEvents() | node208.HasEvents());

                                                    Wait_bt_BaseFightingAI_BaseFightingAI_node210 node210 = new Wait_bt_BaseFightingAI_BaseFightingAI_node210(); //210
                                                    node210.SetClassNameString("Wait");
                                                    node210.SetId(210);
                                                    node207.AddChild(node210);
                                                    node207.SetHasEvents(node207.HasEvents() | node210.HasEvents());

                                                node194.SetHasEvents(node194.HasEvents() | node207.HasEvents());

                                            node346.SetHasEvents(node346.HasEvents() | node194.HasEvents());

                                        node184.SetHasEvents(node184.HasEvents() | node346.HasEvents());

                                        // Sequence 211 is the else-branch of IfElse 184: Compute
                                        // 212 and then Wait 213. It has no Action of its own.
                                        Sequence node211 = new Sequence(); //211
                                        node211.SetClassNameString("Sequence");
                                        node211.SetId(211);
                                        node184.AddChild(node211);
                                            Compute_bt_BaseFightingAI_BaseFightingAI_node212 node212 = new Compute_bt_BaseFightingAI_BaseFightingAI_node212(); //212
                                            node212.SetClassNameString("Compute");
                                            node212.SetId(212);
                                            node211.AddChild(node212);
                                            node211.SetHasEvents(node211.HasEvents() | node212.HasEvents());

                                            Wait_bt_BaseFightingAI_BaseFightingAI_node213 node213 = new Wait_bt_BaseFightingAI_BaseFightingAI_node213(); //213
                                            node213.SetClassNameString("Wait");
                                            node213.SetId(213);
                                            node211.AddChild(node213);
                                            node211.SetHasEvents(node211.HasEvents() | node213.HasEvents());

                                        // IfElse 184's flag covers both Sequence 346 and Sequence
                                        // 211 only from this point on, after its third child has
                                        // been folded in.
                                        node184.SetHasEvents(node184.HasEvents() | node211.HasEvents());

                                    node355.SetHasEvents(node355.HasEvents() | node184.HasEvents());

                                    // Sequence 493 is the else-branch of IfElse 355, run when
                                    // Condition 354 fails: Action 494, then Assignment 215.
                                    Sequence node493 = new Sequence(); //493
                                    node493.SetClassNameString("Sequence");
                                    node493.SetId(493);
                                    node355.AddChild(node493);
                                        Action_bt_BaseFightingAI_BaseFightingAI_node494 node494 = new Action_bt_BaseFightingAI_BaseFightingAI_node494(); //494
                                        node494.SetClassNameString("Action");
                                        node494.SetId(494);
                                        node493.AddChild(node494);
                                        node493.SetHasEvents(node493.HasEvents() | node494.HasEvents());

                                        Assignment_bt_BaseFightingAI_BaseFightingAI_node215 node215 = new Assignment_bt_BaseFightingAI_BaseFightingAI_node215(); //215
                                        node215.SetClassNameString("Assignment");
                                        node215.SetId(215);
                                        node493.AddChild(node215);
                                        node493.SetHasEvents(node493.HasEvents() | node215.HasEvents());

                                    node355.SetHasEvents(node355.HasEvents() | node493.HasEvents());

                                node180.SetHasEvents(node180.HasEvents() | node355.HasEvents());

                                // Sequence 444 is the else-branch of IfElse 180: Action 73, Action
                                // 97, then Assignment 214. It has the same shape as Sequence 442
                                // and Sequence 440, but each is made of its own nodes.
                                Sequence node444 = new Sequence(); //444
                                node444.SetClassNameString("Sequence");
                                node444.SetId(444);
                                node180.AddChild(node444);
                                    Action_bt_BaseFightingAI_BaseFightingAI_node73 node73 = new Action_bt_BaseFightingAI_BaseFightingAI_node73(); //73
                                    node73.SetClassNameString("Action");
                                    node73.SetId(73);
                                    node444.AddChild(node73);
                                    node444.SetHasEvents(node444.HasEvents() | node73.HasEvents());

                                    Action_bt_BaseFightingAI_BaseFightingAI_node97 node97 = new Action_bt_BaseFightingAI_BaseFightingAI_node97(); //97
                                    node97.SetClassNameString("Action");
                                    node97.SetId(97);
                                    node444.AddChild(node97);
                                    node444.SetHasEvents(node444.HasEvents() | node97.HasEvents());

                                    Assignment_bt_BaseFightingAI_BaseFightingAI_node214 node214 = new Assignment_bt_BaseFightingAI_BaseFightingAI_node214(); //214
                                    node214.SetClassNameString("Assignment");
                                    node214.SetId(214);
                                    node444.AddChild(node214);
                                    node444.SetHasEvents(node444.HasEvents() | node214.HasEvents());

                                node180.SetHasEvents(node180.HasEvents() | node444.HasEvents());

                            // WithPrecondition 174 takes IfElse 180's flag after its whole
                            // subtree, including the loop under IfElse 503, is complete.
                            node174.SetHasEvents(node174.HasEvents() | node180.HasEvents());

                        node24.SetHasEvents(node24.HasEvents() | node174.HasEvents());

                        // Fourth branch, reached only when Conditions 32, 49 and 175 all fail. Its
                        // precondition is Condition 178 and its action is IfElse 205.
                        WithPrecondition node177 = new WithPrecondition(); //177
                        node177.SetClassNameString("WithPrecondition");
                        node177.SetId(177);
                        node24.AddChild(node177);
                            Condition_bt_BaseFightingAI_BaseFightingAI_node178 node178 = new Condition_bt_BaseFightingAI_BaseFightingAI_node178(); //178
                            node178.SetClassNameString("Condition");
                            node178.SetId(178);
                            node177.AddChild(node178);
                            node177.SetHasEvents(node177.HasEvents() | node178.HasEvents());

                            // IfElse 205 tests And 206, which needs Condition 216 and Condition
                            // 217 both true. If it holds, IfElse 2 runs. Otherwise Sequence 440
                            // runs.
                            IfElse node205 = new IfElse(); //205
                            node205.SetClassNameString("IfElse");
                            node205.SetId(205);
                            node177.AddChild(node205);
                                And node206 = new And(); //206
                                node206.SetClassNameString("And");
                                node206.SetId(206);
                                node205.AddChild(node206);
                                    Condition_bt_BaseFightingAI_BaseFightingAI_node216 node216 = new Condition_bt_BaseFightingAI_BaseFightingAI_node216(); //216
                                    node216.SetClassNameString("Condition");
                                    node216.SetId(216);
                                    node206.AddChild(node216);
                                    node206.SetHasEvents(node206.HasEvents() | node216.HasEvents());

                                    Condition_bt_BaseFightingAI_BaseFightingAI_node217 node217 = new Condition_bt_BaseFightingAI_BaseFightingAI_node217(); //217
                                    node217.SetClassNameString("Condition");
                                    node217.SetId(217);
                                    node206.AddChild(node217);
                                    node206.SetHasEvents(node206.HasEvents() | node217.HasEvents());

                                node205.SetHasEvents(node205.HasEvents() | node206.HasEvents());

                                // IfElse 2 tests Or 3. If Or 3 holds, only Assignment 8 runs. If
                                // not, Sequence 173 and its nested tests run.
                                IfElse node2 = new IfElse(); //2
                                node2.SetClassNameString("IfElse");
                                node2.SetId(2);
                                node205.AddChild(node2);
                                    // Or 3 holds when any of three operands holds: And 380
                                    // (Conditions 4, 381, 382), And 383 (Conditions 7, 385) or
                                    // Condition 419 alone. For example, with 4 and 381 true but
                                    // 382 false, the first group fails. If 7 and 385 are both
                                    // true, the Or still holds. Sequence 173 runs only when both
                                    // groups fail and 419 is false.
                                    Or node3 = new Or(); //3
                                    node3.SetClassNameString("Or");
                                    node3.SetId(3);
                                    node2.AddChild(node3);
                                        // And 380 is the first operand of Or 3 and needs all three
                                        // of Conditions 4, 381 and 382 to hold.
                                        And node380 = new And(); //380
                                        node380.SetClassNameString("And");
                                        node380.SetId(380);
                                        node3.AddChild(node380);
                                            Condition_bt_BaseFightingAI_BaseFightingAI_node4 node4 = new Condition_bt_BaseFightingAI_BaseFightingAI_node4(); //4
                                            node4.SetClassNameString("Condition");
                                            node4.SetId(4);
                                            node380.AddChild(node4);
                                            node380.SetHasEvents(node380.HasEvents() | node4.HasEvents());

                                            Condition_bt_BaseFightingAI_BaseFightingAI_node381 node381 = new Condition_bt_BaseFightingAI_BaseFightingAI_node381(); //381
                                            node381.SetClassNameString("Condition");
                                            node381.SetId(381);
                                            node380.AddChild(node381);
                                            node380.SetHasEvents(node380.HasEvents() | node381.HasEvents());

                                            Condition_bt_BaseFightingAI_BaseFightingAI_node382 node382 = new Condition_bt_BaseFightingAI_BaseFightingAI_node382(); //382
                                            node382.SetClassNameString("Condition");
                                            node382.SetId(382);
                                            node380.AddChild(node382);
                                            node380.SetHasEvents(node380.HasEvents() | node382.HasEvents());

                                        node3.SetHasEvents(node3.HasEvents() | node380.HasEvents());

                                        // And 383 is the second operand of Or 3 and needs
                                        // Condition 7 and Condition 385 to hold.
                                        And node383 = new And(); //383
                                        node383.SetClassNameString("And");
                                        node383.SetId(383);
                                        node3.AddChild(node383);
                                            Condition_bt_BaseFightingAI_BaseFightingAI_node7 node7 = new Condition_bt_BaseFightingAI_BaseFightingAI_node7(); //7
                                            node7.SetClassNameString("Condition");
                                            node7.SetId(7);
                                            node383.AddChild(node7);
                                            node383.SetHasEvents(node383.HasEvents() | node7.HasEvents());

                                            Condition_bt_BaseFightingAI_BaseFightingAI_node385 node385 = new Condition_bt_BaseFightingAI_BaseFightingAI_node385(); //385
                                            node385.SetClassNameString("Condition");
                                            node385.SetId(385);
                                            node383.AddChild(node385);
                                            node383.SetHasEvents(node383.HasEvents() | node385.HasEvents());

                                        node3.SetHasEvents(node3.HasEvents() | node383.HasEvents());

                                        // Condition 419 is added directly to Or 3 without an And
                                        // around it, so it alone is enough to make the Or hold.
                                        Condition_bt_BaseFightingAI_BaseFightingAI_node419 node419 = new Condition_bt_BaseFightingAI_BaseFightingAI_node419(); //419
                                        node419.SetClassNameString("Condition");
                                        node419.SetId(419);
                                        node3.AddChild(node419);
                                        node3.SetHasEvents(node3.HasEvents() | node419.HasEvents());

                                    node2.SetHasEvents(node2.HasEvents() | node3.HasEvents());

                                    // Assignment 8 is the whole then-branch of IfElse 2. When Or 3
                                    // holds, this branch assigns a value and does nothing else.
                                    Assignment_bt_BaseFightingAI_BaseFightingAI_node8 node8 = new Assignment_bt_BaseFightingAI_BaseFightingAI_node8(); //8
                                    node8.SetClassNameString("Assignment");
                                    node8.SetId(8);
                                    node2.AddChild(node8);
                                    node2.SetHasEvents(node2.HasEvents() | node8.HasEvents());

                                    // Sequence 173 runs IfElse 45 and then IfElse 384. IfElse 384
                                    // is reached only if IfElse 45 succeeds.
                                    Sequence node173 = new Sequence(); //173
                                    node173.SetClassNameString("Sequence");
                                    node173.SetId(173);
                                    node2.AddChild(node173);
                                        // IfElse 45 tests And 46, which needs Conditions 47 and
                                        // 48. If it holds, IfElse 50 runs, which tests Condition
                                        // 51 and runs Action 52 or Action 53. If it does not hold,
                                        // IfElse 67 runs.
                                        IfElse node45 = new IfElse(); //45
                                        node45.SetClassNameString("IfElse");
                                        node45.SetId(45);
                                        node173.AddChild(node45);
                                            And node46 = new And(); //46
                                            node46.SetClassNameString("And");
                                            node46.SetId(46);
                                            node45.AddChild(node46);
                                                Condition_bt_BaseFightingAI_BaseFightingAI_node47 node47 = new Condition_bt_BaseFightingAI_BaseFightingAI_node47(); //47
                                                node47.SetClassNameString("Condition");
                                                node47.SetId(47);
                                                node46.AddChild(node47);
                                                node46.SetHasEvents(node46.HasEvents() | node47.HasEvents());

                                                Condition_bt_BaseFightingAI_BaseFightingAI_node48 node48 = new Condition_bt_BaseFightingAI_BaseFightingAI_node48(); //48
                                                node48.SetClassNameString("Condition");
                                                node48.SetId(48);
                                                node46.AddChild(node48);
                                                node46.SetHasEvents(node46.HasEvents() | node48.HasEvents());

                                            node45.SetHasEvents(node45.HasEvents() | node46.HasEvents());

                                            IfElse node50 = new IfElse(); //50
                                            node50.SetClassNameString("IfElse");
                                            node50.SetId(50);
                                            node45.AddChild(node50);
                                                Condition_bt_BaseFightingAI_BaseFightingAI_node51 node51 = new Condition_bt_BaseFightingAI_BaseFightingAI_node51(); //51
                                                node51.SetClassNameString("Condition");
                                                node51.SetId(51);
                                                node50.AddChild(node51);
                                                node50.SetHasEvents(node50.HasEvents() | node51.HasEvents());

                                                Action_bt_BaseFightingAI_BaseFightingAI_node52 node52 = new Action_bt_BaseFightingAI_BaseFightingAI_node52(); //52
                                                node52.SetClassNameString("Action");
                                                node52.SetId(52);
                                                node50.AddChild(node52);
                                                node50.SetHasEvents(node50.HasEvents() | node52.HasEvents());

                                                Action_bt_BaseFightingAI_BaseFightingAI_node53 node53 = new Action_bt_BaseFightingAI_BaseFightingAI_node53(); //53
                                                node53.SetClassNameString("Action");
                                                node53.SetId(53);
                                                node50.AddChild(node53);
                                                node50.SetHasEvents(node50.HasEvents() | node53.HasEvents());

                                            node45.SetHasEvents(node45.HasEvents() | node50.HasEvents());

                                            // IfElse 67 uses CustomScript 43 as its condition. A
                                            // true result runs Action 79. A false result runs
                                            // IfElse 80, which picks between two probability
                                            // selectors.
                                            IfElse node67 = new IfElse(); //67
                                            node67.SetClassNameString("IfElse");
                                            node67.SetId(67);
                                            node45.AddChild(node67);
                                                CustomScript_bt_BaseFightingAI_BaseFightingAI_node43 node43 = new CustomScript_bt_BaseFightingAI_BaseFightingAI_node43(); //43
                                                node43.SetClassNameString("CustomScript");
                                                node43.SetId(43);
                                                node67.AddChild(node43);
                                                node67.SetHasEvents(node67.HasEvents() | node43.HasEvents());

                                                Action_bt_BaseFightingAI_BaseFightingAI_node79 node79 = new Action_bt_BaseFightingAI_BaseFightingAI_node79(); //79
                                                node79.SetClassNameString("Action");
                                                node79.SetId(79);
                                                node67.AddChild(node79);
                                                node67.SetHasEvents(node67.HasEvents() | node79.HasEvents());

                                                // IfElse 80 uses CustomScript 44 to choose between
                                                // SelectorProbability 219 and SelectorProbability
                                                // 261. Each has two weighted children, an Action and
                                                // a Noop, so each either runs its Action or does
                                                // nothing. For example, weights of 3 and 1 would run
                                                // the Action on 3 picks out of 4.
                                                IfElse node80 = new IfElse(); //80
                                                node80.SetClassNameString("IfElse");
                                                node80.SetId(80);
                                                node67.AddChild(node80);
                                                    CustomScript_bt_BaseFightingAI_BaseFightingAI_node44 node44 = new CustomScript_bt_BaseFightingAI_BaseFightingAI_node44(); //44
                                                    node44.SetClassNameString("CustomScript");
                                                    node44.SetId(44);
                                                    node80.AddChild(node44);
                                                    node80.SetHasEvents(node80.HasEvents() | node44.HasEvents());

                                                    // SelectorProbability 219 chooses between Action 258
                                                    // and Noop 260 through DecoratorWeight 220 and
                                                    // DecoratorWeight 259. No weight is passed in this
                                                    // method.
                                                    SelectorProbability_bt_BaseFightingAI_BaseFightingAI_node219 node219 = new SelectorProbability_bt_BaseFightingAI_BaseFightingAI_node219(); //219
                                                    node219.SetClassNameString("SelectorProbability");
                                                    node219.SetId(219);
                                                    node80.AddChild(node219);
                                                        DecoratorWeight_bt_BaseFightingAI_BaseFightingAI_node220 node220 = new DecoratorWeight_bt_BaseFightingAI_BaseFightingAI_node220(); //220
                                                        node220.SetClassNameString("DecoratorWeight");
                                                        node220.SetId(220);
                                                        node219.AddChild(node220);
                                                            Action_bt_BaseFightingAI_BaseFightingAI_node258 node258 = new Action_bt_BaseFightingAI_BaseFightingAI_node258(); //258
                                                            node258.SetClassNameString("Action");
                                                            node258.SetId(258);
                                                            node220.AddChild(node258);
                                                            node220.SetHasEvents(node220.HasEvents() | node258.HasEvents());

                                                        node219.SetHasEvents(node219.HasEvents() | node220.HasEvents());

                                                        DecoratorWeight_bt_BaseFightingAI_BaseFightingAI_node259 node259 = new DecoratorWeight_bt_BaseFightingAI_BaseFightingAI_node259(); //259
                                                        node259.SetClassNameString("DecoratorWeight");
                                                        node259.SetId(259);
                                                        node219.AddChild(node259);
                                                            Noop node260 = new Noop(); //260
                                                            node260.SetClassNameString("Noop");
                                                            node260.SetId(260);
                                                            node259.AddChild(node260);
                                                            node259.SetHasEvents(node259.HasEvents() | node260.HasEvents());

                                                        node219.SetHasEvents(node219.HasEvents() | node259.HasEvents());

                                                    node80.SetHasEvents(node80.HasEvents() | node219.HasEvents());

                                                    // SelectorProbability 261 has the same two-way shape
                                                    // as 219, using Action 265 and Noop 267 through
                                                    // DecoratorWeights 262 and 266.
                                                    SelectorProbability_bt_BaseFightingAI_BaseFightingAI_node261 node261 = new SelectorProbability_bt_BaseFightingAI_BaseFightingAI_node261(); //261
                                                    node261.SetClassNameString("SelectorProbability");
                                                    node261.SetId(261);
                                                    node80.AddChild(node261);
                                                        DecoratorWeight_bt_BaseFightingAI_BaseFightingAI_node262 node262 = new DecoratorWeight_bt_BaseFightingAI_BaseFightingAI_node262(); //262
                                                        node262.SetClassNameString("DecoratorWeight");
                                                        node262.SetId(262);
                                                        node261.AddChild(node262);
                                                            Action_bt_BaseFightingAI_BaseFightingAI_node265 node265 = new Action_bt_BaseFightingAI_BaseFightingAI_node265(); //265
                                                            node265.SetClassNameString("Action");
                                                            node265.SetId(265);
                                                            node262.AddChild(node265);
                                                            node262.SetHasEvents(node262.HasEvents() | node265.HasEvents());

                                                        node261.SetHasEvents(node261.HasEvents() | node262.HasEvents());

                                                        DecoratorWeight_bt_BaseFightingAI_BaseFightingAI_node266 node266 = new DecoratorWeight_bt_BaseFightingAI_BaseFightingAI_node266(); //266
                                                        node266.SetClassNameString("DecoratorWeight");
                                                        node266.SetId(266);
                                                        node261.AddChild(node266);
                                                            Noop node267 = new Noop(); //267
                                                            node267.SetClassNameString("Noop");
                                                            node267.SetId(267);
                                                            node266.AddChild(node267);
                                                            node266.SetHasEvents(node266.HasEvents() | node267.HasEvents());

                                                        node261.SetHasEvents(node261.HasEvents() | node266.HasEvents());

                                                    node80.SetHasEvents(node80.HasEvents() | node261.HasEvents());

                                                node67.SetHasEvents(node67.HasEvents() | node80.HasEvents());

                                            // IfElse 45 takes IfElse 67's flag only after both
                                            // probability selectors under IfElse 80 are complete.
                                            node45.SetHasEvents(node45.HasEvents() | node67.HasEvents());

                                        node173.SetHasEvents(node173.HasEvents() | node45.HasEvents());

                                        // IfElse 384 uses CustomScript 56 as its condition. A true
                                        // result runs IfElse 325; a false result runs Noop 386.
                                        IfElse node384 = new IfElse(); //384
                                        node384.SetClassNameString("IfElse");
                                        node384.SetId(384);
                                        node173.AddChild(node384);
                                            CustomScript_bt_BaseFightingAI_BaseFightingAI_node56 node56 = new CustomScript_bt_BaseFightingAI_BaseFightingAI_node56(); //56
                                            node56.SetClassNameString("CustomScript");
                                            node56.SetId(56);
                                            node384.AddChild(node56);
                                            node384.SetHasEvents(node384.HasEvents() | node56.HasEvents());

                                            // IfElse 325 tests Condition 326. If it holds,
                                            // Sequence 327 runs Assignment 328 and then ladder
                                            // IfElse 329. If not, Noop 70 runs.
                                            IfElse node325 = new IfElse(); //325
                                            node325.SetClassNameString("IfElse");
                                            node325.SetId(325);
                                            node384.AddChild(node325);
                                                Condition_bt_BaseFightingAI_BaseFightingAI_node326 node326 = new Condition_bt_BaseFightingAI_BaseFightingAI_node326(); //326
                                                node326.SetClassNameString("Condition");
                                                node326.SetId(326);
                                                node325.AddChild(node326);
                                                node325.SetHasEvents(node325.HasEvents() | node326.HasEvents());

                                                Sequence node327 = new Sequence(); //327
                                                node327.SetClassNameString("Sequence");
                                                node327.SetId(327);
                                                node325.AddChild(node327);
                                                    Assignment_bt_BaseFightingAI_BaseFightingAI_node328 node328 = new Assignment_bt_BaseFightingAI_BaseFightingAI_node328(); //328
                                                    node328.SetClassNameString("Assignment");
                                                    node328.SetId(328);
                                                    node327.AddChild(node328);
                                                    node327.SetHasEvents(node327.HasEvents() | node328.HasEvents());

                                                    // IfElse 329 is the fourth ladder of this shape. If
                                                    // Condition 330 holds, Action 296 runs. Otherwise,
                                                    // if Condition 333 holds, Action 299 runs. If both
                                                    // fail, Noop 335 runs.
                                                    IfElse node329 = new IfElse(); //329
                                                    node329.SetClassNameString("IfElse");
                                                    node329.SetId(329);
                                                    node327.AddChild(node329);
                                                        Condition_bt_BaseFightingAI_BaseFightingAI_node330 node330 = new Condition_bt_BaseFightingAI_BaseFightingAI_node330(); //330
                                                        node330.SetClassNameString("Condition");
                                                        node330.SetId(330);
                                                        node329.AddChild(node330);
                                                        node329.SetHasEvents(node329.HasEvents() | node330.HasEvents());

                                                        Action_bt_BaseFightingAI_BaseFightingAI_node296 node296 = new Action_bt_BaseFightingAI_BaseFightingAI_node296(); //296
                                                        node296.SetClassNameString("Action");
                                                        node296.SetId(296);
                                                        node329.AddChild(node296);
                                                        node329.SetHasEvents(node329.HasEvents() | node296.HasEvents());

                                                        IfElse node332 = new IfElse(); //332
                                                        node332.SetClassNameString("IfElse");
                                                        node332.SetId(332);
                                                        node329.AddChild(node332);
                                                            Condition_bt_BaseFightingAI_BaseFightingAI_node333 node333 = new Condition_bt_BaseFightingAI_BaseFightingAI_node333(); //333
                                                            node333.SetClassNameString("Condition");
                                                            node333.SetId(333);
                                                            node332.AddChild(node333);
                                                            node332.SetHasEvents(node332.HasEvents() | node333.HasEvents());

                                                            Action_bt_BaseFightingAI_BaseFightingAI_node299 node299 = new Action_bt_BaseFightingAI_BaseFightingAI_node299(); //299
                                                            node299.SetClassNameString("Action");
                                                            node299.SetId(299);
                                                            node332.AddChild(node299);
                                                            node332.SetHasEvents(node332.HasEvents() | node299.HasEvents());

                                                            Noop node335 = new Noop(); //335
                                                            node335.SetClassNameString("Noop");
                                                            node335.SetId(335);
                                                            node332.AddChild(node335);
                                                            node332.SetHasEvents(node332.HasEvents() | node335.HasEvents());

                                                        node329.SetHasEvents(node329.HasEvents() | node332.HasEvents());

                                                    node327.SetHasEvents(node327.HasEvents() | node329.HasEvents());

                                                node325.SetHasEvents(node325.HasEvents() | node327.HasEvents());

                                                Noop node70 = new Noop(); //70
                                                node70.SetClassNameString("Noop");
                                                node70.SetId(70);
                                                node325.AddChild(node70);
                                                node325.SetHasEvents(node325.HasEvents() | node70.HasEvents());

                                            node384.SetHasEvents(node384.HasEvents() | node325.HasEvents());

                                            Noop node386 = new Noop(); //386
                                            node386.SetClassNameString("Noop");
                                            node386.SetId(386);
                                            node384.AddChild(node386);
                                            node384.SetHasEvents(node384.HasEvents() | node386.HasEvents());

                                        node173.SetHasEvents(node173.HasEvents() | node384.HasEvents());

                                    node2.SetHasEvents(node2.HasEvents() | node173.HasEvents());

                                // IfElse 205 takes IfElse 2's flag before its else-branch,
                                // Sequence 440, is added. The OR does not depend on the order of
                                // children.
                                node205.SetHasEvents(node205.HasEvents() | node2.HasEvents());

                                // Sequence 440 is the else-branch of IfElse 205: Action 76, Action
                                // 109, then Assignment 222. It has the same shape as Sequences 442
                                // and 444.
                                Sequence node440 = new Sequence(); //440
                                node440.SetClassNameString("Sequence");
                                node440.SetId(440);
                                node205.AddChild(node440);
                                    Action_bt_BaseFightingAI_BaseFightingAI_node76 node76 = new Action_bt_BaseFightingAI_BaseFightingAI_node76(); //76
                                    node76.SetClassNameString("Action");
                                    node76.SetId(76);
                                    node440.AddChild(node76);
                                    node440.SetHasEvents(node440.HasEvents() | node76.HasEvents());

                                    Action_bt_BaseFightingAI_BaseFightingAI_node109 node109 = new Action_bt_BaseFightingAI_BaseFightingAI_node109(); //109
                                    node109.SetClassNameString("Action");
                                    node109.SetId(109);
                                    node440.AddChild(node109);
                                    node440.SetHasEvents(node440.HasEvents() | node109.HasEvents());

                                    Assignment_bt_BaseFightingAI_BaseFightingAI_node222 node222 = new Assignment_bt_BaseFightingAI_BaseFightingAI_node222(); //222
                                    node222.SetClassNameString("Assignment");
                                    node222.SetId(222);
                                    node440.AddChild(node222);
                                    node440.SetHasEvents(node440.HasEvents() | node222.HasEvents());

                                node205.SetHasEvents(node205.HasEvents() | node440.HasEvents());

                            node177.SetHasEvents(node177.HasEvents() | node205.HasEvents());

                        node24.SetHasEvents(node24.HasEvents() | node177.HasEvents());

                        // Fifth branch, reached only when the four earlier preconditions fail. Its
                        // precondition is Condition 229 and its action is IfElse 230.
                        WithPrecondition node228 = new WithPrecondition(); //228
                        node228.SetClassNameString("WithPrecondition");
                        node228.SetId(228);
                        node24.AddChild(node228);
                            Condition_bt_BaseFightingAI_BaseFightingAI_node229 node229 = new Condition_bt_BaseFightingAI_BaseFightingAI_node229(); //229
                            node229.SetClassNameString("Condition");
                            node229.SetId(229);
                            node228.AddChild(node229);
                            node228.SetHasEvents(node228.HasEvents() | node229.HasEvents());

                            // IfElse 230 tests Condition 254. If it holds, the long Sequence 253
                            // runs. If not, Sequence 255 runs: Noop 257, Action 88, Action 78,
                            // Assignment 256.
                            IfElse node230 = new IfElse(); //230
                            node230.SetClassNameString("IfElse");
                            node230.SetId(230);
                            node228.AddChild(node230);
                                Condition_bt_BaseFightingAI_BaseFightingAI_node254 node254 = new Condition_bt_BaseFightingAI_BaseFightingAI_node254(); //254
                                node254.SetClassNameString("Condition");
                                node254.SetId(254);
                                node230.AddChild(node254);
                                node230.SetHasEvents(node230.HasEvents() | node254.HasEvents());

                                // Sequence 253 starts with four Noops that do no work. The work
                                // begins at Action 435, which is followed by IfElse 235, Action
                                // 252 and finally Wait 19.
                                Sequence node253 = new Sequence(); //253
                                node253.SetClassNameString("Sequence");
                                node253.SetId(253);
                                node230.AddChild(node253);
                                    Noop node231 = new Noop(); //231
                                    node231.SetClassNameString("Noop");
                                    node231.SetId(231);
                                    node253.AddChild(node231);
                                    node253.SetHasEvents(node253.HasEvents() | node231.HasEvents());

                                    Noop node232 = new Noop(); //232
                                    node232.SetClassNameString("Noop");
                                    node232.SetId(232);
                                    node253.AddChild(node232);
                                    node253.SetHasEvents(node253.HasEvents() | node232.HasEvents());

                                    Noop node233 = new Noop(); //233
                                    node233.SetClassNameString("Noop");
                                    node233.SetId(233);
                                    node253.AddChild(node233);
                                    node253.SetHasEvents(node253.HasEvents() | node233.HasEvents());

                                    Noop node234 = new Noop(); //234
                                    node234.SetClassNameString("Noop");
                                    node234.SetId(234);
                                    node253.AddChild(node234);
                                    node253.SetHasEvents(node253.HasEvents() | node234.HasEvents());

                                    // Action 435 is the first real step of Sequence 253. If it
                                    // fails, IfElse 235, Action 252 and Wait 19 are all skipped.
                                    Action_bt_BaseFightingAI_BaseFightingAI_node435 node435 = new Action_bt_BaseFightingAI_BaseFightingAI_node435(); //435
                                    node435.SetClassNameString("Action");
                                    node435.SetId(435);
                                    node253.AddChild(node435);
                                    node253.SetHasEvents(node253.HasEvents() | node435.HasEvents());

                                    // IfElse 235 tests And 242, which needs Condition 237 and
                                    // Condition 349. If it holds, Sequence 236 runs Action 77 and
                                    // then Wait 347. If not, Noop 240 lets Sequence 253 go on
                                    // without waiting.
                                    IfElse node235 = new IfElse(); //235
                                    node235.SetClassNameString("IfElse");
                                    node235.SetId(235);
                                    node253.AddChild(node235);
                                        And node242 = new And(); //242
                                        node242.SetClassNameString("And");
                                        node242.SetId(242);
                                        node235.AddChild(node242);
                                            Condition_bt_BaseFightingAI_BaseFightingAI_node237 node237 = new Condition_bt_BaseFightingAI_BaseFightingAI_node237(); //237
                                            node237.SetClassNameString("Condition");
                                            node237.SetId(237);
                                            node242.AddChild(node237);
                                            node242.SetHasEvents(node242.HasEvents() | node237.HasEvents());

                                            Condition_bt_BaseFightingAI_BaseFightingAI_node349 node349 = new Condition_bt_BaseFightingAI_BaseFightingAI_node349(); //349
                                            node349.SetClassNameString("Condition");
                                            node349.SetId(349);
                                            node242.AddChild(node349);
                                            node242.SetHasEvents(node242.HasEvents() | node349.HasEvents());

                                        node235.SetHasEvents(node235.HasEvents() | node242.HasEvents());

                                        Sequence node236 = new Sequence(); //236
                                        node236.SetClassNameString("Sequence");
                                        node236.SetId(236);
                                        node235.AddChild(node236);
                                            Action_bt_BaseFightingAI_BaseFightingAI_node77 node77 = new Action_bt_BaseFightingAI_BaseFightingAI_node77(); //77
                                            node77.SetClassNameString("Action");
                                            node77.SetId(77);
                                            node236.AddChild(node77);
                                            node236.SetHasEvents(node236.HasEvents() | node77.HasEvents());

                                            Wait_bt_BaseFightingAI_BaseFightingAI_node347 node347 = new Wait_bt_BaseFightingAI_BaseFightingAI_node347(); //347
                                            node347.SetClassNameString("Wait");
                                            node347.SetId(347);
                                            node236.AddChild(node347);
                                            node236.SetHasEvents(node236.HasEvents() | node347.HasEvents());

                                        node235.SetHasEvents(node235.HasEvents() | node236.HasEvents());

                                        Noop node240 = new Noop(); //240
                                        node240.SetClassNameString("Noop");
                                        node240.SetId(240);
                                        node235.AddChild(node240);
                                        node235.SetHasEvents(node235.HasEvents() | node240.HasEvents());

                                    node253.SetHasEvents(node253.HasEvents() | node235.HasEvents());

                                    // Action 252 runs after IfElse 235 succeeds, whether or not
                                    // the Wait 347 path was taken.
                                    Action_bt_BaseFightingAI_BaseFightingAI_node252 node252 = new Action_bt_BaseFightingAI_BaseFightingAI_node252(); //252
                                    node252.SetClassNameString("Action");
                                    node252.SetId(252);
                                    node253.AddChild(node252);
                                    node253.SetHasEvents(node253.HasEvents() | node252.HasEvents());

                                    // Wait 19 closes Sequence 253, so this branch always ends with
                                    // a wait after Action 252 succeeds. Its duration is not passed
                                    // here.
                                    Wait_bt_BaseFightingAI_BaseFightingAI_node19 node19 = new Wait_bt_BaseFightingAI_BaseFightingAI_node19(); //19
                                    node19.SetClassNameString("Wait");
                                    node19.SetId(19);
                                    node253.AddChild(node19);
                                    node253.SetHasEvents(node253.HasEvents() | node19.HasEvents());

                                node230.SetHasEvents(node230.HasEvents() | node253.HasEvents());

                                // Sequence 255 is the else-branch of IfElse 230. A Noop comes
                                // first, then two Actions and an Assignment, and the Assignment
                                // runs only if both Actions succeed.
                                Sequence node255 = new Sequence(); //255
                                node255.SetClassNameString("Sequence");
                                node255.SetId(255);
                                node230.AddChild(node255);
                                    Noop node257 = new Noop(); //257
                                    node257.SetClassNameString("Noop");
                                    node257.SetId(257);
                                    node255.AddChild(node257);
                                    node255.SetHasEvents(node255.HasEvents() | node257.HasEvents());

                                    Action_bt_BaseFightingAI_BaseFightingAI_node88 node88 = new Action_bt_BaseFightingAI_BaseFightingAI_node88(); //88
                                    node88.SetClassNameString("Action");
                                    node88.SetId(88);
                                    node255.AddChild(node88);
                                    node255.SetHasEvents(node255.HasEvents() | node88.HasEvents());

                                    Action_bt_BaseFightingAI_BaseFightingAI_node78 node78 = new Action_bt_BaseFightingAI_BaseFightingAI_node78(); //78
                                    node78.SetClassNameString("Action");
                                    node78.SetId(78);
                                    node255.AddChild(node78);
                                    node255.SetHasEvents(node255.HasEvents() | node78.HasEvents());

                                    Assignment_bt_BaseFightingAI_BaseFightingAI_node256 node256 = new Assignment_bt_BaseFightingAI_BaseFightingAI_node256(); //256
                                    node256.SetClassNameString("Assignment");
                                    node256.SetId(256);
                                    node255.AddChild(node256);
                                    node255.SetHasEvents(node255.HasEvents() | node256.HasEvents());

                                node230.SetHasEvents(node230.HasEvents() | node255.HasEvents());

                            node228.SetHasEvents(node228.HasEvents() | node230.HasEvents());

                        node24.SetHasEvents(node24.HasEvents() | node228.HasEvents());

                        // Sixth branch, reached only when the five earlier preconditions fail. Its
                        // precondition is Condition 465 and its action is IfElse 454.
                        WithPrecondition node464 = new WithPrecondition(); //464
                        node464.SetClassNameString("WithPrecondition");
                        node464.SetId(464);
                        node24.AddChild(node464);
                            Condition_bt_BaseFightingAI_BaseFightingAI_node465 node465 = new Condition_bt_BaseFightingAI_BaseFightingAI_node465(); //465
                            node465.SetClassNameString("Condition");
                            node465.SetId(465);
                            node464.AddChild(node465);
                            node464.SetHasEvents(node464.HasEvents() | node465.HasEvents());

                            // IfElse 454 uses CustomScript 57 as its condition. A true result runs
                            // Sequence 467; a false result runs Noop 466, so this branch then does
                            // nothing.
                            IfElse node454 = new IfElse(); //454
                            node454.SetClassNameString("IfElse");
                            node454.SetId(454);
                            node464.AddChild(node454);
                                CustomScript_bt_BaseFightingAI_BaseFightingAI_node57 node57 = new CustomScript_bt_BaseFightingAI_BaseFightingAI_node57(); //57
                                node57.SetClassNameString("CustomScript");
                                node57.SetId(57);
                                node454.AddChild(node57);
                                node454.SetHasEvents(node454.HasEvents() | node57.HasEvents());

                                // Sequence 467 runs Action 82 and then Wait 472. Only after the
                                // wait do Assignment 471 and the five Actions 473 to 477 run, in
                                // that order.
                                Sequence node467 = new Sequence(); //467
                                node467.SetClassNameString("Sequence");
                                node467.SetId(467);
                                node454.AddChild(node467);
                                    Action_bt_BaseFightingAI_BaseFightingAI_node82 node82 = new Action_bt_BaseFightingAI_BaseFightingAI_node82(); //82
                                    node82.SetClassNameString("Action");
                                    node82.SetId(82);
                                    node467.AddChild(node82);
                                    node467.SetHasEvents(node467.HasEvents() | node82.HasEvents());

                                    Wait_bt_BaseFightingAI_BaseFightingAI_node472 node472 = new Wait_bt_BaseFightingAI_BaseFightingAI_node472(); //472
                                    node472.SetClassNameString("Wait");
                                    node472.SetId(472);
                                    node467.AddChild(node472);
                                    node467.SetHasEvents(node467.HasEvents() | node472.HasEvents());

                                    Assignment_bt_BaseFightingAI_BaseFightingAI_node471 node471 = new Assignment_bt_BaseFightingAI_BaseFightingAI_node471(); //471
                                    node471.SetClassNameString("Assignment");
                                    node471.SetId(471);
                                    node467.AddChild(node471);
                                    node467.SetHasEvents(node467.HasEvents() | node471.HasEvents());

                                    // Actions 473 to 477 follow one another with no wait between
                                    // them. Each runs only after the previous one succeeds, and a
                                    // failure stops the rest.
                                    Action_bt_BaseFightingAI_BaseFightingAI_node473 node473 = new Action_bt_BaseFightingAI_BaseFightingAI_node473(); //473
                                    node473.SetClassNameString("Action");
                                    node473.SetId(473);
                                    node467.AddChild(node473);
                                    node467.SetHasEvents(node467.HasEvents() | node473.HasEvents());

                                    Action_bt_BaseFightingAI_BaseFightingAI_node474 node474 = new Action_bt_BaseFightingAI_BaseFightingAI_node474(); //474
                                    node474.SetClassNameString("Action");
                                    node474.SetId(474);
                                    node467.AddChild(node474);
                                    node467.SetHasEvents(node467.HasEvents() | node474.HasEvents());

                                    Action_bt_BaseFightingAI_BaseFightingAI_node475 node475 = new Action_bt_BaseFightingAI_BaseFightingAI_node475(); //475
                                    node475.SetClassNameString("Action");
                                    node475.SetId(475);
                                    node467.AddChild(node475);
                                    node467.SetHasEvents(node467.HasEvents() | node475.HasEvents());

                                    Action_bt_BaseFightingAI_BaseFightingAI_node476 node476 = new Action_bt_BaseFightingAI_BaseFightingAI_node476(); //476
                                    node476.SetClassNameString("Action");
                                    node476.SetId(476);
                                    node467.AddChild(node476);
                                    node467.SetHasEvents(node467.HasEvents() | node476.HasEvents());

                                    Action_bt_BaseFightingAI_BaseFightingAI_node477 node477 = new Action_bt_BaseFightingAI_BaseFightingAI_node477(); //477
                                    node477.SetClassNameString("Action");
                                    node477.SetId(477);
                                    node467.AddChild(node477);
                                    node467.SetHasEvents(node467.HasEvents() | node477.HasEvents());

                                node454.SetHasEvents(node454.HasEvents() | node467.HasEvents());

                                Noop node466 = new Noop(); //466
                                node466.SetClassNameString("Noop");
                                node466.SetId(466);
                                node454.AddChild(node466);
                                node454.SetHasEvents(node454.HasEvents() | node466.HasEvents());

                            // WithPrecondition 464 takes IfElse 454's flag after Sequence 467 and
                            // Noop 466 have both been folded in.
                            node464.SetHasEvents(node464.HasEvents() | node454.HasEvents());

                        node24.SetHasEvents(node24.HasEvents() | node464.HasEvents());

                        // Seventh and last branch, with the lowest priority. It runs only when
                        // none of the six earlier preconditions holds and Condition 425 does. Its
                        // action is a plain Sequence with no IfElse.
                        WithPrecondition node424 = new WithPrecondition(); //424
                        node424.SetClassNameString("WithPrecondition");
                        node424.SetId(424);
                        node24.AddChild(node424);
                            Condition_bt_BaseFightingAI_BaseFightingAI_node425 node425 = new Condition_bt_BaseFightingAI_BaseFightingAI_node425(); //425
                            node425.SetClassNameString("Condition");
                            node425.SetId(425);
                            node424.AddChild(node425);
                            node424.SetHasEvents(node424.HasEvents() | node425.HasEvents());

                            // Sequence 426 has ten steps. Wait 427 comes first. Actions 429 and 87
                            // come next, then Wait 450, then Actions 431, 432, 84 and 433, then
                            // Wait 439, and Assignment 434 comes last. The three Waits divide the
                            // Actions into timed stages.
                            Sequence node426 = new Sequence(); //426
                            node426.SetClassNameString("Sequence");
                            node426.SetId(426);
                            node424.AddChild(node426);
                                Wait_bt_BaseFightingAI_BaseFightingAI_node427 node427 = new Wait_bt_BaseFightingAI_BaseFightingAI_node427(); //427
                                node427.SetClassNameString("Wait");
                                node427.SetId(427);
                                node426.AddChild(node427);
                                node426.SetHasEvents(node426.HasEvents() | node427.HasEvents());

                                Action_bt_BaseFightingAI_BaseFightingAI_node429 node429 = new Action_bt_BaseFightingAI_BaseFightingAI_node429(); //429
                                node429.SetClassNameString("Action");
                                node429.SetId(429);
                                node426.AddChild(node429);
                                node426.SetHasEvents(node426.HasEvents() | node429.HasEvents());

                                Action_bt_BaseFightingAI_BaseFightingAI_node87 node87 = new Action_bt_BaseFightingAI_BaseFightingAI_node87(); //87
                                node87.SetClassNameString("Action");
                                node87.SetId(87);
                                node426.AddChild(node87);
                                node426.SetHasEvents(node426.HasEvents() | node87.HasEvents());

                                // Wait 450 separates Actions 429 and 87 from the group of four
                                // Actions after it. That group starts only when the wait ends.
                                Wait_bt_BaseFightingAI_BaseFightingAI_node450 node450 = new Wait_bt_BaseFightingAI_BaseFightingAI_node450(); //450
                                node450.SetClassNameString("Wait");
                                node450.SetId(450);
                                node426.AddChild(node450);
                                node426.SetHasEvents(node426.HasEvents() | node450.HasEvents());

                                Action_bt_BaseFightingAI_BaseFightingAI_node431 node431 = new Action_bt_BaseFightingAI_BaseFightingAI_node431(); //431
                                node431.SetClassNameString("Action");
                                node431.SetId(431);
                                node426.AddChild(node431);
                                node426.SetHasEvents(node426.HasEvents() | node431.HasEvents());

                                Action_bt_BaseFightingAI_BaseFightingAI_node432 node432 = new Action_bt_BaseFightingAI_BaseFightingAI_node432(); //432
                                node432.SetClassNameString("Action");
                                node432.SetId(432);
                                node426.AddChild(node432);
                                node426.SetHasEvents(node426.HasEvents() | node432.HasEvents());

                                Action_bt_BaseFightingAI_BaseFightingAI_node84 node84 = new Action_bt_BaseFightingAI_BaseFightingAI_node84(); //84
                                node84.SetClassNameString("Action");
                                node84.SetId(84);
                                node426.AddChild(node84);
                                node426.SetHasEvents(node426.HasEvents() | node84.HasEvents());

                                Action_bt_BaseFightingAI_BaseFightingAI_node433 node433 = new Action_bt_BaseFightingAI_BaseFightingAI_node433(); //433
                                node433.SetClassNameString("Action");
                                node433.SetId(433);
                                node426.AddChild(node433);
                                node426.SetHasEvents(node426.HasEvents() | node433.HasEvents());

                                // Wait 439 comes after the four Actions. Assignment 434 is
                                // therefore applied only after one more wait.
                                Wait_bt_BaseFightingAI_BaseFightingAI_node439 node439 = new Wait_bt_BaseFightingAI_BaseFightingAI_node439(); //439
                                node439.SetClassNameString("Wait");
                                node439.SetId(439);
                                node426.AddChild(node439);
                                node426.SetHasEvents(node426.HasEvents() | node439.HasEvents());

                                // Assignment 434 is the last step of the last branch. It is
                                // reached only if all nine steps before it succeed.
                                Assignment_bt_BaseFightingAI_BaseFightingAI_node434 node434 = new Assignment_bt_BaseFightingAI_BaseFightingAI_node434(); //434
                                node434.SetClassNameString("Assignment");
                                node434.SetId(434);
                                node426.AddChild(node434);
                                node426.SetHasEvents(node426.HasEvents() | node434.HasEvents());

                            node424.SetHasEvents(node424.HasEvents() | node426.HasEvents());

                        // The last per-branch update of SelectorLoop 24. Its flag now reflects all
                        // seven branches.
                        node24.SetHasEvents(node24.HasEvents() | node424.HasEvents());

                    // Sequence 9 takes SelectorLoop 24's flag only now, at the end. That is after
                    // every branch, nested selector and loop below it has folded its own flag in.
                    node9.SetHasEvents(node9.HasEvents() | node24.HasEvents());

                // node0 was already passed true when its four events were attached, so this OR
                // with Sequence 9's flag can only keep it true.
                node0.SetHasEvents(node0.HasEvents() | node9.HasEvents());

            // The root Sequence takes DecoratorLoop 0's flag last, after its other two children.
            // The value that started as true from the events reaches node12 here.
            node12.SetHasEvents(node12.HasEvents() | node0.HasEvents());

            // The tree's own flag is the final step of the bubbling. It takes node12's flag, which
            // carries the value set by the events on DecoratorLoop 0 and by any child that
            // reported events.
            bt.SetHasEvents(bt.HasEvents() | node12.HasEvents());
            // The method returns true unconditionally once every node is linked. The result says
            // nothing about what the nodes will do at run time.
            return true;
        }
    }
}
