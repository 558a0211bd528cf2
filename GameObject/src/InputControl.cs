/*
 * Tracks held inputs as a bit set of InputState flags. Presses and releases arrive through
 * InputStateEvent, and FrameActivateEvent supplies the millisecond clock. Each input event updates
 * the held bits and press timestamps, then derives the movement direction, a double-tap direction,
 * how long the direction has lasted, a camera-relative facing angle and two speed multipliers, and
 * forwards the change as a CommitInputEvent. Each frame copies the current values into the Prev
 * fields before refreshing duration and facing. Initialize must run before any events arrive, and
 * Uninitialize detaches the same handlers.
 */
using System;
using System.Collections.Generic;

namespace GameObject
{
    using keyTime = Dictionary<InputControl.InputState, long>;

    public class InputControl
    {
        /// <summary>
        /// Shared instance; all input state lives in instance fields, so callers must read the same
        /// object whose Initialize was called.
        /// </summary>
        public static readonly InputControl Instance = new InputControl();

        /// <summary>
        /// Each member is one bit, so several held inputs combine in one value. OnInputState maps
        /// an event's StateIndex n to the bit 1 &lt;&lt; n, so index 4 gives Jump (0x10).
        /// </summary>
        [Flags]
        public enum InputState
        {
            Forward          = 1, // 向前走
            Back             = 2, // 向后走
            Left             = 4, // 向左走
            Right            = 8, // 向右走
            Jump             = 0x10, // 跳
            Accelerate       = 0x20, // 加速
            Interact         = 0x40, // 交互
            LightAttack      = 0x80, // 轻击
            HeavyAttack      = 0x100, // 重击
            Weapon           = 0x200, // 换武器
            Defend           = 0x400, // 防御
            /// <summary>
            /// Block shares Defend's bit, so both names test and set the same input.
            /// </summary>
            Block            = Defend, // 格挡
            LockWalk         = 0x800, // 缓慢走
            SpeedUp          = 0x1000, // 加速度
            SpeedDown        = 0x2000, // 减速度
            PickDrop         = 0x4000, // 推拉
            Parry            = 0x8000, // 弹反
            Dodge            = 0x10000, // 闪避     
            Lock             = 0x20000, // 锁敌
            Execute          = 0x40000, // 处决
            RightMouse       = 0x80000, // 鼠标右键
            
        }

        public enum InputMode
        {
            Keyboard,
            Joystick,
        }

        /// <summary>
        /// Values reuse the four movement bits of InputState, so UpdateKeyDirection can cast the
        /// masked input bits straight to a Direction. Each diagonal is the sum of two bits, e.g.
        /// LeftForward = 4 + 1 = 5.
        /// </summary>
        [Flags]
        public enum Direction
        {
            None = 0,
            Forward = (int)InputState.Forward,
            Back = (int)InputState.Back,
            Left = (int)InputState.Left,
            Right = (int)InputState.Right,
            LeftForward = (int)InputState.Left + (int)InputState.Forward,
            RightForward = (int)InputState.Right + (int)InputState.Forward,
            LeftBack = (int)InputState.Left + (int)InputState.Back,
            RightBack = (int)InputState.Right + (int)InputState.Back,
        }

        /// <summary>
        /// Bits of the inputs currently held; OnInputState sets a bit on press and clears it on
        /// release.
        /// </summary>
        private InputState inputState = 0;
        /// <summary>
        /// Snapshot of inputState taken at each frame start and again before each input event is
        /// applied, so IsDownPrev compares against the state just before the latest change.
        /// </summary>
        private InputState inputStatePrev = 0;
        /// <summary>
        /// Bits toggled through Enable and read by IsEnable.
        /// </summary>
        private InputState inputStateEnable = 0;
        private Direction keyDirection = Direction.None;
        private Direction keyDirectionPrev = Direction.None;
        /// <summary>
        /// Direction whose key was pressed twice within DoubleClickInterval; it is kept while that
        /// key stays held.
        /// </summary>
        private Direction keyDoubleClickDirection = Direction.None;
        private Direction keyDoubleClickDirectionPrev = Direction.None;
        private InputMode mode = InputMode.Keyboard;
        private float leftStickStrength = 0;
        private float expectDirection = 0;
        /// <summary>
        /// Milliseconds the current keyDirection has stayed unchanged, measured from
        /// keyDirectionChangeTime.
        /// </summary>
        private long keyDirectionDuration = 0;
        private long keyDirectionChangeTime = 0;
        /// <summary>
        /// Latest press time per input, with the press before it kept in keyDownTimePrev. Releases
        /// touch neither map, and an input never pressed is absent and reads as 0.
        /// </summary>
        private keyTime keyDownTime = new keyTime();
        private keyTime keyDownTimePrev = new keyTime();
        /// <summary>
        /// Multiplier doubled or halved on each SpeedUp or SpeedDown press and kept within 0.25 to
        /// 128.
        /// </summary>
        private float  forwardSpeed = 1;
        /// <summary>
        /// Step value raised or lowered by one on the same presses, kept within 1 to 8, and also
        /// set from the UI settings event.
        /// </summary>
        private float  ugcSpeedUp = 1;
        private bool isHorseMode = false;

        /// <summary>
        /// Frame clock in milliseconds. Only OnFrameActivate sets it, so every input event within a
        /// frame is stamped with that frame's time.
        /// </summary>
        private long currentTime;
        /// <summary>
        /// Longest gap in milliseconds between two presses of a movement key that still counts as a
        /// double tap.
        /// </summary>
        private const long DoubleClickInterval = 200;
      
        /// <summary>
        /// Subscribes the handlers to multicast events, so calling it twice without Uninitialize
        /// would run each handler twice per event.
        /// </summary>
        public bool Initialize()
        {
            GameEvent.GameWorldEvent.InputStateEvent += OnInputState;
            GameEvent.GameWorldEvent.FrameActivateEvent += OnFrameActivate;
            
            GameEvent.HBUIEvent.Register(GameEvent.HBUIEvent.UI2S_UpdateSettingSpeed, OnSpeedUpChanged);

            return true;
        }

        public void Uninitialize()
        {
            GameEvent.HBUIEvent.Unregister(GameEvent.HBUIEvent.UI2S_UpdateSettingSpeed, OnSpeedUpChanged);

            GameEvent.GameWorldEvent.FrameActivateEvent -= OnFrameActivate;
            GameEvent.GameWorldEvent.InputStateEvent -= OnInputState;
        }

        /// <summary>
        /// The Prev fields are refreshed first, which makes keyDirectionPrev equal keyDirection.
        /// UpdateKeyDirectionDuration therefore does not reset, and the duration keeps growing with
        /// the frame time.
        /// </summary>
        public void OnFrameActivate(object sender, EventArgs args)
        {
            var e = (GameEvent.GameWorldEvent.FrameActivateArgs)args;
            currentTime = e.TimeMilliseconds; 
            inputStatePrev = inputState;
            keyDirectionPrev = keyDirection;
            keyDoubleClickDirectionPrev = keyDoubleClickDirection;

            UpdateKeyDirectionDuration(currentTime);
            UpdateExpectDirection();
        }

        public bool IsDown(InputState state)
        {
            return inputState.HasFlag(state);
        }

        public bool IsDownPrev(InputState state)
        {
            return inputStatePrev.HasFlag(state);
        }

        /// <summary>
        /// Returns 0 for an input that has never been pressed.
        /// </summary>
        public long GetDownTime(InputState state)
        {
            long time = 0;
            keyDownTime.TryGetValue(state, out time);
            return time;
        }

        public long GetDownTimePrev(InputState state)
        {
            long time = 0;
            keyDownTimePrev.TryGetValue(state, out time);
            return time;
        }

        public Direction KeyDirection { get { return keyDirection; } }

        public Direction KeyDirectionPrev { get { return keyDirectionPrev; } }
        public Direction KeyDoubleClickKeyDirection { get { return keyDoubleClickDirection; } }

        public Direction KeyDoubleClickKeyDirectionPrev { get { return keyDoubleClickDirectionPrev; } }

        public bool HasKeyDirection { get { return keyDirection != Direction.None; } }

        public long KeyDirectionDuration { get { return keyDirectionDuration; } }

        public float ExpectDirection { get { return expectDirection; } }

        public InputMode Mode { get { return mode; } }

        public float LeftStickStrength { get { return leftStickStrength; } }

        public bool IsLockWalk { get; set; }

        public float ForwardSpeed { get { return forwardSpeed; } }

        /// <summary>
        /// The result depends only on enable: true sets the bits of state and false clears them.
        /// </summary>
        public void Enable(InputState state, bool enable)
        {
            inputStateEnable |= state;

            if (enable)
                inputStateEnable |= state;
            else
                inputStateEnable &= ~state;
        }

        public bool IsEnable(InputState state)
        {
            return inputStateEnable.HasFlag(state);
        }

        public void OnInputState(object sender, EventArgs args)
        {
            var state = (GameEvent.GameWorldEvent.InputStateArgs)args;

            // In horse mode input events are dropped entirely, so no bits, timestamps, derived
            // values or CommitInputEvent change.
            if (IsHorseMode)
            {
                return;
            }

            // Taken before the change so the speed updates below can detect a press edge with
            // IsDown and not IsDownPrev.
            inputStatePrev = inputState;

            InputState inputDown = (InputState)(1 << state.StateIndex);

            if (state.Down)
                inputState |= inputDown;
            else
                inputState &= ~inputDown;

            if (state.Down)
            {
                // Saves the previous press time before overwriting it, which gives
                // UpdateKeyDoubleClickDirection the gap between the last two presses.
                if (keyDownTime.ContainsKey(inputDown))
                    keyDownTimePrev[inputDown] = keyDownTime[inputDown];
                keyDownTime[inputDown] = currentTime;
            }

            // Order matters. The double-tap check reads the new keyDirection, and the duration
            // update relies on the keyDirectionPrev that UpdateKeyDirection just set to detect a
            // change.
            UpdateKeyDirection();
            UpdateKeyDoubleClickDirection();
            UpdateKeyDirectionDuration(currentTime);
            UpdateExpectDirection();
            UpdateForwardSpeed();
            UpdateUGCSpeedUp();

            if (GameEvent.ScriptEvent.CommitInputEvent != null)
            {
                var args2 = new GameEvent.ScriptEvent.CommitInputArgs();
                args2.Name = "CommitInput";
                // Sends only the single bit that changed, not the whole held set.
                args2.InputState = (int)1 << state.StateIndex;
                args2.IsDown = state.Down;
                GameEvent.ScriptEvent.CommitInputEvent(this, args2);
            }
        }

        /// <summary>
        /// Holding both keys of an opposite pair leaves keyDirection and keyDirectionPrev
        /// untouched, so the last valid direction persists. Otherwise only the four movement bits
        /// are kept, e.g. Forward|Left|Jump (0x15) becomes LeftForward (5).
        /// </summary>
        void UpdateKeyDirection()
        {

            // 前后互斥，左右互斥
            if (inputState.HasFlag(InputState.Forward) && inputState.HasFlag(InputState.Back))
            {
                return;
            }

            if (inputState.HasFlag(InputState.Left) && inputState.HasFlag(InputState.Right))
            {
                return;
            }

            keyDirectionPrev = keyDirection;
            keyDirection = (Direction)(inputState & (InputState.Forward | InputState.Back | InputState.Left | InputState.Right));
        }

        void UpdateKeyDoubleClickDirection()
        {
            // While the double-tapped key is still held, the result is kept even across other
            // input events.
            if (keyDoubleClickDirection != Direction.None && inputState.HasFlag((InputState)keyDoubleClickDirection))
            {
                return;
            }
    
            // Checks Forward, Back, Left, then Right, and takes the first held direction whose
            // previous press was under 200 ms ago. For example, Forward pressed at frame time 1000
            // and again at 1150 gives 1150 − 1000 = 150 < 200, so the result is Forward. Any other
            // case falls through to None.
            if (keyDirection.HasFlag(Direction.Forward) && currentTime - GetDownTimePrev(InputState.Forward) < DoubleClickInterval)
            {
                keyDoubleClickDirectionPrev = keyDoubleClickDirection;
                keyDoubleClickDirection = Direction.Forward;
            }
            else if (keyDirection.HasFlag(Direction.Back) && currentTime - GetDownTimePrev(InputState.Back) < DoubleClickInterval)
            {
                keyDoubleClickDirectionPrev = keyDoubleClickDirection;
                keyDoubleClickDirection = Direction.Back;
            }
            else if (keyDirection.HasFlag(Direction.Left) && currentTime - GetDownTimePrev(InputState.Left) < DoubleClickInterval)
            {
                keyDoubleClickDirectionPrev = keyDoubleClickDirection;
                keyDoubleClickDirection = Direction.Left;
            }
            else if (keyDirection.HasFlag(Direction.Right) && currentTime - GetDownTimePrev(InputState.Right) < DoubleClickInterval)
            {
                keyDoubleClickDirectionPrev = keyDoubleClickDirection;
                keyDoubleClickDirection = Direction.Right;
            }
            else
            {
                keyDoubleClickDirectionPrev = keyDoubleClickDirection;
                keyDoubleClickDirection = Direction.None;
            }
        }

        /// <summary>
        /// Restarts the timer when the direction changed or on first use, when the change time is
        /// still 0. For example, a change at 1000 followed by a frame at 1600 gives a duration of
        /// 600.
        /// </summary>
        void UpdateKeyDirectionDuration(long time)
        {
            if (keyDirection != keyDirectionPrev || keyDirectionChangeTime == 0)
            {
                keyDirectionChangeTime = time;
            }

            keyDirectionDuration = time - keyDirectionChangeTime;
        }

        /// <summary>
        /// With no direction held, the last facing is kept. Otherwise the angle is camera yaw + 180
        /// + the key offset, e.g. yaw 30 with LeftForward gives 30 + 180 − 45 = 165 before
        /// NormalizeDirection.
        /// </summary>
        void UpdateExpectDirection()
        {
            if (keyDirection == Direction.None)
                return;

            expectDirection = ScriptCommon.CustomFunction.NormalizeDirection(
                (Camera.Instance.Yaw + 180.0f + GetOffsetYaw(keyDirection)));
        }

        /// <summary>
        /// Acts only on the press edge, so holding the key changes the speed once. Three SpeedUp
        /// presses from 1 give 8, and at 128 further presses leave it at 128.
        /// </summary>
        void UpdateForwardSpeed()
        {
            if (IsDown(InputState.SpeedUp) && !IsDownPrev(InputState.SpeedUp))
            {
                forwardSpeed = Math.Min(128, ForwardSpeed * 2);
            }

            if (IsDown(InputState.SpeedDown) && !IsDownPrev(InputState.SpeedDown))
            {
                forwardSpeed = Math.Max(0.25f, ForwardSpeed * 0.5f);
            }
        }


        /// <summary>
        /// keyDirection never holds both keys of an opposite pair, so these eight cases plus None
        /// (yaw 0) cover every value it can take.
        /// </summary>
        float GetOffsetYaw(Direction direction)
        {
            var yaw = 0.0f;

            switch (direction)
            {
                case Direction.Forward: yaw = 0.0f; break;
                case Direction.Left: yaw = -90.0f; break;
                case Direction.Right: yaw = 90.0f; break;
                case Direction.Back: yaw = -180.0f; break;
                case Direction.LeftForward: yaw = -45.0f; break;
                case Direction.RightForward: yaw = 45.0f; break;
                case Direction.LeftBack: yaw = -135.0f; break;
                case Direction.RightBack: yaw = 135.0f; break;
            }

            return yaw;
        }

        /// <summary>
        /// Every assignment, including those from UpdateUGCSpeedUp, pushes the new value back to
        /// the UI.
        /// </summary>
        public float UGCSpeedUP
        {
            get { return ugcSpeedUp; }
            set
            {
                ugcSpeedUp = value;
                GameEvent.HBUIEvent.S2UI_UpdateSettingSpeed(ugcSpeedUp);
            }
        }

        
        /// <summary>
        /// Reads the speedUp key of the UI's settings table; assigning through the property also
        /// sends the value back to the UI.
        /// </summary>
        void OnSpeedUpChanged(Script.Table data)
        {
            UGCSpeedUP = data.GetFloat("speedUp");
        }

        /// <summary>
        /// Uses the same press edges as UpdateForwardSpeed, so one SpeedUp press both doubles
        /// forwardSpeed and adds one here, e.g. 3 becomes 4, up to 8. SpeedDown subtracts one, down
        /// to a floor of 1.
        /// </summary>
        void UpdateUGCSpeedUp()
        {
            if (IsDown(InputState.SpeedUp) && !IsDownPrev(InputState.SpeedUp))
            {
                UGCSpeedUP = Math.Min(UGCSpeedUP + 1, 8);
            }

            if (IsDown(InputState.SpeedDown) && !IsDownPrev(InputState.SpeedDown))
            {
                UGCSpeedUP = Math.Max(UGCSpeedUP - 1, 1);
            }
        }

        public bool IsHorseMode
        {
            get { return isHorseMode; }
            set { isHorseMode = value; }
        }

        /// <summary>
        /// A player with ID 1 reads this object's own state, and any other player reads its
        /// RemoteInputState. The two methods below use the same split.
        /// </summary>
        public bool IsDown(Player player,InputState state)
        {
            if (player.ID == 1ul)
            {
                return inputState.HasFlag(state);
            }
            else
            {
                return player.RemoteInputState.IsDown(state);
            }
        }

        public bool HasKeyDirectionEx(Player player)
        {
            if (player.ID == 1ul)
            {
                return HasKeyDirection;
            }
            else
            {
                return player.RemoteInputState.HasKeyDirection;
            }
        }

        public float GetExpectDirection(Player player)
        {
            if (player.ID == 1ul)
            {
                return ExpectDirection;
            }
            else
            {
                return player.RemoteInputState.ExpectDirection;
            }
        }
    }
}
