using System.Collections.Generic;
using GameObject;
using ScriptCommon;


namespace AnimationDriver
{
    class AnimationProxy
    {
        public enum BroadcastType
        {
            Normal,     //常规调用
            Frame,      //帧动画队列调用
            Time,       //时间动画队列
            Clear       //动作打断
        };

        /// <summary>
        /// Places the message name, broadcast type and extra parameter in the morpheme table, then
        /// raises the "broadcastMessage" flag. The type enum is stored as its int value, so Normal
        /// is 0 and Clear is 3.
        /// </summary>
        public static void BroadcastMessage(Object obj, string message, BroadcastType type = BroadcastType.Normal, int extraParameter = 0)
        {
            // Objects without a script application are skipped without error; every helper in this
            // class starts with the same guard.
            if (obj.kvApplication == null)
            {
                return;
            }

            Script.Table table = obj.kvApplication.GetTable("morpheme");
            if (table == null)
            {
                return;
            }

            // Only these three movement messages are logged, with the character ID, before the
            // table is written.
            if (string.Compare(message, "TurnLeft") == 0 || string.Compare(message, "TurnRight") == 0 || string.Compare(message, "Forward") == 0)
            {
                Script.GameWorld.Instance.Output("Character [" + obj.ID.ToString() + "] BroadcastMessage : " + message, 4);
            }

            table.Set("broadcastMessageName", message);
            table.Set("broadcastMessageType", (int)type);
            table.Set("broadcastMessageExtraParameter", extraParameter);
            // The flag is written last, after the fields it goes with. It is cleared before being
            // set to 1, so the key is rewritten even when it already holds 1.
            table.Clear("broadcastMessage");
            table.Set("broadcastMessage", 1);
        }

        /// <summary>
        /// Sends a float control parameter through the same name/value/flag keys as the bool and
        /// vector overloads. A later call before the table is read replaces the earlier name and
        /// value.
        /// </summary>
        public static void SendParam(Object obj, string param, float value)
        {
            if (obj.kvApplication == null)
            {
                return;
            }

            Script.Table table = obj.kvApplication.GetTable("morpheme");
            if (table == null)
            {
                return;
            }

            // Names are prefixed, so passing "Speed" writes "ControlParameters|Speed"; callers
            // pass the bare name.
            param = "ControlParameters|" + param;

            table.Set("sendParamName", param);
            table.Clear("sendParamValue");
            table.Set("sendParamValue", value);
            table.Clear("sendParam");
            table.Set("sendParam", 1);
        }

        public static void SendParam(Object obj, string param, bool value)
        {
            if (obj.kvApplication == null)
            {
                return;
            }

            Script.Table table = obj.kvApplication.GetTable("morpheme");
            if (table == null)
            {
                return;
            }

            param = "ControlParameters|" + param;

            table.Set("sendParamName", param);
            table.Clear("sendParamValue");
            // Bools are sent as 1 or 0 under the shared "sendParamValue" key.
            table.Set("sendParamValue", value ? 1 : 0);
            table.Clear("sendParam");
            table.Set("sendParam", 1);
        }
        
        /// <summary>
        /// Vector overload of SendParam; apart from the value type it follows the same prefix and
        /// clear-then-set order.
        /// </summary>
        public static void SendParam(Object obj, string param, Mathematics.Vector3 value)
        {
            if (obj.kvApplication == null)
            {
                return;
            }

            Script.Table table = obj.kvApplication.GetTable("morpheme");
            if (table == null)
            {
                return;
            }

            param = "ControlParameters|" + param;

            table.Set("sendParamName", param);
            table.Clear("sendParamValue");
            table.Set("sendParamValue", value);
            table.Clear("sendParam");
            table.Set("sendParam", 1);
        }

        /// <summary>
        /// Writes the prefixed name to "requestGetParam" and reads "requestGetParamResult" straight
        /// after. It returns whatever that key holds at the moment of the read, and 0 when the
        /// table is missing.
        /// </summary>
        public static float GetParam(Object obj, string param)
        {
            if (obj.kvApplication == null)
            {
                return 0.0f;
            }

            Script.Table table = obj.kvApplication.GetTable("morpheme");
            if (table == null)
            {
                return 0.0f;
            }

            param = "ControlParameters|" + param;
            table.Clear("requestGetParam");
            table.Set("requestGetParam", param);
            return table.GetFloat("requestGetParamResult");
        }

        /// <summary>
        /// Returns the morpheme table's "State" string, or null when the object has no application
        /// or table.
        /// </summary>
        public static string GetState(Object obj)
        {
            if (obj.kvApplication == null)
            {
                return null;
            }

            Script.Table table = obj.kvApplication.GetTable("morpheme");
            if (table == null)
            {
                return null;
            }

            return table.GetString("State");
        }

        /// <summary>
        /// The key is always cleared first; it is written again only when hasPoint is true, so
        /// passing false removes any override translation.
        /// </summary>
        public static void SetOverrideDeltaTranslation(Object obj, Mathematics.Vector3 deltaTranslation, bool hasPoint)
        {
            if (obj.kvApplication == null)
            {
                return;
            }

            Script.Table table = obj.kvApplication.GetTable("morpheme");
            if (table == null)
            {
                return;
            }

            table.Clear("overrideDeltaTranslation");

            if (hasPoint)
            {
                table.Set("overrideDeltaTranslation", deltaTranslation);
            }
        }


        /// <summary>
        /// Same clear-then-optionally-set pattern as the translation override; the bool only
        /// decides whether a new rotation is written.
        /// </summary>
        public static void SetOverrideDeltaRotation(Object obj, Mathematics.Vector3 deltaRotation, bool visible)
        {

            if (obj.kvApplication == null)
            {
                return;
            }

            Script.Table table = obj.kvApplication.GetTable("morpheme");
            if (table == null)
            {
                return;
            }

            table.Clear("overrideDeltaRotation");
            if (visible)
            {
                table.Set("overrideDeltaRotation", deltaRotation);
            }
        }


        /// <summary>
        /// Clears the additional translation and writes the new one only when hasPoint is true;
        /// MovementModifier calls this with true each frame it has additive translation.
        /// </summary>
        public static void SetAdditionalDeltaTranslation(Object obj, Mathematics.Vector3 deltaTranslation, bool hasPoint)
        {

            if (obj.kvApplication == null)
            {
                return;
            }

            Script.Table table = obj.kvApplication.GetTable("morpheme");
            if (table == null)
            {
                return;
            }

            table.Clear("additionalDeltaTranslation");
            if (hasPoint)
            {
                table.Set("additionalDeltaTranslation", deltaTranslation);
            }
        }


        /// <summary>
        /// Clears "additionalDeltaRotation" and writes it again only when the flag is true.
        /// </summary>
        public static void SetAdditionalDeltaRotation(Object obj, Mathematics.Vector3 deltaRotation, bool hasRatation)
        {
            if (obj.kvApplication == null)
            {
                return;
            }

            Script.Table table = obj.kvApplication.GetTable("morpheme");
            if (table == null)
            {
                return;
            }

            table.Clear("additionalDeltaRotation");

            if (hasRatation)
            {
                table.Set("additionalDeltaRotation", deltaRotation);
            }

        }

        /// <summary>
        /// Unlike the delta setters, this writes the scale without clearing it first; clearing
        /// happens only on the hasScale == false path, which returns early.
        /// </summary>
        public static void SetTranslationScale(Object obj, Mathematics.Vector3 scale, bool hasScale)
        {

            if (obj.kvApplication == null)
            {
                return;
            }

            Script.Table table = obj.kvApplication.GetTable("morpheme");
            if (table == null)
            {
                return;
            }

            if (hasScale == false)
            {
                table.Clear("translationScale");
                return;
            }

            table.Set("translationScale", scale);

        }

        //打开或者关闭惯性
        public static void EnableInertia(Object obj, bool bEnable)
        {
            // The inertia, gravity, PhysX-controller and slope setters use the "controller" table,
            // not "morpheme"; bools are stored as 1 or 0.
            if (obj.kvApplication == null)
            {
                return;
            }

            Script.Table controllerTable = obj.kvApplication.GetTable("controller");
            if (controllerTable == null)
            {
                return;
            }

            controllerTable.Clear("inertiaEnable");
            controllerTable.Set("inertiaEnable", bEnable ? 1 : 0);
        }

        //打开或者关闭重力
        public static void EnableGravity(Object obj, bool bEnable)
        {
            if (obj.kvApplication == null)
            {
                return;
            }

            Script.Table controllerTable = obj.kvApplication.GetTable("controller");
            if (controllerTable == null)
            {
                return;
            }

            controllerTable.Clear("gravityEnable");
            controllerTable.Set("gravityEnable", bEnable ? 1 : 0);
        }

        /// <summary>
        /// Turns the key "physxcontrollerEnable" on or off as 1 or 0, cleared before each write.
        /// </summary>
        public static void EnablePhsXController(Object obj, bool bEnable)
        {
            if (obj.kvApplication == null)
            {
                return;
            }

            Script.Table controllerTable = obj.kvApplication.GetTable("controller");
            if (controllerTable == null)
            {
                return;
            }

            controllerTable.Clear("physxcontrollerEnable");
            controllerTable.Set("physxcontrollerEnable", bEnable ? 1 : 0);
        }

        /// <summary>
        /// Stores the angle unchanged; no range is checked here.
        /// </summary>
        public static void SetMaxSlopeAngle(Object obj, float angle)
        {
            if (obj.kvApplication == null)
            {
                return;
            }

            Script.Table controllerTable = obj.kvApplication.GetTable("controller");
            if (controllerTable == null)
            {
                return;
            }

            controllerTable.Clear("maxSlopeAngle");
            controllerTable.Set("maxSlopeAngle", angle);
        }

        /// <summary>
        /// Returns -1 when the application or controller table is missing, so -1 cannot be told
        /// apart from a stored value of -1.
        /// </summary>
        static public int GetFallVelocity(Object obj)
        {
            if (obj.kvApplication == null)
            {
                return -1;
            }

            Script.Table controllerTable = obj.kvApplication.GetTable("controller");
            if (controllerTable == null)
            {
                return -1;
            }

            return controllerTable.GetInteger("fallVelocity");
        }

        /// <summary>
        /// Modifier dictionary key: the ID of a Player or Npc, tested in that order.
        /// </summary>
        static ulong GetObjectID(Object obj)
        {
            Player player = obj as Player;
            if (player != null)
            {
                return player.ID;
            }

            Npc npc = obj as Npc;
            if (npc != null)
            {
                return npc.ID;
            }

            // Any other object type maps to key 0.
            return 0;
        }

        /// <summary>
        /// A straight-line motion: the distance moved each update is direction × currentVelocity ×
        /// elapsed ticks, with velocity changed by acceleration and clamped to [minVelocity,
        /// maxVelocity].
        /// </summary>
        class TranslationModifier
        {
            public Mathematics.Vector3 direction;               //移动方向
            public float initVelocity;                          //初始速度
            public float currentVelocity;                       //当前速度
            public float minVelocity;                           //最小速度
            public float maxVelocity;                           //最大速度
            public float acceleration;                          //加速度
            public long elapseTime;                             //流逝时间
            public long durationTime;                           //持续时间( 0表示无限时间 )
            public ModifyTrajectoryOperation operation;
        }

        /// <summary>
        /// A constant Euler-angle rate; the rotation applied each update is eularVelocity × elapsed
        /// ticks until durationTime runs out.
        /// </summary>
        class RotationModifier
        {
            public Mathematics.Vector3 eularVelocity;            //角速度
            public long elapseTime;                              //流逝时间
            public long durationTime;                            //持续时间( 0表示无限时间 )
            public ModifyTrajectoryOperation operation;
        }


        /// <summary>
        /// Holds every pending translation and rotation change for one owner, found by ID on each
        /// use rather than held as a reference. Zero-time displacements go into the init*
        /// accumulators and the flags; timed and velocity changes become list entries that are
        /// advanced in Activate.
        /// </summary>
        class MovementModifier
        {
            //data and constructor
            //****************************************************
            readonly ulong ownerID;
            /// <summary>
            /// Timed modifiers stay here until their elapseTime reaches a non-zero durationTime;
            /// entries with duration 0 are never removed by updates.
            /// </summary>
            List<TranslationModifier> translationModifiers = new List<TranslationModifier>();
            List<RotationModifier> rotationModifiers = new List<RotationModifier>();

            /// <summary>
            /// Set by zero-time displacements or while summing list entries; they keep Empty()
            /// false until the next update has pushed the values and reset them.
            /// </summary>
            bool useAdditionalTranslation = false;
            bool useOverrideTranslation = false;
            bool useAdditionalRotation = false;
            bool useOverrideRotation = false;

            /// <summary>
            /// Zero-time displacement totals waiting for the next update, which copies them and
            /// sets them back to zero.
            /// </summary>
            Mathematics.Vector3 initAdditionalTranslation = new Mathematics.Vector3(0.0f, 0.0f, 0.0f);
            Mathematics.Vector3 initOverrideTranslation = new Mathematics.Vector3(0.0f, 0.0f, 0.0f);
            Mathematics.Vector3 initAdditionalRotation = new Mathematics.Vector3(0.0f, 0.0f, 0.0f);
            Mathematics.Vector3 initOverrideRotation = new Mathematics.Vector3(0.0f, 0.0f, 0.0f);

            public MovementModifier( ulong ownerID )
            {
                this.ownerID = ownerID;
            }
            //****************************************************


            // method
            //****************************************************
            //修正器的主人：本地玩家、NPC 或远程玩家
            Object GetOwner()
            {
                // Tries the scene object first and, if that is null, the remote player with the
                // same ID.
                return SceneMgr.GetInstance().GetObject(ownerID) ?? SceneMgr.GetInstance().GetRemotePlayer(ownerID);
            }

            //判断修正器是否为空
            public bool Empty()
            {
                // A missing owner counts as empty, so UpdateMovementModifiers drops the entry
                // instead of calling Activate, whose updates throw when the owner is null.
                if (GetOwner() == null)
                {
                    return true;
                }

                // Empty only when there is no pending one-shot value and both modifier lists are
                // empty.
                return ( !useAdditionalTranslation && !useOverrideTranslation && !useAdditionalRotation && !useOverrideRotation && translationModifiers.Count == 0 && rotationModifiers.Count == 0);
            }

            //移除平移修正器
            public void ClearTranslationModifiers()
            {
                translationModifiers.Clear();
                useAdditionalTranslation = false;
                useOverrideTranslation = false;
                // Resets the accumulators as well, so a pending zero-time displacement is dropped
                // before it is sent.
                initAdditionalTranslation.X = initAdditionalTranslation.Y = initAdditionalTranslation.Z = 0.0f;
                initOverrideTranslation.X = initOverrideTranslation.Y = initOverrideTranslation.Z = 0.0f;
            }

            //移除旋转修正器
            public void ClearRotationModifiers()
            {
                rotationModifiers.Clear();
                useAdditionalRotation = false;
                useOverrideRotation = false;
                initAdditionalRotation.X = initAdditionalRotation.Y = initAdditionalRotation.Z = 0.0f;
                initOverrideRotation.X = initOverrideRotation.Y = initOverrideRotation.Z = 0.0f;

            }

            //添加平移位移修正器
            public void AddTranslationDisplacementModifier(ModifyTrajectoryOperation operation, Mathematics.Vector3 displacement, long smoothTime)
            {
                // smoothTime 0 means apply the whole displacement at the next update instead of
                // spreading it over time.
                if (smoothTime == 0)
                {
                    if (operation == ModifyTrajectoryOperation.Add)
                    {
                        useAdditionalTranslation = true;
                        // Add displacements pile up: two calls with (1,0,0) before an update send
                        // (2,0,0). A Set replaces the pending override instead.
                        initAdditionalTranslation += displacement;
                    }
                    else
                    {
                        useOverrideTranslation = true;
                        initOverrideTranslation = displacement;
                    }
                }
                else
                {
                    TranslationModifier modifier = new TranslationModifier();
                    modifier.direction = displacement;
                    // direction holds only the unit vector; the speed is kept apart in the
                    // velocity fields.
                    modifier.direction.Normalize();
                    // Constant speed that covers the displacement in smoothTime ticks: (3,0,4)
                    // over 100 ticks gives 5 / 100 = 0.05 per tick.
                    modifier.initVelocity = displacement.Length() / smoothTime;
                    modifier.currentVelocity = modifier.initVelocity;
                    // min, max and init are equal and acceleration is 0, so the clamp in the
                    // update keeps this speed fixed.
                    modifier.minVelocity = modifier.initVelocity;
                    modifier.maxVelocity = modifier.initVelocity;
                    modifier.acceleration = 0.0f;
                    modifier.elapseTime = 0;
                    modifier.durationTime = smoothTime;
                    modifier.operation = operation;
                    translationModifiers.Add(modifier);
                }
            }

            //添加平移速度修正器
            public void AddTranslationVelocityModifier(ModifyTrajectoryOperation operation, Mathematics.Vector3 direction, float initVelocity, float minVelocity, float maxVelocity, float acceleration, long durationTime)
            {
                TranslationModifier modifier = new TranslationModifier();
                modifier.direction = direction;
                modifier.direction.Normalize();
                // The starting speed is forced into range: init 5 with min 0 and max 3 starts at
                // 3.
                modifier.initVelocity = Mathematics.MathUtil.Clamp(initVelocity, minVelocity, maxVelocity);
                modifier.currentVelocity = modifier.initVelocity;
                modifier.minVelocity = minVelocity;
                modifier.maxVelocity = maxVelocity;
                modifier.acceleration = acceleration;
                modifier.elapseTime = 0;
                modifier.durationTime = durationTime;
                modifier.operation = operation;
                translationModifiers.Add(modifier);
            }

            //添加旋转位移修正器
            public void AddRotationDisplacementModifier(ModifyTrajectoryOperation operation, Mathematics.Vector3 eularAngle, long smoothTime)
            {
                if (smoothTime == 0)
                {
                    if (operation == ModifyTrajectoryOperation.Add)
                    {
                        useAdditionalRotation = true;
                        initAdditionalRotation += eularAngle;
                    }
                    else
                    {
                        useOverrideRotation = true;
                        initOverrideRotation = eularAngle;
                    }
                }
                else
                {
                    RotationModifier modifier = new RotationModifier();
                    // Rate that reaches the full angle after smoothTime ticks: (0,90,0) over 30
                    // ticks gives (0,3,0) per tick.
                    modifier.eularVelocity = eularAngle / (float)smoothTime;
                    modifier.elapseTime = 0;
                    modifier.durationTime = smoothTime;
                    modifier.operation = operation;
                    rotationModifiers.Add(modifier);
                }
            }

            //添加旋转速度修正器
            public void AddRotationVelocityModifier(ModifyTrajectoryOperation operation, Mathematics.Vector3 eularAngular, long durationTime)
            {
                RotationModifier modifier = new RotationModifier();
                // The given rate is stored as is; with durationTime 0 the modifier runs until
                // ClearRotationModifiers or ClearMovementModifiers.
                modifier.eularVelocity = eularAngular;
                modifier.elapseTime = 0;
                modifier.durationTime = durationTime;
                modifier.operation = operation;
                rotationModifiers.Add(modifier);
            }

            //更新平移修正器
            void UpdateTranslationModifiers(long deltaTime)
            {
                // Activate is reached only after Empty() found the owner, so this throw is hit
                // only if the owner disappears between those calls.
                Object obj = GetOwner();
                if (obj == null)
                {
                    throw new System.Exception();
                }

                // Starts the frame's totals from the zero-time displacements and zeroes the
                // accumulators, so each one-shot value is sent once.
                Mathematics.Vector3 additionalTranslation = initAdditionalTranslation;
                initAdditionalTranslation.X = initAdditionalTranslation.Y = initAdditionalTranslation.Z = 0.0f;

                Mathematics.Vector3 overrideTranslation = initOverrideTranslation;
                initOverrideTranslation.X = initOverrideTranslation.Y = initOverrideTranslation.Z = 0.0f;

                foreach (TranslationModifier modifier in translationModifiers)
                {
                    long deltaTime_Adjust = deltaTime;
                    // Finite modifiers are cut at their remaining time: 100 ticks in 16-tick
                    // frames gives six steps of 16 and a last one of 4. With 0.05 per tick that
                    // adds 0.8 × 6 + 0.2 = 5, the whole displacement.
                    if (modifier.durationTime > 0)
                    {
                        deltaTime_Adjust = System.Math.Min(deltaTime, modifier.durationTime - modifier.elapseTime);
                    }

                    modifier.elapseTime += deltaTime_Adjust;

                    float currentVelocity = modifier.currentVelocity;
                    // Acceleration is applied before the move, so this frame's distance uses the
                    // new speed. With init 1, acceleration 0.01, max 2 and 16 ticks, the speed
                    // becomes 1.16 and the clamp keeps it at or below 2.
                    currentVelocity += modifier.acceleration * deltaTime_Adjust;
                    currentVelocity = Mathematics.MathUtil.Clamp(currentVelocity, modifier.minVelocity, modifier.maxVelocity);
                    modifier.currentVelocity = currentVelocity;

                    // Add modifiers are summed into the additional delta and Set modifiers into
                    // the override delta; several of either kind in one frame add together.
                    Mathematics.Vector3 deltaPosition = modifier.direction * currentVelocity * (float)deltaTime_Adjust;

                    if (modifier.operation == ModifyTrajectoryOperation.Add)
                    {
                        additionalTranslation += deltaPosition;
                        useAdditionalTranslation = true;
                    }
                    else
                    {
                        overrideTranslation += deltaPosition;
                        useOverrideTranslation = true;
                    }
                }

                //更新translationModifiers
                translationModifiers.RemoveAll( modifier => { return modifier.durationTime != 0 && modifier.elapseTime >= modifier.durationTime; } );

                //更新obj状态
                if (useAdditionalTranslation )
                {
                    // Values are sent only for the kinds used this frame; a kind with no use is
                    // not sent at all, so its table key keeps its last value.
                    SetAdditionalDeltaTranslation(obj, additionalTranslation, true );
                }

                if (useOverrideTranslation)
                {
                    SetOverrideDeltaTranslation(obj, overrideTranslation, true);
                }

                // Flags go false after sending, so one-shot values last a single update and
                // Empty() depends only on the lists from then on.
                useAdditionalTranslation = useOverrideTranslation = false;
            }

            //更新旋转修正器
            void UpdateRotationModifiers(long deltaTime)
            {
                Object obj = GetOwner();
                if (obj == null)
                {
                    throw new System.Exception();
                }

                Mathematics.Vector3 additionalRotation = initAdditionalRotation;
                initAdditionalRotation.X = initAdditionalRotation.Y = initAdditionalRotation.Z = 0.0f;

                Mathematics.Vector3 overrideRotation = initOverrideRotation;
                initOverrideRotation.X = initOverrideRotation.Y = initOverrideRotation.Z = 0.0f;

                // Same time cutting, summing and removal as the translation update, with no
                // velocity change because rotation modifiers carry a fixed rate.
                foreach (RotationModifier modifier in rotationModifiers)
                {
                    long deltaTime_Adjust = deltaTime;
                    if (modifier.durationTime > 0)
                    {
                        deltaTime_Adjust = System.Math.Min(deltaTime, modifier.durationTime - modifier.elapseTime);
                    }

                    modifier.elapseTime += deltaTime_Adjust;

                    Mathematics.Vector3 deltaRotation = modifier.eularVelocity * (float)deltaTime_Adjust;

                    if (modifier.operation == ModifyTrajectoryOperation.Add)
                    {
                        additionalRotation += deltaRotation;
                        useAdditionalRotation = true;
                    }
                    else
                    {
                        overrideRotation += deltaRotation;
                        useOverrideRotation = true;
                    }
                }

                //更新rotationModifiers
                rotationModifiers.RemoveAll(modifier => { return modifier.durationTime != 0 && modifier.elapseTime >= modifier.durationTime; });

                //更新obj状态
                if (useAdditionalRotation)
                {
                    // Sums this frame's Add rotations and sends them with the flag set to true, so
                    // the table key is rewritten.
                    SetAdditionalDeltaRotation(obj, additionalRotation, true);
                }

                if (useOverrideRotation)
                {
                    SetOverrideDeltaRotation(obj, overrideRotation, true);
                }

                // Resetting here ends the one-shot rotation values after this frame, as for
                // translation.
                useAdditionalRotation = useOverrideRotation = false;
            }

            //激活修正器
            public void Activate(long deltaTime)
            {
                // Translation is pushed to the tables before rotation each frame; both share the
                // same deltaTime.
                UpdateTranslationModifiers(deltaTime);
                UpdateRotationModifiers(deltaTime);
            }
            //****************************************************
        };



        //修改object的运动轨迹
        public enum ModifyTrajectoryOperation
        {
            /// <summary>
            /// Set modifiers feed the override delta keys; Add modifiers feed the additional delta
            /// keys.
            /// </summary>
            Set,        //设置轨迹
            Add,        //在当前轨迹上添加
        };




        //清除位置修改器
        public static void ClearMovementModifiers(Object obj)
        {
            // Drops the whole modifier for this object, including pending one-shot values; a
            // missing key does nothing.
            movementModifierDictionary.Remove(GetObjectID(obj));
        }

        //移除位置修改器
        public static void ClearTranslationModifiers(Object obj)
        {
            // Does nothing if the object has no modifier; the entry stays in the dictionary and is
            // removed by the next update if it is now empty.
            MovementModifier modifier = null;
            if (movementModifierDictionary.TryGetValue(GetObjectID(obj), out modifier))
            {
                modifier.ClearTranslationModifiers();
            }
        }

        //移除方向修正器
        public static void ClearRotationModifiers(Object obj)
        {
            // Clears only the rotation side; translation modifiers for the object keep running.
            MovementModifier modifier = null;
            if (movementModifierDictionary.TryGetValue(GetObjectID(obj), out modifier))
            {
                modifier.ClearRotationModifiers();
            }
        }
        
        //添加位置位移修改器
        public static void AddTranslationDisplacementModifier(Object obj, ModifyTrajectoryOperation operation, Mathematics.Vector3 displacement, long smoothTime)
        {
            // Creates a MovementModifier the first time an object gets a modifier; the same lazy
            // creation repeats in the other Add methods.
            ulong objectID = GetObjectID(obj);
            MovementModifier modifier = null;
            if (!movementModifierDictionary.TryGetValue(objectID, out modifier))
            {
                modifier = new MovementModifier(objectID);
                movementModifierDictionary.Add(objectID, modifier);
            }

            modifier.AddTranslationDisplacementModifier(operation, displacement, smoothTime);
        }

        //添加位置速度修改器
        public static void AddTranslationVelocityModifier(Object obj, ModifyTrajectoryOperation operation, Mathematics.Vector3 direction, float initVelocity, float minVelocity, float maxVelocity, float acceleration, long durationTime)
        {
            // A velocity modifier with durationTime 0 keeps running until it is cleared.
            ulong objectID = GetObjectID(obj);
            MovementModifier modifier = null;
            if (!movementModifierDictionary.TryGetValue(objectID, out modifier))
            {
                modifier = new MovementModifier(objectID);
                movementModifierDictionary.Add(objectID, modifier);
            }

            modifier.AddTranslationVelocityModifier(operation, direction, initVelocity, minVelocity, maxVelocity, acceleration, durationTime);
        }

        //添加方向位移修改器
        public static void AddRotationDisplacementModifier(Object obj, ModifyTrajectoryOperation operation, Mathematics.Vector3 eularAngle, long smoothTime)
        {
            // Looks up or creates the object's modifier, then adds a rotation displacement to it.
            ulong objectID = GetObjectID(obj);
            MovementModifier modifier = null;
            if ( !movementModifierDictionary.TryGetValue(objectID, out modifier) )
            {
                modifier = new MovementModifier(objectID);
                movementModifierDictionary.Add(objectID, modifier);
            }

            modifier.AddRotationDisplacementModifier(operation, eularAngle, smoothTime);
        }
        
        //添加方向速度修改器
        public static void AddRotationVelocityModifier(Object obj, ModifyTrajectoryOperation operation, Mathematics.Vector3 eularAngular, long durationTime)
        {
            // A rotation velocity modifier with durationTime 0 keeps running until it is cleared.
            ulong objectID = GetObjectID(obj);
            MovementModifier modifier = null;
            if (!movementModifierDictionary.TryGetValue(objectID, out modifier))
            {
                modifier = new MovementModifier(objectID);
                movementModifierDictionary.Add(objectID, modifier);
            }

            modifier.AddRotationVelocityModifier(operation, eularAngular, durationTime);
        }



        //每帧更新位置方向修改器
        public static void UpdateMovementModifiers()
        {
            // Frame length taken from GameTimer, in the same ticks that smoothTime and
            // durationTime are measured in.
            long deltaTime = GameTimer.Instance.CurrentFrameTime - GameTimer.Instance.PrevFrameTime;

            // The static list is reused across frames, so it must be emptied before collecting
            // this frame's removals.
            removeModifierList.Clear();

            // Empty entries are removed only after the loop, because removing from a Dictionary
            // while enumerating it throws InvalidOperationException.
            foreach(KeyValuePair<ulong, MovementModifier> button in movementModifierDictionary)
            {
                if (button.Value.Empty())
                {
                    removeModifierList.Add(button.Key);
                }
                else
                {
                    button.Value.Activate(deltaTime);
                }
            }

            // Removal runs after every live entry has been updated in this frame.
            foreach (ulong objectID in removeModifierList)
            {
                movementModifierDictionary.Remove(objectID);
            }
        }


        /// <summary>
        /// One MovementModifier per object ID, shared by all static modifier methods; entries are
        /// removed by ClearMovementModifiers or by the per-frame empty check.
        /// </summary>
        private static Dictionary<ulong, MovementModifier> movementModifierDictionary = new Dictionary<ulong, MovementModifier>();
        /// <summary>
        /// Scratch list of IDs to remove, reused by UpdateMovementModifiers each frame.
        /// </summary>
        private static List<ulong> removeModifierList = new List<ulong>();
    }
}
