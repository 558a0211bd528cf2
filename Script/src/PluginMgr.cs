/*
 * Finds plugin files in a Plugins folder beside the application's Script folder. It keeps C#
 * sources and any assembly with an instantiable IPlugin type, and creates one instance per
 * exported IPlugin type. Each plugin call (Load, Update, Unload) runs on its own Task. m_tasks
 * remembers each plugin's latest task, so Update never starts a second call while one is still
 * running and Unload is chained after it. Load must run before Update and Unload, which only walk
 * m_plugins.
 */
using ScriptPlugin;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using CSScriptLibrary;
using System.Linq;

namespace Script
{
    public class PluginMgr
    {
        /// <summary>
        /// One entry per exported IPlugin type, so a single file can contribute several plugins.
        /// </summary>
        private List<IPlugin> m_plugins = new List<IPlugin>();
        private Dictionary<IPlugin, Task> m_tasks = new Dictionary<IPlugin, Task>();
        public bool Load()
        {
            var files = findPlugins();
            files = filterInvalidPlugin(files);
            
            foreach(var file in files)
            {
                try
                {
                    Assembly asm = null;
                    var ext = Path.GetExtension(file);
                    if (ext == ".cs") 
                    {
                        // Compiles the source at run time; .cs files reach this point without the
                        // instantiation check that assemblies get.
                        asm = CSScript.Load(file); //从脚本文件加载 
                    }
                    else if (ext == ".dll")
                    {
                        string appPath = file;
                        string fileName = Path.GetFileNameWithoutExtension(appPath);
                        if (fileName != string.Empty)
                        {
                            asm = Assembly.LoadFile(appPath);
                        }
                    }
                    else 
                    {
                        continue;
                    }

                    // Any failure in this file, including a compile error, is logged and only this
                    // file is skipped; plugins already collected stay.
                    var types = asm.GetExportedTypes();
                    foreach (Type t in types)
                    {
                        // Matches the interface by simple name only; a type whose IPlugin is a
                        // different interface fails the cast, and the catch skips the rest of that
                        // file.
                        if(t.GetInterface("IPlugin") != null)
                        {
                            var plugin = (IPlugin)(Activator.CreateInstance(t));
                            m_plugins.Add(plugin);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Debug.Error(ex.Message);
                    continue;
                }
            }

            foreach(var plugin in m_plugins)
            {
                // Load runs asynchronously and its task is recorded, so this plugin's first Update
                // waits until Load has finished.
                var task = new Task(()=>{plugin.Load();});
                m_tasks[plugin] = task;
                task.Start();
            }

            return true;
        }

        public bool Unload()
        {
            foreach(var plugin in m_plugins)
            {
                Task last;
                if (m_tasks.TryGetValue(plugin, out last))
                {
                    // Unload is chained after the recorded task, so it never overlaps that
                    // plugin's Load or Update; the continuation is not awaited.
                    last.ContinueWith(t => { plugin.Unload(); });
                    continue;
                }
                var task = new Task(()=>{plugin.Unload();});
                task.Start();
            }
            // Both lists are cleared without waiting, while the chained Unload tasks still hold
            // their own plugin references.
            m_plugins.Clear();
            m_tasks.Clear();
            return true;
        }

        public void Update(uint uTick)
        {
            foreach(var plugin in m_plugins)
            {
                Task last;
                // A plugin whose previous call is still running skips this tick instead of
                // queueing, so a slow plugin gets fewer Update calls than there are ticks.
                if (m_tasks.TryGetValue(plugin, out last) && !last.IsCompleted)
                {
                    continue;
                }
                var task = new Task(()=>{plugin.Update();});
                m_tasks[plugin] = task;
                task.Start();
            }
        }

        private List<string> findPlugins()
        {
            List<string> files = new List<string>();
            try
            {
                string appPath = AppDomain.CurrentDomain.BaseDirectory; //获取应用程序的路径
                // Resolves to BaseDirectory/../Script/Plugins; a missing folder throws, is logged,
                // and gives an empty list.
                string scriptPath = Path.Combine(Path.Combine(appPath, "..\\Script\\"), "Plugins"); //循环该文件夹下的文件
                var dllFiles = Directory.GetFiles(scriptPath).Where(s => s.EndsWith(".dll") || s.EndsWith(".cs"));
                foreach(var dll in dllFiles)
                {
                    files.Add(dll);
                }

            }
            catch (Exception ex)
            {
                Debug.Error(ex.Message);
            }
            return files;
        }
        /// <summary>
        /// Returns an instance only for a public, non-abstract class implementing the named
        /// interface, built with the constructor matching param; any mismatch or exception gives
        /// null.
        /// </summary>
        private object loadObject(Assembly asm, string className, string interfaceName, object[] param)
        {
            try
            {
                Type type = asm.GetType(className);
                if (type == null || !type.IsClass || !type.IsPublic || type.IsAbstract
                    || type.GetInterface(interfaceName) == null)
                {
                    return null;
                }
                object obj = Activator.CreateInstance(type, param);
                if (null == obj)
                {
                    return null;
                }

                return obj;
            }
            catch
            {
                return null;
            }
        }

        private List<string> filterInvalidPlugin(List<string> pluginFiles)
        {
            string plugInterface = typeof(IPlugin).FullName;
            List<string> files = new List<string>();
            foreach (var file in pluginFiles)
            {
                try
                {
                    if(Path.GetExtension(file) == ".cs") 
                    {
                        files.Add(file);
                        continue;
                    }
                    else if(Path.GetExtension(file) == ".dll") 
                    {
                        var asm = Assembly.LoadFile(file);
                        var asmTypes = asm.GetExportedTypes();
                        foreach(Type t in asmTypes)
                        {
                            string className = t.FullName;
                            // Creates a throwaway instance only to prove that one type can be
                            // built; the file is kept at its first success.
                            object obj = loadObject(asm, className, plugInterface, null);
                            if(obj != null)
                            {
                                files.Add(file);
                                break;
                            }
                        }
                    }
                    
                }
                catch 
                {
                    // A file that fails to load is logged and dropped, and the files after it are
                    // still checked.
                    Debug.Error(file + "插件不是有效的");
                }
            }
            return files;
        }
    }
}
