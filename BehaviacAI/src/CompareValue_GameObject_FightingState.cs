/*
 * Implements the comparison set for GameObject.FightingState. Equal and NotEqual test the enum
 * values with ==, and NotEqual is its exact negation for every pair. Each ordering method compares
 * the int casts of both arguments.
 */
namespace behaviac
{

    public class CompareValue_GameObject_FightingState : ICompareValue<GameObject.FightingState>
    {
        public override bool Equal(GameObject.FightingState lhs, GameObject.FightingState rhs)
        {
            return lhs == rhs;
        }

        public override bool NotEqual(GameObject.FightingState lhs, GameObject.FightingState rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Ordering depends only on each member's numeric value. A state whose value is 4 counts as
        /// Greater than one whose value is 1, whatever order the members are written in.
        /// </summary>
        public override bool Greater(GameObject.FightingState lhs, GameObject.FightingState rhs)
        {
            return (int)(lhs) > (int)(rhs);
        }

        public override bool GreaterEqual(GameObject.FightingState lhs, GameObject.FightingState rhs)
        {
            return (int)(lhs) >= (int)(rhs);
        }

        public override bool Less(GameObject.FightingState lhs, GameObject.FightingState rhs)
        {
            return (int)(lhs) < (int)(rhs);
        }

        public override bool LessEqual(GameObject.FightingState lhs, GameObject.FightingState rhs)
        {
            return (int)(lhs) <= (int)(rhs);
        }
    }
}
