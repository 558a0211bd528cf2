/*
 * Drives the animation state machine of a fighting NPC through static [DriverMethod] callbacks
 * that run on enter, execute and leave of states such as fall, fight, block, parry, dizzy and
 * being unloaded. Each callback reads or writes state on the owner object and passes values and
 * messages to the animation graph through AnimationProxy. The fall callbacks share FallBeginHeight
 * and FallHorizontalSpeed on the owner: enter sets them, execute reads them, and leave zeroes
 * them. The stun-effect id and the Random instance are static fields, so every owner handled by
 * this driver shares them.
 */
using System;
using Script;
using GameObject;

namespace AnimationDriver
{
    class FightingNpcDriver
    {
        /// <summary>
        /// Chance per OnStrafeExecute call that a new strafe blend weight is picked; at 0.001 that
        /// is about one call in a thousand.
        /// </summary>
        private const double StrafeAnimationWeightChangeProbability = 0.001;
        private const double StrafeFootChangeProbability = 0.005;

        /// <summary>
        /// A single Random shared by every owner, so all NPCs draw from one sequence.
        /// </summary>
        private static System.Random rand = new System.Random();
        private static bool IdleWeaponEnable = false;

        /// <summary>
        /// Id of the effect created when the NPC is unloaded or dizzy; zero means no effect is
        /// held. Being static, it is one slot for all owners.
        /// </summary>
        private static ulong m_nTestEffectID = 0;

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
        public static void OnStrafeExecute(GameObject.Object owner)
        {
            // NextDouble returns a value in [0, 1), so this branch fires with probability 0.001,
            // and the new weight sent below also lies in [0, 1).
            if (rand.NextDouble() < StrafeAnimationWeightChangeProbability)
            {
                AnimationProxy.SendParam(owner, "StrafeAnimationWeight", (float)rand.NextDouble());
            }
        }

        [DriverMethod]
        public static void CastSkill(GameObject.Object owner)
        {
            // Only an Npc carries a skill id; any other object returns without logging or
            // messaging.
            GameObject.Npc pTargetNpc = owner as GameObject.Npc;
            if (pTargetNpc == null)
            {
                return;
            }

            int nSkillID = pTargetNpc.GetSkillID();

            // A zero or negative id means there is no skill to cast, so nothing is logged or sent.
            if (nSkillID <= 0)
            {
                return;
            }

            GameWorld.Instance.Output("[Script Skill Info]npc CastSkill-----------: " + nSkillID.ToString(), (int)Script.ScriptOutputType.Skill);
            // The id goes to the graph as a float, so skill 12 becomes 12.0f. It is set before the
            // CastSkill broadcast below.
            AnimationProxy.SendParam(owner, "SkillChooser", Convert.ToSingle(nSkillID));
            AnimationProxy.BroadcastMessage(owner, "CastSkill", AnimationProxy.BroadcastType.Normal, 0);
        }

        [DriverMethod]
        public static void OnFallEnter(GameObject.Object owner)
        {
            // Records the height where the fall starts. UpdateFallDistanceParam subtracts the
            // current Y from it, so a start of 300 and a current Y of 220 give a FallDistance of
            // 80.
            owner.FallBeginHeight = owner.Position.Y;
            // Adds velocity along UnitZ, using FallHorizontalSpeed for all three speed arguments.
            // OnFallLeave removes this modifier with ClearMovementModifiers.
            AnimationProxy.AddTranslationVelocityModifier(owner,
                AnimationProxy.ModifyTrajectoryOperation.Add,
                Mathematics.Vector3.UnitZ,
                owner.FallHorizontalSpeed,
                owner.FallHorizontalSpeed,
                owner.FallHorizontalSpeed,
                0.0f,
                0);
        }

        [DriverMethod]
        public static void UpdateFallDistanceParam(GameObject.Object owner)
        {
            // Calculate FallDistance
            AnimationProxy.SendParam(owner, "FallDistance", owner.FallBeginHeight - owner.Position.Y);
        }

        [DriverMethod]
        public static void OnFallExecute(GameObject.Object owner)
        {
            float fDistanceToGround = GameWorld.Instance.GetDistanceToGround(owner.Position);
            // The fall counts as landed when the owner is on the ground or less than 50 units
            // above it. The exit message can therefore go out before contact, and it is sent again
            // on every execute while this holds.
            if (owner.OnGround() || fDistanceToGround < 50.0f)
            {
                // Reads the global InputControl, not the owner. A held direction key leads to
                // Forward, and no key leads to Stop.
                if (GameObject.InputControl.Instance.HasKeyDirection)
                {
                    AnimationProxy.BroadcastMessage(owner, "Forward", AnimationProxy.BroadcastType.Frame, 0);
                }
                else
                {
                    AnimationProxy.BroadcastMessage(owner, "Stop", AnimationProxy.BroadcastType.Frame, 0);
                }
            }
        }

        [DriverMethod]
        public static void OnFallLeave(GameObject.Object owner)
        {
            // Undoes OnFallEnter and zeroes both fall fields, so the next fall starts from a clean
            // height and speed.
            AnimationProxy.ClearMovementModifiers(owner);
            owner.FallHorizontalSpeed = 0.0f;
            owner.FallBeginHeight = 0.0f;
        }

        [DriverMethod]
        public static void OnIdleEnter(GameObject.Object owner)
        {
            owner.SendStateMachineRequest(
                "Stop",
                GameObject.StateMachineRequestValidTime.Normal,
                0);
        }

        [DriverMethod]
        public static void OnIdleExecute(GameObject.Object owner)
        {
        }

        [DriverMethod]
        public static void OnFightExecute(GameObject.Object owner)
        {
            // On each fight frame, sends a cast notice using the player's id from SceneMgr, then
            // refreshes the heading.
            Common.CastSkillNotifyToEmemy(owner, GameObject.SceneMgr.GetInstance().GetPlayer().ID);
            Player player = GameObject.SceneMgr.GetInstance().GetPlayer();
            float fPointAngle = ScriptCommon.CustomFunction.GetPointAngle(owner.Position, player.Position);
            Common.UpdateHeading(owner);
        }

        [DriverMethod]
        public static void OnFightEnter(GameObject.Object owner)
        {
            // Advanced judge data is reset on both enter and leave of Fight.
            owner.InitAdvancedJudgeData();

            Skill pSkill = owner.GetCastSkill();
            // With no skill being cast, the method returns before FightState or ExpectDirection
            // change and before the Fight event fires.
            if (pSkill == null)
            {
                return;
            }

            owner.PlayStarManAnimation(pSkill.StarManAnimation);

            owner.FightState = true;

            int nAdjustAngle = pSkill.GetAdjustAngle();
            // Turns the expected facing by the skill's adjust angle. For example, direction 90
            // with adjust 30 gives 120.
            owner.ExpectDirection = owner.Direction + nAdjustAngle;
            // The last argument is false on enter and true on leave; every state in this driver
            // uses that pattern.
            Common.OnAnimationChangeEvent(owner, "Fight", false);
        }

        [DriverMethod]
        public static void OnFightLeave(GameObject.Object owner)
        {
            owner.InitAdvancedJudgeData();
            owner.FightState = false;
            Common.OnAnimationChangeEvent(owner, "Fight", true);
        }

        public static void OnBeUnloadedEnter(GameObject.Object owner)
        {
            GameWorld.Instance.Output("[Script Skill Info]OnBeUnloadedEnter-----------:", (int)Script.ScriptOutputType.Skill);
            // Marks the NPC as unloaded, clears its cast skill and sets NegativeShield. It then
            // attaches an effect to the named joint and keeps its id for OnBeUnloadedLeave.
            owner.SetDefenceState(GameObject.DefenceStates.DS_BeUnloaded);

            GameObject.Npc pNpc = owner as GameObject.Npc;
            if (pNpc != null)
            {
                pNpc.ResetCastSkill();
                pNpc.NegativeShield = true;
            }

            m_nTestEffectID = SceneMgr.GetInstance().CreateEffect(owner.ID,
                                             50004,
                                             "",
                                             new Mathematics.Vector3(0.0f, 0.0f, 0.0f),
                                             new Mathematics.Vector3(0.0f, 0.0f, 0.0f),
                                             1.0f,
                                             2, "b_M_spine3_v1_JNT");
        }

        public static void OnBeUnloadedLeave(GameObject.Object owner)
        {
            GameWorld.Instance.Output("[Script Skill Info]OnBeUnloadedLeave-----------:", (int)Script.ScriptOutputType.Skill);
            owner.SetDefenceState(GameObject.DefenceStates.DS_None);

            GameObject.Npc pNpc = owner as GameObject.Npc;
            if (pNpc != null)
            {
                pNpc.ResetCastSkill();
                pNpc.NegativeShield = false;
            }

            // The effect is destroyed only if an id is held. The id is then zeroed, so a second
            // leave does nothing.
            if (m_nTestEffectID > 0)
            {
                SceneMgr.GetInstance().DestroyEffect(m_nTestEffectID);
                m_nTestEffectID = 0;
            }
        }

        //玩家是否能踢人
        public static GameObject.Player GetCanKillPlayer(GameObject.Object owner)
        {
            GameObject.Player player = SceneMgr.GetInstance().GetPlayer();
            // Returns the player only while IsBeUnloading is true, otherwise null.
            if (player.IsBeUnloading())
            {
                return player;
            }

            return null;
        }

        public static void TryKill(GameObject.Object owner)
        {
            GameObject.Player player = FightingNpcDriver.GetCanKillPlayer(owner);
            if (player == null)
            {
                return;
            }

            // True only on the first frame Jump is down: it is down now and was not down on the
            // previous frame.
            bool bDownKey = GameObject.InputControl.Instance.IsDown(InputControl.InputState.Jump);
            if (bDownKey && !GameObject.InputControl.Instance.IsDownPrev(InputControl.InputState.Jump))
            {
            }
        }

        [DriverMethod]
        public static void OnBeExecutedEnter(GameObject.Object owner)
        {
            GameWorld.Instance.Output("[Script Skill Info]OnBeExecutedEnter-----------:", (int)Script.ScriptOutputType.Skill);
            // Executed is a defence state of its own; the leave callback puts it back to DS_None.
            owner.SetDefenceState(GameObject.DefenceStates.DS_BeExecuted);

            Common.OnAnimationChangeEvent(owner, "BeExecuted", false);
        }

        [DriverMethod]
        public static void OnBeExecutedLeave(GameObject.Object owner)
        {
            GameWorld.Instance.Output("[Script Skill Info]OnBeExecutedLeave-----------:", (int)Script.ScriptOutputType.Skill);
            owner.SetDefenceState(GameObject.DefenceStates.DS_None);

            Common.OnAnimationChangeEvent(owner, "BeExecuted", true);
        }

        [DriverMethod]
        public static void OnBlockEnter(GameObject.Object owner)
        {
            // BlockButtonDown is 1.0 on enter and 0.0 on leave. Block and Block1 run the same
            // steps and both report under the "Block" event name.
            AnimationProxy.SendParam(owner, "BlockButtonDown", 1.0f);

            owner.SetDefenceState(GameObject.DefenceStates.DS_Block);
            Common.DoBlockDisplacement(owner);

            Common.OnAnimationChangeEvent(owner, "Block", false);
        }

        [DriverMethod]
        public static void OnBlockLeave(GameObject.Object owner)
        {
            AnimationProxy.SendParam(owner, "BlockButtonDown", 0.0f);
            owner.SetDefenceState(GameObject.DefenceStates.DS_None);

            Common.OnAnimationChangeEvent(owner, "Block", true);
        }

        [DriverMethod]
        public static void OnBlock1Enter(GameObject.Object owner)
        {
            // Same steps as OnBlockEnter. The event name is "Block", not "Block1".
            AnimationProxy.SendParam(owner, "BlockButtonDown", 1.0f);

            owner.SetDefenceState(GameObject.DefenceStates.DS_Block);
            Common.DoBlockDisplacement(owner);

            Common.OnAnimationChangeEvent(owner, "Block", false);
        }

        [DriverMethod]
        public static void OnBlock1Leave(GameObject.Object owner)
        {
            AnimationProxy.SendParam(owner, "BlockButtonDown", 0.0f);
            owner.SetDefenceState(GameObject.DefenceStates.DS_None);

            Common.OnAnimationChangeEvent(owner, "Block", true);
        }

        [DriverMethod]
        public static void OnParryEnter(GameObject.Object owner)
        {
            // Parry moves the NPC like a block but leaves the defence state and BlockButtonDown
            // unchanged.
            Common.DoBlockDisplacement(owner);
            Common.OnAnimationChangeEvent(owner, "Parry", false);
        }

        [DriverMethod]
        public static void OnParryLeave(GameObject.Object owner)
        {
            Common.OnAnimationChangeEvent(owner, "Parry", true);
        }

        [DriverMethod]
        public static void OnParryExecute(GameObject.Object owner)
        {
        }

        [DriverMethod]
        public static void OnBlockIdleEnter(GameObject.Object owner)
        {
            // Holds the block button and sets DS_BlockIdle without a block displacement.
            AnimationProxy.SendParam(owner, "BlockButtonDown", 1.0f);
            owner.SetDefenceState(GameObject.DefenceStates.DS_BlockIdle);

            Common.OnAnimationChangeEvent(owner, "BlockIdle", false);
        }

        [DriverMethod]
        public static void OnBlockIdleLeave(GameObject.Object owner)
        {
            AnimationProxy.SendParam(owner, "BlockButtonDown", 0.0f);
            owner.SetDefenceState(GameObject.DefenceStates.DS_None);

            Common.OnAnimationChangeEvent(owner, "BlockIdle", true);
        }

        [DriverMethod]
        public static void OnHitDizzyEnter(GameObject.Object owner)
        {
            // Uses the same defence state, shield flag and effect slot as OnBeUnloadedEnter. A
            // dizzy leave therefore destroys whichever effect id the slot holds.
            owner.SetDefenceState(GameObject.DefenceStates.DS_BeUnloaded);

            GameObject.Npc pNpc = owner as GameObject.Npc;
            if (pNpc != null)
            {
                pNpc.ResetCastSkill();
                pNpc.NegativeShield = true;
            }

            m_nTestEffectID = SceneMgr.GetInstance().CreateEffect(owner.ID,
                                             50004,
                                             "",
                                             new Mathematics.Vector3(0.0f, 0.0f, 0.0f),
                                             new Mathematics.Vector3(0.0f, 0.0f, 0.0f),
                                             1.0f,
                                             2, "b_M_spine3_v1_JNT");
        }

        [DriverMethod]
        public static void OnHitDizzyLeave(GameObject.Object owner)
        {
            GameWorld.Instance.Output("[Script Skill Info]OnHitDizzyLeave-----------:", (int)Script.ScriptOutputType.Skill);
            owner.SetDefenceState(GameObject.DefenceStates.DS_None);

            GameObject.Npc pNpc = owner as GameObject.Npc;
            if (pNpc != null)
            {
                pNpc.ResetCastSkill();
                pNpc.NegativeShield = false;
            }

            // Same cleanup as OnBeUnloadedLeave: the effect is destroyed only when an id is held,
            // and the id is then zeroed.
            if (m_nTestEffectID > 0)
            {
                SceneMgr.GetInstance().DestroyEffect(m_nTestEffectID);
                m_nTestEffectID = 0;
            }
        }
    }
}
