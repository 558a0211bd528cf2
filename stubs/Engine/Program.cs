// Stand-in for the native game engine's host program, not the real engine: it hosts .NET the way the engine does,
// calls Script.Core by name, and reads commands from a file or standard input:
//   frames N [ms]          run N frames (Core.Activate), ms per frame (default 33)
//   fire Event a1 a2 ...   engine event; arguments: true/false, integers, decimals, x,y,z vectors, else strings
//   ui Event k=v ...       UI event with table fields, sent to the handlers the scripts registered
//   spawn id file.json     engine object with this id, its table loaded from the JSON file
//   scene id | output type scene id the engine reports (SceneReady sets it too) | engine output filter (0 none, 1 all, else that type)
//   dump id                print an engine object's table
//   quit                   Core.Uninitialize
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Mathematics;
using Script;

namespace Script
{
    public static class SemanticGlobal
    {
        public static void CPrintLine(string text) { Console.WriteLine(text); }
    }
}

class Program
{
    static object s_core;

    static object Call(string method, params object[] args)
    {
        return s_core.GetType().GetMethod(method).Invoke(s_core, args);
    }

    static object Arg(string s)
    {
        bool b; long l; float f;
        string[] v = s.Split(',');
        if (v.Length == 3 && v.All(x => float.TryParse(x, NumberStyles.Float, CultureInfo.InvariantCulture, out f)))
            return new Vector3(float.Parse(v[0], CultureInfo.InvariantCulture), float.Parse(v[1], CultureInfo.InvariantCulture), float.Parse(v[2], CultureInfo.InvariantCulture));
        if (bool.TryParse(s, out b)) return b;
        if (long.TryParse(s, out l)) return l;
        if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
        return s;
    }

    static int Main(string[] args)
    {
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
        string dir = Path.GetDirectoryName(typeof(Program).Assembly.Location);
        s_core = Assembly.LoadFrom(Path.Combine(dir, "Script.dll")).CreateInstance("Script.Core");
        // 全局表 _G 取自 run/G.json，作为对象 0（dump 0 可查看）
        Console.WriteLine("[Engine] Initialize " + Call("Initialize", Module1.Spawn(0, new Table("G.json"))));
        uint tick = 0;
        string line;
        while ((line = input.ReadLine()) != null)
        {
            string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0 || w[0].StartsWith("#")) continue;
            switch (w[0])
            {
                case "frames":
                    int ms = w.Length > 2 ? int.Parse(w[2]) : 33;
                    for (int i = 0; i < int.Parse(w[1]); i++) { Thread.Sleep(ms); Call("Activate", tick += (uint)ms); }
                    Thread.Sleep(100);
                    break;
                case "fire":
                    if (w[1] == "SceneReady") Module1.SceneID = uint.Parse(w[3]); // 引擎已载入该场景
                    Call("FireEvent", w[1], w.Skip(2).Select(Arg).ToArray());
                    break;
                case "ui":
                    Table param = new Table();
                    foreach (string kv in w.Skip(2)) param.Set(kv.Split('=')[0], Arg(kv.Substring(kv.IndexOf('=') + 1)));
                    if (!hbui.App.Send(w[1], param)) Console.WriteLine("[Engine] no UI handler for " + w[1]);
                    break;
                case "spawn":
                    Module1.Spawn(ulong.Parse(w[1]), new Table(w[2]));
                    break;
                case "scene": Module1.SceneID = uint.Parse(w[1]); break;
                case "output": Module1.OutputType = int.Parse(w[1]); break;
                case "dump":
                    Table obj;
                    Console.WriteLine("[Engine] object " + w[1] + " " + (Module1.Objects.TryGetValue(ulong.Parse(w[1]), out obj) ? obj.ToString() : "none"));
                    break;
                case "quit":
                    input = TextReader.Null;
                    break;
                default:
                    Console.WriteLine("[Engine] unknown command: " + line);
                    break;
            }
        }
        Console.WriteLine("[Engine] Uninitialize " + Call("Uninitialize"));
        Thread.Sleep(200);
        return 0;
    }
}
