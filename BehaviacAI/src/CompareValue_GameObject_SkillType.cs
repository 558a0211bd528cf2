/*
 * Compares GameObject.SkillType values. It uses == for equality and the negation of == for
 * inequality. The four relational methods order the values by their int casts.
 */
namespace behaviac
{

    public class CompareValue_GameObject_SkillType : ICompareValue<GameObject.SkillType>
    {
        public override bool Equal(GameObject.SkillType lhs, GameObject.SkillType rhs)
        {
            return lhs == rhs;
        }

        public override bool NotEqual(GameObject.SkillType lhs, GameObject.SkillType rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// The ranking is numeric. A skill type with value 4 is Greater than one with value 3,
        /// regardless of declaration order or member names.
        /// </summary>
        public override bool Greater(GameObject.SkillType lhs, GameObject.SkillType rhs)
        {
            return (int)(lhs) > (int)(rhs);
        }

        public override bool GreaterEqual(GameObject.SkillType lhs, GameObject.SkillType rhs)
        {
            return (int)(lhs) >= (int)(rhs);
        }

        public override bool Less(GameObject.SkillType lhs, GameObject.SkillType rhs)
        {
            return (int)(lhs) < (int)(rhs);
        }

        public override bool LessEqual(GameObject.SkillType lhs, GameObject.SkillType rhs)
        {
            return (int)(lhs) <= (int)(rhs);
        }
    }
}
