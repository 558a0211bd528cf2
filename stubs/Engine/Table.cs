// Stand-in for the engine's key-value table (Script.Table of the native engine), not the real one.
// 键统一存为字符串（整数键 i 即 "i"），值为 bool/整数/浮点/字符串/向量/矩阵/Table。
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Mathematics;
using Newtonsoft.Json.Linq;

namespace Script
{
    public class Table
    {
        class Data { public List<string> Keys = new List<string>(); public Dictionary<string, object> Values = new Dictionary<string, object>(); public IntPtr Handle; }
        readonly Data m_data;

        public Table() { m_data = new Data(); }
        public Table(string jsonFilePath) : this()
        {
            if (File.Exists(jsonFilePath))
                Load(this, JToken.Parse(File.ReadAllText(jsonFilePath)));
        }
        public unsafe Table(void* p) { m_data = p == null ? new Data() : (Data)GCHandle.FromIntPtr((IntPtr)p).Target; }

        static void Load(Table t, JToken token)
        {
            var items = token is JObject o ? o.Properties().Select(p => new KeyValuePair<string, JToken>(p.Name, p.Value))
                : token.Select((v, i) => new KeyValuePair<string, JToken>(i.ToString(), v));
            foreach (var kv in items)
            {
                JToken v = kv.Value;
                if (v is JContainer) { var sub = new Table(); Load(sub, v); t.Set(kv.Key, sub); }
                else if (v.Type == JTokenType.Integer) t.Set(kv.Key, (long)v);
                else if (v.Type == JTokenType.Float) t.Set(kv.Key, (float)v);
                else if (v.Type == JTokenType.Boolean) t.Set(kv.Key, (bool)v);
                else if (v.Type != JTokenType.Null) t.Set(kv.Key, (string)v);
            }
        }

        public unsafe void* GetReferencePtr()
        {
            if (m_data.Handle == IntPtr.Zero) m_data.Handle = GCHandle.ToIntPtr(GCHandle.Alloc(m_data));
            return (void*)m_data.Handle;
        }
        public unsafe void* GetKVTablePtr() { return GetReferencePtr(); }
        public override bool Equals(object o) { return o is Table && ((Table)o).m_data == m_data; }
        public override int GetHashCode() { return m_data.GetHashCode(); }

        public void Set(object key, object value)
        {
            string k = key.ToString();
            if (!m_data.Values.ContainsKey(k)) m_data.Keys.Add(k);
            m_data.Values[k] = value;
        }
        public Table Set(object key) { Table t = new Table(); Set(key, t); return t; }
        public object Get(object key) { object v; return m_data.Values.TryGetValue(key.ToString(), out v) ? v : null; }
        public T Get<T>(object key, T defaultValue) { object v = Get(key); return v == null ? defaultValue : (T)Convert.ChangeType(v, typeof(T)); }
        public bool Has(object key) { return m_data.Values.ContainsKey(key.ToString()); }
        public void Clear(object key) { if (m_data.Values.Remove(key.ToString())) m_data.Keys.Remove(key.ToString()); }
        public uint GetCount() { return (uint)m_data.Keys.Count; }
        public bool IsEmpty() { return m_data.Keys.Count == 0; }
        public bool IsValid() { return true; }

        public Element GetElement(object key) { return new Element(Get(key)); }
        public Table GetTable(object key) { return Get(key) as Table; }
        public string GetString(object key) { object v = Get(key); return v == null ? null : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture); }
        public bool GetBool(object key) { return GetInteger(key) != 0; }
        public int GetInteger(object key) { object v = Get(key); return v == null ? 0 : Convert.ToInt32(v is string ? double.Parse((string)v) : v); }
        public long GetInteger64(object key) { object v = Get(key); return v == null ? 0 : Convert.ToInt64(v is string ? double.Parse((string)v) : v); }
        public float GetFloat(object key) { object v = Get(key); return v == null ? 0 : Convert.ToSingle(v); }
        public Vector2 GetFloat2(object key) { float[] f = Floats(key, 2); return new Vector2(f[0], f[1]); }
        public Vector3 GetFloat3(object key) { float[] f = Floats(key, 3); return new Vector3(f[0], f[1], f[2]); }
        public Vector4 GetFloat4(object key) { float[] f = Floats(key, 4); return new Vector4(f[0], f[1], f[2], f[3]); }
        public Matrix GetFloat4x4(object key) { object v = Get(key); return v is Matrix ? (Matrix)v : new Matrix(); }

        // 向量可存为向量值，或为 {X,Y,Z,W} / [x,y,z,w] 形式的子表
        float[] Floats(object key, int n)
        {
            object v = Get(key);
            if (v is Vector2) { var a = (Vector2)v; return new[] { a.X, a.Y }; }
            if (v is Vector3) { var a = (Vector3)v; return new[] { a.X, a.Y, a.Z }; }
            if (v is Vector4) { var a = (Vector4)v; return new[] { a.X, a.Y, a.Z, a.W }; }
            var r = new float[n];
            Table t = v as Table;
            for (int i = 0; t != null && i < n; i++)
                r[i] = t.Has(i) ? t.GetFloat(i) : t.GetFloat("XYZW"[i].ToString());
            return r;
        }

        public Iterator Begin() { return m_data.Keys.Count > 0 ? new Iterator(this, 0) : null; }
        public Iterator Next(Iterator it) { return it.Index + 1 < m_data.Keys.Count ? new Iterator(this, it.Index + 1) : null; }

        public class Iterator
        {
            readonly Table m_table;
            public readonly int Index;
            internal Iterator(Table t, int i) { m_table = t; Index = i; }
            public string GetKey() { return m_table.m_data.Keys[Index]; }
            public string GetString() { return m_table.GetString(GetKey()); }
            public int GetInteger() { return m_table.GetInteger(GetKey()); }
            public float GetFloat() { return m_table.GetFloat(GetKey()); }
            public Table GetTable() { return m_table.GetTable(GetKey()); }
        }

        public class Element
        {
            readonly object m_value;
            public Element(object v) { m_value = v; }
            // 0 空, 1 布尔, 2 表, 3 整数, 4 浮点, 5 字符串, 6 float2, 7 float3, 8 float4, 9 float4x4
            public new int GetType()
            {
                object v = m_value;
                return v == null ? 0 : v is bool ? 1 : v is Table ? 2 : v is float || v is double ? 4 : v is string ? 5
                    : v is Vector2 ? 6 : v is Vector3 ? 7 : v is Vector4 ? 8 : v is Matrix ? 9 : 3;
            }
        }

        public override string ToString()
        {
            return "{" + string.Join(", ", m_data.Keys.Select(k => k + "=" + (m_data.Values[k] is Table && m_data.Values[k] != (object)this ? m_data.Values[k].ToString() : Convert.ToString(m_data.Values[k], System.Globalization.CultureInfo.InvariantCulture)))) + "}";
        }
    }
}
