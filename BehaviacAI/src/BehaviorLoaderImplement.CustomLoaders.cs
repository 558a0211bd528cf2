/*
 * Lets behavior trees call list helpers on Agent and methods on NPC, and removes the type and
 * instance-name registrations that go with them. Each nested adapter follows the same cycle. Load
 * turns the parameter strings into instance members once. Run then evaluates those members against
 * the running agent, calls the target method and stores any result in the inherited _returnValue.
 * Vector3 arguments written as literals starting with "{" become CInstanceConst_Vector3 objects,
 * and their Run must come before GetValue so their components are refreshed. Clone gives each user
 * a separate adapter object.
 */
using behaviac;
using System.Collections;
using System.Collections.Generic;
using GameObject;
namespace behaviac
{
public partial class BehaviorLoaderImplement : BehaviorLoader
{
    #region Class Member Loader
    /// <summary>
    /// Removes each type from AgentMeta under its name string, then removes the instance names of
    /// three agent types. The type keys use a dot ("behaviac.NPC") while the instance names use a
    /// double colon ("behaviac::NPC"), so each string must keep the form it has here to name the
    /// same entry. The method reports success with true on every call.
    /// </summary>
    public override bool UnLoad()
    {
        AgentMeta.UnRegister<Agent>("behaviac.Agent");
        AgentMeta.UnRegister<NPC>("behaviac.NPC");
        AgentMeta.UnRegister<PLAYER>("behaviac.PLAYER");
        AgentMeta.UnRegister<SCENE>("behaviac.SCENE");
        AgentMeta.UnRegister<ONLYAI>("behaviac.ONLYAI");
        AgentMeta.UnRegister<EBTStatus>("behaviac.EBTStatus");
        AgentMeta.UnRegister<FightingState>("GameObject.FightingState");
        AgentMeta.UnRegister<MoveStates>("GameObject.MoveStates");
        AgentMeta.UnRegister<AIStates>("GameObject.AIStates");
        AgentMeta.UnRegister<JobType>("GameObject.JobType");
        AgentMeta.UnRegister<SkillType>("GameObject.SkillType");
        AgentMeta.UnRegister<ForceRelations>("GameObject.ForceRelations");
        AgentMeta.UnRegister<HitTypes>("GameObject.HitTypes");
        AgentMeta.UnRegister<SkillAttributeType>("GameObject.SkillAttributeType");
        AgentMeta.UnRegister<DefenceStates>("GameObject.DefenceStates");
        AgentMeta.UnRegister<PatrolState>("GameObject.PatrolState");
        AgentMeta.UnRegister<PlanEventType>("GameObject.PlanEventType");
        // The global:: qualifier picks the Vector3 at the root namespace, not a type of that name
        // inside behaviac or GameObject. Its key is the bare string "Vector3", which the adapters
        // below also pass as the type name of their constants.
        AgentMeta.UnRegister<global::Vector3>("Vector3");
        // Only NPC, SCENE and ONLYAI have instance names removed; Agent and PLAYER appear only in
        // the type removals above.
        Agent.UnRegisterInstanceName<NPC>("behaviac::NPC");
        Agent.UnRegisterInstanceName<SCENE>("behaviac::SCENE");
        Agent.UnRegisterInstanceName<ONLYAI>("behaviac::ONLYAI");
        return true;
    }
    #endregion Class Member Loader
#region Custom Loaders
    /// <summary>
    /// A Vector3 constant built from literal text, with each component held as its own float
    /// member. The components are read again on every Run and copied into the inherited _value,
    /// which GetValue then returns.
    /// </summary>
    private class CInstanceConst_Vector3 : CInstanceConst<global::Vector3>
    {
        public CInstanceConst_Vector3(string typeName, string valueStr) : base(typeName, valueStr)
        {
            // The struct text is split into component tokens that are taken in order as X, Y and
            // Z. A list with fewer than three tokens makes the List indexer throw
            // ArgumentOutOfRangeException. Tokens past the third are ignored.
            List<string> tokens = StringUtils.SplitTokensForStruct(valueStr);
            // ParseProperty returns an IInstanceMember. The cast throws InvalidCastException if
            // the parsed result is not a float member, so a malformed component fails here during
            // construction rather than later in Run.
            this._X = (CInstanceMember<float>)(AgentMeta.ParseProperty<float>(tokens[0]));
            this._Y = (CInstanceMember<float>)(AgentMeta.ParseProperty<float>(tokens[1]));
            this._Z = (CInstanceMember<float>)(AgentMeta.ParseProperty<float>(tokens[2]));
        }

        /// <summary>
        /// The components are stored under the interface type and cast back to
        /// CInstanceMember&lt;float&gt; each time Run reads them.
        /// </summary>
        private IInstanceMember _X;
        private IInstanceMember _Y;
        private IInstanceMember _Z;

        /// <summary>
        /// Reads each component against the same agent that the calling adapter evaluates, then
        /// writes it into _value. Until this has run, _value holds only what the base constructor
        /// set.
        /// </summary>
        public override void Run(Agent self)
        {
            this._value.X = ((CInstanceMember<float>)this._X).GetValue(self);
            this._value.Y = ((CInstanceMember<float>)this._Y).GetValue(self);
            this._value.Z = ((CInstanceMember<float>)this._Z).GetValue(self);
        }
    }
// behaviac.Agent::VectorAdd
    private class CMethod_behaviac_Agent_VectorAdd : CAgentMethodVoidBase
    {
        /// <summary>
        /// The list argument, parsed as an IList member. It is read through GetValueObject, so any
        /// list-typed property the parser accepts can be used.
        /// </summary>
        private IInstanceMember _param0;
        /// <summary>
        /// The element to add, parsed as an untyped object member and passed as-is.
        /// </summary>
        private IInstanceMember _param1;
        public CMethod_behaviac_Agent_VectorAdd()
        {
        }
        public CMethod_behaviac_Agent_VectorAdd(CMethod_behaviac_Agent_VectorAdd rhs) : base(rhs)
        {
        }
        /// <summary>
        /// Builds a separate adapter through the copy constructor, so the caller gets a distinct
        /// object from this one.
        /// </summary>
        public override IMethod Clone()
        {
            return new CMethod_behaviac_Agent_VectorAdd(this);
        }
        /// <summary>
        /// Parameter strings are matched to arguments by position. An array with fewer than two
        /// entries throws IndexOutOfRangeException. _instance is stored for the base class and is
        /// not read in Run, because the target method is static.
        /// </summary>
        public override void Load(string instance, string[] paramStrs)
        {
            this._instance = instance;
            this._param0 = AgentMeta.ParseProperty<IList>(paramStrs[0]);
            this._param1 = AgentMeta.ParseProperty<object>(paramStrs[1]);
        }
        /// <summary>
        /// Evaluates both members against self at call time, so a list held in a property is looked
        /// up fresh on each tick before the static Agent.VectorAdd is called.
        /// </summary>
        public override void Run(Agent self)
        {
            Agent.VectorAdd((IList)this._param0.GetValueObject(self), (System.Object)this._param1.GetValueObject(self));
        }
    }
// behaviac.Agent::VectorClear
    private class CMethod_behaviac_Agent_VectorClear : CAgentMethodVoidBase
    {
        /// <summary>
        /// The list to clear, parsed as an IList member.
        /// </summary>
        private IInstanceMember _param0;
        public CMethod_behaviac_Agent_VectorClear()
        {
        }
        public CMethod_behaviac_Agent_VectorClear(CMethod_behaviac_Agent_VectorClear rhs) : base(rhs)
        {
        }
        public override IMethod Clone()
        {
            return new CMethod_behaviac_Agent_VectorClear(this);
        }
        /// <summary>
        /// Needs exactly one parameter string; this adapter has no element argument.
        /// </summary>
        public override void Load(string instance, string[] paramStrs)
        {
            this._instance = instance;
            this._param0 = AgentMeta.ParseProperty<IList>(paramStrs[0]);
        }
        /// <summary>
        /// Looks up the list through self each time and passes it to the static helper. No target
        /// agent is resolved.
        /// </summary>
        public override void Run(Agent self)
        {
            Agent.VectorClear((IList)this._param0.GetValueObject(self));
        }
    }
// behaviac.Agent::VectorContains
    private class CMethod_behaviac_Agent_VectorContains : CAgentMethodBase<bool>
    {
        /// <summary>
        /// The list to search, as an IList member.
        /// </summary>
        private IInstanceMember _param0;
        /// <summary>
        /// The value to look for, kept as an object so any element type can be passed.
        /// </summary>
        private IInstanceMember _param1;
        public CMethod_behaviac_Agent_VectorContains()
        {
        }
        public CMethod_behaviac_Agent_VectorContains(CMethod_behaviac_Agent_VectorContains rhs) : base(rhs)
        {
        }
        public override IMethod Clone()
        {
            return new CMethod_behaviac_Agent_VectorContains(this);
        }
        /// <summary>
        /// Parses the list and the element by position, the same way VectorAdd does.
        /// </summary>
        public override void Load(string instance, string[] paramStrs)
        {
            this._instance = instance;
            this._param0 = AgentMeta.ParseProperty<IList>(paramStrs[0]);
            this._param1 = AgentMeta.ParseProperty<object>(paramStrs[1]);
        }
        /// <summary>
        /// Stores the bool from the static helper in _returnValue.value, where the base class
        /// exposes it to the tree after each Run.
        /// </summary>
        public override void Run(Agent self)
        {
            this._returnValue.value = Agent.VectorContains((IList)this._param0.GetValueObject(self), (System.Object)this._param1.GetValueObject(self));
        }
    }
// behaviac.Agent::VectorLength
    private class CMethod_behaviac_Agent_VectorLength : CAgentMethodBase<int>
    {
        /// <summary>
        /// The list whose length is requested, parsed as an IList member.
        /// </summary>
        private IInstanceMember _param0;
        public CMethod_behaviac_Agent_VectorLength()
        {
        }
        public CMethod_behaviac_Agent_VectorLength(CMethod_behaviac_Agent_VectorLength rhs) : base(rhs)
        {
        }
        public override IMethod Clone()
        {
            return new CMethod_behaviac_Agent_VectorLength(this);
        }
        public override void Load(string instance, string[] paramStrs)
        {
            this._instance = instance;
            this._param0 = AgentMeta.ParseProperty<IList>(paramStrs[0]);
        }
        /// <summary>
        /// The int from the static helper goes into _returnValue.value. The list is read again on
        /// every Run, so the value tracks changes between ticks.
        /// </summary>
        public override void Run(Agent self)
        {
            this._returnValue.value = Agent.VectorLength((IList)this._param0.GetValueObject(self));
        }
    }
// behaviac.Agent::VectorRemove
    private class CMethod_behaviac_Agent_VectorRemove : CAgentMethodVoidBase
    {
        /// <summary>
        /// The list to remove from, as an IList member.
        /// </summary>
        private IInstanceMember _param0;
        /// <summary>
        /// The element to remove, as an untyped object member.
        /// </summary>
        private IInstanceMember _param1;
        public CMethod_behaviac_Agent_VectorRemove()
        {
        }
        public CMethod_behaviac_Agent_VectorRemove(CMethod_behaviac_Agent_VectorRemove rhs) : base(rhs)
        {
        }
        public override IMethod Clone()
        {
            return new CMethod_behaviac_Agent_VectorRemove(this);
        }
        public override void Load(string instance, string[] paramStrs)
        {
            this._instance = instance;
            this._param0 = AgentMeta.ParseProperty<IList>(paramStrs[0]);
            this._param1 = AgentMeta.ParseProperty<object>(paramStrs[1]);
        }
        /// <summary>
        /// Both arguments are evaluated against self and handed to the static Agent.VectorRemove.
        /// No return value is stored.
        /// </summary>
        public override void Run(Agent self)
        {
            Agent.VectorRemove((IList)this._param0.GetValueObject(self), (System.Object)this._param1.GetValueObject(self));
        }
    }
// behaviac.NPC::AroundToPointLeft
    private class CMethod_behaviac_NPC_AroundToPointLeft : CAgentMethodBase<EBTStatus>
    {
        /// <summary>
        /// Typed as CInstanceMember&lt;Vector3&gt; so it can hold either a literal built as
        /// CInstanceConst_Vector3 or a member returned by ParseProperty.
        /// </summary>
        private CInstanceMember<global::Vector3> _point;
        /// <summary>
        /// The radius, parsed as an int member.
        /// </summary>
        private CInstanceMember<int> _nRadius;
        public CMethod_behaviac_NPC_AroundToPointLeft()
        {
        }
        public CMethod_behaviac_NPC_AroundToPointLeft(CMethod_behaviac_NPC_AroundToPointLeft rhs) : base(rhs)
        {
        }
        public override IMethod Clone()
        {
            return new CMethod_behaviac_NPC_AroundToPointLeft(this);
        }
        /// <summary>
        /// A first string starting with "{" is treated as a literal vector. Any other string goes
        /// through ParseProperty, and that result is cast, which throws InvalidCastException if it
        /// is not a Vector3 member.
        /// </summary>
        public override void Load(string instance, string[] paramStrs)
        {
            this._instance = instance;
            if(paramStrs[0].StartsWith("{"))
            {
                this._point = new CInstanceConst_Vector3("Vector3", paramStrs[0]);
            }
            else
            {
                this._point = (CInstanceMember<global::Vector3>)(AgentMeta.ParseProperty<global::Vector3>(paramStrs[0]));
            }
            this._nRadius = (CInstanceMember<int>)(AgentMeta.ParseProperty<int>(paramStrs[1]));
        }
        /// <summary>
        /// Runs _point before reading it, so a literal rebuilds its components. It then resolves
        /// the agent named by _instance relative to self. The cast to NPC throws
        /// InvalidCastException when that agent is another type. The arguments are still evaluated
        /// against self, not against the resolved agent.
        /// </summary>
        public override void Run(Agent self)
        {
            this._point.Run(self);
            Agent myAgent = Utils.GetParentAgent(self, this._instance);
            this._returnValue.value = ((NPC)myAgent).AroundToPointLeft(this._point.GetValue(self), this._nRadius.GetValue(self));
        }
    }
// behaviac.NPC::AroundToPointRight
    private class CMethod_behaviac_NPC_AroundToPointRight : CAgentMethodBase<EBTStatus>
    {
        /// <summary>
        /// The point to move around, as a Vector3 member that may be a literal or a property.
        /// </summary>
        private CInstanceMember<global::Vector3> _point;
        /// <summary>
        /// The radius, as an int member.
        /// </summary>
        private CInstanceMember<int> _nRadius;
        public CMethod_behaviac_NPC_AroundToPointRight()
        {
        }
        public CMethod_behaviac_NPC_AroundToPointRight(CMethod_behaviac_NPC_AroundToPointRight rhs) : base(rhs)
        {
        }
        public override IMethod Clone()
        {
            return new CMethod_behaviac_NPC_AroundToPointRight(this);
        }
        /// <summary>
        /// Uses the same literal-or-property choice for the vector as the left-hand variant, and
        /// reads the radius from the second string.
        /// </summary>
        public override void Load(string instance, string[] paramStrs)
        {
            this._instance = instance;
            if(paramStrs[0].StartsWith("{"))
            {
                this._point = new CInstanceConst_Vector3("Vector3", paramStrs[0]);
            }
            else
            {
                this._point = (CInstanceMember<global::Vector3>)(AgentMeta.ParseProperty<global::Vector3>(paramStrs[0]));
            }
            this._nRadius = (CInstanceMember<int>)(AgentMeta.ParseProperty<int>(paramStrs[1]));
        }
        /// <summary>
        /// The steps match AroundToPointLeft, but the call goes to the right-hand method. The
        /// EBTStatus it returns is kept in _returnValue.
        /// </summary>
        public override void Run(Agent self)
        {
            this._point.Run(self);
            Agent myAgent = Utils.GetParentAgent(self, this._instance);
            this._returnValue.value = ((NPC)myAgent).AroundToPointRight(this._point.GetValue(self), this._nRadius.GetValue(self));
        }
    }
// behaviac.NPC::GetPositionAngle
    private class CMethod_behaviac_NPC_GetPositionAngle : CAgentMethodBase<int>
    {
        /// <summary>
        /// The position to measure against, as a Vector3 member.
        /// </summary>
        private CInstanceMember<global::Vector3> _Position;
        public CMethod_behaviac_NPC_GetPositionAngle()
        {
        }
        public CMethod_behaviac_NPC_GetPositionAngle(CMethod_behaviac_NPC_GetPositionAngle rhs) : base(rhs)
        {
        }
        public override IMethod Clone()
        {
            return new CMethod_behaviac_NPC_GetPositionAngle(this);
        }
        /// <summary>
        /// Takes only one parameter string: a "{" prefix makes a literal vector, and anything else
        /// is parsed as a property.
        /// </summary>
        public override void Load(string instance, string[] paramStrs)
        {
            this._instance = instance;
            if(paramStrs[0].StartsWith("{"))
            {
                this._Position = new CInstanceConst_Vector3("Vector3", paramStrs[0]);
            }
            else
            {
                this._Position = (CInstanceMember<global::Vector3>)(AgentMeta.ParseProperty<global::Vector3>(paramStrs[0]));
            }
        }
        /// <summary>
        /// Refreshes the position, resolves the NPC through _instance and stores the int angle it
        /// returns.
        /// </summary>
        public override void Run(Agent self)
        {
            this._Position.Run(self);
            Agent myAgent = Utils.GetParentAgent(self, this._instance);
            this._returnValue.value = ((NPC)myAgent).GetPositionAngle(this._Position.GetValue(self));
        }
    }
// behaviac.NPC::GetPositionDistance
    private class CMethod_behaviac_NPC_GetPositionDistance : CAgentMethodBase<int>
    {
        /// <summary>
        /// The position whose distance is measured, as a Vector3 member.
        /// </summary>
        private CInstanceMember<global::Vector3> _Position;
        public CMethod_behaviac_NPC_GetPositionDistance()
        {
        }
        public CMethod_behaviac_NPC_GetPositionDistance(CMethod_behaviac_NPC_GetPositionDistance rhs) : base(rhs)
        {
        }
        public override IMethod Clone()
        {
            return new CMethod_behaviac_NPC_GetPositionDistance(this);
        }
        /// <summary>
        /// Parses the single vector argument with the same "{" test used throughout this file.
        /// </summary>
        public override void Load(string instance, string[] paramStrs)
        {
            this._instance = instance;
            if(paramStrs[0].StartsWith("{"))
            {
                this._Position = new CInstanceConst_Vector3("Vector3", paramStrs[0]);
            }
            else
            {
                this._Position = (CInstanceMember<global::Vector3>)(AgentMeta.ParseProperty<global::Vector3>(paramStrs[0]));
            }
        }
        /// <summary>
        /// Runs the position first, so a literal has current components, then stores the int
        /// distance from the resolved NPC.
        /// </summary>
        public override void Run(Agent self)
        {
            this._Position.Run(self);
            Agent myAgent = Utils.GetParentAgent(self, this._instance);
            this._returnValue.value = ((NPC)myAgent).GetPositionDistance(this._Position.GetValue(self));
        }
    }
// behaviac.NPC::GetPositionDistance2D
    private class CMethod_behaviac_NPC_GetPositionDistance2D : CAgentMethodBase<int>
    {
        /// <summary>
        /// The position for the planar distance, as a Vector3 member.
        /// </summary>
        private CInstanceMember<global::Vector3> _Position;
        public CMethod_behaviac_NPC_GetPositionDistance2D()
        {
        }
        public CMethod_behaviac_NPC_GetPositionDistance2D(CMethod_behaviac_NPC_GetPositionDistance2D rhs) : base(rhs)
        {
        }
        public override IMethod Clone()
        {
            return new CMethod_behaviac_NPC_GetPositionDistance2D(this);
        }
        /// <summary>
        /// Parses the single vector argument, as a literal or as a property.
        /// </summary>
        public override void Load(string instance, string[] paramStrs)
        {
            this._instance = instance;
            if(paramStrs[0].StartsWith("{"))
            {
                this._Position = new CInstanceConst_Vector3("Vector3", paramStrs[0]);
            }
            else
            {
                this._Position = (CInstanceMember<global::Vector3>)(AgentMeta.ParseProperty<global::Vector3>(paramStrs[0]));
            }
        }
        /// <summary>
        /// Same order as GetPositionDistance, but the call goes to GetPositionDistance2D. The int
        /// result lands in _returnValue.
        /// </summary>
        public override void Run(Agent self)
        {
            this._Position.Run(self);
            Agent myAgent = Utils.GetParentAgent(self, this._instance);
            this._returnValue.value = ((NPC)myAgent).GetPositionDistance2D(this._Position.GetValue(self));
        }
    }
// behaviac.NPC::LookAtEnablePosition
    private class CMethod_behaviac_NPC_LookAtEnablePosition : CAgentMethodBase<EBTStatus>
    {
        /// <summary>
        /// The position to look at, as a Vector3 member.
        /// </summary>
        private CInstanceMember<global::Vector3> _Position;
        public CMethod_behaviac_NPC_LookAtEnablePosition()
        {
        }
        public CMethod_behaviac_NPC_LookAtEnablePosition(CMethod_behaviac_NPC_LookAtEnablePosition rhs) : base(rhs)
        {
        }
        public override IMethod Clone()
        {
            return new CMethod_behaviac_NPC_LookAtEnablePosition(this);
        }
        /// <summary>
        /// Parses the single vector argument with the "{" test.
        /// </summary>
        public override void Load(string instance, string[] paramStrs)
        {
            this._instance = instance;
            if(paramStrs[0].StartsWith("{"))
            {
                this._Position = new CInstanceConst_Vector3("Vector3", paramStrs[0]);
            }
            else
            {
                this._Position = (CInstanceMember<global::Vector3>)(AgentMeta.ParseProperty<global::Vector3>(paramStrs[0]));
            }
        }
        /// <summary>
        /// Refreshes the position, resolves the NPC and stores the EBTStatus it returns.
        /// </summary>
        public override void Run(Agent self)
        {
            this._Position.Run(self);
            Agent myAgent = Utils.GetParentAgent(self, this._instance);
            this._returnValue.value = ((NPC)myAgent).LookAtEnablePosition(this._Position.GetValue(self));
        }
        /// <summary>
        /// Evaluates with a member supplied by the caller instead of _Position. That member is not
        /// Run here, so a literal passed this way keeps whatever components it last computed. It
        /// must be a CInstanceMember&lt;Vector3&gt;, or the cast throws. The shared _returnValue is
        /// returned and is overwritten by the next call.
        /// </summary>
        public override IValue GetIValue(Agent self, IInstanceMember firstParam)
        {
            Agent myAgent = Utils.GetParentAgent(self, this._instance);
            global::Vector3 value = ((CInstanceMember<global::Vector3>)firstParam).GetValue(self);
            this._returnValue.value = ((NPC)myAgent).LookAtEnablePosition(value);
            return this._returnValue;
        }
    }
// behaviac.NPC::MoveToPosition
    private class CMethod_behaviac_NPC_MoveToPosition : CAgentMethodBase<EBTStatus>
    {
        /// <summary>
        /// The destination, as a Vector3 member.
        /// </summary>
        private CInstanceMember<global::Vector3> _Position;
        /// <summary>
        /// The distance argument, as an int member.
        /// </summary>
        private CInstanceMember<int> _nDistance;
        /// <summary>
        /// The full-speed flag, as a bool member.
        /// </summary>
        private CInstanceMember<bool> _bFullSpeed;
        public CMethod_behaviac_NPC_MoveToPosition()
        {
        }
        public CMethod_behaviac_NPC_MoveToPosition(CMethod_behaviac_NPC_MoveToPosition rhs) : base(rhs)
        {
        }
        public override IMethod Clone()
        {
            return new CMethod_behaviac_NPC_MoveToPosition(this);
        }
        /// <summary>
        /// Needs three parameter strings, in the order position, distance and flag. Only the
        /// position may be written as a "{" literal.
        /// </summary>
        public override void Load(string instance, string[] paramStrs)
        {
            this._instance = instance;
            if(paramStrs[0].StartsWith("{"))
            {
                this._Position = new CInstanceConst_Vector3("Vector3", paramStrs[0]);
            }
            else
            {
                this._Position = (CInstanceMember<global::Vector3>)(AgentMeta.ParseProperty<global::Vector3>(paramStrs[0]));
            }
            this._nDistance = (CInstanceMember<int>)(AgentMeta.ParseProperty<int>(paramStrs[1]));
            this._bFullSpeed = (CInstanceMember<bool>)(AgentMeta.ParseProperty<bool>(paramStrs[2]));
        }
        /// <summary>
        /// Runs the position, then evaluates distance and flag against self and passes all three to
        /// the resolved NPC. The EBTStatus result is stored.
        /// </summary>
        public override void Run(Agent self)
        {
            this._Position.Run(self);
            Agent myAgent = Utils.GetParentAgent(self, this._instance);
            this._returnValue.value = ((NPC)myAgent).MoveToPosition(this._Position.GetValue(self), this._nDistance.GetValue(self), this._bFullSpeed.GetValue(self));
        }
    }
// behaviac.NPC::RayTargetAngle
    private class CMethod_behaviac_NPC_RayTargetAngle : CAgentMethodBase<EBTStatus>
    {
        /// <summary>
        /// The ray origin, as a Vector3 member.
        /// </summary>
        private CInstanceMember<global::Vector3> _position;
        /// <summary>
        /// The angle argument, as an int member.
        /// </summary>
        private CInstanceMember<int> _nAngle;
        /// <summary>
        /// The distance argument, as an int member.
        /// </summary>
        private CInstanceMember<int> _Distance;
        public CMethod_behaviac_NPC_RayTargetAngle()
        {
        }
        public CMethod_behaviac_NPC_RayTargetAngle(CMethod_behaviac_NPC_RayTargetAngle rhs) : base(rhs)
        {
        }
        public override IMethod Clone()
        {
            return new CMethod_behaviac_NPC_RayTargetAngle(this);
        }
        /// <summary>
        /// The vector comes first and may be a literal. The two ints follow in the order angle,
        /// then distance.
        /// </summary>
        public override void Load(string instance, string[] paramStrs)
        {
            this._instance = instance;
            if(paramStrs[0].StartsWith("{"))
            {
                this._position = new CInstanceConst_Vector3("Vector3", paramStrs[0]);
            }
            else
            {
                this._position = (CInstanceMember<global::Vector3>)(AgentMeta.ParseProperty<global::Vector3>(paramStrs[0]));
            }
            this._nAngle = (CInstanceMember<int>)(AgentMeta.ParseProperty<int>(paramStrs[1]));
            this._Distance = (CInstanceMember<int>)(AgentMeta.ParseProperty<int>(paramStrs[2]));
        }
        /// <summary>
        /// Refreshes the origin, then passes it with the angle and distance to the resolved NPC.
        /// The status it returns is stored.
        /// </summary>
        public override void Run(Agent self)
        {
            this._position.Run(self);
            Agent myAgent = Utils.GetParentAgent(self, this._instance);
            this._returnValue.value = ((NPC)myAgent).RayTargetAngle(this._position.GetValue(self), this._nAngle.GetValue(self), this._Distance.GetValue(self));
        }
    }
// behaviac.NPC::RayTargetPosition
    private class CMethod_behaviac_NPC_RayTargetPosition : CAgentMethodBase<EBTStatus>
    {
        /// <summary>
        /// The first vector argument.
        /// </summary>
        private CInstanceMember<global::Vector3> _position;
        /// <summary>
        /// The second vector argument. Each vector is parsed on its own, so either can be a literal
        /// while the other is a property.
        /// </summary>
        private CInstanceMember<global::Vector3> _target;
        public CMethod_behaviac_NPC_RayTargetPosition()
        {
        }
        public CMethod_behaviac_NPC_RayTargetPosition(CMethod_behaviac_NPC_RayTargetPosition rhs) : base(rhs)
        {
        }
        public override IMethod Clone()
        {
            return new CMethod_behaviac_NPC_RayTargetPosition(this);
        }
        /// <summary>
        /// Applies the "{" test separately to the first and second strings, so each argument
        /// decides for itself how it is read.
        /// </summary>
        public override void Load(string instance, string[] paramStrs)
        {
            this._instance = instance;
            if(paramStrs[0].StartsWith("{"))
            {
                this._position = new CInstanceConst_Vector3("Vector3", paramStrs[0]);
            }
            else
            {
                this._position = (CInstanceMember<global::Vector3>)(AgentMeta.ParseProperty<global::Vector3>(paramStrs[0]));
            }
            if(paramStrs[1].StartsWith("{"))
            {
                this._target = new CInstanceConst_Vector3("Vector3", paramStrs[1]);
            }
            else
            {
                this._target = (CInstanceMember<global::Vector3>)(AgentMeta.ParseProperty<global::Vector3>(paramStrs[1]));
            }
        }
        /// <summary>
        /// Both vectors are Run before use, because skipping either would leave a literal with
        /// stale components. The resolved NPC then gets them in the order position, target.
        /// </summary>
        public override void Run(Agent self)
        {
            this._position.Run(self);
            this._target.Run(self);
            Agent myAgent = Utils.GetParentAgent(self, this._instance);
            this._returnValue.value = ((NPC)myAgent).RayTargetPosition(this._position.GetValue(self), this._target.GetValue(self));
        }
    }
// behaviac.NPC::SaySomething
    private class CMethod_behaviac_NPC_SaySomething : CAgentMethodBase<EBTStatus>
    {
        /// <summary>
        /// The six message arguments are held as untyped members and read through GetValueObject.
        /// They need no Run step, because none of them is built as CInstanceConst_Vector3.
        /// </summary>
        private IInstanceMember _Message1;
        private IInstanceMember _Message2;
        private IInstanceMember _Message3;
        private IInstanceMember _Message4;
        private IInstanceMember _Message5;
        private IInstanceMember _Message6;
        public CMethod_behaviac_NPC_SaySomething()
        {
        }
        public CMethod_behaviac_NPC_SaySomething(CMethod_behaviac_NPC_SaySomething rhs) : base(rhs)
        {
        }
        public override IMethod Clone()
        {
            return new CMethod_behaviac_NPC_SaySomething(this);
        }
        /// <summary>
        /// Needs six parameter strings. Each is parsed as an object member, so any value type the
        /// parser accepts can be passed.
        /// </summary>
        public override void Load(string instance, string[] paramStrs)
        {
            this._instance = instance;
            this._Message1 = AgentMeta.ParseProperty<object>(paramStrs[0]);
            this._Message2 = AgentMeta.ParseProperty<object>(paramStrs[1]);
            this._Message3 = AgentMeta.ParseProperty<object>(paramStrs[2]);
            this._Message4 = AgentMeta.ParseProperty<object>(paramStrs[3]);
            this._Message5 = AgentMeta.ParseProperty<object>(paramStrs[4]);
            this._Message6 = AgentMeta.ParseProperty<object>(paramStrs[5]);
        }
        /// <summary>
        /// Evaluates all six members against self in order and passes them to the resolved NPC. The
        /// EBTStatus result is stored.
        /// </summary>
        public override void Run(Agent self)
        {
            Agent myAgent = Utils.GetParentAgent(self, this._instance);
            this._returnValue.value = ((NPC)myAgent).SaySomething((System.Object)this._Message1.GetValueObject(self), (System.Object)this._Message2.GetValueObject(self), (System.Object)this._Message3.GetValueObject(self), (System.Object)this._Message4.GetValueObject(self), (System.Object)this._Message5.GetValueObject(self), (System.Object)this._Message6.GetValueObject(self));
        }
    }
// behaviac.NPC::SetNpcNameObject
    private class CMethod_behaviac_NPC_SetNpcNameObject : CAgentMethodBase<EBTStatus>
    {
        /// <summary>
        /// The name argument, as an untyped object member.
        /// </summary>
        private IInstanceMember _name;
        public CMethod_behaviac_NPC_SetNpcNameObject()
        {
        }
        public CMethod_behaviac_NPC_SetNpcNameObject(CMethod_behaviac_NPC_SetNpcNameObject rhs) : base(rhs)
        {
        }
        public override IMethod Clone()
        {
            return new CMethod_behaviac_NPC_SetNpcNameObject(this);
        }
        /// <summary>
        /// Takes a single parameter string, parsed as an object member.
        /// </summary>
        public override void Load(string instance, string[] paramStrs)
        {
            this._instance = instance;
            this._name = AgentMeta.ParseProperty<object>(paramStrs[0]);
        }
        /// <summary>
        /// Resolves the NPC through _instance, passes the evaluated name and stores the returned
        /// status.
        /// </summary>
        public override void Run(Agent self)
        {
            Agent myAgent = Utils.GetParentAgent(self, this._instance);
            this._returnValue.value = ((NPC)myAgent).SetNpcNameObject((System.Object)this._name.GetValueObject(self));
        }
        /// <summary>
        /// Uses the caller's member in place of _name. That member must be a
        /// CInstanceMember&lt;object&gt;, or the cast throws. The shared _returnValue is returned.
        /// </summary>
        public override IValue GetIValue(Agent self, IInstanceMember firstParam)
        {
            Agent myAgent = Utils.GetParentAgent(self, this._instance);
            object value = ((CInstanceMember<object>)firstParam).GetValue(self);
            this._returnValue.value = ((NPC)myAgent).SetNpcNameObject(value);
            return this._returnValue;
        }
    }
// behaviac.NPC::SetPosition
    private class CMethod_behaviac_NPC_SetPosition : CAgentMethodBase<EBTStatus>
    {
        /// <summary>
        /// The new position, as a Vector3 member.
        /// </summary>
        private CInstanceMember<global::Vector3> _Position;
        public CMethod_behaviac_NPC_SetPosition()
        {
        }
        public CMethod_behaviac_NPC_SetPosition(CMethod_behaviac_NPC_SetPosition rhs) : base(rhs)
        {
        }
        public override IMethod Clone()
        {
            return new CMethod_behaviac_NPC_SetPosition(this);
        }
        /// <summary>
        /// Parses the position as a literal when it starts with "{", and as a property otherwise.
        /// </summary>
        public override void Load(string instance, string[] paramStrs)
        {
            this._instance = instance;
            if(paramStrs[0].StartsWith("{"))
            {
                this._Position = new CInstanceConst_Vector3("Vector3", paramStrs[0]);
            }
            else
            {
                this._Position = (CInstanceMember<global::Vector3>)(AgentMeta.ParseProperty<global::Vector3>(paramStrs[0]));
            }
        }
        /// <summary>
        /// Runs the position before reading it, so a literal supplies fresh components, then stores
        /// the EBTStatus from the resolved NPC.
        /// </summary>
        public override void Run(Agent self)
        {
            this._Position.Run(self);
            Agent myAgent = Utils.GetParentAgent(self, this._instance);
            this._returnValue.value = ((NPC)myAgent).SetPosition(this._Position.GetValue(self));
        }
        /// <summary>
        /// Uses the supplied member in place of _Position. That member is not Run here, and it must
        /// be a CInstanceMember&lt;Vector3&gt; or the cast throws.
        /// </summary>
        public override IValue GetIValue(Agent self, IInstanceMember firstParam)
        {
            Agent myAgent = Utils.GetParentAgent(self, this._instance);
            global::Vector3 value = ((CInstanceMember<global::Vector3>)firstParam).GetValue(self);
            this._returnValue.value = ((NPC)myAgent).SetPosition(value);
            return this._returnValue;
        }
    }
// behaviac.NPC::SetVector3
    private class CMethod_behaviac_NPC_SetVector3 : CAgentMethodBase<global::Vector3>
    {
        /// <summary>
        /// The source vector, as a Vector3 member.
        /// </summary>
        private CInstanceMember<global::Vector3> _Source;
        /// <summary>
        /// The second vector passed with the source.
        /// </summary>
        private CInstanceMember<global::Vector3> _add;
        public CMethod_behaviac_NPC_SetVector3()
        {
        }
        public CMethod_behaviac_NPC_SetVector3(CMethod_behaviac_NPC_SetVector3 rhs) : base(rhs)
        {
        }
        public override IMethod Clone()
        {
            return new CMethod_behaviac_NPC_SetVector3(this);
        }
        /// <summary>
        /// Each of the two vector strings is checked for "{" on its own and parsed to match.
        /// </summary>
        public override void Load(string instance, string[] paramStrs)
        {
            this._instance = instance;
            if(paramStrs[0].StartsWith("{"))
            {
                this._Source = new CInstanceConst_Vector3("Vector3", paramStrs[0]);
            }
            else
            {
                this._Source = (CInstanceMember<global::Vector3>)(AgentMeta.ParseProperty<global::Vector3>(paramStrs[0]));
            }
            if(paramStrs[1].StartsWith("{"))
            {
                this._add = new CInstanceConst_Vector3("Vector3", paramStrs[1]);
            }
            else
            {
                this._add = (CInstanceMember<global::Vector3>)(AgentMeta.ParseProperty<global::Vector3>(paramStrs[1]));
            }
        }
        /// <summary>
        /// Runs both vectors, then stores the Vector3 returned by the resolved NPC in
        /// _returnValue.value, which is typed Vector3 for this adapter.
        /// </summary>
        public override void Run(Agent self)
        {
            this._Source.Run(self);
            this._add.Run(self);
            Agent myAgent = Utils.GetParentAgent(self, this._instance);
            this._returnValue.value = ((NPC)myAgent).SetVector3(this._Source.GetValue(self), this._add.GetValue(self));
        }
    }
// behaviac.NPC::SetVector3Float
    private class CMethod_behaviac_NPC_SetVector3Float : CAgentMethodBase<global::Vector3>
    {
        /// <summary>
        /// The source vector, as a Vector3 member.
        /// </summary>
        private CInstanceMember<global::Vector3> _Source;
        /// <summary>
        /// The X argument, as a float member. _Y and _Z below follow the same pattern.
        /// </summary>
        private CInstanceMember<float> _X;
        private CInstanceMember<float> _Y;
        private CInstanceMember<float> _Z;
        public CMethod_behaviac_NPC_SetVector3Float()
        {
        }
        public CMethod_behaviac_NPC_SetVector3Float(CMethod_behaviac_NPC_SetVector3Float rhs) : base(rhs)
        {
        }
        public override IMethod Clone()
        {
            return new CMethod_behaviac_NPC_SetVector3Float(this);
        }
        /// <summary>
        /// Needs four parameter strings: the vector, which may be a literal, and then three floats
        /// in X, Y, Z order.
        /// </summary>
        public override void Load(string instance, string[] paramStrs)
        {
            this._instance = instance;
            if(paramStrs[0].StartsWith("{"))
            {
                this._Source = new CInstanceConst_Vector3("Vector3", paramStrs[0]);
            }
            else
            {
                this._Source = (CInstanceMember<global::Vector3>)(AgentMeta.ParseProperty<global::Vector3>(paramStrs[0]));
            }
            this._X = (CInstanceMember<float>)(AgentMeta.ParseProperty<float>(paramStrs[1]));
            this._Y = (CInstanceMember<float>)(AgentMeta.ParseProperty<float>(paramStrs[2]));
            this._Z = (CInstanceMember<float>)(AgentMeta.ParseProperty<float>(paramStrs[3]));
        }
        /// <summary>
        /// Only the vector needs a Run step. The float members are read directly and all four
        /// arguments go to the resolved NPC, whose Vector3 result is stored.
        /// </summary>
        public override void Run(Agent self)
        {
            this._Source.Run(self);
            Agent myAgent = Utils.GetParentAgent(self, this._instance);
            this._returnValue.value = ((NPC)myAgent).SetVector3Float(this._Source.GetValue(self), this._X.GetValue(self), this._Y.GetValue(self), this._Z.GetValue(self));
        }
    }
// behaviac.NPC::SetVector3Int
    private partial class CMethod_behaviac_NPC_SetVector3Int : CAgentMethodBase<global::Vector3>
    {
        /// <summary>
        /// The source vector, as a Vector3 member.
        /// </summary>
        private CInstanceMember<global::Vector3> _Source;
        /// <summary>
        /// The X argument, parsed as an int member rather than a float as in SetVector3Float. _Y
        /// and _Z below follow the same pattern.
        /// </summary>
        private CInstanceMember<int> _X;
        private CInstanceMember<int> _Y;
        private CInstanceMember<int> _Z;
        public CMethod_behaviac_NPC_SetVector3Int()
        {
        }
        public CMethod_behaviac_NPC_SetVector3Int(CMethod_behaviac_NPC_SetVector3Int rhs) : base(rhs)
        {
        }
        public override IMethod Clone()
        {
            return new CMethod_behaviac_NPC_SetVector3Int(this);
        }
        /// <summary>
        /// Follows the SetVector3Float layout of one vector and three components. A non-int member
        /// returned by the parser makes the cast throw InvalidCastException here.
        /// </summary>
        public override void Load(string instance, string[] paramStrs)
        {
            this._instance = instance;
            if(paramStrs[0].StartsWith("{"))
            {
                this._Source = new CInstanceConst_Vector3("Vector3", paramStrs[0]);
            }
            else
            {
                this._Source = (CInstanceMember<global::Vector3>)(AgentMeta.ParseProperty<global::Vector3>(paramStrs[0]));
            }
            this._X = (CInstanceMember<int>)(AgentMeta.ParseProperty<int>(paramStrs[1]));
            this._Y = (CInstanceMember<int>)(AgentMeta.ParseProperty<int>(paramStrs[2]));
            this._Z = (CInstanceMember<int>)(AgentMeta.ParseProperty<int>(paramStrs[3]));
        }
    }
#endregion Custom Loaders
}
}
