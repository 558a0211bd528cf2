/*
 * Builds one fixed behaviac behavior tree in memory by creating node objects, giving each an id,
 * and linking each one to its parent with AddChild, so the order and position in which children
 * are added decide both their role and the order the runtime visits them. Construction is depth
 * first: a parent is made and attached, its children are built beneath it, and only then is that
 * parent's HasEvents flag OR-ed into its own parent, so the flag climbs from the leaves to the
 * tree. The root Sequence runs two setup steps and then enters a looping decorator that owns a
 * nine-way SelectorLoop, whose WithPrecondition children each pair a guard with a subtree of
 * IfElse, Sequence, nested SelectorLoop and weighted random choices. The per-node subclasses carry
 * each node's own condition, action, assignment, wait or weight; this method only wires them
 * together.
 */
using System;
using behaviac;

namespace behaviac
{
    /// <summary>
    /// Holds no fields and no state, so the builder has no memory between calls: everything it
    /// produces is stored in the BehaviorTree object handed to its one method.
    /// </summary>
    public static class bt_Test_fightNPC_AI_jinzhan
    {
        /// <summary>
        /// Fills bt in place rather than creating a tree, and returns true on every path because
        /// nothing below returns early; an exception thrown by a node constructor or library call
        /// would propagate out instead of producing false. The statements must run in this order: a
        /// node's HasEvents is read at the moment it is OR-ed into its parent, so reading it before
        /// its subtree is complete would drop flags set deeper down.
        /// </summary>
        public static bool build_behavior_tree(BehaviorTree bt)
        {
            // Labels the tree with its behaviac kind as text, the same way each node below is
            // labelled with the name of its base kind ("Sequence", "Condition" and so on) rather
            // than with its own subclass name.
            bt.SetClassNameString("BehaviorTree");
            // The tree gets id -1, while each node below is given a positive id equal to the
            // number in its variable name and class name, so those three must stay in step when a
            // node is renumbered.
            bt.SetId(-1);
            // The tree name is a slash-separated path; it matches the class name except that the
            // class name adds a bt_ prefix and uses an underscore where the name has a slash.
            bt.SetName("Test/fightNPC_AI_jinzhan");
            // Setting IsFSM to false marks the object as an ordinary behavior tree, so it is run
            // through the parent-child hierarchy built below rather than as a finite-state machine
            // with transitions.
            bt.IsFSM = (false);

            // Declares four tree-local variables for the behaviac::NPC agent type; each initial
            // value is given as the text "0" and is read by the runtime according to the declared
            // type name, so the type string and the value text must agree.
            bt.AddLocal("behaviac::NPC", "int", "tempX", "0");
            bt.AddLocal("behaviac::NPC", "int", "tempZ", "0");
            bt.AddLocal("behaviac::NPC", "int", "tempY", "0");
            // tempA is the only local declared as uint while tempX, tempZ and tempY are int, so
            // any node that writes to it has to supply a value in the unsigned range.
            bt.AddLocal("behaviac::NPC", "uint", "tempA", "0");

            #region Node Construction

            // node203 is the only node passed to bt.AddChild, so it is the root. As a Sequence it
            // runs its children in the order added and stops at the first one that does not
            // succeed, which makes the setup assignments finish before the loop decorator added
            // last ever starts.
            Sequence node203 = new Sequence();
            node203.SetClassNameString("Sequence");
            node203.SetId(203);
            // Attaching node203 before building its children is fine here because nothing reads
            // its HasEvents until the last statements of the method, after the whole subtree
            // exists.
            bt.AddChild(node203);

            // node169 is the root Sequence's first child, so it runs before the grouped
            // assignments in node462 and before the loop; what it assigns is defined in its own
            // class.
            Assignment_bt_Test_fightNPC_AI_jinzhan_node169 node169 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node169();
            node169.SetClassNameString("Assignment");
            node169.SetId(169);
            node203.AddChild(node169);
            // Leaf nodes such as this assignment have no subtree, so their flag can be OR-ed into
            // the parent right after AddChild; container nodes are only OR-ed in after their own
            // children have been folded into them.
            node203.SetHasEvents(node203.HasEvents() | node169.HasEvents());

            // node462 groups four assignments into one Sequence that is node203's second child; if
            // any of them fails, the remaining ones are skipped and node203 fails before reaching
            // the loop decorator node5.
            Sequence node462 = new Sequence();
            node462.SetClassNameString("Sequence");
            node462.SetId(462);
            node203.AddChild(node462);

            // The four assignments in node462 run in the order added (node463, node468, node469,
            // node486), so a later assignment can rely on a value that an earlier one has already
            // written.
            Assignment_bt_Test_fightNPC_AI_jinzhan_node463 node463 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node463();
            node463.SetClassNameString("Assignment");
            node463.SetId(463);
            node462.AddChild(node463);
            node462.SetHasEvents(node462.HasEvents() | node463.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node468 node468 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node468();
            node468.SetClassNameString("Assignment");
            node468.SetId(468);
            node462.AddChild(node468);
            node462.SetHasEvents(node462.HasEvents() | node468.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node469 node469 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node469();
            node469.SetClassNameString("Assignment");
            node469.SetId(469);
            node462.AddChild(node469);
            node462.SetHasEvents(node462.HasEvents() | node469.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node486 node486 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node486();
            node486.SetClassNameString("Assignment");
            node486.SetId(486);
            node462.AddChild(node486);
            node462.SetHasEvents(node462.HasEvents() | node486.HasEvents());

            // node462's flag reaches node203 only here, after all four of its assignments have
            // been OR-ed into node462, which is what lets an event flag set on any of those leaves
            // reach the root.
            node203.SetHasEvents(node203.HasEvents() | node462.HasEvents());

            // node5 is a DecoratorLoop whose repeat rule lives in its own class; all behaviour
            // after setup happens inside the subtree it wraps. Unlike the other nodes, it gets its
            // three event attachments before it is added to node203.
            DecoratorLoop_bt_Test_fightNPC_AI_jinzhan_node5 node5 = new DecoratorLoop_bt_Test_fightNPC_AI_jinzhan_node5();
            node5.SetClassNameString("DecoratorLoop");
            node5.SetId(5);

            // attach147, attach21 and attach210 are Event attachments hung on node5 through Attach
            // rather than AddChild, so they take no place in node5's child list and do not affect
            // which child it runs.
            Event_bt_Test_fightNPC_AI_jinzhan_attach147 attach147 = new Event_bt_Test_fightNPC_AI_jinzhan_attach147();
            attach147.SetClassNameString("Event");
            attach147.SetId(147);
            // The three false arguments to Attach mark the attachment as neither a precondition,
            // an effector nor a transition, so it is kept as a plain attachment, which is how
            // event handlers are registered on a node in behaviac.
            node5.Attach(attach147, false, false, false);
            // Because != binds tighter than |, this reads HasEvents() | (attach147 != null). A
            // freshly constructed object is never null, so node5's flag becomes true here: false |
            // true gives true, and the ORs at the end of the method carry that true up through
            // node203 to bt.
            node5.SetHasEvents(node5.HasEvents() | attach147 != null);

            Event_bt_Test_fightNPC_AI_jinzhan_attach21 attach21 = new Event_bt_Test_fightNPC_AI_jinzhan_attach21();
            attach21.SetClassNameString("Event");
            attach21.SetId(21);
            node5.Attach(attach21, false, false, false);
            // Once attach147 has set node5's flag to true, these later ORs cannot change it; they
            // still keep the flag true if the attachments are reordered or one of them is removed.
            node5.SetHasEvents(node5.HasEvents() | attach21 != null);

            Event_bt_Test_fightNPC_AI_jinzhan_attach210 attach210 = new Event_bt_Test_fightNPC_AI_jinzhan_attach210();
            attach210.SetClassNameString("Event");
            attach210.SetId(210);
            node5.Attach(attach210, false, false, false);
            node5.SetHasEvents(node5.HasEvents() | attach210 != null);

            // node5 joins node203 as its third and last child, after node169 and node462. It is
            // added before its own subtree is built; its flag is folded into node203 only in the
            // closing statements, once node33 has been folded into node5.
            node203.AddChild(node5);

            // node33 is a SelectorLoop holding nine WithPrecondition branches. In behaviac a
            // SelectorLoop re-checks the preconditions of its children in the order added on each
            // update and runs the first one whose precondition holds, so a branch added earlier
            // takes priority over a later one whenever both preconditions succeed.
            SelectorLoop node33 = new SelectorLoop();
            node33.SetClassNameString("SelectorLoop");
            node33.SetId(33);
            node5.AddChild(node33);

            // First branch of node33. A WithPrecondition treats its first child as the
            // precondition and its second as the action, so node465 has to be added before node454
            // or the roles would swap.
            WithPrecondition node464 = new WithPrecondition();
            node464.SetClassNameString("WithPrecondition");
            node464.SetId(464);
            node33.AddChild(node464);

            Condition_bt_Test_fightNPC_AI_jinzhan_node465 node465 = new Condition_bt_Test_fightNPC_AI_jinzhan_node465();
            node465.SetClassNameString("Condition");
            node465.SetId(465);
            node464.AddChild(node465);
            node464.SetHasEvents(node464.HasEvents() | node465.HasEvents());

            // An IfElse takes exactly three children by position: condition, then-branch,
            // else-branch. node454 uses node332 to choose between the nested IfElse node331 and
            // the assignment node333.
            IfElse node454 = new IfElse();
            node454.SetClassNameString("IfElse");
            node454.SetId(454);
            node464.AddChild(node454);

            Condition_bt_Test_fightNPC_AI_jinzhan_node332 node332 = new Condition_bt_Test_fightNPC_AI_jinzhan_node332();
            node332.SetClassNameString("Condition");
            node332.SetId(332);
            node454.AddChild(node332);
            node454.SetHasEvents(node454.HasEvents() | node332.HasEvents());

            // node331's condition slot holds a CustomScript node (node131) instead of a Condition;
            // node331 uses whatever status node131 returns to pick the Sequence node467 or the
            // Noop node466.
            IfElse node331 = new IfElse();
            node331.SetClassNameString("IfElse");
            node331.SetId(331);
            node454.AddChild(node331);

            CustomScript_bt_Test_fightNPC_AI_jinzhan_node131 node131 = new CustomScript_bt_Test_fightNPC_AI_jinzhan_node131();
            node131.SetClassNameString("CustomScript");
            node131.SetId(131);
            node331.AddChild(node131);
            node331.SetHasEvents(node331.HasEvents() | node131.HasEvents());

            // node467 is a Sequence of eight steps: two actions, a Wait, three more actions, an
            // assignment and a final action. A failure at any step skips every later step, and the
            // Wait node472 can hold the Sequence at that step across updates until its time has
            // passed.
            Sequence node467 = new Sequence();
            node467.SetClassNameString("Sequence");
            node467.SetId(467);
            node331.AddChild(node467);

            Action_bt_Test_fightNPC_AI_jinzhan_node329 node329 = new Action_bt_Test_fightNPC_AI_jinzhan_node329();
            node329.SetClassNameString("Action");
            node329.SetId(329);
            node467.AddChild(node329);
            node467.SetHasEvents(node467.HasEvents() | node329.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node409 node409 = new Action_bt_Test_fightNPC_AI_jinzhan_node409();
            node409.SetClassNameString("Action");
            node409.SetId(409);
            node467.AddChild(node409);
            node467.SetHasEvents(node467.HasEvents() | node409.HasEvents());

            // node472 sits after node329 and node409, so those two actions have already run when
            // the wait starts, and node473 onwards only run once the wait completes successfully.
            Wait_bt_Test_fightNPC_AI_jinzhan_node472 node472 = new Wait_bt_Test_fightNPC_AI_jinzhan_node472();
            node472.SetClassNameString("Wait");
            node472.SetId(472);
            node467.AddChild(node472);
            node467.SetHasEvents(node467.HasEvents() | node472.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node473 node473 = new Action_bt_Test_fightNPC_AI_jinzhan_node473();
            node473.SetClassNameString("Action");
            node473.SetId(473);
            node467.AddChild(node473);
            node467.SetHasEvents(node467.HasEvents() | node473.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node475 node475 = new Action_bt_Test_fightNPC_AI_jinzhan_node475();
            node475.SetClassNameString("Action");
            node475.SetId(475);
            node467.AddChild(node475);
            node467.SetHasEvents(node467.HasEvents() | node475.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node476 node476 = new Action_bt_Test_fightNPC_AI_jinzhan_node476();
            node476.SetClassNameString("Action");
            node476.SetId(476);
            node467.AddChild(node476);
            node467.SetHasEvents(node467.HasEvents() | node476.HasEvents());

            // node471 is the only assignment in node467 and comes after the five actions before
            // it; node220 runs only after node471 succeeds.
            Assignment_bt_Test_fightNPC_AI_jinzhan_node471 node471 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node471();
            node471.SetClassNameString("Assignment");
            node471.SetId(471);
            node467.AddChild(node471);
            node467.SetHasEvents(node467.HasEvents() | node471.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node220 node220 = new Action_bt_Test_fightNPC_AI_jinzhan_node220();
            node220.SetClassNameString("Action");
            node220.SetId(220);
            node467.AddChild(node220);
            node467.SetHasEvents(node467.HasEvents() | node220.HasEvents());

            // node467's flag is folded into node331 only after all eight of its children have been
            // added and OR-ed in, keeping the child-before-parent order the flag propagation
            // depends on.
            node331.SetHasEvents(node331.HasEvents() | node467.HasEvents());

            // The Noop else-branch lets node331 finish without doing any work when node131 does
            // not succeed; behaviac's Noop returns success, so node331 reports success on that
            // path.
            Noop node466 = new Noop();
            node466.SetClassNameString("Noop");
            node466.SetId(466);
            node331.AddChild(node466);
            node331.SetHasEvents(node331.HasEvents() | node466.HasEvents());

            // node331 is node454's then-branch, so its combined flag goes into node454 before the
            // else-branch node333 is added.
            node454.SetHasEvents(node454.HasEvents() | node331.HasEvents());

            // node333 is node454's else-branch, run when node332 does not succeed; it is added
            // third because IfElse assigns roles by position.
            Assignment_bt_Test_fightNPC_AI_jinzhan_node333 node333 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node333();
            node333.SetClassNameString("Assignment");
            node333.SetId(333);
            node454.AddChild(node333);
            node454.SetHasEvents(node454.HasEvents() | node333.HasEvents());

            // node454 is now complete, so its flag flows into the WithPrecondition node464.
            node464.SetHasEvents(node464.HasEvents() | node454.HasEvents());

            // With node464 folded in, node33's flag covers the first of its nine branches; each
            // later branch is folded in the same way once its subtree is finished.
            node33.SetHasEvents(node33.HasEvents() | node464.HasEvents());

            // Second branch, reached only when node464's precondition node465 fails. Its action is
            // three IfElse levels deep: node410 tests node349, node429 tests node430, and node418
            // tests the Action node419.
            WithPrecondition node227 = new WithPrecondition();
            node227.SetClassNameString("WithPrecondition");
            node227.SetId(227);
            node33.AddChild(node227);

            Condition_bt_Test_fightNPC_AI_jinzhan_node411 node411 = new Condition_bt_Test_fightNPC_AI_jinzhan_node411();
            node411.SetClassNameString("Condition");
            node411.SetId(411);
            node227.AddChild(node411);
            node227.SetHasEvents(node227.HasEvents() | node411.HasEvents());

            // node410 runs the nested IfElse node429 when node349 succeeds and the single
            // assignment node417 otherwise.
            IfElse node410 = new IfElse();
            node410.SetClassNameString("IfElse");
            node410.SetId(410);
            node227.AddChild(node410);

            Condition_bt_Test_fightNPC_AI_jinzhan_node349 node349 = new Condition_bt_Test_fightNPC_AI_jinzhan_node349();
            node349.SetClassNameString("Condition");
            node349.SetId(349);
            node410.AddChild(node349);
            node410.SetHasEvents(node410.HasEvents() | node349.HasEvents());

            IfElse node429 = new IfElse();
            node429.SetClassNameString("IfElse");
            node429.SetId(429);
            node410.AddChild(node429);

            Condition_bt_Test_fightNPC_AI_jinzhan_node430 node430 = new Condition_bt_Test_fightNPC_AI_jinzhan_node430();
            node430.SetClassNameString("Condition");
            node430.SetId(430);
            node429.AddChild(node430);
            node429.SetHasEvents(node429.HasEvents() | node430.HasEvents());

            // node418 uses an Action as its condition: the status node419 returns picks the
            // then-branch node353 or the else Sequence node372, so node419 runs every time node418
            // is evaluated, whichever branch follows.
            IfElse node418 = new IfElse();
            node418.SetClassNameString("IfElse");
            node418.SetId(418);
            node429.AddChild(node418);

            Action_bt_Test_fightNPC_AI_jinzhan_node419 node419 = new Action_bt_Test_fightNPC_AI_jinzhan_node419();
            node419.SetClassNameString("Action");
            node419.SetId(419);
            node418.AddChild(node419);
            node418.SetHasEvents(node418.HasEvents() | node419.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node353 node353 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node353();
            node353.SetClassNameString("Assignment");
            node353.SetId(353);
            node418.AddChild(node353);
            node418.SetHasEvents(node418.HasEvents() | node353.HasEvents());

            // node372 has the same layout as node467 in the first branch: two actions, a Wait,
            // three actions, an assignment and a last action, eight steps run left to right with
            // the Wait node401 able to hold the Sequence across updates.
            Sequence node372 = new Sequence();
            node372.SetClassNameString("Sequence");
            node372.SetId(372);
            node418.AddChild(node372);

            Action_bt_Test_fightNPC_AI_jinzhan_node377 node377 = new Action_bt_Test_fightNPC_AI_jinzhan_node377();
            node377.SetClassNameString("Action");
            node377.SetId(377);
            node372.AddChild(node377);
            node372.SetHasEvents(node372.HasEvents() | node377.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node396 node396 = new Action_bt_Test_fightNPC_AI_jinzhan_node396();
            node396.SetClassNameString("Action");
            node396.SetId(396);
            node372.AddChild(node396);
            node372.SetHasEvents(node372.HasEvents() | node396.HasEvents());

            // node401 follows node377 and node396, so the remaining five steps of node372 wait
            // until node401 completes successfully.
            Wait_bt_Test_fightNPC_AI_jinzhan_node401 node401 = new Wait_bt_Test_fightNPC_AI_jinzhan_node401();
            node401.SetClassNameString("Wait");
            node401.SetId(401);
            node372.AddChild(node401);
            node372.SetHasEvents(node372.HasEvents() | node401.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node407 node407 = new Action_bt_Test_fightNPC_AI_jinzhan_node407();
            node407.SetClassNameString("Action");
            node407.SetId(407);
            node372.AddChild(node407);
            node372.SetHasEvents(node372.HasEvents() | node407.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node420 node420 = new Action_bt_Test_fightNPC_AI_jinzhan_node420();
            node420.SetClassNameString("Action");
            node420.SetId(420);
            node372.AddChild(node420);
            node372.SetHasEvents(node372.HasEvents() | node420.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node421 node421 = new Action_bt_Test_fightNPC_AI_jinzhan_node421();
            node421.SetClassNameString("Action");
            node421.SetId(421);
            node372.AddChild(node421);
            node372.SetHasEvents(node372.HasEvents() | node421.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node422 node422 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node422();
            node422.SetClassNameString("Assignment");
            node422.SetId(422);
            node372.AddChild(node422);
            node372.SetHasEvents(node372.HasEvents() | node422.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node424 node424 = new Action_bt_Test_fightNPC_AI_jinzhan_node424();
            node424.SetClassNameString("Action");
            node424.SetId(424);
            node372.AddChild(node424);
            node372.SetHasEvents(node372.HasEvents() | node424.HasEvents());

            // node372 is complete, so its flag goes into node418, which is then folded into
            // node429 before node429's else-branch is added.
            node418.SetHasEvents(node418.HasEvents() | node372.HasEvents());

            node429.SetHasEvents(node429.HasEvents() | node418.HasEvents());

            // node431 is node429's else-branch: when node430 fails, nothing runs and node429 still
            // succeeds through the Noop.
            Noop node431 = new Noop();
            node431.SetClassNameString("Noop");
            node431.SetId(431);
            node429.AddChild(node431);
            node429.SetHasEvents(node429.HasEvents() | node431.HasEvents());

            node410.SetHasEvents(node410.HasEvents() | node429.HasEvents());

            // node417 is node410's else-branch, taken when node349 fails; in that case the whole
            // node429 subtree is skipped.
            Assignment_bt_Test_fightNPC_AI_jinzhan_node417 node417 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node417();
            node417.SetClassNameString("Assignment");
            node417.SetId(417);
            node410.AddChild(node417);
            node410.SetHasEvents(node410.HasEvents() | node417.HasEvents());

            // node410 has all three children, so its flag moves up to node227 and then into
            // node33, finishing the second branch.
            node227.SetHasEvents(node227.HasEvents() | node410.HasEvents());

            node33.SetHasEvents(node33.HasEvents() | node227.HasEvents());

            // Third branch. Its action is the DecoratorLoop node336 around a two-step Sequence, so
            // node223 is repeated according to node336's own loop rule while this branch stays
            // selected by node33.
            WithPrecondition node334 = new WithPrecondition();
            node334.SetClassNameString("WithPrecondition");
            node334.SetId(334);
            node33.AddChild(node334);

            Condition_bt_Test_fightNPC_AI_jinzhan_node335 node335 = new Condition_bt_Test_fightNPC_AI_jinzhan_node335();
            node335.SetClassNameString("Condition");
            node335.SetId(335);
            node334.AddChild(node335);
            node334.SetHasEvents(node334.HasEvents() | node335.HasEvents());

            DecoratorLoop_bt_Test_fightNPC_AI_jinzhan_node336 node336 = new DecoratorLoop_bt_Test_fightNPC_AI_jinzhan_node336();
            node336.SetClassNameString("DecoratorLoop");
            node336.SetId(336);
            node334.AddChild(node336);

            // node222 pairs node223 with a Noop; since Noop succeeds without doing anything,
            // node222 succeeds exactly when node223 does.
            Sequence node222 = new Sequence();
            node222.SetClassNameString("Sequence");
            node222.SetId(222);
            node336.AddChild(node222);

            Action_bt_Test_fightNPC_AI_jinzhan_node223 node223 = new Action_bt_Test_fightNPC_AI_jinzhan_node223();
            node223.SetClassNameString("Action");
            node223.SetId(223);
            node222.AddChild(node223);
            node222.SetHasEvents(node222.HasEvents() | node223.HasEvents());

            Noop node337 = new Noop();
            node337.SetClassNameString("Noop");
            node337.SetId(337);
            node222.AddChild(node337);
            node222.SetHasEvents(node222.HasEvents() | node337.HasEvents());

            // node222's flag goes into node336, then node334, then node33, in that leaf-to-root
            // order.
            node336.SetHasEvents(node336.HasEvents() | node222.HasEvents());

            node334.SetHasEvents(node334.HasEvents() | node336.HasEvents());

            node33.SetHasEvents(node33.HasEvents() | node334.HasEvents());

            // Fourth branch. Its action is IfElse node44, whose condition is the And node42 over
            // three conditions; an And succeeds only when each of its children succeeds, so
            // node43, node38 and node20 must all hold for the then-branch node17 to run.
            WithPrecondition node41 = new WithPrecondition();
            node41.SetClassNameString("WithPrecondition");
            node41.SetId(41);
            node33.AddChild(node41);

            Condition_bt_Test_fightNPC_AI_jinzhan_node205 node205 = new Condition_bt_Test_fightNPC_AI_jinzhan_node205();
            node205.SetClassNameString("Condition");
            node205.SetId(205);
            node41.AddChild(node205);
            node41.SetHasEvents(node41.HasEvents() | node205.HasEvents());

            // node44 chooses between the nested IfElse node17 and the single assignment node12.
            IfElse node44 = new IfElse();
            node44.SetClassNameString("IfElse");
            node44.SetId(44);
            node41.AddChild(node44);

            // The And node42 is node44's condition because it is added to node44 first; its three
            // conditions are evaluated in the order added.
            And node42 = new And();
            node42.SetClassNameString("And");
            node42.SetId(42);
            node44.AddChild(node42);

            Condition_bt_Test_fightNPC_AI_jinzhan_node43 node43 = new Condition_bt_Test_fightNPC_AI_jinzhan_node43();
            node43.SetClassNameString("Condition");
            node43.SetId(43);
            node42.AddChild(node43);
            node42.SetHasEvents(node42.HasEvents() | node43.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node38 node38 = new Condition_bt_Test_fightNPC_AI_jinzhan_node38();
            node38.SetClassNameString("Condition");
            node38.SetId(38);
            node42.AddChild(node38);
            node42.SetHasEvents(node42.HasEvents() | node38.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node20 node20 = new Condition_bt_Test_fightNPC_AI_jinzhan_node20();
            node20.SetClassNameString("Condition");
            node20.SetId(20);
            node42.AddChild(node20);
            node42.SetHasEvents(node42.HasEvents() | node20.HasEvents());

            node44.SetHasEvents(node44.HasEvents() | node42.HasEvents());

            // node17 splits again on node26: its then-branch is the Sequence node46 that sets
            // values and loops, its else-branch is a further IfElse, node37.
            IfElse node17 = new IfElse();
            node17.SetClassNameString("IfElse");
            node17.SetId(17);
            node44.AddChild(node17);

            Condition_bt_Test_fightNPC_AI_jinzhan_node26 node26 = new Condition_bt_Test_fightNPC_AI_jinzhan_node26();
            node26.SetClassNameString("Condition");
            node26.SetId(26);
            node17.AddChild(node26);
            node17.SetHasEvents(node17.HasEvents() | node26.HasEvents());

            // node46 runs node89 and then four assignments (node35, node86, node85, node87) before
            // reaching the DecoratorLoopUntil node90, so whatever those steps write is in place
            // before the loop's first pass.
            Sequence node46 = new Sequence();
            node46.SetClassNameString("Sequence");
            node46.SetId(46);
            node17.AddChild(node46);

            Action_bt_Test_fightNPC_AI_jinzhan_node89 node89 = new Action_bt_Test_fightNPC_AI_jinzhan_node89();
            node89.SetClassNameString("Action");
            node89.SetId(89);
            node46.AddChild(node89);
            node46.SetHasEvents(node46.HasEvents() | node89.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node35 node35 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node35();
            node35.SetClassNameString("Assignment");
            node35.SetId(35);
            node46.AddChild(node35);
            node46.SetHasEvents(node46.HasEvents() | node35.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node86 node86 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node86();
            node86.SetClassNameString("Assignment");
            node86.SetId(86);
            node46.AddChild(node86);
            node46.SetHasEvents(node46.HasEvents() | node86.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node85 node85 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node85();
            node85.SetClassNameString("Assignment");
            node85.SetId(85);
            node46.AddChild(node85);
            node46.SetHasEvents(node46.HasEvents() | node85.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node87 node87 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node87();
            node87.SetClassNameString("Assignment");
            node87.SetId(87);
            node46.AddChild(node87);
            node46.SetHasEvents(node46.HasEvents() | node87.HasEvents());

            // node90 repeats its IfElse child until the stop rule in its own class is met; node92
            // is re-evaluated on each pass, so successive passes can take different branches.
            DecoratorLoopUntil_bt_Test_fightNPC_AI_jinzhan_node90 node90 = new DecoratorLoopUntil_bt_Test_fightNPC_AI_jinzhan_node90();
            node90.SetClassNameString("DecoratorLoopUntil");
            node90.SetId(90);
            node46.AddChild(node90);

            // node91 runs Sequence node93 (the single action node94) when node92 succeeds and
            // Sequence node96 (node97 then node88) otherwise; node88 runs only if node97 succeeds.
            IfElse node91 = new IfElse();
            node91.SetClassNameString("IfElse");
            node91.SetId(91);
            node90.AddChild(node91);

            Condition_bt_Test_fightNPC_AI_jinzhan_node92 node92 = new Condition_bt_Test_fightNPC_AI_jinzhan_node92();
            node92.SetClassNameString("Condition");
            node92.SetId(92);
            node91.AddChild(node92);
            node91.SetHasEvents(node91.HasEvents() | node92.HasEvents());

            Sequence node93 = new Sequence();
            node93.SetClassNameString("Sequence");
            node93.SetId(93);
            node91.AddChild(node93);

            Action_bt_Test_fightNPC_AI_jinzhan_node94 node94 = new Action_bt_Test_fightNPC_AI_jinzhan_node94();
            node94.SetClassNameString("Action");
            node94.SetId(94);
            node93.AddChild(node94);
            node93.SetHasEvents(node93.HasEvents() | node94.HasEvents());

            node91.SetHasEvents(node91.HasEvents() | node93.HasEvents());

            Sequence node96 = new Sequence();
            node96.SetClassNameString("Sequence");
            node96.SetId(96);
            node91.AddChild(node96);

            Action_bt_Test_fightNPC_AI_jinzhan_node97 node97 = new Action_bt_Test_fightNPC_AI_jinzhan_node97();
            node97.SetClassNameString("Action");
            node97.SetId(97);
            node96.AddChild(node97);
            node96.SetHasEvents(node96.HasEvents() | node97.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node88 node88 = new Action_bt_Test_fightNPC_AI_jinzhan_node88();
            node88.SetClassNameString("Action");
            node88.SetId(88);
            node96.AddChild(node88);
            node96.SetHasEvents(node96.HasEvents() | node88.HasEvents());

            node91.SetHasEvents(node91.HasEvents() | node96.HasEvents());

            // node91 is complete only here, so its flag goes into node90, then node46, then
            // node17, in that order.
            node90.SetHasEvents(node90.HasEvents() | node91.HasEvents());

            node46.SetHasEvents(node46.HasEvents() | node90.HasEvents());

            node17.SetHasEvents(node17.HasEvents() | node46.HasEvents());

            // node37 is node17's else-branch, taken when node26 fails: if node40 succeeds it runs
            // the one-assignment Sequence node45, otherwise the Noop node3 lets node37 succeed
            // without change.
            IfElse node37 = new IfElse();
            node37.SetClassNameString("IfElse");
            node37.SetId(37);
            node17.AddChild(node37);

            Condition_bt_Test_fightNPC_AI_jinzhan_node40 node40 = new Condition_bt_Test_fightNPC_AI_jinzhan_node40();
            node40.SetClassNameString("Condition");
            node40.SetId(40);
            node37.AddChild(node40);
            node37.SetHasEvents(node37.HasEvents() | node40.HasEvents());

            Sequence node45 = new Sequence();
            node45.SetClassNameString("Sequence");
            node45.SetId(45);
            node37.AddChild(node45);

            Assignment_bt_Test_fightNPC_AI_jinzhan_node32 node32 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node32();
            node32.SetClassNameString("Assignment");
            node32.SetId(32);
            node45.AddChild(node32);
            node45.SetHasEvents(node45.HasEvents() | node32.HasEvents());

            node37.SetHasEvents(node37.HasEvents() | node45.HasEvents());

            Noop node3 = new Noop();
            node3.SetClassNameString("Noop");
            node3.SetId(3);
            node37.AddChild(node3);
            node37.SetHasEvents(node37.HasEvents() | node3.HasEvents());

            // node37's flag is folded into node17, and node17's into node44, only after node37's
            // Noop has been added.
            node17.SetHasEvents(node17.HasEvents() | node37.HasEvents());

            node44.SetHasEvents(node44.HasEvents() | node17.HasEvents());

            // node12 is node44's else-branch, run when the three-condition And node42 fails; it
            // must be added after node17 because IfElse assigns roles by position.
            Assignment_bt_Test_fightNPC_AI_jinzhan_node12 node12 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node12();
            node12.SetClassNameString("Assignment");
            node12.SetId(12);
            node44.AddChild(node12);
            node44.SetHasEvents(node44.HasEvents() | node12.HasEvents());

            node41.SetHasEvents(node41.HasEvents() | node44.HasEvents());

            node33.SetHasEvents(node33.HasEvents() | node41.HasEvents());

            // Fifth branch. Unlike the first four, its precondition is an And (node256) of two
            // conditions, so both node47 and node257 must succeed for node33 to choose this
            // branch.
            WithPrecondition node39 = new WithPrecondition();
            node39.SetClassNameString("WithPrecondition");
            node39.SetId(39);
            node33.AddChild(node39);

            And node256 = new And();
            node256.SetClassNameString("And");
            node256.SetId(256);
            node39.AddChild(node256);

            Condition_bt_Test_fightNPC_AI_jinzhan_node47 node47 = new Condition_bt_Test_fightNPC_AI_jinzhan_node47();
            node47.SetClassNameString("Condition");
            node47.SetId(47);
            node256.AddChild(node47);
            node256.SetHasEvents(node256.HasEvents() | node47.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node257 node257 = new Condition_bt_Test_fightNPC_AI_jinzhan_node257();
            node257.SetClassNameString("Condition");
            node257.SetId(257);
            node256.AddChild(node257);
            node256.SetHasEvents(node256.HasEvents() | node257.HasEvents());

            // node256 is node39's first child and therefore its precondition; its flag is folded
            // in before node39's action, node101, is added.
            node39.SetHasEvents(node39.HasEvents() | node256.HasEvents());

            // node101 tests the three-condition And node187; when that fails, the Noop node171
            // makes the branch finish with nothing done.
            IfElse node101 = new IfElse();
            node101.SetClassNameString("IfElse");
            node101.SetId(101);
            node39.AddChild(node101);

            And node187 = new And();
            node187.SetClassNameString("And");
            node187.SetId(187);
            node101.AddChild(node187);

            Condition_bt_Test_fightNPC_AI_jinzhan_node196 node196 = new Condition_bt_Test_fightNPC_AI_jinzhan_node196();
            node196.SetClassNameString("Condition");
            node196.SetId(196);
            node187.AddChild(node196);
            node187.SetHasEvents(node187.HasEvents() | node196.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node197 node197 = new Condition_bt_Test_fightNPC_AI_jinzhan_node197();
            node197.SetClassNameString("Condition");
            node197.SetId(197);
            node187.AddChild(node197);
            node187.SetHasEvents(node187.HasEvents() | node197.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node60 node60 = new Condition_bt_Test_fightNPC_AI_jinzhan_node60();
            node60.SetClassNameString("Condition");
            node60.SetId(60);
            node187.AddChild(node60);
            node187.SetHasEvents(node187.HasEvents() | node60.HasEvents());

            node101.SetHasEvents(node101.HasEvents() | node187.HasEvents());

            // node15 starts with a Noop that succeeds without work, so the Sequence moves straight
            // on to node68 and node19 and then to the inner SelectorLoop node18; node18 only
            // starts if both actions succeed.
            Sequence node15 = new Sequence();
            node15.SetClassNameString("Sequence");
            node15.SetId(15);
            node101.AddChild(node15);

            Noop node16 = new Noop();
            node16.SetClassNameString("Noop");
            node16.SetId(16);
            node15.AddChild(node16);
            node15.SetHasEvents(node15.HasEvents() | node16.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node68 node68 = new Action_bt_Test_fightNPC_AI_jinzhan_node68();
            node68.SetClassNameString("Action");
            node68.SetId(68);
            node15.AddChild(node68);
            node15.SetHasEvents(node15.HasEvents() | node68.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node19 node19 = new Action_bt_Test_fightNPC_AI_jinzhan_node19();
            node19.SetClassNameString("Action");
            node19.SetId(19);
            node15.AddChild(node19);
            node15.SetHasEvents(node15.HasEvents() | node19.HasEvents());

            // node18 is a nested SelectorLoop with three WithPrecondition options (node173,
            // node172, node189), each guarded by one condition and each running a five-step
            // Sequence that alternates assignment, action, assignment, action, assignment.
            SelectorLoop node18 = new SelectorLoop();
            node18.SetClassNameString("SelectorLoop");
            node18.SetId(18);
            node15.AddChild(node18);

            // First option of node18: chosen whenever node188 succeeds, ahead of the two later
            // options.
            WithPrecondition node173 = new WithPrecondition();
            node173.SetClassNameString("WithPrecondition");
            node173.SetId(173);
            node18.AddChild(node173);

            Condition_bt_Test_fightNPC_AI_jinzhan_node188 node188 = new Condition_bt_Test_fightNPC_AI_jinzhan_node188();
            node188.SetClassNameString("Condition");
            node188.SetId(188);
            node173.AddChild(node188);
            node173.SetHasEvents(node173.HasEvents() | node188.HasEvents());

            // In node24, node65 runs only after node450 succeeds and node104 only after node66, so
            // each action runs after the assignment placed just before it; node252 comes last.
            Sequence node24 = new Sequence();
            node24.SetClassNameString("Sequence");
            node24.SetId(24);
            node173.AddChild(node24);

            Assignment_bt_Test_fightNPC_AI_jinzhan_node450 node450 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node450();
            node450.SetClassNameString("Assignment");
            node450.SetId(450);
            node24.AddChild(node450);
            node24.SetHasEvents(node24.HasEvents() | node450.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node65 node65 = new Action_bt_Test_fightNPC_AI_jinzhan_node65();
            node65.SetClassNameString("Action");
            node65.SetId(65);
            node24.AddChild(node65);
            node24.SetHasEvents(node24.HasEvents() | node65.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node66 node66 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node66();
            node66.SetClassNameString("Assignment");
            node66.SetId(66);
            node24.AddChild(node66);
            node24.SetHasEvents(node24.HasEvents() | node66.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node104 node104 = new Action_bt_Test_fightNPC_AI_jinzhan_node104();
            node104.SetClassNameString("Action");
            node104.SetId(104);
            node24.AddChild(node104);
            node24.SetHasEvents(node24.HasEvents() | node104.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node252 node252 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node252();
            node252.SetClassNameString("Assignment");
            node252.SetId(252);
            node24.AddChild(node252);
            node24.SetHasEvents(node24.HasEvents() | node252.HasEvents());

            node173.SetHasEvents(node173.HasEvents() | node24.HasEvents());

            node18.SetHasEvents(node18.HasEvents() | node173.HasEvents());

            // Second option of node18, chosen when node188 fails and node174 succeeds; its
            // Sequence node177 has the same five-step layout as node24.
            WithPrecondition node172 = new WithPrecondition();
            node172.SetClassNameString("WithPrecondition");
            node172.SetId(172);
            node18.AddChild(node172);

            Condition_bt_Test_fightNPC_AI_jinzhan_node174 node174 = new Condition_bt_Test_fightNPC_AI_jinzhan_node174();
            node174.SetClassNameString("Condition");
            node174.SetId(174);
            node172.AddChild(node174);
            node172.SetHasEvents(node172.HasEvents() | node174.HasEvents());

            Sequence node177 = new Sequence();
            node177.SetClassNameString("Sequence");
            node177.SetId(177);
            node172.AddChild(node177);

            Assignment_bt_Test_fightNPC_AI_jinzhan_node451 node451 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node451();
            node451.SetClassNameString("Assignment");
            node451.SetId(451);
            node177.AddChild(node451);
            node177.SetHasEvents(node177.HasEvents() | node451.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node452 node452 = new Action_bt_Test_fightNPC_AI_jinzhan_node452();
            node452.SetClassNameString("Action");
            node452.SetId(452);
            node177.AddChild(node452);
            node177.SetHasEvents(node177.HasEvents() | node452.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node453 node453 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node453();
            node453.SetClassNameString("Assignment");
            node453.SetId(453);
            node177.AddChild(node453);
            node177.SetHasEvents(node177.HasEvents() | node453.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node254 node254 = new Action_bt_Test_fightNPC_AI_jinzhan_node254();
            node254.SetClassNameString("Action");
            node254.SetId(254);
            node177.AddChild(node254);
            node177.SetHasEvents(node177.HasEvents() | node254.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node113 node113 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node113();
            node113.SetClassNameString("Assignment");
            node113.SetId(113);
            node177.AddChild(node113);
            node177.SetHasEvents(node177.HasEvents() | node113.HasEvents());

            node172.SetHasEvents(node172.HasEvents() | node177.HasEvents());

            node18.SetHasEvents(node18.HasEvents() | node172.HasEvents());

            // Third option of node18, chosen when node188 and node174 fail and node190 succeeds.
            // If all three guards fail, none of node18's options is eligible on that update.
            WithPrecondition node189 = new WithPrecondition();
            node189.SetClassNameString("WithPrecondition");
            node189.SetId(189);
            node18.AddChild(node189);

            Condition_bt_Test_fightNPC_AI_jinzhan_node190 node190 = new Condition_bt_Test_fightNPC_AI_jinzhan_node190();
            node190.SetClassNameString("Condition");
            node190.SetId(190);
            node189.AddChild(node190);
            node189.SetHasEvents(node189.HasEvents() | node190.HasEvents());

            Sequence node191 = new Sequence();
            node191.SetClassNameString("Sequence");
            node191.SetId(191);
            node189.AddChild(node191);

            Assignment_bt_Test_fightNPC_AI_jinzhan_node182 node182 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node182();
            node182.SetClassNameString("Assignment");
            node182.SetId(182);
            node191.AddChild(node182);
            node191.SetHasEvents(node191.HasEvents() | node182.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node184 node184 = new Action_bt_Test_fightNPC_AI_jinzhan_node184();
            node184.SetClassNameString("Action");
            node184.SetId(184);
            node191.AddChild(node184);
            node191.SetHasEvents(node191.HasEvents() | node184.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node455 node455 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node455();
            node455.SetClassNameString("Assignment");
            node455.SetId(455);
            node191.AddChild(node455);
            node191.SetHasEvents(node191.HasEvents() | node455.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node255 node255 = new Action_bt_Test_fightNPC_AI_jinzhan_node255();
            node255.SetClassNameString("Action");
            node255.SetId(255);
            node191.AddChild(node255);
            node191.SetHasEvents(node191.HasEvents() | node255.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node253 node253 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node253();
            node253.SetClassNameString("Assignment");
            node253.SetId(253);
            node191.AddChild(node253);
            node191.SetHasEvents(node191.HasEvents() | node253.HasEvents());

            node189.SetHasEvents(node189.HasEvents() | node191.HasEvents());

            // node18 has all three options, so its flag moves into node15 and then into node101
            // before node101's else-branch is added.
            node18.SetHasEvents(node18.HasEvents() | node189.HasEvents());

            node15.SetHasEvents(node15.HasEvents() | node18.HasEvents());

            node101.SetHasEvents(node101.HasEvents() | node15.HasEvents());

            // node171 is node101's else-branch; when And node187 fails, this branch still succeeds
            // by running the Noop.
            Noop node171 = new Noop();
            node171.SetClassNameString("Noop");
            node171.SetId(171);
            node101.AddChild(node171);
            node101.SetHasEvents(node101.HasEvents() | node171.HasEvents());

            node39.SetHasEvents(node39.HasEvents() | node101.HasEvents());

            node33.SetHasEvents(node33.HasEvents() | node39.HasEvents());

            // Sixth branch, guarded by the two-condition And node258. Its action is the deepest
            // part of the tree: IfElse node2 leads to a Sequence whose chain of IfElse nodes
            // (node123, node125, node139, node82) ends at the large SelectorLoop node102.
            WithPrecondition node10 = new WithPrecondition();
            node10.SetClassNameString("WithPrecondition");
            node10.SetId(10);
            node33.AddChild(node10);

            And node258 = new And();
            node258.SetClassNameString("And");
            node258.SetId(258);
            node10.AddChild(node258);

            Condition_bt_Test_fightNPC_AI_jinzhan_node105 node105 = new Condition_bt_Test_fightNPC_AI_jinzhan_node105();
            node105.SetClassNameString("Condition");
            node105.SetId(105);
            node258.AddChild(node105);
            node258.SetHasEvents(node258.HasEvents() | node105.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node259 node259 = new Condition_bt_Test_fightNPC_AI_jinzhan_node259();
            node259.SetClassNameString("Condition");
            node259.SetId(259);
            node258.AddChild(node259);
            node258.SetHasEvents(node258.HasEvents() | node259.HasEvents());

            node10.SetHasEvents(node10.HasEvents() | node258.HasEvents());

            // node2 runs Sequence node1 when node34 succeeds; otherwise the Noop node100 runs and
            // the branch ends with success.
            IfElse node2 = new IfElse();
            node2.SetClassNameString("IfElse");
            node2.SetId(2);
            node10.AddChild(node2);

            Condition_bt_Test_fightNPC_AI_jinzhan_node34 node34 = new Condition_bt_Test_fightNPC_AI_jinzhan_node34();
            node34.SetClassNameString("Condition");
            node34.SetId(34);
            node2.AddChild(node34);
            node2.SetHasEvents(node2.HasEvents() | node34.HasEvents());

            // node1 starts with a Noop that succeeds without work, so it goes straight on to its
            // only other step, the IfElse node123.
            Sequence node1 = new Sequence();
            node1.SetClassNameString("Sequence");
            node1.SetId(1);
            node2.AddChild(node1);

            Noop node115 = new Noop();
            node115.SetClassNameString("Noop");
            node115.SetId(115);
            node1.AddChild(node115);
            node1.SetHasEvents(node1.HasEvents() | node115.HasEvents());

            // node123 is an early exit: if node74 succeeds only the single assignment node117
            // runs, and the whole else Sequence node437 with its further tests is skipped.
            IfElse node123 = new IfElse();
            node123.SetClassNameString("IfElse");
            node123.SetId(123);
            node1.AddChild(node123);

            Condition_bt_Test_fightNPC_AI_jinzhan_node74 node74 = new Condition_bt_Test_fightNPC_AI_jinzhan_node74();
            node74.SetClassNameString("Condition");
            node74.SetId(74);
            node123.AddChild(node74);
            node123.SetHasEvents(node123.HasEvents() | node74.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node117 node117 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node117();
            node117.SetClassNameString("Assignment");
            node117.SetId(117);
            node123.AddChild(node117);
            node123.SetHasEvents(node123.HasEvents() | node117.HasEvents());

            // node437 first prepares values with node438, the Compute node14 and node52, in that
            // order, before the IfElse chain that starts at node125 tests its conditions.
            Sequence node437 = new Sequence();
            node437.SetClassNameString("Sequence");
            node437.SetId(437);
            node123.AddChild(node437);

            Assignment_bt_Test_fightNPC_AI_jinzhan_node438 node438 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node438();
            node438.SetClassNameString("Assignment");
            node438.SetId(438);
            node437.AddChild(node438);
            node437.SetHasEvents(node437.HasEvents() | node438.HasEvents());

            // node14 is a Compute node placed between node438 and node52, so it runs after the
            // first assignment and before the second; if it fails, node437 stops and the IfElse
            // chain is not reached.
            Compute_bt_Test_fightNPC_AI_jinzhan_node14 node14 = new Compute_bt_Test_fightNPC_AI_jinzhan_node14();
            node14.SetClassNameString("Compute");
            node14.SetId(14);
            node437.AddChild(node14);
            node437.SetHasEvents(node437.HasEvents() | node14.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node52 node52 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node52();
            node52.SetClassNameString("Assignment");
            node52.SetId(52);
            node437.AddChild(node52);
            node437.SetHasEvents(node437.HasEvents() | node52.HasEvents());

            // node125, node139 and node82 form an else-if chain: each later IfElse is the
            // else-branch of the one before. Example: if And node132 fails but And node145
            // succeeds, node121 runs and node82 is never evaluated.
            IfElse node125 = new IfElse();
            node125.SetClassNameString("IfElse");
            node125.SetId(125);
            node437.AddChild(node125);

            And node132 = new And();
            node132.SetClassNameString("And");
            node132.SetId(132);
            node125.AddChild(node132);

            Condition_bt_Test_fightNPC_AI_jinzhan_node6 node6 = new Condition_bt_Test_fightNPC_AI_jinzhan_node6();
            node6.SetClassNameString("Condition");
            node6.SetId(6);
            node132.AddChild(node6);
            node132.SetHasEvents(node132.HasEvents() | node6.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node9 node9 = new Condition_bt_Test_fightNPC_AI_jinzhan_node9();
            node9.SetClassNameString("Condition");
            node9.SetId(9);
            node132.AddChild(node9);
            node132.SetHasEvents(node132.HasEvents() | node9.HasEvents());

            node125.SetHasEvents(node125.HasEvents() | node132.HasEvents());

            // node8 runs when both node6 and node9 succeed, ending the chain at its first level.
            Assignment_bt_Test_fightNPC_AI_jinzhan_node8 node8 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node8();
            node8.SetClassNameString("Assignment");
            node8.SetId(8);
            node125.AddChild(node8);
            node125.SetHasEvents(node125.HasEvents() | node8.HasEvents());

            // node139 is node125's else-branch, reached only when And node132 fails; it tests the
            // two-condition And node145.
            IfElse node139 = new IfElse();
            node139.SetClassNameString("IfElse");
            node139.SetId(139);
            node125.AddChild(node139);

            And node145 = new And();
            node145.SetClassNameString("And");
            node145.SetId(145);
            node139.AddChild(node145);

            Condition_bt_Test_fightNPC_AI_jinzhan_node7 node7 = new Condition_bt_Test_fightNPC_AI_jinzhan_node7();
            node7.SetClassNameString("Condition");
            node7.SetId(7);
            node145.AddChild(node7);
            node145.SetHasEvents(node145.HasEvents() | node7.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node54 node54 = new Condition_bt_Test_fightNPC_AI_jinzhan_node54();
            node54.SetClassNameString("Condition");
            node54.SetId(54);
            node145.AddChild(node54);
            node145.SetHasEvents(node145.HasEvents() | node54.HasEvents());

            node139.SetHasEvents(node139.HasEvents() | node145.HasEvents());

            // node121 is node139's then-branch, taken when node7 and node54 both succeed.
            Assignment_bt_Test_fightNPC_AI_jinzhan_node121 node121 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node121();
            node121.SetClassNameString("Assignment");
            node121.SetId(121);
            node139.AddChild(node121);
            node139.SetHasEvents(node139.HasEvents() | node121.HasEvents());

            // node82 is the last link of the chain: node83 succeeding leads into Sequence node166,
            // failing leads to the Noop node58.
            IfElse node82 = new IfElse();
            node82.SetClassNameString("IfElse");
            node82.SetId(82);
            node139.AddChild(node82);

            Condition_bt_Test_fightNPC_AI_jinzhan_node83 node83 = new Condition_bt_Test_fightNPC_AI_jinzhan_node83();
            node83.SetClassNameString("Condition");
            node83.SetId(83);
            node82.AddChild(node83);
            node82.SetHasEvents(node82.HasEvents() | node83.HasEvents());

            // node166 runs three assignments and two Computes in order before the SelectorLoop
            // node102; a failure in any of those five steps stops the Sequence before node102 is
            // reached.
            Sequence node166 = new Sequence();
            node166.SetClassNameString("Sequence");
            node166.SetId(166);
            node82.AddChild(node166);

            Assignment_bt_Test_fightNPC_AI_jinzhan_node25 node25 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node25();
            node25.SetClassNameString("Assignment");
            node25.SetId(25);
            node166.AddChild(node25);
            node166.SetHasEvents(node166.HasEvents() | node25.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node28 node28 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node28();
            node28.SetClassNameString("Assignment");
            node28.SetId(28);
            node166.AddChild(node28);
            node166.SetHasEvents(node166.HasEvents() | node28.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node50 node50 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node50();
            node50.SetClassNameString("Assignment");
            node50.SetId(50);
            node166.AddChild(node50);
            node166.SetHasEvents(node166.HasEvents() | node50.HasEvents());

            // node61 and node62 run after the three assignments node25, node28 and node50, so the
            // Computes run after all three values are written.
            Compute_bt_Test_fightNPC_AI_jinzhan_node61 node61 = new Compute_bt_Test_fightNPC_AI_jinzhan_node61();
            node61.SetClassNameString("Compute");
            node61.SetId(61);
            node166.AddChild(node61);
            node166.SetHasEvents(node166.HasEvents() | node61.HasEvents());

            Compute_bt_Test_fightNPC_AI_jinzhan_node62 node62 = new Compute_bt_Test_fightNPC_AI_jinzhan_node62();
            node62.SetClassNameString("Compute");
            node62.SetId(62);
            node166.AddChild(node62);
            node166.SetHasEvents(node166.HasEvents() | node62.HasEvents());

            // node102 has four options. The first three (node186, node208, node216) share one
            // layout: a guard condition, then a Sequence of assignment, action, assignment,
            // assignment and a four-option SelectorLoop. The fourth, node313, is a three-condition
            // guard over a Noop.
            SelectorLoop node102 = new SelectorLoop();
            node102.SetClassNameString("SelectorLoop");
            node102.SetId(102);
            node166.AddChild(node102);

            // First option of node102, chosen whenever node195 succeeds.
            WithPrecondition node186 = new WithPrecondition();
            node186.SetClassNameString("WithPrecondition");
            node186.SetId(186);
            node102.AddChild(node186);

            Condition_bt_Test_fightNPC_AI_jinzhan_node195 node195 = new Condition_bt_Test_fightNPC_AI_jinzhan_node195();
            node195.SetClassNameString("Condition");
            node195.SetId(195);
            node186.AddChild(node195);
            node186.SetHasEvents(node186.HasEvents() | node195.HasEvents());

            // node4's prologue is node192, the action node200, then node201 and node167; its last
            // step, the SelectorLoop node63, starts only after all four succeed.
            Sequence node4 = new Sequence();
            node4.SetClassNameString("Sequence");
            node4.SetId(4);
            node186.AddChild(node4);

            Assignment_bt_Test_fightNPC_AI_jinzhan_node192 node192 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node192();
            node192.SetClassNameString("Assignment");
            node192.SetId(192);
            node4.AddChild(node192);
            node4.SetHasEvents(node4.HasEvents() | node192.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node200 node200 = new Action_bt_Test_fightNPC_AI_jinzhan_node200();
            node200.SetClassNameString("Action");
            node200.SetId(200);
            node4.AddChild(node200);
            node4.SetHasEvents(node4.HasEvents() | node200.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node201 node201 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node201();
            node201.SetClassNameString("Assignment");
            node201.SetId(201);
            node4.AddChild(node201);
            node4.SetHasEvents(node4.HasEvents() | node201.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node167 node167 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node167();
            node167.SetClassNameString("Assignment");
            node167.SetId(167);
            node4.AddChild(node167);
            node4.SetHasEvents(node4.HasEvents() | node167.HasEvents());

            // node63's four options are each guarded by a two-condition And. The first (node109)
            // opens another SelectorLoop, the next two (node345, node350) run an IfElse between
            // two actions, and the last (node354) runs one action.
            SelectorLoop node63 = new SelectorLoop();
            node63.SetClassNameString("SelectorLoop");
            node63.SetId(63);
            node4.AddChild(node63);

            WithPrecondition node109 = new WithPrecondition();
            node109.SetClassNameString("WithPrecondition");
            node109.SetId(109);
            node63.AddChild(node109);

            And node110 = new And();
            node110.SetClassNameString("And");
            node110.SetId(110);
            node109.AddChild(node110);

            Condition_bt_Test_fightNPC_AI_jinzhan_node84 node84 = new Condition_bt_Test_fightNPC_AI_jinzhan_node84();
            node84.SetClassNameString("Condition");
            node84.SetId(84);
            node110.AddChild(node84);
            node110.SetHasEvents(node110.HasEvents() | node84.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node111 node111 = new Condition_bt_Test_fightNPC_AI_jinzhan_node111();
            node111.SetClassNameString("Condition");
            node111.SetId(111);
            node110.AddChild(node111);
            node110.SetHasEvents(node110.HasEvents() | node111.HasEvents());

            node109.SetHasEvents(node109.HasEvents() | node110.HasEvents());

            // node112 sits inside node63, which sits inside node102, which sits inside node33, so
            // it is the fourth SelectorLoop on this path; like node63 it has four options, each
            // behind a two-condition And.
            SelectorLoop node112 = new SelectorLoop();
            node112.SetClassNameString("SelectorLoop");
            node112.SetId(112);
            node109.AddChild(node112);

            // node114's guard is the And node122; its Sequence node135 makes the assignment
            // node136 and then runs IfElse node149, which either makes a weighted random choice or
            // does nothing.
            WithPrecondition node114 = new WithPrecondition();
            node114.SetClassNameString("WithPrecondition");
            node114.SetId(114);
            node112.AddChild(node114);

            And node122 = new And();
            node122.SetClassNameString("And");
            node122.SetId(122);
            node114.AddChild(node122);

            Condition_bt_Test_fightNPC_AI_jinzhan_node130 node130 = new Condition_bt_Test_fightNPC_AI_jinzhan_node130();
            node130.SetClassNameString("Condition");
            node130.SetId(130);
            node122.AddChild(node130);
            node122.SetHasEvents(node122.HasEvents() | node130.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node134 node134 = new Condition_bt_Test_fightNPC_AI_jinzhan_node134();
            node134.SetClassNameString("Condition");
            node134.SetId(134);
            node122.AddChild(node134);
            node122.SetHasEvents(node122.HasEvents() | node134.HasEvents());

            node114.SetHasEvents(node114.HasEvents() | node122.HasEvents());

            Sequence node135 = new Sequence();
            node135.SetClassNameString("Sequence");
            node135.SetId(135);
            node114.AddChild(node135);

            Assignment_bt_Test_fightNPC_AI_jinzhan_node136 node136 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node136();
            node136.SetClassNameString("Assignment");
            node136.SetId(136);
            node135.AddChild(node136);
            node135.SetHasEvents(node135.HasEvents() | node136.HasEvents());

            // node149 runs the Sequence node151 when node150 succeeds and the Noop node165
            // otherwise, so node136 runs whichever way node149 goes.
            IfElse node149 = new IfElse();
            node149.SetClassNameString("IfElse");
            node149.SetId(149);
            node135.AddChild(node149);

            Condition_bt_Test_fightNPC_AI_jinzhan_node150 node150 = new Condition_bt_Test_fightNPC_AI_jinzhan_node150();
            node150.SetClassNameString("Condition");
            node150.SetId(150);
            node149.AddChild(node150);
            node149.SetHasEvents(node149.HasEvents() | node150.HasEvents());

            Sequence node151 = new Sequence();
            node151.SetClassNameString("Sequence");
            node151.SetId(151);
            node149.AddChild(node151);

            // node152 is a SelectorProbability: it picks one child at random in proportion to the
            // weights supplied by its DecoratorWeight children and runs only that child. The
            // weights are defined in the classes of node153, node157 and node160.
            SelectorProbability_bt_Test_fightNPC_AI_jinzhan_node152 node152 = new SelectorProbability_bt_Test_fightNPC_AI_jinzhan_node152();
            node152.SetClassNameString("SelectorProbability");
            node152.SetId(152);
            node151.AddChild(node152);

            // Each DecoratorWeight wraps one two-step Sequence; this first weighted option runs
            // node155 and then node156, the second only if the first succeeds.
            DecoratorWeight_bt_Test_fightNPC_AI_jinzhan_node153 node153 = new DecoratorWeight_bt_Test_fightNPC_AI_jinzhan_node153();
            node153.SetClassNameString("DecoratorWeight");
            node153.SetId(153);
            node152.AddChild(node153);

            Sequence node154 = new Sequence();
            node154.SetClassNameString("Sequence");
            node154.SetId(154);
            node153.AddChild(node154);

            Action_bt_Test_fightNPC_AI_jinzhan_node155 node155 = new Action_bt_Test_fightNPC_AI_jinzhan_node155();
            node155.SetClassNameString("Action");
            node155.SetId(155);
            node154.AddChild(node155);
            node154.SetHasEvents(node154.HasEvents() | node155.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node156 node156 = new Action_bt_Test_fightNPC_AI_jinzhan_node156();
            node156.SetClassNameString("Action");
            node156.SetId(156);
            node154.AddChild(node156);
            node154.SetHasEvents(node154.HasEvents() | node156.HasEvents());

            node153.SetHasEvents(node153.HasEvents() | node154.HasEvents());

            node152.SetHasEvents(node152.HasEvents() | node153.HasEvents());

            // Second weighted option: node159 then node183, inside Sequence node158.
            DecoratorWeight_bt_Test_fightNPC_AI_jinzhan_node157 node157 = new DecoratorWeight_bt_Test_fightNPC_AI_jinzhan_node157();
            node157.SetClassNameString("DecoratorWeight");
            node157.SetId(157);
            node152.AddChild(node157);

            Sequence node158 = new Sequence();
            node158.SetClassNameString("Sequence");
            node158.SetId(158);
            node157.AddChild(node158);

            Action_bt_Test_fightNPC_AI_jinzhan_node159 node159 = new Action_bt_Test_fightNPC_AI_jinzhan_node159();
            node159.SetClassNameString("Action");
            node159.SetId(159);
            node158.AddChild(node159);
            node158.SetHasEvents(node158.HasEvents() | node159.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node183 node183 = new Action_bt_Test_fightNPC_AI_jinzhan_node183();
            node183.SetClassNameString("Action");
            node183.SetId(183);
            node158.AddChild(node183);
            node158.SetHasEvents(node158.HasEvents() | node183.HasEvents());

            node157.SetHasEvents(node157.HasEvents() | node158.HasEvents());

            node152.SetHasEvents(node152.HasEvents() | node157.HasEvents());

            // Third weighted option: node162 followed by a Noop, so this option succeeds exactly
            // when node162 succeeds.
            DecoratorWeight_bt_Test_fightNPC_AI_jinzhan_node160 node160 = new DecoratorWeight_bt_Test_fightNPC_AI_jinzhan_node160();
            node160.SetClassNameString("DecoratorWeight");
            node160.SetId(160);
            node152.AddChild(node160);

            Sequence node161 = new Sequence();
            node161.SetClassNameString("Sequence");
            node161.SetId(161);
            node160.AddChild(node161);

            Action_bt_Test_fightNPC_AI_jinzhan_node162 node162 = new Action_bt_Test_fightNPC_AI_jinzhan_node162();
            node162.SetClassNameString("Action");
            node162.SetId(162);
            node161.AddChild(node162);
            node161.SetHasEvents(node161.HasEvents() | node162.HasEvents());

            Noop node163 = new Noop();
            node163.SetClassNameString("Noop");
            node163.SetId(163);
            node161.AddChild(node163);
            node161.SetHasEvents(node161.HasEvents() | node163.HasEvents());

            node160.SetHasEvents(node160.HasEvents() | node161.HasEvents());

            node152.SetHasEvents(node152.HasEvents() | node160.HasEvents());

            // node152 has all three weighted children, so its flag goes into node151 before
            // node151's closing action is added.
            node151.SetHasEvents(node151.HasEvents() | node152.HasEvents());

            // node164 runs after whichever weighted option was chosen, and only if that option
            // succeeded, because both are steps of Sequence node151.
            Action_bt_Test_fightNPC_AI_jinzhan_node164 node164 = new Action_bt_Test_fightNPC_AI_jinzhan_node164();
            node164.SetClassNameString("Action");
            node164.SetId(164);
            node151.AddChild(node164);
            node151.SetHasEvents(node151.HasEvents() | node164.HasEvents());

            node149.SetHasEvents(node149.HasEvents() | node151.HasEvents());

            // Else-branch of node149: when node150 fails, the Noop lets node135 finish with only
            // node136 having run.
            Noop node165 = new Noop();
            node165.SetClassNameString("Noop");
            node165.SetId(165);
            node149.AddChild(node165);
            node149.SetHasEvents(node149.HasEvents() | node165.HasEvents());

            node135.SetHasEvents(node135.HasEvents() | node149.HasEvents());

            node114.SetHasEvents(node114.HasEvents() | node135.HasEvents());

            node112.SetHasEvents(node112.HasEvents() | node114.HasEvents());

            // Second option of node112: guard And node175 over node176 and node178, then a
            // two-action Sequence that runs node181 only after node180 succeeds.
            WithPrecondition node170 = new WithPrecondition();
            node170.SetClassNameString("WithPrecondition");
            node170.SetId(170);
            node112.AddChild(node170);

            And node175 = new And();
            node175.SetClassNameString("And");
            node175.SetId(175);
            node170.AddChild(node175);

            Condition_bt_Test_fightNPC_AI_jinzhan_node176 node176 = new Condition_bt_Test_fightNPC_AI_jinzhan_node176();
            node176.SetClassNameString("Condition");
            node176.SetId(176);
            node175.AddChild(node176);
            node175.SetHasEvents(node175.HasEvents() | node176.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node178 node178 = new Condition_bt_Test_fightNPC_AI_jinzhan_node178();
            node178.SetClassNameString("Condition");
            node178.SetId(178);
            node175.AddChild(node178);
            node175.SetHasEvents(node175.HasEvents() | node178.HasEvents());

            node170.SetHasEvents(node170.HasEvents() | node175.HasEvents());

            Sequence node179 = new Sequence();
            node179.SetClassNameString("Sequence");
            node179.SetId(179);
            node170.AddChild(node179);

            Action_bt_Test_fightNPC_AI_jinzhan_node180 node180 = new Action_bt_Test_fightNPC_AI_jinzhan_node180();
            node180.SetClassNameString("Action");
            node180.SetId(180);
            node179.AddChild(node180);
            node179.SetHasEvents(node179.HasEvents() | node180.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node181 node181 = new Action_bt_Test_fightNPC_AI_jinzhan_node181();
            node181.SetClassNameString("Action");
            node181.SetId(181);
            node179.AddChild(node181);
            node179.SetHasEvents(node179.HasEvents() | node181.HasEvents());

            node170.SetHasEvents(node170.HasEvents() | node179.HasEvents());

            node112.SetHasEvents(node112.HasEvents() | node170.HasEvents());

            // Third option of node112 has the same shape as node170: And node207 over node246 and
            // node275, then Sequence node277 running node338 and node339.
            WithPrecondition node199 = new WithPrecondition();
            node199.SetClassNameString("WithPrecondition");
            node199.SetId(199);
            node112.AddChild(node199);

            And node207 = new And();
            node207.SetClassNameString("And");
            node207.SetId(207);
            node199.AddChild(node207);

            Condition_bt_Test_fightNPC_AI_jinzhan_node246 node246 = new Condition_bt_Test_fightNPC_AI_jinzhan_node246();
            node246.SetClassNameString("Condition");
            node246.SetId(246);
            node207.AddChild(node246);
            node207.SetHasEvents(node207.HasEvents() | node246.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node275 node275 = new Condition_bt_Test_fightNPC_AI_jinzhan_node275();
            node275.SetClassNameString("Condition");
            node275.SetId(275);
            node207.AddChild(node275);
            node207.SetHasEvents(node207.HasEvents() | node275.HasEvents());

            node199.SetHasEvents(node199.HasEvents() | node207.HasEvents());

            Sequence node277 = new Sequence();
            node277.SetClassNameString("Sequence");
            node277.SetId(277);
            node199.AddChild(node277);

            Action_bt_Test_fightNPC_AI_jinzhan_node338 node338 = new Action_bt_Test_fightNPC_AI_jinzhan_node338();
            node338.SetClassNameString("Action");
            node338.SetId(338);
            node277.AddChild(node338);
            node277.SetHasEvents(node277.HasEvents() | node338.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node339 node339 = new Action_bt_Test_fightNPC_AI_jinzhan_node339();
            node339.SetClassNameString("Action");
            node339.SetId(339);
            node277.AddChild(node339);
            node277.SetHasEvents(node277.HasEvents() | node339.HasEvents());

            node199.SetHasEvents(node199.HasEvents() | node277.HasEvents());

            node112.SetHasEvents(node112.HasEvents() | node199.HasEvents());

            // Fourth option of node112: its action slot holds the single Action node344 directly,
            // with no Sequence around it.
            WithPrecondition node340 = new WithPrecondition();
            node340.SetClassNameString("WithPrecondition");
            node340.SetId(340);
            node112.AddChild(node340);

            And node341 = new And();
            node341.SetClassNameString("And");
            node341.SetId(341);
            node340.AddChild(node341);

            Condition_bt_Test_fightNPC_AI_jinzhan_node342 node342 = new Condition_bt_Test_fightNPC_AI_jinzhan_node342();
            node342.SetClassNameString("Condition");
            node342.SetId(342);
            node341.AddChild(node342);
            node341.SetHasEvents(node341.HasEvents() | node342.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node343 node343 = new Condition_bt_Test_fightNPC_AI_jinzhan_node343();
            node343.SetClassNameString("Condition");
            node343.SetId(343);
            node341.AddChild(node343);
            node341.SetHasEvents(node341.HasEvents() | node343.HasEvents());

            node340.SetHasEvents(node340.HasEvents() | node341.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node344 node344 = new Action_bt_Test_fightNPC_AI_jinzhan_node344();
            node344.SetClassNameString("Action");
            node344.SetId(344);
            node340.AddChild(node344);
            node340.SetHasEvents(node340.HasEvents() | node344.HasEvents());

            node112.SetHasEvents(node112.HasEvents() | node340.HasEvents());

            // node112 has all four options, so its flag moves into node109 and then node63 before
            // node63's second option is built.
            node109.SetHasEvents(node109.HasEvents() | node112.HasEvents());

            node63.SetHasEvents(node63.HasEvents() | node109.HasEvents());

            // Second option of node63: after the And guard node346, IfElse node23 runs node416
            // when And node412 succeeds and node413 otherwise, so exactly one of the two actions
            // runs each time node23 is evaluated.
            WithPrecondition node345 = new WithPrecondition();
            node345.SetClassNameString("WithPrecondition");
            node345.SetId(345);
            node63.AddChild(node345);

            And node346 = new And();
            node346.SetClassNameString("And");
            node346.SetId(346);
            node345.AddChild(node346);

            Condition_bt_Test_fightNPC_AI_jinzhan_node347 node347 = new Condition_bt_Test_fightNPC_AI_jinzhan_node347();
            node347.SetClassNameString("Condition");
            node347.SetId(347);
            node346.AddChild(node347);
            node346.SetHasEvents(node346.HasEvents() | node347.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node348 node348 = new Condition_bt_Test_fightNPC_AI_jinzhan_node348();
            node348.SetClassNameString("Condition");
            node348.SetId(348);
            node346.AddChild(node348);
            node346.SetHasEvents(node346.HasEvents() | node348.HasEvents());

            node345.SetHasEvents(node345.HasEvents() | node346.HasEvents());

            IfElse node23 = new IfElse();
            node23.SetClassNameString("IfElse");
            node23.SetId(23);
            node345.AddChild(node23);

            And node412 = new And();
            node412.SetClassNameString("And");
            node412.SetId(412);
            node23.AddChild(node412);

            Condition_bt_Test_fightNPC_AI_jinzhan_node414 node414 = new Condition_bt_Test_fightNPC_AI_jinzhan_node414();
            node414.SetClassNameString("Condition");
            node414.SetId(414);
            node412.AddChild(node414);
            node412.SetHasEvents(node412.HasEvents() | node414.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node415 node415 = new Condition_bt_Test_fightNPC_AI_jinzhan_node415();
            node415.SetClassNameString("Condition");
            node415.SetId(415);
            node412.AddChild(node415);
            node412.SetHasEvents(node412.HasEvents() | node415.HasEvents());

            node23.SetHasEvents(node23.HasEvents() | node412.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node416 node416 = new Action_bt_Test_fightNPC_AI_jinzhan_node416();
            node416.SetClassNameString("Action");
            node416.SetId(416);
            node23.AddChild(node416);
            node23.SetHasEvents(node23.HasEvents() | node416.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node413 node413 = new Action_bt_Test_fightNPC_AI_jinzhan_node413();
            node413.SetClassNameString("Action");
            node413.SetId(413);
            node23.AddChild(node413);
            node23.SetHasEvents(node23.HasEvents() | node413.HasEvents());

            node345.SetHasEvents(node345.HasEvents() | node23.HasEvents());

            node63.SetHasEvents(node63.HasEvents() | node345.HasEvents());

            // Third option of node63 repeats the node345 pattern with its own guard node107, its
            // condition And node425 and its pair of actions, node428 or node423.
            WithPrecondition node350 = new WithPrecondition();
            node350.SetClassNameString("WithPrecondition");
            node350.SetId(350);
            node63.AddChild(node350);

            And node107 = new And();
            node107.SetClassNameString("And");
            node107.SetId(107);
            node350.AddChild(node107);

            Condition_bt_Test_fightNPC_AI_jinzhan_node351 node351 = new Condition_bt_Test_fightNPC_AI_jinzhan_node351();
            node351.SetClassNameString("Condition");
            node351.SetId(351);
            node107.AddChild(node351);
            node107.SetHasEvents(node107.HasEvents() | node351.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node352 node352 = new Condition_bt_Test_fightNPC_AI_jinzhan_node352();
            node352.SetClassNameString("Condition");
            node352.SetId(352);
            node107.AddChild(node352);
            node107.SetHasEvents(node107.HasEvents() | node352.HasEvents());

            node350.SetHasEvents(node350.HasEvents() | node107.HasEvents());

            IfElse node129 = new IfElse();
            node129.SetClassNameString("IfElse");
            node129.SetId(129);
            node350.AddChild(node129);

            And node425 = new And();
            node425.SetClassNameString("And");
            node425.SetId(425);
            node129.AddChild(node425);

            Condition_bt_Test_fightNPC_AI_jinzhan_node426 node426 = new Condition_bt_Test_fightNPC_AI_jinzhan_node426();
            node426.SetClassNameString("Condition");
            node426.SetId(426);
            node425.AddChild(node426);
            node425.SetHasEvents(node425.HasEvents() | node426.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node427 node427 = new Condition_bt_Test_fightNPC_AI_jinzhan_node427();
            node427.SetClassNameString("Condition");
            node427.SetId(427);
            node425.AddChild(node427);
            node425.SetHasEvents(node425.HasEvents() | node427.HasEvents());

            node129.SetHasEvents(node129.HasEvents() | node425.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node428 node428 = new Action_bt_Test_fightNPC_AI_jinzhan_node428();
            node428.SetClassNameString("Action");
            node428.SetId(428);
            node129.AddChild(node428);
            node129.SetHasEvents(node129.HasEvents() | node428.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node423 node423 = new Action_bt_Test_fightNPC_AI_jinzhan_node423();
            node423.SetClassNameString("Action");
            node423.SetId(423);
            node129.AddChild(node423);
            node129.SetHasEvents(node129.HasEvents() | node423.HasEvents());

            node350.SetHasEvents(node350.HasEvents() | node129.HasEvents());

            node63.SetHasEvents(node63.HasEvents() | node350.HasEvents());

            // Last option of node63: the single action node358 behind the And node355 over node356
            // and node357.
            WithPrecondition node354 = new WithPrecondition();
            node354.SetClassNameString("WithPrecondition");
            node354.SetId(354);
            node63.AddChild(node354);

            And node355 = new And();
            node355.SetClassNameString("And");
            node355.SetId(355);
            node354.AddChild(node355);

            Condition_bt_Test_fightNPC_AI_jinzhan_node356 node356 = new Condition_bt_Test_fightNPC_AI_jinzhan_node356();
            node356.SetClassNameString("Condition");
            node356.SetId(356);
            node355.AddChild(node356);
            node355.SetHasEvents(node355.HasEvents() | node356.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node357 node357 = new Condition_bt_Test_fightNPC_AI_jinzhan_node357();
            node357.SetClassNameString("Condition");
            node357.SetId(357);
            node355.AddChild(node357);
            node355.SetHasEvents(node355.HasEvents() | node357.HasEvents());

            node354.SetHasEvents(node354.HasEvents() | node355.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node358 node358 = new Action_bt_Test_fightNPC_AI_jinzhan_node358();
            node358.SetClassNameString("Action");
            node358.SetId(358);
            node354.AddChild(node358);
            node354.SetHasEvents(node354.HasEvents() | node358.HasEvents());

            node63.SetHasEvents(node63.HasEvents() | node354.HasEvents());

            // node63 is finished, so its flag goes into node4, then node186, then node102, before
            // node102's second option is built.
            node4.SetHasEvents(node4.HasEvents() | node63.HasEvents());

            node186.SetHasEvents(node186.HasEvents() | node4.HasEvents());

            node102.SetHasEvents(node102.HasEvents() | node186.HasEvents());

            // Second option of node102, chosen when node195 fails and node209 succeeds. Its
            // subtree from node13 down has the same layout as node4's: the same prologue shape, a
            // four-option SelectorLoop, and a nested SelectorLoop containing a weighted choice,
            // each built from its own node classes.
            WithPrecondition node208 = new WithPrecondition();
            node208.SetClassNameString("WithPrecondition");
            node208.SetId(208);
            node102.AddChild(node208);

            Condition_bt_Test_fightNPC_AI_jinzhan_node209 node209 = new Condition_bt_Test_fightNPC_AI_jinzhan_node209();
            node209.SetClassNameString("Condition");
            node209.SetId(209);
            node208.AddChild(node209);
            node208.SetHasEvents(node208.HasEvents() | node209.HasEvents());

            // node13's prologue is node193, the action node212, node211 and node11; the
            // SelectorLoop node213 starts only after all four succeed.
            Sequence node13 = new Sequence();
            node13.SetClassNameString("Sequence");
            node13.SetId(13);
            node208.AddChild(node13);

            Assignment_bt_Test_fightNPC_AI_jinzhan_node193 node193 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node193();
            node193.SetClassNameString("Assignment");
            node193.SetId(193);
            node13.AddChild(node193);
            node13.SetHasEvents(node13.HasEvents() | node193.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node212 node212 = new Action_bt_Test_fightNPC_AI_jinzhan_node212();
            node212.SetClassNameString("Action");
            node212.SetId(212);
            node13.AddChild(node212);
            node13.SetHasEvents(node13.HasEvents() | node212.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node211 node211 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node211();
            node211.SetClassNameString("Assignment");
            node211.SetId(211);
            node13.AddChild(node211);
            node13.SetHasEvents(node13.HasEvents() | node211.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node11 node11 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node11();
            node11.SetClassNameString("Assignment");
            node11.SetId(11);
            node13.AddChild(node11);
            node13.SetHasEvents(node13.HasEvents() | node11.HasEvents());

            // node213's options: node214 opens the nested SelectorLoop node226, node368 and
            // node373 each choose between two actions with an IfElse, and node378 runs the single
            // action node382.
            SelectorLoop node213 = new SelectorLoop();
            node213.SetClassNameString("SelectorLoop");
            node213.SetId(213);
            node13.AddChild(node213);

            WithPrecondition node214 = new WithPrecondition();
            node214.SetClassNameString("WithPrecondition");
            node214.SetId(214);
            node213.AddChild(node214);

            And node215 = new And();
            node215.SetClassNameString("And");
            node215.SetId(215);
            node214.AddChild(node215);

            Condition_bt_Test_fightNPC_AI_jinzhan_node224 node224 = new Condition_bt_Test_fightNPC_AI_jinzhan_node224();
            node224.SetClassNameString("Condition");
            node224.SetId(224);
            node215.AddChild(node224);
            node215.SetHasEvents(node215.HasEvents() | node224.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node225 node225 = new Condition_bt_Test_fightNPC_AI_jinzhan_node225();
            node225.SetClassNameString("Condition");
            node225.SetId(225);
            node215.AddChild(node225);
            node215.SetHasEvents(node215.HasEvents() | node225.HasEvents());

            node214.SetHasEvents(node214.HasEvents() | node215.HasEvents());

            // node226 matches node112: its first option makes an assignment and a guarded weighted
            // choice, the next two run two-action Sequences, and the last runs one action.
            SelectorLoop node226 = new SelectorLoop();
            node226.SetClassNameString("SelectorLoop");
            node226.SetId(226);
            node214.AddChild(node226);

            // First option of node226, guarded by And node229 over node230 and node231; node233 is
            // assigned before IfElse node234 tests node235.
            WithPrecondition node228 = new WithPrecondition();
            node228.SetClassNameString("WithPrecondition");
            node228.SetId(228);
            node226.AddChild(node228);

            And node229 = new And();
            node229.SetClassNameString("And");
            node229.SetId(229);
            node228.AddChild(node229);

            Condition_bt_Test_fightNPC_AI_jinzhan_node230 node230 = new Condition_bt_Test_fightNPC_AI_jinzhan_node230();
            node230.SetClassNameString("Condition");
            node230.SetId(230);
            node229.AddChild(node230);
            node229.SetHasEvents(node229.HasEvents() | node230.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node231 node231 = new Condition_bt_Test_fightNPC_AI_jinzhan_node231();
            node231.SetClassNameString("Condition");
            node231.SetId(231);
            node229.AddChild(node231);
            node229.SetHasEvents(node229.HasEvents() | node231.HasEvents());

            node228.SetHasEvents(node228.HasEvents() | node229.HasEvents());

            Sequence node232 = new Sequence();
            node232.SetClassNameString("Sequence");
            node232.SetId(232);
            node228.AddChild(node232);

            Assignment_bt_Test_fightNPC_AI_jinzhan_node233 node233 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node233();
            node233.SetClassNameString("Assignment");
            node233.SetId(233);
            node232.AddChild(node233);
            node232.SetHasEvents(node232.HasEvents() | node233.HasEvents());

            IfElse node234 = new IfElse();
            node234.SetClassNameString("IfElse");
            node234.SetId(234);
            node232.AddChild(node234);

            Condition_bt_Test_fightNPC_AI_jinzhan_node235 node235 = new Condition_bt_Test_fightNPC_AI_jinzhan_node235();
            node235.SetClassNameString("Condition");
            node235.SetId(235);
            node234.AddChild(node235);
            node234.SetHasEvents(node234.HasEvents() | node235.HasEvents());

            Sequence node236 = new Sequence();
            node236.SetClassNameString("Sequence");
            node236.SetId(236);
            node234.AddChild(node236);

            // node237 picks one of three DecoratorWeight children by their weights, like node152;
            // the chosen one's Sequence runs and the other two are skipped.
            SelectorProbability_bt_Test_fightNPC_AI_jinzhan_node237 node237 = new SelectorProbability_bt_Test_fightNPC_AI_jinzhan_node237();
            node237.SetClassNameString("SelectorProbability");
            node237.SetId(237);
            node236.AddChild(node237);

            DecoratorWeight_bt_Test_fightNPC_AI_jinzhan_node238 node238 = new DecoratorWeight_bt_Test_fightNPC_AI_jinzhan_node238();
            node238.SetClassNameString("DecoratorWeight");
            node238.SetId(238);
            node237.AddChild(node238);

            Sequence node239 = new Sequence();
            node239.SetClassNameString("Sequence");
            node239.SetId(239);
            node238.AddChild(node239);

            Action_bt_Test_fightNPC_AI_jinzhan_node240 node240 = new Action_bt_Test_fightNPC_AI_jinzhan_node240();
            node240.SetClassNameString("Action");
            node240.SetId(240);
            node239.AddChild(node240);
            node239.SetHasEvents(node239.HasEvents() | node240.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node241 node241 = new Action_bt_Test_fightNPC_AI_jinzhan_node241();
            node241.SetClassNameString("Action");
            node241.SetId(241);
            node239.AddChild(node241);
            node239.SetHasEvents(node239.HasEvents() | node241.HasEvents());

            node238.SetHasEvents(node238.HasEvents() | node239.HasEvents());

            node237.SetHasEvents(node237.HasEvents() | node238.HasEvents());

            // Second weighted option of node237: node244 then node245.
            DecoratorWeight_bt_Test_fightNPC_AI_jinzhan_node242 node242 = new DecoratorWeight_bt_Test_fightNPC_AI_jinzhan_node242();
            node242.SetClassNameString("DecoratorWeight");
            node242.SetId(242);
            node237.AddChild(node242);

            Sequence node243 = new Sequence();
            node243.SetClassNameString("Sequence");
            node243.SetId(243);
            node242.AddChild(node243);

            Action_bt_Test_fightNPC_AI_jinzhan_node244 node244 = new Action_bt_Test_fightNPC_AI_jinzhan_node244();
            node244.SetClassNameString("Action");
            node244.SetId(244);
            node243.AddChild(node244);
            node243.SetHasEvents(node243.HasEvents() | node244.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node245 node245 = new Action_bt_Test_fightNPC_AI_jinzhan_node245();
            node245.SetClassNameString("Action");
            node245.SetId(245);
            node243.AddChild(node245);
            node243.SetHasEvents(node243.HasEvents() | node245.HasEvents());

            node242.SetHasEvents(node242.HasEvents() | node243.HasEvents());

            node237.SetHasEvents(node237.HasEvents() | node242.HasEvents());

            // Third weighted option of node237: node249 followed by a Noop, so it succeeds exactly
            // when node249 does.
            DecoratorWeight_bt_Test_fightNPC_AI_jinzhan_node247 node247 = new DecoratorWeight_bt_Test_fightNPC_AI_jinzhan_node247();
            node247.SetClassNameString("DecoratorWeight");
            node247.SetId(247);
            node237.AddChild(node247);

            Sequence node248 = new Sequence();
            node248.SetClassNameString("Sequence");
            node248.SetId(248);
            node247.AddChild(node248);

            Action_bt_Test_fightNPC_AI_jinzhan_node249 node249 = new Action_bt_Test_fightNPC_AI_jinzhan_node249();
            node249.SetClassNameString("Action");
            node249.SetId(249);
            node248.AddChild(node249);
            node248.SetHasEvents(node248.HasEvents() | node249.HasEvents());

            Noop node250 = new Noop();
            node250.SetClassNameString("Noop");
            node250.SetId(250);
            node248.AddChild(node250);
            node248.SetHasEvents(node248.HasEvents() | node250.HasEvents());

            node247.SetHasEvents(node247.HasEvents() | node248.HasEvents());

            node237.SetHasEvents(node237.HasEvents() | node247.HasEvents());

            node236.SetHasEvents(node236.HasEvents() | node237.HasEvents());

            // node251 runs after the weighted choice and only if the chosen option succeeded,
            // since both are steps of Sequence node236.
            Action_bt_Test_fightNPC_AI_jinzhan_node251 node251 = new Action_bt_Test_fightNPC_AI_jinzhan_node251();
            node251.SetClassNameString("Action");
            node251.SetId(251);
            node236.AddChild(node251);
            node236.SetHasEvents(node236.HasEvents() | node251.HasEvents());

            node234.SetHasEvents(node234.HasEvents() | node236.HasEvents());

            // node260 is node234's else-branch, so when node235 fails node232 finishes after
            // node233 alone.
            Noop node260 = new Noop();
            node260.SetClassNameString("Noop");
            node260.SetId(260);
            node234.AddChild(node260);
            node234.SetHasEvents(node234.HasEvents() | node260.HasEvents());

            node232.SetHasEvents(node232.HasEvents() | node234.HasEvents());

            node228.SetHasEvents(node228.HasEvents() | node232.HasEvents());

            node226.SetHasEvents(node226.HasEvents() | node228.HasEvents());

            // Second option of node226: And node262 guards the Sequence node265, which runs
            // node266 and then node267.
            WithPrecondition node261 = new WithPrecondition();
            node261.SetClassNameString("WithPrecondition");
            node261.SetId(261);
            node226.AddChild(node261);

            And node262 = new And();
            node262.SetClassNameString("And");
            node262.SetId(262);
            node261.AddChild(node262);

            Condition_bt_Test_fightNPC_AI_jinzhan_node263 node263 = new Condition_bt_Test_fightNPC_AI_jinzhan_node263();
            node263.SetClassNameString("Condition");
            node263.SetId(263);
            node262.AddChild(node263);
            node262.SetHasEvents(node262.HasEvents() | node263.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node264 node264 = new Condition_bt_Test_fightNPC_AI_jinzhan_node264();
            node264.SetClassNameString("Condition");
            node264.SetId(264);
            node262.AddChild(node264);
            node262.SetHasEvents(node262.HasEvents() | node264.HasEvents());

            node261.SetHasEvents(node261.HasEvents() | node262.HasEvents());

            Sequence node265 = new Sequence();
            node265.SetClassNameString("Sequence");
            node265.SetId(265);
            node261.AddChild(node265);

            Action_bt_Test_fightNPC_AI_jinzhan_node266 node266 = new Action_bt_Test_fightNPC_AI_jinzhan_node266();
            node266.SetClassNameString("Action");
            node266.SetId(266);
            node265.AddChild(node266);
            node265.SetHasEvents(node265.HasEvents() | node266.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node267 node267 = new Action_bt_Test_fightNPC_AI_jinzhan_node267();
            node267.SetClassNameString("Action");
            node267.SetId(267);
            node265.AddChild(node267);
            node265.SetHasEvents(node265.HasEvents() | node267.HasEvents());

            node261.SetHasEvents(node261.HasEvents() | node265.HasEvents());

            node226.SetHasEvents(node226.HasEvents() | node261.HasEvents());

            // Third option of node226: And node269 over node270 and node359 guards Sequence
            // node360, which runs node361 and then node362.
            WithPrecondition node268 = new WithPrecondition();
            node268.SetClassNameString("WithPrecondition");
            node268.SetId(268);
            node226.AddChild(node268);

            And node269 = new And();
            node269.SetClassNameString("And");
            node269.SetId(269);
            node268.AddChild(node269);

            Condition_bt_Test_fightNPC_AI_jinzhan_node270 node270 = new Condition_bt_Test_fightNPC_AI_jinzhan_node270();
            node270.SetClassNameString("Condition");
            node270.SetId(270);
            node269.AddChild(node270);
            node269.SetHasEvents(node269.HasEvents() | node270.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node359 node359 = new Condition_bt_Test_fightNPC_AI_jinzhan_node359();
            node359.SetClassNameString("Condition");
            node359.SetId(359);
            node269.AddChild(node359);
            node269.SetHasEvents(node269.HasEvents() | node359.HasEvents());

            node268.SetHasEvents(node268.HasEvents() | node269.HasEvents());

            Sequence node360 = new Sequence();
            node360.SetClassNameString("Sequence");
            node360.SetId(360);
            node268.AddChild(node360);

            Action_bt_Test_fightNPC_AI_jinzhan_node361 node361 = new Action_bt_Test_fightNPC_AI_jinzhan_node361();
            node361.SetClassNameString("Action");
            node361.SetId(361);
            node360.AddChild(node361);
            node360.SetHasEvents(node360.HasEvents() | node361.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node362 node362 = new Action_bt_Test_fightNPC_AI_jinzhan_node362();
            node362.SetClassNameString("Action");
            node362.SetId(362);
            node360.AddChild(node362);
            node360.SetHasEvents(node360.HasEvents() | node362.HasEvents());

            node268.SetHasEvents(node268.HasEvents() | node360.HasEvents());

            node226.SetHasEvents(node226.HasEvents() | node268.HasEvents());

            // Fourth option of node226: the single action node367, placed directly in the action
            // slot of node363.
            WithPrecondition node363 = new WithPrecondition();
            node363.SetClassNameString("WithPrecondition");
            node363.SetId(363);
            node226.AddChild(node363);

            And node364 = new And();
            node364.SetClassNameString("And");
            node364.SetId(364);
            node363.AddChild(node364);

            Condition_bt_Test_fightNPC_AI_jinzhan_node365 node365 = new Condition_bt_Test_fightNPC_AI_jinzhan_node365();
            node365.SetClassNameString("Condition");
            node365.SetId(365);
            node364.AddChild(node365);
            node364.SetHasEvents(node364.HasEvents() | node365.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node366 node366 = new Condition_bt_Test_fightNPC_AI_jinzhan_node366();
            node366.SetClassNameString("Condition");
            node366.SetId(366);
            node364.AddChild(node366);
            node364.SetHasEvents(node364.HasEvents() | node366.HasEvents());

            node363.SetHasEvents(node363.HasEvents() | node364.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node367 node367 = new Action_bt_Test_fightNPC_AI_jinzhan_node367();
            node367.SetClassNameString("Action");
            node367.SetId(367);
            node363.AddChild(node367);
            node363.SetHasEvents(node363.HasEvents() | node367.HasEvents());

            node226.SetHasEvents(node226.HasEvents() | node363.HasEvents());

            // node226 has all four options, so its flag moves into node214 and then node213 before
            // node213's second option is built.
            node214.SetHasEvents(node214.HasEvents() | node226.HasEvents());

            node213.SetHasEvents(node213.HasEvents() | node214.HasEvents());

            // Second option of node213: guard And node369, then IfElse node59 runs node70 when And
            // node64 succeeds and node71 otherwise.
            WithPrecondition node368 = new WithPrecondition();
            node368.SetClassNameString("WithPrecondition");
            node368.SetId(368);
            node213.AddChild(node368);

            And node369 = new And();
            node369.SetClassNameString("And");
            node369.SetId(369);
            node368.AddChild(node369);

            Condition_bt_Test_fightNPC_AI_jinzhan_node370 node370 = new Condition_bt_Test_fightNPC_AI_jinzhan_node370();
            node370.SetClassNameString("Condition");
            node370.SetId(370);
            node369.AddChild(node370);
            node369.SetHasEvents(node369.HasEvents() | node370.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node371 node371 = new Condition_bt_Test_fightNPC_AI_jinzhan_node371();
            node371.SetClassNameString("Condition");
            node371.SetId(371);
            node369.AddChild(node371);
            node369.SetHasEvents(node369.HasEvents() | node371.HasEvents());

            node368.SetHasEvents(node368.HasEvents() | node369.HasEvents());

            IfElse node59 = new IfElse();
            node59.SetClassNameString("IfElse");
            node59.SetId(59);
            node368.AddChild(node59);

            And node64 = new And();
            node64.SetClassNameString("And");
            node64.SetId(64);
            node59.AddChild(node64);

            Condition_bt_Test_fightNPC_AI_jinzhan_node67 node67 = new Condition_bt_Test_fightNPC_AI_jinzhan_node67();
            node67.SetClassNameString("Condition");
            node67.SetId(67);
            node64.AddChild(node67);
            node64.SetHasEvents(node64.HasEvents() | node67.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node69 node69 = new Condition_bt_Test_fightNPC_AI_jinzhan_node69();
            node69.SetClassNameString("Condition");
            node69.SetId(69);
            node64.AddChild(node69);
            node64.SetHasEvents(node64.HasEvents() | node69.HasEvents());

            node59.SetHasEvents(node59.HasEvents() | node64.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node70 node70 = new Action_bt_Test_fightNPC_AI_jinzhan_node70();
            node70.SetClassNameString("Action");
            node70.SetId(70);
            node59.AddChild(node70);
            node59.SetHasEvents(node59.HasEvents() | node70.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node71 node71 = new Action_bt_Test_fightNPC_AI_jinzhan_node71();
            node71.SetClassNameString("Action");
            node71.SetId(71);
            node59.AddChild(node71);
            node59.SetHasEvents(node59.HasEvents() | node71.HasEvents());

            node368.SetHasEvents(node368.HasEvents() | node59.HasEvents());

            node213.SetHasEvents(node213.HasEvents() | node368.HasEvents());

            // Third option of node213: guard And node374, then IfElse node116 runs node140 when
            // And node124 succeeds and node146 otherwise.
            WithPrecondition node373 = new WithPrecondition();
            node373.SetClassNameString("WithPrecondition");
            node373.SetId(373);
            node213.AddChild(node373);

            And node374 = new And();
            node374.SetClassNameString("And");
            node374.SetId(374);
            node373.AddChild(node374);

            Condition_bt_Test_fightNPC_AI_jinzhan_node375 node375 = new Condition_bt_Test_fightNPC_AI_jinzhan_node375();
            node375.SetClassNameString("Condition");
            node375.SetId(375);
            node374.AddChild(node375);
            node374.SetHasEvents(node374.HasEvents() | node375.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node376 node376 = new Condition_bt_Test_fightNPC_AI_jinzhan_node376();
            node376.SetClassNameString("Condition");
            node376.SetId(376);
            node374.AddChild(node376);
            node374.SetHasEvents(node374.HasEvents() | node376.HasEvents());

            node373.SetHasEvents(node373.HasEvents() | node374.HasEvents());

            IfElse node116 = new IfElse();
            node116.SetClassNameString("IfElse");
            node116.SetId(116);
            node373.AddChild(node116);

            And node124 = new And();
            node124.SetClassNameString("And");
            node124.SetId(124);
            node116.AddChild(node124);

            Condition_bt_Test_fightNPC_AI_jinzhan_node137 node137 = new Condition_bt_Test_fightNPC_AI_jinzhan_node137();
            node137.SetClassNameString("Condition");
            node137.SetId(137);
            node124.AddChild(node137);
            node124.SetHasEvents(node124.HasEvents() | node137.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node138 node138 = new Condition_bt_Test_fightNPC_AI_jinzhan_node138();
            node138.SetClassNameString("Condition");
            node138.SetId(138);
            node124.AddChild(node138);
            node124.SetHasEvents(node124.HasEvents() | node138.HasEvents());

            node116.SetHasEvents(node116.HasEvents() | node124.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node140 node140 = new Action_bt_Test_fightNPC_AI_jinzhan_node140();
            node140.SetClassNameString("Action");
            node140.SetId(140);
            node116.AddChild(node140);
            node116.SetHasEvents(node116.HasEvents() | node140.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node146 node146 = new Action_bt_Test_fightNPC_AI_jinzhan_node146();
            node146.SetClassNameString("Action");
            node146.SetId(146);
            node116.AddChild(node146);
            node116.SetHasEvents(node116.HasEvents() | node146.HasEvents());

            node373.SetHasEvents(node373.HasEvents() | node116.HasEvents());

            node213.SetHasEvents(node213.HasEvents() | node373.HasEvents());

            // Fourth option of node213: the single action node382 behind And node379 over node380
            // and node381.
            WithPrecondition node378 = new WithPrecondition();
            node378.SetClassNameString("WithPrecondition");
            node378.SetId(378);
            node213.AddChild(node378);

            And node379 = new And();
            node379.SetClassNameString("And");
            node379.SetId(379);
            node378.AddChild(node379);

            Condition_bt_Test_fightNPC_AI_jinzhan_node380 node380 = new Condition_bt_Test_fightNPC_AI_jinzhan_node380();
            node380.SetClassNameString("Condition");
            node380.SetId(380);
            node379.AddChild(node380);
            node379.SetHasEvents(node379.HasEvents() | node380.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node381 node381 = new Condition_bt_Test_fightNPC_AI_jinzhan_node381();
            node381.SetClassNameString("Condition");
            node381.SetId(381);
            node379.AddChild(node381);
            node379.SetHasEvents(node379.HasEvents() | node381.HasEvents());

            node378.SetHasEvents(node378.HasEvents() | node379.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node382 node382 = new Action_bt_Test_fightNPC_AI_jinzhan_node382();
            node382.SetClassNameString("Action");
            node382.SetId(382);
            node378.AddChild(node382);
            node378.SetHasEvents(node378.HasEvents() | node382.HasEvents());

            node213.SetHasEvents(node213.HasEvents() | node378.HasEvents());

            // node213 is complete, so its flag goes into node13, node208 and node102, in that
            // order.
            node13.SetHasEvents(node13.HasEvents() | node213.HasEvents());

            node208.SetHasEvents(node208.HasEvents() | node13.HasEvents());

            node102.SetHasEvents(node102.HasEvents() | node208.HasEvents());

            // Third option of node102, chosen when node195 and node209 fail and node217 succeeds.
            // Its subtree from node48 down repeats the layout of node4 and node13 with its own
            // node classes.
            WithPrecondition node216 = new WithPrecondition();
            node216.SetClassNameString("WithPrecondition");
            node216.SetId(216);
            node102.AddChild(node216);

            Condition_bt_Test_fightNPC_AI_jinzhan_node217 node217 = new Condition_bt_Test_fightNPC_AI_jinzhan_node217();
            node217.SetClassNameString("Condition");
            node217.SetId(217);
            node216.AddChild(node217);
            node216.SetHasEvents(node216.HasEvents() | node217.HasEvents());

            // node48's prologue is node456, the action node218, node219 and node148; the
            // SelectorLoop node271 starts only after all four succeed.
            Sequence node48 = new Sequence();
            node48.SetClassNameString("Sequence");
            node48.SetId(48);
            node216.AddChild(node48);

            Assignment_bt_Test_fightNPC_AI_jinzhan_node456 node456 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node456();
            node456.SetClassNameString("Assignment");
            node456.SetId(456);
            node48.AddChild(node456);
            node48.SetHasEvents(node48.HasEvents() | node456.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node218 node218 = new Action_bt_Test_fightNPC_AI_jinzhan_node218();
            node218.SetClassNameString("Action");
            node218.SetId(218);
            node48.AddChild(node218);
            node48.SetHasEvents(node48.HasEvents() | node218.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node219 node219 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node219();
            node219.SetClassNameString("Assignment");
            node219.SetId(219);
            node48.AddChild(node219);
            node48.SetHasEvents(node48.HasEvents() | node219.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node148 node148 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node148();
            node148.SetClassNameString("Assignment");
            node148.SetId(148);
            node48.AddChild(node148);
            node48.SetHasEvents(node48.HasEvents() | node148.HasEvents());

            // node271's options: node272 opens the nested SelectorLoop node278, node392 and
            // node397 choose between two actions each, and node402 runs the single action node406.
            SelectorLoop node271 = new SelectorLoop();
            node271.SetClassNameString("SelectorLoop");
            node271.SetId(271);
            node48.AddChild(node271);

            WithPrecondition node272 = new WithPrecondition();
            node272.SetClassNameString("WithPrecondition");
            node272.SetId(272);
            node271.AddChild(node272);

            And node273 = new And();
            node273.SetClassNameString("And");
            node273.SetId(273);
            node272.AddChild(node273);

            Condition_bt_Test_fightNPC_AI_jinzhan_node274 node274 = new Condition_bt_Test_fightNPC_AI_jinzhan_node274();
            node274.SetClassNameString("Condition");
            node274.SetId(274);
            node273.AddChild(node274);
            node273.SetHasEvents(node273.HasEvents() | node274.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node276 node276 = new Condition_bt_Test_fightNPC_AI_jinzhan_node276();
            node276.SetClassNameString("Condition");
            node276.SetId(276);
            node273.AddChild(node276);
            node273.SetHasEvents(node273.HasEvents() | node276.HasEvents());

            node272.SetHasEvents(node272.HasEvents() | node273.HasEvents());

            // node278 matches node112 and node226: an assignment plus guarded weighted choice
            // first, then two two-action options, then a single-action option.
            SelectorLoop node278 = new SelectorLoop();
            node278.SetClassNameString("SelectorLoop");
            node278.SetId(278);
            node272.AddChild(node278);

            WithPrecondition node279 = new WithPrecondition();
            node279.SetClassNameString("WithPrecondition");
            node279.SetId(279);
            node278.AddChild(node279);

            And node280 = new And();
            node280.SetClassNameString("And");
            node280.SetId(280);
            node279.AddChild(node280);

            Condition_bt_Test_fightNPC_AI_jinzhan_node281 node281 = new Condition_bt_Test_fightNPC_AI_jinzhan_node281();
            node281.SetClassNameString("Condition");
            node281.SetId(281);
            node280.AddChild(node281);
            node280.SetHasEvents(node280.HasEvents() | node281.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node282 node282 = new Condition_bt_Test_fightNPC_AI_jinzhan_node282();
            node282.SetClassNameString("Condition");
            node282.SetId(282);
            node280.AddChild(node282);
            node280.SetHasEvents(node280.HasEvents() | node282.HasEvents());

            node279.SetHasEvents(node279.HasEvents() | node280.HasEvents());

            Sequence node283 = new Sequence();
            node283.SetClassNameString("Sequence");
            node283.SetId(283);
            node279.AddChild(node283);

            Assignment_bt_Test_fightNPC_AI_jinzhan_node284 node284 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node284();
            node284.SetClassNameString("Assignment");
            node284.SetId(284);
            node283.AddChild(node284);
            node283.SetHasEvents(node283.HasEvents() | node284.HasEvents());

            // IfElse node285 runs the weighted choice Sequence node287 when node286 succeeds and
            // the Noop node302 otherwise; node284 has already run either way.
            IfElse node285 = new IfElse();
            node285.SetClassNameString("IfElse");
            node285.SetId(285);
            node283.AddChild(node285);

            Condition_bt_Test_fightNPC_AI_jinzhan_node286 node286 = new Condition_bt_Test_fightNPC_AI_jinzhan_node286();
            node286.SetClassNameString("Condition");
            node286.SetId(286);
            node285.AddChild(node286);
            node285.SetHasEvents(node285.HasEvents() | node286.HasEvents());

            Sequence node287 = new Sequence();
            node287.SetClassNameString("Sequence");
            node287.SetId(287);
            node285.AddChild(node287);

            // node288 picks one of its three DecoratorWeight children by weight, as node152 and
            // node237 do, and runs only that child's Sequence.
            SelectorProbability_bt_Test_fightNPC_AI_jinzhan_node288 node288 = new SelectorProbability_bt_Test_fightNPC_AI_jinzhan_node288();
            node288.SetClassNameString("SelectorProbability");
            node288.SetId(288);
            node287.AddChild(node288);

            DecoratorWeight_bt_Test_fightNPC_AI_jinzhan_node289 node289 = new DecoratorWeight_bt_Test_fightNPC_AI_jinzhan_node289();
            node289.SetClassNameString("DecoratorWeight");
            node289.SetId(289);
            node288.AddChild(node289);

            Sequence node290 = new Sequence();
            node290.SetClassNameString("Sequence");
            node290.SetId(290);
            node289.AddChild(node290);

            Action_bt_Test_fightNPC_AI_jinzhan_node291 node291 = new Action_bt_Test_fightNPC_AI_jinzhan_node291();
            node291.SetClassNameString("Action");
            node291.SetId(291);
            node290.AddChild(node291);
            node290.SetHasEvents(node290.HasEvents() | node291.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node292 node292 = new Action_bt_Test_fightNPC_AI_jinzhan_node292();
            node292.SetClassNameString("Action");
            node292.SetId(292);
            node290.AddChild(node292);
            node290.SetHasEvents(node290.HasEvents() | node292.HasEvents());

            node289.SetHasEvents(node289.HasEvents() | node290.HasEvents());

            node288.SetHasEvents(node288.HasEvents() | node289.HasEvents());

            DecoratorWeight_bt_Test_fightNPC_AI_jinzhan_node293 node293 = new DecoratorWeight_bt_Test_fightNPC_AI_jinzhan_node293();
            node293.SetClassNameString("DecoratorWeight");
            node293.SetId(293);
            node288.AddChild(node293);

            Sequence node294 = new Sequence();
            node294.SetClassNameString("Sequence");
            node294.SetId(294);
            node293.AddChild(node294);

            Action_bt_Test_fightNPC_AI_jinzhan_node295 node295 = new Action_bt_Test_fightNPC_AI_jinzhan_node295();
            node295.SetClassNameString("Action");
            node295.SetId(295);
            node294.AddChild(node295);
            node294.SetHasEvents(node294.HasEvents() | node295.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node296 node296 = new Action_bt_Test_fightNPC_AI_jinzhan_node296();
            node296.SetClassNameString("Action");
            node296.SetId(296);
            node294.AddChild(node296);
            node294.SetHasEvents(node294.HasEvents() | node296.HasEvents());

            node293.SetHasEvents(node293.HasEvents() | node294.HasEvents());

            node288.SetHasEvents(node288.HasEvents() | node293.HasEvents());

            // Third weighted option of node288: node299 followed by a Noop, so it succeeds exactly
            // when node299 does.
            DecoratorWeight_bt_Test_fightNPC_AI_jinzhan_node297 node297 = new DecoratorWeight_bt_Test_fightNPC_AI_jinzhan_node297();
            node297.SetClassNameString("DecoratorWeight");
            node297.SetId(297);
            node288.AddChild(node297);

            Sequence node298 = new Sequence();
            node298.SetClassNameString("Sequence");
            node298.SetId(298);
            node297.AddChild(node298);

            Action_bt_Test_fightNPC_AI_jinzhan_node299 node299 = new Action_bt_Test_fightNPC_AI_jinzhan_node299();
            node299.SetClassNameString("Action");
            node299.SetId(299);
            node298.AddChild(node299);
            node298.SetHasEvents(node298.HasEvents() | node299.HasEvents());

            Noop node300 = new Noop();
            node300.SetClassNameString("Noop");
            node300.SetId(300);
            node298.AddChild(node300);
            node298.SetHasEvents(node298.HasEvents() | node300.HasEvents());

            node297.SetHasEvents(node297.HasEvents() | node298.HasEvents());

            node288.SetHasEvents(node288.HasEvents() | node297.HasEvents());

            node287.SetHasEvents(node287.HasEvents() | node288.HasEvents());

            // node301 runs after the weighted choice and only if the chosen option succeeded,
            // since both are steps of Sequence node287.
            Action_bt_Test_fightNPC_AI_jinzhan_node301 node301 = new Action_bt_Test_fightNPC_AI_jinzhan_node301();
            node301.SetClassNameString("Action");
            node301.SetId(301);
            node287.AddChild(node301);
            node287.SetHasEvents(node287.HasEvents() | node301.HasEvents());

            node285.SetHasEvents(node285.HasEvents() | node287.HasEvents());

            Noop node302 = new Noop();
            node302.SetClassNameString("Noop");
            node302.SetId(302);
            node285.AddChild(node302);
            node285.SetHasEvents(node285.HasEvents() | node302.HasEvents());

            node283.SetHasEvents(node283.HasEvents() | node285.HasEvents());

            node279.SetHasEvents(node279.HasEvents() | node283.HasEvents());

            node278.SetHasEvents(node278.HasEvents() | node279.HasEvents());

            // Second option of node278: And node304 guards Sequence node307, which runs node308
            // and then node309.
            WithPrecondition node303 = new WithPrecondition();
            node303.SetClassNameString("WithPrecondition");
            node303.SetId(303);
            node278.AddChild(node303);

            And node304 = new And();
            node304.SetClassNameString("And");
            node304.SetId(304);
            node303.AddChild(node304);

            Condition_bt_Test_fightNPC_AI_jinzhan_node305 node305 = new Condition_bt_Test_fightNPC_AI_jinzhan_node305();
            node305.SetClassNameString("Condition");
            node305.SetId(305);
            node304.AddChild(node305);
            node304.SetHasEvents(node304.HasEvents() | node305.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node306 node306 = new Condition_bt_Test_fightNPC_AI_jinzhan_node306();
            node306.SetClassNameString("Condition");
            node306.SetId(306);
            node304.AddChild(node306);
            node304.SetHasEvents(node304.HasEvents() | node306.HasEvents());

            node303.SetHasEvents(node303.HasEvents() | node304.HasEvents());

            Sequence node307 = new Sequence();
            node307.SetClassNameString("Sequence");
            node307.SetId(307);
            node303.AddChild(node307);

            Action_bt_Test_fightNPC_AI_jinzhan_node308 node308 = new Action_bt_Test_fightNPC_AI_jinzhan_node308();
            node308.SetClassNameString("Action");
            node308.SetId(308);
            node307.AddChild(node308);
            node307.SetHasEvents(node307.HasEvents() | node308.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node309 node309 = new Action_bt_Test_fightNPC_AI_jinzhan_node309();
            node309.SetClassNameString("Action");
            node309.SetId(309);
            node307.AddChild(node309);
            node307.SetHasEvents(node307.HasEvents() | node309.HasEvents());

            node303.SetHasEvents(node303.HasEvents() | node307.HasEvents());

            node278.SetHasEvents(node278.HasEvents() | node303.HasEvents());

            // Third option of node278: And node311 over node312 and node383 guards Sequence
            // node384, which runs node385 and then node386.
            WithPrecondition node310 = new WithPrecondition();
            node310.SetClassNameString("WithPrecondition");
            node310.SetId(310);
            node278.AddChild(node310);

            And node311 = new And();
            node311.SetClassNameString("And");
            node311.SetId(311);
            node310.AddChild(node311);

            Condition_bt_Test_fightNPC_AI_jinzhan_node312 node312 = new Condition_bt_Test_fightNPC_AI_jinzhan_node312();
            node312.SetClassNameString("Condition");
            node312.SetId(312);
            node311.AddChild(node312);
            node311.SetHasEvents(node311.HasEvents() | node312.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node383 node383 = new Condition_bt_Test_fightNPC_AI_jinzhan_node383();
            node383.SetClassNameString("Condition");
            node383.SetId(383);
            node311.AddChild(node383);
            node311.SetHasEvents(node311.HasEvents() | node383.HasEvents());

            node310.SetHasEvents(node310.HasEvents() | node311.HasEvents());

            Sequence node384 = new Sequence();
            node384.SetClassNameString("Sequence");
            node384.SetId(384);
            node310.AddChild(node384);

            Action_bt_Test_fightNPC_AI_jinzhan_node385 node385 = new Action_bt_Test_fightNPC_AI_jinzhan_node385();
            node385.SetClassNameString("Action");
            node385.SetId(385);
            node384.AddChild(node385);
            node384.SetHasEvents(node384.HasEvents() | node385.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node386 node386 = new Action_bt_Test_fightNPC_AI_jinzhan_node386();
            node386.SetClassNameString("Action");
            node386.SetId(386);
            node384.AddChild(node386);
            node384.SetHasEvents(node384.HasEvents() | node386.HasEvents());

            node310.SetHasEvents(node310.HasEvents() | node384.HasEvents());

            node278.SetHasEvents(node278.HasEvents() | node310.HasEvents());

            // Fourth option of node278: the single action node391 behind And node388.
            WithPrecondition node387 = new WithPrecondition();
            node387.SetClassNameString("WithPrecondition");
            node387.SetId(387);
            node278.AddChild(node387);

            And node388 = new And();
            node388.SetClassNameString("And");
            node388.SetId(388);
            node387.AddChild(node388);

            Condition_bt_Test_fightNPC_AI_jinzhan_node389 node389 = new Condition_bt_Test_fightNPC_AI_jinzhan_node389();
            node389.SetClassNameString("Condition");
            node389.SetId(389);
            node388.AddChild(node389);
            node388.SetHasEvents(node388.HasEvents() | node389.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node390 node390 = new Condition_bt_Test_fightNPC_AI_jinzhan_node390();
            node390.SetClassNameString("Condition");
            node390.SetId(390);
            node388.AddChild(node390);
            node388.SetHasEvents(node388.HasEvents() | node390.HasEvents());

            node387.SetHasEvents(node387.HasEvents() | node388.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node391 node391 = new Action_bt_Test_fightNPC_AI_jinzhan_node391();
            node391.SetClassNameString("Action");
            node391.SetId(391);
            node387.AddChild(node391);
            node387.SetHasEvents(node387.HasEvents() | node391.HasEvents());

            node278.SetHasEvents(node278.HasEvents() | node387.HasEvents());

            node272.SetHasEvents(node272.HasEvents() | node278.HasEvents());

            node271.SetHasEvents(node271.HasEvents() | node272.HasEvents());

            // Second option of node271: guard And node393, then IfElse node72 runs node77 when And
            // node73 succeeds and node78 otherwise.
            WithPrecondition node392 = new WithPrecondition();
            node392.SetClassNameString("WithPrecondition");
            node392.SetId(392);
            node271.AddChild(node392);

            And node393 = new And();
            node393.SetClassNameString("And");
            node393.SetId(393);
            node392.AddChild(node393);

            Condition_bt_Test_fightNPC_AI_jinzhan_node394 node394 = new Condition_bt_Test_fightNPC_AI_jinzhan_node394();
            node394.SetClassNameString("Condition");
            node394.SetId(394);
            node393.AddChild(node394);
            node393.SetHasEvents(node393.HasEvents() | node394.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node395 node395 = new Condition_bt_Test_fightNPC_AI_jinzhan_node395();
            node395.SetClassNameString("Condition");
            node395.SetId(395);
            node393.AddChild(node395);
            node393.SetHasEvents(node393.HasEvents() | node395.HasEvents());

            node392.SetHasEvents(node392.HasEvents() | node393.HasEvents());

            IfElse node72 = new IfElse();
            node72.SetClassNameString("IfElse");
            node72.SetId(72);
            node392.AddChild(node72);

            And node73 = new And();
            node73.SetClassNameString("And");
            node73.SetId(73);
            node72.AddChild(node73);

            Condition_bt_Test_fightNPC_AI_jinzhan_node75 node75 = new Condition_bt_Test_fightNPC_AI_jinzhan_node75();
            node75.SetClassNameString("Condition");
            node75.SetId(75);
            node73.AddChild(node75);
            node73.SetHasEvents(node73.HasEvents() | node75.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node76 node76 = new Condition_bt_Test_fightNPC_AI_jinzhan_node76();
            node76.SetClassNameString("Condition");
            node76.SetId(76);
            node73.AddChild(node76);
            node73.SetHasEvents(node73.HasEvents() | node76.HasEvents());

            node72.SetHasEvents(node72.HasEvents() | node73.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node77 node77 = new Action_bt_Test_fightNPC_AI_jinzhan_node77();
            node77.SetClassNameString("Action");
            node77.SetId(77);
            node72.AddChild(node77);
            node72.SetHasEvents(node72.HasEvents() | node77.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node78 node78 = new Action_bt_Test_fightNPC_AI_jinzhan_node78();
            node78.SetClassNameString("Action");
            node78.SetId(78);
            node72.AddChild(node78);
            node72.SetHasEvents(node72.HasEvents() | node78.HasEvents());

            node392.SetHasEvents(node392.HasEvents() | node72.HasEvents());

            node271.SetHasEvents(node271.HasEvents() | node392.HasEvents());

            // Third option of node271: guard And node398, then IfElse node79 runs node99 when And
            // node80 succeeds and node108 otherwise.
            WithPrecondition node397 = new WithPrecondition();
            node397.SetClassNameString("WithPrecondition");
            node397.SetId(397);
            node271.AddChild(node397);

            And node398 = new And();
            node398.SetClassNameString("And");
            node398.SetId(398);
            node397.AddChild(node398);

            Condition_bt_Test_fightNPC_AI_jinzhan_node399 node399 = new Condition_bt_Test_fightNPC_AI_jinzhan_node399();
            node399.SetClassNameString("Condition");
            node399.SetId(399);
            node398.AddChild(node399);
            node398.SetHasEvents(node398.HasEvents() | node399.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node400 node400 = new Condition_bt_Test_fightNPC_AI_jinzhan_node400();
            node400.SetClassNameString("Condition");
            node400.SetId(400);
            node398.AddChild(node400);
            node398.SetHasEvents(node398.HasEvents() | node400.HasEvents());

            node397.SetHasEvents(node397.HasEvents() | node398.HasEvents());

            IfElse node79 = new IfElse();
            node79.SetClassNameString("IfElse");
            node79.SetId(79);
            node397.AddChild(node79);

            And node80 = new And();
            node80.SetClassNameString("And");
            node80.SetId(80);
            node79.AddChild(node80);

            Condition_bt_Test_fightNPC_AI_jinzhan_node81 node81 = new Condition_bt_Test_fightNPC_AI_jinzhan_node81();
            node81.SetClassNameString("Condition");
            node81.SetId(81);
            node80.AddChild(node81);
            node80.SetHasEvents(node80.HasEvents() | node81.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node98 node98 = new Condition_bt_Test_fightNPC_AI_jinzhan_node98();
            node98.SetClassNameString("Condition");
            node98.SetId(98);
            node80.AddChild(node98);
            node80.SetHasEvents(node80.HasEvents() | node98.HasEvents());

            node79.SetHasEvents(node79.HasEvents() | node80.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node99 node99 = new Action_bt_Test_fightNPC_AI_jinzhan_node99();
            node99.SetClassNameString("Action");
            node99.SetId(99);
            node79.AddChild(node99);
            node79.SetHasEvents(node79.HasEvents() | node99.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node108 node108 = new Action_bt_Test_fightNPC_AI_jinzhan_node108();
            node108.SetClassNameString("Action");
            node108.SetId(108);
            node79.AddChild(node108);
            node79.SetHasEvents(node79.HasEvents() | node108.HasEvents());

            node397.SetHasEvents(node397.HasEvents() | node79.HasEvents());

            node271.SetHasEvents(node271.HasEvents() | node397.HasEvents());

            // Fourth option of node271: the single action node406 behind And node403 over node404
            // and node405.
            WithPrecondition node402 = new WithPrecondition();
            node402.SetClassNameString("WithPrecondition");
            node402.SetId(402);
            node271.AddChild(node402);

            And node403 = new And();
            node403.SetClassNameString("And");
            node403.SetId(403);
            node402.AddChild(node403);

            Condition_bt_Test_fightNPC_AI_jinzhan_node404 node404 = new Condition_bt_Test_fightNPC_AI_jinzhan_node404();
            node404.SetClassNameString("Condition");
            node404.SetId(404);
            node403.AddChild(node404);
            node403.SetHasEvents(node403.HasEvents() | node404.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node405 node405 = new Condition_bt_Test_fightNPC_AI_jinzhan_node405();
            node405.SetClassNameString("Condition");
            node405.SetId(405);
            node403.AddChild(node405);
            node403.SetHasEvents(node403.HasEvents() | node405.HasEvents());

            node402.SetHasEvents(node402.HasEvents() | node403.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node406 node406 = new Action_bt_Test_fightNPC_AI_jinzhan_node406();
            node406.SetClassNameString("Action");
            node406.SetId(406);
            node402.AddChild(node406);
            node402.SetHasEvents(node402.HasEvents() | node406.HasEvents());

            node271.SetHasEvents(node271.HasEvents() | node402.HasEvents());

            // node271 is complete, so its flag goes into node48, node216 and node102, in that
            // order.
            node48.SetHasEvents(node48.HasEvents() | node271.HasEvents());

            node216.SetHasEvents(node216.HasEvents() | node48.HasEvents());

            node102.SetHasEvents(node102.HasEvents() | node216.HasEvents());

            // Fourth and last option of node102. Being last, it is chosen only when node195,
            // node209 and node217 all fail and node316, node317 and node315 all succeed; node102
            // then runs the Noop and does nothing.
            WithPrecondition node313 = new WithPrecondition();
            node313.SetClassNameString("WithPrecondition");
            node313.SetId(313);
            node102.AddChild(node313);

            And node314 = new And();
            node314.SetClassNameString("And");
            node314.SetId(314);
            node313.AddChild(node314);

            Condition_bt_Test_fightNPC_AI_jinzhan_node316 node316 = new Condition_bt_Test_fightNPC_AI_jinzhan_node316();
            node316.SetClassNameString("Condition");
            node316.SetId(316);
            node314.AddChild(node316);
            node314.SetHasEvents(node314.HasEvents() | node316.HasEvents());

            Condition_bt_Test_fightNPC_AI_jinzhan_node317 node317 = new Condition_bt_Test_fightNPC_AI_jinzhan_node317();
            node317.SetClassNameString("Condition");
            node317.SetId(317);
            node314.AddChild(node317);
            node314.SetHasEvents(node314.HasEvents() | node317.HasEvents());

            // node315 is added after node317 even though its id is lower; the And evaluates its
            // children in the order added, not by id.
            Condition_bt_Test_fightNPC_AI_jinzhan_node315 node315 = new Condition_bt_Test_fightNPC_AI_jinzhan_node315();
            node315.SetClassNameString("Condition");
            node315.SetId(315);
            node314.AddChild(node315);
            node314.SetHasEvents(node314.HasEvents() | node315.HasEvents());

            node313.SetHasEvents(node313.HasEvents() | node314.HasEvents());

            Noop node318 = new Noop();
            node318.SetClassNameString("Noop");
            node318.SetId(318);
            node313.AddChild(node318);
            node313.SetHasEvents(node313.HasEvents() | node318.HasEvents());

            // Closing the sixth branch: node102's flag passes through node166, node82, node139,
            // node125, node437, node123, node1 and node2 in turn, each OR done only after that
            // node's last child is in place.
            node102.SetHasEvents(node102.HasEvents() | node313.HasEvents());

            node166.SetHasEvents(node166.HasEvents() | node102.HasEvents());

            node82.SetHasEvents(node82.HasEvents() | node166.HasEvents());

            // node58 is node82's else-branch, run when node83 fails; it is added after node166's
            // flag has been folded in.
            Noop node58 = new Noop();
            node58.SetClassNameString("Noop");
            node58.SetId(58);
            node82.AddChild(node58);
            node82.SetHasEvents(node82.HasEvents() | node58.HasEvents());

            node139.SetHasEvents(node139.HasEvents() | node82.HasEvents());

            node125.SetHasEvents(node125.HasEvents() | node139.HasEvents());

            node437.SetHasEvents(node437.HasEvents() | node125.HasEvents());

            node123.SetHasEvents(node123.HasEvents() | node437.HasEvents());

            node1.SetHasEvents(node1.HasEvents() | node123.HasEvents());

            node2.SetHasEvents(node2.HasEvents() | node1.HasEvents());

            // node100 is node2's else-branch, run when node34 fails; the branch then succeeds
            // without doing anything.
            Noop node100 = new Noop();
            node100.SetClassNameString("Noop");
            node100.SetId(100);
            node2.AddChild(node100);
            node2.SetHasEvents(node2.HasEvents() | node100.HasEvents());

            node10.SetHasEvents(node10.HasEvents() | node2.HasEvents());

            node33.SetHasEvents(node33.HasEvents() | node10.HasEvents());

            // Seventh branch, guarded by the single condition node106. Its Sequence node126 runs
            // node128 and then the IfElse node185, which is reached only if node128 succeeds.
            WithPrecondition node30 = new WithPrecondition();
            node30.SetClassNameString("WithPrecondition");
            node30.SetId(30);
            node33.AddChild(node30);

            Condition_bt_Test_fightNPC_AI_jinzhan_node106 node106 = new Condition_bt_Test_fightNPC_AI_jinzhan_node106();
            node106.SetClassNameString("Condition");
            node106.SetId(106);
            node30.AddChild(node106);
            node30.SetHasEvents(node30.HasEvents() | node106.HasEvents());

            Sequence node126 = new Sequence();
            node126.SetClassNameString("Sequence");
            node126.SetId(126);
            node30.AddChild(node126);

            Action_bt_Test_fightNPC_AI_jinzhan_node128 node128 = new Action_bt_Test_fightNPC_AI_jinzhan_node128();
            node128.SetClassNameString("Action");
            node128.SetId(128);
            node126.AddChild(node128);
            node126.SetHasEvents(node126.HasEvents() | node128.HasEvents());

            // node185 picks Sequence node202 (two assignments, then the action node168) when
            // node194 succeeds and Sequence node221 (three actions) otherwise.
            IfElse node185 = new IfElse();
            node185.SetClassNameString("IfElse");
            node185.SetId(185);
            node126.AddChild(node185);

            Condition_bt_Test_fightNPC_AI_jinzhan_node194 node194 = new Condition_bt_Test_fightNPC_AI_jinzhan_node194();
            node194.SetClassNameString("Condition");
            node194.SetId(194);
            node185.AddChild(node194);
            node185.SetHasEvents(node185.HasEvents() | node194.HasEvents());

            Sequence node202 = new Sequence();
            node202.SetClassNameString("Sequence");
            node202.SetId(202);
            node185.AddChild(node202);

            Assignment_bt_Test_fightNPC_AI_jinzhan_node206 node206 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node206();
            node206.SetClassNameString("Assignment");
            node206.SetId(206);
            node202.AddChild(node206);
            node202.SetHasEvents(node202.HasEvents() | node206.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node325 node325 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node325();
            node325.SetClassNameString("Assignment");
            node325.SetId(325);
            node202.AddChild(node325);
            node202.SetHasEvents(node202.HasEvents() | node325.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node168 node168 = new Action_bt_Test_fightNPC_AI_jinzhan_node168();
            node168.SetClassNameString("Action");
            node168.SetId(168);
            node202.AddChild(node168);
            node202.SetHasEvents(node202.HasEvents() | node168.HasEvents());

            node185.SetHasEvents(node185.HasEvents() | node202.HasEvents());

            // node221 runs node127, node326 and node328 in order, stopping at the first that
            // fails.
            Sequence node221 = new Sequence();
            node221.SetClassNameString("Sequence");
            node221.SetId(221);
            node185.AddChild(node221);

            Action_bt_Test_fightNPC_AI_jinzhan_node127 node127 = new Action_bt_Test_fightNPC_AI_jinzhan_node127();
            node127.SetClassNameString("Action");
            node127.SetId(127);
            node221.AddChild(node127);
            node221.SetHasEvents(node221.HasEvents() | node127.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node326 node326 = new Action_bt_Test_fightNPC_AI_jinzhan_node326();
            node326.SetClassNameString("Action");
            node326.SetId(326);
            node221.AddChild(node326);
            node221.SetHasEvents(node221.HasEvents() | node326.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node328 node328 = new Action_bt_Test_fightNPC_AI_jinzhan_node328();
            node328.SetClassNameString("Action");
            node328.SetId(328);
            node221.AddChild(node328);
            node221.SetHasEvents(node221.HasEvents() | node328.HasEvents());

            node185.SetHasEvents(node185.HasEvents() | node221.HasEvents());

            node126.SetHasEvents(node126.HasEvents() | node185.HasEvents());

            node30.SetHasEvents(node30.HasEvents() | node126.HasEvents());

            node33.SetHasEvents(node33.HasEvents() | node30.HasEvents());

            // Eighth branch, guarded by node103. IfElse node55 runs the long Sequence node432 when
            // node56 succeeds and the one-assignment Sequence node494 otherwise.
            WithPrecondition node95 = new WithPrecondition();
            node95.SetClassNameString("WithPrecondition");
            node95.SetId(95);
            node33.AddChild(node95);

            Condition_bt_Test_fightNPC_AI_jinzhan_node103 node103 = new Condition_bt_Test_fightNPC_AI_jinzhan_node103();
            node103.SetClassNameString("Condition");
            node103.SetId(103);
            node95.AddChild(node103);
            node95.SetHasEvents(node95.HasEvents() | node103.HasEvents());

            IfElse node55 = new IfElse();
            node55.SetClassNameString("IfElse");
            node55.SetId(55);
            node95.AddChild(node55);

            Condition_bt_Test_fightNPC_AI_jinzhan_node56 node56 = new Condition_bt_Test_fightNPC_AI_jinzhan_node56();
            node56.SetClassNameString("Condition");
            node56.SetId(56);
            node55.AddChild(node56);
            node55.SetHasEvents(node55.HasEvents() | node56.HasEvents());

            // node432 runs node439, node470 and the assignment node448 before the IfElse node458;
            // if any of those three fails, node458 is never evaluated.
            Sequence node432 = new Sequence();
            node432.SetClassNameString("Sequence");
            node432.SetId(432);
            node55.AddChild(node432);

            Action_bt_Test_fightNPC_AI_jinzhan_node439 node439 = new Action_bt_Test_fightNPC_AI_jinzhan_node439();
            node439.SetClassNameString("Action");
            node439.SetId(439);
            node432.AddChild(node439);
            node432.SetHasEvents(node432.HasEvents() | node439.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node470 node470 = new Action_bt_Test_fightNPC_AI_jinzhan_node470();
            node470.SetClassNameString("Action");
            node470.SetId(470);
            node432.AddChild(node470);
            node432.SetHasEvents(node432.HasEvents() | node470.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node448 node448 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node448();
            node448.SetClassNameString("Assignment");
            node448.SetId(448);
            node432.AddChild(node448);
            node432.SetHasEvents(node432.HasEvents() | node448.HasEvents());

            // node458 runs Sequence node433 (two actions then four assignments) when node459
            // succeeds; otherwise it falls through to the further IfElse node477.
            IfElse node458 = new IfElse();
            node458.SetClassNameString("IfElse");
            node458.SetId(458);
            node432.AddChild(node458);

            Condition_bt_Test_fightNPC_AI_jinzhan_node459 node459 = new Condition_bt_Test_fightNPC_AI_jinzhan_node459();
            node459.SetClassNameString("Condition");
            node459.SetId(459);
            node458.AddChild(node459);
            node458.SetHasEvents(node458.HasEvents() | node459.HasEvents());

            Sequence node433 = new Sequence();
            node433.SetClassNameString("Sequence");
            node433.SetId(433);
            node458.AddChild(node433);

            Action_bt_Test_fightNPC_AI_jinzhan_node443 node443 = new Action_bt_Test_fightNPC_AI_jinzhan_node443();
            node443.SetClassNameString("Action");
            node443.SetId(443);
            node433.AddChild(node443);
            node433.SetHasEvents(node433.HasEvents() | node443.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node441 node441 = new Action_bt_Test_fightNPC_AI_jinzhan_node441();
            node441.SetClassNameString("Action");
            node441.SetId(441);
            node433.AddChild(node441);
            node433.SetHasEvents(node433.HasEvents() | node441.HasEvents());

            // The four assignments node457, node460, node490 and node492 run after node443 and
            // node441, in the order added, and each only if the previous one succeeded.
            Assignment_bt_Test_fightNPC_AI_jinzhan_node457 node457 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node457();
            node457.SetClassNameString("Assignment");
            node457.SetId(457);
            node433.AddChild(node457);
            node433.SetHasEvents(node433.HasEvents() | node457.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node460 node460 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node460();
            node460.SetClassNameString("Assignment");
            node460.SetId(460);
            node433.AddChild(node460);
            node433.SetHasEvents(node433.HasEvents() | node460.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node490 node490 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node490();
            node490.SetClassNameString("Assignment");
            node490.SetId(490);
            node433.AddChild(node490);
            node433.SetHasEvents(node433.HasEvents() | node490.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node492 node492 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node492();
            node492.SetClassNameString("Assignment");
            node492.SetId(492);
            node433.AddChild(node492);
            node433.SetHasEvents(node433.HasEvents() | node492.HasEvents());

            node458.SetHasEvents(node458.HasEvents() | node433.HasEvents());

            // node477 is node458's else-branch: node478 succeeding leads to Sequence node479 with
            // its wait and further tests, failing leads to the three assignments of node489.
            IfElse node477 = new IfElse();
            node477.SetClassNameString("IfElse");
            node477.SetId(477);
            node458.AddChild(node477);

            Condition_bt_Test_fightNPC_AI_jinzhan_node478 node478 = new Condition_bt_Test_fightNPC_AI_jinzhan_node478();
            node478.SetClassNameString("Condition");
            node478.SetId(478);
            node477.AddChild(node478);
            node477.SetHasEvents(node477.HasEvents() | node478.HasEvents());

            Sequence node479 = new Sequence();
            node479.SetClassNameString("Sequence");
            node479.SetId(479);
            node477.AddChild(node479);

            Action_bt_Test_fightNPC_AI_jinzhan_node461 node461 = new Action_bt_Test_fightNPC_AI_jinzhan_node461();
            node461.SetClassNameString("Action");
            node461.SetId(461);
            node479.AddChild(node461);
            node479.SetHasEvents(node479.HasEvents() | node461.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node481 node481 = new Action_bt_Test_fightNPC_AI_jinzhan_node481();
            node481.SetClassNameString("Action");
            node481.SetId(481);
            node479.AddChild(node481);
            node479.SetHasEvents(node479.HasEvents() | node481.HasEvents());

            // The Wait node434 follows node461 and node481, so the IfElse node482 after it is
            // evaluated only once the wait has completed.
            Wait_bt_Test_fightNPC_AI_jinzhan_node434 node434 = new Wait_bt_Test_fightNPC_AI_jinzhan_node434();
            node434.SetClassNameString("Wait");
            node434.SetId(434);
            node479.AddChild(node434);
            node479.SetHasEvents(node479.HasEvents() | node434.HasEvents());

            // node482 chooses between another IfElse (node445) when node483 succeeds and Sequence
            // node447 otherwise.
            IfElse node482 = new IfElse();
            node482.SetClassNameString("IfElse");
            node482.SetId(482);
            node479.AddChild(node482);

            Condition_bt_Test_fightNPC_AI_jinzhan_node483 node483 = new Condition_bt_Test_fightNPC_AI_jinzhan_node483();
            node483.SetClassNameString("Condition");
            node483.SetId(483);
            node482.AddChild(node483);
            node482.SetHasEvents(node482.HasEvents() | node483.HasEvents());

            // node445 runs Sequence node484 when node446 succeeds and the single assignment
            // node440 otherwise.
            IfElse node445 = new IfElse();
            node445.SetClassNameString("IfElse");
            node445.SetId(445);
            node482.AddChild(node445);

            Condition_bt_Test_fightNPC_AI_jinzhan_node446 node446 = new Condition_bt_Test_fightNPC_AI_jinzhan_node446();
            node446.SetClassNameString("Condition");
            node446.SetId(446);
            node445.AddChild(node446);
            node445.SetHasEvents(node445.HasEvents() | node446.HasEvents());

            Sequence node484 = new Sequence();
            node484.SetClassNameString("Sequence");
            node484.SetId(484);
            node445.AddChild(node484);

            Assignment_bt_Test_fightNPC_AI_jinzhan_node449 node449 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node449();
            node449.SetClassNameString("Assignment");
            node449.SetId(449);
            node484.AddChild(node449);
            node484.SetHasEvents(node484.HasEvents() | node449.HasEvents());

            Compute_bt_Test_fightNPC_AI_jinzhan_node485 node485 = new Compute_bt_Test_fightNPC_AI_jinzhan_node485();
            node485.SetClassNameString("Compute");
            node485.SetId(485);
            node484.AddChild(node485);
            node484.SetHasEvents(node484.HasEvents() | node485.HasEvents());

            // A Condition placed inside a Sequence acts as a gate: if node435 fails, node484 fails
            // at its third step and node487 does not run, although node449 and node485 have
            // already taken effect.
            Condition_bt_Test_fightNPC_AI_jinzhan_node435 node435 = new Condition_bt_Test_fightNPC_AI_jinzhan_node435();
            node435.SetClassNameString("Condition");
            node435.SetId(435);
            node484.AddChild(node435);
            node484.SetHasEvents(node484.HasEvents() | node435.HasEvents());

            Action_bt_Test_fightNPC_AI_jinzhan_node487 node487 = new Action_bt_Test_fightNPC_AI_jinzhan_node487();
            node487.SetClassNameString("Action");
            node487.SetId(487);
            node484.AddChild(node487);
            node484.SetHasEvents(node484.HasEvents() | node487.HasEvents());

            node445.SetHasEvents(node445.HasEvents() | node484.HasEvents());

            // node440 is node445's else-branch, taken when node446 fails; it is added after
            // node484 because IfElse assigns roles by position.
            Assignment_bt_Test_fightNPC_AI_jinzhan_node440 node440 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node440();
            node440.SetClassNameString("Assignment");
            node440.SetId(440);
            node445.AddChild(node440);
            node445.SetHasEvents(node445.HasEvents() | node440.HasEvents());

            node482.SetHasEvents(node482.HasEvents() | node445.HasEvents());

            Sequence node447 = new Sequence();
            node447.SetClassNameString("Sequence");
            node447.SetId(447);
            node482.AddChild(node447);

            Assignment_bt_Test_fightNPC_AI_jinzhan_node488 node488 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node488();
            node488.SetClassNameString("Assignment");
            node488.SetId(488);
            node447.AddChild(node488);
            node447.SetHasEvents(node447.HasEvents() | node488.HasEvents());

            // node442 gates the rest of node447: node488 has already run when it is tested, and
            // node444 runs only if node442 succeeds.
            Condition_bt_Test_fightNPC_AI_jinzhan_node442 node442 = new Condition_bt_Test_fightNPC_AI_jinzhan_node442();
            node442.SetClassNameString("Condition");
            node442.SetId(442);
            node447.AddChild(node442);
            node447.SetHasEvents(node447.HasEvents() | node442.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node444 node444 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node444();
            node444.SetClassNameString("Assignment");
            node444.SetId(444);
            node447.AddChild(node444);
            node447.SetHasEvents(node447.HasEvents() | node444.HasEvents());

            node482.SetHasEvents(node482.HasEvents() | node447.HasEvents());

            node479.SetHasEvents(node479.HasEvents() | node482.HasEvents());

            node477.SetHasEvents(node477.HasEvents() | node479.HasEvents());

            // node489 is node477's else-branch; it runs node491, node204 and node436 in order when
            // node478 fails.
            Sequence node489 = new Sequence();
            node489.SetClassNameString("Sequence");
            node489.SetId(489);
            node477.AddChild(node489);

            Assignment_bt_Test_fightNPC_AI_jinzhan_node491 node491 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node491();
            node491.SetClassNameString("Assignment");
            node491.SetId(491);
            node489.AddChild(node491);
            node489.SetHasEvents(node489.HasEvents() | node491.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node204 node204 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node204();
            node204.SetClassNameString("Assignment");
            node204.SetId(204);
            node489.AddChild(node204);
            node489.SetHasEvents(node489.HasEvents() | node204.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node436 node436 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node436();
            node436.SetClassNameString("Assignment");
            node436.SetId(436);
            node489.AddChild(node436);
            node489.SetHasEvents(node489.HasEvents() | node436.HasEvents());

            node477.SetHasEvents(node477.HasEvents() | node489.HasEvents());

            node458.SetHasEvents(node458.HasEvents() | node477.HasEvents());

            node432.SetHasEvents(node432.HasEvents() | node458.HasEvents());

            node55.SetHasEvents(node55.HasEvents() | node432.HasEvents());

            // node494 is node55's else-branch; its Sequence holds just the assignment node57, so
            // it succeeds exactly when node57 does.
            Sequence node494 = new Sequence();
            node494.SetClassNameString("Sequence");
            node494.SetId(494);
            node55.AddChild(node494);

            Assignment_bt_Test_fightNPC_AI_jinzhan_node57 node57 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node57();
            node57.SetClassNameString("Assignment");
            node57.SetId(57);
            node494.AddChild(node57);
            node494.SetHasEvents(node494.HasEvents() | node57.HasEvents());

            node55.SetHasEvents(node55.HasEvents() | node494.HasEvents());

            // node55 is complete, so its flag goes into node95 and then node33, finishing the
            // eighth branch.
            node95.SetHasEvents(node95.HasEvents() | node55.HasEvents());

            node33.SetHasEvents(node33.HasEvents() | node95.HasEvents());

            // Ninth and last branch of node33, guarded by node119; it has the lowest priority and
            // is chosen only when none of the eight earlier preconditions succeeds.
            WithPrecondition node118 = new WithPrecondition();
            node118.SetClassNameString("WithPrecondition");
            node118.SetId(118);
            node33.AddChild(node118);

            Condition_bt_Test_fightNPC_AI_jinzhan_node119 node119 = new Condition_bt_Test_fightNPC_AI_jinzhan_node119();
            node119.SetClassNameString("Condition");
            node119.SetId(119);
            node118.AddChild(node119);
            node118.SetHasEvents(node118.HasEvents() | node119.HasEvents());

            Sequence node141 = new Sequence();
            node141.SetClassNameString("Sequence");
            node141.SetId(141);
            node118.AddChild(node141);

            // node141 starts with a Noop that succeeds without work, so it goes straight on to the
            // assignments node144 and node120, the second running only if the first succeeds.
            Noop node143 = new Noop();
            node143.SetClassNameString("Noop");
            node143.SetId(143);
            node141.AddChild(node143);
            node141.SetHasEvents(node141.HasEvents() | node143.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node144 node144 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node144();
            node144.SetClassNameString("Assignment");
            node144.SetId(144);
            node141.AddChild(node144);
            node141.SetHasEvents(node141.HasEvents() | node144.HasEvents());

            Assignment_bt_Test_fightNPC_AI_jinzhan_node120 node120 = new Assignment_bt_Test_fightNPC_AI_jinzhan_node120();
            node120.SetClassNameString("Assignment");
            node120.SetId(120);
            node141.AddChild(node120);
            node141.SetHasEvents(node141.HasEvents() | node120.HasEvents());

            node118.SetHasEvents(node118.HasEvents() | node141.HasEvents());

            // node118 is node33's last child, so after this OR node33's flag covers all nine
            // branches.
            node33.SetHasEvents(node33.HasEvents() | node118.HasEvents());

            // node33 is folded into node5 only now, after every branch is built; node5's flag is
            // already true from its event attachments, so this OR cannot lower it.
            node5.SetHasEvents(node5.HasEvents() | node33.HasEvents());

            // node203's flag takes node5's true value here, since OR with true yields true
            // whatever node169 and node462 contributed earlier.
            node203.SetHasEvents(node203.HasEvents() | node5.HasEvents());

            // Last step of the flag propagation: the tree takes node203's flag, which is true
            // because of node5's attachments, so bt.HasEvents() is true after this method whatever
            // the other nodes report.
            bt.SetHasEvents(bt.HasEvents() | node203.HasEvents());
            #endregion

            // Reached on every call, since no step above returns early or reports failure; callers
            // get no signal here beyond the tree that was filled in.
            return true;
        }
    }
}
