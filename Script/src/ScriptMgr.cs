/*
 * Loads a fixed set of five script assemblies, creates the named class in each as an IAddin and
 * initializes it with the shared Table. Each tick it then calls Activate on every addin that
 * loaded. A FileSystemWatcher on the Script folder reloads a script whose DLL changes, comparing
 * MD5 hashes so repeated notifications for one copy reload it only once. The tick loop and the
 * watcher callback both lock m_lstScript, so a reload never swaps an addin while Activate is
 * iterating. Events bypass the addins and go to a GameWorldEvent created here.
 */
using System;
using System.Text;
using System.Runtime.Remoting.Lifetime;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using GameEvent;
using System.Security.Cryptography;

namespace Script
{
    /// <summary>
    /// Per-script state: the file name that watcher events are matched against, the class to
    /// create, the hash of the loaded file and the live addin.
    /// </summary>
    class ScriptUnit
    {
        public String Name { get; set; }
        public AppDomain Domain { get; set; }
        public IAddin Addin { get; set; }
        public String MD5 { get; set; }
        public String ClassName { get; set; }
        public System.Reflection.Assembly Ass { get; set; }
        public System.Type T { get; set; }
    }
    public class ScriptMgr
    {
        private GameWorldEvent _GW;
        private FileSystemWatcher m_Watcher;
        private Table _G;
        /// <summary>
        /// Rows of (relative DLL path, full class name); the relative paths resolve against the
        /// current working directory.
        /// </summary>
        private string[,] m_arrScriptPath;

        private List<ScriptUnit> m_lstScript;

        public bool Initialize(Table G)
        {
            try
            {
                _G = G;
                _GW = new GameWorldEvent();
                m_lstScript = new List<ScriptUnit>();

                m_arrScriptPath = new string[5, 2]
                {
                    { @"Script\GameWorldEvent.dll", "GameEvent.GameWorldEvent"}, 
                    { @"Script\SelfVerifying.dll", @"Script.SelfVerifying" }, 
                    { @"Script\GameLogic.dll", @"GameLogic.Main" }, 
                    { @"Script\StateMachine.dll", @"StateMachine.Dispatcher" },
                    { @"Script\AnimationDriver.dll", @"AnimationDriver.Dispatcher" }
                };

                LoadScripts();
                WatchScriptDirectory();
            }
            catch (System.Exception ex)
            {
                // The exception is dropped and the caller sees only false.
                string strError = ex.Message;
                return false;
            }
            return true;
        }
        public bool Uninitialize()
        {
            try
            {
                // UnloadScript catches its own errors, so one script that fails to tear down does
                // not stop the rest.
                m_lstScript.ForEach(UnloadScript);
                m_lstScript.Clear();
            }
            catch (System.Exception)
            {
                return true;
            }
            return true;
        }
        public bool Activate(uint uTick)
        {
            lock (m_lstScript)
            {
                for (int i = 0; i < m_lstScript.Count; ++i)
                {
                    // Units whose load failed keep a null Addin and are skipped.
                    if (m_lstScript[i].Addin != null)
                        m_lstScript[i].Addin.Activate();
                }
            }
            return true;
        }
        public bool FireEvent(string strEvent, object[] arrArgs)
        {
            try
            {
                _GW.FireEvent(strEvent, arrArgs);
            }
            catch(Exception ex)
            {
                Debug.Error(ex.ToString());
                return false;
            }
            return true;
        }
        private void LoadScripts()
        {
            for (int i = 0; i < m_arrScriptPath.GetLength(0); ++i)
            {
                ScriptUnit scrunit = new ScriptUnit();
                LoadScript(scrunit, m_arrScriptPath[i, 0], m_arrScriptPath[i, 1], null);
                // A unit is added even when its load failed, so a later change to its file can
                // still reload it by name.
                m_lstScript.Add(scrunit);
            }
        }
        private void LoadScript(ScriptUnit unit, string strPath, string strClassName, string strMD5)
        {
            // The stored name is the bare file name, e.g. Script\GameLogic.dll gives
            // GameLogic.dll, which is what ReloadScript compares.
            unit.Name = System.IO.Path.GetFileName(strPath.Replace('\\', '/'));
            unit.ClassName = strClassName;
            // A reload passes the hash it has already computed; a first load hashes the file here.
            unit.MD5 = strMD5 ?? GetMD5FromFile(strPath);
            try
            {
                // 从文件字节载入，重载时得到新程序集且文件可被替换；GameWorldEvent 由 Script 自身引用，只载入一份
                unit.Ass = unit.Name == "GameWorldEvent.dll" ? System.Reflection.Assembly.LoadFrom(strPath) : System.Reflection.Assembly.Load(File.ReadAllBytes(strPath));
                unit.T = unit.Ass.GetType(strClassName);
                unit.Addin = (IAddin)Activator.CreateInstance(unit.T, null);
                unit.Addin.Initialize(_G);
            }
            catch (Exception ex)
            {
                string strLog = "Failed to Load Script " + strPath + " Error Message " + ex.Message;
                Debug.Error(strLog);
                return;
            }
            string strSucLog = "Load Script " + strPath + " Succeed.";
        }
        private void UnloadScript(ScriptUnit unit)
        {
            try
            {
                if (unit.Addin != null)
                {
                    unit.Addin.Uninitialize();
                }
                AppDomain.Unload(unit.Domain);
                unit.Domain = null;
                unit.Addin = null;
                unit.MD5 = null;
                unit.Name = null;
            }
            catch (Exception)
            {
                unit.Domain = null;
                unit.Addin = null;
                unit.MD5 = null;
                unit.Name = null;
            }
        }
        /// <summary>
        /// Reuses the same unit object, so its place in m_lstScript and its class name are kept; if
        /// loading fails, LoadScript logs it and Addin stays null.
        /// </summary>
        private void ReloadScript(ScriptUnit unit, string strPath, string strMD5)
        {
            try
            {
                UnloadScript(unit);
                LoadScript(unit, strPath, unit.ClassName, strMD5);
            }
            catch (Exception)
            {
            }
        }
        private void ReloadScript(string strPath)
        {
            try
            {
                strPath = strPath.Normalize();
                string strName = System.IO.Path.GetFileName(strPath);
                for (int i = 0; i < m_lstScript.Count; ++i)
                {
                    // Matches on file name only; with subdirectories watched, a DLL of the same
                    // name anywhere under Script also reloads this unit.
                    if (m_lstScript[i].Name.Equals(strName))
                    {
                        string strMD5 = GetMD5FromFile(strPath);
                        // An unchanged hash means the change was already handled: a copy that
                        // raises two Changed events reloads on the first and stops here on the
                        // second.
                        if (m_lstScript[i].MD5.Equals(strMD5))
                            break;
                        ReloadScript(m_lstScript[i], strPath, strMD5);
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        private void WatchScriptDirectory()
        {
            try
            {
                m_Watcher = new FileSystemWatcher();
                string appPath = AppDomain.CurrentDomain.BaseDirectory; //获取应用程序的路径
                // Watches BaseDirectory/../Script and, through IncludeSubdirectories, everything
                // beneath it for DLL writes; setup errors are swallowed and leave hot reload off.
                string scriptPath = Path.Combine(appPath, "..", "Script");
                m_Watcher.Path = scriptPath;
                m_Watcher.Filter = "*.dll";
                m_Watcher.Changed += new FileSystemEventHandler(M_Watcher_Changed);
                m_Watcher.EnableRaisingEvents = true;
                m_Watcher.NotifyFilter = NotifyFilters.LastWrite;
                m_Watcher.IncludeSubdirectories = true;
            }
            catch (Exception)
            {
            }
        }
        private void M_Watcher_Changed(object sender, FileSystemEventArgs e)
        {
            // Runs on a watcher thread, which is why it takes the same lock as Activate.
            lock (m_lstScript) ReloadScript(e.FullPath); // 一次拷贝会有多个改动通知，逐个处理
        }
        private string GetMD5FromFile(string strPath)
        {
            try
            {
                // Sharing ReadWrite and Delete lets the hash be taken while another process still
                // has the file open.
                System.IO.FileStream fs = new System.IO.FileStream(strPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] buff = md5.ComputeHash(fs);
                fs.Close();
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < buff.Length; ++i)
                {
                    // Each byte becomes two lower-case hex digits, e.g. 0x0A gives 0a, so the
                    // 16-byte digest yields a 32-character string.
                    sb.Append(buff[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
