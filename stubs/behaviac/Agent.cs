// Stands in for the behaviac runtime library (Agent, Workspace, loader base, utilities): written from what BehaviacAI calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace behaviac
{
    public enum EBTStatus { BT_INVALID, BT_SUCCESS, BT_FAILURE, BT_RUNNING }

    public enum TriggerMode { TM_Transfer, TM_Return }

    [AttributeUsage(AttributeTargets.Class)]
    public class GeneratedTypeMetaInfoAttribute : Attribute { }

    public abstract class BehaviorLoader
    {
        public abstract bool Load();
        public abstract bool UnLoad();
    }

    public class Agent
    {
        private Dictionary<string, BehaviorTree> m_trees = new Dictionary<string, BehaviorTree>();
        private Stack<BehaviorTree> m_stack = new Stack<BehaviorTree>();
        private BehaviorTree m_current;
        private static Dictionary<string, Type> ms_instanceNames = new Dictionary<string, Type>();

        public bool btload(string name)
        {
            if (m_trees.ContainsKey(name))
                return true;
            BehaviorTree bt = Workspace.Instance.Load(name);
            if (bt != null)
                m_trees[name] = bt;
            return bt != null;
        }

        public void btsetcurrent(string name)
        {
            if (!btload(name))
                return;
            m_stack.Clear();
            m_current = m_trees[name];
            m_current.reset();
        }

        // ticks the current tree; a tree entered by a TM_Return event hands back to the one it interrupted when it ends
        public EBTStatus btexec()
        {
            if (m_current == null)
                return EBTStatus.BT_INVALID;
            EBTStatus s = m_current.exec(this);
            while (s != EBTStatus.BT_RUNNING && m_stack.Count > 0)
            {
                m_current = m_stack.Pop();
                s = m_current.exec(this);
            }
            return s;
        }

        internal bool bteventtree(string name, TriggerMode mode, object[] eventParams)
        {
            if (!btload(name))
                return false;
            BehaviorTree bt = m_trees[name];
            bt.reset();
            for (int i = 0; i < eventParams.Length; i++)
                bt.SetLocal("_$local_task_param_$_" + i, eventParams[i]);
            if (mode == TriggerMode.TM_Return)
                m_stack.Push(m_current);
            m_current = bt;
            return true;
        }

        private void btonevent(string eventName, params object[] eventParams)
        {
            if (m_current != null)
                m_current.onevent(this, eventName, eventParams);
        }

        public void FireEvent(string eventName) { btonevent(eventName); }
        public void FireEvent<P1>(string eventName, P1 p1) { btonevent(eventName, p1); }
        public void FireEvent<P1, P2>(string eventName, P1 p1, P2 p2) { btonevent(eventName, p1, p2); }
        public void FireEvent<P1, P2, P3>(string eventName, P1 p1, P2 p2, P3 p3) { btonevent(eventName, p1, p2, p3); }

        // a local of the running tree, else a registered member property of this agent
        public T GetVariable<T>(string variableName)
        {
            object v;
            if (m_current == null || !m_current.m_locals.TryGetValue(variableName, out v))
                v = AgentMeta.GetProperty(this, variableName).GetValueObject(this);
            return (T)AgentMeta.ConvertTo(v, typeof(T));
        }

        public static void LogMessage(string message)
        {
            Console.WriteLine("[behaviac] " + message);
        }

        public static void VectorAdd(IList vector, object element) { vector.Add(element); }
        public static void VectorClear(IList vector) { vector.Clear(); }
        public static bool VectorContains(IList vector, object element) { return vector.Contains(element); }
        public static int VectorLength(IList vector) { return vector.Count; }
        public static void VectorRemove(IList vector, object element) { vector.Remove(element); }

        public static void RegisterInstanceName<T>(string name) where T : Agent { ms_instanceNames[name] = typeof(T); }
        public static void UnRegisterInstanceName<T>(string name) where T : Agent { ms_instanceNames.Remove(name); }

        internal static Type GetInstanceType(string name)
        {
            Type t;
            return ms_instanceNames.TryGetValue(name, out t) ? t : null;
        }
    }

    public static class Utils
    {
        // "Self", or a registered instance name naming the type of the running agent
        public static Agent GetParentAgent(Agent pAgent, string instanceName)
        {
            if (instanceName == "Self")
                return pAgent;
            // For any name other than "Self", this stub only checks whether the running agent is
            // of the registered type and returns that agent or null, whereas behaviac returns the
            // agent bound to that name with Agent.BindInstance, which can be a different object.
            Type t = Agent.GetInstanceType(instanceName);
            return t != null && t.IsInstanceOfType(pAgent) ? pAgent : null;
        }
    }

    public static class StringUtils
    {
        // "{X=1;Y=2;Z=3;}" -> "1","2","3"
        public static List<string> SplitTokensForStruct(string src)
        {
            return src.Trim('{', '}').Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(t => t.Substring(t.IndexOf('=') + 1)).ToList();
        }
    }

    public class Workspace
    {
        /// <summary>
        /// Only the C# export format exists in this stub, whereas behaviac's Workspace.EFileFormat
        /// also offers XML and BSON formats, which load the exported behavior tree files.
        /// </summary>
        public enum EFileFormat { EFF_cs }

        private static Workspace ms_instance;
        public static Workspace Instance { get { return ms_instance ?? (ms_instance = new Workspace()); } }

        public string FilePath;
        public EFileFormat FileFormat;
        public bool UseIntValue;
        public long IntValueSinceStartup;
        public double DoubleValueSinceStartup;
        public int FrameSinceStartup;

        private BehaviorLoader m_loader;
        private Dictionary<string, MethodInfo> m_builders = new Dictionary<string, MethodInfo>();

        internal double TimeSinceStartup { get { return UseIntValue ? IntValueSinceStartup : DoubleValueSinceStartup; } }

        private static IEnumerable<Type> AllTypes()
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (Type t in types)
                    yield return t;
            }
        }

        // EFF_cs: tree "A/B-c" is built by behaviac.bt_A_B_c.build_behavior_tree; the exported loader runs before the first build
        internal BehaviorTree Load(string name)
        {
            MethodInfo build;
            if (!m_builders.TryGetValue(name, out build))
            {
                string cls = "behaviac.bt_" + name.Replace('/', '_').Replace('-', '_');
                Type t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(cls)).FirstOrDefault(x => x != null);
                if (t == null)
                {
                    Agent.LogMessage("failed to load behavior tree '" + name + "': no " + cls);
                    return null;
                }
                if (m_loader == null)
                {
                    BehaviorLoader loader = (BehaviorLoader)Activator.CreateInstance(AllTypes().First(x => x.IsSubclassOf(typeof(BehaviorLoader)) && !x.IsAbstract));
                    loader.Load();
                    m_loader = loader;
                }
                build = m_builders[name] = t.GetMethod("build_behavior_tree");
            }
            BehaviorTree bt = new BehaviorTree();
            return (bool)build.Invoke(null, new object[] { bt }) ? bt : null;
        }

        public void Cleanup()
        {
            if (m_loader != null)
                m_loader.UnLoad();
            m_loader = null;
            m_builders.Clear();
        }

        // the designer's debugger link is not part of this stand-in: nothing to send
        public void DebugUpdate() { }
    }
}
