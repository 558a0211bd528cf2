/*
 * Holds the most recent camera state delivered by the game world's camera update event:
 * orientation, position, control mode, camera mode and mouse movement. Only the shared Instance
 * exists. Initialize subscribes its handler and Uninitialize removes it. Between those calls, each
 * event overwrites every field, so readers see the values from the latest update.
 */
using System;
using Mathematics;
using ScriptCommon;

namespace GameObject
{
    public class Camera
    {
        private float yaw;  //偏航
        private float pitch;//翻仰
        private float roll; //翻滚
        private bool isMoveMode; //当前操纵模式

        /// <summary>
        /// Each call adds another subscription, so calling it twice makes every update run the
        /// handler twice.
        /// </summary>
        public bool Initialize()
        {
            GameEvent.GameWorldEvent.UpdateCameraInfoEvent += this.OnUpdateCameraInfo;
            return true;
        }

        public void Uninitialize()
        {
            GameEvent.GameWorldEvent.UpdateCameraInfoEvent -= this.OnUpdateCameraInfo;
        }

        public float Yaw
        {
            get { return yaw; }
        }

        public float Pitch
        {
            get { return pitch; }
        }

        public Vector3 Position //相机实际位置， 不是——玩家看到的焦点位置
        {
            get { return position; }
        }

        public bool IsMoveControl
        {
            get { return isMoveMode; }
        }

        public bool IsGodMode
        {
            // True only when the last update's camera mode value was 1.
            get { return eCameraMode == enuCameraMode.enuCameraMode_God; }
        }

        public enum enuCameraMode
        {
            enuCameraMode_None = 0,
            enuCameraMode_God = 1,
            enuCameraMode_Role = 2,
        }

        Vector3 position = new Vector3();
        enuCameraMode eCameraMode = enuCameraMode.enuCameraMode_None;
        private Vector2 v2MouseMove = new Vector2(0, 0);
        /// <summary>
        /// The private constructor leaves Instance as the only object of this class.
        /// </summary>
        private Camera() { }
        public static readonly Camera Instance = new Camera();

        public Vector2 MouseMove
        {
            get {
                return v2MouseMove;
            }
        }

        void OnUpdateCameraInfo(object sender, EventArgs args)
        {
            // The cast throws if the event carries any other argument type.
            GameEvent.GameWorldEvent.UpdateCameraInfoArgs info =
                (GameEvent.GameWorldEvent.UpdateCameraInfoArgs)args;

            yaw = info.Yaw;
            pitch = info.Pitch;
            roll = info.Roll;

            position.X = info.PositionX;
            position.Y = info.PositionY;
            position.Z = info.PositionZ;

            isMoveMode = info.IsControlMode;

            // The raw integer is cast without a range check, so values other than 0, 1 or 2 are
            // stored as unnamed enum values.
            eCameraMode = (enuCameraMode)info.CameraMode;

            v2MouseMove.X = info.MouseMoveX;
            v2MouseMove.Y = info.MouseMoveY;
        }

    }
}
