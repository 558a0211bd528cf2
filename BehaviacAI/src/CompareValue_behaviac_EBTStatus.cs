/*
 * Gives EBTStatus values equality and ordering comparisons. Equal and NotEqual use == and its
 * negation, and the relational methods compare both statuses after casting them to int.
 */
namespace behaviac
{

    public class CompareValue_behaviac_EBTStatus : ICompareValue<EBTStatus>
    {
        public override bool Equal(EBTStatus lhs, EBTStatus rhs)
        {
            return lhs == rhs;
        }

        public override bool NotEqual(EBTStatus lhs, EBTStatus rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Statuses rank by their numeric values. If lhs is 2 and rhs is 1, Greater returns true
        /// and Less returns false.
        /// </summary>
        public override bool Greater(EBTStatus lhs, EBTStatus rhs)
        {
            return (int)(lhs) > (int)(rhs);
        }

        public override bool GreaterEqual(EBTStatus lhs, EBTStatus rhs)
        {
            return (int)(lhs) >= (int)(rhs);
        }

        public override bool Less(EBTStatus lhs, EBTStatus rhs)
        {
            return (int)(lhs) < (int)(rhs);
        }

        public override bool LessEqual(EBTStatus lhs, EBTStatus rhs)
        {
            return (int)(lhs) <= (int)(rhs);
        }
    }


}
