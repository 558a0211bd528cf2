/*
 * Supplies equality and ordering checks for GameObject.DefenceStates. Equality compares the enum
 * values directly. Greater, GreaterEqual, Less and LessEqual cast both operands to int and compare
 * the resulting numbers.
 */
namespace behaviac
{

    public class CompareValue_GameObject_DefenceStates : ICompareValue<GameObject.DefenceStates>
    {
        public override bool Equal(GameObject.DefenceStates lhs, GameObject.DefenceStates rhs)
        {
            return lhs == rhs;
        }

        public override bool NotEqual(GameObject.DefenceStates lhs, GameObject.DefenceStates rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// This ranks values by their underlying integers. If lhs casts to 2 and rhs to 0, Greater
        /// is true and Less is false; changing the enum's numbering changes every ordering result.
        /// </summary>
        public override bool Greater(GameObject.DefenceStates lhs, GameObject.DefenceStates rhs)
        {
            return (int)(lhs) > (int)(rhs);
        }

        public override bool GreaterEqual(GameObject.DefenceStates lhs, GameObject.DefenceStates rhs)
        {
            return (int)(lhs) >= (int)(rhs);
        }

        public override bool Less(GameObject.DefenceStates lhs, GameObject.DefenceStates rhs)
        {
            return (int)(lhs) < (int)(rhs);
        }

        public override bool LessEqual(GameObject.DefenceStates lhs, GameObject.DefenceStates rhs)
        {
            return (int)(lhs) <= (int)(rhs);
        }
    }
}
