/*
 * Drives a player character's animation state machine from script. Each public On…Enter,
 * On…Execute or On…Leave handler is called with the Player for one named animation state. It reads
 * input from InputControl and queries GameWorld for ray casts and for obstacle, eave, climb, jump
 * and ground checks. It answers by sending parameters and broadcast messages through
 * AnimationProxy, and those pick the next state. Static fields carry timestamps, toggles and
 * heights from an Enter handler to its Execute and Leave handlers, and the same values serve every
 * Player passed in. Detector methods store their obstacle result in player.ObstacleCheckResult
 * before they broadcast, and the Climb, Through, GetUp, Grasp, Hang and Lean handlers read it back
 * from there.
 */
using GameObject;
using GameEvent;
using Mathematics;
using Script;
using ScriptCommon;
using System;

namespace AnimationDriver
{
    /// <summary>
    /// Has no instance members: all constants, fields and methods are static, so callers use the
    /// handlers directly and share one copy of the state fields.
    /// </summary>
    internal class XieYunLiuDriver
    {
        /// <summary>
        /// Used as the probe length for obstacle checks made 150 above a point in the Eave and
        /// ClimbToThrough states.
        /// </summary>
        private const float RunRayCastLength = 200;		//RunRayCastLength(ms?) = 200
        /// <summary>
        /// Used as the forward probe length in idle and incline cliff checks. It is also the base
        /// of the speed-scaled probe length speed*110 + 90, so speed 1 gives 200.
        /// </summary>
        private const float WalkRayCastLength = 90;		//WalkRayCastLength(ms?) = 90
        /// <summary>
        /// MaxSpeed and MinSpeed are the two values OnGlobalExecute switches ExpectSpeed between
        /// when the keyboard walk lock is released.
        /// </summary>
        private const float MaxSpeed = 1.0f;			//MaxSpeed(meter?)=1
        private const float MinSpeed = 0.1f;			//MinSpeed(meter?)=0.1
        /// <summary>
        /// Multiplied by the frame time delta to get the largest turn allowed per frame while
        /// falling or in the dodge loop. For example, a delta of 20 gives a limit of 2.3.
        /// </summary>
        private const float JumpTurnSpeed = 0.115f;		//JumpTurnSpeed(?)=0.115
        /// <summary>
        /// Together with MinHeightForwardToGetupThrough and MaxHeightForwardToGetupThrough, this
        /// sets the height bands in TryForwardToClimb: above 50.1 and below 300 tries
        /// Through/GetUp, above 300 and below 680 tries Climb, and above 680 tries Lean.
        /// </summary>
        private const float MaxHeightForwardToClimb = 680;	//MaxHeightForwardToClimb=680
        private const float MaxHeightForwardToGetupThrough = 300f;	//MaxHeightForwardToGetupThrough=300
        private const float MinHeightForwardToGetupThrough = 50.1f;	//MinHeightForwardToGetupThrough=50.1
        /// <summary>
        /// Used as a near-ground tolerance: a distance to ground under 50 counts as landed. It also
        /// sets how far below the feet the short climb probe starts, and how far CanThrough steps
        /// past the obstacle.
        /// </summary>
        private const float MaxThicknessToThrough = 50f; //MaxThicknessToThrough = 50.
        private const float MaxnThicknessToThrough = 80f; //MaxnThicknessToThrough = 80.
        /// <summary>
        /// A Climb from forward movement is sent only when the obstacle is closer than this. A Lean
        /// is sent only when it is closer than MaxLeanDistance.
        /// </summary>
        private const float MaxRunToClimbDistance = 290;	//MaxRunToClimbDistance=290
        private const float MaxLeanDistance = 237;		//MaxLeanDistance=237
        /// <summary>
        /// OnClimbExecute sends Grasp only for an obstacle top strictly between these two heights
        /// above the feet.
        /// </summary>
        private const float MinGraspHeight = 194;		//MinGraspHeight=194
        private const float MaxGraspHeight = 376;		//MaxGraspHeight=376
        private const float PursuedDistance = 600f;		//PursuedDistance=600
        /// <summary>
        /// Probe length TryJumpToClimb uses to look for a wall ahead while airborne.
        /// </summary>
        private const float JumpToClimbDetectionLength = 250;	//JumpToClimbDetectionLength=250
        /// <summary>
        /// Angle tolerance in degrees. A surface counts as faced only when the yaw into it differs
        /// from the facing or input direction by less than this.
        /// </summary>
        private const float MAXPillarAngle = 15f;
        /// <summary>
        /// Sentinel returned by GetClimbPillar when no pillar is found. Callers test for a real yaw
        /// with "&lt; InValidClimbPillar".
        /// </summary>
        private const float InValidClimbPillar = 999999f;
        /// <summary>
        /// Compared with the height dropped since OnDodgeLoopEnter. A drop of more than 300
        /// switches the dodge loop to Fall.
        /// </summary>
        private const float DodgeLoopFallHeightLimit = 300;   //闪悬挂落下的最低高度
        /// <summary>
        /// Milliseconds after OnJumpEnter before landing may end the jump. The double-jump
        /// counterpart is 1200.
        /// </summary>
        private const long JumpMinimumKeepTime = 650;   //行云跳至少持续播放时间
        private const long DoubleJumpMinimumKeepTime = 1200; //二段跳的最小持续时间
        /// <summary>
        /// Length of the downward ray DetectCliff casts at the end of the forward probe. It is also
        /// the value DetectCliff returns when that ray finds no ground.
        /// </summary>
        private const float CliffDetectLength = 800f;
        /// <summary>
        /// A DetectCliff result above this stops forward motion: idle and incline get "Cliff",
        /// forward gets "Warning".
        /// </summary>
        private const float CliffHeight = 600f;
        /// <summary>
        /// Compared with InputControl.KeyDirectionDuration before Stop is sent, so a short gap in
        /// directional input does not stop the run.
        /// </summary>
        private const float IdleResponseTime = 2f; //两帧之内无反应则插入闲置动作，毫秒
        /// <summary>
        /// Cache time passed with BroadcastType.Time for the qgJump, qgSprint and qgGlide messages.
        /// GetCanKillNpc also uses it as a query argument.
        /// </summary>
        private const int QingGongMsgCacheTime = 500;//轻功切换缓存
        private const float ForwardRunSlopeAngle = 60; // 大于60度不动
        /// <summary>
        /// ComputeQingGongSprintDirection uses this as the camera pitch above which a forward
        /// double-click points straight up.
        /// </summary>
        private const float ForwardWalkSlopeAngle = 45; // 45～60缓慢爬升
        private const float MinForwardToClimbAngle = 60.0f; // 前进跑攀爬触发角度
        /// <summary>
        /// Length of the short obstacle probe used to spot a flat face directly ahead. CanThrough
        /// also raises its probe by this much above the obstacle top.
        /// </summary>
        private const float DetectSlopeLength = 25.0f;

        /// <summary>
        /// Sent as the walk angle in place of the measured slope when a flat obstacle face is found
        /// while the terrain slope is negative.
        /// </summary>
        const float TempSlideAngle = 63.02f; // 禽兽方块临时解决方案


        /// <summary>
        /// Weapon toggles for the sprint, forward and idle states, each flipped on a press edge of
        /// the Weapon input. The three are separate, so drawing in one state is not seen by the
        /// others.
        /// </summary>
        private static bool SprintWeaponEnable = false;
        private static bool ForwardWeaponEnable = false;
        private static bool IdleWeaponEnable = false;
        /// <summary>
        /// Alternates the idle PickDrop press between CreatePhysxObj (when true) and Drop.
        /// </summary>
        private static bool PickEnable = true;

        /// <summary>
        /// Frame time stamped by OnDoubleJumpEnter and cleared by OnDoubleJumpLeave.
        /// OnDoubleJumpExecute measures the 1200 ms minimum from it.
        /// </summary>
        private static long DoubleJumpEnterTime = 0;
        private static bool HasOnGround = false;
        /// <summary>
        /// Set when forward or sprint movement runs straight into a flat face and sends Climb. The
        /// Climb handlers then skip the obstacle-facing logic and only report slope. OnForwardEnter
        /// clears it.
        /// </summary>
        private static bool ForwardToClimb6090 = false;
        /// <summary>
        /// Shared by the idle-jump and jump states as the start time for their timing checks.
        /// </summary>
        private static long JumpEnterTime = 0;
        private static bool DoubleJump = false;
        /// <summary>
        /// Turn angle chosen in OnSprintExecute when a sprint turn starts. OnSprintTurnExecute
        /// resends it each frame.
        /// </summary>
        private static float SprintTurnAngle = 0;
        /// <summary>
        /// Last frame's height in the jump states, used to spot descent. The Enter handlers reset
        /// it to 0.
        /// </summary>
        private static float PreJumpHeight = 0;
        private static float CurJumpHeight = 0;
        private static bool IdleToForward180Turn = false;
        /// <summary>
        /// Cleared while a dodge plays so UpdateDodgeDirection leaves DodgeDirection fixed, and set
        /// again on leaving Dodge.
        /// </summary>
        private static bool UpdateDodgeDirectionEnable = true;
        /// <summary>
        /// Height at which the dodge loop began, for the fall limit test.
        /// </summary>
        private static float DodgeLoopEnterHeight = 0;
        /// <summary>
        /// Start of the current sprint. Sprinting is forced to stop after 15000 ms measured from
        /// this.
        /// </summary>
        private static long SprintEnterTime = 0;

        private static float Bank = 0;
        private static float Backward = 0;

        private static bool bAssassined = false;
        private static long lAssassinTime = 0;

        #region Common
        private static float GetDistanceToClimbPlane(Vector3 pos, ClimbInfo climbInfo)
        {
            float d = Vector3.Dot(climbInfo.normal, pos);
            float l = climbInfo.normal.X * climbInfo.normal.X + climbInfo.normal.Y * climbInfo.normal.Y + climbInfo.normal.Z * climbInfo.normal.Z;
            if (l < 0.0001)
                return 0;
            return Math.Abs(l + d) / (float)Math.Sqrt(d);
        }

        /// <summary>
        /// Probes for a drop ahead. It returns 0 when something blocks the forward ray. Otherwise
        /// it returns the drop from the raised probe point to the ground below the ray's end, or
        /// CliffDetectLength (800) when no ground lies within 800. For example, ground found 650
        /// below gives 650, which callers treat as a cliff because it exceeds 600.
        /// </summary>
        private static float DetectCliff(Vector3 position, float direction, float stepLength)
        {
            Vector3 pos = position;
            //Position is under the ground sometimes.To check there is an obstruction in front of us, we first must raise position.
            pos.Y += 5.0f;
            Vector3 v1 = CustomFunction.GetVectorFromYaw(direction);
            RayCastHit hitResult = (GameWorld.Instance.RayCastSingle(pos, v1, stepLength, true));
            if (hitResult != null)
                return 0;   //有障碍物，不是悬崖
            // Moves the probe to the end of the unobstructed forward ray, so the downward cast
            // measures the ground one step ahead.
            pos = pos + v1 * stepLength;
            hitResult = (GameWorld.Instance.RayCastSingle(pos, new Vector3(0, -1.0f, 0), CliffDetectLength, true));
            if (hitResult != null)
                return pos.Y - hitResult.position.Y;    //返回悬崖高度
            else
                return CliffDetectLength;    //高度不足CliffDetectLength，不边缘
        }

        /// <summary>
        /// Looks for an entity obstacle 150 above the feet within 100 ahead. It returns the yaw
        /// facing into that surface (the negated normal) when that yaw is within 15 degrees of the
        /// current facing. In every other case, including a hit that is not an entity, it returns
        /// the 999999 sentinel.
        /// </summary>
        private static float GetClimbPillar(Player player)
        {
            ObstCheckResult leftobstResult = GameWorld.Instance.ObstCheck(player.Position.Y + 150, 100);
            if (leftobstResult != null && leftobstResult.type == ObstacleType.OT_Entity)
            {
                float yaw = CustomFunction.GetYawFromVector(-leftobstResult.normal);
                if (Common.Abs(CustomFunction.MinimumDeltaDirection(yaw, player.Direction)) < MAXPillarAngle)
                    return yaw;
            }
            return InValidClimbPillar;
        }

        /// <summary>
        /// Turns the player toward the jump landing point. Convert.ToInt32 rounds the yaw to the
        /// nearest whole degree, with ties going to the even number.
        /// </summary>
        private static void AdjustToJumpPoint(Player player, Vector3 jumpPoint)
        {
            float jumpYaw = CustomFunction.GetYawFromVector(player.Position, jumpPoint);
            player.Direction = (float)Convert.ToInt32(jumpYaw);
        }

        /// <summary>
        /// Prepares jump parameters before a jump message. A low eave takes priority: its height
        /// and through values are sent with ClimbLowEave, and no Jump message follows. Otherwise
        /// the JumpCheck mode and the default parameters depend on speed.
        /// </summary>
        private static void PreCalculateJumpState(Player player)
        {
            bool bl = false;
            Vector3 vec = GameWorld.Instance.EaveCheck(ref bl);
            if (bl)
            {
                // Low-eave branch: X of the eave point goes to EaveHight and Y to EaveThrough,
                // which is the reverse of the jump branches below.
                Vector2 vec2 = Common.GetLowEavePoint(vec, player.Position);
                AnimationProxy.SendParam(player, "EaveHight", vec2.X);
                AnimationProxy.SendParam(player, "EaveThrough", vec2.Y);
                AnimationProxy.BroadcastMessage(player, "ClimbLowEave", AnimationProxy.BroadcastType.Normal, 0);
            }
            else
            {
                bool bSucceed = false;
                // Standing jump: mode 0. When the check fails, the (340, 0) default sends 340 as
                // WalkJumpThrough and 0 as WalkJumpHeight.
                if (player.Speed == 0.0f)
                {
                    vec = GameWorld.Instance.JumpCheck(0, ref bSucceed);
                    Vector2 vec2 = new Vector2(340, 0);
                    if (bSucceed == true)
                    {
                        vec2 = Common.GetJumpInfo(player.Position, vec);
                        // On a successful check the player is also turned to face the landing
                        // point.
                        AdjustToJumpPoint(player, vec);
                    }
                    AnimationProxy.SendParam(player, "WalkJumpHeight", vec2.Y);
                    AnimationProxy.SendParam(player, "WalkJumpThrough", vec2.X);
                }
                else if (player.Speed > 0.0f && player.Speed <= 0.5f)
                {
                    vec = GameWorld.Instance.JumpCheck(3, ref bSucceed);
                    Vector2 vec2 = new Vector2(400, 0);
                    if (bSucceed == true)
                    {
                        vec2 = Common.GetJumpInfo(player.Position, vec);
                        AdjustToJumpPoint(player, vec);
                    }
                    AnimationProxy.SendParam(player, "JogJumpHeight", vec2.Y);
                    AnimationProxy.SendParam(player, "JogJumpThrough", vec2.X);
                }
                else
                {
                    vec = GameWorld.Instance.JumpCheck(2, ref bSucceed);
                    Vector2 vec2 = new Vector2(500, 0);
                    if (bSucceed == true)
                    {
                        vec2 = Common.GetJumpInfo(player.Position, vec);
                        AdjustToJumpPoint(player, vec);
                    }
                    AnimationProxy.SendParam(player, "JumpHeight", vec2.Y);
                    AnimationProxy.SendParam(player, "JumpThrough", vec2.X);
                }
                // Sent after whichever speed branch ran, so the graph has its parameters for this
                // frame.
                AnimationProxy.BroadcastMessage(player, "Jump", AnimationProxy.BroadcastType.Frame, 0);
            }
        }

        /// <summary>
        /// Per-frame input step for every state. It sets ExpectSpeed, ExpectDirection and PlaySpeed
        /// from input, pushes them to the animation parameters, and then lets a locked target
        /// override the direction.
        /// </summary>
        public static void OnGlobalExecute(Player player)
        {
            if (InputControl.Instance.Mode == InputControl.InputMode.Keyboard)
            {
                // Acts on the release edge of LockWalk: down last frame, up now.
                if (!InputControl.Instance.IsDown(InputControl.InputState.LockWalk) && InputControl.Instance.IsDownPrev(InputControl.InputState.LockWalk))
                {
                    // Picks whichever end ExpectSpeed is farther from. For example, 0.1 gives 0.9
                    // > 0, so it becomes 1.0; 1.0 gives 0 > 0.9 false, so it becomes 0.1.
                    if (1.0 - player.ExpectSpeed > player.ExpectSpeed - MinSpeed)
                    {
                        player.ExpectSpeed = MaxSpeed;
                    }
                    else
                    {
                        player.ExpectSpeed = MinSpeed;
                    }
                }
            }
            else
            {
                player.ExpectSpeed = InputControl.Instance.LeftStickStrength;
            }
            // Adding 0.5 and casting to int rounds non-negative yaws to the nearest degree. For
            // negatives the cast truncates toward zero, so -10.7 becomes -10.
            player.ExpectDirection = (float)(int)(InputControl.Instance.ExpectDirection + 0.5);
            player.PlaySpeed = InputControl.Instance.ForwardSpeed;
            Common.UpdateSpeedParam(player);
            Common.UpdatePlaySpeedParam(player);
            // Must run after ExpectDirection is set from input, because a locked Npc target
            // overwrites it here.
            UpdateLockDirection(player);
        }

        /// <summary>
        /// Decides whether a change of animation state must also be forwarded to the logic state
        /// machine. It returns true when either name is Climb, GetUp or Through, when the previous
        /// state was Jump, DoubleJump or BeAttacked, or when either name contains "QingGong".
        /// Forward to Idle gives false; Jump to Idle gives true.
        /// </summary>
        private static bool NeedUpdateLogicState(string prevState, string curState)
        {
            if (prevState == "Climb" || prevState == "GetUp" || prevState == "Through")
                return true;

            if (curState == "Climb" || curState == "GetUp" || curState == "Through")
                return true;

            if (prevState == "Jump" || prevState == "DoubleJump")
                return true;

            if (prevState == "BeAttacked")
                return true;

            if (prevState.Contains("QingGong") || curState.Contains("QingGong"))
                return true;

            return false;
        }

        /// <summary>
        /// Maps an animation state name to a logic request: Idle becomes Stop, any name containing
        /// QingGong becomes QingGong, and other names pass through unchanged.
        /// </summary>
        private static void UpdateLogicState(Player player, string state)
        {
            if (state == "Idle")
                player.SendStateMachineRequest("Stop");
            else if (state.Contains("QingGong"))
                player.SendStateMachineRequest("QingGong");
            else
                player.SendStateMachineRequest(state);
        }

        /// <summary>
        /// No-op when there is no previous state or the name has not changed, so repeated frames of
        /// one state send nothing.
        /// </summary>
        private static void UpdateLogicStateMachine(Player player, string prevState, string curState)
        {
            if (prevState == null || prevState.Equals(curState))
                return;
            if (NeedUpdateLogicState(prevState, curState))
                UpdateLogicState(player, curState);
        }
        #endregion

        #region Horse
        /// <summary>
        /// Any directional key starts the horse moving. The message name is lowercase "start",
        /// unlike the foot states.
        /// </summary>
        public static void OnHorseIdleExecute(Player player)
        {
            //骑马闲置
            if (InputControl.Instance.HasKeyDirection)
            {
                AnimationProxy.BroadcastMessage(player, "start", AnimationProxy.BroadcastType.Frame, 0);
                return;
            }
        }
        /// <summary>
        /// Sends the turn difference scaled by 1/180 as the bank parameter, so 90 degrees gives
        /// 0.5, and stops when no direction key is held.
        /// </summary>
        public static void OnHorseForwardExecute(Player player)
        {
            //骑马前进
            float diffDirection = Common.GetDiffDirection(player);
            long lPeriod = GameTimer.Instance.CurrentFrameTime - GameTimer.Instance.PrevFrameTime;
            if (diffDirection > 0)
            {
                Math.Min((float)lPeriod * 0.044f, diffDirection);
            }
            else
            {
                Math.Max((float)-lPeriod * 0.044f, diffDirection);
            }
            AnimationProxy.SendParam(player, "ControlParameters|bank", diffDirection / 180);
            if (!InputControl.Instance.HasKeyDirection)
            {
                AnimationProxy.BroadcastMessage(player, "stop", AnimationProxy.BroadcastType.Frame, 0);
            }
        }
        #endregion

        #region Idle
        /// <summary>
        /// Sends the logic request on entry so the logic side matches idle whichever state led
        /// here.
        /// </summary>
        public static void OnIdleEnter(Player player)
        {
            player.SendStateMachineRequest("Stop");
        }

        /// <summary>
        /// Idle dispatcher, checked in priority order: execute and dodge attempts first (they do
        /// not end the frame), then block-strafing, weapon and pick toggles, jump, and finally
        /// directional movement with its cliff, wall, sprint and turn checks.
        /// </summary>
        public static void OnIdleExecute(Player player)
        {
            TryExecute(player);
            TryDodge(player);
            if (UpdateBlockIdle(player))
                return;

            //闲置
            if (InputControl.Instance.IsDown(InputControl.InputState.Weapon) && !InputControl.Instance.IsDownPrev(InputControl.InputState.Weapon))
            {
                if (IdleWeaponEnable)
                    AnimationProxy.BroadcastMessage(player, "RecycleWeapon", AnimationProxy.BroadcastType.Frame, 0);
                else
                    AnimationProxy.BroadcastMessage(player, "WeaponIdle", AnimationProxy.BroadcastType.Frame, 0);

                IdleWeaponEnable = !IdleWeaponEnable;
                player.FightState = !(player.FightState);
            }

            if (InputControl.Instance.IsDown(InputControl.InputState.PickDrop) && !InputControl.Instance.IsDownPrev(InputControl.InputState.PickDrop))
            {
                if (PickEnable)
                    player.CreatePhysxObj();
                else
                    player.Drop();
                PickEnable = !PickEnable;
            }

            // Checks the held state, not a press edge, so Jump is resent on every frame the key
            // stays down.
            if (InputControl.Instance.IsDown(InputControl.InputState.Jump))
            {
                AnimationProxy.BroadcastMessage(player, "Jump", AnimationProxy.BroadcastType.Frame, 0);
                return;
            }

            if (InputControl.Instance.HasKeyDirection)
            {
                // The probe follows the input direction, not the current facing, because the
                // character is about to turn toward it.
                if (DetectCliff(player.Position, InputControl.Instance.ExpectDirection, WalkRayCastLength) > CliffHeight)
                {
                    //有悬崖来拦截前进，播放到原地转身动作。
                    AnimationProxy.BroadcastMessage(player, "Cliff", AnimationProxy.BroadcastType.Frame, 0);
                }
                else
                {
                    ObstCheckResult obstInfo = GameWorld.Instance.ObstCheck(player.Position.Y, WalkRayCastLength);
                    // A non-flat face more than 630 above the feet, faced within 15 degrees of the
                    // input, is treated like a cliff.
                    if (obstInfo != null && obstInfo.faceType == ObstacleFaceType.OFT_NOFLAT && obstInfo.height - player.Position.Y > 630f //前进无法攀爬
                        && Math.Abs(CustomFunction.MinimumDeltaDirection(CustomFunction.GetYawFromVector(-obstInfo.normal), InputControl.Instance.ExpectDirection)) < MAXPillarAngle)
                    {
                        AnimationProxy.BroadcastMessage(player, "Cliff", AnimationProxy.BroadcastType.Frame, 0);
                        return;
                    }

                    // A double-clicked direction starts a sprint straight from idle.
                    if (InputControl.Instance.KeyDoubleClickKeyDirection != InputControl.Direction.None)
                    {
                        AnimationProxy.BroadcastMessage(player, "Sprint", AnimationProxy.BroadcastType.Frame, 0);
                        return;
                    }
                    float diffYaw = InputControl.Instance.ExpectDirection;
                    float angle = CustomFunction.MinimumDeltaDirection(player.Direction, diffYaw);

                    Common.SendParamCutTurnHeading(player, (float)angle);

                    if (TryMoveWhenLockTarget(player))
                        return;

                    //在播放从idle变forward的动作的时候，需要将朝向变换值改过去，否则滑步
                    UpdateSpeedDirection(player);
                    // The signed minimal angle picks the start: exactly 0 goes forward, negative
                    // turns left and positive turns right.
                    if (angle == 0)
                        AnimationProxy.BroadcastMessage(player, "Forward", AnimationProxy.BroadcastType.Frame, 0);
                    else if (angle < 0)
                        AnimationProxy.BroadcastMessage(player, "TurnLeft", AnimationProxy.BroadcastType.Frame, 0);
                    else
                        AnimationProxy.BroadcastMessage(player, "TurnRight", AnimationProxy.BroadcastType.Frame, 0);
                }
                return;
            }
        }

        /// <summary>
        /// Rotates in place until within 1 degree of the input direction, then moves to Forward if
        /// a key is still held. OnIdleTurnRightExecute has the same body, so both turn states
        /// settle the same way.
        /// </summary>
        public static void OnIdleTurnLeftExecute(Player player)
        {
            float diffYaw = InputControl.Instance.ExpectDirection;
            float angle = CustomFunction.MinimumDeltaDirection(player.Direction, diffYaw);

            Common.UpdateHeading(player);
            Common.SendParamCutTurnHeading(player, (float)angle);
            if (Math.Abs(angle) < 1.0f)
            {
                if (InputControl.Instance.HasKeyDirection)
                    AnimationProxy.BroadcastMessage(player, "Forward", AnimationProxy.BroadcastType.Frame, 0);
            }
            else if (angle < 0)
                AnimationProxy.BroadcastMessage(player, "TurnLeft", AnimationProxy.BroadcastType.Frame, 0);
            else
                AnimationProxy.BroadcastMessage(player, "TurnRight", AnimationProxy.BroadcastType.Frame, 0);

            // A held Jump sends Jump plus JumpHorizontal when a direction is held, or JumpVertical
            // when none is.
            if (InputControl.Instance.IsDown(InputControl.InputState.Jump))
            {
                AnimationProxy.BroadcastMessage(player, "Jump", AnimationProxy.BroadcastType.Frame, 0);
                if (InputControl.Instance.HasKeyDirection)
                    AnimationProxy.BroadcastMessage(player, "JumpHorizontal", AnimationProxy.BroadcastType.Frame, 0);
                else
                    AnimationProxy.BroadcastMessage(player, "JumpVertical", AnimationProxy.BroadcastType.Frame, 0);
            }

            return;
        }

        public static void OnIdleTurnRightExecute(Player player)
        {
            float diffYaw = InputControl.Instance.ExpectDirection;
            float angle = CustomFunction.MinimumDeltaDirection(player.Direction, diffYaw);

            Common.UpdateHeading(player);
            Common.SendParamCutTurnHeading(player, (float)angle);
            if (Math.Abs(angle) < 1.0f)
            {
                if (InputControl.Instance.HasKeyDirection)
                    AnimationProxy.BroadcastMessage(player, "Forward", AnimationProxy.BroadcastType.Frame, 0);
            }
            else if (angle < 0)
                AnimationProxy.BroadcastMessage(player, "TurnLeft", AnimationProxy.BroadcastType.Frame, 0);
            else
                AnimationProxy.BroadcastMessage(player, "TurnRight", AnimationProxy.BroadcastType.Frame, 0);

            if (InputControl.Instance.IsDown(InputControl.InputState.Jump))
            {
                AnimationProxy.BroadcastMessage(player, "Jump", AnimationProxy.BroadcastType.Frame, 0);
                if (InputControl.Instance.HasKeyDirection)
                    AnimationProxy.BroadcastMessage(player, "JumpHorizontal", AnimationProxy.BroadcastType.Frame, 0);
                else
                    AnimationProxy.BroadcastMessage(player, "JumpVertical", AnimationProxy.BroadcastType.Frame, 0);
            }

            return;
        }
        #endregion

        #region IdleToForward
        /// <summary>
        /// Clears the 180-turn flag on entry. The debug output goes to channel 4.
        /// </summary>
        public static void OnIdleToForwardEnter(Player player)
        {
            GameWorld.Instance.Output("OnIdleToForwardEnter",4);
            IdleToForward180Turn = false;
        }

        /// <summary>
        /// Transition from idle to forward. It can queue a sprint, stop when input and move-to are
        /// both gone, keep turning toward the input, and prepare jump parameters.
        /// </summary>
        public static void OnIdleToForwardExecute(Player player)
        {
            //闲置过渡到前进
            float diffYaw = InputControl.Instance.ExpectDirection;
            float angle = CustomFunction.MinimumDeltaDirection(player.Direction, diffYaw);

            GameWorld.Instance.Output("OnIdleToForwardExecute Angle 111 >>   " + angle.ToString() + " player dir "+ player.Direction.ToString() + " expectDir "+ diffYaw.ToString(), 4);
            if (InputControl.Instance.IsDown(InputControl.InputState.Accelerate))   //无方向跳时，预加速
            {
                GameWorld.Instance.Output("OnIdleToForwardExecute msg :: Accelerate ", 4);
                // Sent with the Normal broadcast type rather than Frame, unlike most messages
                // here.
                AnimationProxy.BroadcastMessage(player, "Sprint", AnimationProxy.BroadcastType.Normal, 0);
            }

            if (!InputControl.Instance.HasKeyDirection && !player.moveToEnable)
            {
                GameWorld.Instance.Output("OnIdleToForwardExecute msg :: Stop ", 4);
                AnimationProxy.BroadcastMessage(player, "Stop", AnimationProxy.BroadcastType.Frame, 0);
            }
            else
            {
                Common.SendParamCutTurnHeading(player, (float)angle);
                // An angle of exactly 0 sends no turn message.
                if (angle < 0)
                    AnimationProxy.BroadcastMessage(player, "TurnLeft", AnimationProxy.BroadcastType.Frame, 0);
                else if (angle > 0)
                    AnimationProxy.BroadcastMessage(player, "TurnRight", AnimationProxy.BroadcastType.Frame, 0);
            }

            if (InputControl.Instance.IsDown(InputControl.InputState.Jump))
            {
                PreCalculateJumpState(player);
            }
            UpdateMaxSlopeAngle(player);
        }

        public static void OnIdleToForwardLeave(Player player)
        {
            GameWorld.Instance.Output("OnIdleToForwardLeave" , 4);

        }
        #endregion
        #region WalkToIdle
        /// <summary>
        /// Transition from walk to idle. Input held again restarts movement, and an exact 0 angle
        /// sends Start and then Forward.
        /// </summary>
        public static void OnWalkToIdleExecute(Player player)
        {
            //行走过度到闲置
            if (InputControl.Instance.IsDown(InputControl.InputState.Accelerate)) //无方向跳时，预加速
            {
                AnimationProxy.BroadcastMessage(player, "Sprint", AnimationProxy.BroadcastType.Normal, 0);
            }

            if (InputControl.Instance.IsDown(InputControl.InputState.Jump))
            {
                AnimationProxy.BroadcastMessage(player, "Jump", AnimationProxy.BroadcastType.Frame, 0);
                if (InputControl.Instance.HasKeyDirection)
                    AnimationProxy.BroadcastMessage(player, "JumpHorizontal", AnimationProxy.BroadcastType.Frame, 0);
                else
                    AnimationProxy.BroadcastMessage(player, "JumpVertical", AnimationProxy.BroadcastType.Frame, 0);
            }

            if (InputControl.Instance.HasKeyDirection)
            {
                float diffYaw = InputControl.Instance.ExpectDirection;
                float angle = CustomFunction.MinimumDeltaDirection(player.Direction, diffYaw);

                if (angle == 0)
                {
                    AnimationProxy.BroadcastMessage(player, "Start", AnimationProxy.BroadcastType.Frame, 0);
                    AnimationProxy.BroadcastMessage(player, "Forward", AnimationProxy.BroadcastType.Frame, 0);
                }
                else if (angle < 0)
                    AnimationProxy.BroadcastMessage(player, "TurnLeft", AnimationProxy.BroadcastType.Frame, 0);
                else
                    AnimationProxy.BroadcastMessage(player, "TurnRight", AnimationProxy.BroadcastType.Frame, 0);

                Common.SendParamCutTurnHeading(player, (float)angle);
            }
        }
        #endregion

        #region Forward
        /// <summary>
        /// Checks whether the character can vault over an obstacle instead of climbing onto it. A
        /// forward ray, 25 above the obstacle top, must be clear for 100. Then a downward ray from
        /// 50 further on must not hit within 70. For example, with the top at 200 the probe is at
        /// 225, so ground at 180 is 45 below it and the result is false.
        /// </summary>
        private static bool CanThrough(Player player, ObstCheckResult checkResult)
        {
            Vector3 dest = CustomFunction.GetVectorFromYaw(player.Direction);
            Vector3 pos = checkResult.hitPos;
            pos.Y = checkResult.height + DetectSlopeLength;
            RayCastHit hitResult = GameWorld.Instance.RayCastSingle(pos, dest, 100, true);
            if (hitResult != null)
                return false;
            pos = pos + dest * MaxThicknessToThrough;
            hitResult = GameWorld.Instance.RayCastSingle(pos, new Vector3(0, -1.0f, 0), 100, true);
            if (hitResult != null && hitResult.distance < 70f)
                return false;

            return true;
        }

        private static void TryForwardToClimb(Player player)
        {
            Vector3 pos = player.Position;
            // The probe lengthens with speed: speed 0 gives 90 and speed 1 gives 200. The obstacle
            // check then scans 1.5 times that, so 300 at speed 1.
            float climbcheckLength = player.Speed * 110 + WalkRayCastLength;
            ObstCheckResult checkResult = GameWorld.Instance.ObstCheck(pos.Y, climbcheckLength * 1.5f);
            if (checkResult == null)
                return;
            // Only a surface whose inward yaw is within 15 degrees of the input direction is
            // considered.
            if (Math.Abs(CustomFunction.MinimumDeltaDirection(CustomFunction.GetYawFromVector(-checkResult.normal), InputControl.Instance.ExpectDirection)) > MAXPillarAngle)
                return;

            bool null2 = false;
            GameWorld.Instance.ClimbCheck(ref null2);

            float HeightDiff = checkResult.height - pos.Y;

            //MaxHeightForwardToGetupThrough = 300;                  MinHeightForwardToGetupThrough = 50.1

            if (HeightDiff > MinHeightForwardToGetupThrough && HeightDiff < MaxHeightForwardToGetupThrough)
            {
                // Stored before the broadcast because the Through and GetUp Enter handlers read it
                // to face the obstacle and size their displacement.
                player.ObstacleCheckResult = checkResult;
                if (CanThrough(player, checkResult))
                {
                    AnimationProxy.SendParam(player, "ClimbHeight", HeightDiff);
                    AnimationProxy.BroadcastMessage(player, "Through", AnimationProxy.BroadcastType.Frame, 0);
                    return;
                }
                else
                {
                    AnimationProxy.SendParam(player, "ClimbHeight", HeightDiff);
                    AnimationProxy.BroadcastMessage(player, "GetUp", AnimationProxy.BroadcastType.Frame, 0);
                    return;
                }
            }
            else if (HeightDiff > MaxHeightForwardToGetupThrough && HeightDiff < MaxHeightForwardToClimb)
            {
                // A mid-height obstacle is climbed only when closer than 290, and its distance is
                // passed to the graph as RunToClimb.
                if (checkResult.dist < MaxRunToClimbDistance)
                {
                    player.ObstacleCheckResult = checkResult;
                    AnimationProxy.SendParam(player, "RunToClimb", checkResult.dist);
                    AnimationProxy.BroadcastMessage(player, "Climb", AnimationProxy.BroadcastType.Frame, 0);
                    return;
                }
            }
            else if (HeightDiff > MaxHeightForwardToClimb && checkResult.dist < MaxLeanDistance && checkResult.faceType == ObstacleFaceType.OFT_NOFLAT)
            {
                player.ObstacleCheckResult = checkResult;
                AnimationProxy.SendParam(player, "LeanDist", checkResult.dist);
                AnimationProxy.BroadcastMessage(player, "Lean", AnimationProxy.BroadcastType.Frame, 0);
            }
        }

        /// <summary>
        /// Applies a direction change while moving forward. Differences up to 73 degrees steer
        /// smoothly. Larger ones send a cut-turn heading of ±180 above 163 degrees or ±90
        /// otherwise. Beyond 135 degrees a turn message is also sent. For example, -150 gives
        /// heading -90 plus TurnLeft, and 100 gives +90 with a smooth heading update.
        /// </summary>
        public static void CheckDegree(Player player)
        {
            float diffDirection = Common.GetDiffDirection(player);
            float diffDirectionAbs = Math.Abs(diffDirection);
            if (diffDirectionAbs <= 73)
                Common.UpdateHeading(player);
            else
            {
                if (diffDirectionAbs > 163)//超过163度一律变为180度后转体
                {
                    int directSign1 = diffDirection > 0 ? 1 : -1;
                    Common.SendParamCutTurnHeading(player, directSign1 * 180.0f);
                    // ForwardTurnLeft is sent whatever the sign, while the ±180 heading carries
                    // the side.
                    AnimationProxy.BroadcastMessage(player, "ForwardTurnLeft", AnimationProxy.BroadcastType.Frame, 0);
                    GameWorld.Instance.Output(" forward turn " + diffDirection.ToString(), 4);
                }
                else
                {
                    int directSign2 = diffDirection > 0 ? 1 : -1;
                    Common.SendParamCutTurnHeading(player, directSign2 * 90.0f);
                }

                // At zero speed the forward turn cannot play, so it falls back to the in-place
                // turn and returns.
                if (player.Speed == 0.0f)//异常情况
                {
                    AnimationProxy.BroadcastMessage(player, diffDirection < 0 ? "TurnLeft" : "TurnRight", AnimationProxy.BroadcastType.Frame, 0);
                    return;
                }

                if (diffDirectionAbs > 135)//播放“转体从前向变后向”动画
                    AnimationProxy.BroadcastMessage(player, diffDirection < 0 ? "TurnLeft" : "TurnRight", AnimationProxy.BroadcastType.Frame, 0);
                else
                    Common.UpdateHeading(player);
            }
        }

        /// <summary>
        /// Records the ground state and clears ForwardToClimb6090. A later Climb then faces the
        /// stored obstacle unless this state sets the flag again.
        /// </summary>
        public static void OnForwardEnter(Player player)
        {
            GameWorld.Instance.Output("OnForwardEnter", 4);
            HasOnGround = player.OnGround();
            ForwardToClimb6090 = false;
        }

        /// <summary>
        /// Main forward-movement update. The checks run in a fixed order and several return early:
        /// block-strafing, cliff warning, climbing into a flat face, falling off a ledge, then
        /// steering, weapon and stop handling, slope limit, pillar climb and finally general
        /// obstacle climbing.
        /// </summary>
        public static void OnForwardExecute(Player player)
        {
            //前进
            if (player.OnGround())
            {
                HasOnGround = true;
            }
            GameWorld.Instance.Output("position >>> " + player.Position.X.ToString() + ";" + player.Position.Y.ToString() + ";" + player.Position.Z.ToString(), 5);
            TryDodge(player);
            if (InputControl.Instance.IsDown(InputControl.InputState.Jump))
            {
                // Jump preparation does not end the frame, so the later checks still run.
                PreCalculateJumpState(player);
            }

            if (UpdateBlockIdle(player))
                return;

            float climbcheckLength = player.Speed * 110 + WalkRayCastLength;
            // Uses the same speed-scaled length as TryForwardToClimb, so the cliff probe and the
            // climb probe cover the same distance.
            float distanceToCliff = DetectCliff(player.Position, player.Direction, climbcheckLength); //return CliffDetectLength mean no ClifftoMediatly
            if (distanceToCliff > CliffHeight)
            {
                AnimationProxy.BroadcastMessage(player, "Warning", AnimationProxy.BroadcastType.Frame, 0);
                return;
            }
            // Short probe starting 50 below the feet and reaching 25 ahead, to catch a flat face
            // right in front.
            ObstCheckResult checkResult = GameWorld.Instance.ObstCheck(player.Position.Y - MaxThicknessToThrough, DetectSlopeLength);
            if (checkResult != null && checkResult.faceType == ObstacleFaceType.OFT_FLAT) //已经有障碍物并且能攀爬
            {
                // A negative slope gets the fixed slide angle instead of a climb. Either way the
                // frame ends here.
                if ( GameWorld.Instance.GetTerrinSlope(player.Position, player.Direction) < 0.0f )
                {
                    Common.SendParamWalkAngle(player, TempSlideAngle);//为了解决禽兽方块 
                }
                else
                {
                    ForwardToClimb6090 = true;
                    AnimationProxy.BroadcastMessage(player, "Climb", AnimationProxy.BroadcastType.Frame, 0);
                }
                return;
            }

            Common.UpdateWalkAngle(player);
            // A drop longer than the probe plus 50 but not over 600 means falling. At speed 1 the
            // probe is 200, so a drop between 250 and 600 sends Fall with horizontal speed 0.3,
            // which OnFallEnter reads.
            if (distanceToCliff > climbcheckLength + MaxThicknessToThrough)
            {
                player.FallHorizontalSpeed = 0.3f;
                AnimationProxy.BroadcastMessage(player, "Fall", AnimationProxy.BroadcastType.Frame, 0);
                return;
            }
            if (InputControl.Instance.IsDown(InputControl.InputState.Accelerate))
            {
                AnimationProxy.BroadcastMessage(player, "Sprint", AnimationProxy.BroadcastType.Normal, 0);
            }
            if (InputControl.Instance.HasKeyDirection && !TryMoveWhenLockTarget(player))
            {
                UpdateSpeedDirection(player);

                CheckDegree(player);
            }
            if (InputControl.Instance.IsDown(InputControl.InputState.Weapon) && !InputControl.Instance.IsDownPrev(InputControl.InputState.Weapon))
            {
                if (ForwardWeaponEnable)
                    AnimationProxy.BroadcastMessage(player, "UnWeapon", AnimationProxy.BroadcastType.Frame, 0);
                else
                    AnimationProxy.BroadcastMessage(player, "Weapon", AnimationProxy.BroadcastType.Frame, 0);

                ForwardWeaponEnable = !ForwardWeaponEnable;
            }
            else if (!InputControl.Instance.HasKeyDirection && !player.moveToEnable && InputControl.Instance.KeyDirectionDuration > IdleResponseTime)
                AnimationProxy.BroadcastMessage(player, "Stop", AnimationProxy.BroadcastType.Frame, 0);
            UpdateMaxSlopeAngle(player);
            //跑酷点攀爬&&抠人
            float yawFromVector = GetClimbPillar(player);
            if (yawFromVector < InValidClimbPillar)
            {
                player.Direction = (float)Convert.ToInt32(yawFromVector);
                AnimationProxy.BroadcastMessage(player, "RunToClimbPillar", AnimationProxy.BroadcastType.Normal, 0);
                return;
            }
            TryForwardToClimb(player);
        }

        public static void OnForwardLeave(Player player)
        { }
        #endregion

        #region Turn
        /// <summary>
        /// Turning only reacts to block-strafing. Any other exit comes from the animation graph.
        /// </summary>
        public static void OnTurnExecute(Player player)
        {
            UpdateBlockIdle(player);
        }
        #endregion

        #region runWall
        /// <summary>
        /// Forward and Jump are independent checks, so both can be sent in the same frame.
        /// </summary>
        public static void OnrunWallExecute(Player player)
        {
            //疾跑
            if (InputControl.Instance.HasKeyDirection)
            {
                AnimationProxy.BroadcastMessage(player, "Forward", AnimationProxy.BroadcastType.Frame, 0);
            }

            if (InputControl.Instance.IsDown(InputControl.InputState.Jump))
            {
                AnimationProxy.BroadcastMessage(player, "Jump", AnimationProxy.BroadcastType.Frame, 0);
            }
            return;
        }
        #endregion

        #region RunSprint
        /// <summary>
        /// Stamps the sprint start for the 15000 ms limit in OnSprintExecute.
        /// </summary>
        public static void OnSprintEnter(Player player)
        {
            SprintEnterTime = GameTimer.Instance.CurrentFrameTime;
        }

        /// <summary>
        /// Sprint update: weapon toggle, stopping on lost input or time limit, sharp turns, jump or
        /// QingGong launch, and climbing into a flat face.
        /// </summary>
        public static void OnSprintExecute(Player player)
        {
            Common.UpdateWalkAngle(player);

            if (InputControl.Instance.IsDown(InputControl.InputState.Weapon) && !InputControl.Instance.IsDownPrev(InputControl.InputState.Weapon))
            {
                if (!SprintWeaponEnable)
                    AnimationProxy.BroadcastMessage(player, "Weapon", AnimationProxy.BroadcastType.Normal, 0);
                else
                    AnimationProxy.BroadcastMessage(player, "UnWeapon", AnimationProxy.BroadcastType.Normal, 0);

                SprintWeaponEnable = !SprintWeaponEnable;
            }


            // Sprinting ends after 15 s even with input held. With a weapon drawn it goes to the
            // weapon idle; otherwise Stop waits for the response time.
            if (!InputControl.Instance.HasKeyDirection || (GameTimer.Instance.CurrentFrameTime - SprintEnterTime) > 15000/*15s*/ )//Idle
            {
                if (SprintWeaponEnable)
                    AnimationProxy.BroadcastMessage(player, "SprintToWeaponIdle", AnimationProxy.BroadcastType.Frame, 0);
                else if (InputControl.Instance.KeyDirectionDuration > IdleResponseTime)
                    AnimationProxy.BroadcastMessage(player, "Stop", AnimationProxy.BroadcastType.Frame, 0);
            }
            else if (InputControl.Instance.HasKeyDirection) //Forward
            {
                float diffYaw = InputControl.Instance.ExpectDirection;
                float angle = CustomFunction.MinimumDeltaDirection(player.Direction, diffYaw);

                if (Common.Abs(angle) > 88)   //TurnSprint
                {
                    Common.SendParamHeading(player, 0);
                    // Adds 2 degrees of overshoot clamped to ±180. For example, 120 gives 122, 179
                    // gives 180 and -90 gives -92.
                    SprintTurnAngle = angle > 0 ? Math.Min(angle + 2, 180) : Math.Max(angle - 2, -180);
                    Common.SendParamCutTurnHeading(player, SprintTurnAngle);
                    if (angle < 0)
                        AnimationProxy.BroadcastMessage(player, "TurnLeft", AnimationProxy.BroadcastType.Frame, 0);
                    else
                        AnimationProxy.BroadcastMessage(player, "TurnRight", AnimationProxy.BroadcastType.Frame, 0);
                }
                else      //Sprint
                {
                    Common.UpdateSprintHeading(player);//转向2
                    Common.SendParamCutTurnHeading(player, (float)angle);
                }
            }
            // Press edge only, so holding Jump does not retrigger.
            if (InputControl.Instance.IsDown(InputControl.InputState.Jump) && !InputControl.Instance.IsDownPrev(InputControl.InputState.Jump))
            {
                bool bSucceed = false;
                // JumpCheck mode 1 is the sprint variant. When it finds no point, the jump becomes
                // a QingGong launch instead.
                Vector3 vec = GameWorld.Instance.JumpCheck(1, ref bSucceed);
                if (bSucceed == true)
                {
                    var v2 = Common.GetJumpInfo(player.Position, vec);
                    AdjustToJumpPoint(player, vec);
                    AnimationProxy.SendParam(player, "SprintJumpHeight", v2.Y);
                    AnimationProxy.SendParam(player, "SprintJumpThrough", v2.X);
                    AnimationProxy.BroadcastMessage(player, "Jump", AnimationProxy.BroadcastType.Frame, 0);
                }
                else
                {
                    // Resets the QingGong chain index to -2, the same value OnQingGongLand sets,
                    // and picks the first state with GetQingGongState(0).
                    player.CurQingGongStateIndex = -2;
                    AnimationProxy.SendParam(player, "qgChooser", (float)player.GetQingGongState(0));
                    AnimationProxy.BroadcastMessage(player, "qgJump", AnimationProxy.BroadcastType.Time, QingGongMsgCacheTime);
                }
            }
            // Unlike forward, this probe starts at foot height, and a flat face always sends Climb
            // without a slope test.
            ObstCheckResult checkResult = GameWorld.Instance.ObstCheck(player.Position.Y, DetectSlopeLength);
            if (checkResult != null && checkResult.faceType == ObstacleFaceType.OFT_FLAT) //已经有障碍物并且能攀爬
            {
                ForwardToClimb6090 = true;
                AnimationProxy.BroadcastMessage(player, "Climb", AnimationProxy.BroadcastType.Frame, 0);
            }

        }

        /// <summary>
        /// Reapplies the turn chosen when the sprint turn began, so the heading holds steady
        /// through the turn.
        /// </summary>
        public static void OnSprintTurnExecute(Player player)
        {
            Common.SendParamCutTurnHeading(player, SprintTurnAngle);
        }
        #endregion
        #region IdleJump
        /// <summary>
        /// Stamps the jump time and, when IK is not enabled on the player, turns the IK/FK blend to
        /// 0 for the airborne phase. OnIdleJumpLeave sets it back to 1.
        /// </summary>
        public static void OnIdleJumpEnter(Player player)
        {
            JumpEnterTime = GameTimer.Instance.CurrentFrameTime;
            if (!player.IsEnableIK())
                AnimationProxy.SendParam(player, "IkFk_Weight", 0.0f);
        }

        public static void OnIdleJumpExecute(Player player)
        {
            // After 150 ms a held Jump asks for the follow-up jump. On that frame the landing
            // check in the else branch is skipped.
            long diff = GameTimer.Instance.CurrentFrameTime - JumpEnterTime;
            if (diff > 150 && InputControl.Instance.IsDown(InputControl.InputState.Jump))
            {
                if (InputControl.Instance.HasKeyDirection)
                    AnimationProxy.BroadcastMessage(player, "JumpHorizontal", AnimationProxy.BroadcastType.Frame, 0);
                else
                    AnimationProxy.BroadcastMessage(player, "JumpVertical", AnimationProxy.BroadcastType.Frame, 0);
            }
            else
            {
                float fDistanceToGround = GameWorld.Instance.GetDistanceToGround(player.Position);
                // Landing is allowed only after 650 ms. Being on or within 50 of the ground gives
                // Stop; otherwise Fall.
                if (diff > JumpMinimumKeepTime)
                {
                    if (player.OnGround() || fDistanceToGround < MaxThicknessToThrough)
                        AnimationProxy.BroadcastMessage(player, "Stop", AnimationProxy.BroadcastType.Frame, 0);
                    else
                        AnimationProxy.BroadcastMessage(player, "Fall", AnimationProxy.BroadcastType.Frame, 0);
                }
            }
        }

        public static void OnIdleJumpLeave(Player player)
        {
            if (!player.IsEnableIK())
                AnimationProxy.SendParam(player, "IkFk_Weight", 1.0f);
        }
        #endregion

        #region Jump
        /// <summary>
        /// While airborne, looks for a wall top at least 150 above the feet within 250 ahead and
        /// facing the input within 15 degrees. It only stores the result and sends JumpToClimb with
        /// its distance, leaving the choice to the graph.
        /// </summary>
        private static void TryJumpToClimb(Player player)
        {
            Vector3 vec = player.Position;
            ObstCheckResult checkResult = GameWorld.Instance.ObstCheck(vec.Y, JumpToClimbDetectionLength);
            if (checkResult == null || checkResult.height - vec.Y < 150)
                return;
            if (Math.Abs(CustomFunction.MinimumDeltaDirection(CustomFunction.GetYawFromVector(-checkResult.normal), InputControl.Instance.ExpectDirection)) > MAXPillarAngle)
                return;
            player.ObstacleCheckResult = checkResult;
            AnimationProxy.SendParam(player, "JumpToClimb", checkResult.dist);
        }

        /// <summary>
        /// Resets jump state on entry. Facing snaps to the input direction, horizontal fall speed
        /// starts at 0, and the height tracker starts at 0, so the first descent test only passes
        /// for negative heights.
        /// </summary>
        public static void OnJumpEnter(Player player)
        {
            player.Direction = (float)(int)InputControl.Instance.ExpectDirection;

            AnimationProxy.BroadcastMessage(player, "Jump", AnimationProxy.BroadcastType.Clear, 0);
            player.FallHorizontalSpeed = 0.0f;
            JumpEnterTime = GameTimer.Instance.CurrentFrameTime;
            PreJumpHeight = CurJumpHeight = 0;

            if (!player.IsEnableIK())
                AnimationProxy.SendParam(player, "IkFk_Weight", 0.0f);
        }

        /// <summary>
        /// Airborne update: reports fall velocity while descending, applies the slide angle, lands
        /// after 650 ms, raises horizontal fall speed when a direction is held, allows one double
        /// jump, and tries pillar and wall climbs.
        /// </summary>
        public static void OnJumpExecute(Player player)
        {
            // FallVelocity is sent only on frames where height dropped since the last frame.
            if (PreJumpHeight > player.Position.Y)
                AnimationProxy.SendParam(player, "FallVelocity", player.FallVelocity);
            PreJumpHeight = player.Position.Y;
            long diff = GameTimer.Instance.CurrentFrameTime - JumpEnterTime;

            float fDistanceToGround = GameWorld.Instance.GetDistanceToGround(player.Position);
            float fGroundAngle = GameWorld.Instance.GetTerrinSlope(player.Position, player.Direction);

            ObstCheckResult checkResult = GameWorld.Instance.ObstCheck(player.Position.Y - MaxThicknessToThrough, DetectSlopeLength);
            // A flat face ahead over a negative slope gets the fixed slide angle, as in
            // OnForwardExecute.
            if (checkResult != null && checkResult.faceType == ObstacleFaceType.OFT_FLAT&& fGroundAngle < 0.0f) //已经有障碍物并且能攀爬(屏蔽地面坡度大于45度)
            {
                Common.SendParamWalkAngle(player, TempSlideAngle);//为了解决禽兽方块
            }

            if (player.OnGround() || fDistanceToGround < MaxThicknessToThrough)
            {
                // Both the near-ground test and the 650 ms minimum must hold. FallDistance is
                // zeroed before the landing message.
                if (diff > JumpMinimumKeepTime)
                {
                    if (InputControl.Instance.HasKeyDirection)
                    {
                        AnimationProxy.SendParam(player, "FallDistance", 0);
                        AnimationProxy.BroadcastMessage(player, "Forward", AnimationProxy.BroadcastType.Frame, 0);
                    }
                    else
                    {
                        AnimationProxy.SendParam(player, "FallDistance", 0);
                        AnimationProxy.BroadcastMessage(player, "Stop", AnimationProxy.BroadcastType.Frame, 0);
                    }
                }
            }

            // Any held direction sets horizontal fall speed to 1, and it stays there until a later
            // Enter or Leave resets it. OnFallEnter uses the value if the jump turns into a fall.
            if (InputControl.Instance.KeyDirection != InputControl.Direction.None)
                player.FallHorizontalSpeed = 1.0f;
            // Requires EnableDoubleJump, which OnDoubleJumpEnter clears and the Jump and Fall
            // Leave handlers set again.
            if (player.EnableDoubleJump && InputControl.Instance.IsDown(InputControl.InputState.Jump) && !InputControl.Instance.IsDownPrev(InputControl.InputState.Jump))
            {
                if (InputControl.Instance.HasKeyDirection)
                    AnimationProxy.BroadcastMessage(player, "JumpHorizontal", AnimationProxy.BroadcastType.Frame, 0);
                else
                    AnimationProxy.BroadcastMessage(player, "JumpVertical", AnimationProxy.BroadcastType.Frame, 0);
            }

            float yawFromVector = GetClimbPillar(player);
            if (yawFromVector < InValidClimbPillar)
            {
                player.Direction = (float)Convert.ToInt32(yawFromVector);
                AnimationProxy.BroadcastMessage(player, "JumpToClimbPillar", AnimationProxy.BroadcastType.Normal, 0);
                return;
            }

            TryJumpToClimb(player);
        }

        /// <summary>
        /// Re-enables the double jump for the next airborne phase and restores the IK/FK weight if
        /// IK is not enabled.
        /// </summary>
        public static void OnJumpLeave(Player player)
        {
            player.EnableDoubleJump = true;
            if (!player.IsEnableIK())
                AnimationProxy.SendParam(player, "IkFk_Weight", 1.0f);
        }
        #endregion

        #region DoubleJump
        /// <summary>
        /// Stamps the start, resets the height tracker and disables further double jumps, so only
        /// one extra jump is possible per airborne phase.
        /// </summary>
        public static void OnDoubleJumpEnter(Player player)
        {
            DoubleJumpEnterTime = GameTimer.Instance.CurrentFrameTime;
            PreJumpHeight = CurJumpHeight = 0;
            player.EnableDoubleJump = false;
            player.Direction = (float)(int)InputControl.Instance.ExpectDirection;

            if (!player.IsEnableIK())
                AnimationProxy.SendParam(player, "IkFk_Weight", 0.0f);
        }

        /// <summary>
        /// Same landing and descent logic as OnJumpExecute, but with the 1200 ms minimum and no
        /// pillar check.
        /// </summary>
        public static void OnDoubleJumpExecute(Player player)
        {
            float fDistanceToGround = GameWorld.Instance.GetDistanceToGround(player.Position);
            long diff = GameTimer.Instance.CurrentFrameTime - DoubleJumpEnterTime;
            if (PreJumpHeight > player.Position.Y)
                AnimationProxy.SendParam(player, "FallVelocity", player.FallVelocity);
            PreJumpHeight = player.Position.Y;

            if (player.OnGround() || fDistanceToGround < MaxThicknessToThrough)
            {
                if (DoubleJumpMinimumKeepTime < diff)
                {
                    if (InputControl.Instance.HasKeyDirection)
                    {
                        AnimationProxy.SendParam(player, "FallDistance", 0);
                        AnimationProxy.BroadcastMessage(player, "Forward", AnimationProxy.BroadcastType.Frame, 0);
                    }
                    else
                    {
                        AnimationProxy.SendParam(player, "FallDistance", 0);
                        AnimationProxy.BroadcastMessage(player, "Stop", AnimationProxy.BroadcastType.Frame, 0);
                    }
                }
            }

            TryJumpToClimb(player);
            DoubleJump = true;
        }

        public static void OnDoubleJumpLeave(Player player)
        {
            DoubleJumpEnterTime = 0;
            if (!player.IsEnableIK())
                AnimationProxy.SendParam(player, "IkFk_Weight", 1.0f);
        }
        #endregion

        #region JumpToForward&Idle
        public static void OnJumpToForwardExecute(Player player)
        { }
        public static void OnJumpToIdleExecute(Player player)
        { }
        #endregion

        #region Fall
        /// <summary>
        /// Records the starting height for FallDistance and adds a forward (UnitZ) velocity
        /// modifier scaled by FallHorizontalSpeed. That speed is 0.3 after a ledge fall, 1.0 if a
        /// direction was held during a jump, and otherwise whatever the last state left.
        /// </summary>
        public static void OnFallEnter(Player player)
        {
            player.FallBeginHeight = player.Position.Y;
            AnimationProxy.AddTranslationVelocityModifier(player, AnimationProxy.ModifyTrajectoryOperation.Add, Vector3.UnitZ, player.FallHorizontalSpeed, player.FallHorizontalSpeed, player.FallHorizontalSpeed, 0.0f, 0);
            if (!player.IsEnableIK())
                AnimationProxy.SendParam(player, "IkFk_Weight", 0.0f);
        }

        /// <summary>
        /// FallDistance is positive as the character drops. For example, starting at 1000 and now
        /// at 700 gives 300.
        /// </summary>
        public static void UpdateFallDistanceParam(Player player)
        {
            AnimationProxy.SendParam(player, "FallDistance", player.FallBeginHeight - player.Position.Y);
        }

        /// <summary>
        /// Turns toward the held input by at most JumpTurnSpeed × frame delta each frame, then
        /// rounds to a whole degree.
        /// </summary>
        private static void UpdateFallDirection(Player player)
        {
            if (InputControl.Instance.KeyDirection != InputControl.Direction.None)
            {
                float curDirection = player.Direction;

                long period = GameTimer.Instance.CurrentFrameTime - GameTimer.Instance.PrevFrameTime;
                float tolerationAngle = JumpTurnSpeed * period;
                float diffDirection = CustomFunction.CloseToDirection(curDirection, InputControl.Instance.ExpectDirection, tolerationAngle);
                player.Direction = (float)(int)(diffDirection + 0.5f);
            }
        }

        /// <summary>
        /// Falling update: steering, slope or slide angle, pillar or wall climb, landing and double
        /// jump. Landing here has no minimum time, so touching ground or coming within 50 of it
        /// ends the fall at once.
        /// </summary>
        public static void OnFallExecute(Player player)
        {
            UpdateFallDirection(player);
            float fGroundAngle = GameWorld.Instance.GetTerrinSlope(player.Position, player.Direction);

            ObstCheckResult checkResult = GameWorld.Instance.ObstCheck(player.Position.Y, DetectSlopeLength);
            if ( checkResult != null && checkResult.faceType == ObstacleFaceType.OFT_FLAT && fGroundAngle < 0.0f )
            {
                //为了解决禽兽方块
                Common.SendParamWalkAngle(player, TempSlideAngle);//为了解决禽兽方块
            }
            else
            {
                Common.SendParamWalkAngle(player, fGroundAngle);
            }


            // The pillar climb replaces the wall-climb attempt for this frame, but the landing
            // checks below still run.
            float yawFromVector = GetClimbPillar(player);
            if (yawFromVector < InValidClimbPillar)
            {
                player.Direction = (float)Convert.ToInt32(yawFromVector);
                AnimationProxy.BroadcastMessage(player, "JumpToClimbPillar", AnimationProxy.BroadcastType.Normal, 0);
            }
            else
                TryJumpToClimb(player);

            float fDistanceToGround = GameWorld.Instance.GetDistanceToGround(player.Position);
            if (player.OnGround() || fDistanceToGround < MaxThicknessToThrough)
            {
                if (InputControl.Instance.HasKeyDirection)
                    AnimationProxy.BroadcastMessage(player, "Forward", AnimationProxy.BroadcastType.Frame, 0);
                else
                    AnimationProxy.BroadcastMessage(player, "Stop", AnimationProxy.BroadcastType.Frame, 0);
            }

            if (InputControl.Instance.IsDown(InputControl.InputState.Jump) && !InputControl.Instance.IsDownPrev(InputControl.InputState.Jump))
            {
                if (player.EnableDoubleJump)
                {
                    if (InputControl.Instance.HasKeyDirection)
                        AnimationProxy.BroadcastMessage(player, "JumpHorizontal", AnimationProxy.BroadcastType.Frame, 0);
                    else if (!InputControl.Instance.HasKeyDirection)
                        AnimationProxy.BroadcastMessage(player, "JumpVertical", AnimationProxy.BroadcastType.Frame, 0);
                }
            }
        }

        /// <summary>
        /// Undoes OnFallEnter and resets the fall fields, so a later fall starts at zero horizontal
        /// speed unless a state sets it first.
        /// </summary>
        public static void OnFallLeave(Player player)
        {
            AnimationProxy.ClearMovementModifiers(player);
            player.EnableDoubleJump = true;
            player.FallHorizontalSpeed = 0.0f;
            player.FallBeginHeight = 0.0f;
            if (!player.IsEnableIK())
                AnimationProxy.SendParam(player, "IkFk_Weight", 1.0f);
        }
        #endregion

        #region Climb
        /// <summary>
        /// Unless the climb came from running into a flat face, turns the player to face the stored
        /// obstacle. That needs player.ObstacleCheckResult set by the detector that sent Climb.
        /// </summary>
        public static void OnClimbEnter(Player player)
        {
            if (!ForwardToClimb6090)
            {
                float yawFromVector = CustomFunction.GetYawFromVector(-player.ObstacleCheckResult.normal);
                player.Direction = (float)(int)yawFromVector;
            }
        }

        /// <summary>
        /// Chooses how a climb ends. A high eave goes to ClimbToHighEave. Otherwise the stored
        /// obstacle height picks Grasp for a top strictly between 194 and 376 above the feet, or
        /// Through/GetUp below 194; nothing is sent at 376 or above. In flat-face climbs only the
        /// slope angle plus 1 is sent.
        /// </summary>
        public static void OnClimbExecute(Player player)
        {
            if (!ForwardToClimb6090)
            {
                Vector3 vec = player.Position;
                bool bl = false;
                Vector3 vec2 = GameWorld.Instance.ClimbCheck(ref bl);
                if (bl)
                {
                    Vector2 vec3 = Common.GetHighEavePoint(vec2, vec);
                    AnimationProxy.SendParam(player, "EaveHight", vec3.X);
                    AnimationProxy.SendParam(player, "EaveThrough", vec3.Y);
                    AnimationProxy.BroadcastMessage(player, "ClimbToHighEave", AnimationProxy.BroadcastType.Frame, 0);
                }
                else
                {
                    float heightDefference = player.ObstacleCheckResult.height - player.Position.Y;

                    //MaxGraspHeight = 376; MinGraspHeight = 194;

                    if (heightDefference < MaxGraspHeight && heightDefference > MinGraspHeight)
                    {
                        AnimationProxy.SendParam(player, "GraspHeight", heightDefference);
                        AnimationProxy.BroadcastMessage(player, "Grasp", AnimationProxy.BroadcastType.Frame, 0);
                    }
                    else if (heightDefference < MinGraspHeight)
                    {
                        AnimationProxy.SendParam(player, "ClimbHeight", 0);
                        if (CanThrough(player, player.ObstacleCheckResult))
                        {
                            AnimationProxy.SendParam(player, "ClimbHeight", heightDefference);
                            AnimationProxy.BroadcastMessage(player, "Through", AnimationProxy.BroadcastType.Frame, 0);
                        }
                        else
                        {
                            AnimationProxy.SendParam(player, "ClimbHeight", heightDefference);
                            AnimationProxy.BroadcastMessage(player, "GetUp", AnimationProxy.BroadcastType.Frame, 0);
                        }
                    }
                }
            }
            else
            {
                //为了解决禽兽方块
                float fGroundAngle = GameWorld.Instance.GetTerrinSlope(player.Position, player.Direction);
                AnimationProxy.SendParam(player, "ClimbAngle", fGroundAngle+1);
            }
        }
        #endregion

        #region Through
        /// <summary>
        /// Shifts the vault so the animation lands on the real obstacle. The offset is the measured
        /// height and distance minus the values the animation expects. For example, an obstacle 250
        /// up and 60 away, against 230 and 40 in the animation, adds (0, 20, 20). Nothing happens
        /// without a stored obstacle.
        /// </summary>
        public static void AddThroughDisplacement(Player player)
        {
            ObstCheckResult checkResult = player.ObstacleCheckResult;
            if (checkResult == null)
                return;
            float AnimationDistanceToWall = AnimationProxy.GetParam(player, "AnimationDistanceToWall");
            float AnimationHeightToWallTop = AnimationProxy.GetParam(player, "AnimationHeightToWallTop");
            Vector3 pos = player.Position;
            float heightDifference = checkResult.height - pos.Y;
            float distance = checkResult.dist;
            Vector3 offset = new Vector3(0, heightDifference - AnimationHeightToWallTop, distance - AnimationDistanceToWall);
            AnimationProxy.AddTranslationDisplacementModifier(player, AnimationProxy.ModifyTrajectoryOperation.Add, offset, 100);
        }

        /// <summary>
        /// Faces the stored obstacle, then adds the displacement unless ClimbHeight is effectively
        /// 0. The Grasp path sets ClimbHeight to 0 before sending Through, so no displacement is
        /// added there.
        /// </summary>
        public static void OnThroughEnter(Player player)
        {
            float yawFromVector = CustomFunction.GetYawFromVector(-player.ObstacleCheckResult.normal);
            player.Direction = (float)(int)yawFromVector;

            //add to kill the animation
            if (AnimationProxy.GetParam(player, "ClimbHeight") < 0.0001)
                return;

            AddThroughDisplacement(player);
        }

        /// <summary>
        /// Reports the distance to ground each frame so the graph can time the landing.
        /// </summary>
        public static void OnThroughExecute(Player player)
        {
            float fDistanceToGround = GameWorld.Instance.GetDistanceToGround(player.Position);
            AnimationProxy.SendParam(player, "DistanceToGround", fDistanceToGround);
        }

        public static void OnThroughLeave(Player player)
        {
            AnimationProxy.ClearMovementModifiers(player);
        }
        #endregion


        #region GetUp
        /// <summary>
        /// Computes the same offset as AddThroughDisplacement from the stored obstacle and the
        /// animation's expected wall height and distance.
        /// </summary>
        public static void AddGetUpDisplacement(Player player)
        {
            ObstCheckResult checkResult = player.ObstacleCheckResult;
            if (checkResult == null)
                return;
            float AnimationDistanceToWall = AnimationProxy.GetParam(player, "AnimationDistanceToWall");
            float AnimationHeightToWallTop = AnimationProxy.GetParam(player, "AnimationHeightToWallTop");
            Vector3 pos = player.Position;
            float heightDifference = checkResult.height - pos.Y;
            float distance = checkResult.dist;
            Vector3 offset = new Vector3(0, heightDifference - AnimationHeightToWallTop, distance - AnimationDistanceToWall);
            AnimationProxy.AddTranslationDisplacementModifier(player, AnimationProxy.ModifyTrajectoryOperation.Add, offset, 100);
        }

        /// <summary>
        /// Same steps as OnThroughEnter: face the obstacle, and add the Through displacement unless
        /// ClimbHeight is effectively 0.
        /// </summary>
        public static void OnGetUpEnter(Player player)
        {
            float yawFromVector = CustomFunction.GetYawFromVector(-player.ObstacleCheckResult.normal);
            player.Direction = (float)(int)yawFromVector;

            //add to kill the animation
            if (AnimationProxy.GetParam(player, "ClimbHeight") < 0.0001)
                return;

            AddThroughDisplacement(player);
        }

        /// <summary>
        /// After a get-up, checks for a ledge ahead (as in forward, with horizontal fall speed
        /// 0.3), then block-strafing, and otherwise sends Stop or Forward each frame depending on
        /// input.
        /// </summary>
        public static void OnGetUpExecute(Player player)
        {
            float climbcheckLength = player.Speed * 110 + WalkRayCastLength;
            float distanceToCliff = DetectCliff(player.Position, player.Direction, climbcheckLength);
            if (distanceToCliff > climbcheckLength + MaxThicknessToThrough)
            {
                player.FallHorizontalSpeed = 0.3f;
                // Uses the Normal type and does not return, so the Stop or Forward below is still
                // sent in the same frame.
                AnimationProxy.BroadcastMessage(player, "Fall", AnimationProxy.BroadcastType.Normal, 0);
            }
            if (UpdateBlockIdle(player))
                return;

            if (InputControl.Instance.KeyDirection == InputControl.Direction.None)
                AnimationProxy.BroadcastMessage(player, "Stop", AnimationProxy.BroadcastType.Frame, 0);
            else
                AnimationProxy.BroadcastMessage(player, "Forward", AnimationProxy.BroadcastType.Frame, 0);
        }

        public static void OnGetUpLeave(Player player)
        {
            AnimationProxy.ClearMovementModifiers(player);
        }
        #endregion
        #region Grasp
        /// <summary>
        /// While grasping, no input means hang. Input within 90 degrees of the facing decides
        /// whether to vault or get up, using the same CanThrough test as the climb.
        /// </summary>
        public static void OnGraspExecute(Player player)
        {
            if (InputControl.Instance.KeyDirection == InputControl.Direction.None)
                AnimationProxy.BroadcastMessage(player, "Hang", AnimationProxy.BroadcastType.Frame, 0);
            else
            {
                float diffDirection = CustomFunction.MinimumDeltaDirection(player.Direction, InputControl.Instance.ExpectDirection);
                if (Math.Abs(diffDirection) < 90f)
                {
                    AnimationProxy.SendParam(player, "ClimbHeight", 0);
                    if (CanThrough(player, player.ObstacleCheckResult))
                        AnimationProxy.BroadcastMessage(player, "Through", AnimationProxy.BroadcastType.Frame, 0);
                    else
                        AnimationProxy.BroadcastMessage(player, "GetUp", AnimationProxy.BroadcastType.Frame, 0);
                }
                else if (Math.Abs(diffDirection) > 270f)
                {
                    AnimationProxy.BroadcastMessage(player, "Hang", AnimationProxy.BroadcastType.Frame, 0);
                }
            }
        }
        /// <summary>
        /// While hanging, the input is measured against the direction into the wall. Input within
        /// 90 degrees of that sends HangBack.
        /// </summary>
        public static void OnHangExecute(Player player)
        {
            if (InputControl.Instance.KeyDirection != InputControl.Direction.None)
            {
                float diffDirection = CustomFunction.MinimumDeltaDirection(CustomFunction.GetYawFromVector(-player.ObstacleCheckResult.normal), InputControl.Instance.ExpectDirection);
                diffDirection = CustomFunction.NormalizeDirection(diffDirection);
                if (Math.Abs(diffDirection) < 90f)
                {
                    AnimationProxy.BroadcastMessage(player, "HangBack", AnimationProxy.BroadcastType.Frame, 0);
                }
                else if (Math.Abs(diffDirection) > 270f)
                {
                    AnimationProxy.SendParam(player, "ClimbHeight", 0);
                    AnimationProxy.BroadcastMessage(player, "GetUp", AnimationProxy.BroadcastType.Frame, 0);
                    AnimationProxy.BroadcastMessage(player, "Hang", AnimationProxy.BroadcastType.Frame, 0);
                }
            }
        }
        #endregion

        #region Lean
        /// <summary>
        /// Turns to face into the stored obstacle for the lean.
        /// </summary>
        public static void OnLeanEnter(Player player)
        {
            player.Direction = (float)(int)(CustomFunction.GetYawFromVector(-player.ObstacleCheckResult.normal));
        }

        /// <summary>
        /// Leaning only reacts to input more than 90 degrees away from the facing, sending
        /// TurnRight or TurnLeft by its sign. Releasing all keys sends Stop.
        /// </summary>
        public static void OnLeanExecute(Player player)
        {
            if (InputControl.Instance.KeyDirection != InputControl.Direction.None)
            {
                float diffDirection = CustomFunction.MinimumDeltaDirection(player.Direction, InputControl.Instance.ExpectDirection);
                Common.SendParamHeading(player, 0.0f);

                if (diffDirection > 90f)
                    AnimationProxy.BroadcastMessage(player, "TurnRight", AnimationProxy.BroadcastType.Frame, 0);
                else if (diffDirection < -90f)
                    AnimationProxy.BroadcastMessage(player, "TurnLeft", AnimationProxy.BroadcastType.Frame, 0);
            }
            else
                AnimationProxy.BroadcastMessage(player, "Stop", AnimationProxy.BroadcastType.Frame, 0);
        }
        #endregion
        #region Fight
        /// <summary>
        /// Fight update: try an execute, notify the target about the skill cast, then block,
        /// block-strafe, move or knock-up in that order.
        /// </summary>
        public static void OnFightExecute(Player player)
        {
            TryExecute(player);

            ulong targetId = player.GetTargetID();
            // GetTargetID is unsigned, so this test is true only for 0. The fallback picks an Npc
            // within AttackDistance and DetectionDegree, and the id stays 0 if none is found.
            if (targetId <= 0)
            {
                Npc enemy = player.GetExepectedNpc(player.AttackDistance, 1, (float)player.DetectionDegree, -1, false);
                if (enemy != null)
                {
                    targetId = enemy.ID;
                }
            }
            Common.CastSkillNotifyToEmemy(player, targetId);

            // A held Block takes priority over movement and returns at once.
            if (InputControl.Instance.IsDown(InputControl.InputState.Block))
            {
                AnimationProxy.BroadcastMessage(player, "BlockIdle", AnimationProxy.BroadcastType.Frame, 0);
                return;
            }

            if (UpdateBlockIdle(player))
                return;

            if (InputControl.Instance.HasKeyDirection)
            {
                AnimationProxy.BroadcastMessage(player, "Forward", AnimationProxy.BroadcastType.Normal, 0);
            }
            else if (InputControl.Instance.IsDown(InputControl.InputState.Jump))
            {
                //空中不支持移动，所以此处给循环动画插了一个状态变化
                AnimationProxy.BroadcastMessage(player, "AttackKnockUp", AnimationProxy.BroadcastType.Normal, 0);
            }
            return;
        }

        /// <summary>
        /// Starts the current skill's animation once. IsAnimationPlaying is set so later calls skip
        /// it while it is marked as playing. The template id is sent as a float chooser.
        /// </summary>
        public static void CastSkill(Player player)
        {
            Skill skill = player.GetCastSkill();
            if (skill == null || skill.IsAnimationPlaying == true)
                return;
            player.PlayStarManAnimation(skill.StarManAnimation);
            AnimationProxy.SendParam(player, "SkillChooser", Convert.ToSingle(skill.templateID));
            AnimationProxy.BroadcastMessage(player, "CastSkill", AnimationProxy.BroadcastType.Normal, 0);
            skill.IsAnimationPlaying = true;
        }
        /// <summary>
        /// Aligns the skill's built-in movement with the real target distance. It needs a cast
        /// skill and an Npc target. A skill with vertical displacement uses the 3D distance;
        /// otherwise the 2D distance is used.
        /// </summary>
        public static void OnFightEnter(Player player)
        {
            Skill curSkill = player.GetCastSkill();
            if (curSkill == null)
            {
                return;
            }

            Npc enemy = player.Target as Npc;
            if (enemy == null)
            {
                return;
            }

            player.InitAdvancedJudgeData();

            float AnimDisplacement = curSkill.AnimDisplacementToTarget.Length();   //技能动作中的位移距离
            float dist = 0f;
            if (curSkill.AnimDisplacementToTarget.Y > 0)
            {
                dist = player.GetPointDistance(enemy.Position); //技能动作中的垂直位移须用玩家和目标的空间距离
            }
            else
            {
                dist = player.GetPointDistance2D(enemy.Position); //技能动作中的水平位移须用玩家和目标的平面距离;
            }

            if (AnimDisplacement > 0.000001f) // 技能动作中设置了位移时
            {
                // Adds the gap as forward displacement only when the target is within the player's
                // PursuedDistance and farther than the animation already moves. For example, a
                // distance of 500 with animation movement of 300 and a pursued distance of 600
                // adds 200.
                if (dist < player.PursuedDistance && dist > AnimDisplacement) //玩家和敌人的距离，在跟随距离内
                {
                    AnimationProxy.AddTranslationDisplacementModifier(player, AnimationProxy.ModifyTrajectoryOperation.Add, new Vector3(0f, 0f, dist - AnimDisplacement), 200);
                }
            }
            else
            {
                // Without built-in movement, applies the stored compensation and then zeroes it,
                // so it is used only once.
                AnimationProxy.AddTranslationDisplacementModifier(player, AnimationProxy.ModifyTrajectoryOperation.Add, new Vector3(0f, 0f, player.AttackDisplacementCompensation), 200);
                player.AttackDisplacementCompensation = 0;
            }


        }

        public static void OnFightLeave(Player player)
        {
            player.InitAdvancedJudgeData();
            AnimationProxy.ClearMovementModifiers(player);
        }
        #endregion

        #region LowEave
        /// <summary>
        /// On a low eave, a held Jump sends Jump. Then either Stop (no direction) or Forward is
        /// sent, so one of the two goes out every frame.
        /// </summary>
        public static void OnLowEaveExecute(Player player)
        {
            if (InputControl.Instance.IsDown(InputControl.InputState.Jump))
            {
                AnimationProxy.BroadcastMessage(player, "Jump", AnimationProxy.BroadcastType.Frame, 0);
            }
            if (!InputControl.Instance.HasKeyDirection)
            {
                AnimationProxy.BroadcastMessage(player, "Stop", AnimationProxy.BroadcastType.Frame, 0);
                return;
            }
            if (InputControl.Instance.HasKeyDirection)
            {
                AnimationProxy.BroadcastMessage(player, "Forward", AnimationProxy.BroadcastType.Frame, 0);
            }
        }
        #endregion

        #region Eave
        /// <summary>
        /// Needs a successful climb check. An entity obstacle 150 above the climb point within 200
        /// routes to the pillar/trough climb; any other case goes to the high-eave climb. A failed
        /// check stops.
        /// </summary>
        public static void OnEaveExecute(Player player)
        {
            bool bSucceed = false;
            Vector3 vec = GameWorld.Instance.ClimbCheck(ref bSucceed);
            if (bSucceed)
            {
                ObstCheckResult checkResult = GameWorld.Instance.ObstCheck(vec.Y + 150, RunRayCastLength);
                if (checkResult != null && checkResult.type == ObstacleType.OT_Entity)
                {
                    // GetPillarPoint's X goes to EaveHight and its Y to EaveThrough, the same
                    // order as the high-eave branch.
                    Vector2 vec1 = Common.GetPillarPoint(vec, player.Position);
                    AnimationProxy.SendParam(player, "EaveHight", vec1.X);
                    AnimationProxy.SendParam(player, "EaveThrough", vec1.Y);
                    AnimationProxy.BroadcastMessage(player, "ClimbToTrough", AnimationProxy.BroadcastType.Frame, 0);
                }
                else
                {
                    Vector2 vec2 = Common.GetHighEavePoint(vec, player.Position);
                    AnimationProxy.SendParam(player, "EaveHight", vec2.X);
                    AnimationProxy.SendParam(player, "EaveThrough", vec2.Y);
                    AnimationProxy.BroadcastMessage(player, "ClimbToHighEave", AnimationProxy.BroadcastType.Frame, 0);
                }
                return;
            }
            AnimationProxy.BroadcastMessage(player, "Stop", AnimationProxy.BroadcastType.Frame, 0);
            return;
        }

        public static void OnEaveLeave(Player player)
        {
        }
        #endregion

        #region Trough
        /// <summary>
        /// An entity within 200 at 150 above the feet moves on to climbing the pillar; otherwise
        /// nothing is sent.
        /// </summary>
        public static void OnClimbToThroughExecute(Player player)
        {
            ObstCheckResult checkResult = GameWorld.Instance.ObstCheck(player.Position.Y + 150, RunRayCastLength);
            if (checkResult != null && checkResult.type == ObstacleType.OT_Entity)
            {
                AnimationProxy.BroadcastMessage(player, "ClimbPillar", AnimationProxy.BroadcastType.Frame, 0);
            }
        }

        public static void OnClimbToThroughLeave(Player player)
        {
        }
        #endregion

        #region HighEave
        public static void OnClimbToHighEaveEnter(Player player)
        { }
        /// <summary>
        /// Stop or Forward is sent every frame, whichever matches the current input.
        /// </summary>
        public static void OnClimbToHighEaveExecute(Player player)
        {
            if (!InputControl.Instance.HasKeyDirection)
            {
                AnimationProxy.BroadcastMessage(player, "Stop", AnimationProxy.BroadcastType.Frame, 0);
                return;
            }

            if (InputControl.Instance.HasKeyDirection)
            {
                AnimationProxy.BroadcastMessage(player, "Forward", AnimationProxy.BroadcastType.Frame, 0);
                return;
            }
        }
        public static void OnClimbToHighEaveLeave(Player player)
        { }
        #endregion

        #region AirFighting
        /// <summary>
        /// Air attacks: Block held now or on the previous frame selects the alternate pair. Within
        /// each pair LightAttack is checked before HeavyAttack, so light wins when both are down.
        /// </summary>
        public static void OnAirFightingExecute(Player player)
        {
            if (InputControl.Instance.IsDown(InputControl.InputState.Block) || InputControl.Instance.IsDownPrev(InputControl.InputState.Block))
            {
                if (InputControl.Instance.IsDown(InputControl.InputState.LightAttack))
                {
                    AnimationProxy.BroadcastMessage(player, "AirAltLeftAttack", AnimationProxy.BroadcastType.Normal, 0);
                }
                else if (InputControl.Instance.IsDown(InputControl.InputState.HeavyAttack))
                {
                    AnimationProxy.BroadcastMessage(player, "AirAltRightAttack", AnimationProxy.BroadcastType.Normal, 0);
                }
            }
            else if (InputControl.Instance.IsDown(InputControl.InputState.LightAttack))
            {
                AnimationProxy.BroadcastMessage(player, "AirLeftAttack", AnimationProxy.BroadcastType.Normal, 0);
            }
            else if (InputControl.Instance.IsDown(InputControl.InputState.HeavyAttack))
            {
                AnimationProxy.BroadcastMessage(player, "AirRightAttack", AnimationProxy.BroadcastType.Normal, 0);
            }
        }

        public static void OnAirFightStartExecute(Player player)
        {
            ;
        }

        public static void OnAirFightLoopExecute(Player player)
        {
            ;
        }

        public static void OnAirFightThansitExecute(Player player)
        {
            ;
        }
        #endregion

        #region QingGong
        /// <summary>
        /// Maps a double-clicked direction to a direction vector. Forward points up when camera
        /// pitch is above 45, down below -45, and ahead otherwise. Back points down, Left and Right
        /// point along X, and no double-click gives the zero vector.
        /// </summary>
        private static Vector3 ComputeQingGongSprintDirection()
        {
            Vector3 dir = new Vector3();
            switch (InputControl.Instance.KeyDoubleClickKeyDirection)
            {
                case InputControl.Direction.Forward:
                    if (Camera.Instance.Pitch > ForwardWalkSlopeAngle)
                    {
                        dir = new Vector3(0, 1, 0);
                    }
                    else if (Camera.Instance.Pitch < -45)
                    {
                        dir = new Vector3(0, -1, 0);
                    }
                    else
                    {
                        dir = new Vector3(0, 0, 1);
                    }
                    break;
                case InputControl.Direction.Back:
                    dir = new Vector3(0, -1, 0);
                    break;
                case InputControl.Direction.Left:
                    dir = new Vector3(-1, 0, 0);
                    break;
                case InputControl.Direction.Right:
                    dir = new Vector3(1, 0, 0);
                    break;
                default:
                    break;
            }
            return dir;
        }

        /// <summary>
        /// Builds the glide direction from the camera. The yaw difference between camera yaw + 180
        /// and the player's facing gives the X/Z components, and camera pitch gives Y. The result
        /// has unit length only at zero pitch; for example, 0 yaw and 30 pitch gives (0, 0.5, 1). A
        /// null player returns zero with hasPlayer false.
        /// </summary>
        private static Vector3 ComputeQingGongGliderDirection(Player player, out bool hasPlayer)
        {
            // 在大的站立第一帧开始会进glide时，player为null，导致设置值没有效果，出现初始方向不对。
            // 所以这里增加一个标识参数，表示player是否有效
            if (player == null)
            {
                hasPlayer = false;
                return new Vector3();
            }
            hasPlayer = true;

            float playerDir = player.Direction;
            float expectDirection = Camera.Instance.Yaw + 180;
            // -180~180
            float diffDirection = CustomFunction.MinimumDeltaDirection(playerDir, expectDirection);
            float playerPitch = 0f;
            float expectPitch = Camera.Instance.Pitch;
            float diffPitch = CustomFunction.MinimumDeltaDirection(playerPitch, expectPitch);

            double radYaw = CustomFunction.Rad(diffDirection);
            double radPitch = CustomFunction.Rad(diffPitch);
            // 最终方向
            Vector3 dir = new Vector3((float)Math.Sin(radYaw), (float)Math.Sin(radPitch), (float)Math.Cos(radYaw));
            return dir;
        }

        public static void OnQingGongTransitEnter(Player player)
        {
            player.Direction = (float)(int)InputControl.Instance.ExpectDirection;
        }
        /// <summary>
        /// Advances the chain index that the QingGong Execute handlers query as index + 1, so each
        /// start moves one step along the chain.
        /// </summary>
        public static void OnQingGongStartEnter(Player player)
        {
            ++player.CurQingGongStateIndex;
            player.Direction = (float)(int)InputControl.Instance.ExpectDirection;
        }
        /// <summary>
        /// QingGong update with one action per frame, checked in priority: jump on a press edge,
        /// then a palm sprint when the double-clicked direction changes, then glide on an
        /// Accelerate press edge. A jump press with no next state (chooser -1) ends the chain of
        /// checks for that frame.
        /// </summary>
        public static void OnQingGongExecute(Player player)
        {
            AnimationProxy.SendParam(player, "DistanceToGround", GameWorld.Instance.GetDistanceToGround(player.Position));
            // 是否满足跳的条件，如果可跳，尝试发出跳消息
            if (InputControl.Instance.IsDown(InputControl.InputState.Jump) && !InputControl.Instance.IsDownPrev(InputControl.InputState.Jump))
            {
                int nextIndex = player.CurQingGongStateIndex + 1;
                int stateChooser = player.GetQingGongState(nextIndex);//qgIdleloop.TRANSITqgSprintstartTOqgJump.ClipInstance.Animation.ASAnim
                if (-1 != stateChooser)
                {
                    AnimationProxy.SendParam(player, "qgChooser", (float)stateChooser);
                    AnimationProxy.BroadcastMessage(player, "qgJump", AnimationProxy.BroadcastType.Time, QingGongMsgCacheTime);
                    return;
                }
            }
            // 是否满足推掌的条件，如果可推掌，尝试发送推掌消息 疾跑变为惯性的时候，会收到双击后松开的消息
            else if (InputControl.Instance.KeyDoubleClickKeyDirection != InputControl.Direction.None && InputControl.Instance.KeyDoubleClickKeyDirection != InputControl.Instance.KeyDoubleClickKeyDirectionPrev)
            {
                Vector3 dir = ComputeQingGongSprintDirection();
                AnimationProxy.SendParam(player, "qgDirection", dir);
                AnimationProxy.BroadcastMessage(player, "qgSprint", AnimationProxy.BroadcastType.Time, QingGongMsgCacheTime);
                // Stored for OnQingGongSprintStartEnter, which faces away from the camera when the
                // sprint was backward.
                player.QGSpinrtDirection = InputControl.Instance.KeyDoubleClickKeyDirection;
            }
            // 是否满足滑翔的条件，如果可滑翔，尝试发送滑翔消息
            else if (InputControl.Instance.IsDown(InputControl.InputState.Accelerate) && !InputControl.Instance.IsDownPrev(InputControl.InputState.Accelerate))
            {
                AnimationProxy.BroadcastMessage(player, "qgGlide", AnimationProxy.BroadcastType.Time, QingGongMsgCacheTime);
            }
        }

        /// <summary>
        /// Faces camera yaw + 180 for a backward sprint, otherwise the input direction, truncated
        /// to whole degrees.
        /// </summary>
        public static void OnQingGongSprintStartEnter(Player player)
        {
            if (player.QGSpinrtDirection == InputControl.Direction.Back)
            {
                player.Direction = (float)((int)Camera.Instance.Yaw + 180);
            }
            else
            {
                player.Direction = (float)(int)InputControl.Instance.ExpectDirection;
            }
        }
        /// <summary>
        /// Same jump and sprint priority as OnQingGongExecute, including glide on an Accelerate
        /// press.
        /// </summary>
        public static void OnQingGongSprintExecute(Player player)
        {
            AnimationProxy.SendParam(player, "DistanceToGround", GameWorld.Instance.GetDistanceToGround(player.Position));
            // 是否满足跳的条件，如果可跳，尝试发出跳消息
            if (InputControl.Instance.IsDown(InputControl.InputState.Jump) && !InputControl.Instance.IsDownPrev(InputControl.InputState.Jump))
            {
                // 确定可跳之后，计算即将迁移的state的ID，并发送参数和消息
                int nextIndex = player.CurQingGongStateIndex + 1;
                int stateChooser = player.GetQingGongState(nextIndex);//qgIdleloop.TRANSITqgSprintstartTOqgJump.ClipInstance.Animation.ASAnim
                if (-1 != stateChooser)
                {
                    AnimationProxy.SendParam(player, "qgChooser", (float)stateChooser);
                    AnimationProxy.BroadcastMessage(player, "qgJump", AnimationProxy.BroadcastType.Time, QingGongMsgCacheTime);
                    return;
                }
            }
            // 是否满足推掌的条件，如果可推掌，尝试发送推掌消息
            else if (InputControl.Instance.KeyDoubleClickKeyDirection != InputControl.Direction.None && InputControl.Instance.KeyDoubleClickKeyDirection != InputControl.Instance.KeyDoubleClickKeyDirectionPrev)   // 疾跑变为惯性的时候，会收到双击后松开的消息
            {
                Vector3 dir = ComputeQingGongSprintDirection();
                AnimationProxy.SendParam(player, "qgDirection", dir);
                AnimationProxy.BroadcastMessage(player, "qgSprint", AnimationProxy.BroadcastType.Time, QingGongMsgCacheTime);
                player.QGSpinrtDirection = InputControl.Instance.KeyDoubleClickKeyDirection;
            }
            // 是否满足滑翔的条件，如果可滑翔，尝试发送滑翔消息
            else if (InputControl.Instance.IsDown(InputControl.InputState.Accelerate) && !InputControl.Instance.IsDownPrev(InputControl.InputState.Accelerate))
            {
                AnimationProxy.BroadcastMessage(player, "qgGlide", AnimationProxy.BroadcastType.Time, QingGongMsgCacheTime);
            }
        }

        public static void OnQingGongGlideStartEnter(Player player)
        {
            player.Direction = (float)((int)Camera.Instance.Yaw + 180);
        }

        /// <summary>
        /// Glide update. It resends the camera-based direction every frame, but only when the
        /// player is valid. Jump and sprint follow the same rules as the other QingGong states;
        /// there is no glide trigger here.
        /// </summary>
        public static void OnQingGongGlideExecute(Player player)
        {
            AnimationProxy.SendParam(player, "DistanceToGround", GameWorld.Instance.GetDistanceToGround(player.Position));
            // 把Slider的方向实时发送出去
            bool bHasPlayer = false;
            Vector3 dir = ComputeQingGongGliderDirection(player, out bHasPlayer);
            if (bHasPlayer)
            {
                AnimationProxy.SendParam(player, "qgDirection", dir);
            }
            // 是否满足跳的条件，如果可跳，尝试发出跳消息
            if (InputControl.Instance.IsDown(InputControl.InputState.Jump) && !InputControl.Instance.IsDownPrev(InputControl.InputState.Jump))
            {
                int nextIndex = player.CurQingGongStateIndex + 1;
                int stateChooser = player.GetQingGongState(nextIndex);
                if (-1 != stateChooser)
                {
                    AnimationProxy.SendParam(player, "qgChooser", (float)stateChooser);
                    AnimationProxy.BroadcastMessage(player, "qgJump", AnimationProxy.BroadcastType.Time, QingGongMsgCacheTime);
                    return;
                }
            }
            // 是否满足推掌的条件，如果可推掌，尝试发送推掌消息
            else if (InputControl.Instance.KeyDoubleClickKeyDirection != InputControl.Direction.None && InputControl.Instance.KeyDoubleClickKeyDirection != InputControl.Instance.KeyDoubleClickKeyDirectionPrev)
            {
                Vector3 dir2 = ComputeQingGongSprintDirection();
                AnimationProxy.SendParam(player, "qgDirection", dir2);
                AnimationProxy.BroadcastMessage(player, "qgSprint", AnimationProxy.BroadcastType.Time, QingGongMsgCacheTime);
                player.QGSpinrtDirection = InputControl.Instance.KeyDoubleClickKeyDirection;
            }
        }

        /// <summary>
        /// Resets the chain index to -2, the same starting value used by the sprint-jump launch.
        /// </summary>
        public static void OnQingGongLand(Player player)
        {
            player.CurQingGongStateIndex = -2;
        }
        #endregion

        #region Incline
        /// <summary>
        /// Incline update: a cliff over 600 along the input direction sends Cliff, and releasing
        /// input sends Stop.
        /// </summary>
        public static void OnInclineExecute(Player player)
        {
            if (InputControl.Instance.HasKeyDirection)
            {
                float distanceToCliff = DetectCliff(player.Position, InputControl.Instance.ExpectDirection, WalkRayCastLength);
                if (distanceToCliff > CliffHeight)
                {
                    ////有悬崖来拦截前进，播放到原地转身动作。
                    AnimationProxy.BroadcastMessage(player, "Cliff", AnimationProxy.BroadcastType.Frame, 0);
                }
            }
            else
            {
                //退出攀爬
                AnimationProxy.BroadcastMessage(player, "Stop", AnimationProxy.BroadcastType.Frame, 0);
            }

        }
        #endregion 
        #region Block
        /// <summary>
        /// Enter and leave set and clear the block defence state. Entering also applies the block
        /// displacement. Block1 repeats the same pair.
        /// </summary>
        public static void OnBlockEnter(Player player)
        {
            player.SetDefenceState(DefenceStates.DS_Block);
            Common.DoBlockDisplacement(player);
        }

        public static void OnBlockLeave(Player player)
        {
            player.SetDefenceState(DefenceStates.DS_None);
        }

        public static void OnBlock1Enter(Player player)
        {
            player.SetDefenceState(DefenceStates.DS_Block);
            Common.DoBlockDisplacement(player);
        }

        public static void OnBlock1Leave(Player player)
        {
            player.SetDefenceState(DefenceStates.DS_None);
        }

        public static void OnBlockExecute(Player player)
        {
            OnUpdateBlockButtonDownState(player);
        }

		/// <summary>
		/// Shared early-exit check. It always refreshes BlockButtonDown. While Block and a
		/// direction are both held, it switches to strafing, sends Forward and returns true so the
		/// caller skips the rest of its update.
		/// </summary>
		public static bool UpdateBlockIdle(Player player)
		{
			OnUpdateBlockButtonDownState(player);
			if (InputControl.Instance.IsDown(InputControl.InputState.Block) && InputControl.Instance.HasKeyDirection)
			{
				UpdateSpeedDirection(player, true);
				AnimationProxy.BroadcastMessage(player, "Forward", AnimationProxy.BroadcastType.Frame, 0);
				return true;
			}
			return false;
		}

        public static void OnBlockIdleEnter(Player player)
        {
            player.SetDefenceState(DefenceStates.DS_BlockIdle);
        }

        public static void OnBlockIdleLeave(Player player)
        {
            player.SetDefenceState(DefenceStates.DS_None);
        }

        public static void OnBlockIdleExecute(Player player)
        {
            UpdateBlockIdle(player);
        }

        /// <summary>
        /// Edge-driven only: 1 on the press frame, 0 on the release frame, and no change while the
        /// button stays held or released.
        /// </summary>
        public static void OnUpdateBlockButtonDownState(Player player)
        {
            if (InputControl.Instance.IsDown(InputControl.InputState.Block) && !InputControl.Instance.IsDownPrev(InputControl.InputState.Block))
            {
                AnimationProxy.SendParam(player, "BlockButtonDown", 1.0f);
            }
            if (!InputControl.Instance.IsDown(InputControl.InputState.Block) && InputControl.Instance.IsDownPrev(InputControl.InputState.Block))
            {
                AnimationProxy.SendParam(player, "BlockButtonDown", 0.0f);
            }
        }
        #endregion

        #region Parry
        public static void OnParryEnter(Player player)
        {
            Common.DoBlockDisplacement(player);
        }

        public static void OnParryLeave(Player player)
        {
        }

        /// <summary>
        /// On a LightAttack press with a known attacker, counterattacks toward it. The
        /// facing-to-attacker angle is cut to a multiple of 90 by truncation, so 100 gives 90, -130
        /// gives -90 and 45 gives 0. The player then faces so the attacker lies on that side, and
        /// that angle is sent as BlockDirection.
        /// </summary>
        public static void OnParryExecute(Player player)
        {
            OnUpdateBlockButtonDownState(player);
            if (InputControl.Instance.IsDown(InputControl.InputState.LightAttack) && !InputControl.Instance.IsDownPrev(InputControl.InputState.LightAttack))
            {
                GameObject.Object enemy = SceneMgr.GetInstance().GetObject(player.BeHitAttackerID);
                if (enemy != null)
                {
                    float parryYaw = CustomFunction.GetYawFromVector(player.Position, enemy.Position);

                    float directionAngle = ((int)(CustomFunction.MinimumDeltaDirection(player.Direction, parryYaw) / 90.0f)) * 90.0f;
                    float finalDirection = parryYaw - directionAngle;
                    player.Direction = (float)(int)finalDirection;

                    AnimationProxy.SendParam(player, "BlockDirection", CustomFunction.NormalizeDirection(directionAngle));
                    AnimationProxy.BroadcastMessage(player, "CounterAttack", AnimationProxy.BroadcastType.Time, 200);
                    return;
                }
            }
        }
        #endregion

        #region Dodge
        /// <summary>
        /// Snaps a 0–360 angle to a dodge quarter. Up to 45 or from 315 gives 0; otherwise (d + 45)
        /// / 90 is truncated and multiplied by 90. For example, 100 gives 90, 135 gives 180, 200
        /// gives 180 and 300 gives 270.
        /// </summary>
        private static float GetDodgeDegree(float fDegree)
        {
            if (fDegree <= 45 || fDegree >= 315)
                return 0;
            return ((int)(fDegree + 45) / 90) * 90.0f;
        }

        /// <summary>
        /// Sends the snapped input angle relative to facing, except while a dodge is playing.
        /// </summary>
        public static void UpdateDodgeDirection(Player player)
        {
            if (UpdateDodgeDirectionEnable)
            {
                float diffDirection = CustomFunction.MinimumDeltaDirection(player.Direction, InputControl.Instance.ExpectDirection);
                AnimationProxy.SendParam(player, "DodgeDirection", GetDodgeDegree(CustomFunction.NormalizeDirection(diffDirection)));
            }
        }

        /// <summary>
        /// Freezes DodgeDirection for the length of the dodge and adds to the player's dodge
        /// balance.
        /// </summary>
        public static void OnDodgeEnter(Player player)
        {
            AnimationProxy.BroadcastMessage(player, "Dodge", AnimationProxy.BroadcastType.Clear, 0);
            UpdateDodgeDirectionEnable = false;
            player.AddDodgeBalance();
        }

        public static void OnDodgeLeave(Player player)
        {
            UpdateDodgeDirectionEnable = true;
        }

        /// <summary>
        /// Once Dodge has been held for more than 100 ms since its press time, DodgeDistance is set
        /// to 1.
        /// </summary>
        public static void OnDodgeExecute(Player player)
        {
            long diff = GameTimer.Instance.CurrentFrameTime - InputControl.Instance.GetDownTime(InputControl.InputState.Dodge);
            if (InputControl.Instance.IsDown(InputControl.InputState.Dodge) && diff > 100)
            {
                AnimationProxy.SendParam(player, "DodgeDistance", 1);
            }
        }
        #endregion

        #region Dodge Loop
        /// <summary>
        /// Sets facing to the input direction minus the current DodgeDirection parameter, rounded,
        /// so the dodge animation's own offset moves the character along the input.
        /// </summary>
        private static void AdjustDodgeDirection(Player player)
        {
            float Appendix_Direction = AnimationProxy.GetParam(player, "DodgeDirection");
            player.Direction = (float)(int)(InputControl.Instance.ExpectDirection - Appendix_Direction + 0.5f);
        }

        public static void OnDodgeLoopEnter(Player player)
        {
            DodgeLoopEnterHeight = player.Position.Y;
        }
        /// <summary>
        /// Steers toward input at the same limited rate as falling. A drop of more than 300 since
        /// entry turns into Fall. Reaching or nearing the ground sends Stop.
        /// </summary>
        public static void OnDodgeLoopExecute(Player player)
        {
            if (InputControl.Instance.KeyDirection != InputControl.Direction.None)
            {
                float curDirection = player.Direction;
                long period = GameTimer.Instance.CurrentFrameTime - GameTimer.Instance.PrevFrameTime;
                float tolerationAngle = JumpTurnSpeed * period;
                float diffDirection = CustomFunction.CloseToDirection(curDirection, InputControl.Instance.ExpectDirection, tolerationAngle);
                player.Direction = (float)(int)(diffDirection + 0.5f);
            }

            if (DodgeLoopEnterHeight - player.Position.Y > DodgeLoopFallHeightLimit)
            {
                AnimationProxy.BroadcastMessage(player, "Fall", AnimationProxy.BroadcastType.Normal, 0);
                return;
            }
            if (player.OnGround() || GameWorld.Instance.GetDistanceToGround(player.Position) < MaxThicknessToThrough)
            {
                AnimationProxy.BroadcastMessage(player, "Stop", AnimationProxy.BroadcastType.Normal, 0);
            }
        }

        public static void OnDodgeLandExecute(Player player)
        {
            UpdateBlockIdle(player);
        }

        public static void OnDodgeForwardExecute(Player player)
        {
            UpdateBlockIdle(player);
        }
        #endregion

        #region TryDodge
        /// <summary>
        /// Runs while Dodge is held, so it repeats each frame the key is down. The single
        /// KeyDirection value maps to 0, 90, 180 or 270 degrees, defaulting to 0. If the object in
        /// WhoCanDodge reports a fast-dodge type above 0, Parry with that BlockType is sent instead
        /// of Dodge.
        /// </summary>
        private static void TryDodge(Player player)
        {
            if (!InputControl.Instance.IsDown(InputControl.InputState.Dodge))
                return;

            float fDodgeDegree = 0.0f;
            if (InputControl.Instance.HasKeyDirection)
            {
                if (InputControl.Instance.KeyDirection == InputControl.Direction.Forward)
                    fDodgeDegree = 0.0f;
                if (InputControl.Instance.KeyDirection == InputControl.Direction.Right)
                    fDodgeDegree = 90.0f;
                if (InputControl.Instance.KeyDirection == InputControl.Direction.Back)
                    fDodgeDegree = 180.0f;
                if (InputControl.Instance.KeyDirection == InputControl.Direction.Left)
                    fDodgeDegree = 270.0f;
            }

            GameObject.Object enemy = SceneMgr.GetInstance().GetObject(player.WhoCanDodge);
            if (enemy != null)
            {
                GameWorld.Instance.Output("[Script Skill Info]TryDodge-----------:", 6);
                int nFastDodgeType = enemy.GetFastDodgeType();
                if (nFastDodgeType > 0)
                {
                    AnimationProxy.BroadcastMessage(player, "Parry", AnimationProxy.BroadcastType.Normal, 0);
                    AnimationProxy.SendParam(player, "BlockType", (float)nFastDodgeType);
                    return;
                }
            }
            AnimationProxy.BroadcastMessage(player, "Dodge", AnimationProxy.BroadcastType.Frame, 0);
            AnimationProxy.SendParam(player, "DodgeDirection", CustomFunction.NormalizeDirection(fDodgeDegree));
        }
        #endregion

        #region Pick & Drop
        public static void OnPickLeave(Player player)
        {
            player.Pick();
        }

        public static void OnDropLeave(Player player)
        {
            player.Drop();
        }
        #endregion

        #region Common
        /// <summary>
        /// Changes the slope limit only when speed changes: 60 when standing and 75 when moving.
        /// LastSpeed remembers the speed so unchanged frames send nothing.
        /// </summary>
        public static void UpdateMaxSlopeAngle(Player player)
        {
            if (player.Speed == player.LastSpeed)
                return;
            if (player.Speed == 0)
            {
                AnimationProxy.SetMaxSlopeAngle(player, 60);
            }
            else
            {
                AnimationProxy.SetMaxSlopeAngle(player, 75);
            }
            player.LastSpeed = player.Speed;
        }

        /// <summary>
        /// Without strafe the axes are always horizontal 0 and vertical 1. With strafe, Left wins
        /// over Right (-1/1), and Forward or Back give 1 or -1, with 0 when neither is held.
        /// </summary>
        public static void UpdateSpeedDirection(Player player, bool bStrafe = false)
        {
            if (InputControl.Instance.IsDown(InputControl.InputState.Left))
                player.HorizonAxisSpeed = bStrafe ? -1 : 0;
            else if (InputControl.Instance.IsDown(InputControl.InputState.Right))
                player.HorizonAxisSpeed = bStrafe ? 1 : 0;
            else
                player.HorizonAxisSpeed = 0;

            if (InputControl.Instance.IsDown(InputControl.InputState.Forward))
                player.VerticalAxisSpeed = 1; 
            else if (InputControl.Instance.IsDown(InputControl.InputState.Back))
                player.VerticalAxisSpeed = bStrafe ? -1 : 1;
            else
                player.VerticalAxisSpeed = bStrafe ? 0 : 1;
            }

		/// <summary>
		/// Any target, not only an Npc, switches movement to strafing, sends Forward and returns
		/// true, so callers skip their own turning.
		/// </summary>
		public static bool TryMoveWhenLockTarget(Player player)
		{
			if (player.Target == null)
				return false;

			UpdateSpeedDirection(player, true);

			AnimationProxy.BroadcastMessage(player, "Forward", AnimationProxy.BroadcastType.Frame, 0);
			return true;
		}

        /// <summary>
        /// With an Npc target locked, aims ExpectDirection at it. Beyond 30 degrees the facing
        /// turns by at most one degree per unit of frame time, so a 90 degree gap with a 16 delta
        /// turns 16. Within 30 degrees the normal heading update is used.
        /// </summary>
        public static void UpdateLockDirection(Player player)
        {
            if (player.GetTargetID() <= 0)
            {
                return;
            }

            Npc target = player.Target as Npc;
            if (target == null)
            {
                return;
            }

            player.ExpectDirection = (float)player.GetPointAngle(target.Position);
            float diffDirection = Common.GetDiffDirection(player);
            if (System.Math.Abs(diffDirection) > 30)
            {
                long lPeriod = GameTimer.Instance.CurrentFrameTime - GameTimer.Instance.PrevFrameTime;
                float speed = 1.0f;
                float diffAngle = (float)lPeriod * speed;

                float fDir = 0;
                if (diffDirection > 0)
                {
                    fDir = Math.Min(diffAngle, diffDirection);
                }
                else
                {
                    fDir = Math.Max(-diffAngle, diffDirection);
                }

                player.Direction += fDir;
            }
            else
            {
                Common.UpdateHeading(player);
            }
        }
        public static void OnUnLoadExecute(Player player)
        {
            TryExecute(player);
        }

        public static void OnBeUnloadedEnter(Player player)
        {
            player.SetDefenceState(DefenceStates.DS_BeUnloaded);
        }

        public static void OnBeUnloadedLeave(Player player)
        {
            player.SetDefenceState(DefenceStates.DS_None);
        }
        /// <summary>
        /// Uses the same query as the fight-target fallback, but with 500 in the distance slot, 0
        /// in the second slot and a full 360 in the degree slot.
        /// </summary>
        public static Npc GetCanKillNpc(Player player)
        {
            // 自然倒地状态和受打击倒地状态都是可以击杀的
            return player.GetExepectedNpc(QingGongMsgCacheTime, 0, 360, -1, false);
        }
        /// <summary>
        /// While Execute is held, marks the nearest killable Npc as the executed target, and starts
        /// the interactive animation if that target is being unloaded.
        /// </summary>
        public static void TryExecute(Player player)
        {
            if (InputControl.Instance.IsDown(InputControl.InputState.Execute))
            {
                Npc target = GetCanKillNpc(player);
                if (target == null)
                    return;
                player.SetBeExecutedTarget(target.ID);

                if (target.IsBeUnloading())
                    player.PlayInteractiveAnimation((int)EnumInteractiveTarget.InteractiveTarget_Hate, target.ID);
            }
        }

        /// <summary>
        /// Applies any stored interaction displacement once and then zeroes it. It marks the
        /// interactive animation as running until OnExecuteLeave clears the flag. It needs the
        /// executed target to be an Npc.
        /// </summary>
        public static void OnExecuteEnter(Player player)
        {
            GameObject.Object obj = player.GetBeExecutedTarget();
            if (obj == null)
                return;
            Npc target = obj as Npc;
            if (target == null)
                return;

            if (player.InterAnimDisplacementCompensation.Length() > 0.000001f) // 交互动作中设置了位移时
            {
                float dir = player.GetPointAngle(target.Position);
                AnimationProxy.AddTranslationDisplacementModifier(player, AnimationProxy.ModifyTrajectoryOperation.Add, player.InterAnimDisplacementCompensation, 300);

                player.InterAnimDisplacementCompensation = new Vector3(0, 0, 0);        // 设置过位移补偿后Flush
            }
            player.IsInteractiveAnimation = true;
        }

        public static void OnExecuteLeave(Player player)
        {
            player.IsInteractiveAnimation = false;
        }

        #endregion

    }
}
