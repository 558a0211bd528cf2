namespace behaviac
{
    [behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Assignment_bt_Test_fightNPC_AI_Spear_node120 : Assignment
    {
        public Assignment_bt_Test_fightNPC_AI_Spear_node120()
        {
        }
        
        /// <summary>
        /// Sets the agent's AIState to "Death" and always returns BT_SUCCESS, without reading
        /// childStatus.
        /// </summary>
        protected override EBTStatus update_impl(Agent pAgent, EBTStatus childStatus)
        {
            EBTStatus result = EBTStatus.BT_SUCCESS;
            
            // The cast below throws InvalidCastException unless pAgent is an NPC.
            string LHS_ = "Death";
            
            ((NPC)(pAgent)).AIState = LHS_;
            
            return result;
        }
    }
}
