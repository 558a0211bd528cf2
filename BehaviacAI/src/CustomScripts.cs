/*
 * Holds the node classes of a behavior tree that handles a skill hit on a PLAYER agent. Each class
 * overrides the single hook the behaviac runtime calls when that node is ticked. Action nodes read
 * two task parameters stored on the agent under fixed slot names (slot _0 as a ulong, slot _2 as
 * an int), pass them to a PLAYER method and return that method's status unchanged. Condition nodes
 * compare one PLAYER value with a constant and turn true into BT_SUCCESS and false into
 * BT_FAILURE. Custom script nodes cast the agent to PLAYER and then report BT_SUCCESS.
 */
namespace behaviac {
    /// <summary>
    /// Custom script node whose only work is the cast in ExecuteScript; node39 through node42 below
    /// have the same body and behave the same way.
    /// </summary>
    [global::behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class CustomScript_bt_PlayerAI_SkillHit_node38 : global::behaviac.CustomScript {
        public CustomScript_bt_PlayerAI_SkillHit_node38() {
        }
        /// <summary>
        /// Ignores childStatus and returns BT_SUCCESS on every tick, so the node never fails, never
        /// reports running and changes no agent state.
        /// </summary>
        protected override global::behaviac.EBTStatus ExecuteScript(global::behaviac.Agent pAgent, global::behaviac.EBTStatus childStatus) {
            // An explicit reference cast, so an agent that is not a PLAYER throws
            // InvalidCastException before the return is reached; a null agent passes the cast.
            global::behaviac.PLAYER ai = ((global::behaviac.PLAYER)(pAgent));
            return global::behaviac.EBTStatus.BT_SUCCESS;
        }
    }
    
    /// <summary>
    /// Same behavior as node38: succeeds for any PLAYER agent.
    /// </summary>
    [global::behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class CustomScript_bt_PlayerAI_SkillHit_node39 : global::behaviac.CustomScript {
        public CustomScript_bt_PlayerAI_SkillHit_node39() {
        }
        protected override global::behaviac.EBTStatus ExecuteScript(global::behaviac.Agent pAgent, global::behaviac.EBTStatus childStatus) {
            global::behaviac.PLAYER ai = ((global::behaviac.PLAYER)(pAgent));
            return global::behaviac.EBTStatus.BT_SUCCESS;
        }
    }
    
    [global::behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class CustomScript_bt_PlayerAI_SkillHit_node40 : global::behaviac.CustomScript {
        public CustomScript_bt_PlayerAI_SkillHit_node40() {
        }
        /// <summary>
        /// Same body as node38's ExecuteScript: the cast is the only step that can stop it from
        /// returning BT_SUCCESS.
        /// </summary>
        protected override global::behaviac.EBTStatus ExecuteScript(global::behaviac.Agent pAgent, global::behaviac.EBTStatus childStatus) {
            global::behaviac.PLAYER ai = ((global::behaviac.PLAYER)(pAgent));
            return global::behaviac.EBTStatus.BT_SUCCESS;
        }
    }
    
    [global::behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class CustomScript_bt_PlayerAI_SkillHit_node41 : global::behaviac.CustomScript {
        public CustomScript_bt_PlayerAI_SkillHit_node41() {
        }
        protected override global::behaviac.EBTStatus ExecuteScript(global::behaviac.Agent pAgent, global::behaviac.EBTStatus childStatus) {
            global::behaviac.PLAYER ai = ((global::behaviac.PLAYER)(pAgent));
            return global::behaviac.EBTStatus.BT_SUCCESS;
        }
    }
    
    /// <summary>
    /// Last of the node38 to node42 run of identical success-only script nodes.
    /// </summary>
    [global::behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class CustomScript_bt_PlayerAI_SkillHit_node42 : global::behaviac.CustomScript {
        public CustomScript_bt_PlayerAI_SkillHit_node42() {
        }
        protected override global::behaviac.EBTStatus ExecuteScript(global::behaviac.Agent pAgent, global::behaviac.EBTStatus childStatus) {
            global::behaviac.PLAYER ai = ((global::behaviac.PLAYER)(pAgent));
            return global::behaviac.EBTStatus.BT_SUCCESS;
        }
    }
    
    /// <summary>
    /// Action node that applies damage by calling PLAYER.GetHurt with the two task parameters.
    /// </summary>
    [global::behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Action_bt_PlayerAI_SkillHit_node61 : global::behaviac.Action {
        public Action_bt_PlayerAI_SkillHit_node61() {
            // BT_INVALID leaves no fixed result option in this constructor; update_impl returns
            // whatever GetHurt returns.
            this.m_resultOption = global::behaviac.EBTStatus.BT_INVALID;
        }
        protected override global::behaviac.EBTStatus update_impl(global::behaviac.Agent pAgent, global::behaviac.EBTStatus childStatus) {
            // GetHurt takes the int first, so slot _2 is read before slot _0 here, the reverse of
            // the order CalcBalance, ApplySkillDefence and ApplySkillHit use below.
            int __param1 = pAgent.GetVariable<int>("_$local_task_param_$_2");
            ulong __param0 = pAgent.GetVariable<ulong>("_$local_task_param_$_0");
            // The cast to PLAYER assumes the agent running this tree is a PLAYER; the returned
            // status is passed straight back to the tree.
            global::behaviac.EBTStatus result = ((global::behaviac.PLAYER)(pAgent)).GetHurt(__param1, __param0);
            return result;
        }
    }
    
    /// <summary>
    /// Start of a second run of identical script nodes, node22 through node29, each with the same
    /// success-only body as node38.
    /// </summary>
    [global::behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class CustomScript_bt_PlayerAI_SkillHit_node22 : global::behaviac.CustomScript {
        public CustomScript_bt_PlayerAI_SkillHit_node22() {
        }
        protected override global::behaviac.EBTStatus ExecuteScript(global::behaviac.Agent pAgent, global::behaviac.EBTStatus childStatus) {
            global::behaviac.PLAYER ai = ((global::behaviac.PLAYER)(pAgent));
            return global::behaviac.EBTStatus.BT_SUCCESS;
        }
    }
    
    [global::behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class CustomScript_bt_PlayerAI_SkillHit_node23 : global::behaviac.CustomScript {
        public CustomScript_bt_PlayerAI_SkillHit_node23() {
        }
        /// <summary>
        /// Like every script node in this file, returns BT_SUCCESS for any PLAYER agent whatever
        /// childStatus is.
        /// </summary>
        protected override global::behaviac.EBTStatus ExecuteScript(global::behaviac.Agent pAgent, global::behaviac.EBTStatus childStatus) {
            global::behaviac.PLAYER ai = ((global::behaviac.PLAYER)(pAgent));
            return global::behaviac.EBTStatus.BT_SUCCESS;
        }
    }
    
    [global::behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class CustomScript_bt_PlayerAI_SkillHit_node24 : global::behaviac.CustomScript {
        public CustomScript_bt_PlayerAI_SkillHit_node24() {
        }
        protected override global::behaviac.EBTStatus ExecuteScript(global::behaviac.Agent pAgent, global::behaviac.EBTStatus childStatus) {
            global::behaviac.PLAYER ai = ((global::behaviac.PLAYER)(pAgent));
            return global::behaviac.EBTStatus.BT_SUCCESS;
        }
    }
    
    [global::behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class CustomScript_bt_PlayerAI_SkillHit_node25 : global::behaviac.CustomScript {
        public CustomScript_bt_PlayerAI_SkillHit_node25() {
        }
        protected override global::behaviac.EBTStatus ExecuteScript(global::behaviac.Agent pAgent, global::behaviac.EBTStatus childStatus) {
            global::behaviac.PLAYER ai = ((global::behaviac.PLAYER)(pAgent));
            return global::behaviac.EBTStatus.BT_SUCCESS;
        }
    }
    
    [global::behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class CustomScript_bt_PlayerAI_SkillHit_node26 : global::behaviac.CustomScript {
        public CustomScript_bt_PlayerAI_SkillHit_node26() {
        }
        protected override global::behaviac.EBTStatus ExecuteScript(global::behaviac.Agent pAgent, global::behaviac.EBTStatus childStatus) {
            global::behaviac.PLAYER ai = ((global::behaviac.PLAYER)(pAgent));
            return global::behaviac.EBTStatus.BT_SUCCESS;
        }
    }
    
    /// <summary>
    /// Same behavior as node22: the cast is its only effect.
    /// </summary>
    [global::behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class CustomScript_bt_PlayerAI_SkillHit_node27 : global::behaviac.CustomScript {
        public CustomScript_bt_PlayerAI_SkillHit_node27() {
        }
        protected override global::behaviac.EBTStatus ExecuteScript(global::behaviac.Agent pAgent, global::behaviac.EBTStatus childStatus) {
            global::behaviac.PLAYER ai = ((global::behaviac.PLAYER)(pAgent));
            return global::behaviac.EBTStatus.BT_SUCCESS;
        }
    }
    
    [global::behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class CustomScript_bt_PlayerAI_SkillHit_node28 : global::behaviac.CustomScript {
        public CustomScript_bt_PlayerAI_SkillHit_node28() {
        }
        protected override global::behaviac.EBTStatus ExecuteScript(global::behaviac.Agent pAgent, global::behaviac.EBTStatus childStatus) {
            global::behaviac.PLAYER ai = ((global::behaviac.PLAYER)(pAgent));
            return global::behaviac.EBTStatus.BT_SUCCESS;
        }
    }
    
    /// <summary>
    /// Last of the node22 to node29 run.
    /// </summary>
    [global::behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class CustomScript_bt_PlayerAI_SkillHit_node29 : global::behaviac.CustomScript {
        public CustomScript_bt_PlayerAI_SkillHit_node29() {
        }
        protected override global::behaviac.EBTStatus ExecuteScript(global::behaviac.Agent pAgent, global::behaviac.EBTStatus childStatus) {
            global::behaviac.PLAYER ai = ((global::behaviac.PLAYER)(pAgent));
            return global::behaviac.EBTStatus.BT_SUCCESS;
        }
    }
    
    /// <summary>
    /// Action node that forwards the task parameters to PLAYER.CalcBalance and reports its status.
    /// </summary>
    [global::behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Action_bt_PlayerAI_SkillHit_node58 : global::behaviac.Action {
        public Action_bt_PlayerAI_SkillHit_node58() {
            this.m_resultOption = global::behaviac.EBTStatus.BT_INVALID;
        }
        protected override global::behaviac.EBTStatus update_impl(global::behaviac.Agent pAgent, global::behaviac.EBTStatus childStatus) {
            // Slot _0 is read as a ulong and slot _2 as an int; these are the same two slots and
            // types the other action nodes use.
            ulong __param0 = pAgent.GetVariable<ulong>("_$local_task_param_$_0");
            int __param2 = pAgent.GetVariable<int>("_$local_task_param_$_2");
            // Argument order is (ulong, int), so the slot _0 value goes first.
            global::behaviac.EBTStatus result = ((global::behaviac.PLAYER)(pAgent)).CalcBalance(__param0, __param2);
            return result;
        }
    }
    
    /// <summary>
    /// Condition node that tests whether the PLAYER's DefenceState is anything other than the zero
    /// value of DefenceStates.
    /// </summary>
    [global::behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Condition_bt_PlayerAI_SkillHit_node14 : global::behaviac.Condition {
        public Condition_bt_PlayerAI_SkillHit_node14() {
        }
        protected override global::behaviac.EBTStatus update_impl(global::behaviac.Agent pAgent, global::behaviac.EBTStatus childStatus) {
            global::GameObject.DefenceStates __param0 = ((global::behaviac.PLAYER)(pAgent)).DefenceState;
            // The literal 0 converts implicitly to any enum type, so this is the enum's zero value
            // whether or not a named member has that value.
            global::GameObject.DefenceStates __param1 = 0;
            // For example, a DefenceState whose underlying value is 0 gives BT_FAILURE, and any
            // other value, named or not, gives BT_SUCCESS.
            return __param0 != __param1 ? global::behaviac.EBTStatus.BT_SUCCESS : global::behaviac.EBTStatus.BT_FAILURE;
        }
    }
    
    /// <summary>
    /// Condition node that succeeds when GetTargetAngle for the slot _0 value is at most 45.
    /// </summary>
    [global::behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Condition_bt_PlayerAI_SkillHit_node60 : global::behaviac.Condition {
        public Condition_bt_PlayerAI_SkillHit_node60() {
        }
        protected override global::behaviac.EBTStatus update_impl(global::behaviac.Agent pAgent, global::behaviac.EBTStatus childStatus) {
            ulong __param0 = pAgent.GetVariable<ulong>("_$local_task_param_$_0");
            // The slot _0 value is passed as the argument; what GetTargetAngle measures is left to
            // PLAYER.
            int __param1 = ((global::behaviac.PLAYER)(pAgent)).GetTargetAngle(__param0);
            int __param2 = 45;
            // Comparison is inclusive: a result of 45 gives BT_SUCCESS, 46 gives BT_FAILURE, and
            // any negative result also succeeds.
            return __param1 <= __param2 ? global::behaviac.EBTStatus.BT_SUCCESS : global::behaviac.EBTStatus.BT_FAILURE;
        }
    }
    
    /// <summary>
    /// Action node that calls PLAYER.ApplySkillDefence with the two task parameters.
    /// </summary>
    [global::behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Action_bt_PlayerAI_SkillHit_node2 : global::behaviac.Action {
        public Action_bt_PlayerAI_SkillHit_node2() {
            this.m_resultOption = global::behaviac.EBTStatus.BT_INVALID;
        }
        protected override global::behaviac.EBTStatus update_impl(global::behaviac.Agent pAgent, global::behaviac.EBTStatus childStatus) {
            ulong __param0 = pAgent.GetVariable<ulong>("_$local_task_param_$_0");
            int __param2 = pAgent.GetVariable<int>("_$local_task_param_$_2");
            // The status from ApplySkillDefence is returned as is, so a failure or running status
            // there becomes this node's status.
            global::behaviac.EBTStatus result = ((global::behaviac.PLAYER)(pAgent)).ApplySkillDefence(__param0, __param2);
            return result;
        }
    }
    
    /// <summary>
    /// Action node that calls PLAYER.ApplySkillHit with the same slots and argument order as node2.
    /// </summary>
    [global::behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class Action_bt_PlayerAI_SkillHit_node53 : global::behaviac.Action {
        public Action_bt_PlayerAI_SkillHit_node53() {
            this.m_resultOption = global::behaviac.EBTStatus.BT_INVALID;
        }
        protected override global::behaviac.EBTStatus update_impl(global::behaviac.Agent pAgent, global::behaviac.EBTStatus childStatus) {
            ulong __param0 = pAgent.GetVariable<ulong>("_$local_task_param_$_0");
            int __param2 = pAgent.GetVariable<int>("_$local_task_param_$_2");
            // Returns the ApplySkillHit status directly; nothing is done with it in this node.
            global::behaviac.EBTStatus result = ((global::behaviac.PLAYER)(pAgent)).ApplySkillHit(__param0, __param2);
            return result;
        }
    }
    
    /// <summary>
    /// Start of the last run of identical script nodes, node30 through node33, each returning
    /// BT_SUCCESS after the PLAYER cast.
    /// </summary>
    [global::behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class CustomScript_bt_PlayerAI_SkillHit_node30 : global::behaviac.CustomScript {
        public CustomScript_bt_PlayerAI_SkillHit_node30() {
        }
        protected override global::behaviac.EBTStatus ExecuteScript(global::behaviac.Agent pAgent, global::behaviac.EBTStatus childStatus) {
            global::behaviac.PLAYER ai = ((global::behaviac.PLAYER)(pAgent));
            return global::behaviac.EBTStatus.BT_SUCCESS;
        }
    }
    
    [global::behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class CustomScript_bt_PlayerAI_SkillHit_node31 : global::behaviac.CustomScript {
        public CustomScript_bt_PlayerAI_SkillHit_node31() {
        }
        protected override global::behaviac.EBTStatus ExecuteScript(global::behaviac.Agent pAgent, global::behaviac.EBTStatus childStatus) {
            global::behaviac.PLAYER ai = ((global::behaviac.PLAYER)(pAgent));
            return global::behaviac.EBTStatus.BT_SUCCESS;
        }
    }
    
    /// <summary>
    /// Same behavior as node30.
    /// </summary>
    [global::behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class CustomScript_bt_PlayerAI_SkillHit_node32 : global::behaviac.CustomScript {
        public CustomScript_bt_PlayerAI_SkillHit_node32() {
        }
        protected override global::behaviac.EBTStatus ExecuteScript(global::behaviac.Agent pAgent, global::behaviac.EBTStatus childStatus) {
            global::behaviac.PLAYER ai = ((global::behaviac.PLAYER)(pAgent));
            return global::behaviac.EBTStatus.BT_SUCCESS;
        }
    }
    
    [global::behaviac.GeneratedTypeMetaInfoAttribute()]
    internal class CustomScript_bt_PlayerAI_SkillHit_node33 : global::behaviac.CustomScript {
        public CustomScript_bt_PlayerAI_SkillHit_node33() {
        }
        /// <summary>
        /// Returns BT_SUCCESS for any PLAYER agent, like each of the other custom script nodes in
        /// this file.
        /// </summary>
        protected override global::behaviac.EBTStatus ExecuteScript(global::behaviac.Agent pAgent, global::behaviac.EBTStatus childStatus) {
            global::behaviac.PLAYER ai = ((global::behaviac.PLAYER)(pAgent));
            return global::behaviac.EBTStatus.BT_SUCCESS;
        }
    }
}
