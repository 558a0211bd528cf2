/*
 * Turns input read from the shared InputControl instance into named requests sent through
 * owner.SendStateMachineRequest. Dispatcher reaches each public static handler by its exact method
 * name, so renaming a handler breaks that lookup. Execute handlers compare current and previous
 * frame input, and the block-driven branches return early so only one block request is sent. Four
 * handlers repeat one block rule: a fresh block press, or a direction change while block is held,
 * with a direction held asks for Dodge; otherwise holding block asks for BlockIdle.
 */
using System;

using Script;
using GameEvent;
using GameObject;

namespace StateMachine
{
    class XieYunLiu
    {                        
        private const String SprintAngleParamName = "ControlParameters|SprintAngle";
        private const String FeatherWeightParamName = "ControlParameters|FeatherWeight";
        private const String TransformAboutJointBoolParamName = "ControlParameters|TransformAboutJointBool";
        private const String HasWeaponParamName = "ControlParameters|hasWeapon";
        private const String IdleToClimbParamName = "ControlParameters|IdleToClimb";

        /// <summary>
        /// The owner's state machine receives requests only as these strings, so changing a
        /// spelling here changes which request is sent.
        /// </summary>
        private const String RequestForward = "Forward";
        private const String RequestStop = "Stop";
        private const String RequestDodge = "Dodge";
        private const String RequestBlockIdle = "BlockIdle";
        private const String RequestJump = "Jump";
        private const String RequestSprint = "Sprint";
        private const String RequestQingGongJump = "QingGongJump";
        private const String RequestAirAltLeftAttack = "AirAltLeftAttack";
        private const String RequestAirAltRightAttack = "AirAltRightAttack";
        private const String RequestAirLeftAttack = "AirLeftAttack";
        private const String RequestAirRightAttack = "AirRightAttack";
        private const String RequestClimb = "Climb";
        private const String RequestDodgeLoop = "DodgeLoop";
        private const String RequestChargeAttack = "ChargeAttack";
        private const String RequestFightIdle = "FightIdle";
        private const String RequestCounterAttack = "CounterAttack";
        private const String RequestJumpHorizontal = "JumpHorizontal";
        private const String RequestDoubleJump = "DoubleJump";
       

        private enum enuGameGroup
        {
            enuGameGroup_NonCollidable = 0,
            enuGameGroup_NonPushable,
            enuGameGroup_Pushable,
            enuGameGroup_CharacterController,
            enuGameGroup_CharacterPart,
            enuGameGroup_InteractionProxy,
            enuGameGroup_CharacterPartWithProxy,
            enuGameGroup_CollidableWithCharacterController,
        };

        private const long JumpMinimumDuration = 200;
        private const int JumpMinimumKeepTime = 650;

        /// <summary>
        /// Returns true when InputControl reports a double-clicked direction, that is, any value
        /// other than Direction.None.
        /// </summary>
        public static bool IsDoubleClickDirection()
        {            
            return GameObject.InputControl.Instance.KeyDoubleClickKeyDirection != GameObject.InputControl.Direction.None; 
        }
        
        public static void OnGlobalExecute(GameObject.Object owner)
        {
        }

        public static void OnAirFightEnter(GameObject.Object owner)
        {
        }

        public static void OnAirFightExecute(GameObject.Object owner)
        {
            // Block held this frame or in the previous frame selects the alternate air attacks.
            // Checking the previous frame keeps them available when block was released one frame
            // before the attack press.
            if (GameObject.InputControl.Instance.IsDown(GameObject.InputControl.InputState.Block)
				|| GameObject.InputControl.Instance.IsDownPrev(GameObject.InputControl.InputState.Block))
            {
                // Light attack is checked before heavy, so pressing both sends only the light
                // variant, and pressing neither sends nothing.
                if (GameObject.InputControl.Instance.IsDown(GameObject.InputControl.InputState.LightAttack))
                {
                    owner.SendStateMachineRequest(RequestAirAltLeftAttack, StateMachineRequestValidTime.Normal);
                }
                else if(GameObject.InputControl.Instance.IsDown(GameObject.InputControl.InputState.HeavyAttack))
                {
                    owner.SendStateMachineRequest(RequestAirAltRightAttack, StateMachineRequestValidTime.Normal);
                }                
            }
            else
            {
                // Without block in either frame the plain air attacks are used, in the same
                // light-before-heavy order.
                if (GameObject.InputControl.Instance.IsDown(GameObject.InputControl.InputState.LightAttack))
                {
                    owner.SendStateMachineRequest(RequestAirLeftAttack, StateMachineRequestValidTime.Normal);
                }
                else if (GameObject.InputControl.Instance.IsDown(GameObject.InputControl.InputState.HeavyAttack))
                {
                    owner.SendStateMachineRequest(RequestAirRightAttack, StateMachineRequestValidTime.Normal);
                }
            }
        }

        public static void OnAirFightLeave(GameObject.Object owner)
        {
        }

        public static void OnAirFightStartEnter(GameObject.Object owner)
        {
        }

        public static void OnAirFightStartExecute(GameObject.Object owner)
        {
        }

        public static void OnAirFightStartLeave(GameObject.Object owner)
        {
        }

        public static void OnAirFightLoopEnter(GameObject.Object owner)
        {
        }

        public static void OnAirFightLoopExecute(GameObject.Object owner)
        {
        }

        public static void OnAirFihtLoopLeave(GameObject.Object owner)
        {
        }

        public static void OnFightEnter(GameObject.Object owner)
        {
        }

        public static void OnFightExecute(GameObject.Object owner)
        {
        }

        public static void OnFightLeave(GameObject.Object owner)
        {
        }

        public static void OnBeAttackedEnter(GameObject.Object owner)
        {            
        }

        /// <summary>
        /// This handler acts only while block is down. A dodge needs block newly pressed (down now,
        /// not in the previous frame) or a direction different from the previous frame, plus some
        /// direction held. For example, block pressed this frame with a direction held sends Dodge,
        /// while block held through both frames with an unchanged direction falls through to
        /// BlockIdle.
        /// </summary>
        public static void OnBeAttackedExecute(GameObject.Object owner)
        {
            if (GameObject.InputControl.Instance.IsDown(GameObject.InputControl.InputState.Block))
            {
                if ( !GameObject.InputControl.Instance.IsDownPrev(GameObject.InputControl.InputState.Block)
                    || GameObject.InputControl.Instance.KeyDirectionPrev != GameObject.InputControl.Instance.KeyDirection )
                {
                    if (GameObject.InputControl.Instance.HasKeyDirection)
                    {
                        // Here the dodge uses Time validity with the value 200. The return stops
                        // BlockIdle from also being sent in this call.
                        owner.SendStateMachineRequest(RequestDodge, GameObject.StateMachineRequestValidTime.Time, 200);
                        return;
                    }
                }

                // BlockIdle is sent with Frame validity and 0 on every call where block stays down
                // without qualifying for a dodge, including when block is held with no direction.
                owner.SendStateMachineRequest(RequestBlockIdle, GameObject.StateMachineRequestValidTime.Frame, 0);
                return;
            }
        }

        public static void OnBeAttackedLeave(GameObject.Object owner)
        {
        }

        public static void OnChargeEnter(GameObject.Object owner)
        {
        }

        public static void OnChargeExecute(GameObject.Object owner)
        {
            // ChargeAttack is sent on every call while heavy attack is down, not only on the frame
            // it is pressed.
            if (GameObject.InputControl.Instance.IsDown(GameObject.InputControl.InputState.HeavyAttack))
            {
                owner.SendStateMachineRequest(RequestChargeAttack, GameObject.StateMachineRequestValidTime.Normal);
            }
        }

        public static void OnDodgeEnter(GameObject.Object owner)
        {
            OnDodgeAdjustDirection();
        }

        /// <summary>
        /// Each call first sends exactly one movement request with Frame validity. On the ground
        /// this is Forward when a direction is held and Stop otherwise. In the air it is DodgeLoop.
        /// </summary>
        public static void OnDodgeExecute(GameObject.Object owner)
        {
            if (owner.OnGround())
            {
                if (GameObject.InputControl.Instance.HasKeyDirection)
                    owner.SendStateMachineRequest(RequestForward, StateMachineRequestValidTime.Frame);                                       
                else
                    owner.SendStateMachineRequest(RequestStop, StateMachineRequestValidTime.Frame);
                    
            }
            else
                owner.SendStateMachineRequest(RequestDodgeLoop, StateMachineRequestValidTime.Frame);
            

            // The block rule runs after the movement request, so while block is down the owner
            // gets two requests in one call. The returns only skip the rest of the block branch.
            if (GameObject.InputControl.Instance.IsDown(GameObject.InputControl.InputState.Block))
            {
                if ( !GameObject.InputControl.Instance.IsDownPrev(GameObject.InputControl.InputState.Block)
                     || GameObject.InputControl.Instance.KeyDirectionPrev != GameObject.InputControl.Instance.KeyDirection )
                {
                    if (GameObject.InputControl.Instance.HasKeyDirection)
                    {
                        // This dodge request passes Time validity without the value argument that
                        // the hit state's handler supplies.
                        owner.SendStateMachineRequest(RequestDodge, GameObject.StateMachineRequestValidTime.Time);
                        return;
                    }
                }
                
                owner.SendStateMachineRequest(RequestBlockIdle, GameObject.StateMachineRequestValidTime.Frame, 0);
                return;
            }
        }

        public static void OnDodgeAdjustDirection()
        {            
        }

        public static void OnDodgeLoopEnter(GameObject.Object owner)
        {            
        }

        public static void OnDodgeLoopExecute(GameObject.Object owner)
        {
        }

        public static void OnDodgeLandEnter(GameObject.Object owner)
        {            
        }

        public static void OnDodgeLandExecute(GameObject.Object owner)
        {
            // This follows the same block rule as OnBeAttackedExecute, but here the dodge uses
            // Normal validity.
            if (GameObject.InputControl.Instance.IsDown(GameObject.InputControl.InputState.Block))
            {
                if (!GameObject.InputControl.Instance.IsDownPrev(GameObject.InputControl.InputState.Block)
                    || GameObject.InputControl.Instance.KeyDirectionPrev != GameObject.InputControl.Instance.KeyDirection)
                {
                    if (GameObject.InputControl.Instance.HasKeyDirection)
                    {
                        owner.SendStateMachineRequest(RequestDodge, GameObject.StateMachineRequestValidTime.Normal);
                        return;
                    }
                }

                owner.SendStateMachineRequest(RequestBlockIdle, GameObject.StateMachineRequestValidTime.Frame, 0);
                return;
            }
        }

        public static void OnDodgeForwardExecute(GameObject.Object owner)
        {
            // The block handling matches OnDodgeLandExecute. The rule is repeated in four
            // handlers, so any change to it must be made in each copy.
            if (GameObject.InputControl.Instance.IsDown(GameObject.InputControl.InputState.Block))
            {
                if (!GameObject.InputControl.Instance.IsDownPrev(GameObject.InputControl.InputState.Block)
                    || GameObject.InputControl.Instance.KeyDirectionPrev != GameObject.InputControl.Instance.KeyDirection)
                {
                    if (GameObject.InputControl.Instance.HasKeyDirection)
                    {
                        owner.SendStateMachineRequest(RequestDodge, GameObject.StateMachineRequestValidTime.Normal);
                        return;
                    }
                }

                owner.SendStateMachineRequest(RequestBlockIdle, GameObject.StateMachineRequestValidTime.Frame, 0);
                return;
            }
        }

        private const float MAX_EAVE_HEIGHT = 400f;
    }
}
