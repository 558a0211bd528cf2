/*
 * Gives GameObject.AIStates values equality and ordering tests. Equal and NotEqual use the enum's
 * own == operator. The four ordering tests cast both values to int and compare those numbers.
 */
namespace behaviac
{

    public class CompareValue_GameObject_AIStates : ICompareValue<GameObject.AIStates>
    {
        public override bool Equal(GameObject.AIStates lhs, GameObject.AIStates rhs)
        {
            return lhs == rhs;
        }

        public override bool NotEqual(GameObject.AIStates lhs, GameObject.AIStates rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// The order comes from the members' numeric values, not from where they are declared. For
        /// example, a member with value 3 is Greater than one with value 1, so renumbering members
        /// changes these results.
        /// </summary>
        public override bool Greater(GameObject.AIStates lhs, GameObject.AIStates rhs)
        {
            return (int)(lhs) > (int)(rhs);
        }

        public override bool GreaterEqual(GameObject.AIStates lhs, GameObject.AIStates rhs)
        {
            return (int)(lhs) >= (int)(rhs);
        }

        public override bool Less(GameObject.AIStates lhs, GameObject.AIStates rhs)
        {
            return (int)(lhs) < (int)(rhs);
        }

        public override bool LessEqual(GameObject.AIStates lhs, GameObject.AIStates rhs)
        {
            return (int)(lhs) <= (int)(rhs);
        }
    }
}
