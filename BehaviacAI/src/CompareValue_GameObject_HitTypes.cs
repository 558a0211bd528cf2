/*
 * Compares GameObject.HitTypes values for equality with ==. It orders them by casting each operand
 * to int, so Greater, GreaterEqual, Less and LessEqual follow the enum's numeric values.
 */
namespace behaviac
{

    public class CompareValue_GameObject_HitTypes : ICompareValue<GameObject.HitTypes>
    {
        public override bool Equal(GameObject.HitTypes lhs, GameObject.HitTypes rhs)
        {
            return lhs == rhs;
        }

        public override bool NotEqual(GameObject.HitTypes lhs, GameObject.HitTypes rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// The order is by integer value alone. Two members that share the same number are never
        /// Greater or Less than each other, but both GreaterEqual and LessEqual hold.
        /// </summary>
        public override bool Greater(GameObject.HitTypes lhs, GameObject.HitTypes rhs)
        {
            return (int)(lhs) > (int)(rhs);
        }

        public override bool GreaterEqual(GameObject.HitTypes lhs, GameObject.HitTypes rhs)
        {
            return (int)(lhs) >= (int)(rhs);
        }

        public override bool Less(GameObject.HitTypes lhs, GameObject.HitTypes rhs)
        {
            return (int)(lhs) < (int)(rhs);
        }

        public override bool LessEqual(GameObject.HitTypes lhs, GameObject.HitTypes rhs)
        {
            return (int)(lhs) <= (int)(rhs);
        }
    }
}
