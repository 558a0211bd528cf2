/*
 * Gives GameObject.JobType values equality checks with == and its negation. The ordering checks
 * compare both values cast to int, so the ranking follows member numbers.
 */
namespace behaviac
{

    public class CompareValue_GameObject_JobType : ICompareValue<GameObject.JobType>
    {
        public override bool Equal(GameObject.JobType lhs, GameObject.JobType rhs)
        {
            return lhs == rhs;
        }

        public override bool NotEqual(GameObject.JobType lhs, GameObject.JobType rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// A job type with value 2 is Greater than one with value 0. Adding a member ahead of
        /// others changes results only where it changes their numbers.
        /// </summary>
        public override bool Greater(GameObject.JobType lhs, GameObject.JobType rhs)
        {
            return (int)(lhs) > (int)(rhs);
        }

        public override bool GreaterEqual(GameObject.JobType lhs, GameObject.JobType rhs)
        {
            return (int)(lhs) >= (int)(rhs);
        }

        public override bool Less(GameObject.JobType lhs, GameObject.JobType rhs)
        {
            return (int)(lhs) < (int)(rhs);
        }

        public override bool LessEqual(GameObject.JobType lhs, GameObject.JobType rhs)
        {
            return (int)(lhs) <= (int)(rhs);
        }
    }
}
