namespace GameObject
{
    namespace Anchor
    {
        /// <summary>
        /// 场景锚点类型
        /// </summary>
        public enum SceneAnchorType
        {
            /// <summary>
            /// All is 3, the bitwise OR of Static (1) and Dynamic (2).
            /// </summary>
            Static = 1,     // 静态锚点
            Dynamic = 2,    // 动态锚点
            All = 3,        // 所有锚点
        }

        /// <summary>
        /// 玩家和NPC锚点
        /// </summary>
        public enum ObjectAnchorType
        {
            Foot = 0,
            Head = 1,
            All = 2,
        }

        /// <summary>
        /// 玩家锚点是否使用
        /// </summary>
        public enum AnchorUseType
        {
            /// <summary>
            /// NoUse is 0, so an unset field defaults to not joining pathfinding.
            /// </summary>
            NoUse = 0,  // 无使用
            Search = 1,  // 参与寻路
        }
    }
}
