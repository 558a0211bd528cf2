// Stand-in for the HTML UI bridge (Hummingbird UI proxy of the engine), not the real one.
// What the scripts send to the UI is printed; a UI event the host sends reaches the handlers registered for it.
using System;
using System.Collections.Generic;
using Script;

namespace hbui
{
    public delegate void EventHandler(Table param);

    public static class App
    {
        static readonly Dictionary<string, EventHandler> s_handlers = new Dictionary<string, EventHandler>();

        public static void TriggerEvent(string name) { TriggerEvent(name, null, false); }
        public static void TriggerEvent(string name, Table param, bool immediately)
        {
            Console.WriteLine("[UI] " + name + " " + param);
        }
        public static void RegisterForEvent(string name, EventHandler handler)
        {
            EventHandler h;
            s_handlers.TryGetValue(name, out h);
            s_handlers[name] = h + handler;
        }
        public static void UnregisterFromEvent(string name, EventHandler handler)
        {
            EventHandler h;
            if (s_handlers.TryGetValue(name, out h)) s_handlers[name] = h - handler;
        }
        // 宿主发给脚本的界面事件
        public static bool Send(string name, Table param)
        {
            EventHandler h;
            if (!s_handlers.TryGetValue(name, out h) || h == null) return false;
            h(param);
            return true;
        }
    }
}

namespace HummingbirdUIProxyx64
{
    // 界面代理程序集的命名空间（004 以别名 hbui 引用）
    public delegate void EventHandler(Table param);
}
