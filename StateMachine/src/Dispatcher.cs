/*
 * Routes each state machine script event to a static method that is picked by name at run time.
 * Initialize starts the shared GameTimer before subscribing, and Uninitialize unsubscribes before
 * stopping it. The handler finds the owner object, then the class "StateMachine." plus
 * StateMachineName, then its public method MethodName, and calls that method with the owner as its
 * only argument.
 */
using System;
using System.Reflection;

using Script;
using GameObject;
using GameEvent;

namespace StateMachine
{
    public class Dispatcher : IAddin
    {
        /// <summary>
        /// An OwnerID equal to this value maps to the scene's player object, and any other ID is
        /// looked up as an NPC.
        /// </summary>
        private const UInt64 LocalPlayerID = 1;
        public Dispatcher()
        {
        }

        public bool Initialize(Script.Table G)
        {
            GameTimer.Instance.Initialize();
            GameWorldEvent.StateMachineScriptEvent += OnStateMachineScript;
            return true;
        }

        public bool Uninitialize()
        {
            GameWorldEvent.StateMachineScriptEvent -= OnStateMachineScript;                   
            GameTimer.Instance.Uninitialize();
            return true;
        }

        public void Activate()
        {
        }

        private void OnStateMachineScript(object sender, EventArgs args)
        {
            GameWorldEvent.StateMachineScriptArgs stateMachineScriptArgs = (GameWorldEvent.StateMachineScriptArgs)args;
            
            try
            {
                GameObject.Object owner = null;
                if (stateMachineScriptArgs.OwnerID == LocalPlayerID)
                    owner = SceneMgr.GetInstance().GetPlayer();
                else
                    owner = SceneMgr.GetInstance().GetNpc(stateMachineScriptArgs.OwnerID);
                // A missing owner, class or method ends the call quietly, without logging.
                if (owner == null) return;


                Type innerClassType = Type.GetType("StateMachine." + stateMachineScriptArgs.StateMachineName);
                if (innerClassType == null) return;

                MethodInfo method = innerClassType.GetMethod(stateMachineScriptArgs.MethodName);
                if (method == null) return;

                // Passing null as the target means only static methods that take one owner
                // argument can succeed. Any exception the call throws is caught and logged below.
                method.Invoke(null, new object[] { owner });
            }
            catch (Exception ex)
            {
                Script.Debug.Output("Execute StateMachine script failed." + ex.ToString());
            }
        }
    }
}
