/*
 * Hooks a logging handler onto each of three game-world events when the add-in is initialized, and
 * unhooks them again on uninitialize. Each handler only writes a debug line; the scene-loaded
 * handler also reports the scene's ID. Deriving from MarshalByRefObject lets the host call the
 * add-in by reference across AppDomain boundaries. Initialize must run before the events can reach
 * the handlers.
 */
using System;

namespace Script
{
    /// 说明：
    /// 本示例程序比较复杂，实现了如下功能：
    /// 1.实现了IAddin接口
    /// 2.继承MarshalByRefObject类，实现跨AppDomain交互
    /// 
    /// 另外：
    /// 由于本示例功能很多相对较为复杂，此处先简单介绍：
    /// 本示例程序可作为一个简单的测试用例，即
    /// 当某个游戏定义的事件发生时，执行预定义的操作。
    public class SelfVerifying : MarshalByRefObject, IAddin
    {
        /// <summary>
        /// 初始化场景，主要是向事件发生器添加本脚本品关心的事件
        /// </summary>
        /// <param name="G">Lua中用于指代脚本的全局环境的引用，不必关心</param>
        public bool Initialize(Table G)
        {
            Debug.Output("Self Checking Script Initialize.");

            // 此处将相关的事件处理入口添加到了相应的事件上
            GameEvent.GameWorldEvent.ScriptReadyEvent += new GameEvent.GameWorldEvent.EventHandler(OnScriptReady);
            GameEvent.GameWorldEvent.SceneLoadedEvent += new GameEvent.GameWorldEvent.EventHandler(OnSceneLoaded);
            GameEvent.GameWorldEvent.SceneDestroyEvent += new GameEvent.GameWorldEvent.EventHandler(OnSceneDestroy);

            // Writes through the GameWorld singleton, so the host's world object must already
            // exist when Initialize runs.
            GameWorld.Instance.Output("Self Checking GameWorld Proxy", 1);

            // No failure path exists here, so initialization always reports success.
            return true;
        }

        /// <summary>
        /// 场景卸载事件的处理过程
        /// </summary>
        /// <param name="sender">事件发送者(GameWorld类实例)</param>
        /// <param name="args">附带的参数(GameEvent.GameWorldEvent.SceneDestroyArgs类实例)</param>
        void OnSceneDestroy(object sender, EventArgs args)
        {
            Debug.Output("Self Checking Scene Destroy Event.");
        }

        /// <summary>
        /// (游戏退出时)卸载场景的处理过程，主要是注销事件
        /// </summary>
        public bool Uninitialize()
        {
            // 注销事件
            GameEvent.GameWorldEvent.ScriptReadyEvent -= new GameEvent.GameWorldEvent.EventHandler(OnScriptReady);
            // A new delegate still unsubscribes the old one, because delegates compare equal by
            // target and method. If Initialize ran twice, each -= removes only one of the two
            // copies.
            GameEvent.GameWorldEvent.SceneLoadedEvent -= new GameEvent.GameWorldEvent.EventHandler(OnSceneLoaded);
            GameEvent.GameWorldEvent.SceneDestroyEvent -= new GameEvent.GameWorldEvent.EventHandler(OnSceneDestroy);

            return true;
        }

        /// <summary>
        /// 在进入场景后激活脚本/插件后被调用，主要用于在跨Domain调用中保持AppDomain存在
        /// </summary>
        public void Activate()
        {

        }

        /// <summary>
        /// 脚本/插件加载完毕事件处理过程
        /// </summary>
        /// <param name="sender">事件发送者(GameWorld类实例)</param>
        /// <param name="args">附带的参数</param>
        void OnScriptReady(object sender, EventArgs args)
        {
            Debug.Output("Self Checking Script Ready Event.");
        }

        /// <summary>
        /// 场景加载完毕事件处理过程
        /// </summary>
        /// <param name="sender">事件发送者(GameWorld类实例)</param>
        /// <param name="args">附带的参数(GameEvent.GameWorldEvent.SceneLoadedArgs类实例)</param>
        void OnSceneLoaded(object sender, EventArgs args)
        {
            // A direct cast throws InvalidCastException if this event ever delivers arguments of
            // another type.
            GameEvent.GameWorldEvent.SceneLoadedArgs sceneLoadedData = (GameEvent.GameWorldEvent.SceneLoadedArgs)args;
            // 在输出中打印场景加载完毕的提示
            Debug.Output("Scene Loaded [ID]: " + sceneLoadedData.SceneID.ToString());

        }
    }
}
