/*
 * Defines two behavior-tree nodes: a wait node that reports a fixed 3000 time value, and an
 * assignment node that sets the NPC agent's AIState to "Main" and succeeds.
 */
namespace behaviac
{
    [GeneratedTypeMetaInfoAttribute()]
    class Wait_bt_Test_FightNPC_BaseAI_node439 : Wait
    {
        public Wait_bt_Test_FightNPC_BaseAI_node439() : base()
        {}


        /// <summary>
        /// The agent is ignored, so every agent gets the same wait.
        /// </summary>
        protected override int GetIntTime(Agent pAgent)
        {
            return (int)(3000);
        }
    }



    [GeneratedTypeMetaInfoAttribute()]
    class Assignment_bt_Test_FightNPC_BaseAI_node434 : Assignment
    {
        public Assignment_bt_Test_FightNPC_BaseAI_node434() : base()
        {}

        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            EBTStatus result = EBTStatus.BT_SUCCESS;

            string sl = "Main";
            ((NPC)pAgent).AIState = sl;

            return result;
        }
    }
}
