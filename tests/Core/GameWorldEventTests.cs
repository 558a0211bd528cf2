/*
 * Checks that GameWorldEvent.FireEvent routes each engine event name to a public static event
 * field, and that an event with no subscriber is ignored. Events() supplies one row per event: the
 * engine name, the static field it should reach, a "Member=value" pair expected on the received
 * arguments, and the positional arguments. The delivery theory swaps the field for a handler that
 * records the arguments, fires, restores the old delegate in a finally, then reads the named
 * property or field back and compares it as an invariant-culture string. The no-subscriber theory
 * sets the field to null and passes if FireEvent does not throw. A separate fact checks
 * BehaviorEventList ordering.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using GameEvent;
using Mathematics;
using Xunit;

namespace Tests.Core
{
    [Collection("host")]
    public class GameWorldEventTests
    {
        /// <summary>
        /// One shared vector serves as every Vector3 argument in the rows.
        /// </summary>
        static readonly Vector3 V = new Vector3(1, 2, 3);

        // engine event, static event it reaches, one argument read back, the positional arguments
        public static IEnumerable<object[]> Events()
        {
            // With no arguments, the read-back value is the engine name itself.
            yield return new object[] { "ScriptReady", "ScriptReadyEvent", "Name=ScriptReady", new object[0] };
            yield return new object[] { "SceneReady", "SceneLoadedEvent", "SceneID=7", new object[] { false, 7L } };
            yield return new object[] { "SceneCreate", "SceneCreateEvent", "LoginScene=True", new object[] { true } };
            yield return new object[] { "SceneDestroy", "SceneDestroyEvent", "CurSceneID=7", new object[] { false, 7L } };
            yield return new object[] { "packet", "PacketEvent", "Text=hi", new object[] { "hi" } };
            yield return new object[] { "StateChanged", "StateChangedEvent", "State=Run", new object[] { 5L, "Run" } };
            yield return new object[] { "AnimStateChanged", "AnimStateChangedEvent", "State=Idle", new object[] { 5L, "Idle" } };
            yield return new object[] { "AttackRequest", "AttackRequestEvent", "AttackType=2", new object[] { 2L } };
            // In every row, integer arguments are written as long literals and fractional ones as
            // float literals.
            yield return new object[] { "Hit", "HitEvent", "SkillStateID=4", new object[] { 1L, 2L, "anim", 4L, V, V, 100L } };
            yield return new object[] { "NumpadUp", "NumpadUpEvent", "Num=3", new object[] { 3L } };
            yield return new object[] { "NumpadDown", "NumpadDownEvent", "Num=3", new object[] { 3L } };
            yield return new object[] { "NavigateResult", "NavigateEvent", "NodesCount=4", new object[] { 5L, 4L } };
            yield return new object[] { "CharacterCollisionWitchCharacter", "CharacterCollisionWitchCharacterEvent", "OtherObjectID=6", new object[] { 5L, 6L, 1.5f, 2.5f } };
            yield return new object[] { "StateMachineScript", "StateMachineScriptEvent", "MethodName=OnEnter", new object[] { 1L, "XieYunliu", "OnEnter" } };
            yield return new object[] { "AnimationDriverScript", "AnimationDriverScriptEvent", "OwnerType=3", new object[] { 1L, "T", "M", 3L } };
            yield return new object[] { "InputState", "InputStateEvent", "StateIndex=2", new object[] { 2L, true } };
            yield return new object[] { "SyncRemoteInputState", "SyncRemoteInputStateEvent", "OwnerID=9", new object[] { 9L, 2L, true } };
            // Eight floats, a bool and a long are passed, and only CameraMode, taken from the
            // final 1L, is checked.
            yield return new object[] { "UpdateCameraInfo", "UpdateCameraInfoEvent", "CameraMode=1", new object[] { 1f, 2f, 3f, 4f, 5f, 6f, 7f, 8f, true, 1L } };
            yield return new object[] { "test", "DebugEvent", "message=test", new object[0] };
            yield return new object[] { "playerskill", "PlayerSkillTest", "id=5", new object[] { 5L } };
            // Four engine names reach the same NpcSkillTest field with no arguments, so ids 0 to 3
            // can only come from which name was fired.
            yield return new object[] { "npcskilllong", "NpcSkillTest", "id=0", new object[0] };
            yield return new object[] { "npcskillout", "NpcSkillTest", "id=1", new object[0] };
            yield return new object[] { "npcskillin", "NpcSkillTest", "id=2", new object[0] };
            yield return new object[] { "npcskillclose", "NpcSkillTest", "id=3", new object[0] };
            // The empty expectation means this row checks only that the event was delivered.
            yield return new object[] { "reload", "ReloadEvent", "", new object[0] };
            yield return new object[] { "PlayerCreated", "PlayerCreatedEvent", "Name=PlayerCreated", new object[0] };
            yield return new object[] { "DestroyPlayer", "DestroyPlayerEvent", "Name=DestroyPlayer", new object[0] };
            yield return new object[] { "RemotePlayerCreated", "RemotePlayerCreatedEvent", "ObjectID=9", new object[] { 9L } };
            yield return new object[] { "DestroyRemotePlayer", "DestroyRemotePlayerEvent", "ObjectID=9", new object[] { 9L } };
            yield return new object[] { "StarManAnimationFinish", "StarManAnimationFinish", "AnimationName=jump", new object[] { 9L, "jump" } };
            yield return new object[] { "ObjectCollisonEvent", "ObjectCollisonEvent", "intensity=4", new object[] { 1L, 2L, 3L, 4L } };
            // Invariant-culture conversion keeps the expected text "4.5" independent of the
            // machine's decimal separator.
            yield return new object[] { "ObjectTendToCollisonEvent", "ObjectTendToCollisonEvent", "dist=4.5", new object[] { 1L, 2L, 3L, 4.5f } };
            yield return new object[] { "RayHitFromScreenEvent", "RayHitFromScreenEvent", "z=3", new object[] { 1f, 2f, 3f } };
            yield return new object[] { "blendshapetest", "BlendShapeTest", "file=a.bs", new object[] { "a.bs" } };
            yield return new object[] { "PlaySound", "PlaySoundEvent", "MaxDistance=9", new object[] { 1L, V, 2f, 9f } };
            yield return new object[] { "SkillTrigger", "SkillTriggerEvent", "State=4", new object[] { 1L, 2L, 3L, 4L } };
        }

        [Theory]
        [MemberData(nameof(Events))]
        public void EngineEventReachesItsStaticEvent(string name, string eventField, string expected, object[] args)
        {
            // A wrong field name makes this null, and the next line then throws and fails the
            // test.
            FieldInfo field = typeof(GameWorldEvent).GetField(eventField, BindingFlags.Public | BindingFlags.Static);
            // Saving and restoring the field keeps the real subscribers in place for later tests
            // in the shared host.
            object old = field.GetValue(null);
            EventArgs received = null;
            // Assigning the field replaces the whole delegate, so only the recording handler runs
            // during the fire.
            field.SetValue(null, new GameWorldEvent.EventHandler((s, a) => received = a));
            // The finally restores the field even when FireEvent throws.
            try { new GameWorldEvent().FireEvent(name, args); }
            finally { field.SetValue(null, old); }
            Assert.NotNull(received);
            if (expected == "") return;
            // For example "SceneID=7" gives the member "SceneID", and the comparison below
            // rebuilds "SceneID=7" from the value actually read.
            string member = expected.Split('=')[0];
            Type t = received.GetType();
            // A property of that name is preferred. When there is none, the ?. yields null and the
            // lookup falls back to a public field.
            object value = t.GetProperty(member)?.GetValue(received) ?? t.GetField(member).GetValue(received);
            // Convert.ToString turns bools into "True"/"False" and 4.5f into "4.5", matching how
            // the rows are written.
            Assert.Equal(expected, member + "=" + Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
        }

        [Fact]
        public void BehaviorEventsAreTakenAndCompletedHighestPriorityFirst()
        {
            // The events are added in the order Daily, Priority, Urgent, so the result cannot come
            // from insertion order alone.
            BehaviorEventList events = new BehaviorEventList();
            events.AddEvent(new BehaviorEvent("chat", BrhaviorEventPriority.Daily));
            events.AddEvent(new BehaviorEvent("fight", BrhaviorEventPriority.Priority));
            events.AddEvent(new BehaviorEvent("flee", BrhaviorEventPriority.Urgent));
            // "fight" (Priority) comes out first and "flee" (Urgent) second once fight is
            // completed. Daily "chat" is never reached here.
            Assert.Equal("fight", events.GetEvent().type);
            Assert.True(events.CompleteHighestPriorityEvent());
            Assert.Equal("flee", events.GetEvent().type);
        }

        [Theory]
        [MemberData(nameof(Events))]
        public void EngineEventWithNoSubscriberIsIgnored(string name, string eventField, string expected, object[] args)
        {
            FieldInfo field = typeof(GameWorldEvent).GetField(eventField, BindingFlags.Public | BindingFlags.Static);
            object old = field.GetValue(null);
            // A null field means no handlers, and the test only requires FireEvent not to throw.
            field.SetValue(null, null);
            try { new GameWorldEvent().FireEvent(name, args); }
            finally { field.SetValue(null, old); }
        }
    }
}
