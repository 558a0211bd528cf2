/*
 * Builds a behavior tree named None that is not an FSM. Its root is a sequence of a no-op followed
 * by a loop decorator around a second no-op, with ids 0 to 3. The decorator subclass fixes its
 * flags and count, and build_behavior_tree wires the nodes and propagates event flags upward.
 */
namespace behaviac
{
    [GeneratedTypeMetaInfo]
    internal class DecoratorLoop_bt_None_node2 : DecoratorLoop
    {
        public DecoratorLoop_bt_None_node2()
        {
            // These two flags are set in the constructor, so every instance created for this tree
            // has them before it is added as a child.
            m_bDecorateWhenChildEnds = true;
            m_bDoneWithinFrame = false;
        }
        protected override int GetCount(Agent pAgent)
        {
            // The count is fixed at -1 whatever agent is passed in.
            return -1;
        }
    }
    public static class bt_None
    {
        public static bool build_behavior_tree(BehaviorTree bt)
        {
            bt.SetClassNameString("BehaviorTree");
            bt.SetId(-1);
            bt.SetName(@"None");
            bt.IsFSM = false;
            Sequence node0 = new Sequence();
            node0.SetClassNameString("Sequence");
            node0.SetId(0);
            bt.AddChild(node0);
            Noop node1 = new Noop();
            node1.SetClassNameString("Noop");
            node1.SetId(1);
            node0.AddChild(node1);
            node0.SetHasEvents(node0.HasEvents() | node1.HasEvents());
            DecoratorLoop_bt_None_node2 node2 = new DecoratorLoop_bt_None_node2();
            node2.SetClassNameString("DecoratorLoop");
            node2.SetId(2);
            node0.AddChild(node2);
            Noop node3 = new Noop();
            node3.SetClassNameString("Noop");
            node3.SetId(3);
            node2.AddChild(node3);
            node2.SetHasEvents(node2.HasEvents() | node3.HasEvents());
            // This runs after node2 has absorbed node3's flag on 505. That way a flag set anywhere
            // below reaches node0 and then bt on 507; running it before 505 would drop node3's
            // flag from node0 and bt.
            node0.SetHasEvents(node0.HasEvents() | node2.HasEvents());
            bt.SetHasEvents(bt.HasEvents() | node0.HasEvents());
            // No step here reports failure, so building always returns true.
            return true;
        }
    }

}
