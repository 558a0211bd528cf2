/*
 * Provides equality and relational tests for GameObject.ForceRelations. == decides equality, and
 * NotEqual returns its negation. The ordering methods compare lhs and rhs as ints, so they rank
 * the enum by its numeric member values.
 */
namespace behaviac
{

    public class CompareValue_GameObject_ForceRelations : ICompareValue<GameObject.ForceRelations>
    {
        public override bool Equal(GameObject.ForceRelations lhs, GameObject.ForceRelations rhs)
        {
            return lhs == rhs;
        }

        public override bool NotEqual(GameObject.ForceRelations lhs, GameObject.ForceRelations rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// For example, values 1 and 5 give Greater false, Less true and LessEqual true. Equal
        /// values make only GreaterEqual and LessEqual true.
        /// </summary>
        public override bool Greater(GameObject.ForceRelations lhs, GameObject.ForceRelations rhs)
        {
            return (int)(lhs) > (int)(rhs);
        }

        public override bool GreaterEqual(GameObject.ForceRelations lhs, GameObject.ForceRelations rhs)
        {
            return (int)(lhs) >= (int)(rhs);
        }

        public override bool Less(GameObject.ForceRelations lhs, GameObject.ForceRelations rhs)
        {
            return (int)(lhs) < (int)(rhs);
        }

        public override bool LessEqual(GameObject.ForceRelations lhs, GameObject.ForceRelations rhs)
        {
            return (int)(lhs) <= (int)(rhs);
        }
    }
}
