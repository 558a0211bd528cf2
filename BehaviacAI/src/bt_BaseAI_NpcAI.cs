/*
 * Builds the BaseAI/NpcAI behavior tree in code by filling a caller-supplied BehaviorTree with
 * nested composite, decorator, condition and action nodes, and returns true on every path. Each
 * node is created, tagged with a type name and a numeric id, and linked under its parent with
 * AddChild or Attach. Its HasEvents flag is OR-ed into the parent only after the node's own
 * subtree is complete, so the flag updates run from leaves up to bt. The tree runs a short
 * Sequence and then a DecoratorLoop that carries five event attachments. The loop wraps a
 * SelectorLoop of two prioritised branches, each opening into further SelectorLoop, IfElse and
 * SelectorProbability levels. The generated subclasses named after node ids hold the conditions,
 * assignments, actions, waits, loop settings and weights, while this code fixes only their shape,
 * order and ids.
 */
using System;
using behaviac;

namespace behaviac
{
    /// <summary>
    /// Holds no fields, so nothing is shared between calls. Every node is a local created inside
    /// build_behavior_tree, which means each call makes a fresh set of node objects for the
    /// BehaviorTree it is given.
    /// </summary>
    public static class bt_BaseAI_NpcAI
    {
        /// <summary>
        /// Fills bt in place and returns true on every path. bt is not checked, so a null argument
        /// throws at its first member call. Nodes are built depth first: a parent is created and
        /// linked before its children, but its HasEvents flag is settled only after its last
        /// child's subtree. For that reason, a node's final flag update often appears hundreds of
        /// lines below the AddChild that links it.
        /// </summary>
        public static bool build_behavior_tree(BehaviorTree bt)
        {
            // The tree object is tagged like an ordinary node. The id -1 set on the next line
            // keeps it apart from the nodes inside, whose ids are all zero or above.
            bt.SetClassNameString("BehaviorTree");
            bt.SetId((int)-1);
            // The slash-separated name is the tree's path-style key and matches this class's name
            // with the slash turned into an underscore.
            bt.SetName("BaseAI/NpcAI");
            // False makes this a behavior tree that is driven through its composite nodes, not a
            // finite state machine driven by state transitions.
            bt.IsFSM = (bool)false;
            /// Root
            Sequence node0 = new Sequence();
            // node0 is the root. As a Sequence it runs node1 first and reaches the loop in node3
            // only if node1 succeeds. If node1 fails, the whole tree fails for that run without
            // entering the loop.
            node0.SetClassNameString("Sequence");
            // Ids do not follow creation order: node41 is made right after node2, and node3 right
            // after node1. The numbers therefore say nothing about where a node sits. Position and
            // run order come only from the order of the AddChild calls.
            node0.SetId((int)0);
            bt.AddChild(node0);
            /// Method
            Sequence node1 = new Sequence();
            node1.SetClassNameString("Sequence");
            node1.SetId((int)1);
            // node1 is added to node0 before node3 is, which makes node1 the step that runs first.
            node0.AddChild(node1);
            /// Action
            Noop node2 = new Noop();
            // node2 is a Noop, which succeeds at once. The Sequence node1 therefore passes
            // straight through it, and node1's outcome depends on the assignment node41.
            node2.SetClassNameString("Noop");
            node2.SetId((int)2);
            node1.AddChild(node2);
            // This is the pattern used throughout: a parent's flag becomes true as soon as any
            // child's flag is true and stays true. With a false child the OR leaves the parent's
            // flag as it was.
            node1.SetHasEvents(node1.HasEvents() | node2.HasEvents());
            /// Method
            Assignment_bt_BaseAI_NpcAI_node41 node41 = new Assignment_bt_BaseAI_NpcAI_node41();
            node41.SetClassNameString("Assignment");
            node41.SetId((int)41);
            // node41 is added after node2, so it runs second. node1's flag is updated from it on
            // the next line, before node0 reads node1's flag.
            node1.AddChild(node41);
            node1.SetHasEvents(node1.HasEvents() | node41.HasEvents());
            // node0 takes node1's finished flag now. node3 is OR-ed into node0 only in the closing
            // lines, after node3's whole subtree has been built.
            node0.SetHasEvents(node0.HasEvents() | node1.HasEvents());
            /// DecoratorLoop
            DecoratorLoop_bt_BaseAI_NpcAI_node3 node3 = new DecoratorLoop_bt_BaseAI_NpcAI_node3();
            // node3 repeats its single child node5, with the repeat settings held in its generated
            // subclass. node3 is the only node here that receives event attachments, and it gets
            // all five of them before it is linked to node0.
            node3.SetClassNameString("DecoratorLoop");
            node3.SetId((int)3);
            /// Event
            Event_bt_BaseAI_NpcAI_attach42 node42 = new Event_bt_BaseAI_NpcAI_attach42();
            node42.SetClassNameString("Event");
            node42.SetId(42);
            // The three false arguments attach node42 as a plain event, not as a precondition, an
            // effector or a transition. Which event it reacts to, and what it does then, is
            // defined in its generated subclass.
            node3.Attach(node42, false, false, false);
            // C# binds != more tightly than |, so this reads HasEvents() | (node42 != null).
            // node42 was constructed a few lines above and cannot be null here, so node3's flag
            // becomes true at this point. That true value is what later flows up through node0
            // into bt.
            node3.SetHasEvents(node3.HasEvents() | node42 != null);
            /// Event
            Event_bt_BaseAI_NpcAI_attach311 node311 = new Event_bt_BaseAI_NpcAI_attach311();
            node311.SetClassNameString("Event");
            node311.SetId(311);
            // Attached in the same plain-event form as node42. The other four attachments repeat
            // that pattern, differing only in their generated subclass and id.
            node3.Attach(node311, false, false, false);
            // node3's flag is already true after node42, so this OR and the three that follow
            // cannot change it.
            node3.SetHasEvents(node3.HasEvents() | node311 != null);
            /// Event
            Event_bt_BaseAI_NpcAI_attach315 node315 = new Event_bt_BaseAI_NpcAI_attach315();
            node315.SetClassNameString("Event");
            node315.SetId(315);
            node3.Attach(node315, false, false, false);
            node3.SetHasEvents(node3.HasEvents() | node315 != null);
            /// Event
            Event_bt_BaseAI_NpcAI_attach316 node316 = new Event_bt_BaseAI_NpcAI_attach316();
            node316.SetClassNameString("Event");
            node316.SetId(316);
            node3.Attach(node316, false, false, false);
            node3.SetHasEvents(node3.HasEvents() | node316 != null);
            /// Event
            Event_bt_BaseAI_NpcAI_attach317 node317 = new Event_bt_BaseAI_NpcAI_attach317();
            node317.SetClassNameString("Event");
            node317.SetId(317);
            // node317 is the fifth and last attachment. No other node in the tree receives an
            // Attach call.
            node3.Attach(node317, false, false, false);
            node3.SetHasEvents(node3.HasEvents() | node317 != null);
            // node3 becomes node0's second child only once its attachments are in place. Its flag
            // is not passed to node0 until the end, after node5's subtree has been merged into
            // node3.
            node0.AddChild(node3);
            /// SelectorLoop
            SelectorLoop node5 = new SelectorLoop();
            // node5 is the top-level SelectorLoop. It checks node6's precondition node7 before
            // node4's precondition node32. node6's branch therefore runs whenever node7 succeeds,
            // node4's runs only when node7 fails and node32 succeeds, and with both failing node5
            // fails.
            node5.SetClassNameString("SelectorLoop");
            node5.SetId((int)5);
            // node5 is node3's only child, since a decorator takes one child. Every node built
            // after this line hangs somewhere below node5.
            node3.AddChild(node5);
            /// WithPrecondition
            WithPrecondition node6 = new WithPrecondition();
            // A WithPrecondition takes two children in order: the first AddChild gives the
            // precondition (node7) and the second gives the action (node26). That order is what
            // the enclosing SelectorLoop reads.
            node6.SetClassNameString("WithPrecondition");
            node6.SetId((int)6);
            // node6 is added to node5 before node4 is added much further down. That order is what
            // gives node6 the higher priority.
            node5.AddChild(node6);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node7 node7 = new Condition_bt_BaseAI_NpcAI_node7();
            node7.SetClassNameString("Condition");
            node7.SetId((int)7);
            node6.AddChild(node7);
            // At this point node6's flag reflects only node7. node26's contribution is added near
            // the end, once node26's whole subtree is finished.
            node6.SetHasEvents(node6.HasEvents() | node7.HasEvents());
            /// SelectorLoop
            SelectorLoop node26 = new SelectorLoop();
            // node26 is the second selector level. It chooses among node8, node34, node28 and
            // node21 through their preconditions node20, node35, node29 and node30, checked in
            // that order. Each SelectorLoop re-checks from its first option, so an earlier option
            // whose precondition becomes true takes over from a later one that is running.
            node26.SetClassNameString("SelectorLoop");
            node26.SetId((int)26);
            // As the second child, node26 becomes node6's action and runs only while node7 is the
            // winning precondition in node5.
            node6.AddChild(node26);
            /// WithPrecondition
            WithPrecondition node8 = new WithPrecondition();
            node8.SetClassNameString("WithPrecondition");
            node8.SetId((int)8);
            node26.AddChild(node8);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node20 node20 = new Condition_bt_BaseAI_NpcAI_node20();
            node20.SetClassNameString("Condition");
            node20.SetId((int)20);
            // node20 is node8's precondition. node8 is node26's first option, so when node20
            // succeeds, node34, node28 and node21 are not run.
            node8.AddChild(node20);
            node8.SetHasEvents(node8.HasEvents() | node20.HasEvents());
            /// SelectorLoop
            SelectorLoop node9 = new SelectorLoop();
            // node9 is the third selector level, under node8. It chooses among node105, node174,
            // node177 and node228, whose preconditions are node106, node175, node178 and node229.
            node9.SetClassNameString("SelectorLoop");
            node9.SetId((int)9);
            node8.AddChild(node9);
            /// WithPrecondition
            WithPrecondition node105 = new WithPrecondition();
            node105.SetClassNameString("WithPrecondition");
            node105.SetId((int)105);
            node9.AddChild(node105);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node106 node106 = new Condition_bt_BaseAI_NpcAI_node106();
            node106.SetClassNameString("Condition");
            node106.SetId((int)106);
            // node106 gates node105, the first and highest-priority option of node9.
            node105.AddChild(node106);
            node105.SetHasEvents(node105.HasEvents() | node106.HasEvents());
            /// IfElse
            IfElse node75 = new IfElse();
            // node75 is an IfElse: its first child (the CustomScript node107) is the condition,
            // its second (node81) runs on success and its third (the Noop node83) runs on failure.
            // Because the else branch is a Noop, a failing condition still lets node75 and so
            // node105 succeed without doing work.
            node75.SetClassNameString("IfElse");
            node75.SetId((int)75);
            node105.AddChild(node75);
            /// CustomScript
            CustomScript_bt_BaseAI_NpcAI_node107 node107 = new CustomScript_bt_BaseAI_NpcAI_node107();
            node107.SetClassNameString("CustomScript");
            node107.SetId((int)107);
            // node107's result alone decides which of node75's two branches runs; it is not part
            // of either branch.
            node75.AddChild(node107);
            node75.SetHasEvents(node75.HasEvents() | node107.HasEvents());
            /// IfElse
            IfElse node81 = new IfElse();
            node81.SetClassNameString("IfElse");
            node81.SetId((int)81);
            // Added second, node81 becomes node75's then-branch and runs only after node107
            // succeeds.
            node75.AddChild(node81);
            /// And
            And node452 = new And();
            // node452 is node81's condition. This And succeeds only when both node85 and node448
            // succeed; success selects node121 and failure selects node442.
            node452.SetClassNameString("And");
            node452.SetId((int)452);
            node81.AddChild(node452);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node85 node85 = new Condition_bt_BaseAI_NpcAI_node85();
            node85.SetClassNameString("Condition");
            node85.SetId((int)85);
            node452.AddChild(node85);
            // An And checks its children in order and stops at the first failure. node448 is
            // therefore evaluated only when node85 succeeds.
            node452.SetHasEvents(node452.HasEvents() | node85.HasEvents());
            /// Condition
            Condition_bt_BaseAI_NpcAI_node448 node448 = new Condition_bt_BaseAI_NpcAI_node448();
            node448.SetClassNameString("Condition");
            node448.SetId((int)448);
            node452.AddChild(node448);
            node452.SetHasEvents(node452.HasEvents() | node448.HasEvents());
            // node81's flag takes the And's flag now. node121's and node442's flags are merged
            // later, after each of their subtrees is built.
            node81.SetHasEvents(node81.HasEvents() | node452.HasEvents());
            /// Sequence
            Sequence node121 = new Sequence();
            // node121 runs two IfElse nodes in turn, node130 and then node247. Being a Sequence,
            // it reaches node247 only if the branch node130 picked succeeds.
            node121.SetClassNameString("Sequence");
            node121.SetId((int)121);
            node81.AddChild(node121);
            /// IfElse
            IfElse node130 = new IfElse();
            node130.SetClassNameString("IfElse");
            node130.SetId((int)130);
            // node130 is node121's first step, and its full subtree is built before node247 is
            // even created.
            node121.AddChild(node130);
            /// And
            And node131 = new And();
            // All three of node132, node133 and node193 must succeed for node130 to take node396;
            // if any one fails, node130 takes node114 instead. For example, node132 and node133
            // succeeding with node193 failing selects node114.
            node131.SetClassNameString("And");
            node131.SetId((int)131);
            node130.AddChild(node131);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node132 node132 = new Condition_bt_BaseAI_NpcAI_node132();
            node132.SetClassNameString("Condition");
            node132.SetId((int)132);
            node131.AddChild(node132);
            node131.SetHasEvents(node131.HasEvents() | node132.HasEvents());
            /// Condition
            Condition_bt_BaseAI_NpcAI_node133 node133 = new Condition_bt_BaseAI_NpcAI_node133();
            node133.SetClassNameString("Condition");
            node133.SetId((int)133);
            node131.AddChild(node133);
            node131.SetHasEvents(node131.HasEvents() | node133.HasEvents());
            /// Condition
            Condition_bt_BaseAI_NpcAI_node193 node193 = new Condition_bt_BaseAI_NpcAI_node193();
            node193.SetClassNameString("Condition");
            node193.SetId((int)193);
            node131.AddChild(node193);
            node131.SetHasEvents(node131.HasEvents() | node193.HasEvents());
            // node130's flag is updated from its condition first. Its two branches are OR-ed in
            // later, as each one is finished.
            node130.SetHasEvents(node130.HasEvents() | node131.HasEvents());
            /// Sequence
            Sequence node396 = new Sequence();
            // node396 is node130's then-branch: a CustomScript step, the assignment node414, and
            // then the choice node134.
            node396.SetClassNameString("Sequence");
            node396.SetId((int)396);
            node130.AddChild(node396);
            /// CustomScript
            CustomScript_bt_BaseAI_NpcAI_node110 node110 = new CustomScript_bt_BaseAI_NpcAI_node110();
            // node110 is an ordinary Sequence step here, not a condition. If it fails, node396
            // stops, and node414 and node134 are skipped.
            node110.SetClassNameString("CustomScript");
            node110.SetId((int)110);
            node396.AddChild(node110);
            node396.SetHasEvents(node396.HasEvents() | node110.HasEvents());
            /// Method
            Assignment_bt_BaseAI_NpcAI_node414 node414 = new Assignment_bt_BaseAI_NpcAI_node414();
            node414.SetClassNameString("Assignment");
            node414.SetId((int)414);
            // node414 runs after node110 and before node134, so whatever it assigns is done before
            // node135 is evaluated.
            node396.AddChild(node414);
            node396.SetHasEvents(node396.HasEvents() | node414.HasEvents());
            /// IfElse
            IfElse node134 = new IfElse();
            node134.SetClassNameString("IfElse");
            node134.SetId((int)134);
            node396.AddChild(node134);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node135 node135 = new Condition_bt_BaseAI_NpcAI_node135();
            // node134 picks between two actions: node136 when node135 succeeds and node137 when it
            // fails. Unlike the IfElse nodes with a Noop else, both outcomes here run an action.
            node135.SetClassNameString("Condition");
            node135.SetId((int)135);
            node134.AddChild(node135);
            node134.SetHasEvents(node134.HasEvents() | node135.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node136 node136 = new Action_bt_BaseAI_NpcAI_node136();
            node136.SetClassNameString("Action");
            node136.SetId((int)136);
            node134.AddChild(node136);
            node134.SetHasEvents(node134.HasEvents() | node136.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node137 node137 = new Action_bt_BaseAI_NpcAI_node137();
            node137.SetClassNameString("Action");
            node137.SetId((int)137);
            node134.AddChild(node137);
            node134.SetHasEvents(node134.HasEvents() | node137.HasEvents());
            // node134's flag is complete once node137 is merged. node396 and then node130 take it
            // in that order, each child before its parent.
            node396.SetHasEvents(node396.HasEvents() | node134.HasEvents());
            node130.SetHasEvents(node130.HasEvents() | node396.HasEvents());
            /// Sequence
            Sequence node114 = new Sequence();
            // node114 is node130's else-branch. It runs node243 and then node165.
            node114.SetClassNameString("Sequence");
            node114.SetId((int)114);
            node130.AddChild(node114);
            /// IfElse
            IfElse node243 = new IfElse();
            node243.SetClassNameString("IfElse");
            node243.SetId((int)243);
            node114.AddChild(node243);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node244 node244 = new Condition_bt_BaseAI_NpcAI_node244();
            // If node244 succeeds, node446 runs the action node245 and then the assignment
            // node447. Otherwise the Noop node246 succeeds, so node114 continues to node165 either
            // way unless node446 fails.
            node244.SetClassNameString("Condition");
            node244.SetId((int)244);
            node243.AddChild(node244);
            node243.SetHasEvents(node243.HasEvents() | node244.HasEvents());
            /// Sequence
            Sequence node446 = new Sequence();
            node446.SetClassNameString("Sequence");
            node446.SetId((int)446);
            node243.AddChild(node446);
            /// Action
            Action_bt_BaseAI_NpcAI_node245 node245 = new Action_bt_BaseAI_NpcAI_node245();
            node245.SetClassNameString("Action");
            node245.SetId((int)245);
            node446.AddChild(node245);
            node446.SetHasEvents(node446.HasEvents() | node245.HasEvents());
            /// Method
            Assignment_bt_BaseAI_NpcAI_node447 node447 = new Assignment_bt_BaseAI_NpcAI_node447();
            node447.SetClassNameString("Assignment");
            node447.SetId((int)447);
            node446.AddChild(node447);
            node446.SetHasEvents(node446.HasEvents() | node447.HasEvents());
            // node243's flag is updated from node446 before the else-branch node246 is even
            // created, following the one-child-at-a-time order.
            node243.SetHasEvents(node243.HasEvents() | node446.HasEvents());
            /// Action
            Noop node246 = new Noop();
            node246.SetClassNameString("Noop");
            node246.SetId((int)246);
            node243.AddChild(node246);
            node243.SetHasEvents(node243.HasEvents() | node246.HasEvents());
            node114.SetHasEvents(node114.HasEvents() | node243.HasEvents());
            /// IfElse
            IfElse node165 = new IfElse();
            // node165 is node114's second step, so it runs only after node243 has reported
            // success.
            node165.SetClassNameString("IfElse");
            node165.SetId((int)165);
            node114.AddChild(node165);
            /// CustomScript
            CustomScript_bt_BaseAI_NpcAI_node116 node116 = new CustomScript_bt_BaseAI_NpcAI_node116();
            // node165 tests the CustomScript node116. Success runs the single action node171, and
            // failure falls through to node138, which picks one of two weighted random selectors.
            node116.SetClassNameString("CustomScript");
            node116.SetId((int)116);
            node165.AddChild(node116);
            node165.SetHasEvents(node165.HasEvents() | node116.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node171 node171 = new Action_bt_BaseAI_NpcAI_node171();
            node171.SetClassNameString("Action");
            node171.SetId((int)171);
            node165.AddChild(node171);
            node165.SetHasEvents(node165.HasEvents() | node171.HasEvents());
            /// IfElse
            IfElse node138 = new IfElse();
            // node138 is node165's else-branch. Its shape is repeated under node80 further down: a
            // CustomScript condition whose outcome chooses between two SelectorProbability nodes.
            node138.SetClassNameString("IfElse");
            node138.SetId((int)138);
            node165.AddChild(node138);
            /// CustomScript
            CustomScript_bt_BaseAI_NpcAI_node27 node27 = new CustomScript_bt_BaseAI_NpcAI_node27();
            // If node27 succeeds, the random choice node146 runs; if it fails, node225 runs. Each
            // of those selectors has three DecoratorWeight children, and each of those children
            // wraps one option.
            node27.SetClassNameString("CustomScript");
            node27.SetId((int)27);
            node138.AddChild(node27);
            node138.SetHasEvents(node138.HasEvents() | node27.HasEvents());
            /// SelectorProbability
            SelectorProbability_bt_BaseAI_NpcAI_node146 node146 = new SelectorProbability_bt_BaseAI_NpcAI_node146();
            // A SelectorProbability draws one child at random, with a chance proportional to that
            // child's DecoratorWeight weight; the weights are set in the generated subclasses. For
            // example, if node147, node152 and node151 had weights 1, 2 and 1, node152 would be
            // drawn about half the time and each of the others about a quarter.
            node146.SetClassNameString("SelectorProbability");
            node146.SetId((int)146);
            node138.AddChild(node146);
            /// DecoratorWeight
            DecoratorWeight_bt_BaseAI_NpcAI_node147 node147 = new DecoratorWeight_bt_BaseAI_NpcAI_node147();
            // Each DecoratorWeight holds exactly one child. node147's child is the action node150,
            // so drawing node147 means running node150.
            node147.SetClassNameString("DecoratorWeight");
            node147.SetId((int)147);
            node146.AddChild(node147);
            /// Action
            Action_bt_BaseAI_NpcAI_node150 node150 = new Action_bt_BaseAI_NpcAI_node150();
            node150.SetClassNameString("Action");
            node150.SetId((int)150);
            node147.AddChild(node150);
            node147.SetHasEvents(node147.HasEvents() | node150.HasEvents());
            // node146's flag is updated after each weighted option is finished, here node147, then
            // node152 and node151 below.
            node146.SetHasEvents(node146.HasEvents() | node147.HasEvents());
            /// DecoratorWeight
            DecoratorWeight_bt_BaseAI_NpcAI_node152 node152 = new DecoratorWeight_bt_BaseAI_NpcAI_node152();
            // node152 is node146's second option. Its single child is the IfElse node195.
            node152.SetClassNameString("DecoratorWeight");
            node152.SetId((int)152);
            node146.AddChild(node152);
            /// IfElse
            IfElse node195 = new IfElse();
            // Under node152, the Or node197 decides between node117 (the action node199 followed
            // by a frame wait) and the Noop node209.
            node195.SetClassNameString("IfElse");
            node195.SetId((int)195);
            node152.AddChild(node195);
            /// Or
            Or node197 = new Or();
            // node197 succeeds as soon as either node113 or node198 succeeds, and fails only when
            // both fail. For example, node113 failing with node198 succeeding still selects
            // node117.
            node197.SetClassNameString("Or");
            node197.SetId((int)197);
            node195.AddChild(node197);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node113 node113 = new Condition_bt_BaseAI_NpcAI_node113();
            node113.SetClassNameString("Condition");
            node113.SetId((int)113);
            node197.AddChild(node113);
            node197.SetHasEvents(node197.HasEvents() | node113.HasEvents());
            /// Condition
            Condition_bt_BaseAI_NpcAI_node198 node198 = new Condition_bt_BaseAI_NpcAI_node198();
            node198.SetClassNameString("Condition");
            node198.SetId((int)198);
            node197.AddChild(node198);
            node197.SetHasEvents(node197.HasEvents() | node198.HasEvents());
            node195.SetHasEvents(node195.HasEvents() | node197.HasEvents());
            /// Sequence
            Sequence node117 = new Sequence();
            node117.SetClassNameString("Sequence");
            node117.SetId((int)117);
            node195.AddChild(node117);
            /// Action
            Action_bt_BaseAI_NpcAI_node199 node199 = new Action_bt_BaseAI_NpcAI_node199();
            node199.SetClassNameString("Action");
            node199.SetId((int)199);
            node117.AddChild(node199);
            node117.SetHasEvents(node117.HasEvents() | node199.HasEvents());
            /// WaitFrames
            WaitFrames_bt_BaseAI_NpcAI_node204 node204 = new WaitFrames_bt_BaseAI_NpcAI_node204();
            // node204 follows node199 in node117 and holds the Sequence running for a frame count
            // set in its generated class. node195 and node152 do not report a result until that
            // wait ends.
            node204.SetClassNameString("WaitFrames");
            node204.SetId((int)204);
            node117.AddChild(node204);
            node117.SetHasEvents(node117.HasEvents() | node204.HasEvents());
            node195.SetHasEvents(node195.HasEvents() | node117.HasEvents());
            /// Action
            Noop node209 = new Noop();
            node209.SetClassNameString("Noop");
            node209.SetId((int)209);
            node195.AddChild(node209);
            node195.SetHasEvents(node195.HasEvents() | node209.HasEvents());
            // node152's flag is final only after all three of node195's children have been merged.
            // node146 then reads it, before node151 is created.
            node152.SetHasEvents(node152.HasEvents() | node195.HasEvents());
            node146.SetHasEvents(node146.HasEvents() | node152.HasEvents());
            /// DecoratorWeight
            DecoratorWeight_bt_BaseAI_NpcAI_node151 node151 = new DecoratorWeight_bt_BaseAI_NpcAI_node151();
            // node151 is node146's third option: node221 gates the action node223, and otherwise
            // the Noop node224 succeeds.
            node151.SetClassNameString("DecoratorWeight");
            node151.SetId((int)151);
            node146.AddChild(node151);
            /// IfElse
            IfElse node218 = new IfElse();
            node218.SetClassNameString("IfElse");
            node218.SetId((int)218);
            node151.AddChild(node218);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node221 node221 = new Condition_bt_BaseAI_NpcAI_node221();
            node221.SetClassNameString("Condition");
            node221.SetId((int)221);
            node218.AddChild(node221);
            node218.SetHasEvents(node218.HasEvents() | node221.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node223 node223 = new Action_bt_BaseAI_NpcAI_node223();
            node223.SetClassNameString("Action");
            node223.SetId((int)223);
            node218.AddChild(node223);
            node218.SetHasEvents(node218.HasEvents() | node223.HasEvents());
            /// Action
            Noop node224 = new Noop();
            node224.SetClassNameString("Noop");
            node224.SetId((int)224);
            node218.AddChild(node224);
            node218.SetHasEvents(node218.HasEvents() | node224.HasEvents());
            // node146's flag is complete only after node151 is merged. node138 reads it before its
            // else-branch node225 is built.
            node151.SetHasEvents(node151.HasEvents() | node218.HasEvents());
            node146.SetHasEvents(node146.HasEvents() | node151.HasEvents());
            node138.SetHasEvents(node138.HasEvents() | node146.HasEvents());
            /// SelectorProbability
            SelectorProbability_bt_BaseAI_NpcAI_node225 node225 = new SelectorProbability_bt_BaseAI_NpcAI_node225();
            // node225 mirrors node146 in shape. It has a plain action option (node108 around
            // node111), an Or-gated action followed by a frame wait (node226), and a
            // condition-gated action with a Noop else (node112).
            node225.SetClassNameString("SelectorProbability");
            node225.SetId((int)225);
            node138.AddChild(node225);
            /// DecoratorWeight
            DecoratorWeight_bt_BaseAI_NpcAI_node108 node108 = new DecoratorWeight_bt_BaseAI_NpcAI_node108();
            node108.SetClassNameString("DecoratorWeight");
            node108.SetId((int)108);
            node225.AddChild(node108);
            /// Action
            Action_bt_BaseAI_NpcAI_node111 node111 = new Action_bt_BaseAI_NpcAI_node111();
            node111.SetClassNameString("Action");
            node111.SetId((int)111);
            node108.AddChild(node111);
            node108.SetHasEvents(node108.HasEvents() | node111.HasEvents());
            node225.SetHasEvents(node225.HasEvents() | node108.HasEvents());
            /// DecoratorWeight
            DecoratorWeight_bt_BaseAI_NpcAI_node226 node226 = new DecoratorWeight_bt_BaseAI_NpcAI_node226();
            node226.SetClassNameString("DecoratorWeight");
            node226.SetId((int)226);
            node225.AddChild(node226);
            /// IfElse
            IfElse node227 = new IfElse();
            node227.SetClassNameString("IfElse");
            node227.SetId((int)227);
            node226.AddChild(node227);
            /// Or
            Or node238 = new Or();
            // Either node239 or node248 succeeding sends node227 to node249. Only when both fail
            // does the Noop node263 run.
            node238.SetClassNameString("Or");
            node238.SetId((int)238);
            node227.AddChild(node238);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node239 node239 = new Condition_bt_BaseAI_NpcAI_node239();
            node239.SetClassNameString("Condition");
            node239.SetId((int)239);
            node238.AddChild(node239);
            node238.SetHasEvents(node238.HasEvents() | node239.HasEvents());
            /// Condition
            Condition_bt_BaseAI_NpcAI_node248 node248 = new Condition_bt_BaseAI_NpcAI_node248();
            node248.SetClassNameString("Condition");
            node248.SetId((int)248);
            node238.AddChild(node248);
            node238.SetHasEvents(node238.HasEvents() | node248.HasEvents());
            node227.SetHasEvents(node227.HasEvents() | node238.HasEvents());
            /// Sequence
            Sequence node249 = new Sequence();
            node249.SetClassNameString("Sequence");
            node249.SetId((int)249);
            node227.AddChild(node249);
            /// Action
            Action_bt_BaseAI_NpcAI_node250 node250 = new Action_bt_BaseAI_NpcAI_node250();
            node250.SetClassNameString("Action");
            node250.SetId((int)250);
            node249.AddChild(node250);
            node249.SetHasEvents(node249.HasEvents() | node250.HasEvents());
            /// WaitFrames
            WaitFrames_bt_BaseAI_NpcAI_node251 node251 = new WaitFrames_bt_BaseAI_NpcAI_node251();
            // node251 plays the same role as node204 does under node146: it keeps node249 running
            // for a frame count taken from its generated class.
            node251.SetClassNameString("WaitFrames");
            node251.SetId((int)251);
            node249.AddChild(node251);
            node249.SetHasEvents(node249.HasEvents() | node251.HasEvents());
            node227.SetHasEvents(node227.HasEvents() | node249.HasEvents());
            /// Action
            Noop node263 = new Noop();
            node263.SetClassNameString("Noop");
            node263.SetId((int)263);
            node227.AddChild(node263);
            node227.SetHasEvents(node227.HasEvents() | node263.HasEvents());
            node226.SetHasEvents(node226.HasEvents() | node227.HasEvents());
            node225.SetHasEvents(node225.HasEvents() | node226.HasEvents());
            /// DecoratorWeight
            DecoratorWeight_bt_BaseAI_NpcAI_node112 node112 = new DecoratorWeight_bt_BaseAI_NpcAI_node112();
            // node112 is node225's third option: node268 decides between the action node269 and
            // the Noop node270.
            node112.SetClassNameString("DecoratorWeight");
            node112.SetId((int)112);
            node225.AddChild(node112);
            /// IfElse
            IfElse node264 = new IfElse();
            node264.SetClassNameString("IfElse");
            node264.SetId((int)264);
            node112.AddChild(node264);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node268 node268 = new Condition_bt_BaseAI_NpcAI_node268();
            node268.SetClassNameString("Condition");
            node268.SetId((int)268);
            node264.AddChild(node268);
            node264.SetHasEvents(node264.HasEvents() | node268.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node269 node269 = new Action_bt_BaseAI_NpcAI_node269();
            node269.SetClassNameString("Action");
            node269.SetId((int)269);
            node264.AddChild(node269);
            node264.SetHasEvents(node264.HasEvents() | node269.HasEvents());
            /// Action
            Noop node270 = new Noop();
            node270.SetClassNameString("Noop");
            node270.SetId((int)270);
            node264.AddChild(node270);
            node264.SetHasEvents(node264.HasEvents() | node270.HasEvents());
            node112.SetHasEvents(node112.HasEvents() | node264.HasEvents());
            node225.SetHasEvents(node225.HasEvents() | node112.HasEvents());
            // node138's flag is final now that both random selectors are merged. node165, node114,
            // node130 and node121 then take it in child-to-parent order, each read only after its
            // child's flag has been updated.
            node138.SetHasEvents(node138.HasEvents() | node225.HasEvents());
            node165.SetHasEvents(node165.HasEvents() | node138.HasEvents());
            node114.SetHasEvents(node114.HasEvents() | node165.HasEvents());
            node130.SetHasEvents(node130.HasEvents() | node114.HasEvents());
            node121.SetHasEvents(node121.HasEvents() | node130.HasEvents());
            /// IfElse
            IfElse node247 = new IfElse();
            // node247 is node121's second and last step, reached only after node130's branch
            // succeeds. The CustomScript node10 chooses between the three assignments in node310
            // and the SelectorLoop node118.
            node247.SetClassNameString("IfElse");
            node247.SetId((int)247);
            // Because node247 is added to node121 only after node130's whole subtree is built, it
            // takes the second position.
            node121.AddChild(node247);
            /// CustomScript
            CustomScript_bt_BaseAI_NpcAI_node10 node10 = new CustomScript_bt_BaseAI_NpcAI_node10();
            node10.SetClassNameString("CustomScript");
            node10.SetId((int)10);
            node247.AddChild(node10);
            node247.SetHasEvents(node247.HasEvents() | node10.HasEvents());
            /// Sequence
            Sequence node310 = new Sequence();
            node310.SetClassNameString("Sequence");
            node310.SetId((int)310);
            node247.AddChild(node310);
            /// Method
            Assignment_bt_BaseAI_NpcAI_node353 node353 = new Assignment_bt_BaseAI_NpcAI_node353();
            // node310 runs node353, node497 and node309 in that order. If one reports failure, the
            // later ones are skipped.
            node353.SetClassNameString("Assignment");
            node353.SetId((int)353);
            node310.AddChild(node353);
            node310.SetHasEvents(node310.HasEvents() | node353.HasEvents());
            /// Method
            Assignment_bt_BaseAI_NpcAI_node497 node497 = new Assignment_bt_BaseAI_NpcAI_node497();
            node497.SetClassNameString("Assignment");
            node497.SetId((int)497);
            node310.AddChild(node497);
            node310.SetHasEvents(node310.HasEvents() | node497.HasEvents());
            /// Method
            Assignment_bt_BaseAI_NpcAI_node309 node309 = new Assignment_bt_BaseAI_NpcAI_node309();
            node309.SetClassNameString("Assignment");
            node309.SetId((int)309);
            node310.AddChild(node309);
            node310.SetHasEvents(node310.HasEvents() | node309.HasEvents());
            node247.SetHasEvents(node247.HasEvents() | node310.HasEvents());
            /// SelectorLoop
            SelectorLoop node118 = new SelectorLoop();
            // node118 is node247's else-branch. It chooses between node55, whose precondition is
            // the CustomScript node119, and node120, gated by node122, and node55 is checked
            // first.
            node118.SetClassNameString("SelectorLoop");
            node118.SetId((int)118);
            node247.AddChild(node118);
            /// WithPrecondition
            WithPrecondition node55 = new WithPrecondition();
            node55.SetClassNameString("WithPrecondition");
            node55.SetId((int)55);
            node118.AddChild(node55);
            /// CustomScript
            CustomScript_bt_BaseAI_NpcAI_node119 node119 = new CustomScript_bt_BaseAI_NpcAI_node119();
            node119.SetClassNameString("CustomScript");
            node119.SetId((int)119);
            // A CustomScript can serve as a WithPrecondition's precondition: node55 wins when
            // node119 succeeds.
            node55.AddChild(node119);
            node55.SetHasEvents(node55.HasEvents() | node119.HasEvents());
            /// IfElse
            IfElse node123 = new IfElse();
            // node123 is node55's action. node125 decides between node58 on success and node124 on
            // failure.
            node123.SetClassNameString("IfElse");
            node123.SetId((int)123);
            node55.AddChild(node123);
            /// CustomScript
            CustomScript_bt_BaseAI_NpcAI_node125 node125 = new CustomScript_bt_BaseAI_NpcAI_node125();
            node125.SetClassNameString("CustomScript");
            node125.SetId((int)125);
            node123.AddChild(node125);
            node123.SetHasEvents(node123.HasEvents() | node125.HasEvents());
            /// IfElse
            IfElse node58 = new IfElse();
            node58.SetClassNameString("IfElse");
            node58.SetId((int)58);
            node123.AddChild(node58);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node59 node59 = new Condition_bt_BaseAI_NpcAI_node59();
            // node59 gates the Sequence node157. When node59 fails, the Noop node66 lets node58
            // succeed without doing anything.
            node59.SetClassNameString("Condition");
            node59.SetId((int)59);
            node58.AddChild(node59);
            node58.SetHasEvents(node58.HasEvents() | node59.HasEvents());
            /// Sequence
            Sequence node157 = new Sequence();
            node157.SetClassNameString("Sequence");
            node157.SetId((int)157);
            node58.AddChild(node157);
            /// Method
            Assignment_bt_BaseAI_NpcAI_node60 node60 = new Assignment_bt_BaseAI_NpcAI_node60();
            node60.SetClassNameString("Assignment");
            node60.SetId((int)60);
            // node60 assigns before node158 tests anything, so the assignment is complete whenever
            // node159 or node162 is evaluated.
            node157.AddChild(node60);
            node157.SetHasEvents(node157.HasEvents() | node60.HasEvents());
            /// IfElse
            IfElse node158 = new IfElse();
            // node158 is a chain. Success of node159 runs node160; failure moves to node161, where
            // node162 success runs node163 and failure ends in the Noop node164. At most one of
            // node160 and node163 runs per pass.
            node158.SetClassNameString("IfElse");
            node158.SetId((int)158);
            node157.AddChild(node158);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node159 node159 = new Condition_bt_BaseAI_NpcAI_node159();
            node159.SetClassNameString("Condition");
            node159.SetId((int)159);
            node158.AddChild(node159);
            node158.SetHasEvents(node158.HasEvents() | node159.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node160 node160 = new Action_bt_BaseAI_NpcAI_node160();
            node160.SetClassNameString("Action");
            node160.SetId((int)160);
            node158.AddChild(node160);
            node158.SetHasEvents(node158.HasEvents() | node160.HasEvents());
            /// IfElse
            IfElse node161 = new IfElse();
            node161.SetClassNameString("IfElse");
            node161.SetId((int)161);
            node158.AddChild(node161);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node162 node162 = new Condition_bt_BaseAI_NpcAI_node162();
            node162.SetClassNameString("Condition");
            node162.SetId((int)162);
            node161.AddChild(node162);
            node161.SetHasEvents(node161.HasEvents() | node162.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node163 node163 = new Action_bt_BaseAI_NpcAI_node163();
            node163.SetClassNameString("Action");
            node163.SetId((int)163);
            node161.AddChild(node163);
            node161.SetHasEvents(node161.HasEvents() | node163.HasEvents());
            /// Noop
            Noop node164 = new Noop();
            node164.SetClassNameString("Noop");
            node164.SetId((int)164);
            node161.AddChild(node164);
            node161.SetHasEvents(node161.HasEvents() | node164.HasEvents());
            node158.SetHasEvents(node158.HasEvents() | node161.HasEvents());
            node157.SetHasEvents(node157.HasEvents() | node158.HasEvents());
            node58.SetHasEvents(node58.HasEvents() | node157.HasEvents());
            /// Noop
            Noop node66 = new Noop();
            node66.SetClassNameString("Noop");
            node66.SetId((int)66);
            node58.AddChild(node66);
            node58.SetHasEvents(node58.HasEvents() | node66.HasEvents());
            // node123's flag takes node58's completed flag before node124, the else-branch, is
            // created.
            node123.SetHasEvents(node123.HasEvents() | node58.HasEvents());
            /// IfElse
            IfElse node124 = new IfElse();
            node124.SetClassNameString("IfElse");
            node124.SetId((int)124);
            node123.AddChild(node124);
            /// CustomScript
            CustomScript_bt_BaseAI_NpcAI_node139 node139 = new CustomScript_bt_BaseAI_NpcAI_node139();
            // node124 is node123's else-branch. Success of node139 leads to node290, and failure
            // to the Noop node302.
            node139.SetClassNameString("CustomScript");
            node139.SetId((int)139);
            node124.AddChild(node139);
            node124.SetHasEvents(node124.HasEvents() | node139.HasEvents());
            /// IfElse
            IfElse node290 = new IfElse();
            node290.SetClassNameString("IfElse");
            node290.SetId((int)290);
            node124.AddChild(node290);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node291 node291 = new Condition_bt_BaseAI_NpcAI_node291();
            // node291 gates the Sequence node292: the assignment node293, then a two-step chain
            // testing node295 and then node298, which runs node115 or node126. The Noop node68 is
            // the else for node291.
            node291.SetClassNameString("Condition");
            node291.SetId((int)291);
            node290.AddChild(node291);
            node290.SetHasEvents(node290.HasEvents() | node291.HasEvents());
            /// Sequence
            Sequence node292 = new Sequence();
            node292.SetClassNameString("Sequence");
            node292.SetId((int)292);
            node290.AddChild(node292);
            /// Assignment
            Assignment_bt_BaseAI_NpcAI_node293 node293 = new Assignment_bt_BaseAI_NpcAI_node293();
            node293.SetClassNameString("Assignment");
            node293.SetId((int)293);
            node292.AddChild(node293);
            node292.SetHasEvents(node292.HasEvents() | node293.HasEvents());
            /// IfElse
            IfElse node294 = new IfElse();
            node294.SetClassNameString("IfElse");
            node294.SetId((int)294);
            node292.AddChild(node294);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node295 node295 = new Condition_bt_BaseAI_NpcAI_node295();
            node295.SetClassNameString("Condition");
            node295.SetId((int)295);
            node294.AddChild(node295);
            node294.SetHasEvents(node294.HasEvents() | node295.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node115 node115 = new Action_bt_BaseAI_NpcAI_node115();
            node115.SetClassNameString("Action");
            node115.SetId((int)115);
            node294.AddChild(node115);
            node294.SetHasEvents(node294.HasEvents() | node115.HasEvents());
            /// IfElse
            IfElse node297 = new IfElse();
            // node297 is the second link of the chain. It is reached only when node295 fails, and
            // it ends in the Noop node300 when node298 also fails.
            node297.SetClassNameString("IfElse");
            node297.SetId((int)297);
            node294.AddChild(node297);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node298 node298 = new Condition_bt_BaseAI_NpcAI_node298();
            node298.SetClassNameString("Condition");
            node298.SetId((int)298);
            node297.AddChild(node298);
            node297.SetHasEvents(node297.HasEvents() | node298.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node126 node126 = new Action_bt_BaseAI_NpcAI_node126();
            node126.SetClassNameString("Action");
            node126.SetId((int)126);
            node297.AddChild(node126);
            node297.SetHasEvents(node297.HasEvents() | node126.HasEvents());
            /// Noop
            Noop node300 = new Noop();
            node300.SetClassNameString("Noop");
            node300.SetId((int)300);
            node297.AddChild(node300);
            node297.SetHasEvents(node297.HasEvents() | node300.HasEvents());
            node294.SetHasEvents(node294.HasEvents() | node297.HasEvents());
            node292.SetHasEvents(node292.HasEvents() | node294.HasEvents());
            node290.SetHasEvents(node290.HasEvents() | node292.HasEvents());
            /// Noop
            Noop node68 = new Noop();
            node68.SetClassNameString("Noop");
            node68.SetId((int)68);
            node290.AddChild(node68);
            node290.SetHasEvents(node290.HasEvents() | node68.HasEvents());
            node124.SetHasEvents(node124.HasEvents() | node290.HasEvents());
            /// Noop
            Noop node302 = new Noop();
            node302.SetClassNameString("Noop");
            node302.SetId((int)302);
            node124.AddChild(node302);
            node124.SetHasEvents(node124.HasEvents() | node302.HasEvents());
            node123.SetHasEvents(node123.HasEvents() | node124.HasEvents());
            node55.SetHasEvents(node55.HasEvents() | node123.HasEvents());
            // node55's flag is complete after node123 is merged. node118 reads it before adding
            // its second option node120.
            node118.SetHasEvents(node118.HasEvents() | node55.HasEvents());
            /// WithPrecondition
            WithPrecondition node120 = new WithPrecondition();
            // node120 is node118's second option. It is tried only when node119 fails and node122
            // succeeds.
            node120.SetClassNameString("WithPrecondition");
            node120.SetId((int)120);
            node118.AddChild(node120);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node122 node122 = new Condition_bt_BaseAI_NpcAI_node122();
            node122.SetClassNameString("Condition");
            node122.SetId((int)122);
            node120.AddChild(node122);
            node120.SetHasEvents(node120.HasEvents() | node122.HasEvents());
            /// IfElse
            IfElse node304 = new IfElse();
            // node304 is node120's action. Success of node314 reaches node318, where node319 gates
            // node320, and both else-branches are Noops (node69 for node318, node241 for node304).
            node304.SetClassNameString("IfElse");
            node304.SetId((int)304);
            node120.AddChild(node304);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node314 node314 = new Condition_bt_BaseAI_NpcAI_node314();
            node314.SetClassNameString("Condition");
            node314.SetId((int)314);
            node304.AddChild(node314);
            node304.SetHasEvents(node304.HasEvents() | node314.HasEvents());
            /// IfElse
            IfElse node318 = new IfElse();
            node318.SetClassNameString("IfElse");
            node318.SetId((int)318);
            node304.AddChild(node318);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node319 node319 = new Condition_bt_BaseAI_NpcAI_node319();
            node319.SetClassNameString("Condition");
            node319.SetId((int)319);
            node318.AddChild(node319);
            node318.SetHasEvents(node318.HasEvents() | node319.HasEvents());
            /// Sequence
            Sequence node320 = new Sequence();
            node320.SetClassNameString("Sequence");
            node320.SetId((int)320);
            node318.AddChild(node320);
            /// Assignment
            Assignment_bt_BaseAI_NpcAI_node321 node321 = new Assignment_bt_BaseAI_NpcAI_node321();
            // node321 assigns first. node322 then tests node323 and, failing that, node338,
            // running node127 or node155 respectively, and node340 succeeds when neither condition
            // holds.
            node321.SetClassNameString("Assignment");
            node321.SetId((int)321);
            node320.AddChild(node321);
            node320.SetHasEvents(node320.HasEvents() | node321.HasEvents());
            /// IfElse
            IfElse node322 = new IfElse();
            node322.SetClassNameString("IfElse");
            node322.SetId((int)322);
            node320.AddChild(node322);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node323 node323 = new Condition_bt_BaseAI_NpcAI_node323();
            node323.SetClassNameString("Condition");
            node323.SetId((int)323);
            node322.AddChild(node323);
            node322.SetHasEvents(node322.HasEvents() | node323.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node127 node127 = new Action_bt_BaseAI_NpcAI_node127();
            node127.SetClassNameString("Action");
            node127.SetId((int)127);
            node322.AddChild(node127);
            node322.SetHasEvents(node322.HasEvents() | node127.HasEvents());
            /// IfElse
            IfElse node337 = new IfElse();
            node337.SetClassNameString("IfElse");
            node337.SetId((int)337);
            node322.AddChild(node337);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node338 node338 = new Condition_bt_BaseAI_NpcAI_node338();
            node338.SetClassNameString("Condition");
            node338.SetId((int)338);
            node337.AddChild(node338);
            node337.SetHasEvents(node337.HasEvents() | node338.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node155 node155 = new Action_bt_BaseAI_NpcAI_node155();
            node155.SetClassNameString("Action");
            node155.SetId((int)155);
            node337.AddChild(node155);
            node337.SetHasEvents(node337.HasEvents() | node155.HasEvents());
            /// Noop
            Noop node340 = new Noop();
            node340.SetClassNameString("Noop");
            node340.SetId((int)340);
            node337.AddChild(node340);
            node337.SetHasEvents(node337.HasEvents() | node340.HasEvents());
            node322.SetHasEvents(node322.HasEvents() | node337.HasEvents());
            node320.SetHasEvents(node320.HasEvents() | node322.HasEvents());
            node318.SetHasEvents(node318.HasEvents() | node320.HasEvents());
            /// Noop
            Noop node69 = new Noop();
            node69.SetClassNameString("Noop");
            node69.SetId((int)69);
            node318.AddChild(node69);
            node318.SetHasEvents(node318.HasEvents() | node69.HasEvents());
            node304.SetHasEvents(node304.HasEvents() | node318.HasEvents());
            /// Noop
            Noop node241 = new Noop();
            node241.SetClassNameString("Noop");
            node241.SetId((int)241);
            node304.AddChild(node241);
            node304.SetHasEvents(node304.HasEvents() | node241.HasEvents());
            node120.SetHasEvents(node120.HasEvents() | node304.HasEvents());
            node118.SetHasEvents(node118.HasEvents() | node120.HasEvents());
            // node118's flag is final after node120. node247 and then node121 take it, and node121
            // is complete only at this point.
            node247.SetHasEvents(node247.HasEvents() | node118.HasEvents());
            node121.SetHasEvents(node121.HasEvents() | node247.HasEvents());
            // node81 takes node121's flag after both of node121's steps are finished, and before
            // its else-branch node442 is created.
            node81.SetHasEvents(node81.HasEvents() | node121.HasEvents());
            /// Sequence
            Sequence node442 = new Sequence();
            // node442 is node81's else-branch, taken when the And in node452 fails. It runs the
            // actions node74 and node90 and then the assignment node172, stopping at the first
            // failure.
            node442.SetClassNameString("Sequence");
            node442.SetId((int)442);
            node81.AddChild(node442);
            /// Action
            Action_bt_BaseAI_NpcAI_node74 node74 = new Action_bt_BaseAI_NpcAI_node74();
            node74.SetClassNameString("Action");
            node74.SetId((int)74);
            node442.AddChild(node74);
            node442.SetHasEvents(node442.HasEvents() | node74.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node90 node90 = new Action_bt_BaseAI_NpcAI_node90();
            node90.SetClassNameString("Action");
            node90.SetId((int)90);
            node442.AddChild(node90);
            node442.SetHasEvents(node442.HasEvents() | node90.HasEvents());
            /// Action
            Assignment_bt_BaseAI_NpcAI_node172 node172 = new Assignment_bt_BaseAI_NpcAI_node172();
            node172.SetClassNameString("Assignment");
            node172.SetId((int)172);
            node442.AddChild(node172);
            node442.SetHasEvents(node442.HasEvents() | node172.HasEvents());
            node81.SetHasEvents(node81.HasEvents() | node442.HasEvents());
            // node75's flag is taken from node81 only now, once node81's then- and else-branches
            // are both merged. The else-branch node83 follows.
            node75.SetHasEvents(node75.HasEvents() | node81.HasEvents());
            /// Noop
            Noop node83 = new Noop();
            node83.SetClassNameString("Noop");
            node83.SetId((int)83);
            node75.AddChild(node83);
            node75.SetHasEvents(node75.HasEvents() | node83.HasEvents());
            // node105's flag is read only after node75's whole subtree, including node83, has been
            // merged. node9 then reads node105's flag before its next option is added.
            node105.SetHasEvents(node105.HasEvents() | node75.HasEvents());
            node9.SetHasEvents(node9.HasEvents() | node105.HasEvents());
            /// WithPrecondition
            WithPrecondition node174 = new WithPrecondition();
            // node174 is node9's second option, tried when node106 fails and node175 succeeds.
            node174.SetClassNameString("WithPrecondition");
            node174.SetId((int)174);
            node9.AddChild(node174);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node175 node175 = new Condition_bt_BaseAI_NpcAI_node175();
            node175.SetClassNameString("Condition");
            node175.SetId((int)175);
            node174.AddChild(node175);
            node174.SetHasEvents(node174.HasEvents() | node175.HasEvents());
            /// IfElse
            IfElse node180 = new IfElse();
            // node180 is node174's action. The And of node182 and node183 selects node355;
            // otherwise the Sequence node444 runs the actions node73 and node97 and the assignment
            // node214.
            node180.SetClassNameString("IfElse");
            node180.SetId((int)180);
            node174.AddChild(node180);
            /// And
            And node279 = new And();
            node279.SetClassNameString("And");
            node279.SetId((int)279);
            node180.AddChild(node279);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node182 node182 = new Condition_bt_BaseAI_NpcAI_node182();
            node182.SetClassNameString("Condition");
            node182.SetId((int)182);
            node279.AddChild(node182);
            node279.SetHasEvents(node279.HasEvents() | node182.HasEvents());
            /// Condition
            Condition_bt_BaseAI_NpcAI_node183 node183 = new Condition_bt_BaseAI_NpcAI_node183();
            node183.SetClassNameString("Condition");
            node183.SetId((int)183);
            node279.AddChild(node183);
            node279.SetHasEvents(node279.HasEvents() | node183.HasEvents());
            node180.SetHasEvents(node180.HasEvents() | node279.HasEvents());
            /// IfElse
            IfElse node355 = new IfElse();
            // Success of node354 leads to node184. Failure runs node493: the action node494
            // followed by the assignment node215.
            node355.SetClassNameString("IfElse");
            node355.SetId((int)355);
            node180.AddChild(node355);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node354 node354 = new Condition_bt_BaseAI_NpcAI_node354();
            node354.SetClassNameString("Condition");
            node354.SetId((int)354);
            node355.AddChild(node354);
            node355.SetHasEvents(node355.HasEvents() | node354.HasEvents());
            /// IfElse
            IfElse node184 = new IfElse();
            // node184's CustomScript node140 chooses between node346 and node211. node211 is the
            // Compute node212 followed by the Wait node213, whose length is set in its generated
            // class.
            node184.SetClassNameString("IfElse");
            node184.SetId((int)184);
            node355.AddChild(node184);
            /// CustomScript
            CustomScript_bt_BaseAI_NpcAI_node140 node140 = new CustomScript_bt_BaseAI_NpcAI_node140();
            node140.SetClassNameString("CustomScript");
            node140.SetId((int)140);
            node184.AddChild(node140);
            node184.SetHasEvents(node184.HasEvents() | node140.HasEvents());
            /// Sequence
            Sequence node346 = new Sequence();
            node346.SetClassNameString("Sequence");
            node346.SetId((int)346);
            node184.AddChild(node346);
            /// Action
            Action_bt_BaseAI_NpcAI_node356 node356 = new Action_bt_BaseAI_NpcAI_node356();
            // node346 runs the action node356 before the choice node194, so a failing node356
            // skips node194 entirely.
            node356.SetClassNameString("Action");
            node356.SetId((int)356);
            node346.AddChild(node356);
            node346.SetHasEvents(node346.HasEvents() | node356.HasEvents());
            /// IfElse
            IfElse node194 = new IfElse();
            node194.SetClassNameString("IfElse");
            node194.SetId((int)194);
            node346.AddChild(node194);
            /// CustomScript
            CustomScript_bt_BaseAI_NpcAI_node141 node141 = new CustomScript_bt_BaseAI_NpcAI_node141();
            // node194 decides with the CustomScript node141: success runs node196, and failure
            // runs node207.
            node141.SetClassNameString("CustomScript");
            node141.SetId((int)141);
            node194.AddChild(node141);
            node194.SetHasEvents(node194.HasEvents() | node141.HasEvents());
            /// Sequence
            Sequence node196 = new Sequence();
            node196.SetClassNameString("Sequence");
            node196.SetId((int)196);
            node194.AddChild(node196);
            /// Action
            Action_bt_BaseAI_NpcAI_node89 node89 = new Action_bt_BaseAI_NpcAI_node89();
            // node196 runs the action node89 and then node503, so the loop inside node503 is
            // reached only after node89 succeeds.
            node89.SetClassNameString("Action");
            node89.SetId((int)89);
            node196.AddChild(node89);
            node196.SetHasEvents(node196.HasEvents() | node89.HasEvents());
            /// IfElse
            IfElse node503 = new IfElse();
            // node503's condition is the decorator node496, not a plain Condition, so the loop's
            // final status decides between node200 and node504. While node496 is still looping it
            // reports running, and node503 waits rather than choosing.
            node503.SetClassNameString("IfElse");
            node503.SetId((int)503);
            node196.AddChild(node503);
            /// DecoratorLoopUntil
            DecoratorLoopUntil_bt_BaseAI_NpcAI_node496 node496 = new DecoratorLoopUntil_bt_BaseAI_NpcAI_node496();
            // The DecoratorLoopUntil repeats node516 until node516 returns the status set in the
            // generated subclass, which also holds the loop limit. Whether node503 then takes
            // node200 or node504 depends on the status node496 ends with.
            node496.SetClassNameString("DecoratorLoopUntil");
            node496.SetId((int)496);
            node503.AddChild(node496);
            /// Sequence
            Sequence node516 = new Sequence();
            node516.SetClassNameString("Sequence");
            node516.SetId((int)516);
            // node516 is the loop body. Every pass checks node517 first, and if node517 fails the
            // pass fails at once without running node499.
            node496.AddChild(node516);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node517 node517 = new Condition_bt_BaseAI_NpcAI_node517();
            node517.SetClassNameString("Condition");
            node517.SetId((int)517);
            node516.AddChild(node517);
            node516.SetHasEvents(node516.HasEvents() | node517.HasEvents());
            /// IfElse
            IfElse node499 = new IfElse();
            // node499: node500 chooses between the single assignment node501 and the Sequence
            // node502. node502 runs the action node71, the Compute node513 and then the Wait
            // node498, so a pass through node502 lasts at least that wait.
            node499.SetClassNameString("IfElse");
            node499.SetId((int)499);
            node516.AddChild(node499);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node500 node500 = new Condition_bt_BaseAI_NpcAI_node500();
            node500.SetClassNameString("Condition");
            node500.SetId((int)500);
            node499.AddChild(node500);
            node499.SetHasEvents(node499.HasEvents() | node500.HasEvents());
            /// Method
            Assignment_bt_BaseAI_NpcAI_node501 node501 = new Assignment_bt_BaseAI_NpcAI_node501();
            node501.SetClassNameString("Assignment");
            node501.SetId((int)501);
            node499.AddChild(node501);
            node499.SetHasEvents(node499.HasEvents() | node501.HasEvents());
            /// Sequence
            Sequence node502 = new Sequence();
            node502.SetClassNameString("Sequence");
            node502.SetId((int)502);
            node499.AddChild(node502);
            /// Action
            Action_bt_BaseAI_NpcAI_node71 node71 = new Action_bt_BaseAI_NpcAI_node71();
            node71.SetClassNameString("Action");
            node71.SetId((int)71);
            node502.AddChild(node71);
            node502.SetHasEvents(node502.HasEvents() | node71.HasEvents());
            /// Compute
            Compute_bt_BaseAI_NpcAI_node513 node513 = new Compute_bt_BaseAI_NpcAI_node513();
            node513.SetClassNameString("Compute");
            node513.SetId((int)513);
            // node513 computes its value after node71 and before the wait. The operands and target
            // are in the generated subclass.
            node502.AddChild(node513);
            node502.SetHasEvents(node502.HasEvents() | node513.HasEvents());
            /// Wait
            Wait_bt_BaseAI_NpcAI_node498 node498 = new Wait_bt_BaseAI_NpcAI_node498();
            node498.SetClassNameString("Wait");
            node498.SetId((int)498);
            node502.AddChild(node498);
            node502.SetHasEvents(node502.HasEvents() | node498.HasEvents());
            node499.SetHasEvents(node499.HasEvents() | node502.HasEvents());
            node516.SetHasEvents(node516.HasEvents() | node499.HasEvents());
            node496.SetHasEvents(node496.HasEvents() | node516.HasEvents());
            // node503's flag includes node496 now. Its then- and else-branches, node200 and
            // node504, are merged later as each one is finished.
            node503.SetHasEvents(node503.HasEvents() | node496.HasEvents());
            /// Sequence
            Sequence node200 = new Sequence();
            // node200 is taken when node496 ends with success: the action node506 followed by the
            // assignment node507.
            node200.SetClassNameString("Sequence");
            node200.SetId((int)200);
            node503.AddChild(node200);
            /// Action
            Action_bt_BaseAI_NpcAI_node506 node506 = new Action_bt_BaseAI_NpcAI_node506();
            node506.SetClassNameString("Action");
            node506.SetId((int)506);
            node200.AddChild(node506);
            node200.SetHasEvents(node200.HasEvents() | node506.HasEvents());
            /// Method
            Assignment_bt_BaseAI_NpcAI_node507 node507 = new Assignment_bt_BaseAI_NpcAI_node507();
            node507.SetClassNameString("Assignment");
            node507.SetId((int)507);
            node200.AddChild(node507);
            node200.SetHasEvents(node200.HasEvents() | node507.HasEvents());
            node503.SetHasEvents(node503.HasEvents() | node200.HasEvents());
            /// IfElse
            IfElse node504 = new IfElse();
            // node504 is taken when node496 ends with failure. node519 chooses between the long
            // Sequence node505 and the short node520 (the action node521 and the assignment
            // node522).
            node504.SetClassNameString("IfElse");
            node504.SetId((int)504);
            node503.AddChild(node504);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node519 node519 = new Condition_bt_BaseAI_NpcAI_node519();
            node519.SetClassNameString("Condition");
            node519.SetId((int)519);
            node504.AddChild(node519);
            node504.SetHasEvents(node504.HasEvents() | node519.HasEvents());
            /// Sequence
            Sequence node505 = new Sequence();
            node505.SetClassNameString("Sequence");
            node505.SetId((int)505);
            node504.AddChild(node505);
            /// Action
            Action_bt_BaseAI_NpcAI_node201 node201 = new Action_bt_BaseAI_NpcAI_node201();
            // node505 runs nine steps in order: the actions node201 and node492, the assignments
            // node202 and node484, the Wait node203, the CustomScript node142, the assignment
            // node143, the IfElse node487 and the assignment node65. Any failing step stops the
            // rest, including the closing node65.
            node201.SetClassNameString("Action");
            node201.SetId((int)201);
            node505.AddChild(node201);
            node505.SetHasEvents(node505.HasEvents() | node201.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node492 node492 = new Action_bt_BaseAI_NpcAI_node492();
            node492.SetClassNameString("Action");
            node492.SetId((int)492);
            node505.AddChild(node492);
            node505.SetHasEvents(node505.HasEvents() | node492.HasEvents());
            /// Action
            Assignment_bt_BaseAI_NpcAI_node202 node202 = new Assignment_bt_BaseAI_NpcAI_node202();
            node202.SetClassNameString("Assignment");
            node202.SetId((int)202);
            node505.AddChild(node202);
            node505.SetHasEvents(node505.HasEvents() | node202.HasEvents());
            /// Assignment
            Assignment_bt_BaseAI_NpcAI_node484 node484 = new Assignment_bt_BaseAI_NpcAI_node484();
            node484.SetClassNameString("Assignment");
            node484.SetId((int)484);
            node505.AddChild(node484);
            node505.SetHasEvents(node505.HasEvents() | node484.HasEvents());
            /// Wait
            Wait_bt_BaseAI_NpcAI_node203 node203 = new Wait_bt_BaseAI_NpcAI_node203();
            node203.SetClassNameString("Wait");
            node203.SetId((int)203);
            node505.AddChild(node203);
            node505.SetHasEvents(node505.HasEvents() | node203.HasEvents());
            /// CustomScript
            CustomScript_bt_BaseAI_NpcAI_node142 node142 = new CustomScript_bt_BaseAI_NpcAI_node142();
            // node142 is a CustomScript used as a plain Sequence step, not as a condition, so its
            // failure ends node505 before node143 runs.
            node142.SetClassNameString("CustomScript");
            node142.SetId((int)142);
            node505.AddChild(node142);
            node505.SetHasEvents(node505.HasEvents() | node142.HasEvents());
            /// Method
            Assignment_bt_BaseAI_NpcAI_node143 node143 = new Assignment_bt_BaseAI_NpcAI_node143();
            node143.SetClassNameString("Assignment");
            node143.SetId((int)143);
            node505.AddChild(node143);
            node505.SetHasEvents(node505.HasEvents() | node143.HasEvents());
            /// IfElse
            IfElse node487 = new IfElse();
            node487.SetClassNameString("IfElse");
            node487.SetId((int)487);
            node505.AddChild(node487);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node489 node489 = new Condition_bt_BaseAI_NpcAI_node489();
            // node487 runs node490 when node489 succeeds and node491 otherwise. Both branches are
            // actions, so node505 continues to node65 only if the chosen action succeeds.
            node489.SetClassNameString("Condition");
            node489.SetId((int)489);
            node487.AddChild(node489);
            node487.SetHasEvents(node487.HasEvents() | node489.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node490 node490 = new Action_bt_BaseAI_NpcAI_node490();
            node490.SetClassNameString("Action");
            node490.SetId((int)490);
            node487.AddChild(node490);
            node487.SetHasEvents(node487.HasEvents() | node490.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node491 node491 = new Action_bt_BaseAI_NpcAI_node491();
            node491.SetClassNameString("Action");
            node491.SetId((int)491);
            node487.AddChild(node491);
            node487.SetHasEvents(node487.HasEvents() | node491.HasEvents());
            node505.SetHasEvents(node505.HasEvents() | node487.HasEvents());
            /// Method
            Assignment_bt_BaseAI_NpcAI_node65 node65 = new Assignment_bt_BaseAI_NpcAI_node65();
            node65.SetClassNameString("Assignment");
            node65.SetId((int)65);
            node505.AddChild(node65);
            node505.SetHasEvents(node505.HasEvents() | node65.HasEvents());
            node504.SetHasEvents(node504.HasEvents() | node505.HasEvents());
            /// Sequence
            Sequence node520 = new Sequence();
            node520.SetClassNameString("Sequence");
            node520.SetId((int)520);
            node504.AddChild(node520);
            /// Action
            Action_bt_BaseAI_NpcAI_node521 node521 = new Action_bt_BaseAI_NpcAI_node521();
            node521.SetClassNameString("Action");
            node521.SetId((int)521);
            node520.AddChild(node521);
            node520.SetHasEvents(node520.HasEvents() | node521.HasEvents());
            /// Assignment
            Assignment_bt_BaseAI_NpcAI_node522 node522 = new Assignment_bt_BaseAI_NpcAI_node522();
            node522.SetClassNameString("Assignment");
            node522.SetId((int)522);
            node520.AddChild(node522);
            node520.SetHasEvents(node520.HasEvents() | node522.HasEvents());
            node504.SetHasEvents(node504.HasEvents() | node520.HasEvents());
            // node503 is complete now that node504 is merged. node196 and then node194 take its
            // flag before node194's else-branch node207 is built.
            node503.SetHasEvents(node503.HasEvents() | node504.HasEvents());
            node196.SetHasEvents(node196.HasEvents() | node503.HasEvents());
            node194.SetHasEvents(node194.HasEvents() | node196.HasEvents());
            /// Sequence
            Sequence node207 = new Sequence();
            // node207 is node194's else-branch: the assignment node19, then node351 choosing
            // between the actions node324 and node331 by node43, then the Wait node210.
            node207.SetClassNameString("Sequence");
            node207.SetId((int)207);
            node194.AddChild(node207);
            /// Method
            Assignment_bt_BaseAI_NpcAI_node19 node19 = new Assignment_bt_BaseAI_NpcAI_node19();
            node19.SetClassNameString("Assignment");
            node19.SetId((int)19);
            node207.AddChild(node19);
            node207.SetHasEvents(node207.HasEvents() | node19.HasEvents());
            /// IfElse
            IfElse node351 = new IfElse();
            node351.SetClassNameString("IfElse");
            node351.SetId((int)351);
            node207.AddChild(node351);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node43 node43 = new Condition_bt_BaseAI_NpcAI_node43();
            node43.SetClassNameString("Condition");
            node43.SetId((int)43);
            node351.AddChild(node43);
            node351.SetHasEvents(node351.HasEvents() | node43.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node324 node324 = new Action_bt_BaseAI_NpcAI_node324();
            node324.SetClassNameString("Action");
            node324.SetId((int)324);
            node351.AddChild(node324);
            node351.SetHasEvents(node351.HasEvents() | node324.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node331 node331 = new Action_bt_BaseAI_NpcAI_node331();
            node331.SetClassNameString("Action");
            node331.SetId((int)331);
            node351.AddChild(node331);
            node351.SetHasEvents(node351.HasEvents() | node331.HasEvents());
            node207.SetHasEvents(node207.HasEvents() | node351.HasEvents());
            /// Wait
            Wait_bt_BaseAI_NpcAI_node210 node210 = new Wait_bt_BaseAI_NpcAI_node210();
            // node210 is node207's last step, so it starts only after whichever of node324 and
            // node331 ran has succeeded.
            node210.SetClassNameString("Wait");
            node210.SetId((int)210);
            node207.AddChild(node210);
            node207.SetHasEvents(node207.HasEvents() | node210.HasEvents());
            node194.SetHasEvents(node194.HasEvents() | node207.HasEvents());
            node346.SetHasEvents(node346.HasEvents() | node194.HasEvents());
            node184.SetHasEvents(node184.HasEvents() | node346.HasEvents());
            /// Sequence
            Sequence node211 = new Sequence();
            node211.SetClassNameString("Sequence");
            node211.SetId((int)211);
            node184.AddChild(node211);
            /// Compute
            Compute_bt_BaseAI_NpcAI_node212 node212 = new Compute_bt_BaseAI_NpcAI_node212();
            // node212 computes before node213 waits, so the computed value is already stored while
            // node211 is waiting.
            node212.SetClassNameString("Compute");
            node212.SetId((int)212);
            node211.AddChild(node212);
            node211.SetHasEvents(node211.HasEvents() | node212.HasEvents());
            /// Wait
            Wait_bt_BaseAI_NpcAI_node213 node213 = new Wait_bt_BaseAI_NpcAI_node213();
            node213.SetClassNameString("Wait");
            node213.SetId((int)213);
            node211.AddChild(node213);
            node211.SetHasEvents(node211.HasEvents() | node213.HasEvents());
            node184.SetHasEvents(node184.HasEvents() | node211.HasEvents());
            // node355 takes node184's flag only now, after node346 and node211 have both been
            // merged into node184.
            node355.SetHasEvents(node355.HasEvents() | node184.HasEvents());
            /// Sequence
            Sequence node493 = new Sequence();
            node493.SetClassNameString("Sequence");
            node493.SetId((int)493);
            node355.AddChild(node493);
            /// Action
            Action_bt_BaseAI_NpcAI_node494 node494 = new Action_bt_BaseAI_NpcAI_node494();
            node494.SetClassNameString("Action");
            node494.SetId((int)494);
            node493.AddChild(node494);
            node493.SetHasEvents(node493.HasEvents() | node494.HasEvents());
            /// Method
            Assignment_bt_BaseAI_NpcAI_node215 node215 = new Assignment_bt_BaseAI_NpcAI_node215();
            node215.SetClassNameString("Assignment");
            node215.SetId((int)215);
            node493.AddChild(node215);
            node493.SetHasEvents(node493.HasEvents() | node215.HasEvents());
            // node355 is complete with node493 merged. node180 reads it before creating its
            // else-branch node444.
            node355.SetHasEvents(node355.HasEvents() | node493.HasEvents());
            node180.SetHasEvents(node180.HasEvents() | node355.HasEvents());
            /// Sequence
            Sequence node444 = new Sequence();
            node444.SetClassNameString("Sequence");
            node444.SetId((int)444);
            node180.AddChild(node444);
            /// Action
            Action_bt_BaseAI_NpcAI_node73 node73 = new Action_bt_BaseAI_NpcAI_node73();
            node73.SetClassNameString("Action");
            node73.SetId((int)73);
            node444.AddChild(node73);
            node444.SetHasEvents(node444.HasEvents() | node73.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node97 node97 = new Action_bt_BaseAI_NpcAI_node97();
            node97.SetClassNameString("Action");
            node97.SetId((int)97);
            node444.AddChild(node97);
            node444.SetHasEvents(node444.HasEvents() | node97.HasEvents());
            /// Method
            Assignment_bt_BaseAI_NpcAI_node214 node214 = new Assignment_bt_BaseAI_NpcAI_node214();
            node214.SetClassNameString("Assignment");
            node214.SetId((int)214);
            node444.AddChild(node214);
            node444.SetHasEvents(node444.HasEvents() | node214.HasEvents());
            // node180 is complete once node444 is merged. node174 and then node9 take the flag
            // before node9's third option is built.
            node180.SetHasEvents(node180.HasEvents() | node444.HasEvents());
            node174.SetHasEvents(node174.HasEvents() | node180.HasEvents());
            node9.SetHasEvents(node9.HasEvents() | node174.HasEvents());
            /// WithPrecondition
            WithPrecondition node177 = new WithPrecondition();
            // node177 is node9's third option, with precondition node178. It is tried only when
            // node106 and node175 both fail.
            node177.SetClassNameString("WithPrecondition");
            node177.SetId((int)177);
            node9.AddChild(node177);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node178 node178 = new Condition_bt_BaseAI_NpcAI_node178();
            node178.SetClassNameString("Condition");
            node178.SetId((int)178);
            node177.AddChild(node178);
            node177.SetHasEvents(node177.HasEvents() | node178.HasEvents());
            /// IfElse
            IfElse node205 = new IfElse();
            node205.SetClassNameString("IfElse");
            node205.SetId((int)205);
            node177.AddChild(node205);
            /// And
            And node206 = new And();
            // node205 is node177's action. The And of node216 and node217 sends node205 to
            // node144; otherwise node440 runs the actions node76 and node109 and the assignment
            // node222.
            node206.SetClassNameString("And");
            node206.SetId((int)206);
            node205.AddChild(node206);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node216 node216 = new Condition_bt_BaseAI_NpcAI_node216();
            node216.SetClassNameString("Condition");
            node216.SetId((int)216);
            node206.AddChild(node216);
            node206.SetHasEvents(node206.HasEvents() | node216.HasEvents());
            /// Condition
            Condition_bt_BaseAI_NpcAI_node217 node217 = new Condition_bt_BaseAI_NpcAI_node217();
            node217.SetClassNameString("Condition");
            node217.SetId((int)217);
            node206.AddChild(node217);
            node206.SetHasEvents(node206.HasEvents() | node217.HasEvents());
            node205.SetHasEvents(node205.HasEvents() | node206.HasEvents());
            /// IfElse
            IfElse node144 = new IfElse();
            node144.SetClassNameString("IfElse");
            node144.SetId((int)144);
            node205.AddChild(node144);
            /// Or
            Or node145 = new Or();
            // node145 succeeds if any of three checks holds: the And node380 (node148, node381,
            // node382), the And node383 (node149, node385), or the single condition node419. For
            // example, node148 true with node381 false makes node380 fail, yet node149 and node385
            // both true still make node145 succeed.
            node145.SetClassNameString("Or");
            node145.SetId((int)145);
            node144.AddChild(node145);
            /// And
            And node380 = new And();
            node380.SetClassNameString("And");
            node380.SetId((int)380);
            node145.AddChild(node380);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node148 node148 = new Condition_bt_BaseAI_NpcAI_node148();
            node148.SetClassNameString("Condition");
            node148.SetId((int)148);
            node380.AddChild(node148);
            node380.SetHasEvents(node380.HasEvents() | node148.HasEvents());
            /// Condition
            Condition_bt_BaseAI_NpcAI_node381 node381 = new Condition_bt_BaseAI_NpcAI_node381();
            node381.SetClassNameString("Condition");
            node381.SetId((int)381);
            node380.AddChild(node381);
            node380.SetHasEvents(node380.HasEvents() | node381.HasEvents());
            /// Condition
            Condition_bt_BaseAI_NpcAI_node382 node382 = new Condition_bt_BaseAI_NpcAI_node382();
            node382.SetClassNameString("Condition");
            node382.SetId((int)382);
            node380.AddChild(node382);
            node380.SetHasEvents(node380.HasEvents() | node382.HasEvents());
            node145.SetHasEvents(node145.HasEvents() | node380.HasEvents());
            /// And
            And node383 = new And();
            node383.SetClassNameString("And");
            node383.SetId((int)383);
            node145.AddChild(node383);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node149 node149 = new Condition_bt_BaseAI_NpcAI_node149();
            node149.SetClassNameString("Condition");
            node149.SetId((int)149);
            node383.AddChild(node149);
            node383.SetHasEvents(node383.HasEvents() | node149.HasEvents());
            /// Condition
            Condition_bt_BaseAI_NpcAI_node385 node385 = new Condition_bt_BaseAI_NpcAI_node385();
            node385.SetClassNameString("Condition");
            node385.SetId((int)385);
            node383.AddChild(node385);
            node383.SetHasEvents(node383.HasEvents() | node385.HasEvents());
            node145.SetHasEvents(node145.HasEvents() | node383.HasEvents());
            /// Condition
            Condition_bt_BaseAI_NpcAI_node419 node419 = new Condition_bt_BaseAI_NpcAI_node419();
            node419.SetClassNameString("Condition");
            node419.SetId((int)419);
            // node419 is node145's last alternative, so it is evaluated only when both And groups
            // before it have failed.
            node145.AddChild(node419);
            node145.SetHasEvents(node145.HasEvents() | node419.HasEvents());
            node144.SetHasEvents(node144.HasEvents() | node145.HasEvents());
            /// Method
            Assignment_bt_BaseAI_NpcAI_node156 node156 = new Assignment_bt_BaseAI_NpcAI_node156();
            // When node145 succeeds, node144 runs only the assignment node156. Otherwise the
            // Sequence node173 runs node166 and then node384.
            node156.SetClassNameString("Assignment");
            node156.SetId((int)156);
            node144.AddChild(node156);
            node144.SetHasEvents(node144.HasEvents() | node156.HasEvents());
            /// Sequence
            Sequence node173 = new Sequence();
            node173.SetClassNameString("Sequence");
            node173.SetId((int)173);
            node144.AddChild(node173);
            /// IfElse
            IfElse node166 = new IfElse();
            // node166 is node173's first step. The And of node168 and node169 selects node170,
            // where node176 picks the action node179 or node181; otherwise node67 takes over.
            node166.SetClassNameString("IfElse");
            node166.SetId((int)166);
            node173.AddChild(node166);
            /// And
            And node167 = new And();
            node167.SetClassNameString("And");
            node167.SetId((int)167);
            node166.AddChild(node167);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node168 node168 = new Condition_bt_BaseAI_NpcAI_node168();
            node168.SetClassNameString("Condition");
            node168.SetId((int)168);
            node167.AddChild(node168);
            node167.SetHasEvents(node167.HasEvents() | node168.HasEvents());
            /// Condition
            Condition_bt_BaseAI_NpcAI_node169 node169 = new Condition_bt_BaseAI_NpcAI_node169();
            node169.SetClassNameString("Condition");
            node169.SetId((int)169);
            node167.AddChild(node169);
            node167.SetHasEvents(node167.HasEvents() | node169.HasEvents());
            node166.SetHasEvents(node166.HasEvents() | node167.HasEvents());
            /// IfElse
            IfElse node170 = new IfElse();
            node170.SetClassNameString("IfElse");
            node170.SetId((int)170);
            node166.AddChild(node170);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node176 node176 = new Condition_bt_BaseAI_NpcAI_node176();
            node176.SetClassNameString("Condition");
            node176.SetId((int)176);
            node170.AddChild(node176);
            node170.SetHasEvents(node170.HasEvents() | node176.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node179 node179 = new Action_bt_BaseAI_NpcAI_node179();
            node179.SetClassNameString("Action");
            node179.SetId((int)179);
            node170.AddChild(node179);
            node170.SetHasEvents(node170.HasEvents() | node179.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node181 node181 = new Action_bt_BaseAI_NpcAI_node181();
            node181.SetClassNameString("Action");
            node181.SetId((int)181);
            node170.AddChild(node181);
            node170.SetHasEvents(node170.HasEvents() | node181.HasEvents());
            node166.SetHasEvents(node166.HasEvents() | node170.HasEvents());
            /// IfElse
            IfElse node67 = new IfElse();
            // node67 is node166's else-branch. Success of node185 runs the action node79, and
            // failure moves to node80, where node186 chooses between two two-option random
            // selectors.
            node67.SetClassNameString("IfElse");
            node67.SetId((int)67);
            node166.AddChild(node67);
            /// CustomScript
            CustomScript_bt_BaseAI_NpcAI_node185 node185 = new CustomScript_bt_BaseAI_NpcAI_node185();
            node185.SetClassNameString("CustomScript");
            node185.SetId((int)185);
            node67.AddChild(node185);
            node67.SetHasEvents(node67.HasEvents() | node185.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node79 node79 = new Action_bt_BaseAI_NpcAI_node79();
            node79.SetClassNameString("Action");
            node79.SetId((int)79);
            node67.AddChild(node79);
            node67.SetHasEvents(node67.HasEvents() | node79.HasEvents());
            /// IfElse
            IfElse node80 = new IfElse();
            node80.SetClassNameString("IfElse");
            node80.SetId((int)80);
            node67.AddChild(node80);
            /// CustomScript
            CustomScript_bt_BaseAI_NpcAI_node186 node186 = new CustomScript_bt_BaseAI_NpcAI_node186();
            node186.SetClassNameString("CustomScript");
            node186.SetId((int)186);
            node80.AddChild(node186);
            node80.SetHasEvents(node80.HasEvents() | node186.HasEvents());
            /// SelectorProbability
            SelectorProbability_bt_BaseAI_NpcAI_node219 node219 = new SelectorProbability_bt_BaseAI_NpcAI_node219();
            // node219 and node261 each draw between one action (node258 or node265) and a Noop
            // (node260 or node267). The Noop's weight, set in its generated class, gives the
            // chance that nothing is done on that pass. With weights of 3 for the action and 1 for
            // the Noop, for example, the action would run about three times in four.
            node219.SetClassNameString("SelectorProbability");
            node219.SetId((int)219);
            node80.AddChild(node219);
            /// DecoratorWeight
            DecoratorWeight_bt_BaseAI_NpcAI_node220 node220 = new DecoratorWeight_bt_BaseAI_NpcAI_node220();
            node220.SetClassNameString("DecoratorWeight");
            node220.SetId((int)220);
            node219.AddChild(node220);
            /// Action
            Action_bt_BaseAI_NpcAI_node258 node258 = new Action_bt_BaseAI_NpcAI_node258();
            node258.SetClassNameString("Action");
            node258.SetId((int)258);
            node220.AddChild(node258);
            node220.SetHasEvents(node220.HasEvents() | node258.HasEvents());
            node219.SetHasEvents(node219.HasEvents() | node220.HasEvents());
            /// DecoratorWeight
            DecoratorWeight_bt_BaseAI_NpcAI_node259 node259 = new DecoratorWeight_bt_BaseAI_NpcAI_node259();
            node259.SetClassNameString("DecoratorWeight");
            node259.SetId((int)259);
            node219.AddChild(node259);
            /// Noop
            Noop node260 = new Noop();
            node260.SetClassNameString("Noop");
            node260.SetId((int)260);
            node259.AddChild(node260);
            node259.SetHasEvents(node259.HasEvents() | node260.HasEvents());
            node219.SetHasEvents(node219.HasEvents() | node259.HasEvents());
            node80.SetHasEvents(node80.HasEvents() | node219.HasEvents());
            /// SelectorProbability
            SelectorProbability_bt_BaseAI_NpcAI_node261 node261 = new SelectorProbability_bt_BaseAI_NpcAI_node261();
            node261.SetClassNameString("SelectorProbability");
            node261.SetId((int)261);
            node80.AddChild(node261);
            /// DecoratorWeight
            DecoratorWeight_bt_BaseAI_NpcAI_node262 node262 = new DecoratorWeight_bt_BaseAI_NpcAI_node262();
            node262.SetClassNameString("DecoratorWeight");
            node262.SetId((int)262);
            node261.AddChild(node262);
            /// Action
            Action_bt_BaseAI_NpcAI_node265 node265 = new Action_bt_BaseAI_NpcAI_node265();
            node265.SetClassNameString("Action");
            node265.SetId((int)265);
            node262.AddChild(node265);
            node262.SetHasEvents(node262.HasEvents() | node265.HasEvents());
            node261.SetHasEvents(node261.HasEvents() | node262.HasEvents());
            /// DecoratorWeight
            DecoratorWeight_bt_BaseAI_NpcAI_node266 node266 = new DecoratorWeight_bt_BaseAI_NpcAI_node266();
            node266.SetClassNameString("DecoratorWeight");
            node266.SetId((int)266);
            node261.AddChild(node266);
            /// Noop
            Noop node267 = new Noop();
            node267.SetClassNameString("Noop");
            node267.SetId((int)267);
            node266.AddChild(node267);
            node266.SetHasEvents(node266.HasEvents() | node267.HasEvents());
            node261.SetHasEvents(node261.HasEvents() | node266.HasEvents());
            node80.SetHasEvents(node80.HasEvents() | node261.HasEvents());
            node67.SetHasEvents(node67.HasEvents() | node80.HasEvents());
            node166.SetHasEvents(node166.HasEvents() | node67.HasEvents());
            // node173's flag takes node166's only now, after node67 and both random selectors are
            // merged. node384 is built next.
            node173.SetHasEvents(node173.HasEvents() | node166.HasEvents());
            /// IfElse
            IfElse node384 = new IfElse();
            // node384 runs after node166 in node173. node56 gates node325, whose condition node326
            // opens a Sequence of the assignment node328 and a two-step chain that tests node330
            // and then node333 for the actions node296 or node299.
            node384.SetClassNameString("IfElse");
            node384.SetId((int)384);
            node173.AddChild(node384);
            /// CustomScript
            CustomScript_bt_BaseAI_NpcAI_node56 node56 = new CustomScript_bt_BaseAI_NpcAI_node56();
            node56.SetClassNameString("CustomScript");
            node56.SetId((int)56);
            node384.AddChild(node56);
            node384.SetHasEvents(node384.HasEvents() | node56.HasEvents());
            /// IfElse
            IfElse node325 = new IfElse();
            node325.SetClassNameString("IfElse");
            node325.SetId((int)325);
            node384.AddChild(node325);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node326 node326 = new Condition_bt_BaseAI_NpcAI_node326();
            node326.SetClassNameString("Condition");
            node326.SetId((int)326);
            node325.AddChild(node326);
            node325.SetHasEvents(node325.HasEvents() | node326.HasEvents());
            /// Sequence
            Sequence node327 = new Sequence();
            node327.SetClassNameString("Sequence");
            node327.SetId((int)327);
            node325.AddChild(node327);
            /// Assignment
            Assignment_bt_BaseAI_NpcAI_node328 node328 = new Assignment_bt_BaseAI_NpcAI_node328();
            node328.SetClassNameString("Assignment");
            node328.SetId((int)328);
            node327.AddChild(node328);
            node327.SetHasEvents(node327.HasEvents() | node328.HasEvents());
            /// IfElse
            IfElse node329 = new IfElse();
            node329.SetClassNameString("IfElse");
            node329.SetId((int)329);
            node327.AddChild(node329);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node330 node330 = new Condition_bt_BaseAI_NpcAI_node330();
            node330.SetClassNameString("Condition");
            node330.SetId((int)330);
            node329.AddChild(node330);
            node329.SetHasEvents(node329.HasEvents() | node330.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node296 node296 = new Action_bt_BaseAI_NpcAI_node296();
            node296.SetClassNameString("Action");
            node296.SetId((int)296);
            node329.AddChild(node296);
            node329.SetHasEvents(node329.HasEvents() | node296.HasEvents());
            /// IfElse
            IfElse node332 = new IfElse();
            node332.SetClassNameString("IfElse");
            node332.SetId((int)332);
            node329.AddChild(node332);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node333 node333 = new Condition_bt_BaseAI_NpcAI_node333();
            node333.SetClassNameString("Condition");
            node333.SetId((int)333);
            node332.AddChild(node333);
            node332.SetHasEvents(node332.HasEvents() | node333.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node299 node299 = new Action_bt_BaseAI_NpcAI_node299();
            node299.SetClassNameString("Action");
            node299.SetId((int)299);
            node332.AddChild(node299);
            node332.SetHasEvents(node332.HasEvents() | node299.HasEvents());
            /// Noop
            Noop node335 = new Noop();
            node335.SetClassNameString("Noop");
            node335.SetId((int)335);
            node332.AddChild(node335);
            node332.SetHasEvents(node332.HasEvents() | node335.HasEvents());
            node329.SetHasEvents(node329.HasEvents() | node332.HasEvents());
            node327.SetHasEvents(node327.HasEvents() | node329.HasEvents());
            node325.SetHasEvents(node325.HasEvents() | node327.HasEvents());
            /// Noop
            Noop node70 = new Noop();
            node70.SetClassNameString("Noop");
            node70.SetId((int)70);
            // node70 is node325's else, and node386, a few lines down, is node384's else. Either
            // Noop lets node173 finish with success when its condition fails.
            node325.AddChild(node70);
            node325.SetHasEvents(node325.HasEvents() | node70.HasEvents());
            node384.SetHasEvents(node384.HasEvents() | node325.HasEvents());
            /// Noop
            Noop node386 = new Noop();
            node386.SetClassNameString("Noop");
            node386.SetId((int)386);
            node384.AddChild(node386);
            node384.SetHasEvents(node384.HasEvents() | node386.HasEvents());
            node173.SetHasEvents(node173.HasEvents() | node384.HasEvents());
            node144.SetHasEvents(node144.HasEvents() | node173.HasEvents());
            // node144's whole subtree is merged at this point. node205 reads its flag before its
            // own else-branch node440 is created.
            node205.SetHasEvents(node205.HasEvents() | node144.HasEvents());
            /// Sequence
            Sequence node440 = new Sequence();
            node440.SetClassNameString("Sequence");
            node440.SetId((int)440);
            node205.AddChild(node440);
            /// Action
            Action_bt_BaseAI_NpcAI_node76 node76 = new Action_bt_BaseAI_NpcAI_node76();
            node76.SetClassNameString("Action");
            node76.SetId((int)76);
            node440.AddChild(node76);
            node440.SetHasEvents(node440.HasEvents() | node76.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node109 node109 = new Action_bt_BaseAI_NpcAI_node109();
            node109.SetClassNameString("Action");
            node109.SetId((int)109);
            node440.AddChild(node109);
            node440.SetHasEvents(node440.HasEvents() | node109.HasEvents());
            /// Method
            Assignment_bt_BaseAI_NpcAI_node222 node222 = new Assignment_bt_BaseAI_NpcAI_node222();
            node222.SetClassNameString("Assignment");
            node222.SetId((int)222);
            node440.AddChild(node222);
            node440.SetHasEvents(node440.HasEvents() | node222.HasEvents());
            node205.SetHasEvents(node205.HasEvents() | node440.HasEvents());
            node177.SetHasEvents(node177.HasEvents() | node205.HasEvents());
            // node177 is complete, and node9 takes its flag before its last option node228 is
            // built.
            node9.SetHasEvents(node9.HasEvents() | node177.HasEvents());
            /// WithPrecondition
            WithPrecondition node228 = new WithPrecondition();
            // node228 is node9's last option, gated by node229. node254 then picks between the
            // Sequences node253 and node255.
            node228.SetClassNameString("WithPrecondition");
            node228.SetId((int)228);
            node9.AddChild(node228);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node229 node229 = new Condition_bt_BaseAI_NpcAI_node229();
            node229.SetClassNameString("Condition");
            node229.SetId((int)229);
            node228.AddChild(node229);
            node228.SetHasEvents(node228.HasEvents() | node229.HasEvents());
            /// IfElse
            IfElse node230 = new IfElse();
            node230.SetClassNameString("IfElse");
            node230.SetId((int)230);
            node228.AddChild(node230);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node254 node254 = new Condition_bt_BaseAI_NpcAI_node254();
            node254.SetClassNameString("Condition");
            node254.SetId((int)254);
            node230.AddChild(node254);
            node230.SetHasEvents(node230.HasEvents() | node254.HasEvents());
            /// Sequence
            Sequence node253 = new Sequence();
            node253.SetClassNameString("Sequence");
            node253.SetId((int)253);
            node230.AddChild(node253);
            /// Action
            Noop node231 = new Noop();
            node231.SetClassNameString("Noop");
            node231.SetId((int)231);
            node253.AddChild(node231);
            node253.SetHasEvents(node253.HasEvents() | node231.HasEvents());
            /// Action
            Noop node232 = new Noop();
            node232.SetClassNameString("Noop");
            node232.SetId((int)232);
            node253.AddChild(node232);
            node253.SetHasEvents(node253.HasEvents() | node232.HasEvents());
            /// Action
            Noop node233 = new Noop();
            node233.SetClassNameString("Noop");
            node233.SetId((int)233);
            node253.AddChild(node233);
            node253.SetHasEvents(node253.HasEvents() | node233.HasEvents());
            /// Action
            Noop node234 = new Noop();
            node234.SetClassNameString("Noop");
            node234.SetId((int)234);
            node253.AddChild(node234);
            node253.SetHasEvents(node253.HasEvents() | node234.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node435 node435 = new Action_bt_BaseAI_NpcAI_node435();
            // After its leading Noops, node253 runs the action node435, the IfElse node235, the
            // action node252 and the Wait node187 in that order, and a failure at any step stops
            // the rest.
            node435.SetClassNameString("Action");
            node435.SetId((int)435);
            node253.AddChild(node435);
            node253.SetHasEvents(node253.HasEvents() | node435.HasEvents());
            /// IfElse
            IfElse node235 = new IfElse();
            node235.SetClassNameString("IfElse");
            node235.SetId((int)235);
            node253.AddChild(node235);
            /// And
            And node242 = new And();
            // In node235, both node237 and node349 must succeed for node236 (the action node77
            // then the Wait node347) to run. Otherwise the Noop node240 lets node253 continue to
            // node252.
            node242.SetClassNameString("And");
            node242.SetId((int)242);
            node235.AddChild(node242);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node237 node237 = new Condition_bt_BaseAI_NpcAI_node237();
            node237.SetClassNameString("Condition");
            node237.SetId((int)237);
            node242.AddChild(node237);
            node242.SetHasEvents(node242.HasEvents() | node237.HasEvents());
            /// Condition
            Condition_bt_BaseAI_NpcAI_node349 node349 = new Condition_bt_BaseAI_NpcAI_node349();
            node349.SetClassNameString("Condition");
            node349.SetId((int)349);
            node242.AddChild(node349);
            node242.SetHasEvents(node242.HasEvents() | node349.HasEvents());
            node235.SetHasEvents(node235.HasEvents() | node242.HasEvents());
            /// Sequence
            Sequence node236 = new Sequence();
            node236.SetClassNameString("Sequence");
            node236.SetId((int)236);
            node235.AddChild(node236);
            /// Action
            Action_bt_BaseAI_NpcAI_node77 node77 = new Action_bt_BaseAI_NpcAI_node77();
            node77.SetClassNameString("Action");
            node77.SetId((int)77);
            node236.AddChild(node77);
            node236.SetHasEvents(node236.HasEvents() | node77.HasEvents());
            /// Wait
            Wait_bt_BaseAI_NpcAI_node347 node347 = new Wait_bt_BaseAI_NpcAI_node347();
            node347.SetClassNameString("Wait");
            node347.SetId((int)347);
            node236.AddChild(node347);
            node236.SetHasEvents(node236.HasEvents() | node347.HasEvents());
            node235.SetHasEvents(node235.HasEvents() | node236.HasEvents());
            /// Noop
            Noop node240 = new Noop();
            node240.SetClassNameString("Noop");
            node240.SetId((int)240);
            node235.AddChild(node240);
            node235.SetHasEvents(node235.HasEvents() | node240.HasEvents());
            node253.SetHasEvents(node253.HasEvents() | node235.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node252 node252 = new Action_bt_BaseAI_NpcAI_node252();
            node252.SetClassNameString("Action");
            node252.SetId((int)252);
            node253.AddChild(node252);
            node253.SetHasEvents(node253.HasEvents() | node252.HasEvents());
            /// Wait
            Wait_bt_BaseAI_NpcAI_node187 node187 = new Wait_bt_BaseAI_NpcAI_node187();
            node187.SetClassNameString("Wait");
            node187.SetId((int)187);
            node253.AddChild(node187);
            node253.SetHasEvents(node253.HasEvents() | node187.HasEvents());
            node230.SetHasEvents(node230.HasEvents() | node253.HasEvents());
            /// Sequence
            Sequence node255 = new Sequence();
            // node255 is node230's else-branch. After its leading Noop it runs the actions node88
            // and node78 and the assignments node11 and node256.
            node255.SetClassNameString("Sequence");
            node255.SetId((int)255);
            node230.AddChild(node255);
            /// Noop
            Noop node257 = new Noop();
            node257.SetClassNameString("Noop");
            node257.SetId((int)257);
            node255.AddChild(node257);
            node255.SetHasEvents(node255.HasEvents() | node257.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node88 node88 = new Action_bt_BaseAI_NpcAI_node88();
            node88.SetClassNameString("Action");
            node88.SetId((int)88);
            node255.AddChild(node88);
            node255.SetHasEvents(node255.HasEvents() | node88.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node78 node78 = new Action_bt_BaseAI_NpcAI_node78();
            node78.SetClassNameString("Action");
            node78.SetId((int)78);
            node255.AddChild(node78);
            node255.SetHasEvents(node255.HasEvents() | node78.HasEvents());
            /// Method
            Assignment_bt_BaseAI_NpcAI_node11 node11 = new Assignment_bt_BaseAI_NpcAI_node11();
            node11.SetClassNameString("Assignment");
            node11.SetId((int)11);
            node255.AddChild(node11);
            node255.SetHasEvents(node255.HasEvents() | node11.HasEvents());
            /// Method
            Assignment_bt_BaseAI_NpcAI_node256 node256 = new Assignment_bt_BaseAI_NpcAI_node256();
            node256.SetClassNameString("Assignment");
            node256.SetId((int)256);
            node255.AddChild(node256);
            node255.SetHasEvents(node255.HasEvents() | node256.HasEvents());
            node230.SetHasEvents(node230.HasEvents() | node255.HasEvents());
            node228.SetHasEvents(node228.HasEvents() | node230.HasEvents());
            node9.SetHasEvents(node9.HasEvents() | node228.HasEvents());
            // node8's flag is settled only now, once all four options under node9 are merged.
            // node26 reads it before node34, node28 and node21 are added.
            node8.SetHasEvents(node8.HasEvents() | node9.HasEvents());
            node26.SetHasEvents(node26.HasEvents() | node8.HasEvents());
            /// WithPrecondition
            WithPrecondition node34 = new WithPrecondition();
            // node34 is node26's second option. Its action is a Sequence holding only a Noop, so
            // when node20 fails and node35 succeeds this branch succeeds without doing anything.
            // While that holds, it also keeps node28 and node21 from running.
            node34.SetClassNameString("WithPrecondition");
            node34.SetId((int)34);
            node26.AddChild(node34);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node35 node35 = new Condition_bt_BaseAI_NpcAI_node35();
            node35.SetClassNameString("Condition");
            node35.SetId((int)35);
            node34.AddChild(node35);
            node34.SetHasEvents(node34.HasEvents() | node35.HasEvents());
            /// Sequence
            Sequence node36 = new Sequence();
            node36.SetClassNameString("Sequence");
            node36.SetId((int)36);
            node34.AddChild(node36);
            /// Noop
            Noop node37 = new Noop();
            node37.SetClassNameString("Noop");
            node37.SetId((int)37);
            node36.AddChild(node37);
            node36.SetHasEvents(node36.HasEvents() | node37.HasEvents());
            node34.SetHasEvents(node34.HasEvents() | node36.HasEvents());
            node26.SetHasEvents(node26.HasEvents() | node34.HasEvents());
            /// WithPrecondition
            WithPrecondition node28 = new WithPrecondition();
            node28.SetClassNameString("WithPrecondition");
            node28.SetId((int)28);
            // node28 is node26's third option, gated by node29. Its action is the four-step
            // Sequence node24.
            node26.AddChild(node28);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node29 node29 = new Condition_bt_BaseAI_NpcAI_node29();
            node29.SetClassNameString("Condition");
            node29.SetId((int)29);
            node28.AddChild(node29);
            node28.SetHasEvents(node28.HasEvents() | node29.HasEvents());
            /// Sequence
            Sequence node24 = new Sequence();
            // node24 runs the IfElse node61, the IfElse node82, the action node103 and then the
            // SelectorLoop node45, stopping at the first failure.
            node24.SetClassNameString("Sequence");
            node24.SetId((int)24);
            node28.AddChild(node24);
            /// IfElse
            IfElse node61 = new IfElse();
            node61.SetClassNameString("IfElse");
            node61.SetId((int)61);
            node24.AddChild(node61);
            /// And
            And node14 = new And();
            // If node436 and node15 both succeed, node61 runs node16: two Noops, the Wait node350
            // and the assignments node53 and node18. Otherwise the random selector node62 picks
            // one of three options.
            node14.SetClassNameString("And");
            node14.SetId((int)14);
            node61.AddChild(node14);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node436 node436 = new Condition_bt_BaseAI_NpcAI_node436();
            node436.SetClassNameString("Condition");
            node436.SetId((int)436);
            node14.AddChild(node436);
            node14.SetHasEvents(node14.HasEvents() | node436.HasEvents());
            /// Condition
            Condition_bt_BaseAI_NpcAI_node15 node15 = new Condition_bt_BaseAI_NpcAI_node15();
            node15.SetClassNameString("Condition");
            node15.SetId((int)15);
            node14.AddChild(node15);
            node14.SetHasEvents(node14.HasEvents() | node15.HasEvents());
            node61.SetHasEvents(node61.HasEvents() | node14.HasEvents());
            /// Sequence
            Sequence node16 = new Sequence();
            node16.SetClassNameString("Sequence");
            node16.SetId((int)16);
            node61.AddChild(node16);
            /// Noop
            Noop node17 = new Noop();
            node17.SetClassNameString("Noop");
            node17.SetId((int)17);
            node16.AddChild(node17);
            node16.SetHasEvents(node16.HasEvents() | node17.HasEvents());
            /// Noop
            Noop node86 = new Noop();
            node86.SetClassNameString("Noop");
            node86.SetId((int)86);
            node16.AddChild(node86);
            node16.SetHasEvents(node16.HasEvents() | node86.HasEvents());
            /// Wait
            Wait_bt_BaseAI_NpcAI_node350 node350 = new Wait_bt_BaseAI_NpcAI_node350();
            node350.SetClassNameString("Wait");
            node350.SetId((int)350);
            node16.AddChild(node350);
            node16.SetHasEvents(node16.HasEvents() | node350.HasEvents());
            /// Method
            Assignment_bt_BaseAI_NpcAI_node53 node53 = new Assignment_bt_BaseAI_NpcAI_node53();
            node53.SetClassNameString("Assignment");
            node53.SetId((int)53);
            node16.AddChild(node53);
            node16.SetHasEvents(node16.HasEvents() | node53.HasEvents());
            /// Method
            Assignment_bt_BaseAI_NpcAI_node18 node18 = new Assignment_bt_BaseAI_NpcAI_node18();
            node18.SetClassNameString("Assignment");
            node18.SetId((int)18);
            node16.AddChild(node18);
            node16.SetHasEvents(node16.HasEvents() | node18.HasEvents());
            node61.SetHasEvents(node61.HasEvents() | node16.HasEvents());
            /// SelectorProbability
            SelectorProbability_bt_BaseAI_NpcAI_node62 node62 = new SelectorProbability_bt_BaseAI_NpcAI_node62();
            // node62's options are the Noop node40, the action node64 and the Noop node52, each
            // under its own DecoratorWeight. Two of the three do nothing, so how often node64 runs
            // depends only on node63's weight against the sum of all three.
            node62.SetClassNameString("SelectorProbability");
            node62.SetId((int)62);
            node61.AddChild(node62);
            /// DecoratorWeight
            DecoratorWeight_bt_BaseAI_NpcAI_node91 node91 = new DecoratorWeight_bt_BaseAI_NpcAI_node91();
            node91.SetClassNameString("DecoratorWeight");
            node91.SetId((int)91);
            node62.AddChild(node91);
            /// Noop
            Noop node40 = new Noop();
            node40.SetClassNameString("Noop");
            node40.SetId((int)40);
            node91.AddChild(node40);
            node91.SetHasEvents(node91.HasEvents() | node40.HasEvents());
            node62.SetHasEvents(node62.HasEvents() | node91.HasEvents());
            /// DecoratorWeight
            DecoratorWeight_bt_BaseAI_NpcAI_node63 node63 = new DecoratorWeight_bt_BaseAI_NpcAI_node63();
            node63.SetClassNameString("DecoratorWeight");
            node63.SetId((int)63);
            node62.AddChild(node63);
            /// Action
            Action_bt_BaseAI_NpcAI_node64 node64 = new Action_bt_BaseAI_NpcAI_node64();
            node64.SetClassNameString("Action");
            node64.SetId((int)64);
            node63.AddChild(node64);
            node63.SetHasEvents(node63.HasEvents() | node64.HasEvents());
            node62.SetHasEvents(node62.HasEvents() | node63.HasEvents());
            /// DecoratorWeight
            DecoratorWeight_bt_BaseAI_NpcAI_node51 node51 = new DecoratorWeight_bt_BaseAI_NpcAI_node51();
            node51.SetClassNameString("DecoratorWeight");
            node51.SetId((int)51);
            node62.AddChild(node51);
            /// Noop
            Noop node52 = new Noop();
            node52.SetClassNameString("Noop");
            node52.SetId((int)52);
            node51.AddChild(node52);
            node51.SetHasEvents(node51.HasEvents() | node52.HasEvents());
            node62.SetHasEvents(node62.HasEvents() | node51.HasEvents());
            node61.SetHasEvents(node61.HasEvents() | node62.HasEvents());
            node24.SetHasEvents(node24.HasEvents() | node61.HasEvents());
            /// IfElse
            IfElse node82 = new IfElse();
            // node82 turns node101 into a gate for the rest of node24. The True node succeeds and
            // the False node fails, so when node101 fails, node82 fails and node24 stops before
            // node103 and node45.
            node82.SetClassNameString("IfElse");
            node82.SetId((int)82);
            node24.AddChild(node82);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node101 node101 = new Condition_bt_BaseAI_NpcAI_node101();
            node101.SetClassNameString("Condition");
            node101.SetId((int)101);
            node82.AddChild(node101);
            node82.SetHasEvents(node82.HasEvents() | node101.HasEvents());
            /// True
            True node25 = new True();
            node25.SetClassNameString("True");
            node25.SetId((int)25);
            node82.AddChild(node25);
            node82.SetHasEvents(node82.HasEvents() | node25.HasEvents());
            /// False
            False node102 = new False();
            node102.SetClassNameString("False");
            node102.SetId((int)102);
            node82.AddChild(node102);
            node82.SetHasEvents(node82.HasEvents() | node102.HasEvents());
            node24.SetHasEvents(node24.HasEvents() | node82.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node103 node103 = new Action_bt_BaseAI_NpcAI_node103();
            node103.SetClassNameString("Action");
            node103.SetId((int)103);
            // node103 runs only when node61's chosen branch succeeded and node101 succeeded,
            // because each earlier step in node24 must succeed first.
            node24.AddChild(node103);
            node24.SetHasEvents(node24.HasEvents() | node103.HasEvents());
            /// SelectorLoop
            SelectorLoop node45 = new SelectorLoop();
            // node45 is node24's last step. It picks between node46 (precondition node47) and
            // node44 (precondition node49), and each of them wraps a further three-option
            // SelectorLoop.
            node45.SetClassNameString("SelectorLoop");
            node45.SetId((int)45);
            node24.AddChild(node45);
            /// WithPrecondition
            WithPrecondition node46 = new WithPrecondition();
            node46.SetClassNameString("WithPrecondition");
            node46.SetId((int)46);
            node45.AddChild(node46);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node47 node47 = new Condition_bt_BaseAI_NpcAI_node47();
            node47.SetClassNameString("Condition");
            node47.SetId((int)47);
            node46.AddChild(node47);
            node46.SetHasEvents(node46.HasEvents() | node47.HasEvents());
            /// SelectorLoop
            SelectorLoop node48 = new SelectorLoop();
            node48.SetClassNameString("SelectorLoop");
            node48.SetId((int)48);
            node46.AddChild(node48);
            /// WithPrecondition
            WithPrecondition node104 = new WithPrecondition();
            // node48's options in priority order are node104 (node188, a Noop), node190 (node191,
            // the actions node307 and node274) and node275 (node276, the actions node308 and
            // node280).
            node104.SetClassNameString("WithPrecondition");
            node104.SetId((int)104);
            node48.AddChild(node104);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node188 node188 = new Condition_bt_BaseAI_NpcAI_node188();
            node188.SetClassNameString("Condition");
            node188.SetId((int)188);
            node104.AddChild(node188);
            node104.SetHasEvents(node104.HasEvents() | node188.HasEvents());
            /// Sequence
            Sequence node271 = new Sequence();
            node271.SetClassNameString("Sequence");
            node271.SetId((int)271);
            node104.AddChild(node271);
            /// Noop
            Noop node189 = new Noop();
            node189.SetClassNameString("Noop");
            node189.SetId((int)189);
            node271.AddChild(node189);
            node271.SetHasEvents(node271.HasEvents() | node189.HasEvents());
            node104.SetHasEvents(node104.HasEvents() | node271.HasEvents());
            node48.SetHasEvents(node48.HasEvents() | node104.HasEvents());
            /// WithPrecondition
            WithPrecondition node190 = new WithPrecondition();
            node190.SetClassNameString("WithPrecondition");
            node190.SetId((int)190);
            node48.AddChild(node190);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node191 node191 = new Condition_bt_BaseAI_NpcAI_node191();
            node191.SetClassNameString("Condition");
            node191.SetId((int)191);
            node190.AddChild(node191);
            node190.SetHasEvents(node190.HasEvents() | node191.HasEvents());
            /// Sequence
            Sequence node273 = new Sequence();
            node273.SetClassNameString("Sequence");
            node273.SetId((int)273);
            // Within node273, node274 runs only after node307 succeeds. The same two-action order
            // holds in node277, node286 and node303.
            node190.AddChild(node273);
            /// Action
            Action_bt_BaseAI_NpcAI_node307 node307 = new Action_bt_BaseAI_NpcAI_node307();
            node307.SetClassNameString("Action");
            node307.SetId((int)307);
            node273.AddChild(node307);
            node273.SetHasEvents(node273.HasEvents() | node307.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node274 node274 = new Action_bt_BaseAI_NpcAI_node274();
            node274.SetClassNameString("Action");
            node274.SetId((int)274);
            node273.AddChild(node274);
            node273.SetHasEvents(node273.HasEvents() | node274.HasEvents());
            node190.SetHasEvents(node190.HasEvents() | node273.HasEvents());
            node48.SetHasEvents(node48.HasEvents() | node190.HasEvents());
            /// WithPrecondition
            WithPrecondition node275 = new WithPrecondition();
            node275.SetClassNameString("WithPrecondition");
            node275.SetId((int)275);
            node48.AddChild(node275);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node276 node276 = new Condition_bt_BaseAI_NpcAI_node276();
            node276.SetClassNameString("Condition");
            node276.SetId((int)276);
            node275.AddChild(node276);
            node275.SetHasEvents(node275.HasEvents() | node276.HasEvents());
            /// Sequence
            Sequence node277 = new Sequence();
            node277.SetClassNameString("Sequence");
            node277.SetId((int)277);
            node275.AddChild(node277);
            /// Action
            Action_bt_BaseAI_NpcAI_node308 node308 = new Action_bt_BaseAI_NpcAI_node308();
            node308.SetClassNameString("Action");
            node308.SetId((int)308);
            node277.AddChild(node308);
            node277.SetHasEvents(node277.HasEvents() | node308.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node280 node280 = new Action_bt_BaseAI_NpcAI_node280();
            node280.SetClassNameString("Action");
            node280.SetId((int)280);
            node277.AddChild(node280);
            node277.SetHasEvents(node277.HasEvents() | node280.HasEvents());
            node275.SetHasEvents(node275.HasEvents() | node277.HasEvents());
            node48.SetHasEvents(node48.HasEvents() | node275.HasEvents());
            node46.SetHasEvents(node46.HasEvents() | node48.HasEvents());
            // node45 takes node46's finished flag before its second option node44 is built.
            node45.SetHasEvents(node45.HasEvents() | node46.HasEvents());
            /// WithPrecondition
            WithPrecondition node44 = new WithPrecondition();
            node44.SetClassNameString("WithPrecondition");
            node44.SetId((int)44);
            node45.AddChild(node44);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node49 node49 = new Condition_bt_BaseAI_NpcAI_node49();
            node49.SetClassNameString("Condition");
            node49.SetId((int)49);
            node44.AddChild(node49);
            node44.SetHasEvents(node44.HasEvents() | node49.HasEvents());
            /// SelectorLoop
            SelectorLoop node50 = new SelectorLoop();
            node50.SetClassNameString("SelectorLoop");
            node50.SetId((int)50);
            node44.AddChild(node50);
            /// WithPrecondition
            WithPrecondition node272 = new WithPrecondition();
            // node50 has the same three-option form as node48: node272 (node281, a Noop), node284
            // (node285, the actions node287 and node288) and node289 (node301, the actions node305
            // and node306).
            node272.SetClassNameString("WithPrecondition");
            node272.SetId((int)272);
            node50.AddChild(node272);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node281 node281 = new Condition_bt_BaseAI_NpcAI_node281();
            node281.SetClassNameString("Condition");
            node281.SetId((int)281);
            node272.AddChild(node281);
            node272.SetHasEvents(node272.HasEvents() | node281.HasEvents());
            /// Sequence
            Sequence node282 = new Sequence();
            node282.SetClassNameString("Sequence");
            node282.SetId((int)282);
            node272.AddChild(node282);
            /// Noop
            Noop node283 = new Noop();
            node283.SetClassNameString("Noop");
            node283.SetId((int)283);
            node282.AddChild(node283);
            node282.SetHasEvents(node282.HasEvents() | node283.HasEvents());
            node272.SetHasEvents(node272.HasEvents() | node282.HasEvents());
            node50.SetHasEvents(node50.HasEvents() | node272.HasEvents());
            /// WithPrecondition
            WithPrecondition node284 = new WithPrecondition();
            node284.SetClassNameString("WithPrecondition");
            node284.SetId((int)284);
            node50.AddChild(node284);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node285 node285 = new Condition_bt_BaseAI_NpcAI_node285();
            node285.SetClassNameString("Condition");
            node285.SetId((int)285);
            node284.AddChild(node285);
            node284.SetHasEvents(node284.HasEvents() | node285.HasEvents());
            /// Sequence
            Sequence node286 = new Sequence();
            node286.SetClassNameString("Sequence");
            node286.SetId((int)286);
            node284.AddChild(node286);
            /// Action
            Action_bt_BaseAI_NpcAI_node287 node287 = new Action_bt_BaseAI_NpcAI_node287();
            node287.SetClassNameString("Action");
            node287.SetId((int)287);
            node286.AddChild(node287);
            node286.SetHasEvents(node286.HasEvents() | node287.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node288 node288 = new Action_bt_BaseAI_NpcAI_node288();
            node288.SetClassNameString("Action");
            node288.SetId((int)288);
            node286.AddChild(node288);
            node286.SetHasEvents(node286.HasEvents() | node288.HasEvents());
            node284.SetHasEvents(node284.HasEvents() | node286.HasEvents());
            node50.SetHasEvents(node50.HasEvents() | node284.HasEvents());
            /// WithPrecondition
            WithPrecondition node289 = new WithPrecondition();
            node289.SetClassNameString("WithPrecondition");
            node289.SetId((int)289);
            node50.AddChild(node289);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node301 node301 = new Condition_bt_BaseAI_NpcAI_node301();
            node301.SetClassNameString("Condition");
            node301.SetId((int)301);
            node289.AddChild(node301);
            node289.SetHasEvents(node289.HasEvents() | node301.HasEvents());
            /// Sequence
            Sequence node303 = new Sequence();
            node303.SetClassNameString("Sequence");
            node303.SetId((int)303);
            node289.AddChild(node303);
            /// Action
            Action_bt_BaseAI_NpcAI_node305 node305 = new Action_bt_BaseAI_NpcAI_node305();
            node305.SetClassNameString("Action");
            node305.SetId((int)305);
            node303.AddChild(node305);
            node303.SetHasEvents(node303.HasEvents() | node305.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node306 node306 = new Action_bt_BaseAI_NpcAI_node306();
            node306.SetClassNameString("Action");
            node306.SetId((int)306);
            node303.AddChild(node306);
            node303.SetHasEvents(node303.HasEvents() | node306.HasEvents());
            node289.SetHasEvents(node289.HasEvents() | node303.HasEvents());
            node50.SetHasEvents(node50.HasEvents() | node289.HasEvents());
            node44.SetHasEvents(node44.HasEvents() | node50.HasEvents());
            node45.SetHasEvents(node45.HasEvents() | node44.HasEvents());
            node24.SetHasEvents(node24.HasEvents() | node45.HasEvents());
            node28.SetHasEvents(node28.HasEvents() | node24.HasEvents());
            // node28 is complete here, and node26 takes its flag before its last option node21 is
            // added.
            node26.SetHasEvents(node26.HasEvents() | node28.HasEvents());
            /// WithPrecondition
            WithPrecondition node21 = new WithPrecondition();
            // node21 is node26's lowest-priority option, gated by node30, and its action Sequence
            // holds only the Noop node33.
            node21.SetClassNameString("WithPrecondition");
            node21.SetId((int)21);
            node26.AddChild(node21);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node30 node30 = new Condition_bt_BaseAI_NpcAI_node30();
            node30.SetClassNameString("Condition");
            node30.SetId((int)30);
            node21.AddChild(node30);
            node21.SetHasEvents(node21.HasEvents() | node30.HasEvents());
            /// Sequence
            Sequence node31 = new Sequence();
            node31.SetClassNameString("Sequence");
            node31.SetId((int)31);
            node21.AddChild(node31);
            /// Noop
            Noop node33 = new Noop();
            node33.SetClassNameString("Noop");
            node33.SetId((int)33);
            node31.AddChild(node33);
            node31.SetHasEvents(node31.HasEvents() | node33.HasEvents());
            node21.SetHasEvents(node21.HasEvents() | node31.HasEvents());
            node26.SetHasEvents(node26.HasEvents() | node21.HasEvents());
            // With node26 complete, node6 and then node5 take its flag. node4, the second
            // top-level option, is built afterwards and merged into node5 at the end.
            node6.SetHasEvents(node6.HasEvents() | node26.HasEvents());
            node5.SetHasEvents(node5.HasEvents() | node6.HasEvents());
            /// WithPrecondition
            WithPrecondition node4 = new WithPrecondition();
            // node4 is node5's second option, tried when node7 fails. node32 gates the
            // SelectorLoop node38, which chooses between node39 and node424.
            node4.SetClassNameString("WithPrecondition");
            node4.SetId((int)4);
            node5.AddChild(node4);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node32 node32 = new Condition_bt_BaseAI_NpcAI_node32();
            node32.SetClassNameString("Condition");
            node32.SetId((int)32);
            node4.AddChild(node32);
            node4.SetHasEvents(node4.HasEvents() | node32.HasEvents());
            /// SelectorLoop
            SelectorLoop node38 = new SelectorLoop();
            node38.SetClassNameString("SelectorLoop");
            node38.SetId((int)38);
            node4.AddChild(node38);
            /// WithPrecondition
            WithPrecondition node39 = new WithPrecondition();
            node39.SetClassNameString("WithPrecondition");
            node39.SetId((int)39);
            // node39 is checked before node424 in node38, so node424 runs only when node100 fails
            // and node425 succeeds.
            node38.AddChild(node39);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node100 node100 = new Condition_bt_BaseAI_NpcAI_node100();
            node100.SetClassNameString("Condition");
            node100.SetId((int)100);
            node39.AddChild(node100);
            node39.SetHasEvents(node39.HasEvents() | node100.HasEvents());
            /// IfElse
            IfElse node12 = new IfElse();
            // node39's action: node13 chooses between the Sequence node22 and the Noop node99.
            // node22 runs the action node23, the Wait node54 and the assignment node92, then the
            // actions node93, node94, node95, node96 and node98, stopping at the first failure.
            node12.SetClassNameString("IfElse");
            node12.SetId((int)12);
            node39.AddChild(node12);
            /// CustomScript
            CustomScript_bt_BaseAI_NpcAI_node13 node13 = new CustomScript_bt_BaseAI_NpcAI_node13();
            node13.SetClassNameString("CustomScript");
            node13.SetId((int)13);
            node12.AddChild(node13);
            node12.SetHasEvents(node12.HasEvents() | node13.HasEvents());
            /// Sequence
            Sequence node22 = new Sequence();
            node22.SetClassNameString("Sequence");
            node22.SetId((int)22);
            node12.AddChild(node22);
            /// Action
            Action_bt_BaseAI_NpcAI_node23 node23 = new Action_bt_BaseAI_NpcAI_node23();
            node23.SetClassNameString("Action");
            node23.SetId((int)23);
            node22.AddChild(node23);
            node22.SetHasEvents(node22.HasEvents() | node23.HasEvents());
            /// Wait
            Wait_bt_BaseAI_NpcAI_node54 node54 = new Wait_bt_BaseAI_NpcAI_node54();
            node54.SetClassNameString("Wait");
            node54.SetId((int)54);
            // node54 sits between node23 and node92, so node92's assignment and the later actions
            // start only after that wait completes.
            node22.AddChild(node54);
            node22.SetHasEvents(node22.HasEvents() | node54.HasEvents());
            /// Method
            Assignment_bt_BaseAI_NpcAI_node92 node92 = new Assignment_bt_BaseAI_NpcAI_node92();
            node92.SetClassNameString("Assignment");
            node92.SetId((int)92);
            node22.AddChild(node92);
            node22.SetHasEvents(node22.HasEvents() | node92.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node93 node93 = new Action_bt_BaseAI_NpcAI_node93();
            node93.SetClassNameString("Action");
            node93.SetId((int)93);
            node22.AddChild(node93);
            node22.SetHasEvents(node22.HasEvents() | node93.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node94 node94 = new Action_bt_BaseAI_NpcAI_node94();
            node94.SetClassNameString("Action");
            node94.SetId((int)94);
            node22.AddChild(node94);
            node22.SetHasEvents(node22.HasEvents() | node94.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node95 node95 = new Action_bt_BaseAI_NpcAI_node95();
            node95.SetClassNameString("Action");
            node95.SetId((int)95);
            node22.AddChild(node95);
            node22.SetHasEvents(node22.HasEvents() | node95.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node96 node96 = new Action_bt_BaseAI_NpcAI_node96();
            node96.SetClassNameString("Action");
            node96.SetId((int)96);
            node22.AddChild(node96);
            node22.SetHasEvents(node22.HasEvents() | node96.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node98 node98 = new Action_bt_BaseAI_NpcAI_node98();
            node98.SetClassNameString("Action");
            node98.SetId((int)98);
            node22.AddChild(node98);
            node22.SetHasEvents(node22.HasEvents() | node98.HasEvents());
            node12.SetHasEvents(node12.HasEvents() | node22.HasEvents());
            /// Noop
            Noop node99 = new Noop();
            node99.SetClassNameString("Noop");
            node99.SetId((int)99);
            node12.AddChild(node99);
            node12.SetHasEvents(node12.HasEvents() | node99.HasEvents());
            node39.SetHasEvents(node39.HasEvents() | node12.HasEvents());
            node38.SetHasEvents(node38.HasEvents() | node39.HasEvents());
            /// WithPrecondition
            WithPrecondition node424 = new WithPrecondition();
            // node424, gated by node425, runs node426: a fixed script of waits and actions that
            // ends with the assignments node57 and node434. With three Wait nodes (node427,
            // node450 and node439), one full pass through node426 lasts at least the sum of their
            // durations.
            node424.SetClassNameString("WithPrecondition");
            node424.SetId((int)424);
            node38.AddChild(node424);
            /// Condition
            Condition_bt_BaseAI_NpcAI_node425 node425 = new Condition_bt_BaseAI_NpcAI_node425();
            node425.SetClassNameString("Condition");
            node425.SetId((int)425);
            node424.AddChild(node425);
            node424.SetHasEvents(node424.HasEvents() | node425.HasEvents());
            /// Sequence
            Sequence node426 = new Sequence();
            node426.SetClassNameString("Sequence");
            node426.SetId((int)426);
            node424.AddChild(node426);
            /// Wait
            Wait_bt_BaseAI_NpcAI_node427 node427 = new Wait_bt_BaseAI_NpcAI_node427();
            node427.SetClassNameString("Wait");
            node427.SetId((int)427);
            node426.AddChild(node427);
            node426.SetHasEvents(node426.HasEvents() | node427.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node429 node429 = new Action_bt_BaseAI_NpcAI_node429();
            node429.SetClassNameString("Action");
            node429.SetId((int)429);
            node426.AddChild(node429);
            node426.SetHasEvents(node426.HasEvents() | node429.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node87 node87 = new Action_bt_BaseAI_NpcAI_node87();
            node87.SetClassNameString("Action");
            node87.SetId((int)87);
            node426.AddChild(node87);
            node426.SetHasEvents(node426.HasEvents() | node87.HasEvents());
            /// Wait
            Wait_bt_BaseAI_NpcAI_node450 node450 = new Wait_bt_BaseAI_NpcAI_node450();
            node450.SetClassNameString("Wait");
            node450.SetId((int)450);
            node426.AddChild(node450);
            node426.SetHasEvents(node426.HasEvents() | node450.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node431 node431 = new Action_bt_BaseAI_NpcAI_node431();
            node431.SetClassNameString("Action");
            node431.SetId((int)431);
            node426.AddChild(node431);
            node426.SetHasEvents(node426.HasEvents() | node431.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node432 node432 = new Action_bt_BaseAI_NpcAI_node432();
            node432.SetClassNameString("Action");
            node432.SetId((int)432);
            node426.AddChild(node432);
            node426.SetHasEvents(node426.HasEvents() | node432.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node84 node84 = new Action_bt_BaseAI_NpcAI_node84();
            node84.SetClassNameString("Action");
            node84.SetId((int)84);
            node426.AddChild(node84);
            node426.SetHasEvents(node426.HasEvents() | node84.HasEvents());
            /// Action
            Action_bt_BaseAI_NpcAI_node433 node433 = new Action_bt_BaseAI_NpcAI_node433();
            node433.SetClassNameString("Action");
            node433.SetId((int)433);
            node426.AddChild(node433);
            node426.SetHasEvents(node426.HasEvents() | node433.HasEvents());
            /// Wait
            Wait_bt_BaseAI_NpcAI_node439 node439 = new Wait_bt_BaseAI_NpcAI_node439();
            node439.SetClassNameString("Wait");
            node439.SetId((int)439);
            node426.AddChild(node439);
            node426.SetHasEvents(node426.HasEvents() | node439.HasEvents());
            /// Method
            Assignment_bt_BaseAI_NpcAI_node57 node57 = new Assignment_bt_BaseAI_NpcAI_node57();
            node57.SetClassNameString("Assignment");
            node57.SetId((int)57);
            // node57 and node434 come last in node426, so they run only when every wait and action
            // before them has succeeded.
            node426.AddChild(node57);
            node426.SetHasEvents(node426.HasEvents() | node57.HasEvents());
            /// Method
            Assignment_bt_BaseAI_NpcAI_node434 node434 = new Assignment_bt_BaseAI_NpcAI_node434();
            node434.SetClassNameString("Assignment");
            node434.SetId((int)434);
            node426.AddChild(node434);
            node426.SetHasEvents(node426.HasEvents() | node434.HasEvents());
            node424.SetHasEvents(node424.HasEvents() | node426.HasEvents());
            node38.SetHasEvents(node38.HasEvents() | node424.HasEvents());
            // node4's flag is settled after node38 is complete, and node5 takes it on the next
            // line.
            node4.SetHasEvents(node4.HasEvents() | node38.HasEvents());
            node5.SetHasEvents(node5.HasEvents() | node4.HasEvents());
            // node3 gets node5's flag here, but it is already true from its event attachments, so
            // it stays true.
            node3.SetHasEvents(node3.HasEvents() | node5.HasEvents());
            // node0 reads node3's flag only now, after node3's whole subtree is finished. Because
            // node3 is true, node0 becomes true.
            node0.SetHasEvents(node0.HasEvents() | node3.HasEvents());
            // The tree's own flag is OR-ed last, so bt.HasEvents ends up true: node3's attachments
            // made node3 true, node0 inherited that value, and this line passes it on to bt.
            bt.SetHasEvents(bt.HasEvents() | node0.HasEvents());
            // No step reports a failure, so the return value carries no information about how the
            // build went.
            return true;
        }
    }
}
