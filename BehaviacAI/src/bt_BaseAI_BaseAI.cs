/*
 * Builds one fixed behaviac behavior tree in code. The method names the given BehaviorTree,
 * creates every node, gives each an id, and links it under its parent with AddChild, or with
 * Attach for the single event. At run time, control flows from a root Sequence into a loop
 * decorator. The loop body uses a top-level IfElse to choose either a flat run of waits and
 * actions or a deep decision chain built from IfElse, And/Or conditions, random and weighted
 * selectors, assignments and waits. As the nodes are linked, each parent's HasEvents flag is ORed
 * with a child's flag once that child's subtree is complete, so the flag climbs up to the tree.
 */
namespace behaviac
{
	/// <summary>
	/// Has no fields; its one method works only on the tree passed to it.
	/// </summary>
	public static class bt_BaseAI_BaseAI
	{
		/// <summary>
		/// Fills in bt in place and returns true on every path, so the return value does not report
		/// whether the tree is usable.
		/// </summary>
		public static bool build_behavior_tree(BehaviorTree bt)
		{
			bt.SetClassNameString("BehaviorTree");
			// The tree gets id -1 and each node below gets its own non-negative id, equal to the
			// number in its variable name. Ids do not follow build order, so don't infer a node's
			// position from its id.
			bt.SetId(-1);
			bt.SetName("BaseAI/BaseAI");
			// Marks the tree as not a state machine, so the nodes below are run as a behavior
			// tree.
			bt.IsFSM = (false);

			//[node]
			Sequence _node12 = new Sequence();
			// Root Sequence with two children: Noop _node1, which succeeds at once, then the loop
			// decorator _node0. Because a Sequence runs children in order and the Noop cannot
			// fail, the loop is reached on every run of the tree.
			_node12.SetClassNameString("Sequence");
			_node12.SetId(12);
			// This is the tree's only direct child; every other node hangs below _node12.
			bt.AddChild(_node12);

			//[node]
			Noop _node1 = new Noop();
			_node1.SetClassNameString("Noop");
			_node1.SetId(1);
			_node12.AddChild(_node1);
			// Each SetHasEvents call ORs a child's flag into its parent's flag. A Noop has no
			// children, so its flag is already final here and can be merged right after AddChild.
			_node12.SetHasEvents(_node12.HasEvents() | _node1.HasEvents());

			//[node]
			DecoratorLoop_bt_BaseAI_BaseAI_node0 _node0 = new DecoratorLoop_bt_BaseAI_BaseAI_node0();
			// Built from a dedicated subclass rather than a plain DecoratorLoop.
			// SetClassNameString still records it under the base name, and the same holds for
			// every other specialised node in this method.
			_node0.SetClassNameString("DecoratorLoop");
			_node0.SetId(0);

			//[node]
			Event_bt_BaseAI_BaseAI_attach154 _node154 = new Event_bt_BaseAI_BaseAI_attach154();
			_node154.SetClassNameString("Event");
			// The event node is created before its owner _node0 is added to _node12, so the
			// attachment is in place by the time the loop joins the tree.
			_node154.SetId(154);

			//[attachment]
			_node0.Attach(_node154, false, false, false);
			// Attach, not AddChild, links the event, so it takes no child slot and _node9 stays
			// the loop's only child. _node154 was just constructed, so the null test is true and
			// _node0's flag becomes true here. The closing merges then carry that true up to
			// _node12 and bt.
			_node0.SetHasEvents(_node0.HasEvents() || _node154 != null);
			_node12.AddChild(_node0);

			//[node]
			Sequence _node9 = new Sequence();
			// Loop body: a Sequence whose only child is IfElse _node5, so each pass of the loop is
			// one evaluation of that choice.
			_node9.SetClassNameString("Sequence");
			_node9.SetId(9);
			_node0.AddChild(_node9);

			//[node]
			IfElse _node5 = new IfElse();
			_node5.SetClassNameString("IfElse");
			// A behaviac IfElse reads its three children in order: condition, branch run when the
			// condition succeeds, branch run otherwise. _node5 gets _node34, _node35, _node158.
			// Every IfElse in this method gets exactly three children in this order, so inserting
			// or removing one shifts which child acts as the condition.
			_node5.SetId(5);
			_node9.AddChild(_node5);

			//[node]
			Condition_bt_BaseAI_BaseAI_node34 _node34 = new Condition_bt_BaseAI_BaseAI_node34();
			_node34.SetClassNameString("Condition");
			_node34.SetId(34);
			_node5.AddChild(_node34);
			// A Condition is a leaf, so its flag can be merged at once. The branch children of an
			// IfElse are merged only after their own subtrees are built.
			_node5.SetHasEvents(_node5.HasEvents() | _node34.HasEvents());

			//[node]
			Sequence _node35 = new Sequence();
			// True branch of _node5: a Wait, then five Actions in order. If any Action fails, the
			// Sequence stops there and the Actions after it are skipped on that pass.
			_node35.SetClassNameString("Sequence");
			_node35.SetId(35);
			_node5.AddChild(_node35);

			//[node]
			Wait_bt_BaseAI_BaseAI_node152 _node152 = new Wait_bt_BaseAI_BaseAI_node152();
			// A Wait keeps reporting running until its time has passed, so _node157 and the
			// Actions after it start only on a later tick.
			_node152.SetClassNameString("Wait");
			_node152.SetId(152);
			_node35.AddChild(_node152);
			_node35.SetHasEvents(_node35.HasEvents() | _node152.HasEvents());

			//[node]
			Action_bt_BaseAI_BaseAI_node157 _node157 = new Action_bt_BaseAI_BaseAI_node157();
			_node157.SetClassNameString("Action");
			_node157.SetId(157);
			_node35.AddChild(_node157);
			_node35.SetHasEvents(_node35.HasEvents() | _node157.HasEvents());

			//[node]
			Action_bt_BaseAI_BaseAI_node18 _node18 = new Action_bt_BaseAI_BaseAI_node18();
			_node18.SetClassNameString("Action");
			_node18.SetId(18);
			_node35.AddChild(_node18);
			_node35.SetHasEvents(_node35.HasEvents() | _node18.HasEvents());

			//[node]
			Action_bt_BaseAI_BaseAI_node153 _node153 = new Action_bt_BaseAI_BaseAI_node153();
			_node153.SetClassNameString("Action");
			_node153.SetId(153);
			_node35.AddChild(_node153);
			_node35.SetHasEvents(_node35.HasEvents() | _node153.HasEvents());

			//[node]
			Action_bt_BaseAI_BaseAI_node155 _node155 = new Action_bt_BaseAI_BaseAI_node155();
			_node155.SetClassNameString("Action");
			_node155.SetId(155);
			_node35.AddChild(_node155);
			_node35.SetHasEvents(_node35.HasEvents() | _node155.HasEvents());

			//[node]
			Action_bt_BaseAI_BaseAI_node156 _node156 = new Action_bt_BaseAI_BaseAI_node156();
			_node156.SetClassNameString("Action");
			_node156.SetId(156);
			_node35.AddChild(_node156);
			_node35.SetHasEvents(_node35.HasEvents() | _node156.HasEvents());
			// _node35's flag is final only after its fifth Action, _node156, has been merged. That
			// is why this merge into _node5 comes after all five leaves and not where _node35 was
			// added.
			_node5.SetHasEvents(_node5.HasEvents() | _node35.HasEvents());

			//[node]
			Sequence _node158 = new Sequence();
			// False branch of _node5. Every node built from here to the closing merges hangs under
			// this Sequence, whose only child is IfElse _node20.
			_node158.SetClassNameString("Sequence");
			_node158.SetId(158);
			_node5.AddChild(_node158);

			//[node]
			IfElse _node20 = new IfElse();
			_node20.SetClassNameString("IfElse");
			_node20.SetId(20);
			// _node20's condition is the And _node22. If both _node21 and _node23 succeed, _node69
			// runs; otherwise _node8 runs.
			_node158.AddChild(_node20);

			//[node]
			And _node22 = new And();
			_node22.SetClassNameString("And");
			_node22.SetId(22);
			// An And succeeds only when all of its children succeed. Here that means the two
			// Conditions added next, in this order.
			_node20.AddChild(_node22);

			//[node]
			Condition_bt_BaseAI_BaseAI_node21 _node21 = new Condition_bt_BaseAI_BaseAI_node21();
			_node21.SetClassNameString("Condition");
			_node21.SetId(21);
			_node22.AddChild(_node21);
			_node22.SetHasEvents(_node22.HasEvents() | _node21.HasEvents());

			//[node]
			Condition_bt_BaseAI_BaseAI_node23 _node23 = new Condition_bt_BaseAI_BaseAI_node23();
			_node23.SetClassNameString("Condition");
			_node23.SetId(23);
			_node22.AddChild(_node23);
			_node22.SetHasEvents(_node22.HasEvents() | _node23.HasEvents());
			// _node22 is merged into _node20 only after both of its Conditions have been merged
			// into it.
			_node20.SetHasEvents(_node20.HasEvents() | _node22.HasEvents());

			//[node]
			Sequence _node69 = new Sequence();
			// _node69 runs Action _node70 first, then two independent IfElse blocks, _node36 and
			// _node71, in that order. A failing child stops the rest.
			_node69.SetClassNameString("Sequence");
			_node69.SetId(69);
			_node20.AddChild(_node69);

			//[node]
			Action_bt_BaseAI_BaseAI_node70 _node70 = new Action_bt_BaseAI_BaseAI_node70();
			_node70.SetClassNameString("Action");
			_node70.SetId(70);
			// _node70 runs before either IfElse, on every pass that takes the _node69 branch.
			_node69.AddChild(_node70);
			_node69.SetHasEvents(_node69.HasEvents() | _node70.HasEvents());

			//[node]
			IfElse _node36 = new IfElse();
			_node36.SetClassNameString("IfElse");
			_node36.SetId(36);
			// _node36's condition is the And of _node37 and _node39. If both succeed, IfElse
			// _node63 runs; otherwise Sequence _node81 runs.
			_node69.AddChild(_node36);

			//[node]
			And _node38 = new And();
			_node38.SetClassNameString("And");
			_node38.SetId(38);
			_node36.AddChild(_node38);

			//[node]
			Condition_bt_BaseAI_BaseAI_node37 _node37 = new Condition_bt_BaseAI_BaseAI_node37();
			_node37.SetClassNameString("Condition");
			_node37.SetId(37);
			_node38.AddChild(_node37);
			_node38.SetHasEvents(_node38.HasEvents() | _node37.HasEvents());

			//[node]
			Condition_bt_BaseAI_BaseAI_node39 _node39 = new Condition_bt_BaseAI_BaseAI_node39();
			_node39.SetClassNameString("Condition");
			_node39.SetId(39);
			_node38.AddChild(_node39);
			_node38.SetHasEvents(_node38.HasEvents() | _node39.HasEvents());
			_node36.SetHasEvents(_node36.HasEvents() | _node38.HasEvents());

			//[node]
			IfElse _node63 = new IfElse();
			_node63.SetClassNameString("IfElse");
			_node63.SetId(63);
			// _node63 runs Sequence _node24 when Condition _node64 succeeds; otherwise it runs
			// Noop _node65.
			_node36.AddChild(_node63);

			//[node]
			Condition_bt_BaseAI_BaseAI_node64 _node64 = new Condition_bt_BaseAI_BaseAI_node64();
			_node64.SetClassNameString("Condition");
			_node64.SetId(64);
			_node63.AddChild(_node64);
			_node63.SetHasEvents(_node63.HasEvents() | _node64.HasEvents());

			//[node]
			Sequence _node24 = new Sequence();
			_node24.SetClassNameString("Sequence");
			_node24.SetId(24);
			// _node24 has a single child, the stochastic selector _node32, so _node24's result is
			// that selector's result.
			_node63.AddChild(_node24);

			//[node]
			SelectorStochastic_bt_BaseAI_BaseAI_node32 _node32 = new SelectorStochastic_bt_BaseAI_BaseAI_node32();
			// SelectorStochastic tries its children, Actions _node25 and _node33, in a random
			// order rather than the order added, and stops at the first that succeeds.
			_node32.SetClassNameString("SelectorStochastic");
			_node32.SetId(32);
			_node24.AddChild(_node32);

			//[node]
			Action_bt_BaseAI_BaseAI_node25 _node25 = new Action_bt_BaseAI_BaseAI_node25();
			_node25.SetClassNameString("Action");
			_node25.SetId(25);
			_node32.AddChild(_node25);
			_node32.SetHasEvents(_node32.HasEvents() | _node25.HasEvents());

			//[node]
			Action_bt_BaseAI_BaseAI_node33 _node33 = new Action_bt_BaseAI_BaseAI_node33();
			_node33.SetClassNameString("Action");
			_node33.SetId(33);
			_node32.AddChild(_node33);
			_node32.SetHasEvents(_node32.HasEvents() | _node33.HasEvents());
			_node24.SetHasEvents(_node24.HasEvents() | _node32.HasEvents());
			// The merges run bottom-up: _node32 into _node24, then _node24 into _node63, each
			// after the inner node's flag is final.
			_node63.SetHasEvents(_node63.HasEvents() | _node24.HasEvents());

			//[node]
			Noop _node65 = new Noop();
			_node65.SetClassNameString("Noop");
			_node65.SetId(65);
			// On the false side, the Noop lets _node63 succeed without acting, so _node36 and the
			// Sequence above it continue.
			_node63.AddChild(_node65);
			_node63.SetHasEvents(_node63.HasEvents() | _node65.HasEvents());
			_node36.SetHasEvents(_node36.HasEvents() | _node63.HasEvents());

			//[node]
			Sequence _node81 = new Sequence();
			// _node81 wraps only IfElse _node60, so it passes on that node's result unchanged.
			_node81.SetClassNameString("Sequence");
			_node81.SetId(81);
			_node36.AddChild(_node81);

			//[node]
			IfElse _node60 = new IfElse();
			_node60.SetClassNameString("IfElse");
			_node60.SetId(60);
			_node81.AddChild(_node60);

			//[node]
			Condition_bt_BaseAI_BaseAI_node61 _node61 = new Condition_bt_BaseAI_BaseAI_node61();
			_node61.SetClassNameString("Condition");
			_node61.SetId(61);
			// When _node61 succeeds, Sequence _node40 runs; otherwise Noop _node62 runs and
			// nothing is done.
			_node60.AddChild(_node61);
			_node60.SetHasEvents(_node60.HasEvents() | _node61.HasEvents());

			//[node]
			Sequence _node40 = new Sequence();
			_node40.SetClassNameString("Sequence");
			_node40.SetId(40);
			// _node40 lets the weighted selector _node42 run one branch, then waits in _node59.
			// The Wait is reached only if the chosen branch succeeds.
			_node60.AddChild(_node40);

			//[node]
			SelectorProbability_bt_BaseAI_BaseAI_node42 _node42 = new SelectorProbability_bt_BaseAI_BaseAI_node42();
			// SelectorProbability runs one child picked at random in proportion to the weights of
			// its DecoratorWeight children, _node43 and _node46. For example, weights of 3 and 1
			// would pick _node55 about three times in four. Each weight decorator wraps exactly
			// one Sequence.
			_node42.SetClassNameString("SelectorProbability");
			_node42.SetId(42);
			_node40.AddChild(_node42);

			//[node]
			DecoratorWeight_bt_BaseAI_BaseAI_node43 _node43 = new DecoratorWeight_bt_BaseAI_BaseAI_node43();
			_node43.SetClassNameString("DecoratorWeight");
			_node43.SetId(43);
			_node42.AddChild(_node43);

			//[node]
			Sequence _node55 = new Sequence();
			_node55.SetClassNameString("Sequence");
			_node55.SetId(55);
			// Weighted branch _node55 runs Actions and Waits alternately: _node47, _node41, Wait
			// _node49, _node45, Wait _node44. It can stay running across several ticks.
			_node43.AddChild(_node55);

			//[node]
			Action_bt_BaseAI_BaseAI_node47 _node47 = new Action_bt_BaseAI_BaseAI_node47();
			_node47.SetClassNameString("Action");
			_node47.SetId(47);
			// _node47 and _node41 run back to back, with no Wait between them.
			_node55.AddChild(_node47);
			_node55.SetHasEvents(_node55.HasEvents() | _node47.HasEvents());

			//[node]
			Action_bt_BaseAI_BaseAI_node41 _node41 = new Action_bt_BaseAI_BaseAI_node41();
			_node41.SetClassNameString("Action");
			_node41.SetId(41);
			_node55.AddChild(_node41);
			_node55.SetHasEvents(_node55.HasEvents() | _node41.HasEvents());

			//[node]
			Wait_bt_BaseAI_BaseAI_node49 _node49 = new Wait_bt_BaseAI_BaseAI_node49();
			_node49.SetClassNameString("Wait");
			_node49.SetId(49);
			_node55.AddChild(_node49);
			_node55.SetHasEvents(_node55.HasEvents() | _node49.HasEvents());

			//[node]
			Action_bt_BaseAI_BaseAI_node45 _node45 = new Action_bt_BaseAI_BaseAI_node45();
			_node45.SetClassNameString("Action");
			_node45.SetId(45);
			_node55.AddChild(_node45);
			_node55.SetHasEvents(_node55.HasEvents() | _node45.HasEvents());

			//[node]
			Wait_bt_BaseAI_BaseAI_node44 _node44 = new Wait_bt_BaseAI_BaseAI_node44();
			_node44.SetClassNameString("Wait");
			_node44.SetId(44);
			_node55.AddChild(_node44);
			_node55.SetHasEvents(_node55.HasEvents() | _node44.HasEvents());
			_node43.SetHasEvents(_node43.HasEvents() | _node55.HasEvents());
			// Merges go from the innermost node outward: _node55 into _node43, then _node43 into
			// _node42.
			_node42.SetHasEvents(_node42.HasEvents() | _node43.HasEvents());

			//[node]
			DecoratorWeight_bt_BaseAI_BaseAI_node46 _node46 = new DecoratorWeight_bt_BaseAI_BaseAI_node46();
			_node46.SetClassNameString("DecoratorWeight");
			_node46.SetId(46);
			_node42.AddChild(_node46);

			//[node]
			Sequence _node57 = new Sequence();
			_node57.SetClassNameString("Sequence");
			_node57.SetId(57);
			// Second weighted branch: Action _node53, then a Noop. The Noop always succeeds, so
			// _node57 succeeds exactly when _node53 does.
			_node46.AddChild(_node57);

			//[node]
			Action_bt_BaseAI_BaseAI_node53 _node53 = new Action_bt_BaseAI_BaseAI_node53();
			_node53.SetClassNameString("Action");
			_node53.SetId(53);
			_node57.AddChild(_node53);
			_node57.SetHasEvents(_node57.HasEvents() | _node53.HasEvents());

			//[node]
			Noop _node48 = new Noop();
			_node48.SetClassNameString("Noop");
			_node48.SetId(48);
			_node57.AddChild(_node48);
			_node57.SetHasEvents(_node57.HasEvents() | _node48.HasEvents());
			_node46.SetHasEvents(_node46.HasEvents() | _node57.HasEvents());
			_node42.SetHasEvents(_node42.HasEvents() | _node46.HasEvents());
			// _node42 is merged into _node40 only after both weighted branches have been merged
			// into _node42.
			_node40.SetHasEvents(_node40.HasEvents() | _node42.HasEvents());

			//[node]
			Wait_bt_BaseAI_BaseAI_node59 _node59 = new Wait_bt_BaseAI_BaseAI_node59();
			_node59.SetClassNameString("Wait");
			_node59.SetId(59);
			// The Wait is added after the selector, so _node40 pauses after the weighted branch
			// completes, whichever branch was picked.
			_node40.AddChild(_node59);
			_node40.SetHasEvents(_node40.HasEvents() | _node59.HasEvents());
			_node60.SetHasEvents(_node60.HasEvents() | _node40.HasEvents());

			//[node]
			Noop _node62 = new Noop();
			_node62.SetClassNameString("Noop");
			_node62.SetId(62);
			_node60.AddChild(_node62);
			_node60.SetHasEvents(_node60.HasEvents() | _node62.HasEvents());
			_node81.SetHasEvents(_node81.HasEvents() | _node60.HasEvents());
			_node36.SetHasEvents(_node36.HasEvents() | _node81.HasEvents());
			// These three merges climb from _node60 through _node81 and _node36 to _node69, in
			// that order.
			_node69.SetHasEvents(_node69.HasEvents() | _node36.HasEvents());

			//[node]
			IfElse _node71 = new IfElse();
			// IfElse _node71 splits on Condition _node88 into two nested IfElse nodes, _node85 and
			// _node86. Together they form a ladder that reaches at most one of four Sequences
			// built to the same shape: _node54, _node101, _node114 and _node115.
			_node71.SetClassNameString("IfElse");
			_node71.SetId(71);
			_node69.AddChild(_node71);

			//[node]
			Condition_bt_BaseAI_BaseAI_node88 _node88 = new Condition_bt_BaseAI_BaseAI_node88();
			_node88.SetClassNameString("Condition");
			_node88.SetId(88);
			_node71.AddChild(_node88);
			_node71.SetHasEvents(_node71.HasEvents() | _node88.HasEvents());

			//[node]
			IfElse _node85 = new IfElse();
			_node85.SetClassNameString("IfElse");
			_node85.SetId(85);
			// When _node88 succeeds, the ladder is resolved by _node85 alone: Condition _node72
			// picks Sequence _node54 or Noop _node75.
			_node71.AddChild(_node85);

			//[node]
			Condition_bt_BaseAI_BaseAI_node72 _node72 = new Condition_bt_BaseAI_BaseAI_node72();
			_node72.SetClassNameString("Condition");
			_node72.SetId(72);
			_node85.AddChild(_node72);
			_node85.SetHasEvents(_node85.HasEvents() | _node72.HasEvents());

			//[node]
			Sequence _node54 = new Sequence();
			_node54.SetClassNameString("Sequence");
			_node54.SetId(54);
			// The four ladder Sequences share one shape: a Noop, an Assignment, a two-level IfElse
			// that runs one of two Actions or none, then a Wait. The Assignment always runs before
			// that IfElse's Conditions are checked.
			_node85.AddChild(_node54);

			//[node]
			Noop _node112 = new Noop();
			_node112.SetClassNameString("Noop");
			_node112.SetId(112);
			_node54.AddChild(_node112);
			_node54.SetHasEvents(_node54.HasEvents() | _node112.HasEvents());

			//[node]
			Assignment_bt_BaseAI_BaseAI_node116 _node116 = new Assignment_bt_BaseAI_BaseAI_node116();
			_node116.SetClassNameString("Assignment");
			_node116.SetId(116);
			// The Assignment comes right after the leading Noop, so it is the first step in
			// _node54 that can change anything.
			_node54.AddChild(_node116);
			_node54.SetHasEvents(_node54.HasEvents() | _node116.HasEvents());

			//[node]
			IfElse _node128 = new IfElse();
			_node128.SetClassNameString("IfElse");
			_node128.SetId(128);
			// IfElse _node128: if _node130 succeeds, Action _node117 runs. Otherwise IfElse
			// _node131 tries _node132 with Action _node129 and falls back to Noop _node133. At
			// most one of the two Actions runs per pass.
			_node54.AddChild(_node128);

			//[node]
			Condition_bt_BaseAI_BaseAI_node130 _node130 = new Condition_bt_BaseAI_BaseAI_node130();
			_node130.SetClassNameString("Condition");
			_node130.SetId(130);
			_node128.AddChild(_node130);
			_node128.SetHasEvents(_node128.HasEvents() | _node130.HasEvents());

			//[node]
			Action_bt_BaseAI_BaseAI_node117 _node117 = new Action_bt_BaseAI_BaseAI_node117();
			_node117.SetClassNameString("Action");
			_node117.SetId(117);
			_node128.AddChild(_node117);
			_node128.SetHasEvents(_node128.HasEvents() | _node117.HasEvents());

			//[node]
			IfElse _node131 = new IfElse();
			_node131.SetClassNameString("IfElse");
			_node131.SetId(131);
			// The nested IfElse sits in _node128's third slot, so it is checked only when _node130
			// fails.
			_node128.AddChild(_node131);

			//[node]
			Condition_bt_BaseAI_BaseAI_node132 _node132 = new Condition_bt_BaseAI_BaseAI_node132();
			_node132.SetClassNameString("Condition");
			_node132.SetId(132);
			_node131.AddChild(_node132);
			_node131.SetHasEvents(_node131.HasEvents() | _node132.HasEvents());

			//[node]
			Action_bt_BaseAI_BaseAI_node129 _node129 = new Action_bt_BaseAI_BaseAI_node129();
			_node129.SetClassNameString("Action");
			_node129.SetId(129);
			_node131.AddChild(_node129);
			_node131.SetHasEvents(_node131.HasEvents() | _node129.HasEvents());

			//[node]
			Noop _node133 = new Noop();
			_node133.SetClassNameString("Noop");
			_node133.SetId(133);
			_node131.AddChild(_node133);
			_node131.SetHasEvents(_node131.HasEvents() | _node133.HasEvents());
			_node128.SetHasEvents(_node128.HasEvents() | _node131.HasEvents());
			// _node128 is merged into _node54 only after _node131 has been merged into _node128.
			_node54.SetHasEvents(_node54.HasEvents() | _node128.HasEvents());

			//[node]
			Wait_bt_BaseAI_BaseAI_node124 _node124 = new Wait_bt_BaseAI_BaseAI_node124();
			_node124.SetClassNameString("Wait");
			_node124.SetId(124);
			// The Wait runs last, after whichever Action ran or after neither, and keeps _node54
			// running until it finishes.
			_node54.AddChild(_node124);
			_node54.SetHasEvents(_node54.HasEvents() | _node124.HasEvents());
			_node85.SetHasEvents(_node85.HasEvents() | _node54.HasEvents());

			//[node]
			Noop _node75 = new Noop();
			_node75.SetClassNameString("Noop");
			_node75.SetId(75);
			// If _node72 fails, _node85 ends on this Noop and succeeds without doing anything.
			_node85.AddChild(_node75);
			_node85.SetHasEvents(_node85.HasEvents() | _node75.HasEvents());
			_node71.SetHasEvents(_node71.HasEvents() | _node85.HasEvents());

			//[node]
			IfElse _node86 = new IfElse();
			_node86.SetClassNameString("IfElse");
			_node86.SetId(86);
			// When _node88 fails, _node86 continues the ladder: Condition _node87 picks IfElse
			// _node89 or IfElse _node103.
			_node71.AddChild(_node86);

			//[node]
			Condition_bt_BaseAI_BaseAI_node87 _node87 = new Condition_bt_BaseAI_BaseAI_node87();
			_node87.SetClassNameString("Condition");
			_node87.SetId(87);
			_node86.AddChild(_node87);
			_node86.SetHasEvents(_node86.HasEvents() | _node87.HasEvents());

			//[node]
			IfElse _node89 = new IfElse();
			_node89.SetClassNameString("IfElse");
			_node89.SetId(89);
			// _node89 gives the second ladder Sequence, _node101, its own guard: Condition
			// _node100, with Noop _node102 as the fallback.
			_node86.AddChild(_node89);

			//[node]
			Condition_bt_BaseAI_BaseAI_node100 _node100 = new Condition_bt_BaseAI_BaseAI_node100();
			_node100.SetClassNameString("Condition");
			_node100.SetId(100);
			_node89.AddChild(_node100);
			_node89.SetHasEvents(_node89.HasEvents() | _node100.HasEvents());

			//[node]
			Sequence _node101 = new Sequence();
			_node101.SetClassNameString("Sequence");
			_node101.SetId(101);
			// Same shape as _node54: Noop, Assignment _node118, then IfElse _node121 with Actions
			// _node135 or _node138 or neither, then Wait _node125.
			_node89.AddChild(_node101);

			//[node]
			Noop _node113 = new Noop();
			_node113.SetClassNameString("Noop");
			_node113.SetId(113);
			_node101.AddChild(_node113);
			_node101.SetHasEvents(_node101.HasEvents() | _node113.HasEvents());

			//[node]
			Assignment_bt_BaseAI_BaseAI_node118 _node118 = new Assignment_bt_BaseAI_BaseAI_node118();
			_node118.SetClassNameString("Assignment");
			_node118.SetId(118);
			_node101.AddChild(_node118);
			_node101.SetHasEvents(_node101.HasEvents() | _node118.HasEvents());

			//[node]
			IfElse _node121 = new IfElse();
			_node121.SetClassNameString("IfElse");
			_node121.SetId(121);
			_node101.AddChild(_node121);

			//[node]
			Condition_bt_BaseAI_BaseAI_node134 _node134 = new Condition_bt_BaseAI_BaseAI_node134();
			_node134.SetClassNameString("Condition");
			_node134.SetId(134);
			_node121.AddChild(_node134);
			_node121.SetHasEvents(_node121.HasEvents() | _node134.HasEvents());

			//[node]
			Action_bt_BaseAI_BaseAI_node135 _node135 = new Action_bt_BaseAI_BaseAI_node135();
			_node135.SetClassNameString("Action");
			_node135.SetId(135);
			_node121.AddChild(_node135);
			_node121.SetHasEvents(_node121.HasEvents() | _node135.HasEvents());

			//[node]
			IfElse _node136 = new IfElse();
			_node136.SetClassNameString("IfElse");
			_node136.SetId(136);
			// This inner IfElse is reached only when _node134 fails. It runs _node138 if _node137
			// succeeds and otherwise ends on Noop _node139.
			_node121.AddChild(_node136);

			//[node]
			Condition_bt_BaseAI_BaseAI_node137 _node137 = new Condition_bt_BaseAI_BaseAI_node137();
			_node137.SetClassNameString("Condition");
			_node137.SetId(137);
			_node136.AddChild(_node137);
			_node136.SetHasEvents(_node136.HasEvents() | _node137.HasEvents());

			//[node]
			Action_bt_BaseAI_BaseAI_node138 _node138 = new Action_bt_BaseAI_BaseAI_node138();
			_node138.SetClassNameString("Action");
			_node138.SetId(138);
			_node136.AddChild(_node138);
			_node136.SetHasEvents(_node136.HasEvents() | _node138.HasEvents());

			//[node]
			Noop _node139 = new Noop();
			_node139.SetClassNameString("Noop");
			_node139.SetId(139);
			_node136.AddChild(_node139);
			_node136.SetHasEvents(_node136.HasEvents() | _node139.HasEvents());
			_node121.SetHasEvents(_node121.HasEvents() | _node136.HasEvents());
			// This merge waits until both nested IfElse nodes under _node121 have been merged.
			_node101.SetHasEvents(_node101.HasEvents() | _node121.HasEvents());

			//[node]
			Wait_bt_BaseAI_BaseAI_node125 _node125 = new Wait_bt_BaseAI_BaseAI_node125();
			_node125.SetClassNameString("Wait");
			_node125.SetId(125);
			_node101.AddChild(_node125);
			_node101.SetHasEvents(_node101.HasEvents() | _node125.HasEvents());
			_node89.SetHasEvents(_node89.HasEvents() | _node101.HasEvents());

			//[node]
			Noop _node102 = new Noop();
			_node102.SetClassNameString("Noop");
			_node102.SetId(102);
			_node89.AddChild(_node102);
			_node89.SetHasEvents(_node89.HasEvents() | _node102.HasEvents());
			_node86.SetHasEvents(_node86.HasEvents() | _node89.HasEvents());

			//[node]
			IfElse _node103 = new IfElse();
			_node103.SetClassNameString("IfElse");
			_node103.SetId(103);
			// _node103 is reached only when both _node88 and _node87 fail. Its Condition _node104
			// picks IfElse _node105 or IfElse _node109.
			_node86.AddChild(_node103);

			//[node]
			Condition_bt_BaseAI_BaseAI_node104 _node104 = new Condition_bt_BaseAI_BaseAI_node104();
			_node104.SetClassNameString("Condition");
			_node104.SetId(104);
			_node103.AddChild(_node104);
			_node103.SetHasEvents(_node103.HasEvents() | _node104.HasEvents());

			//[node]
			IfElse _node105 = new IfElse();
			_node105.SetClassNameString("IfElse");
			_node105.SetId(105);
			_node103.AddChild(_node105);

			//[node]
			Condition_bt_BaseAI_BaseAI_node106 _node106 = new Condition_bt_BaseAI_BaseAI_node106();
			_node106.SetClassNameString("Condition");
			_node106.SetId(106);
			_node105.AddChild(_node106);
			_node105.SetHasEvents(_node105.HasEvents() | _node106.HasEvents());

			//[node]
			Sequence _node114 = new Sequence();
			_node114.SetClassNameString("Sequence");
			_node114.SetId(114);
			// Third ladder Sequence, guarded by _node106 and falling back to Noop _node108. Its
			// Actions are _node141 or _node144, chosen by _node140 and then _node143.
			_node105.AddChild(_node114);

			//[node]
			Noop _node107 = new Noop();
			_node107.SetClassNameString("Noop");
			_node107.SetId(107);
			_node114.AddChild(_node107);
			_node114.SetHasEvents(_node114.HasEvents() | _node107.HasEvents());

			//[node]
			Assignment_bt_BaseAI_BaseAI_node119 _node119 = new Assignment_bt_BaseAI_BaseAI_node119();
			_node119.SetClassNameString("Assignment");
			_node119.SetId(119);
			_node114.AddChild(_node119);
			_node114.SetHasEvents(_node114.HasEvents() | _node119.HasEvents());

			//[node]
			IfElse _node122 = new IfElse();
			_node122.SetClassNameString("IfElse");
			_node122.SetId(122);
			_node114.AddChild(_node122);

			//[node]
			Condition_bt_BaseAI_BaseAI_node140 _node140 = new Condition_bt_BaseAI_BaseAI_node140();
			_node140.SetClassNameString("Condition");
			_node140.SetId(140);
			_node122.AddChild(_node140);
			_node122.SetHasEvents(_node122.HasEvents() | _node140.HasEvents());

			//[node]
			Action_bt_BaseAI_BaseAI_node141 _node141 = new Action_bt_BaseAI_BaseAI_node141();
			_node141.SetClassNameString("Action");
			_node141.SetId(141);
			_node122.AddChild(_node141);
			_node122.SetHasEvents(_node122.HasEvents() | _node141.HasEvents());

			//[node]
			IfElse _node142 = new IfElse();
			_node142.SetClassNameString("IfElse");
			_node142.SetId(142);
			_node122.AddChild(_node142);

			//[node]
			Condition_bt_BaseAI_BaseAI_node143 _node143 = new Condition_bt_BaseAI_BaseAI_node143();
			_node143.SetClassNameString("Condition");
			_node143.SetId(143);
			_node142.AddChild(_node143);
			_node142.SetHasEvents(_node142.HasEvents() | _node143.HasEvents());

			//[node]
			Action_bt_BaseAI_BaseAI_node144 _node144 = new Action_bt_BaseAI_BaseAI_node144();
			_node144.SetClassNameString("Action");
			_node144.SetId(144);
			_node142.AddChild(_node144);
			_node142.SetHasEvents(_node142.HasEvents() | _node144.HasEvents());

			//[node]
			Noop _node145 = new Noop();
			_node145.SetClassNameString("Noop");
			_node145.SetId(145);
			_node142.AddChild(_node145);
			_node142.SetHasEvents(_node142.HasEvents() | _node145.HasEvents());
			_node122.SetHasEvents(_node122.HasEvents() | _node142.HasEvents());
			_node114.SetHasEvents(_node114.HasEvents() | _node122.HasEvents());

			//[node]
			Wait_bt_BaseAI_BaseAI_node126 _node126 = new Wait_bt_BaseAI_BaseAI_node126();
			_node126.SetClassNameString("Wait");
			_node126.SetId(126);
			_node114.AddChild(_node126);
			_node114.SetHasEvents(_node114.HasEvents() | _node126.HasEvents());
			// _node114 is merged into _node105 only once its trailing Wait _node126 is in.
			_node105.SetHasEvents(_node105.HasEvents() | _node114.HasEvents());

			//[node]
			Noop _node108 = new Noop();
			_node108.SetClassNameString("Noop");
			_node108.SetId(108);
			_node105.AddChild(_node108);
			_node105.SetHasEvents(_node105.HasEvents() | _node108.HasEvents());
			_node103.SetHasEvents(_node103.HasEvents() | _node105.HasEvents());

			//[node]
			IfElse _node109 = new IfElse();
			_node109.SetClassNameString("IfElse");
			_node109.SetId(109);
			_node103.AddChild(_node109);

			//[node]
			Condition_bt_BaseAI_BaseAI_node110 _node110 = new Condition_bt_BaseAI_BaseAI_node110();
			_node110.SetClassNameString("Condition");
			_node110.SetId(110);
			_node109.AddChild(_node110);
			_node109.SetHasEvents(_node109.HasEvents() | _node110.HasEvents());

			//[node]
			Sequence _node115 = new Sequence();
			_node115.SetClassNameString("Sequence");
			_node115.SetId(115);
			// Fourth ladder Sequence, guarded by _node110. Assignment _node120 runs first, then
			// _node147 or _node150 or neither, then Wait _node127.
			_node109.AddChild(_node115);

			//[node]
			Noop _node111 = new Noop();
			_node111.SetClassNameString("Noop");
			_node111.SetId(111);
			_node115.AddChild(_node111);
			_node115.SetHasEvents(_node115.HasEvents() | _node111.HasEvents());

			//[node]
			Assignment_bt_BaseAI_BaseAI_node120 _node120 = new Assignment_bt_BaseAI_BaseAI_node120();
			_node120.SetClassNameString("Assignment");
			_node120.SetId(120);
			_node115.AddChild(_node120);
			_node115.SetHasEvents(_node115.HasEvents() | _node120.HasEvents());

			//[node]
			IfElse _node123 = new IfElse();
			_node123.SetClassNameString("IfElse");
			_node123.SetId(123);
			_node115.AddChild(_node123);

			//[node]
			Condition_bt_BaseAI_BaseAI_node146 _node146 = new Condition_bt_BaseAI_BaseAI_node146();
			_node146.SetClassNameString("Condition");
			_node146.SetId(146);
			_node123.AddChild(_node146);
			_node123.SetHasEvents(_node123.HasEvents() | _node146.HasEvents());

			//[node]
			Action_bt_BaseAI_BaseAI_node147 _node147 = new Action_bt_BaseAI_BaseAI_node147();
			_node147.SetClassNameString("Action");
			_node147.SetId(147);
			_node123.AddChild(_node147);
			_node123.SetHasEvents(_node123.HasEvents() | _node147.HasEvents());

			//[node]
			IfElse _node148 = new IfElse();
			_node148.SetClassNameString("IfElse");
			_node148.SetId(148);
			_node123.AddChild(_node148);

			//[node]
			Condition_bt_BaseAI_BaseAI_node149 _node149 = new Condition_bt_BaseAI_BaseAI_node149();
			_node149.SetClassNameString("Condition");
			_node149.SetId(149);
			_node148.AddChild(_node149);
			_node148.SetHasEvents(_node148.HasEvents() | _node149.HasEvents());

			//[node]
			Action_bt_BaseAI_BaseAI_node150 _node150 = new Action_bt_BaseAI_BaseAI_node150();
			_node150.SetClassNameString("Action");
			_node150.SetId(150);
			_node148.AddChild(_node150);
			_node148.SetHasEvents(_node148.HasEvents() | _node150.HasEvents());

			//[node]
			Noop _node151 = new Noop();
			_node151.SetClassNameString("Noop");
			_node151.SetId(151);
			_node148.AddChild(_node151);
			_node148.SetHasEvents(_node148.HasEvents() | _node151.HasEvents());
			_node123.SetHasEvents(_node123.HasEvents() | _node148.HasEvents());
			_node115.SetHasEvents(_node115.HasEvents() | _node123.HasEvents());

			//[node]
			Wait_bt_BaseAI_BaseAI_node127 _node127 = new Wait_bt_BaseAI_BaseAI_node127();
			_node127.SetClassNameString("Wait");
			_node127.SetId(127);
			_node115.AddChild(_node127);
			_node115.SetHasEvents(_node115.HasEvents() | _node127.HasEvents());
			_node109.SetHasEvents(_node109.HasEvents() | _node115.HasEvents());

			//[node]
			Noop _node74 = new Noop();
			_node74.SetClassNameString("Noop");
			_node74.SetId(74);
			// Last fallback of the ladder. When _node88, _node87, _node104 and _node110 all fail,
			// none of the four Sequences runs, and the ladder succeeds through this Noop.
			_node109.AddChild(_node74);
			_node109.SetHasEvents(_node109.HasEvents() | _node74.HasEvents());
			_node103.SetHasEvents(_node103.HasEvents() | _node109.HasEvents());
			_node86.SetHasEvents(_node86.HasEvents() | _node103.HasEvents());
			_node71.SetHasEvents(_node71.HasEvents() | _node86.HasEvents());
			_node69.SetHasEvents(_node69.HasEvents() | _node71.HasEvents());
			// These five merges close the ladder bottom-up: _node109 into _node103, then _node103
			// into _node86, _node86 into _node71, _node71 into _node69, and _node69 into _node20.
			// Merging a parent before its child would read a flag that is not yet final.
			_node20.SetHasEvents(_node20.HasEvents() | _node69.HasEvents());

			//[node]
			Sequence _node8 = new Sequence();
			_node8.SetClassNameString("Sequence");
			_node8.SetId(8);
			// False branch of _node20, taken when the And of _node21 and _node23 fails. Its four
			// children run in order: IfElse _node26, IfElse _node66, IfElse _node76, then Noop
			// _node10.
			_node20.AddChild(_node8);

			//[node]
			IfElse _node26 = new IfElse();
			_node26.SetClassNameString("IfElse");
			_node26.SetId(26);
			_node8.AddChild(_node26);

			//[node]
			Or _node30 = new Or();
			// An Or succeeds if either _node27 or _node31 succeeds. In that case Action _node29
			// runs; otherwise Noop _node28 runs.
			_node30.SetClassNameString("Or");
			_node30.SetId(30);
			_node26.AddChild(_node30);

			//[node]
			Condition_bt_BaseAI_BaseAI_node27 _node27 = new Condition_bt_BaseAI_BaseAI_node27();
			_node27.SetClassNameString("Condition");
			_node27.SetId(27);
			_node30.AddChild(_node27);
			_node30.SetHasEvents(_node30.HasEvents() | _node27.HasEvents());

			//[node]
			Condition_bt_BaseAI_BaseAI_node31 _node31 = new Condition_bt_BaseAI_BaseAI_node31();
			_node31.SetClassNameString("Condition");
			_node31.SetId(31);
			_node30.AddChild(_node31);
			_node30.SetHasEvents(_node30.HasEvents() | _node31.HasEvents());
			_node26.SetHasEvents(_node26.HasEvents() | _node30.HasEvents());

			//[node]
			Action_bt_BaseAI_BaseAI_node29 _node29 = new Action_bt_BaseAI_BaseAI_node29();
			_node29.SetClassNameString("Action");
			_node29.SetId(29);
			_node26.AddChild(_node29);
			_node26.SetHasEvents(_node26.HasEvents() | _node29.HasEvents());

			//[node]
			Noop _node28 = new Noop();
			_node28.SetClassNameString("Noop");
			_node28.SetId(28);
			_node26.AddChild(_node28);
			_node26.SetHasEvents(_node26.HasEvents() | _node28.HasEvents());
			_node8.SetHasEvents(_node8.HasEvents() | _node26.HasEvents());

			//[node]
			IfElse _node66 = new IfElse();
			_node66.SetClassNameString("IfElse");
			_node66.SetId(66);
			// _node66 requires both _node67 and _node80. It then runs Action _node68 followed by
			// Wait _node52; otherwise Noop _node73 runs.
			_node8.AddChild(_node66);

			//[node]
			And _node79 = new And();
			_node79.SetClassNameString("And");
			_node79.SetId(79);
			_node66.AddChild(_node79);

			//[node]
			Condition_bt_BaseAI_BaseAI_node67 _node67 = new Condition_bt_BaseAI_BaseAI_node67();
			_node67.SetClassNameString("Condition");
			_node67.SetId(67);
			_node79.AddChild(_node67);
			_node79.SetHasEvents(_node79.HasEvents() | _node67.HasEvents());

			//[node]
			Condition_bt_BaseAI_BaseAI_node80 _node80 = new Condition_bt_BaseAI_BaseAI_node80();
			_node80.SetClassNameString("Condition");
			_node80.SetId(80);
			_node79.AddChild(_node80);
			_node79.SetHasEvents(_node79.HasEvents() | _node80.HasEvents());
			_node66.SetHasEvents(_node66.HasEvents() | _node79.HasEvents());

			//[node]
			Sequence _node50 = new Sequence();
			_node50.SetClassNameString("Sequence");
			_node50.SetId(50);
			_node66.AddChild(_node50);

			//[node]
			Action_bt_BaseAI_BaseAI_node68 _node68 = new Action_bt_BaseAI_BaseAI_node68();
			_node68.SetClassNameString("Action");
			_node68.SetId(68);
			_node50.AddChild(_node68);
			_node50.SetHasEvents(_node50.HasEvents() | _node68.HasEvents());

			//[node]
			Wait_bt_BaseAI_BaseAI_node52 _node52 = new Wait_bt_BaseAI_BaseAI_node52();
			_node52.SetClassNameString("Wait");
			_node52.SetId(52);
			// Because this Wait follows _node68, _node8 stays running here before it reaches
			// _node76.
			_node50.AddChild(_node52);
			_node50.SetHasEvents(_node50.HasEvents() | _node52.HasEvents());
			_node66.SetHasEvents(_node66.HasEvents() | _node50.HasEvents());

			//[node]
			Noop _node73 = new Noop();
			_node73.SetClassNameString("Noop");
			_node73.SetId(73);
			_node66.AddChild(_node73);
			_node66.SetHasEvents(_node66.HasEvents() | _node73.HasEvents());
			_node8.SetHasEvents(_node8.HasEvents() | _node66.HasEvents());

			//[node]
			IfElse _node76 = new IfElse();
			_node76.SetClassNameString("IfElse");
			_node76.SetId(76);
			// Unlike the other IfElse nodes in _node8, _node76 has an Action on both sides:
			// _node19 when _node77 succeeds, _node78 otherwise. Whenever _node76 is reached, one
			// of the two runs.
			_node8.AddChild(_node76);

			//[node]
			Condition_bt_BaseAI_BaseAI_node77 _node77 = new Condition_bt_BaseAI_BaseAI_node77();
			_node77.SetClassNameString("Condition");
			_node77.SetId(77);
			_node76.AddChild(_node77);
			_node76.SetHasEvents(_node76.HasEvents() | _node77.HasEvents());

			//[node]
			Action_bt_BaseAI_BaseAI_node19 _node19 = new Action_bt_BaseAI_BaseAI_node19();
			_node19.SetClassNameString("Action");
			_node19.SetId(19);
			_node76.AddChild(_node19);
			_node76.SetHasEvents(_node76.HasEvents() | _node19.HasEvents());

			//[node]
			Action_bt_BaseAI_BaseAI_node78 _node78 = new Action_bt_BaseAI_BaseAI_node78();
			_node78.SetClassNameString("Action");
			_node78.SetId(78);
			_node76.AddChild(_node78);
			_node76.SetHasEvents(_node76.HasEvents() | _node78.HasEvents());
			_node8.SetHasEvents(_node8.HasEvents() | _node76.HasEvents());

			//[node]
			Noop _node10 = new Noop();
			_node10.SetClassNameString("Noop");
			_node10.SetId(10);
			// A trailing Noop that succeeds, so _node8's result rests on its three IfElse blocks.
			_node8.AddChild(_node10);
			_node8.SetHasEvents(_node8.HasEvents() | _node10.HasEvents());
			_node20.SetHasEvents(_node20.HasEvents() | _node8.HasEvents());
			_node158.SetHasEvents(_node158.HasEvents() | _node20.HasEvents());
			_node5.SetHasEvents(_node5.HasEvents() | _node158.HasEvents());
			_node9.SetHasEvents(_node9.HasEvents() | _node5.HasEvents());
			_node0.SetHasEvents(_node0.HasEvents() | _node9.HasEvents());
			_node12.SetHasEvents(_node12.HasEvents() | _node0.HasEvents());
			// The final merges climb from _node20 through _node158, _node5, _node9, _node0 and
			// _node12 to bt. _node0's flag is already true from the event attachment, so every
			// flag from _node0 upward ends true, whatever the other nodes report.
			bt.SetHasEvents(bt.HasEvents() | _node12.HasEvents());

			// Returned unconditionally; the body has no path that reports failure.
			return true;
		}
	}
}
