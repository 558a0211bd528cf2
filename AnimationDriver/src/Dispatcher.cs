/*
 * Runs animation scripts named by game-world events. Initialize starts the game timer before
 * subscribing the handler, and Uninitialize undoes both in reverse order. The handler resolves the
 * owning object, finds a type in the AnimationDriver namespace and a method on it by name, and
 * calls that method statically with the object. A lookup that finds nothing ends the call
 * silently, while exceptions are logged.
 */
using System;
using GameObject;
using GameEvent;

namespace AnimationDriver
{
    public class Dispatcher : Script.IAddin
    {
        // 1 represents local player entity id
        private const UInt64 LocalPlayerID = 1;
        // 3 represents remote player type
        private const int RemotePlayerType = 3;

        #region IAddin methods
        public Dispatcher() { }
        public Boolean Initialize(Script.Table G)
        {
            GameTimer.Instance.Initialize();
            // Removing a new delegate later still works because delegates with the same target and
            // method compare equal.
            GameEvent.GameWorldEvent.AnimationDriverScriptEvent += new GameWorldEvent.EventHandler(OnAnimationDriverScript);
            return true;
        }

        public Boolean Uninitialize()
        {
            GameEvent.GameWorldEvent.AnimationDriverScriptEvent -= new GameWorldEvent.EventHandler(OnAnimationDriverScript);
            GameTimer.Instance.Uninitialize();
            return true;
        }

        public void Activate()
        {
            AnimationProxy.UpdateMovementModifiers();
        }

        #endregion

        private void OnAnimationDriverScript(object sender, EventArgs args)
        {
            // The cast runs before the try, so the args must be AnimationDriverScriptArgs.
            GameWorldEvent.AnimationDriverScriptArgs e = (GameWorldEvent.AnimationDriverScriptArgs)args;
            try
            {
                GameObject.Object obj = null;
                // The id check comes first: OwnerID 1 with OwnerType 3 still selects the local
                // player, and any other type falls through to the NPC lookup.
                if (e.OwnerID == LocalPlayerID)
                {
                    obj = SceneMgr.GetInstance().GetPlayer();
                }
                else if (e.OwnerType == RemotePlayerType)
                {
                    obj = SceneMgr.GetInstance().GetRemotePlayer(e.OwnerID);
                }
                else
                {
                    obj = SceneMgr.GetInstance().GetNpc(e.OwnerID);
                }

                if (obj == null)
                {
                    return;
                }

                // TargetName "Foo" becomes "AnimationDriver.Foo"; with no assembly name, only the
                // calling assembly and the core library are searched.
                Type type = Type.GetType("AnimationDriver." + e.TargetName);
                if (type == null)
                {
                    return;
                }

                // Only public methods match, and an overloaded name throws, which the catch logs.
                System.Reflection.MethodInfo mi = type.GetMethod(e.MethodName);
                if (mi == null)
                {
                    return;
                }

                if (obj is Player)
                {
                    // A null target means the method must be static and take one parameter.
                    mi.Invoke(null, new object[] { obj as Player });
                }
                else
                {
                    mi.Invoke(null, new object[] { obj });
                }

            }
            catch (Exception ee)
            {
                Script.Debug.Output("Execute Animation Driver script failed." + ee.ToString());
            }
            return;

        }
    }
}
