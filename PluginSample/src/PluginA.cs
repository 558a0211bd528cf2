/*
 * Subscribes to scene-data-loaded events to report NPC counts, and polls the scene ID each Update
 * to print it whenever it changes.
 */
using System;
using GameEvent;
using ScriptPlugin;

namespace PluginSample
{
    public class PluginA : IPlugin
    {
        /// <summary>
        /// Last scene ID printed; it starts at 0, so the first nonzero ID Update sees gets printed.
        /// </summary>
        uint m_currentScene;

        public bool Load()
        {
            ScriptEvent.SceneDataLoadedFinishEvent += OnSceneDataLoaded;
            Script.GameWorld.Instance.Output("插件A", 1);
            return true;
        }

        public bool Unload()
        {
            // Removes the same handler Load added, so the event stops calling into this plugin
            // after unloading.
            ScriptEvent.SceneDataLoadedFinishEvent -= OnSceneDataLoaded;
            return true;
        }

        public void Update()
        {
            uint sceneId = Script.GameWorld.Instance.GetCurrentSceneID();
            if (sceneId != m_currentScene)
            {
                m_currentScene = sceneId;
                Script.GameWorld.Instance.Output("PluginA Get Scene ID:" + m_currentScene.ToString(), 1);
            }
        }

        void OnSceneDataLoaded(object sender, EventArgs args)
        {
            int npcCount = GameObject.SceneMgr.GetInstance().GetAllNpc().Count;
            // Scenes with no NPCs produce no output.
            if (npcCount > 0)
            {
                Script.GameWorld.Instance.Output("PluginA Count NPC:" + npcCount.ToString(), 1);
            }
        }

    }
}
