// Stands in for the behaviac runtime library (agent meta registry, method/property wrappers, comparers): written from what BehaviacAI calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace behaviac
{
    public interface IValue { }

    public class CValue<T> : IValue
    {
        public T value;
    }

    public interface IInstanceMember
    {
        object GetValueObject(Agent self);
    }

    public abstract class CInstanceMember<T> : IInstanceMember
    {
        public abstract T GetValue(Agent self);
        public virtual void Run(Agent self) { }
        public object GetValueObject(Agent self) { return GetValue(self); }
    }

    public class CInstanceConst<T> : CInstanceMember<T>
    {
        protected T _value;

        public CInstanceConst(string typeName, string valueStr)
        {
            _value = (T)AgentMeta.Parse(typeof(T), valueStr);
        }

        public override T GetValue(Agent self) { return _value; }
    }

    public interface IProperty
    {
        object GetValueObject(Agent self);
    }

    public class CMemberProperty<T> : IProperty
    {
        private string m_name;
        private Action<Agent, T> m_setter;
        private Func<Agent, T> m_getter;

        public CMemberProperty(string name, Action<Agent, T> setter, Func<Agent, T> getter)
        {
            m_name = name;
            m_setter = setter;
            m_getter = getter;
        }

        /// <summary>
        /// This stub only reads the value: the setter is stored and nothing here calls it, whereas
        /// behaviac's member properties can also write values through SetValue.
        /// </summary>
        public object GetValueObject(Agent self) { return m_getter(self); }
    }

    public interface IMethod
    {
        IMethod Clone();
        void Load(string instance, string[] paramStrs);
        void Run(Agent self);
    }

    public abstract class CAgentMethodVoidBase : IMethod
    {
        protected string _instance;
        public CAgentMethodVoidBase() { }
        public CAgentMethodVoidBase(CAgentMethodVoidBase rhs) { _instance = rhs._instance; }
        public abstract IMethod Clone();
        public abstract void Load(string instance, string[] paramStrs);
        public abstract void Run(Agent self);
    }

    public abstract class CAgentMethodBase<T> : CAgentMethodVoidBase
    {
        protected CValue<T> _returnValue = new CValue<T>();
        public CAgentMethodBase() { }
        public CAgentMethodBase(CAgentMethodBase<T> rhs) : base(rhs) { }

        // runs the method on its first parameter's value; generated wrappers supply it
        public virtual IValue GetIValue(Agent self, IInstanceMember firstParam)
        {
            Run(self);
            return _returnValue;
        }
    }

    // the registered lambdas: (agent, params...) or, for static methods, (params...)
    public class CAgentMethodDelegate : IMethod
    {
        private Delegate m_fn;
        private bool m_static;
        private string m_instance;
        private IInstanceMember[] m_params;
        private object m_result;

        public CAgentMethodDelegate(Delegate fn, bool isStatic = false)
        {
            m_fn = fn;
            m_static = isStatic;
        }

        public IMethod Clone() { return (IMethod)MemberwiseClone(); }

        public void Load(string instance, string[] paramStrs)
        {
            m_instance = instance;
            var types = m_fn.GetType().GetMethod("Invoke").GetParameters().Skip(m_static ? 0 : 1).ToArray();
            m_params = paramStrs.Select((s, i) => AgentMeta.ParseProperty(types[i].ParameterType, s)).ToArray();
        }

        public void Run(Agent self)
        {
            var args = m_params.Select(p => p.GetValueObject(self));
            if (!m_static)
                args = new object[] { Utils.GetParentAgent(self, m_instance) }.Concat(args);
            m_result = m_fn.DynamicInvoke(args.ToArray());
        }
    }

    public class CAgentMethod<R> : CAgentMethodDelegate { public CAgentMethod(Func<Agent, R> f) : base(f) { } }
    public class CAgentMethod<R, P1> : CAgentMethodDelegate { public CAgentMethod(Func<Agent, P1, R> f) : base(f) { } }
    public class CAgentMethod<R, P1, P2> : CAgentMethodDelegate { public CAgentMethod(Func<Agent, P1, P2, R> f) : base(f) { } }
    public class CAgentMethod<R, P1, P2, P3> : CAgentMethodDelegate { public CAgentMethod(Func<Agent, P1, P2, P3, R> f) : base(f) { } }
    public class CAgentMethod<R, P1, P2, P3, P4> : CAgentMethodDelegate { public CAgentMethod(Func<Agent, P1, P2, P3, P4, R> f) : base(f) { } }
    public class CAgentMethod<R, P1, P2, P3, P4, P5, P6> : CAgentMethodDelegate { public CAgentMethod(Func<Agent, P1, P2, P3, P4, P5, P6, R> f) : base(f) { } }
    public class CAgentMethod<R, P1, P2, P3, P4, P5, P6, P7> : CAgentMethodDelegate { public CAgentMethod(Func<Agent, P1, P2, P3, P4, P5, P6, P7, R> f) : base(f) { } }
    public class CAgentMethodVoid : CAgentMethodDelegate { public CAgentMethodVoid(Action<Agent> f) : base(f) { } }
    public class CAgentMethodVoid<P1> : CAgentMethodDelegate { public CAgentMethodVoid(Action<Agent, P1> f) : base(f) { } }
    public class CAgentMethodVoid<P1, P2> : CAgentMethodDelegate { public CAgentMethodVoid(Action<Agent, P1, P2> f) : base(f) { } }
    public class CAgentMethodVoid<P1, P2, P3> : CAgentMethodDelegate { public CAgentMethodVoid(Action<Agent, P1, P2, P3> f) : base(f) { } }
    public class CAgentMethodVoid<P1, P2, P3, P4, P5, P6> : CAgentMethodDelegate { public CAgentMethodVoid(Action<Agent, P1, P2, P3, P4, P5, P6> f) : base(f) { } }
    public class CAgentStaticMethodVoid<P1> : CAgentMethodDelegate { public CAgentStaticMethodVoid(Action<P1> f) : base(f, true) { } }

    public class AgentMeta
    {
        public static uint TotalSignature;
        public static Dictionary<uint, AgentMeta> _AgentMetas_ = new Dictionary<uint, AgentMeta>();

        private static Dictionary<string, Type> ms_types = new Dictionary<string, Type>
        {
            { "bool", typeof(bool) }, { "int", typeof(int) }, { "uint", typeof(uint) }, { "long", typeof(long) },
            { "ulong", typeof(ulong) }, { "float", typeof(float) }, { "double", typeof(double) }, { "string", typeof(string) },
        };

        private uint m_signature;
        private Dictionary<uint, IMethod> m_methods = new Dictionary<uint, IMethod>();
        private Dictionary<uint, IProperty> m_properties = new Dictionary<uint, IProperty>();

        public AgentMeta(uint signature) { m_signature = signature; }

        public void RegisterMethod(uint methodId, IMethod method) { m_methods[methodId] = method; }
        public void RegisterMemberProperty(uint propertyId, IProperty property) { m_properties[propertyId] = property; }

        public static void Register<T>(string typeName) { ms_types[typeName] = typeof(T); }
        public static void UnRegister<T>(string typeName) { ms_types.Remove(typeName); }

        // the ids the exporter wrote: CRC-32 (poly 0xEDB88320, start ~0, no final xor) over the name followed by its length
        public static uint MakeId(string name)
        {
            uint crc = 0xFFFFFFFF;
            foreach (char c in name + (char)name.Length)
            {
                crc ^= (byte)c;
                for (int k = 0; k < 8; k++)
                    crc = (crc >> 1) ^ ((crc & 1) != 0 ? 0xEDB88320u : 0);
            }
            return crc;
        }

        private static AgentMeta GetMeta(string className)
        {
            AgentMeta meta;
            return _AgentMetas_.TryGetValue(MakeId(className), out meta) ? meta : null;
        }

        // the agent's own class first, then behaviac.Agent
        private static T Find<T>(string className, string name, Func<AgentMeta, Dictionary<uint, T>> table) where T : class
        {
            T found;
            foreach (AgentMeta meta in new[] { GetMeta(className), GetMeta("behaviac.Agent") })
                if (meta != null && table(meta).TryGetValue(MakeId(name), out found))
                    return found;
            return null;
        }

        internal static IProperty GetProperty(Agent agent, string name)
        {
            return Find(agent.GetType().FullName, name, m => m.m_properties);
        }

        internal static Type GetType(string typeName)
        {
            Type t;
            return ms_types.TryGetValue(typeName, out t) ? t : typeof(object);
        }

        internal static object Parse(Type t, string s)
        {
            if (t == typeof(string))
                return s.Trim('"');
            if (t.IsEnum)
                return Enum.Parse(t, s);
            if (typeof(IConvertible).IsAssignableFrom(t))
                return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
            return t.IsValueType ? Activator.CreateInstance(t) : null;
        }

        internal static object ConvertTo(object v, Type t)
        {
            return v is IConvertible && !t.IsInstanceOfType(v) && typeof(IConvertible).IsAssignableFrom(t) ? Convert.ChangeType(v, t, CultureInfo.InvariantCulture) : v;
        }

        public static IMethod ParseMethod(string valueStr)
        {
            string methodName = null;
            return ParseMethod(valueStr, ref methodName);
        }

        // "Self.behaviac::NPC::beHit(0,\"\",0)": instance, class, method name and constant arguments
        public static IMethod ParseMethod(string valueStr, ref string methodName)
        {
            int open = valueStr.IndexOf('(');
            string head = valueStr.Substring(0, open);
            int dot = head.IndexOf('.');
            int sep = head.LastIndexOf("::");
            string className = head.Substring(dot + 1, sep - dot - 1).Replace("::", ".");
            methodName = head.Substring(sep + 2);
            IMethod m = Find(className, methodName, meta => meta.m_methods);
            if (m == null)
            {
                Agent.LogMessage("no method " + className + "::" + methodName);
                return null;
            }
            m = m.Clone();
            m.Load(head.Substring(0, dot), SplitParams(valueStr.Substring(open + 1, valueStr.LastIndexOf(')') - open - 1)));
            return m;
        }

        private static string[] SplitParams(string s)
        {
            var list = new List<string>();
            int depth = 0, start = 0;
            bool quoted = false;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '"') quoted = !quoted;
                else if (!quoted && c == '{') depth++;
                else if (!quoted && c == '}') depth--;
                else if (!quoted && depth == 0 && c == ',')
                {
                    list.Add(s.Substring(start, i - start));
                    start = i + 1;
                }
            }
            if (s.Length > 0)
                list.Add(s.Substring(start));
            return list.ToArray();
        }

        public static CInstanceMember<T> ParseProperty<T>(string valueStr)
        {
            return new CInstanceConst<T>(typeof(T).FullName, valueStr);
        }

        internal static IInstanceMember ParseProperty(Type t, string valueStr)
        {
            return (IInstanceMember)Activator.CreateInstance(typeof(CInstanceConst<>).MakeGenericType(t), t.FullName, valueStr);
        }
    }

    public static class AgentMetaVisitor
    {
        public static object GetProperty(Agent agent, string propertyName)
        {
            return AgentMeta.GetProperty(agent, propertyName).GetValueObject(agent);
        }
    }

    public abstract class ICompareValue<T>
    {
        public abstract bool Equal(T lhs, T rhs);
        public abstract bool NotEqual(T lhs, T rhs);
        public virtual bool Greater(T lhs, T rhs) { return Comparer<T>.Default.Compare(lhs, rhs) > 0; }
        public virtual bool GreaterEqual(T lhs, T rhs) { return Comparer<T>.Default.Compare(lhs, rhs) >= 0; }
        public virtual bool Less(T lhs, T rhs) { return Comparer<T>.Default.Compare(lhs, rhs) < 0; }
        public virtual bool LessEqual(T lhs, T rhs) { return Comparer<T>.Default.Compare(lhs, rhs) <= 0; }
    }

    public static class ComparerRegister
    {
        private static Dictionary<Type, object> ms_comparers = new Dictionary<Type, object>();

        public static void RegisterType<T, TCompare>() where TCompare : ICompareValue<T>, new()
        {
            ms_comparers[typeof(T)] = new TCompare();
        }
    }
}
