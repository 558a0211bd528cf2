/*
 * Maps player input to animation commands through per-state callbacks named for Idle, Turn,
 * Forward, Jump and Fall, which read InputControl and send parameters or broadcast messages
 * through AnimationProxy. OnGlobalExecute sends the speed-up parameter and then updates the
 * expected heading from input and the camera. Idle starts motion by setting Speed to 1 or -1, and
 * the isBacking flag set there makes UpdateExpectDirection turn the expected direction by 180
 * degrees until OnForwardLeave clears it. MsgNames collects action name constants.
 */
using GameObject;
using ScriptCommon;
using System;

namespace AnimationDriver
{
    /// <summary>
    /// Holds only static methods, so all per-player state lives on the Player passed in, such as
    /// isBacking and ExpectDirection.
    /// </summary>
    class UGCCharacterDirver
    {
        const float MaxSpeed = 1;
        const float MinSpeed = 0.1f;

        #region 动画具体动作处理逻辑

        private static void UpdateExpectDirection(Player player)
        {
            // Adding 0.5 before the int cast rounds positive directions to the nearest whole
            // degree, so 89.6 becomes 90.
            player.ExpectDirection = (int)(InputControl.Instance.GetExpectDirection(player) + 0.5);

            if (player.isBacking == true)
            {
                // While moving backward the expected direction is turned by 180 before
                // normalizing, so the heading follows the way the character faces.
                player.ExpectDirection = CustomFunction.NormalizeDirection(player.ExpectDirection + 180f);
            }
        }

        /// <summary>
        /// The order matters: ExpectDirection is refreshed from input before TryTurnWithController,
        /// which may overwrite it from the camera.
        /// </summary>
        public static void OnGlobalExecute(Player player)
        {
            AnimationProxy.SendParam(player, "SpeedUp", InputControl.Instance.UGCSpeedUP);

            UpdateExpectDirection(player);
            TryTurnWithController(player);
        }

        public static void OnIdleEnter(Player player)
        {
            // Speed is zeroed first, then a Stop request valid for one frame is sent to the state
            // machine.
            AnimationProxy.SendParam(player, "Speed", 0.0f);

            player.SendStateMachineRequest("Stop", StateMachineRequestValidTime.Frame, 0);
        }

        /// <summary>
        /// Keys are checked in fixed priority (Jump, Forward, Back, Left, Right), and each branch
        /// returns. At most one message is sent per call, and Forward wins when Forward and Back
        /// are both down.
        /// </summary>
        public static void OnIdleExecute(Player player)
        {
            // Dispatches input messages.
            if (InputControl.Instance.IsDown(player, InputControl.InputState.Jump))
            {
                AnimationProxy.BroadcastMessage(player, "Jump", AnimationProxy.BroadcastType.Frame);
                return;
            }

            if (InputControl.Instance.IsDown(player, InputControl.InputState.Forward))
            {
                player.isBacking = false;

                AnimationProxy.SendParam(player, "Speed", 1.0f);
                AnimationProxy.BroadcastMessage(player, "Forward", AnimationProxy.BroadcastType.Frame);
                return;
            }

            if (InputControl.Instance.IsDown(player, InputControl.InputState.Back))
            {
                // Backing reuses the Forward message with Speed -1. Setting isBacking makes
                // UpdateExpectDirection flip the heading by 180.
                player.isBacking = true;

                AnimationProxy.SendParam(player, "Speed", -1.0f);
                AnimationProxy.BroadcastMessage(player, "Forward", AnimationProxy.BroadcastType.Frame);
                return;
            }

            if (InputControl.Instance.IsDown(player, InputControl.InputState.Left))
            {
                AnimationProxy.BroadcastMessage(player, "TurnLeft", AnimationProxy.BroadcastType.Frame);
                return;
            }

            if (InputControl.Instance.IsDown(player, InputControl.InputState.Right))
            {
                AnimationProxy.BroadcastMessage(player, "TurnRight", AnimationProxy.BroadcastType.Frame);
                return;
            }
        }
        public static void OnTurnExecute(Player player)
        {

            // Turning ends as soon as no direction key is reported.
            if (InputControl.Instance.HasKeyDirectionEx(player) == false)
            {
                AnimationProxy.BroadcastMessage(player, "Stop", AnimationProxy.BroadcastType.Frame);
            }
        }
        public static void OnForwardExecute(Player player)
        {
            // Stop returns early. A Jump below does not return, so the heading is still updated on
            // the same frame as the jump message.
            if (InputControl.Instance.HasKeyDirectionEx(player) == false)
            {
                AnimationProxy.BroadcastMessage(player, "Stop", AnimationProxy.BroadcastType.Frame);
                return;
            }


            if (InputControl.Instance.IsDown(player, InputControl.InputState.Jump))
            {
                AnimationProxy.BroadcastMessage(player, "Jump", AnimationProxy.BroadcastType.Frame);
            }


            Common.UpdateHeading(player);
            
        }

        public static void OnForwardLeave(Player player)
        {
            // Clearing here stops the 180-degree flip in UpdateExpectDirection once the Forward
            // state is left.
            player.isBacking = false;
        }

        public static void OnJumpEnter(Player player)
        {
            Script.Debug.Output("OnJumpEnter.....................................");
        }

        public static void OnJumpExecute(Player player)
        {
            float height = Script.GameWorld.Instance.GetDistanceToGround(player.Position);
        }

        public static void OnJumpLeave(Player player)
        {
            Script.Debug.Output("OnJumpLeave.....................................");
        }

        public static void OnFallEnter(Player player)
        {
           Script.Debug.Output("OnFallEnter.....................................");
        }

        public static void OnFallExecute(Player player)
        {
            float height = Script.GameWorld.Instance.GetDistanceToGround(player.Position);
            // Stop is sent when the player is on the ground or closer than 50 units to it. A
            // height of 30 triggers Stop even while OnGround() is false.
            if (player.OnGround() == true || height < 50)
            {
                AnimationProxy.BroadcastMessage(player, "Stop", AnimationProxy.BroadcastType.Frame);
            }
        }

        public static void OnFallLeave(Player player)
        {
            Script.Debug.Output("OnFallLeave.....................................");
        }
     
       
        /// <summary>
        /// Holding Lock points the expected direction at camera yaw plus 180 and keeps re-aiming
        /// while the heading differs by more than 0.5. Otherwise the flag clears once aligned, or
        /// earlier when right mouse or a direction key is down without Lock.
        /// </summary>
        public static void TryTurnWithController(Player player)
        {
            if (InputControl.Instance.IsDown(player, InputControl.InputState.Lock) == true)
            {
                //先对齐下镜头
                player.ExpectDirection = Camera.Instance.Yaw + 180;
                player.NeedUpdateExpectDirection = true;
            }
            // A difference of 2 keeps turning toward the camera. A difference of 0.3 clears
            // NeedUpdateExpectDirection, so later frames stop re-aiming until Lock is pressed
            // again.
            if (Math.Abs(Common.GetDiffDirection(player)) > 0.5f && player.NeedUpdateExpectDirection == true)
            {
                player.ExpectDirection = Camera.Instance.Yaw + 180;
                Common.UpdateHeading(player);
            }
            else
            {
                player.NeedUpdateExpectDirection = false;
            }

            // Without Lock, manual steering by right mouse or a direction key cancels any pending
            // camera alignment.
            if (InputControl.Instance.IsDown(player, InputControl.InputState.Lock) == false)
            {
                if (InputControl.Instance.IsDown(player, InputControl.InputState.RightMouse) == true
                    || InputControl.Instance.HasKeyDirectionEx(player) == true)
                {
                    player.NeedUpdateExpectDirection = false;
                }
            }
            
        }

        #endregion
    }


    //////////////////////////////////////////////////////////////////////////
    //动作的名字，都定义在这以防拼写错误
    class MsgNames
    {
        /// <summary>
        /// These strings are sent as message names. Forward, TurnLeft, TurnRight, Stop and Jump
        /// have the same text as the literals used in UGCCharacterDirver, and BroadcastMessage logs
        /// only TurnLeft, TurnRight and Forward.
        /// </summary>
        public const string Start = "Start";  // 起始 空静止
        public const string Sprint = "Sprint"; // 跑
        public const string TurnLeft = "TurnLeft"; // 左转
        public const string TurnRight = "TurnRight"; // 右转
        public const string Weapon = "Weapon"; // 拿出武器 工具
        public const string UnWeapon = "UnWeapon"; // 收起武器 工具
        public const string Dodge = "Dodge"; // 闪避 向前翻滚
        public const string DodgeLoop = "DodgeLoop"; // 闪避动画的闭合点
        public const string BlockIdle = "BlockIdle"; // 格挡 待机
        public const string Forward = "Forward"; // 前进
        public const string AttackKnockUp = "AttackKnockUp"; // 攻击击飞
        public const string WeaponIdle = "WeaponIdle"; // 拿出武器 待机
        public const string CastSkill = "CastSkill"; // 施放技能
        public const string RecycleWeapon = "RecycleWeapon"; // 收回武器
        public const string Grasp = "Grasp"; // 抓取
        public const string Climb = "Climb"; // 攀爬
        public const string GetUp = "GetUp"; // 拉起
        public const string Hang = "Hang"; // 悬挂
        public const string HangBack = "HangBack"; // 向后挂
        public const string Jump = "Jump"; // 跳跃
        public const string Lean = "Lean"; // 倾斜
        public const string Stop = "Stop"; // 站立
        public const string Through = "Through"; // 翻过 从边缘翻上去
        public const string JumpHorizontal = "JumpHorizontal"; // 水平跳
        public const string JumpVertical = "JumpVertical"; // 垂直跳
        public const string AirLeftAttack = "AirLeftAttack"; // 空中左攻击
        public const string AirRightAttack = "AirRightAttack"; // 空中右攻击
        public const string AirAltLeftAttack = "AirAltLeftAttack"; // 空中备用左攻击
        public const string AirAltRightAttack = "AirAltRightAttack"; // 空中备用右攻击
        public const string BeAttacked = "BeAttacked"; // 被攻击
        public const string Fall = "Fall"; // 坠落
        public const string SprintToWeaponIdle = "SprintToWeaponIdle"; // 冲刺到武器 待机
        public const string Warning = "Warning";

        //轻功
        public const string QingGongJump = "qgJump";
        /// <summary>
        /// The movement-skill constants' values use a "qg" prefix that differs from their
        /// identifiers, so the string sent is the value (such as "qgSprint"), not the field name.
        /// </summary>
        public const string QingGongSprint = "qgSprint";
        public const string QingGongGlide = "qgGlide";
        public const string Cliff = "Cliff"; // 悬崖
        public const string Eave = "Eave"; // 房檐
        public const string ClimbToHighEave = "ClimbToHighEave"; // 攀爬到屋顶
        public const string ClimbToTrough = "ClimbToTrough";
        public const string ClimbPillar = "ClimbPillar"; // 攀爬到柱子
        public const string ClimbLowEave = "ClimbLowEave"; // 攀爬低屋檐
        public const string JumpToClimbPillar = "JumpToClimbPillar";
        public const string RunToClimbPillar = "RunToClimbPillar";

        //战斗相关动作
        public const string GKnockBack = "GKnockBack"; // 地面击退
        public const string AKnockBack = "AKnockBack"; // 空中击退
        public const string GKnockDown = "GKnockDown"; // 地面击倒
        public const string AKnockDown = "AKnockDown"; // 空中击倒
        public const string CounterAttack = "CounterAttack"; // 反击
        public const string FightIdle = "FightIdle"; // 战斗待机

        //坐骑相关动作
        public const string Float = "Float";

        public const string Pushed = "Pushed";
        public const string Avoid = "Avoid";

        public const string LeftWall = "LeftWall";
        public const string RightWall = "RightWall";

        public const string LookAt = "LookAt";

        public const string Pick = "Pick";
        public const string Drop = "Drop";
        public const string Block = "Block";
        public const string Parry = "Parry";

        //  AI 相关动作
        public const string ForwardTurnLeft = "ForwardTurnLeft"; //前进并左转
        public const string ForwardTurnRight = "ForwardTurnRight"; //前进并右转
        public const string Back = "Back";
    }
}
