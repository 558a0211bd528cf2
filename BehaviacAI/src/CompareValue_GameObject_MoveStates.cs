/*
 * Defines equality and ordering for GameObject.MoveStates. Equality and inequality rely on the
 * enum's ==, while the four relational methods compare the int casts of lhs and rhs.
 */
namespace behaviac
{

    public class CompareValue_GameObject_MoveStates : ICompareValue<GameObject.MoveStates>
    {
        public override bool Equal(GameObject.MoveStates lhs, GameObject.MoveStates rhs)
        {
            return lhs == rhs;
        }

        public override bool NotEqual(GameObject.MoveStates lhs, GameObject.MoveStates rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Because the cast exposes each member's number, the order is numeric. For example, values
        /// 1 and 3 make Greater false and Less true; renumbering the enum changes this.
        /// </summary>
        public override bool Greater(GameObject.MoveStates lhs, GameObject.MoveStates rhs)
        {
            return (int)(lhs) > (int)(rhs);
        }

        public override bool GreaterEqual(GameObject.MoveStates lhs, GameObject.MoveStates rhs)
        {
            return (int)(lhs) >= (int)(rhs);
        }

        public override bool Less(GameObject.MoveStates lhs, GameObject.MoveStates rhs)
        {
            return (int)(lhs) < (int)(rhs);
        }

        public override bool LessEqual(GameObject.MoveStates lhs, GameObject.MoveStates rhs)
        {
            return (int)(lhs) <= (int)(rhs);
        }
    }
}
