/*
 * Builds the behaviac behavior tree named BaseAI/TestPatrolAI into the BehaviorTree object passed
 * in, then returns true. build_behavior_tree first sets the tree's class name, id and name, marks
 * it as a plain tree rather than a state machine, and declares the locals its nodes share. It then
 * creates each node, gives it a class name and a numeric id, attaches it to its parent, and ORs
 * the child's event flag into the parent so the flag rises to the tree. The tree is a root
 * Sequence: an IfElse setup choice comes first, then a loop over four stages of steps, guarded
 * assignments and guarded blocks. Child order matters throughout, because Sequence, IfElse,
 * WithPrecondition and SelectorLoop all act on a child's position.
 */
namespace behaviac
{
    /// <summary>
    /// A static class with no fields, so it keeps no state between calls. Each call to its one
    /// method makes a fresh set of node objects for the tree it is given, so two trees built by
    /// separate calls share no nodes. The tests, writes and calls that the nodes perform are
    /// defined in the numbered node classes, such as the condition class for node 330, and not
    /// here.
    /// </summary>
    public static class bt_BaseAI_TestPatrolAI
    {
        /// <summary>
        /// Fills an empty BehaviorTree in place and returns true. bt is dereferenced at once, so a
        /// null tree throws before any node is built. No branch returns false, and nothing checks
        /// the result of any AddChild, so true reports only that the method ran to its end.
        /// Declarations come first, then the nodes depth first: each container is created and
        /// attached to its parent before its own children are built inside nested braces, which
        /// keep each node's variable local to its block.
        /// </summary>
        public static bool build_behavior_tree(BehaviorTree bt)
        {
            // Sets the tree's own class name string. Each node below gets the string for its node
            // kind in the same way, such as Sequence, IfElse or Assignment, even when its C# type
            // is one of the numbered subclasses.
            bt.SetClassNameString("BehaviorTree");
            // The tree itself takes id -1, while every node added below gets a non-negative id,
            // starting with 0 for sequence0. The tree's id therefore never collides with a node
            // id.
            bt.SetId(-1);
            // The name has a folder part and a file part split by a slash. The containing class is
            // named the same way with the slash turned into an underscore, which ties this builder
            // to the tree name.
            bt.SetName("BaseAI/TestPatrolAI");
            // With IsFSM false the children are ticked as behavior tree nodes, so the root
            // Sequence below drives execution. A state machine would treat them as states with
            // transitions, and none of the nodes here are state nodes.
            bt.IsFSM = (false);
            // Each AddLocal gives the agent type, a type name, the local's name and a default
            // written as text. The nodes refer to these locals by name, so renaming or retyping
            // one here means changing every node class that reads or writes it. This one is an int
            // starting at 0.
            bt.AddLocal("behaviac::NPC", "int", "PlayerFindTime", "0");
            // A float local. The same text 0 used for the int locals serves as its default, since
            // the text is read according to the type name given beside it.
            bt.AddLocal("behaviac::NPC", "float", "MorphemeMoveTime", "0");
            bt.AddLocal("behaviac::NPC", "int", "PlayerFindTime", "0");
            bt.AddLocal("behaviac::NPC", "int", "MorphemeMoveTrend", "0");
            // The default Found is written as a member name of the GameObject.PatrolState enum,
            // not as a number. It must stay a valid member name of that enum if the enum changes.
            bt.AddLocal("behaviac::NPC", "GameObject.PatrolState", "TempPatrolState", "Found");
            // Holds a behaviac EBTStatus. Its default, BT_INVALID, is the library's status for a
            // result not yet set, distinct from success, failure and running. A node can later
            // store a real status here.
            bt.AddLocal("behaviac::NPC", "behaviac.EBTStatus", "InTeam", "BT_INVALID");
            bt.AddLocal("behaviac::NPC", "int", "GetAnchorAlready", "0");
            bt.AddLocal("behaviac::NPC", "int", "Aprint", "0");
            bt.AddLocal("behaviac::NPC", "string", "TestString", "");
            bt.AddLocal("behaviac::NPC", "float", "InitialDirection", "0");
            // A Vector3 local whose default text sets X, Y and Z each to 0 inside braces,
            // separated by semicolons. Other vector defaults must use the same form.
            bt.AddLocal("behaviac::NPC", "Vector3", "PlayerHeardPosition", "{X=0;Y=0;Z=0;}");
            bt.AddLocal("behaviac::NPC", "int", "SeePositionTag", "0");
            bt.AddLocal("behaviac::NPC", "int", "MoveSoundRun", "0");
            // The one local declared as long. PlayerFindTime and PlayerAwareTime are int, so a
            // node that moves a value between DetachTime and those locals crosses from long to
            // int.
            bt.AddLocal("behaviac::NPC", "long", "DetachTime", "0");
            bt.AddLocal("behaviac::NPC", "int", "PlayerAwareTime", "0");
            bt.AddLocal("behaviac::NPC", "int", "BeSetPosition", "0");
            // A float local, like MorphemeMoveTime, InitialDirection and TurnToDir. The int locals
            // with Tag, Already or Run in their names all default to 0 as well.
            bt.AddLocal("behaviac::NPC", "float", "PlayerMoveSpeed", "0");
            bt.AddLocal("behaviac::NPC", "int", "HeardPositionTag", "0");
            // The last local. All of them are declared before any node is created, so they exist
            // on the tree before the first node is attached.
            bt.AddLocal("behaviac::NPC", "float", "TurnToDir", "0");
            {
                // children: 2
                Sequence root = new Sequence();
                // The root, Sequence 108, runs its two children in order: IfElse 329 and then Loop
                // 1. If the IfElse's chosen branch fails, the Sequence fails and the loop is not
                // entered on that run. If that branch reports running, the Sequence waits on it
                // before moving on.
                root.SetClassNameString("Sequence");
                // Ids are set as plain numbers and are not checked for clashes here. Throughout
                // this method each node's id matches the number in its variable name, and in its
                // numbered class name where it has one.
                root.SetId(108);
                // The tree gets a single direct child. Every other node hangs below this root, so
                // the tree's flag at the end depends only on the root's.
                bt.AddChild(root);
                {
                    // children: 3
                    IfElse ifElse329 = new IfElse();
                    // IfElse 329 takes three children in a fixed order: a test, the branch to run
                    // when the test succeeds, and the branch to run otherwise. Condition 330 is
                    // the test, Sequence 119 the success branch and Sequence 357 the other. Adding
                    // them in a different order would swap their roles.
                    ifElse329.SetClassNameString("IfElse");
                    ifElse329.SetId(329);
                    root.AddChild(ifElse329);
                    {
                        // Condition 330 decides which of the two setup branches runs. Its
                        // comparison lives in its own class, and only its success or failure
                        // matters to the IfElse.
                        Condition_bt_BaseAI_TestPatrolAI_node330 condition330 = new Condition_bt_BaseAI_TestPatrolAI_node330();
                        condition330.SetClassNameString("Condition");
                        condition330.SetId(330);
                        ifElse329.AddChild(condition330);
                        // OR on two bools keeps a parent's flag true once any child has set it.
                        // false | true gives true, and true | false stays true, so a later child
                        // without events cannot clear it. Each parent repeats this after adding
                        // each child, and folds its own flag into its parent only after all its
                        // children are in, so every descendant's flag reaches bt.
                        ifElse329.SetHasEvents(ifElse329.HasEvents() | condition330.HasEvents());
                    }
                    {
                        // children: 5
                        Sequence sequence119 = new Sequence();
                        // Sequence 119 is the success branch of IfElse 329. It runs assignments
                        // 278 and 279, action 280, assignment 152 and action 122 in that order. A
                        // failure at any step stops the rest and fails IfElse 329, and with it the
                        // root Sequence.
                        sequence119.SetClassNameString("Sequence");
                        sequence119.SetId(119);
                        ifElse329.AddChild(sequence119);
                        {
                            // The first write of the setup branch. If it and assignment 279 write
                            // the same local, the later one listed wins.
                            Assignment_bt_BaseAI_TestPatrolAI_node278 assignment278 = new Assignment_bt_BaseAI_TestPatrolAI_node278();
                            assignment278.SetClassNameString("Assignment");
                            assignment278.SetId(278);
                            sequence119.AddChild(assignment278);
                            sequence119.SetHasEvents(sequence119.HasEvents() | assignment278.HasEvents());
                        }
                        {
                            Assignment_bt_BaseAI_TestPatrolAI_node279 assignment279 = new Assignment_bt_BaseAI_TestPatrolAI_node279();
                            assignment279.SetClassNameString("Assignment");
                            assignment279.SetId(279);
                            sequence119.AddChild(assignment279);
                            sequence119.SetHasEvents(sequence119.HasEvents() | assignment279.HasEvents());
                        }
                        {
                            // Action 280 sits between the assignments. If it reports running,
                            // Sequence 119 stays on it, and assignment 152 and action 122 wait
                            // until it finishes.
                            Action_bt_BaseAI_TestPatrolAI_node280 action280 = new Action_bt_BaseAI_TestPatrolAI_node280();
                            action280.SetClassNameString("Action");
                            action280.SetId(280);
                            sequence119.AddChild(action280);
                            sequence119.SetHasEvents(sequence119.HasEvents() | action280.HasEvents());
                        }
                        {
                            Assignment_bt_BaseAI_TestPatrolAI_node152 assignment152 = new Assignment_bt_BaseAI_TestPatrolAI_node152();
                            assignment152.SetClassNameString("Assignment");
                            assignment152.SetId(152);
                            sequence119.AddChild(assignment152);
                            sequence119.SetHasEvents(sequence119.HasEvents() | assignment152.HasEvents());
                        }
                        {
                            // Action 122 is the last step of this setup branch. Its result becomes
                            // the result of Sequence 119 and so of IfElse 329.
                            Action_bt_BaseAI_TestPatrolAI_node122 action122 = new Action_bt_BaseAI_TestPatrolAI_node122();
                            action122.SetClassNameString("Action");
                            action122.SetId(122);
                            sequence119.AddChild(action122);
                            sequence119.SetHasEvents(sequence119.HasEvents() | action122.HasEvents());
                        }
                        // Folded only after all five children of Sequence 119 have been added and
                        // folded into it, so a flag from action 122 is carried up as well.
                        ifElse329.SetHasEvents(ifElse329.HasEvents() | sequence119.HasEvents());
                    }
                    {
                        // children: 2
                        Sequence sequence357 = new Sequence();
                        // Sequence 357 is the other branch, taken when condition 330 does not
                        // succeed. It makes only two writes, assignments 360 and 331, and calls no
                        // action, unlike Sequence 119.
                        sequence357.SetClassNameString("Sequence");
                        sequence357.SetId(357);
                        ifElse329.AddChild(sequence357);
                        {
                            // The first of the two writes in the other branch. If assignment 331
                            // writes the same local, the value from 331 is the one left.
                            Assignment_bt_BaseAI_TestPatrolAI_node360 assignment360 = new Assignment_bt_BaseAI_TestPatrolAI_node360();
                            assignment360.SetClassNameString("Assignment");
                            assignment360.SetId(360);
                            sequence357.AddChild(assignment360);
                            sequence357.SetHasEvents(sequence357.HasEvents() | assignment360.HasEvents());
                        }
                        {
                            Assignment_bt_BaseAI_TestPatrolAI_node331 assignment331 = new Assignment_bt_BaseAI_TestPatrolAI_node331();
                            assignment331.SetClassNameString("Assignment");
                            assignment331.SetId(331);
                            sequence357.AddChild(assignment331);
                            sequence357.SetHasEvents(sequence357.HasEvents() | assignment331.HasEvents());
                        }
                        // IfElse 329's flag now covers its test and both branches. It is folded
                        // into the root only after all three are in.
                        ifElse329.SetHasEvents(ifElse329.HasEvents() | sequence357.HasEvents());
                    }
                    // The root's flag is updated after its first child. It is updated once more
                    // after Loop 1 further below.
                    root.SetHasEvents(root.HasEvents() | ifElse329.HasEvents());
                }
                {
                    // children: 1
                    DecoratorLoop_bt_BaseAI_TestPatrolAI_node1 loop1 = new DecoratorLoop_bt_BaseAI_TestPatrolAI_node1();
                    // DecoratorLoop 1 reruns its single child, Sequence 0. The repeat count and
                    // what ends the loop are set in its own numbered class, not here. Placed
                    // second under the root, it starts only after the setup branch succeeds.
                    loop1.SetClassNameString("DecoratorLoop");
                    loop1.SetId(1);
                    // Being the root's second child is what puts the setup branch before the loop.
                    // Attaching it first would run the loop before any setup write.
                    root.AddChild(loop1);
                    {
                        // children: 4
                        Sequence sequence0 = new Sequence();
                        // Sequence 0 is the loop's body. Its four stages run in order on each
                        // pass: Sequence 290, then Sequence 282 with its SelectorLoop, then
                        // Sequence 14, then Sequence 59. A stage that fails stops the pass, and
                        // the later stages are skipped on that pass.
                        sequence0.SetClassNameString("Sequence");
                        sequence0.SetId(0);
                        loop1.AddChild(sequence0);
                        {
                            // children: 6
                            Sequence sequence290 = new Sequence();
                            // Sequence 290 is the first stage. Its six steps are Sequence 102,
                            // action 42, Sequence 241, IfElse 116, Sequence 87 and IfElse 385.
                            // Only the last of these has a Noop fallback; the others can fail the
                            // stage.
                            sequence290.SetClassNameString("Sequence");
                            sequence290.SetId(290);
                            sequence0.AddChild(sequence290);
                            {
                                // children: 2
                                Sequence sequence102 = new Sequence();
                                // Sequence 102 runs action 97 and then action 128. If action 97
                                // fails, action 128 is skipped and so is the rest of Sequence 290.
                                sequence102.SetClassNameString("Sequence");
                                sequence102.SetId(102);
                                sequence290.AddChild(sequence102);
                                {
                                    Action_bt_BaseAI_TestPatrolAI_node97 action97 = new Action_bt_BaseAI_TestPatrolAI_node97();
                                    action97.SetClassNameString("Action");
                                    action97.SetId(97);
                                    sequence102.AddChild(action97);
                                    sequence102.SetHasEvents(sequence102.HasEvents() | action97.HasEvents());
                                }
                                {
                                    // Action 128 runs only after action 97 succeeds. If it reports
                                    // running, the whole first stage waits on it.
                                    Action_bt_BaseAI_TestPatrolAI_node128 action128 = new Action_bt_BaseAI_TestPatrolAI_node128();
                                    action128.SetClassNameString("Action");
                                    action128.SetId(128);
                                    sequence102.AddChild(action128);
                                    sequence102.SetHasEvents(sequence102.HasEvents() | action128.HasEvents());
                                }
                                sequence290.SetHasEvents(sequence290.HasEvents() | sequence102.HasEvents());
                            }
                            {
                                // Action 42 sits directly under Sequence 290 after the action
                                // pair. Its failure ends the stage before any of the assignments
                                // in Sequence 241 run.
                                Action_bt_BaseAI_TestPatrolAI_node42 action42 = new Action_bt_BaseAI_TestPatrolAI_node42();
                                action42.SetClassNameString("Action");
                                action42.SetId(42);
                                sequence290.AddChild(action42);
                                sequence290.SetHasEvents(sequence290.HasEvents() | action42.HasEvents());
                            }
                            {
                                // children: 3
                                Sequence sequence241 = new Sequence();
                                // Sequence 241 makes three writes in order: assignments 238, 239
                                // and 11. Node ids do not set the order, the order of AddChild
                                // does, which is why node 11 runs last. If two of them write the
                                // same local, the later one wins.
                                sequence241.SetClassNameString("Sequence");
                                sequence241.SetId(241);
                                sequence290.AddChild(sequence241);
                                {
                                    Assignment_bt_BaseAI_TestPatrolAI_node238 assignment238 = new Assignment_bt_BaseAI_TestPatrolAI_node238();
                                    assignment238.SetClassNameString("Assignment");
                                    assignment238.SetId(238);
                                    sequence241.AddChild(assignment238);
                                    sequence241.SetHasEvents(sequence241.HasEvents() | assignment238.HasEvents());
                                }
                                {
                                    Assignment_bt_BaseAI_TestPatrolAI_node239 assignment239 = new Assignment_bt_BaseAI_TestPatrolAI_node239();
                                    assignment239.SetClassNameString("Assignment");
                                    assignment239.SetId(239);
                                    sequence241.AddChild(assignment239);
                                    sequence241.SetHasEvents(sequence241.HasEvents() | assignment239.HasEvents());
                                }
                                {
                                    // Assignment 11 is the last write of Sequence 241 despite its
                                    // low id. Moving it up would change which value is left when
                                    // it shares a target with 238 or 239.
                                    Assignment_bt_BaseAI_TestPatrolAI_node11 assignment11 = new Assignment_bt_BaseAI_TestPatrolAI_node11();
                                    assignment11.SetClassNameString("Assignment");
                                    assignment11.SetId(11);
                                    sequence241.AddChild(assignment11);
                                    sequence241.SetHasEvents(sequence241.HasEvents() | assignment11.HasEvents());
                                }
                                sequence290.SetHasEvents(sequence290.HasEvents() | sequence241.HasEvents());
                            }
                            {
                                // children: 3
                                IfElse ifElse116 = new IfElse();
                                // IfElse 116 tests condition 118. On success it runs Sequence 100;
                                // otherwise it runs action 121. Unlike the Noop fallbacks used
                                // further on, the other branch here is a real action, so the first
                                // stage can still fail when the test fails.
                                ifElse116.SetClassNameString("IfElse");
                                ifElse116.SetId(116);
                                sequence290.AddChild(ifElse116);
                                {
                                    Condition_bt_BaseAI_TestPatrolAI_node118 condition118 = new Condition_bt_BaseAI_TestPatrolAI_node118();
                                    condition118.SetClassNameString("Condition");
                                    condition118.SetId(118);
                                    ifElse116.AddChild(condition118);
                                    ifElse116.SetHasEvents(ifElse116.HasEvents() | condition118.HasEvents());
                                }
                                {
                                    // children: 2
                                    Sequence sequence100 = new Sequence();
                                    // Sequence 100 runs action 27 and then the four-step Sequence
                                    // 377. Failure of action 27 skips every write in Sequence 377.
                                    sequence100.SetClassNameString("Sequence");
                                    sequence100.SetId(100);
                                    ifElse116.AddChild(sequence100);
                                    {
                                        Action_bt_BaseAI_TestPatrolAI_node27 action27 = new Action_bt_BaseAI_TestPatrolAI_node27();
                                        action27.SetClassNameString("Action");
                                        action27.SetId(27);
                                        sequence100.AddChild(action27);
                                        sequence100.SetHasEvents(sequence100.HasEvents() | action27.HasEvents());
                                    }
                                    {
                                        // children: 4
                                        Sequence sequence377 = new Sequence();
                                        // Sequence 377 makes writes 312 and 378 and then calls
                                        // actions 397 and 101. Both writes come before both calls,
                                        // so if the actions read those locals they see the new
                                        // values.
                                        sequence377.SetClassNameString("Sequence");
                                        sequence377.SetId(377);
                                        sequence100.AddChild(sequence377);
                                        {
                                            Assignment_bt_BaseAI_TestPatrolAI_node312 assignment312 = new Assignment_bt_BaseAI_TestPatrolAI_node312();
                                            assignment312.SetClassNameString("Assignment");
                                            assignment312.SetId(312);
                                            sequence377.AddChild(assignment312);
                                            sequence377.SetHasEvents(sequence377.HasEvents() | assignment312.HasEvents());
                                        }
                                        {
                                            Assignment_bt_BaseAI_TestPatrolAI_node378 assignment378 = new Assignment_bt_BaseAI_TestPatrolAI_node378();
                                            assignment378.SetClassNameString("Assignment");
                                            assignment378.SetId(378);
                                            sequence377.AddChild(assignment378);
                                            sequence377.SetHasEvents(sequence377.HasEvents() | assignment378.HasEvents());
                                        }
                                        {
                                            // Action 397 runs only after both assignments succeed.
                                            // Action 101 then runs last, and its result becomes
                                            // the result of Sequence 377, Sequence 100 and IfElse
                                            // 116 when condition 118 succeeds.
                                            Action_bt_BaseAI_TestPatrolAI_node397 action397 = new Action_bt_BaseAI_TestPatrolAI_node397();
                                            action397.SetClassNameString("Action");
                                            action397.SetId(397);
                                            sequence377.AddChild(action397);
                                            sequence377.SetHasEvents(sequence377.HasEvents() | action397.HasEvents());
                                        }
                                        {
                                            Action_bt_BaseAI_TestPatrolAI_node101 action101 = new Action_bt_BaseAI_TestPatrolAI_node101();
                                            action101.SetClassNameString("Action");
                                            action101.SetId(101);
                                            sequence377.AddChild(action101);
                                            sequence377.SetHasEvents(sequence377.HasEvents() | action101.HasEvents());
                                        }
                                        sequence100.SetHasEvents(sequence100.HasEvents() | sequence377.HasEvents());
                                    }
                                    ifElse116.SetHasEvents(ifElse116.HasEvents() | sequence100.HasEvents());
                                }
                                {
                                    // Action 121 is IfElse 116's other branch, run when condition
                                    // 118 does not succeed. Its result alone decides whether the
                                    // first stage goes on to Sequence 87.
                                    Action_bt_BaseAI_TestPatrolAI_node121 action121 = new Action_bt_BaseAI_TestPatrolAI_node121();
                                    action121.SetClassNameString("Action");
                                    action121.SetId(121);
                                    ifElse116.AddChild(action121);
                                    ifElse116.SetHasEvents(ifElse116.HasEvents() | action121.HasEvents());
                                }
                                sequence290.SetHasEvents(sequence290.HasEvents() | ifElse116.HasEvents());
                            }
                            {
                                // children: 3
                                Sequence sequence87 = new Sequence();
                                // Sequence 87 makes one write and then runs two Compute nodes. In
                                // behaviac a Compute node applies an arithmetic operator to two
                                // operands and stores the result; the operands, operator and
                                // target here are in the classes for nodes 86 and 245.
                                sequence87.SetClassNameString("Sequence");
                                sequence87.SetId(87);
                                sequence290.AddChild(sequence87);
                                {
                                    Assignment_bt_BaseAI_TestPatrolAI_node85 assignment85 = new Assignment_bt_BaseAI_TestPatrolAI_node85();
                                    assignment85.SetClassNameString("Assignment");
                                    assignment85.SetId(85);
                                    sequence87.AddChild(assignment85);
                                    sequence87.SetHasEvents(sequence87.HasEvents() | assignment85.HasEvents());
                                }
                                {
                                    // Compute 86 runs after assignment 85 has succeeded. If it
                                    // reads the local that assignment 85 wrote, it sees the new
                                    // value rather than last pass's.
                                    Compute_bt_BaseAI_TestPatrolAI_node86 compute86 = new Compute_bt_BaseAI_TestPatrolAI_node86();
                                    compute86.SetClassNameString("Compute");
                                    compute86.SetId(86);
                                    sequence87.AddChild(compute86);
                                    sequence87.SetHasEvents(sequence87.HasEvents() | compute86.HasEvents());
                                }
                                {
                                    // Compute 245 runs last in Sequence 87. If it reads what
                                    // compute 86 stored, the two steps form a chain, and swapping
                                    // them would change the result.
                                    Compute_bt_BaseAI_TestPatrolAI_node245 compute245 = new Compute_bt_BaseAI_TestPatrolAI_node245();
                                    compute245.SetClassNameString("Compute");
                                    compute245.SetId(245);
                                    sequence87.AddChild(compute245);
                                    sequence87.SetHasEvents(sequence87.HasEvents() | compute245.HasEvents());
                                }
                                sequence290.SetHasEvents(sequence290.HasEvents() | sequence87.HasEvents());
                            }
                            {
                                // children: 3
                                IfElse ifElse385 = new IfElse();
                                // IfElse 385 is the last step of the first stage. Its test is Or
                                // 234; on success it runs Sequence 380, otherwise Noop 379. Noop
                                // reports success, so a failed test does not fail the stage.
                                ifElse385.SetClassNameString("IfElse");
                                ifElse385.SetId(385);
                                sequence290.AddChild(ifElse385);
                                {
                                    // children: 2
                                    Or or234 = new Or();
                                    // Or 234 succeeds when either child succeeds: condition 386,
                                    // or And 235. Children are checked in the order listed. For
                                    // example, if condition 386 fails while conditions 236 and 237
                                    // both succeed, And 235 succeeds, Or 234 succeeds, and
                                    // Sequence 380 runs.
                                    or234.SetClassNameString("Or");
                                    or234.SetId(234);
                                    ifElse385.AddChild(or234);
                                    {
                                        Condition_bt_BaseAI_TestPatrolAI_node386 condition386 = new Condition_bt_BaseAI_TestPatrolAI_node386();
                                        condition386.SetClassNameString("Condition");
                                        condition386.SetId(386);
                                        or234.AddChild(condition386);
                                        or234.SetHasEvents(or234.HasEvents() | condition386.HasEvents());
                                    }
                                    {
                                        // children: 2
                                        And and235 = new And();
                                        // And 235 succeeds only when both condition 236 and
                                        // condition 237 succeed. If 236 fails, the And fails and
                                        // the Or falls back on the result of condition 386.
                                        and235.SetClassNameString("And");
                                        and235.SetId(235);
                                        or234.AddChild(and235);
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node236 condition236 = new Condition_bt_BaseAI_TestPatrolAI_node236();
                                            condition236.SetClassNameString("Condition");
                                            condition236.SetId(236);
                                            and235.AddChild(condition236);
                                            and235.SetHasEvents(and235.HasEvents() | condition236.HasEvents());
                                        }
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node237 condition237 = new Condition_bt_BaseAI_TestPatrolAI_node237();
                                            condition237.SetClassNameString("Condition");
                                            condition237.SetId(237);
                                            and235.AddChild(condition237);
                                            and235.SetHasEvents(and235.HasEvents() | condition237.HasEvents());
                                        }
                                        or234.SetHasEvents(or234.HasEvents() | and235.HasEvents());
                                    }
                                    ifElse385.SetHasEvents(ifElse385.HasEvents() | or234.HasEvents());
                                }
                                {
                                    // children: 3
                                    Sequence sequence380 = new Sequence();
                                    // Sequence 380 makes writes 383 and 381 and then calls action
                                    // 395. The action therefore sees both writes if it reads those
                                    // locals.
                                    sequence380.SetClassNameString("Sequence");
                                    sequence380.SetId(380);
                                    ifElse385.AddChild(sequence380);
                                    {
                                        Assignment_bt_BaseAI_TestPatrolAI_node383 assignment383 = new Assignment_bt_BaseAI_TestPatrolAI_node383();
                                        assignment383.SetClassNameString("Assignment");
                                        assignment383.SetId(383);
                                        sequence380.AddChild(assignment383);
                                        sequence380.SetHasEvents(sequence380.HasEvents() | assignment383.HasEvents());
                                    }
                                    {
                                        Assignment_bt_BaseAI_TestPatrolAI_node381 assignment381 = new Assignment_bt_BaseAI_TestPatrolAI_node381();
                                        assignment381.SetClassNameString("Assignment");
                                        assignment381.SetId(381);
                                        sequence380.AddChild(assignment381);
                                        sequence380.SetHasEvents(sequence380.HasEvents() | assignment381.HasEvents());
                                    }
                                    {
                                        // Action 395 closes Sequence 380. Its result becomes the
                                        // result of IfElse 385 and of the whole first stage when
                                        // the Or test succeeds.
                                        Action_bt_BaseAI_TestPatrolAI_node395 action395 = new Action_bt_BaseAI_TestPatrolAI_node395();
                                        action395.SetClassNameString("Action");
                                        action395.SetId(395);
                                        sequence380.AddChild(action395);
                                        sequence380.SetHasEvents(sequence380.HasEvents() | action395.HasEvents());
                                    }
                                    ifElse385.SetHasEvents(ifElse385.HasEvents() | sequence380.HasEvents());
                                }
                                {
                                    // The fallback branch of IfElse 385. Noop does nothing and
                                    // reports success, so when the Or test fails the stage ends in
                                    // success and Sequence 0 moves on to Sequence 282.
                                    Noop noop379 = new Noop();
                                    noop379.SetClassNameString("Noop");
                                    noop379.SetId(379);
                                    ifElse385.AddChild(noop379);
                                    ifElse385.SetHasEvents(ifElse385.HasEvents() | noop379.HasEvents());
                                }
                                sequence290.SetHasEvents(sequence290.HasEvents() | ifElse385.HasEvents());
                            }
                            // Sequence 290's flag is folded into Sequence 0 only after all six of
                            // its steps are in.
                            sequence0.SetHasEvents(sequence0.HasEvents() | sequence290.HasEvents());
                        }
                        {
                            // children: 1
                            Sequence sequence282 = new Sequence();
                            // Sequence 282 has one child, SelectorLoop 7, so the stage's result is
                            // that selector's result. It is the second stage of each loop pass.
                            sequence282.SetClassNameString("Sequence");
                            sequence282.SetId(282);
                            sequence0.AddChild(sequence282);
                            {
                                // children: 13
                                SelectorLoop selectorLoop7 = new SelectorLoop();
                                // SelectorLoop 7 holds thirteen WithPrecondition branches. The
                                // first branch whose precondition holds runs its action, so their
                                // order is their priority. Eight of the branches make one
                                // assignment, two run short sequences of assignments, two pick
                                // between two assignments with an IfElse, and one is a Noop; none
                                // call an action. If no precondition holds, none of these writes
                                // happens.
                                selectorLoop7.SetClassNameString("SelectorLoop");
                                selectorLoop7.SetId(7);
                                sequence282.AddChild(selectorLoop7);
                                {
                                    // children: 2
                                    WithPrecondition withPrecondition8 = new WithPrecondition();
                                    // A WithPrecondition takes its precondition first and its
                                    // action second. Branch 8 is the only one of the thirteen
                                    // guarded by a single condition, condition 3, rather than an
                                    // And. When condition 3 holds, assignment 60 runs and no lower
                                    // branch is tried.
                                    withPrecondition8.SetClassNameString("WithPrecondition");
                                    withPrecondition8.SetId(8);
                                    selectorLoop7.AddChild(withPrecondition8);
                                    {
                                        // The guard for the highest-priority branch of
                                        // SelectorLoop 7. Because it comes first, when it succeeds
                                        // it overrides every other branch, whatever their own
                                        // preconditions.
                                        Condition_bt_BaseAI_TestPatrolAI_node3 condition3 = new Condition_bt_BaseAI_TestPatrolAI_node3();
                                        condition3.SetClassNameString("Condition");
                                        condition3.SetId(3);
                                        withPrecondition8.AddChild(condition3);
                                        withPrecondition8.SetHasEvents(withPrecondition8.HasEvents() | condition3.HasEvents());
                                    }
                                    {
                                        // The write made when condition 3 holds. It is the only
                                        // effect of branch 8.
                                        Assignment_bt_BaseAI_TestPatrolAI_node60 assignment60 = new Assignment_bt_BaseAI_TestPatrolAI_node60();
                                        assignment60.SetClassNameString("Assignment");
                                        assignment60.SetId(60);
                                        withPrecondition8.AddChild(assignment60);
                                        withPrecondition8.SetHasEvents(withPrecondition8.HasEvents() | assignment60.HasEvents());
                                    }
                                    selectorLoop7.SetHasEvents(selectorLoop7.HasEvents() | withPrecondition8.HasEvents());
                                }
                                {
                                    // children: 2
                                    WithPrecondition withPrecondition437 = new WithPrecondition();
                                    // Branch 437 is second in priority. It needs both condition
                                    // 439 and condition 440, and it is tried only when condition 3
                                    // fails.
                                    withPrecondition437.SetClassNameString("WithPrecondition");
                                    withPrecondition437.SetId(437);
                                    selectorLoop7.AddChild(withPrecondition437);
                                    {
                                        // children: 2
                                        And and438 = new And();
                                        and438.SetClassNameString("And");
                                        and438.SetId(438);
                                        withPrecondition437.AddChild(and438);
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node439 condition439 = new Condition_bt_BaseAI_TestPatrolAI_node439();
                                            condition439.SetClassNameString("Condition");
                                            condition439.SetId(439);
                                            and438.AddChild(condition439);
                                            and438.SetHasEvents(and438.HasEvents() | condition439.HasEvents());
                                        }
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node440 condition440 = new Condition_bt_BaseAI_TestPatrolAI_node440();
                                            condition440.SetClassNameString("Condition");
                                            condition440.SetId(440);
                                            and438.AddChild(condition440);
                                            and438.SetHasEvents(and438.HasEvents() | condition440.HasEvents());
                                        }
                                        withPrecondition437.SetHasEvents(withPrecondition437.HasEvents() | and438.HasEvents());
                                    }
                                    {
                                        // Assignment 441 runs only when branch 8 is skipped and
                                        // both conditions of And 438 succeed.
                                        Assignment_bt_BaseAI_TestPatrolAI_node441 assignment441 = new Assignment_bt_BaseAI_TestPatrolAI_node441();
                                        assignment441.SetClassNameString("Assignment");
                                        assignment441.SetId(441);
                                        withPrecondition437.AddChild(assignment441);
                                        withPrecondition437.SetHasEvents(withPrecondition437.HasEvents() | assignment441.HasEvents());
                                    }
                                    selectorLoop7.SetHasEvents(selectorLoop7.HasEvents() | withPrecondition437.HasEvents());
                                }
                                {
                                    // children: 2
                                    WithPrecondition withPrecondition173 = new WithPrecondition();
                                    // Branch 173 needs all three of conditions 176, 177 and 175,
                                    // checked in that listed order rather than id order. Its
                                    // action is assignment 178.
                                    withPrecondition173.SetClassNameString("WithPrecondition");
                                    withPrecondition173.SetId(173);
                                    selectorLoop7.AddChild(withPrecondition173);
                                    {
                                        // children: 3
                                        And and174 = new And();
                                        and174.SetClassNameString("And");
                                        and174.SetId(174);
                                        withPrecondition173.AddChild(and174);
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node176 condition176 = new Condition_bt_BaseAI_TestPatrolAI_node176();
                                            condition176.SetClassNameString("Condition");
                                            condition176.SetId(176);
                                            and174.AddChild(condition176);
                                            and174.SetHasEvents(and174.HasEvents() | condition176.HasEvents());
                                        }
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node177 condition177 = new Condition_bt_BaseAI_TestPatrolAI_node177();
                                            condition177.SetClassNameString("Condition");
                                            condition177.SetId(177);
                                            and174.AddChild(condition177);
                                            and174.SetHasEvents(and174.HasEvents() | condition177.HasEvents());
                                        }
                                        {
                                            // Condition 175 is the last of the three checks in And
                                            // 174. It is reached only when conditions 176 and 177
                                            // have already succeeded.
                                            Condition_bt_BaseAI_TestPatrolAI_node175 condition175 = new Condition_bt_BaseAI_TestPatrolAI_node175();
                                            condition175.SetClassNameString("Condition");
                                            condition175.SetId(175);
                                            and174.AddChild(condition175);
                                            and174.SetHasEvents(and174.HasEvents() | condition175.HasEvents());
                                        }
                                        withPrecondition173.SetHasEvents(withPrecondition173.HasEvents() | and174.HasEvents());
                                    }
                                    {
                                        Assignment_bt_BaseAI_TestPatrolAI_node178 assignment178 = new Assignment_bt_BaseAI_TestPatrolAI_node178();
                                        assignment178.SetClassNameString("Assignment");
                                        assignment178.SetId(178);
                                        withPrecondition173.AddChild(assignment178);
                                        withPrecondition173.SetHasEvents(withPrecondition173.HasEvents() | assignment178.HasEvents());
                                    }
                                    selectorLoop7.SetHasEvents(selectorLoop7.HasEvents() | withPrecondition173.HasEvents());
                                }
                                {
                                    // children: 2
                                    WithPrecondition withPrecondition18 = new WithPrecondition();
                                    // Branch 18 needs conditions 24, 26 and 141 to all succeed,
                                    // and then makes assignment 46. It ranks below branches 8, 437
                                    // and 173.
                                    withPrecondition18.SetClassNameString("WithPrecondition");
                                    withPrecondition18.SetId(18);
                                    selectorLoop7.AddChild(withPrecondition18);
                                    {
                                        // children: 3
                                        And and25 = new And();
                                        and25.SetClassNameString("And");
                                        and25.SetId(25);
                                        withPrecondition18.AddChild(and25);
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node24 condition24 = new Condition_bt_BaseAI_TestPatrolAI_node24();
                                            condition24.SetClassNameString("Condition");
                                            condition24.SetId(24);
                                            and25.AddChild(condition24);
                                            and25.SetHasEvents(and25.HasEvents() | condition24.HasEvents());
                                        }
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node26 condition26 = new Condition_bt_BaseAI_TestPatrolAI_node26();
                                            condition26.SetClassNameString("Condition");
                                            condition26.SetId(26);
                                            and25.AddChild(condition26);
                                            and25.SetHasEvents(and25.HasEvents() | condition26.HasEvents());
                                        }
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node141 condition141 = new Condition_bt_BaseAI_TestPatrolAI_node141();
                                            condition141.SetClassNameString("Condition");
                                            condition141.SetId(141);
                                            and25.AddChild(condition141);
                                            and25.SetHasEvents(and25.HasEvents() | condition141.HasEvents());
                                        }
                                        withPrecondition18.SetHasEvents(withPrecondition18.HasEvents() | and25.HasEvents());
                                    }
                                    {
                                        Assignment_bt_BaseAI_TestPatrolAI_node46 assignment46 = new Assignment_bt_BaseAI_TestPatrolAI_node46();
                                        assignment46.SetClassNameString("Assignment");
                                        assignment46.SetId(46);
                                        withPrecondition18.AddChild(assignment46);
                                        withPrecondition18.SetHasEvents(withPrecondition18.HasEvents() | assignment46.HasEvents());
                                    }
                                    selectorLoop7.SetHasEvents(selectorLoop7.HasEvents() | withPrecondition18.HasEvents());
                                }
                                {
                                    // children: 2
                                    WithPrecondition withPrecondition17 = new WithPrecondition();
                                    // Branch 17 guards a Noop. When conditions 21 and 22 both hold
                                    // and no higher branch matches, the selector is satisfied
                                    // without writing anything, so every branch below it, from 203
                                    // down to 109, is kept from running.
                                    withPrecondition17.SetClassNameString("WithPrecondition");
                                    withPrecondition17.SetId(17);
                                    selectorLoop7.AddChild(withPrecondition17);
                                    {
                                        // children: 2
                                        And and20 = new And();
                                        and20.SetClassNameString("And");
                                        and20.SetId(20);
                                        withPrecondition17.AddChild(and20);
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node21 condition21 = new Condition_bt_BaseAI_TestPatrolAI_node21();
                                            condition21.SetClassNameString("Condition");
                                            condition21.SetId(21);
                                            and20.AddChild(condition21);
                                            and20.SetHasEvents(and20.HasEvents() | condition21.HasEvents());
                                        }
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node22 condition22 = new Condition_bt_BaseAI_TestPatrolAI_node22();
                                            condition22.SetClassNameString("Condition");
                                            condition22.SetId(22);
                                            and20.AddChild(condition22);
                                            and20.SetHasEvents(and20.HasEvents() | condition22.HasEvents());
                                        }
                                        withPrecondition17.SetHasEvents(withPrecondition17.HasEvents() | and20.HasEvents());
                                    }
                                    {
                                        // Noop 23 reports success and changes nothing. Replacing
                                        // it with a write would change what happens in the case
                                        // that branch 17 holds back.
                                        Noop noop23 = new Noop();
                                        noop23.SetClassNameString("Noop");
                                        noop23.SetId(23);
                                        withPrecondition17.AddChild(noop23);
                                        withPrecondition17.SetHasEvents(withPrecondition17.HasEvents() | noop23.HasEvents());
                                    }
                                    selectorLoop7.SetHasEvents(selectorLoop7.HasEvents() | withPrecondition17.HasEvents());
                                }
                                {
                                    // children: 2
                                    WithPrecondition withPrecondition203 = new WithPrecondition();
                                    // Branch 203 needs condition 205 and also one of conditions
                                    // 193 or 325. For example, with 205 true, 193 false and 325
                                    // true, Or 206 succeeds, And 204 succeeds, and assignment 207
                                    // runs if no higher branch matched.
                                    withPrecondition203.SetClassNameString("WithPrecondition");
                                    withPrecondition203.SetId(203);
                                    selectorLoop7.AddChild(withPrecondition203);
                                    {
                                        // children: 2
                                        And and204 = new And();
                                        and204.SetClassNameString("And");
                                        and204.SetId(204);
                                        withPrecondition203.AddChild(and204);
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node205 condition205 = new Condition_bt_BaseAI_TestPatrolAI_node205();
                                            condition205.SetClassNameString("Condition");
                                            condition205.SetId(205);
                                            and204.AddChild(condition205);
                                            and204.SetHasEvents(and204.HasEvents() | condition205.HasEvents());
                                        }
                                        {
                                            // children: 2
                                            Or or206 = new Or();
                                            // Or 206 succeeds if condition 193 succeeds; only if
                                            // 193 fails is condition 325 checked.
                                            or206.SetClassNameString("Or");
                                            or206.SetId(206);
                                            and204.AddChild(or206);
                                            {
                                                Condition_bt_BaseAI_TestPatrolAI_node193 condition193 = new Condition_bt_BaseAI_TestPatrolAI_node193();
                                                condition193.SetClassNameString("Condition");
                                                condition193.SetId(193);
                                                or206.AddChild(condition193);
                                                or206.SetHasEvents(or206.HasEvents() | condition193.HasEvents());
                                            }
                                            {
                                                Condition_bt_BaseAI_TestPatrolAI_node325 condition325 = new Condition_bt_BaseAI_TestPatrolAI_node325();
                                                condition325.SetClassNameString("Condition");
                                                condition325.SetId(325);
                                                or206.AddChild(condition325);
                                                or206.SetHasEvents(or206.HasEvents() | condition325.HasEvents());
                                            }
                                            and204.SetHasEvents(and204.HasEvents() | or206.HasEvents());
                                        }
                                        withPrecondition203.SetHasEvents(withPrecondition203.HasEvents() | and204.HasEvents());
                                    }
                                    {
                                        Assignment_bt_BaseAI_TestPatrolAI_node207 assignment207 = new Assignment_bt_BaseAI_TestPatrolAI_node207();
                                        assignment207.SetClassNameString("Assignment");
                                        assignment207.SetId(207);
                                        withPrecondition203.AddChild(assignment207);
                                        withPrecondition203.SetHasEvents(withPrecondition203.HasEvents() | assignment207.HasEvents());
                                    }
                                    selectorLoop7.SetHasEvents(selectorLoop7.HasEvents() | withPrecondition203.HasEvents());
                                }
                                {
                                    // children: 2
                                    WithPrecondition withPrecondition328 = new WithPrecondition();
                                    // Branch 328 needs condition 370, one of conditions 371 or 13,
                                    // and condition 372, all to hold. Its action is Sequence 15,
                                    // which holds only assignment 373, so the result is the same
                                    // as making that write directly.
                                    withPrecondition328.SetClassNameString("WithPrecondition");
                                    withPrecondition328.SetId(328);
                                    selectorLoop7.AddChild(withPrecondition328);
                                    {
                                        // children: 3
                                        And and369 = new And();
                                        and369.SetClassNameString("And");
                                        and369.SetId(369);
                                        withPrecondition328.AddChild(and369);
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node370 condition370 = new Condition_bt_BaseAI_TestPatrolAI_node370();
                                            condition370.SetClassNameString("Condition");
                                            condition370.SetId(370);
                                            and369.AddChild(condition370);
                                            and369.SetHasEvents(and369.HasEvents() | condition370.HasEvents());
                                        }
                                        {
                                            // children: 2
                                            Or or12 = new Or();
                                            // Or 12 sits in the middle of And 369, so it is
                                            // checked only after condition 370 succeeds, and
                                            // condition 372 is checked only after the Or succeeds.
                                            or12.SetClassNameString("Or");
                                            or12.SetId(12);
                                            and369.AddChild(or12);
                                            {
                                                Condition_bt_BaseAI_TestPatrolAI_node371 condition371 = new Condition_bt_BaseAI_TestPatrolAI_node371();
                                                condition371.SetClassNameString("Condition");
                                                condition371.SetId(371);
                                                or12.AddChild(condition371);
                                                or12.SetHasEvents(or12.HasEvents() | condition371.HasEvents());
                                            }
                                            {
                                                Condition_bt_BaseAI_TestPatrolAI_node13 condition13 = new Condition_bt_BaseAI_TestPatrolAI_node13();
                                                condition13.SetClassNameString("Condition");
                                                condition13.SetId(13);
                                                or12.AddChild(condition13);
                                                or12.SetHasEvents(or12.HasEvents() | condition13.HasEvents());
                                            }
                                            and369.SetHasEvents(and369.HasEvents() | or12.HasEvents());
                                        }
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node372 condition372 = new Condition_bt_BaseAI_TestPatrolAI_node372();
                                            condition372.SetClassNameString("Condition");
                                            condition372.SetId(372);
                                            and369.AddChild(condition372);
                                            and369.SetHasEvents(and369.HasEvents() | condition372.HasEvents());
                                        }
                                        withPrecondition328.SetHasEvents(withPrecondition328.HasEvents() | and369.HasEvents());
                                    }
                                    {
                                        // children: 1
                                        Sequence sequence15 = new Sequence();
                                        sequence15.SetClassNameString("Sequence");
                                        sequence15.SetId(15);
                                        withPrecondition328.AddChild(sequence15);
                                        {
                                            // The only write in Sequence 15. Its success or
                                            // failure is the branch's result.
                                            Assignment_bt_BaseAI_TestPatrolAI_node373 assignment373 = new Assignment_bt_BaseAI_TestPatrolAI_node373();
                                            assignment373.SetClassNameString("Assignment");
                                            assignment373.SetId(373);
                                            sequence15.AddChild(assignment373);
                                            sequence15.SetHasEvents(sequence15.HasEvents() | assignment373.HasEvents());
                                        }
                                        withPrecondition328.SetHasEvents(withPrecondition328.HasEvents() | sequence15.HasEvents());
                                    }
                                    selectorLoop7.SetHasEvents(selectorLoop7.HasEvents() | withPrecondition328.HasEvents());
                                }
                                {
                                    // children: 2
                                    WithPrecondition withPrecondition208 = new WithPrecondition();
                                    // Branch 208 needs conditions 209 and 327 and then makes
                                    // assignment 211. It ranks below branch 328 and above branch
                                    // 273.
                                    withPrecondition208.SetClassNameString("WithPrecondition");
                                    withPrecondition208.SetId(208);
                                    selectorLoop7.AddChild(withPrecondition208);
                                    {
                                        // children: 2
                                        And and326 = new And();
                                        and326.SetClassNameString("And");
                                        and326.SetId(326);
                                        withPrecondition208.AddChild(and326);
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node209 condition209 = new Condition_bt_BaseAI_TestPatrolAI_node209();
                                            condition209.SetClassNameString("Condition");
                                            condition209.SetId(209);
                                            and326.AddChild(condition209);
                                            and326.SetHasEvents(and326.HasEvents() | condition209.HasEvents());
                                        }
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node327 condition327 = new Condition_bt_BaseAI_TestPatrolAI_node327();
                                            condition327.SetClassNameString("Condition");
                                            condition327.SetId(327);
                                            and326.AddChild(condition327);
                                            and326.SetHasEvents(and326.HasEvents() | condition327.HasEvents());
                                        }
                                        withPrecondition208.SetHasEvents(withPrecondition208.HasEvents() | and326.HasEvents());
                                    }
                                    {
                                        Assignment_bt_BaseAI_TestPatrolAI_node211 assignment211 = new Assignment_bt_BaseAI_TestPatrolAI_node211();
                                        assignment211.SetClassNameString("Assignment");
                                        assignment211.SetId(211);
                                        withPrecondition208.AddChild(assignment211);
                                        withPrecondition208.SetHasEvents(withPrecondition208.HasEvents() | assignment211.HasEvents());
                                    }
                                    selectorLoop7.SetHasEvents(selectorLoop7.HasEvents() | withPrecondition208.HasEvents());
                                }
                                {
                                    // children: 2
                                    WithPrecondition withPrecondition273 = new WithPrecondition();
                                    // Branch 273 needs conditions 139 and 276. Its action,
                                    // Sequence 246, makes two writes in order: assignment 275 and
                                    // then assignment 247.
                                    withPrecondition273.SetClassNameString("WithPrecondition");
                                    withPrecondition273.SetId(273);
                                    selectorLoop7.AddChild(withPrecondition273);
                                    {
                                        // children: 2
                                        And and274 = new And();
                                        and274.SetClassNameString("And");
                                        and274.SetId(274);
                                        withPrecondition273.AddChild(and274);
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node139 condition139 = new Condition_bt_BaseAI_TestPatrolAI_node139();
                                            condition139.SetClassNameString("Condition");
                                            condition139.SetId(139);
                                            and274.AddChild(condition139);
                                            and274.SetHasEvents(and274.HasEvents() | condition139.HasEvents());
                                        }
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node276 condition276 = new Condition_bt_BaseAI_TestPatrolAI_node276();
                                            condition276.SetClassNameString("Condition");
                                            condition276.SetId(276);
                                            and274.AddChild(condition276);
                                            and274.SetHasEvents(and274.HasEvents() | condition276.HasEvents());
                                        }
                                        withPrecondition273.SetHasEvents(withPrecondition273.HasEvents() | and274.HasEvents());
                                    }
                                    {
                                        // children: 2
                                        Sequence sequence246 = new Sequence();
                                        sequence246.SetClassNameString("Sequence");
                                        sequence246.SetId(246);
                                        withPrecondition273.AddChild(sequence246);
                                        {
                                            Assignment_bt_BaseAI_TestPatrolAI_node275 assignment275 = new Assignment_bt_BaseAI_TestPatrolAI_node275();
                                            assignment275.SetClassNameString("Assignment");
                                            assignment275.SetId(275);
                                            sequence246.AddChild(assignment275);
                                            sequence246.SetHasEvents(sequence246.HasEvents() | assignment275.HasEvents());
                                        }
                                        {
                                            // Assignment 247 runs only after assignment 275
                                            // succeeds. If both write the same local, the value
                                            // from 247 is the one left.
                                            Assignment_bt_BaseAI_TestPatrolAI_node247 assignment247 = new Assignment_bt_BaseAI_TestPatrolAI_node247();
                                            assignment247.SetClassNameString("Assignment");
                                            assignment247.SetId(247);
                                            sequence246.AddChild(assignment247);
                                            sequence246.SetHasEvents(sequence246.HasEvents() | assignment247.HasEvents());
                                        }
                                        withPrecondition273.SetHasEvents(withPrecondition273.HasEvents() | sequence246.HasEvents());
                                    }
                                    selectorLoop7.SetHasEvents(selectorLoop7.HasEvents() | withPrecondition273.HasEvents());
                                }
                                {
                                    // children: 2
                                    WithPrecondition withPrecondition16 = new WithPrecondition();
                                    // Branch 16 needs conditions 89 and 94, then makes assignment
                                    // 96. It is the tenth of the thirteen branches, so the nine
                                    // branches above it all take priority.
                                    withPrecondition16.SetClassNameString("WithPrecondition");
                                    withPrecondition16.SetId(16);
                                    selectorLoop7.AddChild(withPrecondition16);
                                    {
                                        // children: 2
                                        And and88 = new And();
                                        and88.SetClassNameString("And");
                                        and88.SetId(88);
                                        withPrecondition16.AddChild(and88);
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node89 condition89 = new Condition_bt_BaseAI_TestPatrolAI_node89();
                                            condition89.SetClassNameString("Condition");
                                            condition89.SetId(89);
                                            and88.AddChild(condition89);
                                            and88.SetHasEvents(and88.HasEvents() | condition89.HasEvents());
                                        }
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node94 condition94 = new Condition_bt_BaseAI_TestPatrolAI_node94();
                                            condition94.SetClassNameString("Condition");
                                            condition94.SetId(94);
                                            and88.AddChild(condition94);
                                            and88.SetHasEvents(and88.HasEvents() | condition94.HasEvents());
                                        }
                                        withPrecondition16.SetHasEvents(withPrecondition16.HasEvents() | and88.HasEvents());
                                    }
                                    {
                                        Assignment_bt_BaseAI_TestPatrolAI_node96 assignment96 = new Assignment_bt_BaseAI_TestPatrolAI_node96();
                                        assignment96.SetClassNameString("Assignment");
                                        assignment96.SetId(96);
                                        withPrecondition16.AddChild(assignment96);
                                        withPrecondition16.SetHasEvents(withPrecondition16.HasEvents() | assignment96.HasEvents());
                                    }
                                    selectorLoop7.SetHasEvents(selectorLoop7.HasEvents() | withPrecondition16.HasEvents());
                                }
                                {
                                    // children: 2
                                    WithPrecondition withPrecondition45 = new WithPrecondition();
                                    // Branch 45 needs condition 50, then any one of conditions 49,
                                    // 51 or 41, then condition 95. For example, with 49 failing
                                    // and 51 succeeding, Or 48 succeeds without checking condition
                                    // 41, and the And goes on to condition 95.
                                    withPrecondition45.SetClassNameString("WithPrecondition");
                                    withPrecondition45.SetId(45);
                                    selectorLoop7.AddChild(withPrecondition45);
                                    {
                                        // children: 3
                                        And and19 = new And();
                                        and19.SetClassNameString("And");
                                        and19.SetId(19);
                                        withPrecondition45.AddChild(and19);
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node50 condition50 = new Condition_bt_BaseAI_TestPatrolAI_node50();
                                            condition50.SetClassNameString("Condition");
                                            condition50.SetId(50);
                                            and19.AddChild(condition50);
                                            and19.SetHasEvents(and19.HasEvents() | condition50.HasEvents());
                                        }
                                        {
                                            // children: 3
                                            Or or48 = new Or();
                                            // Or 48 is the only three-way Or in SelectorLoop 7.
                                            // Its children are checked in the order 49, 51, 41,
                                            // and checking stops at the first success.
                                            or48.SetClassNameString("Or");
                                            or48.SetId(48);
                                            and19.AddChild(or48);
                                            {
                                                Condition_bt_BaseAI_TestPatrolAI_node49 condition49 = new Condition_bt_BaseAI_TestPatrolAI_node49();
                                                condition49.SetClassNameString("Condition");
                                                condition49.SetId(49);
                                                or48.AddChild(condition49);
                                                or48.SetHasEvents(or48.HasEvents() | condition49.HasEvents());
                                            }
                                            {
                                                Condition_bt_BaseAI_TestPatrolAI_node51 condition51 = new Condition_bt_BaseAI_TestPatrolAI_node51();
                                                condition51.SetClassNameString("Condition");
                                                condition51.SetId(51);
                                                or48.AddChild(condition51);
                                                or48.SetHasEvents(or48.HasEvents() | condition51.HasEvents());
                                            }
                                            {
                                                Condition_bt_BaseAI_TestPatrolAI_node41 condition41 = new Condition_bt_BaseAI_TestPatrolAI_node41();
                                                condition41.SetClassNameString("Condition");
                                                condition41.SetId(41);
                                                or48.AddChild(condition41);
                                                or48.SetHasEvents(or48.HasEvents() | condition41.HasEvents());
                                            }
                                            and19.SetHasEvents(and19.HasEvents() | or48.HasEvents());
                                        }
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node95 condition95 = new Condition_bt_BaseAI_TestPatrolAI_node95();
                                            condition95.SetClassNameString("Condition");
                                            condition95.SetId(95);
                                            and19.AddChild(condition95);
                                            and19.SetHasEvents(and19.HasEvents() | condition95.HasEvents());
                                        }
                                        withPrecondition45.SetHasEvents(withPrecondition45.HasEvents() | and19.HasEvents());
                                    }
                                    {
                                        // The write made when And 19 succeeds and no earlier
                                        // branch matched.
                                        Assignment_bt_BaseAI_TestPatrolAI_node52 assignment52 = new Assignment_bt_BaseAI_TestPatrolAI_node52();
                                        assignment52.SetClassNameString("Assignment");
                                        assignment52.SetId(52);
                                        withPrecondition45.AddChild(assignment52);
                                        withPrecondition45.SetHasEvents(withPrecondition45.HasEvents() | assignment52.HasEvents());
                                    }
                                    selectorLoop7.SetHasEvents(selectorLoop7.HasEvents() | withPrecondition45.HasEvents());
                                }
                                {
                                    // children: 2
                                    WithPrecondition withPrecondition43 = new WithPrecondition();
                                    // Branch 43 needs conditions 54 and 58. Its action is IfElse
                                    // 284, so once the branch is chosen, condition 337 decides
                                    // which of two writes happens.
                                    withPrecondition43.SetClassNameString("WithPrecondition");
                                    withPrecondition43.SetId(43);
                                    selectorLoop7.AddChild(withPrecondition43);
                                    {
                                        // children: 2
                                        And and44 = new And();
                                        and44.SetClassNameString("And");
                                        and44.SetId(44);
                                        withPrecondition43.AddChild(and44);
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node54 condition54 = new Condition_bt_BaseAI_TestPatrolAI_node54();
                                            condition54.SetClassNameString("Condition");
                                            condition54.SetId(54);
                                            and44.AddChild(condition54);
                                            and44.SetHasEvents(and44.HasEvents() | condition54.HasEvents());
                                        }
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node58 condition58 = new Condition_bt_BaseAI_TestPatrolAI_node58();
                                            condition58.SetClassNameString("Condition");
                                            condition58.SetId(58);
                                            and44.AddChild(condition58);
                                            and44.SetHasEvents(and44.HasEvents() | condition58.HasEvents());
                                        }
                                        withPrecondition43.SetHasEvents(withPrecondition43.HasEvents() | and44.HasEvents());
                                    }
                                    {
                                        // children: 3
                                        IfElse ifElse284 = new IfElse();
                                        // IfElse 284 runs assignment 47 when condition 337
                                        // succeeds and assignment 338 otherwise. Exactly one of
                                        // the two writes happens each time the branch runs.
                                        ifElse284.SetClassNameString("IfElse");
                                        ifElse284.SetId(284);
                                        withPrecondition43.AddChild(ifElse284);
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node337 condition337 = new Condition_bt_BaseAI_TestPatrolAI_node337();
                                            condition337.SetClassNameString("Condition");
                                            condition337.SetId(337);
                                            ifElse284.AddChild(condition337);
                                            ifElse284.SetHasEvents(ifElse284.HasEvents() | condition337.HasEvents());
                                        }
                                        {
                                            Assignment_bt_BaseAI_TestPatrolAI_node47 assignment47 = new Assignment_bt_BaseAI_TestPatrolAI_node47();
                                            assignment47.SetClassNameString("Assignment");
                                            assignment47.SetId(47);
                                            ifElse284.AddChild(assignment47);
                                            ifElse284.SetHasEvents(ifElse284.HasEvents() | assignment47.HasEvents());
                                        }
                                        {
                                            // Assignment 338 is the write for the case where
                                            // condition 337 fails. It is the last child of IfElse
                                            // 284 and is never run together with assignment 47.
                                            Assignment_bt_BaseAI_TestPatrolAI_node338 assignment338 = new Assignment_bt_BaseAI_TestPatrolAI_node338();
                                            assignment338.SetClassNameString("Assignment");
                                            assignment338.SetId(338);
                                            ifElse284.AddChild(assignment338);
                                            ifElse284.SetHasEvents(ifElse284.HasEvents() | assignment338.HasEvents());
                                        }
                                        withPrecondition43.SetHasEvents(withPrecondition43.HasEvents() | ifElse284.HasEvents());
                                    }
                                    selectorLoop7.SetHasEvents(selectorLoop7.HasEvents() | withPrecondition43.HasEvents());
                                }
                                {
                                    // children: 2
                                    WithPrecondition withPrecondition109 = new WithPrecondition();
                                    // Branch 109 is last in priority and has the longest
                                    // precondition in SelectorLoop 7: conditions 113, 114, 115 and
                                    // 112 must all hold. It is reached only when all twelve
                                    // branches above it fail their guards.
                                    withPrecondition109.SetClassNameString("WithPrecondition");
                                    withPrecondition109.SetId(109);
                                    selectorLoop7.AddChild(withPrecondition109);
                                    {
                                        // children: 4
                                        And and110 = new And();
                                        and110.SetClassNameString("And");
                                        and110.SetId(110);
                                        withPrecondition109.AddChild(and110);
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node113 condition113 = new Condition_bt_BaseAI_TestPatrolAI_node113();
                                            condition113.SetClassNameString("Condition");
                                            condition113.SetId(113);
                                            and110.AddChild(condition113);
                                            and110.SetHasEvents(and110.HasEvents() | condition113.HasEvents());
                                        }
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node114 condition114 = new Condition_bt_BaseAI_TestPatrolAI_node114();
                                            condition114.SetClassNameString("Condition");
                                            condition114.SetId(114);
                                            and110.AddChild(condition114);
                                            and110.SetHasEvents(and110.HasEvents() | condition114.HasEvents());
                                        }
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node115 condition115 = new Condition_bt_BaseAI_TestPatrolAI_node115();
                                            condition115.SetClassNameString("Condition");
                                            condition115.SetId(115);
                                            and110.AddChild(condition115);
                                            and110.SetHasEvents(and110.HasEvents() | condition115.HasEvents());
                                        }
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node112 condition112 = new Condition_bt_BaseAI_TestPatrolAI_node112();
                                            condition112.SetClassNameString("Condition");
                                            condition112.SetId(112);
                                            and110.AddChild(condition112);
                                            and110.SetHasEvents(and110.HasEvents() | condition112.HasEvents());
                                        }
                                        withPrecondition109.SetHasEvents(withPrecondition109.HasEvents() | and110.HasEvents());
                                    }
                                    {
                                        // children: 3
                                        IfElse ifElse332 = new IfElse();
                                        // IfElse 332 picks assignment 117 when condition 333
                                        // succeeds and assignment 334 otherwise, so branch 109
                                        // always makes exactly one of the two writes.
                                        ifElse332.SetClassNameString("IfElse");
                                        ifElse332.SetId(332);
                                        withPrecondition109.AddChild(ifElse332);
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node333 condition333 = new Condition_bt_BaseAI_TestPatrolAI_node333();
                                            condition333.SetClassNameString("Condition");
                                            condition333.SetId(333);
                                            ifElse332.AddChild(condition333);
                                            ifElse332.SetHasEvents(ifElse332.HasEvents() | condition333.HasEvents());
                                        }
                                        {
                                            Assignment_bt_BaseAI_TestPatrolAI_node117 assignment117 = new Assignment_bt_BaseAI_TestPatrolAI_node117();
                                            assignment117.SetClassNameString("Assignment");
                                            assignment117.SetId(117);
                                            ifElse332.AddChild(assignment117);
                                            ifElse332.SetHasEvents(ifElse332.HasEvents() | assignment117.HasEvents());
                                        }
                                        {
                                            Assignment_bt_BaseAI_TestPatrolAI_node334 assignment334 = new Assignment_bt_BaseAI_TestPatrolAI_node334();
                                            assignment334.SetClassNameString("Assignment");
                                            assignment334.SetId(334);
                                            ifElse332.AddChild(assignment334);
                                            ifElse332.SetHasEvents(ifElse332.HasEvents() | assignment334.HasEvents());
                                        }
                                        withPrecondition109.SetHasEvents(withPrecondition109.HasEvents() | ifElse332.HasEvents());
                                    }
                                    selectorLoop7.SetHasEvents(selectorLoop7.HasEvents() | withPrecondition109.HasEvents());
                                }
                                // SelectorLoop 7's flag, which now includes all thirteen branches,
                                // is folded into Sequence 282.
                                sequence282.SetHasEvents(sequence282.HasEvents() | selectorLoop7.HasEvents());
                            }
                            sequence0.SetHasEvents(sequence0.HasEvents() | sequence282.HasEvents());
                        }
                        {
                            // children: 2
                            Sequence sequence14 = new Sequence();
                            // Sequence 14 is the third stage. It first runs Sequence 98, five
                            // guarded updates, and then Sequence 2, two actions. The actions run
                            // only if Sequence 98 succeeds.
                            sequence14.SetClassNameString("Sequence");
                            sequence14.SetId(14);
                            sequence0.AddChild(sequence14);
                            {
                                // children: 5
                                Sequence sequence98 = new Sequence();
                                // Sequence 98 runs five IfElse nodes in order: 344, 342, 99, 144
                                // and 343. Each has a Noop as its fallback, so a failed test never
                                // stops the sequence. Only a write that is chosen and then fails
                                // can stop it.
                                sequence98.SetClassNameString("Sequence");
                                sequence98.SetId(98);
                                sequence14.AddChild(sequence98);
                                {
                                    // children: 3
                                    IfElse ifElse344 = new IfElse();
                                    // IfElse 344 makes assignment 409 when condition 408 succeeds.
                                    // Otherwise Noop 181 lets Sequence 98 go on unchanged.
                                    ifElse344.SetClassNameString("IfElse");
                                    ifElse344.SetId(344);
                                    sequence98.AddChild(ifElse344);
                                    {
                                        Condition_bt_BaseAI_TestPatrolAI_node408 condition408 = new Condition_bt_BaseAI_TestPatrolAI_node408();
                                        condition408.SetClassNameString("Condition");
                                        condition408.SetId(408);
                                        ifElse344.AddChild(condition408);
                                        ifElse344.SetHasEvents(ifElse344.HasEvents() | condition408.HasEvents());
                                    }
                                    {
                                        Assignment_bt_BaseAI_TestPatrolAI_node409 assignment409 = new Assignment_bt_BaseAI_TestPatrolAI_node409();
                                        assignment409.SetClassNameString("Assignment");
                                        assignment409.SetId(409);
                                        ifElse344.AddChild(assignment409);
                                        ifElse344.SetHasEvents(ifElse344.HasEvents() | assignment409.HasEvents());
                                    }
                                    {
                                        // The fallback of IfElse 344. It reports success without
                                        // writing anything.
                                        Noop noop181 = new Noop();
                                        noop181.SetClassNameString("Noop");
                                        noop181.SetId(181);
                                        ifElse344.AddChild(noop181);
                                        ifElse344.SetHasEvents(ifElse344.HasEvents() | noop181.HasEvents());
                                    }
                                    sequence98.SetHasEvents(sequence98.HasEvents() | ifElse344.HasEvents());
                                }
                                {
                                    // children: 3
                                    IfElse ifElse342 = new IfElse();
                                    // IfElse 342 makes assignment 179 only when conditions 169,
                                    // 167 and 180 all succeed. The checks run in that listed order
                                    // and stop at the first failure, which sends control to Noop
                                    // 145.
                                    ifElse342.SetClassNameString("IfElse");
                                    ifElse342.SetId(342);
                                    sequence98.AddChild(ifElse342);
                                    {
                                        // children: 3
                                        And and166 = new And();
                                        and166.SetClassNameString("And");
                                        and166.SetId(166);
                                        ifElse342.AddChild(and166);
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node169 condition169 = new Condition_bt_BaseAI_TestPatrolAI_node169();
                                            condition169.SetClassNameString("Condition");
                                            condition169.SetId(169);
                                            and166.AddChild(condition169);
                                            and166.SetHasEvents(and166.HasEvents() | condition169.HasEvents());
                                        }
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node167 condition167 = new Condition_bt_BaseAI_TestPatrolAI_node167();
                                            condition167.SetClassNameString("Condition");
                                            condition167.SetId(167);
                                            and166.AddChild(condition167);
                                            and166.SetHasEvents(and166.HasEvents() | condition167.HasEvents());
                                        }
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node180 condition180 = new Condition_bt_BaseAI_TestPatrolAI_node180();
                                            condition180.SetClassNameString("Condition");
                                            condition180.SetId(180);
                                            and166.AddChild(condition180);
                                            and166.SetHasEvents(and166.HasEvents() | condition180.HasEvents());
                                        }
                                        ifElse342.SetHasEvents(ifElse342.HasEvents() | and166.HasEvents());
                                    }
                                    {
                                        Assignment_bt_BaseAI_TestPatrolAI_node179 assignment179 = new Assignment_bt_BaseAI_TestPatrolAI_node179();
                                        assignment179.SetClassNameString("Assignment");
                                        assignment179.SetId(179);
                                        ifElse342.AddChild(assignment179);
                                        ifElse342.SetHasEvents(ifElse342.HasEvents() | assignment179.HasEvents());
                                    }
                                    {
                                        Noop noop145 = new Noop();
                                        noop145.SetClassNameString("Noop");
                                        noop145.SetId(145);
                                        ifElse342.AddChild(noop145);
                                        ifElse342.SetHasEvents(ifElse342.HasEvents() | noop145.HasEvents());
                                    }
                                    sequence98.SetHasEvents(sequence98.HasEvents() | ifElse342.HasEvents());
                                }
                                {
                                    // children: 3
                                    IfElse ifElse99 = new IfElse();
                                    // IfElse 99 makes assignment 418 when condition 413 holds and
                                    // at least one of conditions 416 or 417 holds. For example,
                                    // 413 true, 416 false and 417 true gives the write; 413 false
                                    // gives Noop 361 without checking the Or.
                                    ifElse99.SetClassNameString("IfElse");
                                    ifElse99.SetId(99);
                                    sequence98.AddChild(ifElse99);
                                    {
                                        // children: 2
                                        And and412 = new And();
                                        and412.SetClassNameString("And");
                                        and412.SetId(412);
                                        ifElse99.AddChild(and412);
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node413 condition413 = new Condition_bt_BaseAI_TestPatrolAI_node413();
                                            condition413.SetClassNameString("Condition");
                                            condition413.SetId(413);
                                            and412.AddChild(condition413);
                                            and412.SetHasEvents(and412.HasEvents() | condition413.HasEvents());
                                        }
                                        {
                                            // children: 2
                                            Or or414 = new Or();
                                            or414.SetClassNameString("Or");
                                            or414.SetId(414);
                                            and412.AddChild(or414);
                                            {
                                                Condition_bt_BaseAI_TestPatrolAI_node416 condition416 = new Condition_bt_BaseAI_TestPatrolAI_node416();
                                                condition416.SetClassNameString("Condition");
                                                condition416.SetId(416);
                                                or414.AddChild(condition416);
                                                or414.SetHasEvents(or414.HasEvents() | condition416.HasEvents());
                                            }
                                            {
                                                Condition_bt_BaseAI_TestPatrolAI_node417 condition417 = new Condition_bt_BaseAI_TestPatrolAI_node417();
                                                condition417.SetClassNameString("Condition");
                                                condition417.SetId(417);
                                                or414.AddChild(condition417);
                                                or414.SetHasEvents(or414.HasEvents() | condition417.HasEvents());
                                            }
                                            and412.SetHasEvents(and412.HasEvents() | or414.HasEvents());
                                        }
                                        ifElse99.SetHasEvents(ifElse99.HasEvents() | and412.HasEvents());
                                    }
                                    {
                                        Assignment_bt_BaseAI_TestPatrolAI_node418 assignment418 = new Assignment_bt_BaseAI_TestPatrolAI_node418();
                                        assignment418.SetClassNameString("Assignment");
                                        assignment418.SetId(418);
                                        ifElse99.AddChild(assignment418);
                                        ifElse99.SetHasEvents(ifElse99.HasEvents() | assignment418.HasEvents());
                                    }
                                    {
                                        Noop noop361 = new Noop();
                                        noop361.SetClassNameString("Noop");
                                        noop361.SetId(361);
                                        ifElse99.AddChild(noop361);
                                        ifElse99.SetHasEvents(ifElse99.HasEvents() | noop361.HasEvents());
                                    }
                                    sequence98.SetHasEvents(sequence98.HasEvents() | ifElse99.HasEvents());
                                }
                                {
                                    // children: 3
                                    IfElse ifElse144 = new IfElse();
                                    // IfElse 144 makes assignment 407 when condition 356 holds and
                                    // any one of conditions 411, 415 or 419 holds. Otherwise Noop
                                    // 410 runs.
                                    ifElse144.SetClassNameString("IfElse");
                                    ifElse144.SetId(144);
                                    sequence98.AddChild(ifElse144);
                                    {
                                        // children: 2
                                        And and340 = new And();
                                        and340.SetClassNameString("And");
                                        and340.SetId(340);
                                        ifElse144.AddChild(and340);
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node356 condition356 = new Condition_bt_BaseAI_TestPatrolAI_node356();
                                            condition356.SetClassNameString("Condition");
                                            condition356.SetId(356);
                                            and340.AddChild(condition356);
                                            and340.SetHasEvents(and340.HasEvents() | condition356.HasEvents());
                                        }
                                        {
                                            // children: 3
                                            Or or362 = new Or();
                                            // Or 362 is checked only after condition 356 succeeds.
                                            // Its three conditions are tried in listed order until
                                            // one succeeds.
                                            or362.SetClassNameString("Or");
                                            or362.SetId(362);
                                            and340.AddChild(or362);
                                            {
                                                Condition_bt_BaseAI_TestPatrolAI_node411 condition411 = new Condition_bt_BaseAI_TestPatrolAI_node411();
                                                condition411.SetClassNameString("Condition");
                                                condition411.SetId(411);
                                                or362.AddChild(condition411);
                                                or362.SetHasEvents(or362.HasEvents() | condition411.HasEvents());
                                            }
                                            {
                                                Condition_bt_BaseAI_TestPatrolAI_node415 condition415 = new Condition_bt_BaseAI_TestPatrolAI_node415();
                                                condition415.SetClassNameString("Condition");
                                                condition415.SetId(415);
                                                or362.AddChild(condition415);
                                                or362.SetHasEvents(or362.HasEvents() | condition415.HasEvents());
                                            }
                                            {
                                                Condition_bt_BaseAI_TestPatrolAI_node419 condition419 = new Condition_bt_BaseAI_TestPatrolAI_node419();
                                                condition419.SetClassNameString("Condition");
                                                condition419.SetId(419);
                                                or362.AddChild(condition419);
                                                or362.SetHasEvents(or362.HasEvents() | condition419.HasEvents());
                                            }
                                            and340.SetHasEvents(and340.HasEvents() | or362.HasEvents());
                                        }
                                        ifElse144.SetHasEvents(ifElse144.HasEvents() | and340.HasEvents());
                                    }
                                    {
                                        Assignment_bt_BaseAI_TestPatrolAI_node407 assignment407 = new Assignment_bt_BaseAI_TestPatrolAI_node407();
                                        assignment407.SetClassNameString("Assignment");
                                        assignment407.SetId(407);
                                        ifElse144.AddChild(assignment407);
                                        ifElse144.SetHasEvents(ifElse144.HasEvents() | assignment407.HasEvents());
                                    }
                                    {
                                        Noop noop410 = new Noop();
                                        noop410.SetClassNameString("Noop");
                                        noop410.SetId(410);
                                        ifElse144.AddChild(noop410);
                                        ifElse144.SetHasEvents(ifElse144.HasEvents() | noop410.HasEvents());
                                    }
                                    sequence98.SetHasEvents(sequence98.HasEvents() | ifElse144.HasEvents());
                                }
                                {
                                    // children: 3
                                    IfElse ifElse343 = new IfElse();
                                    // IfElse 343 is the last of the five updates. It makes
                                    // assignment 339 when condition 183 holds and either condition
                                    // 185 or condition 186 holds, and otherwise runs Noop 143.
                                    ifElse343.SetClassNameString("IfElse");
                                    ifElse343.SetId(343);
                                    sequence98.AddChild(ifElse343);
                                    {
                                        // children: 2
                                        And and182 = new And();
                                        and182.SetClassNameString("And");
                                        and182.SetId(182);
                                        ifElse343.AddChild(and182);
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node183 condition183 = new Condition_bt_BaseAI_TestPatrolAI_node183();
                                            condition183.SetClassNameString("Condition");
                                            condition183.SetId(183);
                                            and182.AddChild(condition183);
                                            and182.SetHasEvents(and182.HasEvents() | condition183.HasEvents());
                                        }
                                        {
                                            // children: 2
                                            Or or184 = new Or();
                                            or184.SetClassNameString("Or");
                                            or184.SetId(184);
                                            and182.AddChild(or184);
                                            {
                                                Condition_bt_BaseAI_TestPatrolAI_node185 condition185 = new Condition_bt_BaseAI_TestPatrolAI_node185();
                                                condition185.SetClassNameString("Condition");
                                                condition185.SetId(185);
                                                or184.AddChild(condition185);
                                                or184.SetHasEvents(or184.HasEvents() | condition185.HasEvents());
                                            }
                                            {
                                                Condition_bt_BaseAI_TestPatrolAI_node186 condition186 = new Condition_bt_BaseAI_TestPatrolAI_node186();
                                                condition186.SetClassNameString("Condition");
                                                condition186.SetId(186);
                                                or184.AddChild(condition186);
                                                or184.SetHasEvents(or184.HasEvents() | condition186.HasEvents());
                                            }
                                            and182.SetHasEvents(and182.HasEvents() | or184.HasEvents());
                                        }
                                        ifElse343.SetHasEvents(ifElse343.HasEvents() | and182.HasEvents());
                                    }
                                    {
                                        Assignment_bt_BaseAI_TestPatrolAI_node339 assignment339 = new Assignment_bt_BaseAI_TestPatrolAI_node339();
                                        assignment339.SetClassNameString("Assignment");
                                        assignment339.SetId(339);
                                        ifElse343.AddChild(assignment339);
                                        ifElse343.SetHasEvents(ifElse343.HasEvents() | assignment339.HasEvents());
                                    }
                                    {
                                        Noop noop143 = new Noop();
                                        noop143.SetClassNameString("Noop");
                                        noop143.SetId(143);
                                        ifElse343.AddChild(noop143);
                                        ifElse343.SetHasEvents(ifElse343.HasEvents() | noop143.HasEvents());
                                    }
                                    sequence98.SetHasEvents(sequence98.HasEvents() | ifElse343.HasEvents());
                                }
                                // Sequence 98's flag covers all five IfElse nodes and their
                                // branches before being folded into Sequence 14.
                                sequence14.SetHasEvents(sequence14.HasEvents() | sequence98.HasEvents());
                            }
                            {
                                // children: 2
                                Sequence sequence2 = new Sequence();
                                // Sequence 2 calls action 9 and then action 10. It runs after all
                                // five guarded updates of Sequence 98, so these actions see any
                                // values those updates wrote.
                                sequence2.SetClassNameString("Sequence");
                                sequence2.SetId(2);
                                sequence14.AddChild(sequence2);
                                {
                                    Action_bt_BaseAI_TestPatrolAI_node9 action9 = new Action_bt_BaseAI_TestPatrolAI_node9();
                                    action9.SetClassNameString("Action");
                                    action9.SetId(9);
                                    sequence2.AddChild(action9);
                                    sequence2.SetHasEvents(sequence2.HasEvents() | action9.HasEvents());
                                }
                                {
                                    // Action 10 runs only once action 9 succeeds. Its result is
                                    // the result of Sequence 2 and so of the third stage.
                                    Action_bt_BaseAI_TestPatrolAI_node10 action10 = new Action_bt_BaseAI_TestPatrolAI_node10();
                                    action10.SetClassNameString("Action");
                                    action10.SetId(10);
                                    sequence2.AddChild(action10);
                                    sequence2.SetHasEvents(sequence2.HasEvents() | action10.HasEvents());
                                }
                                sequence14.SetHasEvents(sequence14.HasEvents() | sequence2.HasEvents());
                            }
                            sequence0.SetHasEvents(sequence0.HasEvents() | sequence14.HasEvents());
                        }
                        {
                            // children: 7
                            Sequence sequence59 = new Sequence();
                            // Sequence 59 is the fourth and last stage. It holds seven IfElse
                            // nodes, 400, 64, 187, 68, 53, 71 and 345, each with a Noop fallback.
                            // A block whose test fails is skipped with success, and a block whose
                            // chosen branch fails stops the stage.
                            sequence59.SetClassNameString("Sequence");
                            sequence59.SetId(59);
                            sequence0.AddChild(sequence59);
                            {
                                // children: 3
                                IfElse ifElse400 = new IfElse();
                                // IfElse 400 runs Sequence 403 when conditions 401 and 35 both
                                // succeed, and Noop 406 otherwise.
                                ifElse400.SetClassNameString("IfElse");
                                ifElse400.SetId(400);
                                sequence59.AddChild(ifElse400);
                                {
                                    // children: 2
                                    And and34 = new And();
                                    and34.SetClassNameString("And");
                                    and34.SetId(34);
                                    ifElse400.AddChild(and34);
                                    {
                                        Condition_bt_BaseAI_TestPatrolAI_node401 condition401 = new Condition_bt_BaseAI_TestPatrolAI_node401();
                                        condition401.SetClassNameString("Condition");
                                        condition401.SetId(401);
                                        and34.AddChild(condition401);
                                        and34.SetHasEvents(and34.HasEvents() | condition401.HasEvents());
                                    }
                                    {
                                        Condition_bt_BaseAI_TestPatrolAI_node35 condition35 = new Condition_bt_BaseAI_TestPatrolAI_node35();
                                        condition35.SetClassNameString("Condition");
                                        condition35.SetId(35);
                                        and34.AddChild(condition35);
                                        and34.SetHasEvents(and34.HasEvents() | condition35.HasEvents());
                                    }
                                    ifElse400.SetHasEvents(ifElse400.HasEvents() | and34.HasEvents());
                                }
                                {
                                    // children: 4
                                    Sequence sequence403 = new Sequence();
                                    // Sequence 403 makes four writes in order: assignments 404,
                                    // 40, 402 and 405. Where two of them share a target, the later
                                    // one listed wins.
                                    sequence403.SetClassNameString("Sequence");
                                    sequence403.SetId(403);
                                    ifElse400.AddChild(sequence403);
                                    {
                                        Assignment_bt_BaseAI_TestPatrolAI_node404 assignment404 = new Assignment_bt_BaseAI_TestPatrolAI_node404();
                                        assignment404.SetClassNameString("Assignment");
                                        assignment404.SetId(404);
                                        sequence403.AddChild(assignment404);
                                        sequence403.SetHasEvents(sequence403.HasEvents() | assignment404.HasEvents());
                                    }
                                    {
                                        Assignment_bt_BaseAI_TestPatrolAI_node40 assignment40 = new Assignment_bt_BaseAI_TestPatrolAI_node40();
                                        assignment40.SetClassNameString("Assignment");
                                        assignment40.SetId(40);
                                        sequence403.AddChild(assignment40);
                                        sequence403.SetHasEvents(sequence403.HasEvents() | assignment40.HasEvents());
                                    }
                                    {
                                        Assignment_bt_BaseAI_TestPatrolAI_node402 assignment402 = new Assignment_bt_BaseAI_TestPatrolAI_node402();
                                        assignment402.SetClassNameString("Assignment");
                                        assignment402.SetId(402);
                                        sequence403.AddChild(assignment402);
                                        sequence403.SetHasEvents(sequence403.HasEvents() | assignment402.HasEvents());
                                    }
                                    {
                                        Assignment_bt_BaseAI_TestPatrolAI_node405 assignment405 = new Assignment_bt_BaseAI_TestPatrolAI_node405();
                                        assignment405.SetClassNameString("Assignment");
                                        assignment405.SetId(405);
                                        sequence403.AddChild(assignment405);
                                        sequence403.SetHasEvents(sequence403.HasEvents() | assignment405.HasEvents());
                                    }
                                    ifElse400.SetHasEvents(ifElse400.HasEvents() | sequence403.HasEvents());
                                }
                                {
                                    // The fallback of IfElse 400. It lets the stage go on to
                                    // IfElse 64 when And 34 fails.
                                    Noop noop406 = new Noop();
                                    noop406.SetClassNameString("Noop");
                                    noop406.SetId(406);
                                    ifElse400.AddChild(noop406);
                                    ifElse400.SetHasEvents(ifElse400.HasEvents() | noop406.HasEvents());
                                }
                                sequence59.SetHasEvents(sequence59.HasEvents() | ifElse400.HasEvents());
                            }
                            {
                                // children: 3
                                IfElse ifElse64 = new IfElse();
                                // IfElse 64 runs Sequence 38 when condition 75 succeeds, and Noop
                                // 76 otherwise.
                                ifElse64.SetClassNameString("IfElse");
                                ifElse64.SetId(64);
                                sequence59.AddChild(ifElse64);
                                {
                                    Condition_bt_BaseAI_TestPatrolAI_node75 condition75 = new Condition_bt_BaseAI_TestPatrolAI_node75();
                                    condition75.SetClassNameString("Condition");
                                    condition75.SetId(75);
                                    ifElse64.AddChild(condition75);
                                    ifElse64.SetHasEvents(ifElse64.HasEvents() | condition75.HasEvents());
                                }
                                {
                                    // children: 5
                                    Sequence sequence38 = new Sequence();
                                    // Sequence 38 makes assignment 39 first and then calls actions
                                    // 233, 324, 322 and 77 in order. Any action that reports
                                    // running holds the rest of the stage until it finishes.
                                    sequence38.SetClassNameString("Sequence");
                                    sequence38.SetId(38);
                                    ifElse64.AddChild(sequence38);
                                    {
                                        Assignment_bt_BaseAI_TestPatrolAI_node39 assignment39 = new Assignment_bt_BaseAI_TestPatrolAI_node39();
                                        assignment39.SetClassNameString("Assignment");
                                        assignment39.SetId(39);
                                        sequence38.AddChild(assignment39);
                                        sequence38.SetHasEvents(sequence38.HasEvents() | assignment39.HasEvents());
                                    }
                                    {
                                        Action_bt_BaseAI_TestPatrolAI_node233 action233 = new Action_bt_BaseAI_TestPatrolAI_node233();
                                        action233.SetClassNameString("Action");
                                        action233.SetId(233);
                                        sequence38.AddChild(action233);
                                        sequence38.SetHasEvents(sequence38.HasEvents() | action233.HasEvents());
                                    }
                                    {
                                        Action_bt_BaseAI_TestPatrolAI_node324 action324 = new Action_bt_BaseAI_TestPatrolAI_node324();
                                        action324.SetClassNameString("Action");
                                        action324.SetId(324);
                                        sequence38.AddChild(action324);
                                        sequence38.SetHasEvents(sequence38.HasEvents() | action324.HasEvents());
                                    }
                                    {
                                        Action_bt_BaseAI_TestPatrolAI_node322 action322 = new Action_bt_BaseAI_TestPatrolAI_node322();
                                        action322.SetClassNameString("Action");
                                        action322.SetId(322);
                                        sequence38.AddChild(action322);
                                        sequence38.SetHasEvents(sequence38.HasEvents() | action322.HasEvents());
                                    }
                                    {
                                        // Action 77 is the last step of Sequence 38. Its result
                                        // decides whether the stage moves on to IfElse 187.
                                        Action_bt_BaseAI_TestPatrolAI_node77 action77 = new Action_bt_BaseAI_TestPatrolAI_node77();
                                        action77.SetClassNameString("Action");
                                        action77.SetId(77);
                                        sequence38.AddChild(action77);
                                        sequence38.SetHasEvents(sequence38.HasEvents() | action77.HasEvents());
                                    }
                                    ifElse64.SetHasEvents(ifElse64.HasEvents() | sequence38.HasEvents());
                                }
                                {
                                    Noop noop76 = new Noop();
                                    noop76.SetClassNameString("Noop");
                                    noop76.SetId(76);
                                    ifElse64.AddChild(noop76);
                                    ifElse64.SetHasEvents(ifElse64.HasEvents() | noop76.HasEvents());
                                }
                                sequence59.SetHasEvents(sequence59.HasEvents() | ifElse64.HasEvents());
                            }
                            {
                                // children: 3
                                IfElse ifElse187 = new IfElse();
                                // IfElse 187 holds the deepest block of the tree. When condition
                                // 188 succeeds it runs Sequence 189, with four steps: action 299,
                                // IfElse 269, Sequence 307 and Sequence 309. Otherwise Noop 195
                                // skips it.
                                ifElse187.SetClassNameString("IfElse");
                                ifElse187.SetId(187);
                                sequence59.AddChild(ifElse187);
                                {
                                    Condition_bt_BaseAI_TestPatrolAI_node188 condition188 = new Condition_bt_BaseAI_TestPatrolAI_node188();
                                    condition188.SetClassNameString("Condition");
                                    condition188.SetId(188);
                                    ifElse187.AddChild(condition188);
                                    ifElse187.SetHasEvents(ifElse187.HasEvents() | condition188.HasEvents());
                                }
                                {
                                    // children: 4
                                    Sequence sequence189 = new Sequence();
                                    sequence189.SetClassNameString("Sequence");
                                    sequence189.SetId(189);
                                    ifElse187.AddChild(sequence189);
                                    {
                                        // Action 299 opens the block. If it fails, none of the
                                        // nested choices below it run on this pass, and the stage
                                        // fails.
                                        Action_bt_BaseAI_TestPatrolAI_node299 action299 = new Action_bt_BaseAI_TestPatrolAI_node299();
                                        action299.SetClassNameString("Action");
                                        action299.SetId(299);
                                        sequence189.AddChild(action299);
                                        sequence189.SetHasEvents(sequence189.HasEvents() | action299.HasEvents());
                                    }
                                    {
                                        // children: 3
                                        IfElse ifElse269 = new IfElse();
                                        // IfElse 269 tests And 291: one of conditions 270 or 399,
                                        // and then condition 292. For example, 270 false, 399 true
                                        // and 292 true runs Sequence 296; 270 and 399 both false
                                        // runs Noop 155 without checking condition 292.
                                        ifElse269.SetClassNameString("IfElse");
                                        ifElse269.SetId(269);
                                        sequence189.AddChild(ifElse269);
                                        {
                                            // children: 2
                                            And and291 = new And();
                                            and291.SetClassNameString("And");
                                            and291.SetId(291);
                                            ifElse269.AddChild(and291);
                                            {
                                                // children: 2
                                                Or or398 = new Or();
                                                or398.SetClassNameString("Or");
                                                or398.SetId(398);
                                                and291.AddChild(or398);
                                                {
                                                    Condition_bt_BaseAI_TestPatrolAI_node270 condition270 = new Condition_bt_BaseAI_TestPatrolAI_node270();
                                                    condition270.SetClassNameString("Condition");
                                                    condition270.SetId(270);
                                                    or398.AddChild(condition270);
                                                    or398.SetHasEvents(or398.HasEvents() | condition270.HasEvents());
                                                }
                                                {
                                                    Condition_bt_BaseAI_TestPatrolAI_node399 condition399 = new Condition_bt_BaseAI_TestPatrolAI_node399();
                                                    condition399.SetClassNameString("Condition");
                                                    condition399.SetId(399);
                                                    or398.AddChild(condition399);
                                                    or398.SetHasEvents(or398.HasEvents() | condition399.HasEvents());
                                                }
                                                and291.SetHasEvents(and291.HasEvents() | or398.HasEvents());
                                            }
                                            {
                                                Condition_bt_BaseAI_TestPatrolAI_node292 condition292 = new Condition_bt_BaseAI_TestPatrolAI_node292();
                                                condition292.SetClassNameString("Condition");
                                                condition292.SetId(292);
                                                and291.AddChild(condition292);
                                                and291.SetHasEvents(and291.HasEvents() | condition292.HasEvents());
                                            }
                                            ifElse269.SetHasEvents(ifElse269.HasEvents() | and291.HasEvents());
                                        }
                                        {
                                            // children: 4
                                            Sequence sequence296 = new Sequence();
                                            // Sequence 296 makes assignment 190, then runs the
                                            // three-way choice IfElse 376, then calls actions 323
                                            // and 319. Those last two actions run whichever pair
                                            // the choice picked.
                                            sequence296.SetClassNameString("Sequence");
                                            sequence296.SetId(296);
                                            ifElse269.AddChild(sequence296);
                                            {
                                                Assignment_bt_BaseAI_TestPatrolAI_node190 assignment190 = new Assignment_bt_BaseAI_TestPatrolAI_node190();
                                                assignment190.SetClassNameString("Assignment");
                                                assignment190.SetId(190);
                                                sequence296.AddChild(assignment190);
                                                sequence296.SetHasEvents(sequence296.HasEvents() | assignment190.HasEvents());
                                            }
                                            {
                                                // children: 3
                                                IfElse ifElse376 = new IfElse();
                                                // IfElse 376 and IfElse 387 form an if, else-if,
                                                // else chain with three outcomes. If condition 382
                                                // succeeds, actions 191 and 435 run. If not and
                                                // condition 388 succeeds, actions 384 and 433 run.
                                                // If neither succeeds, actions 389 and 431 run.
                                                // Exactly one pair runs each time.
                                                ifElse376.SetClassNameString("IfElse");
                                                ifElse376.SetId(376);
                                                sequence296.AddChild(ifElse376);
                                                {
                                                    Condition_bt_BaseAI_TestPatrolAI_node382 condition382 = new Condition_bt_BaseAI_TestPatrolAI_node382();
                                                    condition382.SetClassNameString("Condition");
                                                    condition382.SetId(382);
                                                    ifElse376.AddChild(condition382);
                                                    ifElse376.SetHasEvents(ifElse376.HasEvents() | condition382.HasEvents());
                                                }
                                                {
                                                    // children: 2
                                                    Sequence sequence434 = new Sequence();
                                                    // The pair chosen when condition 382 succeeds.
                                                    // Action 435 runs only if action 191 succeeds.
                                                    sequence434.SetClassNameString("Sequence");
                                                    sequence434.SetId(434);
                                                    ifElse376.AddChild(sequence434);
                                                    {
                                                        Action_bt_BaseAI_TestPatrolAI_node191 action191 = new Action_bt_BaseAI_TestPatrolAI_node191();
                                                        action191.SetClassNameString("Action");
                                                        action191.SetId(191);
                                                        sequence434.AddChild(action191);
                                                        sequence434.SetHasEvents(sequence434.HasEvents() | action191.HasEvents());
                                                    }
                                                    {
                                                        Action_bt_BaseAI_TestPatrolAI_node435 action435 = new Action_bt_BaseAI_TestPatrolAI_node435();
                                                        action435.SetClassNameString("Action");
                                                        action435.SetId(435);
                                                        sequence434.AddChild(action435);
                                                        sequence434.SetHasEvents(sequence434.HasEvents() | action435.HasEvents());
                                                    }
                                                    ifElse376.SetHasEvents(ifElse376.HasEvents() | sequence434.HasEvents());
                                                }
                                                {
                                                    // children: 3
                                                    IfElse ifElse387 = new IfElse();
                                                    // IfElse 387 is IfElse 376's fallback. Its test,
                                                    // condition 388, is reached only when condition 382
                                                    // has failed.
                                                    ifElse387.SetClassNameString("IfElse");
                                                    ifElse387.SetId(387);
                                                    ifElse376.AddChild(ifElse387);
                                                    {
                                                        Condition_bt_BaseAI_TestPatrolAI_node388 condition388 = new Condition_bt_BaseAI_TestPatrolAI_node388();
                                                        condition388.SetClassNameString("Condition");
                                                        condition388.SetId(388);
                                                        ifElse387.AddChild(condition388);
                                                        ifElse387.SetHasEvents(ifElse387.HasEvents() | condition388.HasEvents());
                                                    }
                                                    {
                                                        // children: 2
                                                        Sequence sequence432 = new Sequence();
                                                        sequence432.SetClassNameString("Sequence");
                                                        sequence432.SetId(432);
                                                        ifElse387.AddChild(sequence432);
                                                        {
                                                            Action_bt_BaseAI_TestPatrolAI_node384 action384 = new Action_bt_BaseAI_TestPatrolAI_node384();
                                                            action384.SetClassNameString("Action");
                                                            action384.SetId(384);
                                                            sequence432.AddChild(action384);
                                                            sequence432.SetHasEvents(sequence432.HasEvents() | action384.HasEvents());
                                                        }
                                                        {
                                                            Action_bt_BaseAI_TestPatrolAI_node433 action433 = new Action_bt_BaseAI_TestPatrolAI_node433();
                                                            action433.SetClassNameString("Action");
                                                            action433.SetId(433);
                                                            sequence432.AddChild(action433);
                                                            sequence432.SetHasEvents(sequence432.HasEvents() | action433.HasEvents());
                                                        }
                                                        ifElse387.SetHasEvents(ifElse387.HasEvents() | sequence432.HasEvents());
                                                    }
                                                    {
                                                        // children: 2
                                                        Sequence sequence430 = new Sequence();
                                                        // The last fallback of the chain, with no test of
                                                        // its own. It runs when both condition 382 and
                                                        // condition 388 fail.
                                                        sequence430.SetClassNameString("Sequence");
                                                        sequence430.SetId(430);
                                                        ifElse387.AddChild(sequence430);
                                                        {
                                                            Action_bt_BaseAI_TestPatrolAI_node389 action389 = new Action_bt_BaseAI_TestPatrolAI_node389();
                                                            action389.SetClassNameString("Action");
                                                            action389.SetId(389);
                                                            sequence430.AddChild(action389);
                                                            sequence430.SetHasEvents(sequence430.HasEvents() | action389.HasEvents());
                                                        }
                                                        {
                                                            Action_bt_BaseAI_TestPatrolAI_node431 action431 = new Action_bt_BaseAI_TestPatrolAI_node431();
                                                            action431.SetClassNameString("Action");
                                                            action431.SetId(431);
                                                            sequence430.AddChild(action431);
                                                            sequence430.SetHasEvents(sequence430.HasEvents() | action431.HasEvents());
                                                        }
                                                        ifElse387.SetHasEvents(ifElse387.HasEvents() | sequence430.HasEvents());
                                                    }
                                                    ifElse376.SetHasEvents(ifElse376.HasEvents() | ifElse387.HasEvents());
                                                }
                                                sequence296.SetHasEvents(sequence296.HasEvents() | ifElse376.HasEvents());
                                            }
                                            {
                                                // Actions 323 and 319 follow the three-way choice
                                                // and run in order whichever pair ran, provided that
                                                // pair succeeded.
                                                Action_bt_BaseAI_TestPatrolAI_node323 action323 = new Action_bt_BaseAI_TestPatrolAI_node323();
                                                action323.SetClassNameString("Action");
                                                action323.SetId(323);
                                                sequence296.AddChild(action323);
                                                sequence296.SetHasEvents(sequence296.HasEvents() | action323.HasEvents());
                                            }
                                            {
                                                Action_bt_BaseAI_TestPatrolAI_node319 action319 = new Action_bt_BaseAI_TestPatrolAI_node319();
                                                action319.SetClassNameString("Action");
                                                action319.SetId(319);
                                                sequence296.AddChild(action319);
                                                sequence296.SetHasEvents(sequence296.HasEvents() | action319.HasEvents());
                                            }
                                            ifElse269.SetHasEvents(ifElse269.HasEvents() | sequence296.HasEvents());
                                        }
                                        {
                                            Noop noop155 = new Noop();
                                            noop155.SetClassNameString("Noop");
                                            noop155.SetId(155);
                                            ifElse269.AddChild(noop155);
                                            ifElse269.SetHasEvents(ifElse269.HasEvents() | noop155.HasEvents());
                                        }
                                        sequence189.SetHasEvents(sequence189.HasEvents() | ifElse269.HasEvents());
                                    }
                                    {
                                        // children: 2
                                        Sequence sequence307 = new Sequence();
                                        // Sequence 307 runs IfElse 301 and then IfElse 303. Both
                                        // use an Assignment in the test position, so the write
                                        // happens first and its result picks the branch.
                                        sequence307.SetClassNameString("Sequence");
                                        sequence307.SetId(307);
                                        sequence189.AddChild(sequence307);
                                        {
                                            // children: 3
                                            IfElse ifElse301 = new IfElse();
                                            // Assignment 302 is IfElse 301's test. Its write
                                            // happens each time the IfElse runs. If it reports
                                            // success, the nested IfElse 300 runs; otherwise Noop
                                            // 225 does.
                                            ifElse301.SetClassNameString("IfElse");
                                            ifElse301.SetId(301);
                                            sequence307.AddChild(ifElse301);
                                            {
                                                Assignment_bt_BaseAI_TestPatrolAI_node302 assignment302 = new Assignment_bt_BaseAI_TestPatrolAI_node302();
                                                assignment302.SetClassNameString("Assignment");
                                                assignment302.SetId(302);
                                                ifElse301.AddChild(assignment302);
                                                ifElse301.SetHasEvents(ifElse301.HasEvents() | assignment302.HasEvents());
                                            }
                                            {
                                                // children: 3
                                                IfElse ifElse300 = new IfElse();
                                                // IfElse 300 makes assignment 293, through the
                                                // one-child Sequence 271, when either condition 227
                                                // or condition 156 succeeds. Otherwise Noop 157
                                                // runs.
                                                ifElse300.SetClassNameString("IfElse");
                                                ifElse300.SetId(300);
                                                ifElse301.AddChild(ifElse300);
                                                {
                                                    // children: 2
                                                    Or or226 = new Or();
                                                    or226.SetClassNameString("Or");
                                                    or226.SetId(226);
                                                    ifElse300.AddChild(or226);
                                                    {
                                                        Condition_bt_BaseAI_TestPatrolAI_node227 condition227 = new Condition_bt_BaseAI_TestPatrolAI_node227();
                                                        condition227.SetClassNameString("Condition");
                                                        condition227.SetId(227);
                                                        or226.AddChild(condition227);
                                                        or226.SetHasEvents(or226.HasEvents() | condition227.HasEvents());
                                                    }
                                                    {
                                                        Condition_bt_BaseAI_TestPatrolAI_node156 condition156 = new Condition_bt_BaseAI_TestPatrolAI_node156();
                                                        condition156.SetClassNameString("Condition");
                                                        condition156.SetId(156);
                                                        or226.AddChild(condition156);
                                                        or226.SetHasEvents(or226.HasEvents() | condition156.HasEvents());
                                                    }
                                                    ifElse300.SetHasEvents(ifElse300.HasEvents() | or226.HasEvents());
                                                }
                                                {
                                                    // children: 1
                                                    Sequence sequence271 = new Sequence();
                                                    sequence271.SetClassNameString("Sequence");
                                                    sequence271.SetId(271);
                                                    ifElse300.AddChild(sequence271);
                                                    {
                                                        Assignment_bt_BaseAI_TestPatrolAI_node293 assignment293 = new Assignment_bt_BaseAI_TestPatrolAI_node293();
                                                        assignment293.SetClassNameString("Assignment");
                                                        assignment293.SetId(293);
                                                        sequence271.AddChild(assignment293);
                                                        sequence271.SetHasEvents(sequence271.HasEvents() | assignment293.HasEvents());
                                                    }
                                                    ifElse300.SetHasEvents(ifElse300.HasEvents() | sequence271.HasEvents());
                                                }
                                                {
                                                    Noop noop157 = new Noop();
                                                    noop157.SetClassNameString("Noop");
                                                    noop157.SetId(157);
                                                    ifElse300.AddChild(noop157);
                                                    ifElse300.SetHasEvents(ifElse300.HasEvents() | noop157.HasEvents());
                                                }
                                                ifElse301.SetHasEvents(ifElse301.HasEvents() | ifElse300.HasEvents());
                                            }
                                            {
                                                // The fallback used when assignment 302 does not
                                                // report success. Noop succeeds, so Sequence 307
                                                // still goes on to IfElse 303.
                                                Noop noop225 = new Noop();
                                                noop225.SetClassNameString("Noop");
                                                noop225.SetId(225);
                                                ifElse301.AddChild(noop225);
                                                ifElse301.SetHasEvents(ifElse301.HasEvents() | noop225.HasEvents());
                                            }
                                            sequence307.SetHasEvents(sequence307.HasEvents() | ifElse301.HasEvents());
                                        }
                                        {
                                            // children: 3
                                            IfElse ifElse303 = new IfElse();
                                            // Assignment 272 is IfElse 303's test. When it reports
                                            // success, Sequence 304 runs assignment 305 and then
                                            // actions 436 and 306; otherwise Noop 310 runs.
                                            ifElse303.SetClassNameString("IfElse");
                                            ifElse303.SetId(303);
                                            sequence307.AddChild(ifElse303);
                                            {
                                                Assignment_bt_BaseAI_TestPatrolAI_node272 assignment272 = new Assignment_bt_BaseAI_TestPatrolAI_node272();
                                                assignment272.SetClassNameString("Assignment");
                                                assignment272.SetId(272);
                                                ifElse303.AddChild(assignment272);
                                                ifElse303.SetHasEvents(ifElse303.HasEvents() | assignment272.HasEvents());
                                            }
                                            {
                                                // children: 3
                                                Sequence sequence304 = new Sequence();
                                                sequence304.SetClassNameString("Sequence");
                                                sequence304.SetId(304);
                                                ifElse303.AddChild(sequence304);
                                                {
                                                    Assignment_bt_BaseAI_TestPatrolAI_node305 assignment305 = new Assignment_bt_BaseAI_TestPatrolAI_node305();
                                                    assignment305.SetClassNameString("Assignment");
                                                    assignment305.SetId(305);
                                                    sequence304.AddChild(assignment305);
                                                    sequence304.SetHasEvents(sequence304.HasEvents() | assignment305.HasEvents());
                                                }
                                                {
                                                    Action_bt_BaseAI_TestPatrolAI_node436 action436 = new Action_bt_BaseAI_TestPatrolAI_node436();
                                                    action436.SetClassNameString("Action");
                                                    action436.SetId(436);
                                                    sequence304.AddChild(action436);
                                                    sequence304.SetHasEvents(sequence304.HasEvents() | action436.HasEvents());
                                                }
                                                {
                                                    // Action 306 runs last in Sequence 304, after
                                                    // assignment 305 and action 436 have both succeeded.
                                                    Action_bt_BaseAI_TestPatrolAI_node306 action306 = new Action_bt_BaseAI_TestPatrolAI_node306();
                                                    action306.SetClassNameString("Action");
                                                    action306.SetId(306);
                                                    sequence304.AddChild(action306);
                                                    sequence304.SetHasEvents(sequence304.HasEvents() | action306.HasEvents());
                                                }
                                                ifElse303.SetHasEvents(ifElse303.HasEvents() | sequence304.HasEvents());
                                            }
                                            {
                                                Noop noop310 = new Noop();
                                                noop310.SetClassNameString("Noop");
                                                noop310.SetId(310);
                                                ifElse303.AddChild(noop310);
                                                ifElse303.SetHasEvents(ifElse303.HasEvents() | noop310.HasEvents());
                                            }
                                            sequence307.SetHasEvents(sequence307.HasEvents() | ifElse303.HasEvents());
                                        }
                                        sequence189.SetHasEvents(sequence189.HasEvents() | sequence307.HasEvents());
                                    }
                                    {
                                        // children: 6
                                        Sequence sequence309 = new Sequence();
                                        // Sequence 309 is the last step of the block. It calls
                                        // action 194, runs the three-branch SelectorLoop 251,
                                        // chooses between two Compute nodes in IfElse 224, then
                                        // makes assignment 263, runs compute 264, and calls action
                                        // 265.
                                        sequence309.SetClassNameString("Sequence");
                                        sequence309.SetId(309);
                                        sequence189.AddChild(sequence309);
                                        {
                                            Action_bt_BaseAI_TestPatrolAI_node194 action194 = new Action_bt_BaseAI_TestPatrolAI_node194();
                                            action194.SetClassNameString("Action");
                                            action194.SetId(194);
                                            sequence309.AddChild(action194);
                                            sequence309.SetHasEvents(sequence309.HasEvents() | action194.HasEvents());
                                        }
                                        {
                                            // children: 3
                                            SelectorLoop selectorLoop251 = new SelectorLoop();
                                            // SelectorLoop 251 tries three guarded branches in
                                            // order. Condition 253 guards assignment 254;
                                            // condition 256 guards assignment 257; and conditions
                                            // 260 and 261 together guard Noop 262. The first
                                            // branch whose guard holds wins.
                                            selectorLoop251.SetClassNameString("SelectorLoop");
                                            selectorLoop251.SetId(251);
                                            sequence309.AddChild(selectorLoop251);
                                            {
                                                // children: 2
                                                WithPrecondition withPrecondition252 = new WithPrecondition();
                                                withPrecondition252.SetClassNameString("WithPrecondition");
                                                withPrecondition252.SetId(252);
                                                selectorLoop251.AddChild(withPrecondition252);
                                                {
                                                    Condition_bt_BaseAI_TestPatrolAI_node253 condition253 = new Condition_bt_BaseAI_TestPatrolAI_node253();
                                                    condition253.SetClassNameString("Condition");
                                                    condition253.SetId(253);
                                                    withPrecondition252.AddChild(condition253);
                                                    withPrecondition252.SetHasEvents(withPrecondition252.HasEvents() | condition253.HasEvents());
                                                }
                                                {
                                                    // Assignment 254 runs when condition 253 holds.
                                                    // Being first, it beats the other two branches even
                                                    // when their guards also hold.
                                                    Assignment_bt_BaseAI_TestPatrolAI_node254 assignment254 = new Assignment_bt_BaseAI_TestPatrolAI_node254();
                                                    assignment254.SetClassNameString("Assignment");
                                                    assignment254.SetId(254);
                                                    withPrecondition252.AddChild(assignment254);
                                                    withPrecondition252.SetHasEvents(withPrecondition252.HasEvents() | assignment254.HasEvents());
                                                }
                                                selectorLoop251.SetHasEvents(selectorLoop251.HasEvents() | withPrecondition252.HasEvents());
                                            }
                                            {
                                                // children: 2
                                                WithPrecondition withPrecondition255 = new WithPrecondition();
                                                withPrecondition255.SetClassNameString("WithPrecondition");
                                                withPrecondition255.SetId(255);
                                                selectorLoop251.AddChild(withPrecondition255);
                                                {
                                                    Condition_bt_BaseAI_TestPatrolAI_node256 condition256 = new Condition_bt_BaseAI_TestPatrolAI_node256();
                                                    condition256.SetClassNameString("Condition");
                                                    condition256.SetId(256);
                                                    withPrecondition255.AddChild(condition256);
                                                    withPrecondition255.SetHasEvents(withPrecondition255.HasEvents() | condition256.HasEvents());
                                                }
                                                {
                                                    Assignment_bt_BaseAI_TestPatrolAI_node257 assignment257 = new Assignment_bt_BaseAI_TestPatrolAI_node257();
                                                    assignment257.SetClassNameString("Assignment");
                                                    assignment257.SetId(257);
                                                    withPrecondition255.AddChild(assignment257);
                                                    withPrecondition255.SetHasEvents(withPrecondition255.HasEvents() | assignment257.HasEvents());
                                                }
                                                selectorLoop251.SetHasEvents(selectorLoop251.HasEvents() | withPrecondition255.HasEvents());
                                            }
                                            {
                                                // children: 2
                                                WithPrecondition withPrecondition258 = new WithPrecondition();
                                                withPrecondition258.SetClassNameString("WithPrecondition");
                                                withPrecondition258.SetId(258);
                                                selectorLoop251.AddChild(withPrecondition258);
                                                {
                                                    // children: 2
                                                    And and259 = new And();
                                                    and259.SetClassNameString("And");
                                                    and259.SetId(259);
                                                    withPrecondition258.AddChild(and259);
                                                    {
                                                        Condition_bt_BaseAI_TestPatrolAI_node260 condition260 = new Condition_bt_BaseAI_TestPatrolAI_node260();
                                                        condition260.SetClassNameString("Condition");
                                                        condition260.SetId(260);
                                                        and259.AddChild(condition260);
                                                        and259.SetHasEvents(and259.HasEvents() | condition260.HasEvents());
                                                    }
                                                    {
                                                        Condition_bt_BaseAI_TestPatrolAI_node261 condition261 = new Condition_bt_BaseAI_TestPatrolAI_node261();
                                                        condition261.SetClassNameString("Condition");
                                                        condition261.SetId(261);
                                                        and259.AddChild(condition261);
                                                        and259.SetHasEvents(and259.HasEvents() | condition261.HasEvents());
                                                    }
                                                    withPrecondition258.SetHasEvents(withPrecondition258.HasEvents() | and259.HasEvents());
                                                }
                                                {
                                                    // Noop 262 is the lowest branch. When conditions 260
                                                    // and 261 both hold but neither higher guard does,
                                                    // the selector is satisfied without a write.
                                                    Noop noop262 = new Noop();
                                                    noop262.SetClassNameString("Noop");
                                                    noop262.SetId(262);
                                                    withPrecondition258.AddChild(noop262);
                                                    withPrecondition258.SetHasEvents(withPrecondition258.HasEvents() | noop262.HasEvents());
                                                }
                                                selectorLoop251.SetHasEvents(selectorLoop251.HasEvents() | withPrecondition258.HasEvents());
                                            }
                                            sequence309.SetHasEvents(sequence309.HasEvents() | selectorLoop251.HasEvents());
                                        }
                                        {
                                            // children: 3
                                            IfElse ifElse224 = new IfElse();
                                            // IfElse 224 runs compute 243 when condition 231
                                            // succeeds and compute 249 otherwise, each inside a
                                            // one-child Sequence. One of the two computations
                                            // always runs, unlike the Noop fallbacks elsewhere.
                                            ifElse224.SetClassNameString("IfElse");
                                            ifElse224.SetId(224);
                                            sequence309.AddChild(ifElse224);
                                            {
                                                Condition_bt_BaseAI_TestPatrolAI_node231 condition231 = new Condition_bt_BaseAI_TestPatrolAI_node231();
                                                condition231.SetClassNameString("Condition");
                                                condition231.SetId(231);
                                                ifElse224.AddChild(condition231);
                                                ifElse224.SetHasEvents(ifElse224.HasEvents() | condition231.HasEvents());
                                            }
                                            {
                                                // children: 1
                                                Sequence sequence240 = new Sequence();
                                                sequence240.SetClassNameString("Sequence");
                                                sequence240.SetId(240);
                                                ifElse224.AddChild(sequence240);
                                                {
                                                    Compute_bt_BaseAI_TestPatrolAI_node243 compute243 = new Compute_bt_BaseAI_TestPatrolAI_node243();
                                                    compute243.SetClassNameString("Compute");
                                                    compute243.SetId(243);
                                                    sequence240.AddChild(compute243);
                                                    sequence240.SetHasEvents(sequence240.HasEvents() | compute243.HasEvents());
                                                }
                                                ifElse224.SetHasEvents(ifElse224.HasEvents() | sequence240.HasEvents());
                                            }
                                            {
                                                // children: 1
                                                Sequence sequence248 = new Sequence();
                                                sequence248.SetClassNameString("Sequence");
                                                sequence248.SetId(248);
                                                ifElse224.AddChild(sequence248);
                                                {
                                                    // Compute 249 is the computation for the case where
                                                    // condition 231 fails.
                                                    Compute_bt_BaseAI_TestPatrolAI_node249 compute249 = new Compute_bt_BaseAI_TestPatrolAI_node249();
                                                    compute249.SetClassNameString("Compute");
                                                    compute249.SetId(249);
                                                    sequence248.AddChild(compute249);
                                                    sequence248.SetHasEvents(sequence248.HasEvents() | compute249.HasEvents());
                                                }
                                                ifElse224.SetHasEvents(ifElse224.HasEvents() | sequence248.HasEvents());
                                            }
                                            sequence309.SetHasEvents(sequence309.HasEvents() | ifElse224.HasEvents());
                                        }
                                        {
                                            // Assignment 263 and compute 264 run after the choice
                                            // in IfElse 224. Any value they read from the chosen
                                            // computation is already in place.
                                            Assignment_bt_BaseAI_TestPatrolAI_node263 assignment263 = new Assignment_bt_BaseAI_TestPatrolAI_node263();
                                            assignment263.SetClassNameString("Assignment");
                                            assignment263.SetId(263);
                                            sequence309.AddChild(assignment263);
                                            sequence309.SetHasEvents(sequence309.HasEvents() | assignment263.HasEvents());
                                        }
                                        {
                                            Compute_bt_BaseAI_TestPatrolAI_node264 compute264 = new Compute_bt_BaseAI_TestPatrolAI_node264();
                                            compute264.SetClassNameString("Compute");
                                            compute264.SetId(264);
                                            sequence309.AddChild(compute264);
                                            sequence309.SetHasEvents(sequence309.HasEvents() | compute264.HasEvents());
                                        }
                                        {
                                            // Action 265 ends Sequence 309. Its result becomes the
                                            // result of Sequence 189 and IfElse 187 whenever
                                            // condition 188 succeeded.
                                            Action_bt_BaseAI_TestPatrolAI_node265 action265 = new Action_bt_BaseAI_TestPatrolAI_node265();
                                            action265.SetClassNameString("Action");
                                            action265.SetId(265);
                                            sequence309.AddChild(action265);
                                            sequence309.SetHasEvents(sequence309.HasEvents() | action265.HasEvents());
                                        }
                                        sequence189.SetHasEvents(sequence189.HasEvents() | sequence309.HasEvents());
                                    }
                                    ifElse187.SetHasEvents(ifElse187.HasEvents() | sequence189.HasEvents());
                                }
                                {
                                    Noop noop195 = new Noop();
                                    noop195.SetClassNameString("Noop");
                                    noop195.SetId(195);
                                    ifElse187.AddChild(noop195);
                                    ifElse187.SetHasEvents(ifElse187.HasEvents() | noop195.HasEvents());
                                }
                                sequence59.SetHasEvents(sequence59.HasEvents() | ifElse187.HasEvents());
                            }
                            {
                                // children: 3
                                IfElse ifElse68 = new IfElse();
                                // IfElse 68 runs Sequence 36, a thirteen-step block, when
                                // condition 78 succeeds, and Noop 80 otherwise.
                                ifElse68.SetClassNameString("IfElse");
                                ifElse68.SetId(68);
                                sequence59.AddChild(ifElse68);
                                {
                                    Condition_bt_BaseAI_TestPatrolAI_node78 condition78 = new Condition_bt_BaseAI_TestPatrolAI_node78();
                                    condition78.SetClassNameString("Condition");
                                    condition78.SetId(78);
                                    ifElse68.AddChild(condition78);
                                    ifElse68.SetHasEvents(ifElse68.HasEvents() | condition78.HasEvents());
                                }
                                {
                                    // children: 13
                                    Sequence sequence36 = new Sequence();
                                    sequence36.SetClassNameString("Sequence");
                                    sequence36.SetId(36);
                                    ifElse68.AddChild(sequence36);
                                    {
                                        // Action 123 opens Sequence 36, followed by assignment 37.
                                        // A failure here skips all eleven later steps.
                                        Action_bt_BaseAI_TestPatrolAI_node123 action123 = new Action_bt_BaseAI_TestPatrolAI_node123();
                                        action123.SetClassNameString("Action");
                                        action123.SetId(123);
                                        sequence36.AddChild(action123);
                                        sequence36.SetHasEvents(sequence36.HasEvents() | action123.HasEvents());
                                    }
                                    {
                                        Assignment_bt_BaseAI_TestPatrolAI_node37 assignment37 = new Assignment_bt_BaseAI_TestPatrolAI_node37();
                                        assignment37.SetClassNameString("Assignment");
                                        assignment37.SetId(37);
                                        sequence36.AddChild(assignment37);
                                        sequence36.SetHasEvents(sequence36.HasEvents() | assignment37.HasEvents());
                                    }
                                    {
                                        // children: 3
                                        IfElse ifElse374 = new IfElse();
                                        // IfElse 374 and IfElse 392 form a three-way chain. If
                                        // condition 375 succeeds, action 390 runs alone. If not
                                        // and condition 393 succeeds, actions 394 and 444 run. If
                                        // neither succeeds, actions 396 and 445 run.
                                        ifElse374.SetClassNameString("IfElse");
                                        ifElse374.SetId(374);
                                        sequence36.AddChild(ifElse374);
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node375 condition375 = new Condition_bt_BaseAI_TestPatrolAI_node375();
                                            condition375.SetClassNameString("Condition");
                                            condition375.SetId(375);
                                            ifElse374.AddChild(condition375);
                                            ifElse374.SetHasEvents(ifElse374.HasEvents() | condition375.HasEvents());
                                        }
                                        {
                                            // Action 390 is a single action as the success branch,
                                            // while the two other outcomes each run two actions in
                                            // a Sequence.
                                            Action_bt_BaseAI_TestPatrolAI_node390 action390 = new Action_bt_BaseAI_TestPatrolAI_node390();
                                            action390.SetClassNameString("Action");
                                            action390.SetId(390);
                                            ifElse374.AddChild(action390);
                                            ifElse374.SetHasEvents(ifElse374.HasEvents() | action390.HasEvents());
                                        }
                                        {
                                            // children: 3
                                            IfElse ifElse392 = new IfElse();
                                            ifElse392.SetClassNameString("IfElse");
                                            ifElse392.SetId(392);
                                            ifElse374.AddChild(ifElse392);
                                            {
                                                Condition_bt_BaseAI_TestPatrolAI_node393 condition393 = new Condition_bt_BaseAI_TestPatrolAI_node393();
                                                condition393.SetClassNameString("Condition");
                                                condition393.SetId(393);
                                                ifElse392.AddChild(condition393);
                                                ifElse392.SetHasEvents(ifElse392.HasEvents() | condition393.HasEvents());
                                            }
                                            {
                                                // children: 2
                                                Sequence sequence442 = new Sequence();
                                                // The pair chosen when condition 375 fails and
                                                // condition 393 succeeds. Action 444 runs only after
                                                // action 394 succeeds.
                                                sequence442.SetClassNameString("Sequence");
                                                sequence442.SetId(442);
                                                ifElse392.AddChild(sequence442);
                                                {
                                                    Action_bt_BaseAI_TestPatrolAI_node394 action394 = new Action_bt_BaseAI_TestPatrolAI_node394();
                                                    action394.SetClassNameString("Action");
                                                    action394.SetId(394);
                                                    sequence442.AddChild(action394);
                                                    sequence442.SetHasEvents(sequence442.HasEvents() | action394.HasEvents());
                                                }
                                                {
                                                    Action_bt_BaseAI_TestPatrolAI_node444 action444 = new Action_bt_BaseAI_TestPatrolAI_node444();
                                                    action444.SetClassNameString("Action");
                                                    action444.SetId(444);
                                                    sequence442.AddChild(action444);
                                                    sequence442.SetHasEvents(sequence442.HasEvents() | action444.HasEvents());
                                                }
                                                ifElse392.SetHasEvents(ifElse392.HasEvents() | sequence442.HasEvents());
                                            }
                                            {
                                                // children: 2
                                                Sequence sequence443 = new Sequence();
                                                // The pair run when both condition 375 and condition
                                                // 393 fail. Action 445 follows action 396.
                                                sequence443.SetClassNameString("Sequence");
                                                sequence443.SetId(443);
                                                ifElse392.AddChild(sequence443);
                                                {
                                                    Action_bt_BaseAI_TestPatrolAI_node396 action396 = new Action_bt_BaseAI_TestPatrolAI_node396();
                                                    action396.SetClassNameString("Action");
                                                    action396.SetId(396);
                                                    sequence443.AddChild(action396);
                                                    sequence443.SetHasEvents(sequence443.HasEvents() | action396.HasEvents());
                                                }
                                                {
                                                    Action_bt_BaseAI_TestPatrolAI_node445 action445 = new Action_bt_BaseAI_TestPatrolAI_node445();
                                                    action445.SetClassNameString("Action");
                                                    action445.SetId(445);
                                                    sequence443.AddChild(action445);
                                                    sequence443.SetHasEvents(sequence443.HasEvents() | action445.HasEvents());
                                                }
                                                ifElse392.SetHasEvents(ifElse392.HasEvents() | sequence443.HasEvents());
                                            }
                                            ifElse374.SetHasEvents(ifElse374.HasEvents() | ifElse392.HasEvents());
                                        }
                                        sequence36.SetHasEvents(sequence36.HasEvents() | ifElse374.HasEvents());
                                    }
                                    {
                                        // Actions 318, 317, 66 and 105 run in that order after the
                                        // three-way choice. Their order follows AddChild, not
                                        // their ids.
                                        Action_bt_BaseAI_TestPatrolAI_node318 action318 = new Action_bt_BaseAI_TestPatrolAI_node318();
                                        action318.SetClassNameString("Action");
                                        action318.SetId(318);
                                        sequence36.AddChild(action318);
                                        sequence36.SetHasEvents(sequence36.HasEvents() | action318.HasEvents());
                                    }
                                    {
                                        Action_bt_BaseAI_TestPatrolAI_node317 action317 = new Action_bt_BaseAI_TestPatrolAI_node317();
                                        action317.SetClassNameString("Action");
                                        action317.SetId(317);
                                        sequence36.AddChild(action317);
                                        sequence36.SetHasEvents(sequence36.HasEvents() | action317.HasEvents());
                                    }
                                    {
                                        Action_bt_BaseAI_TestPatrolAI_node66 action66 = new Action_bt_BaseAI_TestPatrolAI_node66();
                                        action66.SetClassNameString("Action");
                                        action66.SetId(66);
                                        sequence36.AddChild(action66);
                                        sequence36.SetHasEvents(sequence36.HasEvents() | action66.HasEvents());
                                    }
                                    {
                                        Action_bt_BaseAI_TestPatrolAI_node105 action105 = new Action_bt_BaseAI_TestPatrolAI_node105();
                                        action105.SetClassNameString("Action");
                                        action105.SetId(105);
                                        sequence36.AddChild(action105);
                                        sequence36.SetHasEvents(sequence36.HasEvents() | action105.HasEvents());
                                    }
                                    {
                                        // children: 3
                                        SelectorLoop selectorLoop129 = new SelectorLoop();
                                        // SelectorLoop 129 tries three guarded branches: condition
                                        // 148 guards assignment 149, condition 150 guards
                                        // assignment 151, and conditions 162 and 164 together
                                        // guard Noop 165. As in SelectorLoop 251, the last branch
                                        // makes no write but blocks nothing below it, since it is
                                        // already last.
                                        selectorLoop129.SetClassNameString("SelectorLoop");
                                        selectorLoop129.SetId(129);
                                        sequence36.AddChild(selectorLoop129);
                                        {
                                            // children: 2
                                            WithPrecondition withPrecondition130 = new WithPrecondition();
                                            withPrecondition130.SetClassNameString("WithPrecondition");
                                            withPrecondition130.SetId(130);
                                            selectorLoop129.AddChild(withPrecondition130);
                                            {
                                                Condition_bt_BaseAI_TestPatrolAI_node148 condition148 = new Condition_bt_BaseAI_TestPatrolAI_node148();
                                                condition148.SetClassNameString("Condition");
                                                condition148.SetId(148);
                                                withPrecondition130.AddChild(condition148);
                                                withPrecondition130.SetHasEvents(withPrecondition130.HasEvents() | condition148.HasEvents());
                                            }
                                            {
                                                // Assignment 149 wins over assignment 151 whenever
                                                // condition 148 holds, even if condition 150 also
                                                // holds.
                                                Assignment_bt_BaseAI_TestPatrolAI_node149 assignment149 = new Assignment_bt_BaseAI_TestPatrolAI_node149();
                                                assignment149.SetClassNameString("Assignment");
                                                assignment149.SetId(149);
                                                withPrecondition130.AddChild(assignment149);
                                                withPrecondition130.SetHasEvents(withPrecondition130.HasEvents() | assignment149.HasEvents());
                                            }
                                            selectorLoop129.SetHasEvents(selectorLoop129.HasEvents() | withPrecondition130.HasEvents());
                                        }
                                        {
                                            // children: 2
                                            WithPrecondition withPrecondition131 = new WithPrecondition();
                                            withPrecondition131.SetClassNameString("WithPrecondition");
                                            withPrecondition131.SetId(131);
                                            selectorLoop129.AddChild(withPrecondition131);
                                            {
                                                Condition_bt_BaseAI_TestPatrolAI_node150 condition150 = new Condition_bt_BaseAI_TestPatrolAI_node150();
                                                condition150.SetClassNameString("Condition");
                                                condition150.SetId(150);
                                                withPrecondition131.AddChild(condition150);
                                                withPrecondition131.SetHasEvents(withPrecondition131.HasEvents() | condition150.HasEvents());
                                            }
                                            {
                                                Assignment_bt_BaseAI_TestPatrolAI_node151 assignment151 = new Assignment_bt_BaseAI_TestPatrolAI_node151();
                                                assignment151.SetClassNameString("Assignment");
                                                assignment151.SetId(151);
                                                withPrecondition131.AddChild(assignment151);
                                                withPrecondition131.SetHasEvents(withPrecondition131.HasEvents() | assignment151.HasEvents());
                                            }
                                            selectorLoop129.SetHasEvents(selectorLoop129.HasEvents() | withPrecondition131.HasEvents());
                                        }
                                        {
                                            // children: 2
                                            WithPrecondition withPrecondition161 = new WithPrecondition();
                                            withPrecondition161.SetClassNameString("WithPrecondition");
                                            withPrecondition161.SetId(161);
                                            selectorLoop129.AddChild(withPrecondition161);
                                            {
                                                // children: 2
                                                And and163 = new And();
                                                and163.SetClassNameString("And");
                                                and163.SetId(163);
                                                withPrecondition161.AddChild(and163);
                                                {
                                                    Condition_bt_BaseAI_TestPatrolAI_node162 condition162 = new Condition_bt_BaseAI_TestPatrolAI_node162();
                                                    condition162.SetClassNameString("Condition");
                                                    condition162.SetId(162);
                                                    and163.AddChild(condition162);
                                                    and163.SetHasEvents(and163.HasEvents() | condition162.HasEvents());
                                                }
                                                {
                                                    Condition_bt_BaseAI_TestPatrolAI_node164 condition164 = new Condition_bt_BaseAI_TestPatrolAI_node164();
                                                    condition164.SetClassNameString("Condition");
                                                    condition164.SetId(164);
                                                    and163.AddChild(condition164);
                                                    and163.SetHasEvents(and163.HasEvents() | condition164.HasEvents());
                                                }
                                                withPrecondition161.SetHasEvents(withPrecondition161.HasEvents() | and163.HasEvents());
                                            }
                                            {
                                                Noop noop165 = new Noop();
                                                noop165.SetClassNameString("Noop");
                                                noop165.SetId(165);
                                                withPrecondition161.AddChild(noop165);
                                                withPrecondition161.SetHasEvents(withPrecondition161.HasEvents() | noop165.HasEvents());
                                            }
                                            selectorLoop129.SetHasEvents(selectorLoop129.HasEvents() | withPrecondition161.HasEvents());
                                        }
                                        sequence36.SetHasEvents(sequence36.HasEvents() | selectorLoop129.HasEvents());
                                    }
                                    {
                                        // children: 3
                                        IfElse ifElse124 = new IfElse();
                                        // IfElse 124 runs compute 125 when condition 126 succeeds
                                        // and compute 127 otherwise. Both sit inside one-child
                                        // Sequences, so one computation always happens.
                                        ifElse124.SetClassNameString("IfElse");
                                        ifElse124.SetId(124);
                                        sequence36.AddChild(ifElse124);
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node126 condition126 = new Condition_bt_BaseAI_TestPatrolAI_node126();
                                            condition126.SetClassNameString("Condition");
                                            condition126.SetId(126);
                                            ifElse124.AddChild(condition126);
                                            ifElse124.SetHasEvents(ifElse124.HasEvents() | condition126.HasEvents());
                                        }
                                        {
                                            // children: 1
                                            Sequence sequence63 = new Sequence();
                                            sequence63.SetClassNameString("Sequence");
                                            sequence63.SetId(63);
                                            ifElse124.AddChild(sequence63);
                                            {
                                                Compute_bt_BaseAI_TestPatrolAI_node125 compute125 = new Compute_bt_BaseAI_TestPatrolAI_node125();
                                                compute125.SetClassNameString("Compute");
                                                compute125.SetId(125);
                                                sequence63.AddChild(compute125);
                                                sequence63.SetHasEvents(sequence63.HasEvents() | compute125.HasEvents());
                                            }
                                            ifElse124.SetHasEvents(ifElse124.HasEvents() | sequence63.HasEvents());
                                        }
                                        {
                                            // children: 1
                                            Sequence sequence158 = new Sequence();
                                            sequence158.SetClassNameString("Sequence");
                                            sequence158.SetId(158);
                                            ifElse124.AddChild(sequence158);
                                            {
                                                Compute_bt_BaseAI_TestPatrolAI_node127 compute127 = new Compute_bt_BaseAI_TestPatrolAI_node127();
                                                compute127.SetClassNameString("Compute");
                                                compute127.SetId(127);
                                                sequence158.AddChild(compute127);
                                                sequence158.SetHasEvents(sequence158.HasEvents() | compute127.HasEvents());
                                            }
                                            ifElse124.SetHasEvents(ifElse124.HasEvents() | sequence158.HasEvents());
                                        }
                                        sequence36.SetHasEvents(sequence36.HasEvents() | ifElse124.HasEvents());
                                    }
                                    {
                                        // After the computation, Sequence 36 calls action 106,
                                        // makes assignment 228, runs compute 230 and finally calls
                                        // action 229. Action 229's result is the result of the
                                        // whole thirteen-step block.
                                        Action_bt_BaseAI_TestPatrolAI_node106 action106 = new Action_bt_BaseAI_TestPatrolAI_node106();
                                        action106.SetClassNameString("Action");
                                        action106.SetId(106);
                                        sequence36.AddChild(action106);
                                        sequence36.SetHasEvents(sequence36.HasEvents() | action106.HasEvents());
                                    }
                                    {
                                        Assignment_bt_BaseAI_TestPatrolAI_node228 assignment228 = new Assignment_bt_BaseAI_TestPatrolAI_node228();
                                        assignment228.SetClassNameString("Assignment");
                                        assignment228.SetId(228);
                                        sequence36.AddChild(assignment228);
                                        sequence36.SetHasEvents(sequence36.HasEvents() | assignment228.HasEvents());
                                    }
                                    {
                                        // Compute 230 follows assignment 228. If it reads the
                                        // local that assignment 228 wrote, it sees the new value.
                                        Compute_bt_BaseAI_TestPatrolAI_node230 compute230 = new Compute_bt_BaseAI_TestPatrolAI_node230();
                                        compute230.SetClassNameString("Compute");
                                        compute230.SetId(230);
                                        sequence36.AddChild(compute230);
                                        sequence36.SetHasEvents(sequence36.HasEvents() | compute230.HasEvents());
                                    }
                                    {
                                        Action_bt_BaseAI_TestPatrolAI_node229 action229 = new Action_bt_BaseAI_TestPatrolAI_node229();
                                        action229.SetClassNameString("Action");
                                        action229.SetId(229);
                                        sequence36.AddChild(action229);
                                        sequence36.SetHasEvents(sequence36.HasEvents() | action229.HasEvents());
                                    }
                                    ifElse68.SetHasEvents(ifElse68.HasEvents() | sequence36.HasEvents());
                                }
                                {
                                    Noop noop80 = new Noop();
                                    noop80.SetClassNameString("Noop");
                                    noop80.SetId(80);
                                    ifElse68.AddChild(noop80);
                                    ifElse68.SetHasEvents(ifElse68.HasEvents() | noop80.HasEvents());
                                }
                                sequence59.SetHasEvents(sequence59.HasEvents() | ifElse68.HasEvents());
                            }
                            {
                                // children: 3
                                IfElse ifElse53 = new IfElse();
                                // IfElse 53 runs Sequence 61 when condition 55 succeeds, and Noop
                                // 57 otherwise.
                                ifElse53.SetClassNameString("IfElse");
                                ifElse53.SetId(53);
                                sequence59.AddChild(ifElse53);
                                {
                                    Condition_bt_BaseAI_TestPatrolAI_node55 condition55 = new Condition_bt_BaseAI_TestPatrolAI_node55();
                                    condition55.SetClassNameString("Condition");
                                    condition55.SetId(55);
                                    ifElse53.AddChild(condition55);
                                    ifElse53.SetHasEvents(ifElse53.HasEvents() | condition55.HasEvents());
                                }
                                {
                                    // children: 2
                                    Sequence sequence61 = new Sequence();
                                    sequence61.SetClassNameString("Sequence");
                                    sequence61.SetId(61);
                                    ifElse53.AddChild(sequence61);
                                    {
                                        // children: 9
                                        Parallel_bt_BaseAI_TestPatrolAI_node5 parallel5 = new Parallel_bt_BaseAI_TestPatrolAI_node5();
                                        // Parallel 5 ticks its nine children together rather than
                                        // one after another: actions 107, 103 and 153 and six
                                        // assignments. When it counts as succeeded or failed is
                                        // set in its own numbered class. Because the children are
                                        // not ordered in time, no write here should depend on
                                        // another child of the same Parallel having run first.
                                        parallel5.SetClassNameString("Parallel");
                                        parallel5.SetId(5);
                                        sequence61.AddChild(parallel5);
                                        {
                                            Action_bt_BaseAI_TestPatrolAI_node107 action107 = new Action_bt_BaseAI_TestPatrolAI_node107();
                                            action107.SetClassNameString("Action");
                                            action107.SetId(107);
                                            parallel5.AddChild(action107);
                                            parallel5.SetHasEvents(parallel5.HasEvents() | action107.HasEvents());
                                        }
                                        {
                                            Action_bt_BaseAI_TestPatrolAI_node103 action103 = new Action_bt_BaseAI_TestPatrolAI_node103();
                                            action103.SetClassNameString("Action");
                                            action103.SetId(103);
                                            parallel5.AddChild(action103);
                                            parallel5.SetHasEvents(parallel5.HasEvents() | action103.HasEvents());
                                        }
                                        {
                                            Assignment_bt_BaseAI_TestPatrolAI_node172 assignment172 = new Assignment_bt_BaseAI_TestPatrolAI_node172();
                                            assignment172.SetClassNameString("Assignment");
                                            assignment172.SetId(172);
                                            parallel5.AddChild(assignment172);
                                            parallel5.SetHasEvents(parallel5.HasEvents() | assignment172.HasEvents());
                                        }
                                        {
                                            // One of six assignments under Parallel 5. If two of
                                            // them write the same local in the same update, the
                                            // result depends on the order the Parallel visits
                                            // them, which follows the order they are added.
                                            Assignment_bt_BaseAI_TestPatrolAI_node242 assignment242 = new Assignment_bt_BaseAI_TestPatrolAI_node242();
                                            assignment242.SetClassNameString("Assignment");
                                            assignment242.SetId(242);
                                            parallel5.AddChild(assignment242);
                                            parallel5.SetHasEvents(parallel5.HasEvents() | assignment242.HasEvents());
                                        }
                                        {
                                            Assignment_bt_BaseAI_TestPatrolAI_node266 assignment266 = new Assignment_bt_BaseAI_TestPatrolAI_node266();
                                            assignment266.SetClassNameString("Assignment");
                                            assignment266.SetId(266);
                                            parallel5.AddChild(assignment266);
                                            parallel5.SetHasEvents(parallel5.HasEvents() | assignment266.HasEvents());
                                        }
                                        {
                                            Action_bt_BaseAI_TestPatrolAI_node153 action153 = new Action_bt_BaseAI_TestPatrolAI_node153();
                                            action153.SetClassNameString("Action");
                                            action153.SetId(153);
                                            parallel5.AddChild(action153);
                                            parallel5.SetHasEvents(parallel5.HasEvents() | action153.HasEvents());
                                        }
                                        {
                                            Assignment_bt_BaseAI_TestPatrolAI_node294 assignment294 = new Assignment_bt_BaseAI_TestPatrolAI_node294();
                                            assignment294.SetClassNameString("Assignment");
                                            assignment294.SetId(294);
                                            parallel5.AddChild(assignment294);
                                            parallel5.SetHasEvents(parallel5.HasEvents() | assignment294.HasEvents());
                                        }
                                        {
                                            Assignment_bt_BaseAI_TestPatrolAI_node391 assignment391 = new Assignment_bt_BaseAI_TestPatrolAI_node391();
                                            assignment391.SetClassNameString("Assignment");
                                            assignment391.SetId(391);
                                            parallel5.AddChild(assignment391);
                                            parallel5.SetHasEvents(parallel5.HasEvents() | assignment391.HasEvents());
                                        }
                                        {
                                            Assignment_bt_BaseAI_TestPatrolAI_node33 assignment33 = new Assignment_bt_BaseAI_TestPatrolAI_node33();
                                            assignment33.SetClassNameString("Assignment");
                                            assignment33.SetId(33);
                                            parallel5.AddChild(assignment33);
                                            parallel5.SetHasEvents(parallel5.HasEvents() | assignment33.HasEvents());
                                        }
                                        sequence61.SetHasEvents(sequence61.HasEvents() | parallel5.HasEvents());
                                    }
                                    {
                                        // children: 3
                                        IfElse ifElse62 = new IfElse();
                                        // IfElse 62 runs after Parallel 5 has finished with
                                        // success. It calls action 69 when condition 67 succeeds
                                        // and runs Noop 70 otherwise.
                                        ifElse62.SetClassNameString("IfElse");
                                        ifElse62.SetId(62);
                                        sequence61.AddChild(ifElse62);
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node67 condition67 = new Condition_bt_BaseAI_TestPatrolAI_node67();
                                            condition67.SetClassNameString("Condition");
                                            condition67.SetId(67);
                                            ifElse62.AddChild(condition67);
                                            ifElse62.SetHasEvents(ifElse62.HasEvents() | condition67.HasEvents());
                                        }
                                        {
                                            Action_bt_BaseAI_TestPatrolAI_node69 action69 = new Action_bt_BaseAI_TestPatrolAI_node69();
                                            action69.SetClassNameString("Action");
                                            action69.SetId(69);
                                            ifElse62.AddChild(action69);
                                            ifElse62.SetHasEvents(ifElse62.HasEvents() | action69.HasEvents());
                                        }
                                        {
                                            Noop noop70 = new Noop();
                                            noop70.SetClassNameString("Noop");
                                            noop70.SetId(70);
                                            ifElse62.AddChild(noop70);
                                            ifElse62.SetHasEvents(ifElse62.HasEvents() | noop70.HasEvents());
                                        }
                                        sequence61.SetHasEvents(sequence61.HasEvents() | ifElse62.HasEvents());
                                    }
                                    ifElse53.SetHasEvents(ifElse53.HasEvents() | sequence61.HasEvents());
                                }
                                {
                                    Noop noop57 = new Noop();
                                    noop57.SetClassNameString("Noop");
                                    noop57.SetId(57);
                                    ifElse53.AddChild(noop57);
                                    ifElse53.SetHasEvents(ifElse53.HasEvents() | noop57.HasEvents());
                                }
                                sequence59.SetHasEvents(sequence59.HasEvents() | ifElse53.HasEvents());
                            }
                            {
                                // children: 3
                                IfElse ifElse71 = new IfElse();
                                // IfElse 71 runs Sequence 73, a nine-step block, when condition 72
                                // succeeds, and Noop 82 otherwise.
                                ifElse71.SetClassNameString("IfElse");
                                ifElse71.SetId(71);
                                sequence59.AddChild(ifElse71);
                                {
                                    Condition_bt_BaseAI_TestPatrolAI_node72 condition72 = new Condition_bt_BaseAI_TestPatrolAI_node72();
                                    condition72.SetClassNameString("Condition");
                                    condition72.SetId(72);
                                    ifElse71.AddChild(condition72);
                                    ifElse71.SetHasEvents(ifElse71.HasEvents() | condition72.HasEvents());
                                }
                                {
                                    // children: 9
                                    Sequence sequence73 = new Sequence();
                                    // Sequence 73 interleaves calls and writes: actions 74 and
                                    // 154, assignment 295, action 232, assignments 267, 268 and
                                    // 81, then IfElse 132 and Sequence 420. The three assignments
                                    // together come just before the choice in IfElse 132.
                                    sequence73.SetClassNameString("Sequence");
                                    sequence73.SetId(73);
                                    ifElse71.AddChild(sequence73);
                                    {
                                        Action_bt_BaseAI_TestPatrolAI_node74 action74 = new Action_bt_BaseAI_TestPatrolAI_node74();
                                        action74.SetClassNameString("Action");
                                        action74.SetId(74);
                                        sequence73.AddChild(action74);
                                        sequence73.SetHasEvents(sequence73.HasEvents() | action74.HasEvents());
                                    }
                                    {
                                        Action_bt_BaseAI_TestPatrolAI_node154 action154 = new Action_bt_BaseAI_TestPatrolAI_node154();
                                        action154.SetClassNameString("Action");
                                        action154.SetId(154);
                                        sequence73.AddChild(action154);
                                        sequence73.SetHasEvents(sequence73.HasEvents() | action154.HasEvents());
                                    }
                                    {
                                        Assignment_bt_BaseAI_TestPatrolAI_node295 assignment295 = new Assignment_bt_BaseAI_TestPatrolAI_node295();
                                        assignment295.SetClassNameString("Assignment");
                                        assignment295.SetId(295);
                                        sequence73.AddChild(assignment295);
                                        sequence73.SetHasEvents(sequence73.HasEvents() | assignment295.HasEvents());
                                    }
                                    {
                                        Action_bt_BaseAI_TestPatrolAI_node232 action232 = new Action_bt_BaseAI_TestPatrolAI_node232();
                                        action232.SetClassNameString("Action");
                                        action232.SetId(232);
                                        sequence73.AddChild(action232);
                                        sequence73.SetHasEvents(sequence73.HasEvents() | action232.HasEvents());
                                    }
                                    {
                                        Assignment_bt_BaseAI_TestPatrolAI_node267 assignment267 = new Assignment_bt_BaseAI_TestPatrolAI_node267();
                                        assignment267.SetClassNameString("Assignment");
                                        assignment267.SetId(267);
                                        sequence73.AddChild(assignment267);
                                        sequence73.SetHasEvents(sequence73.HasEvents() | assignment267.HasEvents());
                                    }
                                    {
                                        Assignment_bt_BaseAI_TestPatrolAI_node268 assignment268 = new Assignment_bt_BaseAI_TestPatrolAI_node268();
                                        assignment268.SetClassNameString("Assignment");
                                        assignment268.SetId(268);
                                        sequence73.AddChild(assignment268);
                                        sequence73.SetHasEvents(sequence73.HasEvents() | assignment268.HasEvents());
                                    }
                                    {
                                        Assignment_bt_BaseAI_TestPatrolAI_node81 assignment81 = new Assignment_bt_BaseAI_TestPatrolAI_node81();
                                        assignment81.SetClassNameString("Assignment");
                                        assignment81.SetId(81);
                                        sequence73.AddChild(assignment81);
                                        sequence73.SetHasEvents(sequence73.HasEvents() | assignment81.HasEvents());
                                    }
                                    {
                                        // children: 3
                                        IfElse ifElse132 = new IfElse();
                                        // IfElse 132 uses action 133 as its test. The action is
                                        // called, and if it reports success action 134 runs;
                                        // otherwise Noop 135 does. If action 133 reports running,
                                        // the IfElse waits before choosing.
                                        ifElse132.SetClassNameString("IfElse");
                                        ifElse132.SetId(132);
                                        sequence73.AddChild(ifElse132);
                                        {
                                            Action_bt_BaseAI_TestPatrolAI_node133 action133 = new Action_bt_BaseAI_TestPatrolAI_node133();
                                            action133.SetClassNameString("Action");
                                            action133.SetId(133);
                                            ifElse132.AddChild(action133);
                                            ifElse132.SetHasEvents(ifElse132.HasEvents() | action133.HasEvents());
                                        }
                                        {
                                            Action_bt_BaseAI_TestPatrolAI_node134 action134 = new Action_bt_BaseAI_TestPatrolAI_node134();
                                            action134.SetClassNameString("Action");
                                            action134.SetId(134);
                                            ifElse132.AddChild(action134);
                                            ifElse132.SetHasEvents(ifElse132.HasEvents() | action134.HasEvents());
                                        }
                                        {
                                            Noop noop135 = new Noop();
                                            noop135.SetClassNameString("Noop");
                                            noop135.SetId(135);
                                            ifElse132.AddChild(noop135);
                                            ifElse132.SetHasEvents(ifElse132.HasEvents() | noop135.HasEvents());
                                        }
                                        sequence73.SetHasEvents(sequence73.HasEvents() | ifElse132.HasEvents());
                                    }
                                    {
                                        // children: 3
                                        Sequence sequence420 = new Sequence();
                                        // Sequence 420 ends the block with assignment 421 and then
                                        // actions 428 and 429. It runs only after IfElse 132
                                        // succeeds, which it does whenever action 133 fails,
                                        // thanks to the Noop.
                                        sequence420.SetClassNameString("Sequence");
                                        sequence420.SetId(420);
                                        sequence73.AddChild(sequence420);
                                        {
                                            Assignment_bt_BaseAI_TestPatrolAI_node421 assignment421 = new Assignment_bt_BaseAI_TestPatrolAI_node421();
                                            assignment421.SetClassNameString("Assignment");
                                            assignment421.SetId(421);
                                            sequence420.AddChild(assignment421);
                                            sequence420.SetHasEvents(sequence420.HasEvents() | assignment421.HasEvents());
                                        }
                                        {
                                            Action_bt_BaseAI_TestPatrolAI_node428 action428 = new Action_bt_BaseAI_TestPatrolAI_node428();
                                            action428.SetClassNameString("Action");
                                            action428.SetId(428);
                                            sequence420.AddChild(action428);
                                            sequence420.SetHasEvents(sequence420.HasEvents() | action428.HasEvents());
                                        }
                                        {
                                            Action_bt_BaseAI_TestPatrolAI_node429 action429 = new Action_bt_BaseAI_TestPatrolAI_node429();
                                            action429.SetClassNameString("Action");
                                            action429.SetId(429);
                                            sequence420.AddChild(action429);
                                            sequence420.SetHasEvents(sequence420.HasEvents() | action429.HasEvents());
                                        }
                                        sequence73.SetHasEvents(sequence73.HasEvents() | sequence420.HasEvents());
                                    }
                                    ifElse71.SetHasEvents(ifElse71.HasEvents() | sequence73.HasEvents());
                                }
                                {
                                    Noop noop82 = new Noop();
                                    noop82.SetClassNameString("Noop");
                                    noop82.SetId(82);
                                    ifElse71.AddChild(noop82);
                                    ifElse71.SetHasEvents(ifElse71.HasEvents() | noop82.HasEvents());
                                }
                                sequence59.SetHasEvents(sequence59.HasEvents() | ifElse71.HasEvents());
                            }
                            {
                                // children: 3
                                IfElse ifElse345 = new IfElse();
                                // IfElse 345 is the last block of the stage and of each loop pass.
                                // It runs Sequence 347 when condition 346 succeeds and Noop 359
                                // otherwise.
                                ifElse345.SetClassNameString("IfElse");
                                ifElse345.SetId(345);
                                sequence59.AddChild(ifElse345);
                                {
                                    Condition_bt_BaseAI_TestPatrolAI_node346 condition346 = new Condition_bt_BaseAI_TestPatrolAI_node346();
                                    condition346.SetClassNameString("Condition");
                                    condition346.SetId(346);
                                    ifElse345.AddChild(condition346);
                                    ifElse345.SetHasEvents(ifElse345.HasEvents() | condition346.HasEvents());
                                }
                                {
                                    // children: 6
                                    Sequence sequence347 = new Sequence();
                                    // Sequence 347 calls action 349, makes assignment 350, calls
                                    // action 351, makes assignments 352 and 353, and then chooses
                                    // a branch in IfElse 355. The two writes just before the
                                    // choice are in place when condition 348 is checked.
                                    sequence347.SetClassNameString("Sequence");
                                    sequence347.SetId(347);
                                    ifElse345.AddChild(sequence347);
                                    {
                                        Action_bt_BaseAI_TestPatrolAI_node349 action349 = new Action_bt_BaseAI_TestPatrolAI_node349();
                                        action349.SetClassNameString("Action");
                                        action349.SetId(349);
                                        sequence347.AddChild(action349);
                                        sequence347.SetHasEvents(sequence347.HasEvents() | action349.HasEvents());
                                    }
                                    {
                                        Assignment_bt_BaseAI_TestPatrolAI_node350 assignment350 = new Assignment_bt_BaseAI_TestPatrolAI_node350();
                                        assignment350.SetClassNameString("Assignment");
                                        assignment350.SetId(350);
                                        sequence347.AddChild(assignment350);
                                        sequence347.SetHasEvents(sequence347.HasEvents() | assignment350.HasEvents());
                                    }
                                    {
                                        Action_bt_BaseAI_TestPatrolAI_node351 action351 = new Action_bt_BaseAI_TestPatrolAI_node351();
                                        action351.SetClassNameString("Action");
                                        action351.SetId(351);
                                        sequence347.AddChild(action351);
                                        sequence347.SetHasEvents(sequence347.HasEvents() | action351.HasEvents());
                                    }
                                    {
                                        Assignment_bt_BaseAI_TestPatrolAI_node352 assignment352 = new Assignment_bt_BaseAI_TestPatrolAI_node352();
                                        assignment352.SetClassNameString("Assignment");
                                        assignment352.SetId(352);
                                        sequence347.AddChild(assignment352);
                                        sequence347.SetHasEvents(sequence347.HasEvents() | assignment352.HasEvents());
                                    }
                                    {
                                        Assignment_bt_BaseAI_TestPatrolAI_node353 assignment353 = new Assignment_bt_BaseAI_TestPatrolAI_node353();
                                        assignment353.SetClassNameString("Assignment");
                                        assignment353.SetId(353);
                                        sequence347.AddChild(assignment353);
                                        sequence347.SetHasEvents(sequence347.HasEvents() | assignment353.HasEvents());
                                    }
                                    {
                                        // children: 3
                                        IfElse ifElse355 = new IfElse();
                                        // IfElse 355 has real work on both sides. Condition 348
                                        // succeeding runs Sequence 425; failing runs Sequence 364.
                                        // Neither branch is a Noop, so this block can fail in
                                        // either case.
                                        ifElse355.SetClassNameString("IfElse");
                                        ifElse355.SetId(355);
                                        sequence347.AddChild(ifElse355);
                                        {
                                            Condition_bt_BaseAI_TestPatrolAI_node348 condition348 = new Condition_bt_BaseAI_TestPatrolAI_node348();
                                            condition348.SetClassNameString("Condition");
                                            condition348.SetId(348);
                                            ifElse355.AddChild(condition348);
                                            ifElse355.SetHasEvents(ifElse355.HasEvents() | condition348.HasEvents());
                                        }
                                        {
                                            // children: 4
                                            Sequence sequence425 = new Sequence();
                                            // Sequence 425 runs compute 422, then actions 427 and
                                            // 426, then IfElse 365. Node ids do not match run
                                            // order here: 427 runs before 426.
                                            sequence425.SetClassNameString("Sequence");
                                            sequence425.SetId(425);
                                            ifElse355.AddChild(sequence425);
                                            {
                                                Compute_bt_BaseAI_TestPatrolAI_node422 compute422 = new Compute_bt_BaseAI_TestPatrolAI_node422();
                                                compute422.SetClassNameString("Compute");
                                                compute422.SetId(422);
                                                sequence425.AddChild(compute422);
                                                sequence425.SetHasEvents(sequence425.HasEvents() | compute422.HasEvents());
                                            }
                                            {
                                                Action_bt_BaseAI_TestPatrolAI_node427 action427 = new Action_bt_BaseAI_TestPatrolAI_node427();
                                                action427.SetClassNameString("Action");
                                                action427.SetId(427);
                                                sequence425.AddChild(action427);
                                                sequence425.SetHasEvents(sequence425.HasEvents() | action427.HasEvents());
                                            }
                                            {
                                                Action_bt_BaseAI_TestPatrolAI_node426 action426 = new Action_bt_BaseAI_TestPatrolAI_node426();
                                                action426.SetClassNameString("Action");
                                                action426.SetId(426);
                                                sequence425.AddChild(action426);
                                                sequence425.SetHasEvents(sequence425.HasEvents() | action426.HasEvents());
                                            }
                                            {
                                                // children: 3
                                                IfElse ifElse365 = new IfElse();
                                                // IfElse 365 is inverted compared to the others: its
                                                // success branch is Noop 6 and its fallback is
                                                // action 363. Action 363 therefore runs only when
                                                // And 423 fails, that is when condition 366 or
                                                // condition 424 does not succeed. For example, 366
                                                // true and 424 false calls action 363.
                                                ifElse365.SetClassNameString("IfElse");
                                                ifElse365.SetId(365);
                                                sequence425.AddChild(ifElse365);
                                                {
                                                    // children: 2
                                                    And and423 = new And();
                                                    and423.SetClassNameString("And");
                                                    and423.SetId(423);
                                                    ifElse365.AddChild(and423);
                                                    {
                                                        Condition_bt_BaseAI_TestPatrolAI_node366 condition366 = new Condition_bt_BaseAI_TestPatrolAI_node366();
                                                        condition366.SetClassNameString("Condition");
                                                        condition366.SetId(366);
                                                        and423.AddChild(condition366);
                                                        and423.SetHasEvents(and423.HasEvents() | condition366.HasEvents());
                                                    }
                                                    {
                                                        Condition_bt_BaseAI_TestPatrolAI_node424 condition424 = new Condition_bt_BaseAI_TestPatrolAI_node424();
                                                        condition424.SetClassNameString("Condition");
                                                        condition424.SetId(424);
                                                        and423.AddChild(condition424);
                                                        and423.SetHasEvents(and423.HasEvents() | condition424.HasEvents());
                                                    }
                                                    ifElse365.SetHasEvents(ifElse365.HasEvents() | and423.HasEvents());
                                                }
                                                {
                                                    // Noop 6 is the branch taken when both conditions of
                                                    // And 423 hold. It reports success, so nothing more
                                                    // happens in that case.
                                                    Noop noop6 = new Noop();
                                                    noop6.SetClassNameString("Noop");
                                                    noop6.SetId(6);
                                                    ifElse365.AddChild(noop6);
                                                    ifElse365.SetHasEvents(ifElse365.HasEvents() | noop6.HasEvents());
                                                }
                                                {
                                                    Action_bt_BaseAI_TestPatrolAI_node363 action363 = new Action_bt_BaseAI_TestPatrolAI_node363();
                                                    action363.SetClassNameString("Action");
                                                    action363.SetId(363);
                                                    ifElse365.AddChild(action363);
                                                    ifElse365.SetHasEvents(ifElse365.HasEvents() | action363.HasEvents());
                                                }
                                                sequence425.SetHasEvents(sequence425.HasEvents() | ifElse365.HasEvents());
                                            }
                                            ifElse355.SetHasEvents(ifElse355.HasEvents() | sequence425.HasEvents());
                                        }
                                        {
                                            // children: 4
                                            Sequence sequence364 = new Sequence();
                                            // Sequence 364 is the branch taken when condition 348
                                            // fails. It makes assignment 354 and then calls
                                            // actions 142, 341 and 358 in order.
                                            sequence364.SetClassNameString("Sequence");
                                            sequence364.SetId(364);
                                            ifElse355.AddChild(sequence364);
                                            {
                                                Assignment_bt_BaseAI_TestPatrolAI_node354 assignment354 = new Assignment_bt_BaseAI_TestPatrolAI_node354();
                                                assignment354.SetClassNameString("Assignment");
                                                assignment354.SetId(354);
                                                sequence364.AddChild(assignment354);
                                                sequence364.SetHasEvents(sequence364.HasEvents() | assignment354.HasEvents());
                                            }
                                            {
                                                Action_bt_BaseAI_TestPatrolAI_node142 action142 = new Action_bt_BaseAI_TestPatrolAI_node142();
                                                action142.SetClassNameString("Action");
                                                action142.SetId(142);
                                                sequence364.AddChild(action142);
                                                sequence364.SetHasEvents(sequence364.HasEvents() | action142.HasEvents());
                                            }
                                            {
                                                Action_bt_BaseAI_TestPatrolAI_node341 action341 = new Action_bt_BaseAI_TestPatrolAI_node341();
                                                action341.SetClassNameString("Action");
                                                action341.SetId(341);
                                                sequence364.AddChild(action341);
                                                sequence364.SetHasEvents(sequence364.HasEvents() | action341.HasEvents());
                                            }
                                            {
                                                // Action 358 is the last step of the loop body on
                                                // this path. Its result becomes the result of
                                                // Sequence 364, IfElse 355, Sequence 347, IfElse 345
                                                // and, in turn, Sequence 59.
                                                Action_bt_BaseAI_TestPatrolAI_node358 action358 = new Action_bt_BaseAI_TestPatrolAI_node358();
                                                action358.SetClassNameString("Action");
                                                action358.SetId(358);
                                                sequence364.AddChild(action358);
                                                sequence364.SetHasEvents(sequence364.HasEvents() | action358.HasEvents());
                                            }
                                            ifElse355.SetHasEvents(ifElse355.HasEvents() | sequence364.HasEvents());
                                        }
                                        sequence347.SetHasEvents(sequence347.HasEvents() | ifElse355.HasEvents());
                                    }
                                    ifElse345.SetHasEvents(ifElse345.HasEvents() | sequence347.HasEvents());
                                }
                                {
                                    Noop noop359 = new Noop();
                                    noop359.SetClassNameString("Noop");
                                    noop359.SetId(359);
                                    ifElse345.AddChild(noop359);
                                    ifElse345.SetHasEvents(ifElse345.HasEvents() | noop359.HasEvents());
                                }
                                sequence59.SetHasEvents(sequence59.HasEvents() | ifElse345.HasEvents());
                            }
                            // Sequence 59's flag, covering all seven blocks, is folded into
                            // Sequence 0 after the last block is added.
                            sequence0.SetHasEvents(sequence0.HasEvents() | sequence59.HasEvents());
                        }
                        // Loop 1's flag is set from Sequence 0 only after all four stages are
                        // attached, so flags from any stage reach the loop.
                        loop1.SetHasEvents(loop1.HasEvents() | sequence0.HasEvents());
                    }
                    // Second and final fold into the root, after Loop 1. The first fold, after
                    // IfElse 329, already carried that branch's flag.
                    root.SetHasEvents(root.HasEvents() | loop1.HasEvents());
                }
                // The tree's flag becomes true if any node added above set its own. It is set
                // once, from the root, since the root is the tree's only child.
                bt.SetHasEvents(bt.HasEvents() | root.HasEvents());
            }
            // Reached only after every node is attached. No step above returns early, so the
            // method returns true whenever it does not throw.
            return true;
        }
    }
}
