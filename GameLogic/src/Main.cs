/*
 * Add-in entry point that builds the scene, player and AI logic objects and the input and camera
 * singletons in Initialize, and tears them down in Uninitialize. Each call to Activate is
 * forwarded to the AI logic. Both lifecycle methods catch any exception, log it and return false,
 * so a failure part way through leaves the later steps undone.
 */
using System;
using Script;

namespace GameLogic
{
    public class Main : MarshalByRefObject, Script.IAddin
    {
        PlayerLogic m_playerLogic;
        SceneLogic m_sceneLogic;
        AILogic m_aiLogic;

        /// <summary>
        ///   每帧都会激活一次，有的时候如果接受一个消息后，想立即知道下一个要处理
        ///   的消息是什么，不想等待下一帧，那么可以显式地调用Activate。
        /// </summary>
        public void Activate()
        {
            // Only the AI logic is ticked here, and it needs Initialize to have got as far as
            // creating m_aiLogic.
            m_aiLogic.Activate();
        }

        /// <summary>
        ///   初始化
        /// </summary>
        /// <param name="G">_G table</param>
        /// <returns></returns>
        public bool Initialize(Script.Table G)
        {
            try
            {
                Debug.Output("Game Logic Begin..........................");

                // Scene logic receives the _G table first; the player and AI logic objects after
                // it take no arguments.
                m_sceneLogic = new SceneLogic();
                m_sceneLogic.Initialize(G);

                m_playerLogic = new PlayerLogic();
                m_playerLogic.Initialize();

                m_aiLogic = new AILogic();
                m_aiLogic.Initialize();

				GameObject.InputControl.Instance.Initialize();
                GameObject.Camera.Instance.Initialize();
            }
            catch (Exception e)
            {
                Debug.Error(e.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        ///   析构
        /// </summary>
        /// <returns></returns>
        public bool Uninitialize()
        {
            try
            {
                // Teardown order differs from setup: player, scene, AI, then camera before input.
                m_playerLogic.Uninitialize();
                m_sceneLogic.Uninitialize();
                m_aiLogic.Uninitialize();

                GameObject.Camera.Instance.Uninitialize();
				GameObject.InputControl.Instance.Uninitialize();

				Debug.Output("Game Logic End..........................");
            }
            catch (Exception e)
            {
                Debug.Error(e.ToString());
                return false;
            }
            return true;
        }
    }
}
