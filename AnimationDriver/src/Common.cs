/*
 * Static helpers that animation drivers call for one object at a time to push parameters to the
 * animation system through AnimationProxy.SendParam, plus geometry for jump, eave and pillar
 * points. Heading, walk angle and play speed cache the last value sent in a Pre* field on the
 * owner and skip sending when it is unchanged, so those fields must stay in step with what was
 * really sent. Speed and look-at weight move a fixed step toward their targets on each call, so
 * they expect one call per frame. The event helpers raise ScriptEvent delegates only when
 * something is subscribed.
 */
using System;
using GameObject;
using GameEvent;
using Mathematics;
using ScriptCommon;

namespace AnimationDriver
{
    // 各驱动共用的动画参数与朝向计算
    class Common
    {
        /// <summary>
        /// Multiplied by the frame time delta in milliseconds: a 16 ms frame moves Speed by 16 *
        /// 0.002 = 0.032 toward ExpectSpeed.
        /// </summary>
        private const float SpeedChangeRate = 0.002f;   //速度每毫秒趋近期望速度的变化量

        public static float Abs(float value)
        {
            return Math.Abs(value);
        }

        //当前朝向到期望朝向的差角(-180~180, 正为右转)
        public static float GetDiffDirection(GameObject.Object owner)
        {
            return CustomFunction.MinimumDeltaDirection(owner.Direction, owner.ExpectDirection);
        }

        /// <summary>
        /// Uses exact float equality with PreHeading, so any change, however small, is sent, and
        /// the cache is updated only after a send.
        /// </summary>
        public static void SendParamHeading(GameObject.Object owner, float heading)
        {
            if (heading == owner.PreHeading)
                return;
            AnimationProxy.SendParam(owner, "Heading", heading);
            owner.PreHeading = heading;
        }

        /// <summary>
        /// Sent on every call; there is no cache field for this parameter.
        /// </summary>
        public static void SendParamCutTurnHeading(GameObject.Object owner, float angle)
        {
            AnimationProxy.SendParam(owner, ParamNames.CutTurnHeading, angle);
        }

        public static void SendParamWalkAngle(GameObject.Object owner, float angle)
        {
            if (angle == owner.PreWalkAngle)
                return;
            AnimationProxy.SendParam(owner, ParamNames.WalkAngle, angle);
            owner.PreWalkAngle = angle;
        }

        //按期望朝向转身
        public static void UpdateHeading(GameObject.Object owner)
        {
            SendParamHeading(owner, GetDiffDirection(owner));
        }

        /// <summary>
        /// Sends SprintAngle on every call, with no cached-value check, unlike Heading.
        /// </summary>
        public static void UpdateSprintHeading(GameObject.Object owner)
        {
            AnimationProxy.SendParam(owner, ParamNames.SprintAngle, GetDiffDirection(owner));
        }

        /// <summary>
        /// Heading is skipped if the cache already holds 0, but CutTurnHeading is always sent.
        /// </summary>
        public static void ClearHeading(GameObject.Object owner)
        {
            SendParamHeading(owner, 0.0f);
            SendParamCutTurnHeading(owner, 0.0f);
        }

        //地面坡度
        public static void UpdateWalkAngle(GameObject.Object owner)
        {
            // The slope is taken at the current position along the current facing, and the send is
            // skipped when it matches PreWalkAngle.
            SendParamWalkAngle(owner, Script.GameWorld.Instance.GetTerrinSlope(owner.Position, owner.Direction));
        }

        //当前速度按帧时间趋近期望速度
        public static void UpdateSpeedParam(GameObject.Object owner)
        {
            // If both frame times are equal, step is 0 and Speed stays where it is.
            float step = (GameTimer.Instance.CurrentFrameTime - GameTimer.Instance.PrevFrameTime) * SpeedChangeRate;
            float speed = owner.Speed;
            float expect = owner.ExpectSpeed;
            // Min and Max clamp at the target so it is never overshot. Example: speed 1.0, expect
            // 1.02, step 0.032 gives Min(1.032, 1.02) = 1.02. When speed equals expect, the Max
            // branch returns expect.
            owner.Speed = speed < expect ? Math.Min(speed + step, expect) : Math.Max(speed - step, expect);
            AnimationProxy.SendParam(owner, ParamNames.Speed, owner.Speed);
        }

        //播放速度 = 自身播放速度 * 受击减速比例
        public static void UpdatePlaySpeedParam(GameObject.Object owner)
        {
            float realPlaySpeed = owner.PlaySpeed * owner.PlaySpeedRate;
            // The product is compared with PreRealPlaySpeed, so a change in either factor that
            // leaves the product the same sends nothing.
            if (realPlaySpeed == owner.PreRealPlaySpeed)
                return;
            AnimationProxy.SendParam(owner, ParamNames.PlaySpeed, realPlaySpeed);
            owner.PreRealPlaySpeed = realPlaySpeed;
        }

        //LookAt权重逐帧渐入(开启)或渐出(关闭)
        public static void UpdateLookAtWeight(GameObject.Object owner)
        {
            if (owner.IsLookAtEnable)
            {
                // The step is per call and ignores frame time: IncreaseLookAtValue 1 with
                // IncreaseLookAtDuration 10 adds 0.1 per call and reaches 1 after 10 calls. After
                // that no parameter is sent.
                if (owner.IncreaseCurLookAtWeight >= owner.IncreaseLookAtValue)
                    return;
                owner.IncreaseCurLookAtWeight = Math.Min(owner.IncreaseLookAtValue, owner.IncreaseCurLookAtWeight + owner.IncreaseLookAtValue / owner.IncreaseLookAtDuration);
                AnimationProxy.SendParam(owner, ParamNames.LookAt, owner.IncreaseCurLookAtWeight);
            }
            else
            {
                // Fade-out keeps its own weight field. Only the field of the current branch
                // changes, so the two weights do not reset each other.
                if (owner.DescendCurLookAtWeight <= 0.0f)
                    return;
                owner.DescendCurLookAtWeight = Math.Max(0.0f, owner.DescendCurLookAtWeight - owner.DescendLookAtValue / owner.DescendLookAtDuration);
                AnimationProxy.SendParam(owner, ParamNames.LookAt, owner.DescendCurLookAtWeight);
            }
        }

        //动画状态进出通知AI
        public static void OnAnimationChangeEvent(GameObject.Object owner, string animation, bool isLeave)
        {
            // Returns without building args when nothing is subscribed to AnimationChange.
            if (ScriptEvent.AnimationChange == null)
                return;
            ScriptEvent.AnimationChangeArgs args = new ScriptEvent.AnimationChangeArgs();
            args.Name = "AnimationChange";
            args.ObjectID = owner.ID;
            args.Animation = animation;
            args.IsLeave = isLeave;
            ScriptEvent.AnimationChange(owner, args);
        }

        //格挡/弹挡时按被击招式的格挡距离后退
        public static void DoBlockDisplacement(GameObject.Object owner)
        {
            // Does nothing when there is no hit skill state or its BlockDistance is 0. Otherwise
            // it adds a move of BlockDistance along negative Z, smoothed over BlockSmoothTime.
            SkillState skillState = owner.BeHitSkillState;
            if (skillState == null || skillState.BlockDistance == 0)
                return;
            AnimationProxy.AddTranslationDisplacementModifier(owner, AnimationProxy.ModifyTrajectoryOperation.Add, new Vector3(0, 0, -skillState.BlockDistance), skillState.BlockSmoothTime);
        }

        //出招后到达技能各SkillState时间点时, 通知目标一次(AttackerEventTag记录已通知)
        public static void CastSkillNotifyToEmemy(GameObject.Object owner, ulong targetID)
        {
            Skill skill = owner.GetCastSkill();
            if (skill == null || targetID == 0)
                return;

            // Milliseconds since the cast began, compared against each state time below.
            long elapsed = GameWorldEvent.GetElapsedMilliseconds() - owner.CastSkillStartTick;
            // Caps the loop at SKILLSTATE_TIME_COUNT_MAX, so i never passes that limit when
            // indexing AttackerEventTag.
            int count = (int)Math.Min(skill.GetSkillStateTimeCount(), (uint)GameObject.Object.SKILLSTATE_TIME_COUNT_MAX);
            for (int i = 0; i < count; ++i)
            {
                int time = skill.GetSkillStateTime(i);
                // Skips negative times, times not yet reached and indices already tagged. Example:
                // with times 100 and 300 and an elapsed time of 250, index 0 fires once and index
                // 1 waits for later calls.
                if (time < 0 || elapsed < time || owner.AttackerEventTag[i] != 0)
                    continue;

                // The tag is set before the subscriber check, so a time point passed while nobody
                // is subscribed is consumed and never notified afterward.
                owner.AttackerEventTag[i] = 1;
                if (ScriptEvent.CastSkill == null)
                    continue;
                ScriptEvent.CastSkillArgs args = new ScriptEvent.CastSkillArgs();
                args.Name = "CastSkill";
                args.AttackID = owner.ID;
                args.TargetID = targetID;
                args.SkillID = skill.templateID;
                args.Index = i;
                ScriptEvent.CastSkill(owner, args);
            }
        }

        //跳跃点: X 水平距离(Through), Y 高度差(Height)
        public static Vector2 GetJumpInfo(Vector3 position, Vector3 jumpPoint)
        {
            return new Vector2(Distance2D(position, jumpPoint), jumpPoint.Y - position.Y);
        }

        //屋檐/柱子点: X 高度差(EaveHight), Y 水平距离(EaveThrough)
        public static Vector2 GetHighEavePoint(Vector3 eavePoint, Vector3 position)
        {
            // The order is the reverse of GetJumpInfo: X is the height difference and Y is the
            // horizontal distance.
            return new Vector2(eavePoint.Y - position.Y, Distance2D(position, eavePoint));
        }

        /// <summary>
        /// Low eaves and pillars use the same height/distance pair as high eaves.
        /// </summary>
        public static Vector2 GetLowEavePoint(Vector3 eavePoint, Vector3 position)
        {
            return GetHighEavePoint(eavePoint, position);
        }

        public static Vector2 GetPillarPoint(Vector3 pillarPoint, Vector3 position)
        {
            return GetHighEavePoint(pillarPoint, position);
        }

        static float Distance2D(Vector3 a, Vector3 b)
        {
            // Distance in the XZ plane only; Y is ignored.
            return (float)Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Z - a.Z) * (b.Z - a.Z));
        }
    }

    //交互动画ID(interanimation_template)
    enum EnumInteractiveTarget
    {
        InteractiveTarget_Hate = 1,
    }
}
