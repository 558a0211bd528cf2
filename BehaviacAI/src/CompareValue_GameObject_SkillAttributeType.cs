/*
 * Provides equality and ordering tests for GameObject.SkillAttributeType values. Equal and
 * NotEqual compare with == and its negation. Each relational method casts both arguments to int
 * and compares the numbers, so attribute types rank by their numeric values.
 */
namespace behaviac
{

    public class CompareValue_GameObject_SkillAttributeType : ICompareValue<GameObject.SkillAttributeType>
    {
        public override bool Equal(GameObject.SkillAttributeType lhs, GameObject.SkillAttributeType rhs)
        {
            return lhs == rhs;
        }

        public override bool NotEqual(GameObject.SkillAttributeType lhs, GameObject.SkillAttributeType rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// If lhs casts to 6 and rhs to 2, Greater is true and LessEqual is false. Renumbering
        /// members in the enum shifts every ordering outcome.
        /// </summary>
        public override bool Greater(GameObject.SkillAttributeType lhs, GameObject.SkillAttributeType rhs)
        {
            return (int)(lhs) > (int)(rhs);
        }

        public override bool GreaterEqual(GameObject.SkillAttributeType lhs, GameObject.SkillAttributeType rhs)
        {
            return (int)(lhs) >= (int)(rhs);
        }

        public override bool Less(GameObject.SkillAttributeType lhs, GameObject.SkillAttributeType rhs)
        {
            return (int)(lhs) < (int)(rhs);
        }

        public override bool LessEqual(GameObject.SkillAttributeType lhs, GameObject.SkillAttributeType rhs)
        {
            return (int)(lhs) <= (int)(rhs);
        }
    }
}
