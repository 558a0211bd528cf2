/*
 * Records when an NPC enters its ground state and requests "Stop" once more than 5000 ms of frame
 * time have passed.
 */
using System;

using Script;
using GameObject;

namespace StateMachine
{
    class FightingNpc
    {
        public static void OnGlobalExecute(GameObject.Object owner)
        {
        }

        public static void OnAttackEnter(GameObject.Object owner)
        {
        }

        public static void OnGroundEnter(GameObject.Object owner)
        {
            owner.GroundEnterTime = GameTimer.Instance.CurrentFrameTime;
        }

        public static void OnGroundExecute(GameObject.Object owner)
        {
            // With an entry at 10000, a frame at 15001 gives 5001 and sends "Stop". Each later
            // call in the state sends it again.
            if (GameTimer.Instance.CurrentFrameTime - owner.GroundEnterTime > 5000)
                owner.SendStateMachineRequest("Stop", StateMachineRequestValidTime.Normal);
        }
    }
}
