/*
 * An anchor bound to an object. It keeps an offset, the owner's id, an enabled flag and a property
 * table, and works out its world position from the owner's current position on each read.
 */
using Script;
using Mathematics;

namespace GameObject
{
    namespace Anchor
    {
        /// <summary>
        /// 绑定在玩家和NPC上的锚点（模型文件中读取）
        /// </summary>
        public class ObjectAnchor
        {
            private Vector3 m_f3Translation;
            private ulong m_uOwnerID;
            private Table m_tabProperty;

            public ObjectAnchor(Vector3 f3Translation, Vector4 f4Rotation, Vector3 f3Scaling, ulong uOwnerID, bool bEnabled, Table tabProperty)
            {
                m_f3Translation = f3Translation;
                m_uOwnerID = uOwnerID;
                Enabled = bEnabled;
                m_tabProperty = tabProperty;
            }

            public bool Enabled { get; set; }

            // 世界坐标 = 所属对象位置 + 锚点偏移
            public Vector3 Position
            {
                get
                {
                    // The owner is looked up through SceneMgr on every read, so the position
                    // follows the owner as it moves.
                    return SceneMgr.GetInstance().GetObject(m_uOwnerID).Position + m_f3Translation;
                }
            }

            public Table GetPropertyTable()
            {
                return m_tabProperty;
            }
        }
    }
}
