/*
 * Drives the scene's script layer. Initialize builds the script manager and then the plugin
 * manager. Activate passes each tick to both in that order, FireEvent passes events only to the
 * script manager, and Uninitialize tears both down in reverse order. Every public method reports
 * failure as false instead of throwing, and all but Activate log the exception message.
 */
using System;
using CSScriptLibrary;

namespace Script
{
    /// <summary>
    /// 游戏场景核心
    /// </summary>
    public class Core
    {
        private ScriptMgr m_ScriptMgr;
        private PluginMgr m_PluginMgr;

        /// <summary>
        /// Returns false as soon as one manager fails; a script manager that already succeeded is
        /// left in place rather than undone.
        /// </summary>
        public bool Initialize(Table G)
        {
            try
            {
                m_ScriptMgr = new ScriptMgr();
                if(false == m_ScriptMgr.Initialize(G))
                    return false;
                
                m_PluginMgr = new PluginMgr();
                if(false == m_PluginMgr.Load())
                    return false;
            }
            catch (Exception ex)
            {
                Debug.Error(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Plugins go before scripts, the reverse of setup, and each field is nulled so a second
        /// call skips both blocks.
        /// </summary>
        public bool Uninitialize()
        {
            try
            { 
                if(m_PluginMgr != null)
                {
                    m_PluginMgr.Unload();
                    m_PluginMgr = null;
                }

                if(m_ScriptMgr != null)
                {
                    m_ScriptMgr.Uninitialize();
                    m_ScriptMgr = null;
                }
            }
            catch (Exception ex)
            {
                Debug.Error(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Called once per tick; any exception from either manager becomes a false result with
        /// nothing logged.
        /// </summary>
        public bool Activate(uint uTick)
        {
            try
            {
                m_ScriptMgr.Activate(uTick);
                m_PluginMgr.Update(uTick);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public bool FireEvent(string strEvent, object[] arrArgs)
        {
            try
            {
                m_ScriptMgr.FireEvent(strEvent, arrArgs);
            }
            catch (Exception ex)
            {
                Debug.Error(ex.Message);
                return false;
            }
            return true;
        }
    }
}
