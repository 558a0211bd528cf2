/*
 * Defines the node classes for the "BaseOrdinary" tree of an NPC agent. Three conditions test
 * whether IsAlive() reports BT_SUCCESS, whether LogicState equals AIStates.Normal, and whether the
 * AIState string is "Escape". One assignment sets LogicState to AIStates.Idle. An endless loop
 * decorator keeps the tree ticking, and three event attachments react to the NPC's
 * AroundNpcStatusChange, beHit and beCatch events by running the matching BaseAI behavior and then
 * returning. Every node casts the agent to NPC, so running one with another agent type throws
 * InvalidCastException.
 */
using behaviac;

namespace behaviac
{
    [GeneratedTypeMetaInfoAttribute()]
    class Assignment_bt_BaseOrdinary_BaseOrdinary_node41 : behaviac.Assignment
    {
        public Assignment_bt_BaseOrdinary_BaseOrdinary_node41()
        {
        }
        protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
        {
            // Always succeeds. Its only effect is writing Idle into LogicState, the same property
            // node20 compares against Normal.
            EBTStatus __resulttmp__ = EBTStatus.BT_SUCCESS;
            (((behaviac.NPC)pAgent).LogicState) = GameObject.AIStates.Idle;

            return __resulttmp__;
        }
    }

    [GeneratedTypeMetaInfoAttribute()]
    class DecoratorLoop_bt_BaseOrdinary_BaseOrdinary_node3 : behaviac.DecoratorLoop
    {
        public DecoratorLoop_bt_BaseOrdinary_BaseOrdinary_node3()
        {
            m_bDecorateWhenChildEnds = true;
            m_bDoneWithinFrame = false;
        }

        /// <summary>
        /// A count of -1 sets no iteration limit, so the loop never ends by count. Because
        /// m_bDoneWithinFrame is false, each pass takes its own update.
        /// </summary>
        protected override int GetCount(Agent pAgent)
        {
            return -1;
        }
    }

    [GeneratedTypeMetaInfoAttribute()]
    class Event_bt_BaseOrdinary_BaseOrdinary_attach19 : behaviac.Event
    {
        public Event_bt_BaseOrdinary_BaseOrdinary_attach19()
        {
            // TM_Return runs "BaseAI/AroundNpcStatusChange" when the event fires and then resumes
            // the interrupted tree. The false value for once lets it fire again on later events.
            this.Initialize("Self.behaviac::NPC::AroundNpcStatusChange(0,0)", "BaseAI/AroundNpcStatusChange", TriggerMode.TM_Return, false);
        }
        public void Initialize(string eventName, string referencedBehavior, TriggerMode mode, bool once)
        {
            this.m_event = behaviac.AgentMeta.ParseMethod(eventName, ref this.m_eventName);
            this.m_referencedBehaviorPath = referencedBehavior;
            this.m_triggerMode = mode;
            this.m_bTriggeredOnce = once;
        }
    }

    [GeneratedTypeMetaInfoAttribute()]
    class Event_bt_BaseOrdinary_BaseOrdinary_attach42 : behaviac.Event
    {
        public Event_bt_BaseOrdinary_BaseOrdinary_attach42()
        {
            // This uses the same pattern for beHit, and ParseMethod also fills m_eventName through
            // the ref argument.
            this.Initialize("Self.behaviac::NPC::beHit(0,\"\",0)", "BaseAI/beHit", TriggerMode.TM_Return, false);
        }
        public void Initialize(string eventName, string referencedBehavior, TriggerMode mode, bool once)
        {
            this.m_event = behaviac.AgentMeta.ParseMethod(eventName, ref this.m_eventName);
            this.m_referencedBehaviorPath = referencedBehavior;
            this.m_triggerMode = mode;
            this.m_bTriggeredOnce = once;
        }
    }

    [GeneratedTypeMetaInfoAttribute()]
    class Event_bt_BaseOrdinary_BaseOrdinary_attach43 : behaviac.Event
    {
        public Event_bt_BaseOrdinary_BaseOrdinary_attach43()
        {
            // The pattern repeats for beCatch, which runs "BaseAI/beCatch" and returns.
            this.Initialize("Self.behaviac::NPC::beCatch(0,0)", "BaseAI/beCatch", TriggerMode.TM_Return, false);
        }
        public void Initialize(string eventName, string referencedBehavior, TriggerMode mode, bool once)
        {
            this.m_event = behaviac.AgentMeta.ParseMethod(eventName, ref this.m_eventName);
            this.m_referencedBehaviorPath = referencedBehavior;
            this.m_triggerMode = mode;
            this.m_bTriggeredOnce = once;
        }
    }

    [GeneratedTypeMetaInfoAttribute()]
    class Condition_bt_BaseOrdinary_BaseOrdinary_node7 : behaviac.Condition
    {
        public Condition_bt_BaseOrdinary_BaseOrdinary_node7()
        {
        }
        protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
        {
            // IsAlive returns a status rather than a bool, so BT_RUNNING counts as not alive here,
            // the same as BT_FAILURE.
            EBTStatus __left = ((behaviac.NPC)pAgent).IsAlive();
            EBTStatus __right = behaviac.EBTStatus.BT_SUCCESS;

            return (__left == __right) ? EBTStatus.BT_SUCCESS : EBTStatus.BT_FAILURE;
        }
    }

    [GeneratedTypeMetaInfoAttribute()]
    class Condition_bt_BaseOrdinary_BaseOrdinary_node20 : behaviac.Condition
    {
        public Condition_bt_BaseOrdinary_BaseOrdinary_node20()
        {
        }
        protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
        {
            // This compares enum values, so any LogicState other than Normal, Idle included, gives
            // BT_FAILURE.
            GameObject.AIStates __left = ((behaviac.NPC)pAgent).LogicState;
            GameObject.AIStates __right = GameObject.AIStates.Normal;

            return (__left == __right) ? EBTStatus.BT_SUCCESS : EBTStatus.BT_FAILURE;
        }
    }

    [GeneratedTypeMetaInfoAttribute()]
    class Condition_bt_BaseOrdinary_BaseOrdinary_node315 : behaviac.Condition
    {
        public Condition_bt_BaseOrdinary_BaseOrdinary_node315()
        {
        }
        protected override EBTStatus update_impl(behaviac.Agent pAgent, behaviac.EBTStatus childStatus)
        {
            string __left = ((behaviac.NPC)pAgent).AIState;
            // The match is case-sensitive, and a null AIState fails.
            string __right = "Escape";

            return (__left == __right) ? EBTStatus.BT_SUCCESS : EBTStatus.BT_FAILURE;
        }
    }
}
