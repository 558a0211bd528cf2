/*
 * Builds the "BaseFightingAI/Stake_Refresh" tree: a Sequence holding an endless loop decorator
 * around a Noop, so the tree keeps running and idles each tick. The loop carries an event
 * attachment. When the NPC's beHit event fires, it runs the "BaseFightingAI/BeHit_Refresh"
 * behavior and then returns to this tree.
 */
using behaviac;

namespace behaviac
{
    [GeneratedTypeMetaInfoAttribute()]
    class DecoratorLoop_bt_BaseFightingAI_Stake_Refresh_node1 : behaviac.DecoratorLoop
    {
        public DecoratorLoop_bt_BaseFightingAI_Stake_Refresh_node1()
        {
            m_bDecorateWhenChildEnds = true;
            m_bDoneWithinFrame = false;
        }

        /// <summary>
        /// A count of -1 means the loop never finishes by count. Because m_bDoneWithinFrame is
        /// false, each pass over the Noop takes its own update.
        /// </summary>
        protected override int GetCount(Agent pAgent)
        {
            return -1;
        }
    }

    [GeneratedTypeMetaInfoAttribute()]
    class Event_bt_BaseFightingAI_Stake_Refresh_attach3 : behaviac.Event
    {
        public Event_bt_BaseFightingAI_Stake_Refresh_attach3()
        {
            // TM_Return runs the referenced behavior when the event fires and then resumes this
            // tree. The false value for once lets it fire again on later hits.
            this.Initialize("Self.behaviac::NPC::beHit(0,\"\",0)", "BaseFightingAI/BeHit_Refresh", TriggerMode.TM_Return, false);
        }
        public void Initialize(string eventName, string referencedBehavior, TriggerMode mode, bool once)
        {
            this.m_event = behaviac.AgentMeta.ParseMethod(eventName, ref this.m_eventName);
            this.m_referencedBehaviorPath = referencedBehavior;
            this.m_triggerMode = mode;
            this.m_bTriggeredOnce = once;
        }
    }
    public static class bt_BaseFightingAI_Stake_Refresh
    {
        public static bool build_behavior_tree(BehaviorTree bt)
        {
            bt.SetClassNameString("BehaviorTree");
            bt.SetId(-1);
            bt.SetName("BaseFightingAI/Stake_Refresh");
            bt.IsFSM = false;
            
Sequence node0 = new Sequence();
node0.SetClassNameString("Sequence");
node0.SetId(0);
bt.AddChild(node0);
DecoratorLoop_bt_BaseFightingAI_Stake_Refresh_node1 node1 = new DecoratorLoop_bt_BaseFightingAI_Stake_Refresh_node1();
node1.SetClassNameString("DecoratorLoop");
node1.SetId(1);
Event_bt_BaseFightingAI_Stake_Refresh_attach3 node3 = new Event_bt_BaseFightingAI_Stake_Refresh_attach3();
node3.SetClassNameString("Event");
node3.SetId(3);
node1.Attach(node3, false, false, false);
// Because != binds tighter than |, this ORs in true, since node3 was just created, and marks the
// loop as having events.
node1.SetHasEvents(node1.HasEvents() | (object)(node3) != null);
node0.AddChild(node1);
Noop node2 = new Noop();
node2.SetClassNameString("Noop");
node2.SetId(2);
node1.AddChild(node2);
node1.SetHasEvents(node1.HasEvents() | node2.HasEvents());
node0.SetHasEvents(node0.HasEvents() | node1.HasEvents());
bt.SetHasEvents(bt.HasEvents() | node0.HasEvents());

            return true;
        }
    }
}
