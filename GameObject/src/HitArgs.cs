/*
 * Holds data about a hit; for now only the point where the collision happened.
 */
using Mathematics;

namespace GameObject
{
    public struct HitArgs
    {
        public Vector3 v3CollisionPos;      // 发生碰撞的位置
    }
}
