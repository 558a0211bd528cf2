// Stands in for the behaviac runtime library (tree nodes and their tick rules): written from what BehaviacAI's tree builders use.
using System.Collections.Generic;
using System.Linq;

namespace behaviac
{
    public class BehaviorNode
    {
        protected List<BehaviorNode> m_children = new List<BehaviorNode>();
        private List<BehaviorNode> m_attachments = new List<BehaviorNode>();
        private string m_className;
        private int m_id;
        private bool m_bHasEvents;
        internal EBTStatus m_status = EBTStatus.BT_INVALID;

        public void SetClassNameString(string className) { m_className = className; }
        public void SetId(int id) { m_id = id; }
        public void AddChild(BehaviorNode child) { m_children.Add(child); }
        /// <summary>
        /// The three flags are ignored here and every attachment goes into one list, whereas
        /// behaviac's Attach files an attachment by its flags, keeping preconditions and effectors
        /// apart from events.
        /// </summary>
        public void Attach(BehaviorNode attachment, bool isPrecondition, bool isEffector, bool isTransition) { m_attachments.Add(attachment); }
        public bool HasEvents() { return m_bHasEvents; }
        public void SetHasEvents(bool hasEvents) { m_bHasEvents = hasEvents; }

        // one tick: a node not left RUNNING last tick is entered afresh
        internal EBTStatus exec(Agent pAgent)
        {
            if (m_status != EBTStatus.BT_RUNNING)
                onenter(pAgent);
            return m_status = update(pAgent);
        }

        internal void reset()
        {
            m_status = EBTStatus.BT_INVALID;
            m_children.ForEach(c => c.reset());
        }

        // an event reaches the attachments of the nodes running now, outermost first
        internal bool onevent(Agent pAgent, string eventName, object[] eventParams)
        {
            if (m_status != EBTStatus.BT_RUNNING || !m_bHasEvents)
                return false;
            foreach (Event e in m_attachments.OfType<Event>())
                if (e.trigger(pAgent, eventName, eventParams))
                    return true;
            return m_children.Any(c => c.onevent(pAgent, eventName, eventParams));
        }

        protected virtual void onenter(Agent pAgent) { }
        internal virtual EBTStatus update(Agent pAgent) { return update_impl(pAgent, EBTStatus.BT_RUNNING); }
        protected virtual EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) { return EBTStatus.BT_SUCCESS; }
    }

    public class BehaviorTree : BehaviorNode
    {
        private string m_name;
        public bool IsFSM;
        internal Dictionary<string, object> m_locals = new Dictionary<string, object>();

        public void SetName(string name) { m_name = name; }

        public void AddLocal(string agentType, string typeName, string variableName, string valueStr)
        {
            m_locals[variableName] = AgentMeta.Parse(AgentMeta.GetType(typeName), valueStr);
        }

        internal void SetLocal(string variableName, object value)
        {
            object old;
            m_locals[variableName] = m_locals.TryGetValue(variableName, out old) && old != null ? AgentMeta.ConvertTo(value, old.GetType()) : value;
        }

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) { return m_children[0].exec(pAgent); }
    }

    public class Noop : BehaviorNode { }

    public class Condition : BehaviorNode { }

    public class Assignment : BehaviorNode { }

    public class Action : BehaviorNode
    {
        protected EBTStatus m_resultOption = EBTStatus.BT_INVALID;

        internal override EBTStatus update(Agent pAgent)
        {
            EBTStatus result = update_impl(pAgent, EBTStatus.BT_RUNNING);
            return m_resultOption != EBTStatus.BT_INVALID ? m_resultOption : result;
        }
    }

    public abstract class CustomScript : BehaviorNode
    {
        protected abstract EBTStatus ExecuteScript(Agent pAgent, EBTStatus childStatus);
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) { return ExecuteScript(pAgent, childStatus); }
    }

    // a tree's task: its method gives the parameters an event hands in as the locals _$local_task_param_$_N
    public class Task : BehaviorNode
    {
        protected IMethod m_task;
        protected bool m_bHTN;
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) { return m_children[0].exec(pAgent); }
    }

    // stops at the first child that does not succeed
    public class Sequence : BehaviorNode
    {
        private int m_index;
        protected override void onenter(Agent pAgent) { m_index = 0; }

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            for (; m_index < m_children.Count; m_index++)
            {
                EBTStatus s = m_children[m_index].exec(pAgent);
                if (s != EBTStatus.BT_SUCCESS)
                    return s;
            }
            return EBTStatus.BT_SUCCESS;
        }
    }

    public class Or : BehaviorNode
    {
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            return m_children.Any(c => c.exec(pAgent) == EBTStatus.BT_SUCCESS) ? EBTStatus.BT_SUCCESS : EBTStatus.BT_FAILURE;
        }
    }

    // children: condition, then-branch, else-branch; the condition is checked once per entry
    public class IfElse : BehaviorNode
    {
        private int m_branch;
        protected override void onenter(Agent pAgent) { m_branch = 0; }

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            if (m_branch == 0)
            {
                EBTStatus s = m_children[0].exec(pAgent);
                if (s == EBTStatus.BT_RUNNING)
                    return s;
                m_branch = s == EBTStatus.BT_SUCCESS ? 1 : 2;
            }
            return m_children[m_branch].exec(pAgent);
        }
    }

    // children: precondition, action
    public class WithPrecondition : BehaviorNode
    {
        internal BehaviorNode Precondition { get { return m_children[0]; } }
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus) { return m_children[1].exec(pAgent); }
    }

    // every tick the first branch whose precondition holds runs (a higher one takes over from a lower); ends when that action ends
    public class SelectorLoop : BehaviorNode
    {
        private WithPrecondition m_active;
        protected override void onenter(Agent pAgent) { m_active = null; }

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            foreach (WithPrecondition branch in m_children)
            {
                if (branch.Precondition.exec(pAgent) != EBTStatus.BT_SUCCESS)
                    continue;
                if (m_active != null && m_active != branch)
                    m_active.reset();
                m_active = branch;
                return branch.exec(pAgent);
            }
            return EBTStatus.BT_FAILURE;
        }
    }

    // repeats its child GetCount times (-1: for ever), one round per tick unless m_bDoneWithinFrame
    public abstract class DecoratorLoop : BehaviorNode
    {
        protected bool m_bDecorateWhenChildEnds;
        protected bool m_bDoneWithinFrame;
        private int m_count;

        protected abstract int GetCount(Agent pAgent);
        protected override void onenter(Agent pAgent) { m_count = GetCount(pAgent); }

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            do
            {
                if (m_count == 0)
                    return EBTStatus.BT_SUCCESS;
                if (m_children[0].exec(pAgent) == EBTStatus.BT_RUNNING)
                    return EBTStatus.BT_RUNNING;
                if (m_count > 0)
                    m_count--;
            } while (m_bDoneWithinFrame);
            return m_count == 0 ? EBTStatus.BT_SUCCESS : EBTStatus.BT_RUNNING;
        }
    }

    // RUNNING until GetIntTime milliseconds of Workspace time have passed since entry
    public abstract class Wait : BehaviorNode
    {
        private double m_end;
        protected abstract int GetIntTime(Agent pAgent);
        protected override void onenter(Agent pAgent) { m_end = Workspace.Instance.TimeSinceStartup + GetIntTime(pAgent); }

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            return Workspace.Instance.TimeSinceStartup >= m_end ? EBTStatus.BT_SUCCESS : EBTStatus.BT_RUNNING;
        }
    }

    // attachment: the named event switches to (TM_Transfer) or calls and returns from (TM_Return) the referenced tree
    public class Event : BehaviorNode
    {
        protected IMethod m_event;
        protected string m_eventName;
        protected string m_referencedBehaviorPath;
        protected TriggerMode m_triggerMode;
        protected bool m_bTriggeredOnce;
        private bool m_bTriggered;

        internal bool trigger(Agent pAgent, string eventName, object[] eventParams)
        {
            if (eventName != m_eventName || (m_bTriggeredOnce && m_bTriggered) || string.IsNullOrEmpty(m_referencedBehaviorPath))
                return false;
            m_bTriggered = pAgent.bteventtree(m_referencedBehaviorPath, m_triggerMode, eventParams);
            return m_bTriggered;
        }
    }
}
