/*
 * Adapts behavior-tree method nodes to calls on NPC, PLAYER and SCENE agents. Load turns each
 * parameter string from the tree data into an instance member that is either a literal constant or
 * a property reference. Run then resolves the target agent from the owning agent and the stored
 * instance name, reads each parameter in the context of the owning agent, calls the agent method,
 * and stores the result in _returnValue.value for the tree to consume.
 */
using System;
using behaviac;

namespace behaviac {
    public partial class BehaviorLoaderImplement : BehaviorLoader {
        private partial class CMethod_behaviac_NPC_SetVector3Int : CAgentMethodBase<global::Vector3> {
            /// <summary>
            /// Only the Vector3 source member is run before values are read. The X, Y and Z members
            /// are read directly.
            /// </summary>
            public override void Run(Agent self) {
                _Source.Run(self);
                Agent ai = Utils.GetParentAgent(self, _instance);
                // The cast through object throws InvalidCastException if the resolved agent is not
                // an NPC.
                _returnValue.value = ((NPC)(object)ai).SetVector3Int(_Source.GetValue(self), _X.GetValue(self), _Y.GetValue(self), _Z.GetValue(self));
            }
        }
        private class CMethod_behaviac_NPC_StartNavigate : CAgentMethodBase<EBTStatus> {
            private CInstanceMember<global::Vector3> _pos;
            private CInstanceMember<bool> _withWayPoint;
            public CMethod_behaviac_NPC_StartNavigate() {
            }
            public CMethod_behaviac_NPC_StartNavigate(CMethod_behaviac_NPC_StartNavigate rhs) : base(rhs) {
            }
            public override IMethod Clone() {
                return new CMethod_behaviac_NPC_StartNavigate(this);
            }
            /// <summary>
            /// paramStrs must hold at least two entries in order (position, waypoint flag). A
            /// shorter array throws IndexOutOfRangeException, and a null first entry fails at
            /// StartsWith.
            /// </summary>
            public override void Load(string instance, string[] paramStrs) {
                _instance = instance;
                
                // A leading brace marks an inline Vector3 literal, which is built as a constant.
                // Any other text is parsed as a property reference to be read at run time.
                if (paramStrs[0].StartsWith("{")) {
                    _pos = new CInstanceConst_Vector3("Vector3", paramStrs[0]);
                } else {
                    _pos = AgentMeta.ParseProperty<global::Vector3>( paramStrs[0]);
                }
                _withWayPoint = AgentMeta.ParseProperty<bool>( paramStrs[1]);

            }
            /// <summary>
            /// The position member is run first, then the NPC is resolved and both values are read
            /// against self, the agent executing the tree, not the resolved NPC.
            /// </summary>
            public override void Run(Agent self) {
                _pos.Run(self);
                Agent ai = Utils.GetParentAgent(self, _instance);
                _returnValue.value = ((NPC)(object)ai).StartNavigate(_pos.GetValue(self), _withWayPoint.GetValue(self));
            }
        }
        private class CMethod_behaviac_NPC_WithinSight : CAgentMethodBase<EBTStatus> {
            private CInstanceMember<global::Vector3> _Position;
            private CInstanceMember<float> _Angle;
            public CMethod_behaviac_NPC_WithinSight() {
            }
            public CMethod_behaviac_NPC_WithinSight(CMethod_behaviac_NPC_WithinSight rhs) : base(rhs) {
            }
            public override IMethod Clone() {
                return new CMethod_behaviac_NPC_WithinSight(this);
            }
            /// <summary>
            /// Expects paramStrs in the order position, angle. The angle is parsed as a float
            /// property with no literal special case.
            /// </summary>
            public override void Load(string instance, string[] paramStrs) {
                _instance = instance;
                
                if (paramStrs[0].StartsWith("{")) {
                    _Position = new CInstanceConst_Vector3("Vector3", paramStrs[0]);
                } else {
                    _Position = AgentMeta.ParseProperty<global::Vector3>( paramStrs[0]);
                }
                _Angle = AgentMeta.ParseProperty<float>( paramStrs[1]);

            }
            /// <summary>
            /// The returned EBTStatus becomes the node's result, so WithinSight decides success or
            /// failure directly.
            /// </summary>
            public override void Run(Agent self) {
                _Position.Run(self);
                Agent ai = Utils.GetParentAgent(self, _instance);
                _returnValue.value = ((NPC)(object)ai).WithinSight(_Position.GetValue(self), _Angle.GetValue(self));
            }
        }
        private class CMethod_behaviac_PLAYER_GetPointDistance : CAgentMethodBase<EBTStatus> {
            private CInstanceMember<global::Vector3> _pos;
            private CInstanceMember<int> _distance;
            public CMethod_behaviac_PLAYER_GetPointDistance() {
            }
            public CMethod_behaviac_PLAYER_GetPointDistance(CMethod_behaviac_PLAYER_GetPointDistance rhs) : base(rhs) {
            }
            public override IMethod Clone() {
                return new CMethod_behaviac_PLAYER_GetPointDistance(this);
            }
            /// <summary>
            /// Expects paramStrs in the order position, distance. The distance is an int property,
            /// and the position accepts either a brace literal or a property reference.
            /// </summary>
            public override void Load(string instance, string[] paramStrs) {
                _instance = instance;
                
                if (paramStrs[0].StartsWith("{")) {
                    _pos = new CInstanceConst_Vector3("Vector3", paramStrs[0]);
                } else {
                    _pos = AgentMeta.ParseProperty<global::Vector3>( paramStrs[0]);
                }
                _distance = AgentMeta.ParseProperty<int>( paramStrs[1]);

            }
            public override void Run(Agent self) {
                _pos.Run(self);
                Agent ai = Utils.GetParentAgent(self, _instance);
                // The cast requires the resolved agent to be a PLAYER. The EBTStatus from
                // GetPointDistance is passed through unchanged.
                _returnValue.value = ((PLAYER)(object)ai).GetPointDistance(_pos.GetValue(self), _distance.GetValue(self));
            }
        }
        private class CMethod_behaviac_PLAYER_SaySomething : CAgentMethodBase<EBTStatus> {
            private IInstanceMember _Message1;
            private IInstanceMember _Message2;
            private IInstanceMember _Message3;
            private IInstanceMember _Message4;
            private IInstanceMember _Message5;
            private IInstanceMember _Message6;
            public CMethod_behaviac_PLAYER_SaySomething() {
            }
            public CMethod_behaviac_PLAYER_SaySomething(CMethod_behaviac_PLAYER_SaySomething rhs) : base(rhs) {
            }
            public override IMethod Clone() {
                return new CMethod_behaviac_PLAYER_SaySomething(this);
            }
            /// <summary>
            /// Exactly six message entries are read, indices 0 to 5. Each is parsed with the object
            /// type, so no typed conversion happens at load time.
            /// </summary>
            public override void Load(string instance, string[] paramStrs) {
                _instance = instance;
                
                _Message1 = AgentMeta.ParseProperty<object>( paramStrs[0]);
                _Message2 = AgentMeta.ParseProperty<object>( paramStrs[1]);
                _Message3 = AgentMeta.ParseProperty<object>( paramStrs[2]);
                _Message4 = AgentMeta.ParseProperty<object>( paramStrs[3]);
                _Message5 = AgentMeta.ParseProperty<object>( paramStrs[4]);
                _Message6 = AgentMeta.ParseProperty<object>( paramStrs[5]);

            }
            /// <summary>
            /// No member is run here. Each message is fetched untyped through GetValueObject, so
            /// value-type properties reach SaySomething as boxed objects.
            /// </summary>
            public override void Run(Agent self) {
                Agent ai = Utils.GetParentAgent(self, _instance);
                _returnValue.value = ((PLAYER)(object)ai).SaySomething(_Message1.GetValueObject(self), _Message2.GetValueObject(self), _Message3.GetValueObject(self), _Message4.GetValueObject(self), _Message5.GetValueObject(self), _Message6.GetValueObject(self));
            }
        }
        /// <summary>
        /// Creates an NPC through the scene agent and returns a ulong value from CreateNpc as the
        /// node result.
        /// </summary>
        private class CMethod_behaviac_SCENE_CreateNpc : CAgentMethodBase<ulong> {
            private CInstanceMember<int> __templateID;
            private CInstanceMember<global::Vector3> _pos;
            private CInstanceMember<int> _direction;
            private CInstanceMember<string> _nickName;
            private CInstanceMember<int> _team;
            public CMethod_behaviac_SCENE_CreateNpc() {
            }
            public CMethod_behaviac_SCENE_CreateNpc(CMethod_behaviac_SCENE_CreateNpc rhs) : base(rhs) {
            }
            public override IMethod Clone() {
                return new CMethod_behaviac_SCENE_CreateNpc(this);
            }
            /// <summary>
            /// Expects paramStrs in the order template id, position, direction, nickname, team.
            /// Only the position entry, at index 1, gets the brace-literal check.
            /// </summary>
            public override void Load(string instance, string[] paramStrs) {
                _instance = instance;
                
                __templateID = AgentMeta.ParseProperty<int>( paramStrs[0]);
                if (paramStrs[1].StartsWith("{")) {
                    _pos = new CInstanceConst_Vector3("Vector3", paramStrs[1]);
                } else {
                    _pos = AgentMeta.ParseProperty<global::Vector3>( paramStrs[1]);
                }
                _direction = AgentMeta.ParseProperty<int>( paramStrs[2]);
                _nickName = AgentMeta.ParseProperty<string>( paramStrs[3]);
                _team = AgentMeta.ParseProperty<int>( paramStrs[4]);

            }
            /// <summary>
            /// The arguments are passed in the same order they were loaded, so reordering the Load
            /// indices without matching this call would feed values into the wrong parameters.
            /// </summary>
            public override void Run(Agent self) {
                _pos.Run(self);
                Agent ai = Utils.GetParentAgent(self, _instance);
                // The cast requires the resolved agent to be a SCENE, and the resulting ulong is
                // stored as the node's return value.
                _returnValue.value = ((SCENE)(object)ai).CreateNpc(__templateID.GetValue(self), _pos.GetValue(self), _direction.GetValue(self), _nickName.GetValue(self), _team.GetValue(self));
            }
        }
    }
}
