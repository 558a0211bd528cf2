/*
 * Default NPC behaviour: each frame updates speed, play speed and look-at weight, and the forward
 * state updates heading and walk angle. Turn enter clears TurnOver, and turn leave sets it and
 * clears the heading.
 */
using System;
using Script;
using GameObject;

namespace AnimationDriver
{
    //控制默认npc行为的类
    class NpcBasicDriver
    {
        //脚本全局执行回调，每帧都会被调用
        [DriverMethod]
        public static void OnGlobalExecute(GameObject.Object owner)
        {
            Common.UpdateSpeedParam(owner);
            Common.UpdatePlaySpeedParam(owner);
            Common.UpdateLookAtWeight(owner);
        }

        [DriverMethod]
        public static void OnForwardExecute(GameObject.Object owner)
        {
            Common.UpdateHeading(owner);
            Common.UpdateWalkAngle(owner);
        }

        [DriverMethod]
        public static void OnTurnLeave(GameObject.Object owner)
        {
            // TurnOver becomes true only when the turn state is left.
            owner.TurnOver = true;
            Common.ClearHeading(owner);
        }

        [DriverMethod]
        public static void OnTurnEnter(GameObject.Object owner)
        {
            owner.TurnOver = false;
        }
    }
}
