/*
 * Declares NPC AI states and the two block orientations that skill state data selects by integer.
 */
namespace GameObject
{
    // NPC状态
    public enum AIStates
    {
        Normal = 0,
        Fighting,
        Coma,
        Idle,
    }

    // 格挡类型
    public enum BlockTypes
    {
        Horizontal = 0,  // 水平
        Vertical = 1,  // 垂直
    }
}
