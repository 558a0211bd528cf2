/*
 * Turns string-named notifications into typed C# callbacks and drives per-frame timing. FireEvent
 * matches the name against a fixed set of strings, converts the positional object array into the
 * matching GameWorldEventArgs subclass and invokes the static delegate for that name; unknown
 * names do nothing. Activate reads the shared Stopwatch and raises the before, main and after
 * frame delegates in that order. Initialize must run first, because Activate and Uninitialize
 * dereference the Stopwatch it creates.
 */
using System;
using Script;
using Mathematics;
using System.Diagnostics;

namespace GameEvent
{
/// <summary>
/// All delegates and the Stopwatch are static, so subscribers receive calls from whichever instance
/// fires them; the two time snapshots are the only per-instance state.
/// </summary>
[System.Serializable]
public class GameWorldEvent : IAddin
{	
	/// <summary>
	/// Name is set to the matched event string by most FireEvent branches; Activate leaves it unset
	/// on frame args.
	/// </summary>
	public class GameWorldEventArgs : EventArgs
	{
		public string Name
		{
			get;
			set;
		}
	}

	public class FrameActivateArgs : GameWorldEventArgs
	{
		/// <summary>
		/// Raw Stopwatch.ElapsedTicks, in Stopwatch.Frequency units rather than TimeSpan ticks;
		/// both time fields are totals since Initialize, not per-frame deltas.
		/// </summary>
		public long TimeElapsed
		{
			get;
			set;
		}

		public long TimeMilliseconds
		{
			get;
			set;
		}
	}

	public class ScriptReadyEventArgs : GameWorldEventArgs
	{
	}

	/// <summary>
	/// Raised for the name "SceneReady"; LoginScene and SceneID come from arrArgs[0] and
	/// arrArgs[1].
	/// </summary>
	public class SceneLoadedArgs : GameWorldEventArgs
	{
		public bool LoginScene
		{
			get;
			set;
		}

		public UInt32 SceneID
		{
			get;
			set;
		}
		
		public string SceneName
		{
			get;
			set;
		}
	}

	public class SceneCreateArgs : GameWorldEventArgs
	{
		public bool LoginScene
		{
			get;
			set;
		}
	}
	
	
	/// <summary>
	/// CurSceneID is signed, unlike SceneLoadedArgs.SceneID; Convert.ToInt32 throws
	/// OverflowException if the incoming value is above Int32.MaxValue.
	/// </summary>
	public class SceneDestroyArgs : GameWorldEventArgs
	{
		public bool IsLoginScene
		{
			get;
			set;
		}
		
		public int CurSceneID
		{
			get;
			set;
		}
	}

	public class PacketArgs : GameWorldEventArgs
	{
		public string Text
		{
			get;
			set;
		}
	}

	public class StateChangedArgs : GameWorldEventArgs
	{
		public UInt64 ID
		{
			get;
			set;
		}
		
		public string State
		{
			get;
			set;
		}
	}

	public class AnimStateChangedArgs : GameWorldEventArgs
	{
		public UInt64 ID
		{
			get;
			set;
		}
		
		public string State
		{
			get;
			set;
		}
	}
	
	
	public class AttackRequestArgs : GameWorldEventArgs
	{
		public int AttackType
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Filled by the "Hit" branch, which needs at least seven elements; CollisionPos takes the
	/// element at index 5.
	/// </summary>
	public class HitArgs : GameWorldEventArgs
	{
		public UInt64 AttackerID
		{
			get;
			set;
		}
		
		public UInt64 VictimID
		{
			get;
			set;
		}

		public string SkillAnimation
		{
			get;
			set;
		}
		
		public UInt32 SkillStateID
		{
			get;
			set;
		}

		public Vector3 CollisionPos
		{
			get;
			set;
		}
	}

	public class NumpadUpArgs : GameWorldEventArgs
	{
		public int Num
		{
			get;
			set;
		}
	}

	public class NumpadDownArgs : GameWorldEventArgs
	{
		public int Num
		{
			get;
			set;
		}
	}

	public class NavigateArgs : GameWorldEventArgs
	{
		public UInt64 ObjectID
		{
			get;
			set;
		}
		
		public int NodesCount
		{
			get;
			set;
		}
	}	
	
	/// <summary>
	/// Both angle values are converted with Convert.ToSingle from arrArgs[2] and arrArgs[3], after
	/// the two object IDs.
	/// </summary>
	public class CharacterCollisionWitchCharacterArgs : GameWorldEventArgs
	{
		public UInt64 ObjectID
		{
			get;
			set;
		}
		
		public UInt64 OtherObjectID
		{
			get;
			set;
		}
		
		//ø…“‘”√À˘”– «Œ¢µ˜¥Û–°µƒ Ûµ˜¡ø
		public float DirectionDegree
		{
			get;
			set;
		}
		
		//ø…“‘”√À˘”– «Œ¢µ˜¥Û–°µƒ Ûµ˜¡ø
		
		public float NormalDegree
		{
			get;
			set;
		}
	}
	
	
	public class DebugArgs : GameWorldEventArgs
	{
		public string message
		{
			get;
			set;
		}
	}
	
	
	
	/// <summary>
	/// Shared by the "playerskill" branch, which reads id from arrArgs[0], and the four npcskill
	/// names, which set fixed ids.
	/// </summary>
	public class SkillTestArgs : GameWorldEventArgs
	{
		public int id;
	}	
	
	
	public class BlendShapeArgs : GameWorldEventArgs
	{
		public string file
		{
			get;
			set;
		}
	}	
	
	public class ReloadArgs : GameWorldEventArgs
	{
	}	
	
	public class StateMachineScriptArgs : GameWorldEventArgs
	{
		public UInt64 OwnerID 
		{
			get;
			set;
		}		
		public string StateMachineName
		{
			get;
			set;
		}	
		public string MethodName
		{
			get;
			set;
		}		
	}
	public class AnimationDriverScriptArgs : GameWorldEventArgs
	{
		public UInt64 OwnerID 
		{
			get;
			set;
		}		
		public string TargetName
		{
			get;
			set;
		}	
		public string MethodName
		{
			get;
			set;
		}		
		//0为播放器,1为Object，2为Animation
		public int OwnerType
		{
			get;
			set;
		}			
	}

	public class InputStateArgs : GameWorldEventArgs
	{
		public int StateIndex
		{
			get;
			set;
		}
		
		public bool Down
		{
			get;
			set;
		}
	}

	public class SyncRemoteInputStateArgs : GameWorldEventArgs
	{
		public UInt64 OwnerID
		{
			get;
			set;
		}

		public int StateIndex
		{
			get;
			set;
		}
		
		public bool Down
		{
			get;
			set;
		}
	}

	/// <summary>
	/// FireEvent fills all ten properties from arrArgs[0] through arrArgs[9] in declaration order,
	/// so the sender must pass ten elements, including the position values.
	/// </summary>
	public class UpdateCameraInfoArgs : GameWorldEventArgs
	{
		public float Yaw
		{
			get;
			set;
		}

		public float Pitch
		{
			get;
			set;
		}

		//暂时不用
		public float Roll
		{
			get;
			set;
		}
		//暂时不用
		public float PositionX
		{
			get;
			set;
		}
		//暂时不用
		public float PositionY
		{
			get;
			set;
		}
		//暂时不用
		public float PositionZ
		{
			get;
			set;
		}
		
		public float MouseMoveX //鼠标水平移动
		{
			get;
			set;
		}
		
		public float MouseMoveY //鼠标垂直移动
		{
			get;
			set;
		}
		
		public bool IsControlMode //鼠标停留状态（客户端控制欧拉角等旋转属性而不是通过鼠标灵敏度）
		{
			get;
			set;
		}
		
		public int CameraMode //当前相机类型   摄像机模式（2：ARPG_RollAway、3：ARPG_Close、4：ARPG_Natural、5：ARPG_Overlook、6：ARPG_Free）
		{
			get;
			set;
		}
	}
	
	

	public class PlayerCreatedEventArgs : GameWorldEventArgs
	{
	}


	public class DestroyPlayerEventArgs : GameWorldEventArgs
	{
	}

	public class RemotePlayerCreatedEventArgs : GameWorldEventArgs
	{
		public UInt64 ObjectID
		{
			get;
			set;
		}
	}

	public class DestroyRemotePlayerEventArgs : GameWorldEventArgs
	{
		public UInt64 ObjectID
		{
			get;
			set;
		}
	}
	
		
	public class StarManAnimationFinishArgs : GameWorldEventArgs
	{
		public UInt64 ObjectID
		{
			get;
			set;
		}
		
		public string AnimationName
		{
			get;
			set;
		}
	}
	
	/// <summary>
	/// angle and intensity arrive as Int32 values from arrArgs[2] and arrArgs[3]; the
	/// near-collision variant below replaces intensity with a float distance.
	/// </summary>
	public class ObjectCollisonEventArgs : GameWorldEventArgs
	{
		public UInt64 objId0
		{
			get;
			set;
		}
		public UInt64 objId1
		{
			get;
			set;
		}
		public int angle
		{
			get;
			set;
		}
		public int intensity
		{
			get;
			set;
		}
	}
	
	public class ObjectTendToCollisonEventArgs : GameWorldEventArgs
	{
		public UInt64 objId0
		{
			get;
			set;
		}
		public UInt64 objId1
		{
			get;
			set;
		}
		public int angle
		{
			get;
			set;
		}

		public float dist
		{
			get;
			set;
		}
	}

	
	public class RayHitFromScreenEventArgs : GameWorldEventArgs
	{
		public float x
		{
			get;
			set;
		}
		public float y
		{
			get;
			set;
		}
		public float z
		{
			get;
			set;
		}
	}	
	
	public class PlaySoundArgs : GameWorldEventArgs
	{
		public UInt64 ObjectID
		{
			get;
			set;
		}

		public Vector3 Position
		{
			get;
			set;
		}
		
		public float MinDistance
		{
			get;
			set;
		}
		
		public float MaxDistance
		{
			get;
			set;
		}
	}
	
	public class SkillTriggerArgs : GameWorldEventArgs
	{
		public UInt64 ObjectID
		{
			get;
			set;
		}
		
		public int TypeID
		{
			get;
			set;
		}
		
		public int Index
		{
			get;
			set;
		}
		
		public int State
		{
			get;
			set;
		}
	}	
	
	/// <summary>
	/// Nested delegate named EventHandler; inside this class it hides System.EventHandler, so
	/// handlers receive plain EventArgs and downcast them to the specific args class.
	/// </summary>
	public delegate void EventHandler(object sender, EventArgs args);

	
	
	/// <summary>
	/// Static, so one Stopwatch serves all instances and the static GetElapsedMilliseconds; a
	/// second Initialize replaces it and timing restarts from zero.
	/// </summary>
	private static Stopwatch _TimeTick;
	/// <summary>
	/// Snapshots taken in Initialize and refreshed at the start of each Activate.
	/// </summary>
	private long _TimeElapsed;
	private long _TimeMilliseconds;

	/// <summary>
	/// Public static delegate fields rather than events: any code can invoke them or overwrite them
	/// with =, which drops every earlier subscriber, so handlers attach with +=.
	/// </summary>
	public static EventHandler FrameActivateEvent = null;
	public static EventHandler BeforeFrameActivateEvent = null;
	public static EventHandler AfterFrameActivateEvent = null;
	public static EventHandler ScriptReadyEvent = null;
	public static EventHandler SceneLoadedEvent = null;
	public static EventHandler SceneCreateEvent = null;	
	public static EventHandler SceneDestroyEvent = null;
	public static EventHandler PacketEvent = null;
	public static EventHandler StateChangedEvent = null;
	public static EventHandler AnimStateChangedEvent = null;
	public static EventHandler AttackRequestEvent = null;
	public static EventHandler HitEvent = null;
	public static EventHandler NumpadUpEvent = null;
	public static EventHandler NumpadDownEvent = null;
	public static EventHandler NavigateEvent = null;
	public static EventHandler CharacterCollisionWitchCharacterEvent = null;	
	public static EventHandler DebugEvent = null;	
	public static EventHandler ReloadEvent = null;
	public static EventHandler StateMachineScriptEvent = null;
	public static EventHandler AnimationDriverScriptEvent = null;

	public static EventHandler InputStateEvent = null;
	public static EventHandler UpdateCameraInfoEvent = null;

	public static EventHandler PlayerCreatedEvent = null;
	public static EventHandler DestroyPlayerEvent = null;

	public static EventHandler StarManAnimationFinish = null;
	public static EventHandler ObjectCollisonEvent = null;
	public static EventHandler ObjectTendToCollisonEvent = null;
	public static EventHandler RayHitFromScreenEvent = null;
	public static EventHandler PlaySoundEvent = null;
	
	public static EventHandler PlayerSkillTest = null;
	public static EventHandler NpcSkillTest = null;
	
	//testblendshape
	public static EventHandler BlendShapeTest = null;
	public static EventHandler SkillTriggerEvent = null;
	
	public static EventHandler RemotePlayerCreatedEvent = null;
	public static EventHandler DestroyRemotePlayerEvent = null;
	public static EventHandler SyncRemoteInputStateEvent = null;
	
	/// <summary>
	/// Any exception from creating the Stopwatch or from HBUIEvent.Initialize is swallowed and true
	/// is still returned, so the result cannot signal a failed start.
	/// </summary>
	public bool Initialize(Table G)
	{
		try
		{
			_TimeTick = new Stopwatch();
			_TimeTick.Start();
			_TimeElapsed = _TimeTick.ElapsedTicks;
			_TimeMilliseconds = _TimeTick.ElapsedMilliseconds;

			HBUIEvent.Initialize();
		}
		catch (Exception)
		{
			
		}
		return true;
	}
	
	/// <summary>
	/// Dereferences _TimeTick, so Initialize must have run; once stopped, the Stopwatch stays
	/// frozen and later frames report the same times.
	/// </summary>
	public bool Uninitialize()
	{
		HBUIEvent.Uninitialize();

		_TimeTick.Stop();
		return true;
	}
	
	/// <summary>
	/// Returns 0 before the first Initialize; after that it returns milliseconds read live from the
	/// Stopwatch, not the last Activate snapshot.
	/// </summary>
	public static long GetElapsedMilliseconds()
	{
		if(_TimeTick != null)
		{
			return _TimeTick.ElapsedMilliseconds;
		}
		else
		{
			return 0;
		}
	}
	
	/// <summary>
	/// Instance method, but it reads the static Stopwatch, so every instance returns the same
	/// value.
	/// </summary>
	public long GetElapsedTicks()
	{	
		if(_TimeTick != null)
		{
			return _TimeTick.ElapsedTicks;
		}
		else
		{
			return 0;
		}		
	}
	
	/// <summary>
	/// Meant to run once per frame; one args object goes to all three delegates, so a handler that
	/// changes its fields changes what later stages see.
	/// </summary>
	public void Activate()
	{
		_TimeElapsed = _TimeTick.ElapsedTicks;
		_TimeMilliseconds = _TimeTick.ElapsedMilliseconds;

		var args = new FrameActivateArgs();
		args.TimeElapsed = _TimeElapsed;
		args.TimeMilliseconds = _TimeMilliseconds;
		// Before, main and after stages give subscribers a fixed place in the frame; an exception
		// thrown by a handler skips the remaining stages.
		if (BeforeFrameActivateEvent != null) BeforeFrameActivateEvent(this, args);
		
		if (FrameActivateEvent != null) FrameActivateEvent(this, args);

		if (AfterFrameActivateEvent != null) AfterFrameActivateEvent(this, args);
	}
	
	/// <summary>
	/// strEvent is matched case-sensitively and must not be null. Most branches check their
	/// delegate before touching arrArgs, so a name with no subscriber converts nothing. The
	/// playerskill, RemotePlayerCreated, DestroyRemotePlayer and StarManAnimationFinish branches
	/// read arrArgs first and throw on bad input even with no subscriber. A failed conversion or a
	/// short array raises an exception to the caller.
	/// </summary>
	public void FireEvent(string strEvent, object[] arrArgs)
	{
		if (strEvent.Equals("ScriptReady")) 
		{
			if (ScriptReadyEvent != null) 
			{
				var args = new ScriptReadyEventArgs();
				args.Name = strEvent;
				ScriptReadyEvent(this, args);
			}
		}
		else if (strEvent.Equals("SceneReady"))
		{
			if (SceneLoadedEvent != null)
			{
				var args = new SceneLoadedArgs();
				args.Name = strEvent;
				// Convert.ToBoolean accepts bool values, numbers (non-zero gives true) and
				// "True"/"False" strings in any case; null gives false.
				args.LoginScene = Convert.ToBoolean(arrArgs[0]);
				args.SceneID = Convert.ToUInt32(arrArgs[1]);
				SceneLoadedEvent(this, args);
			}
		}
		else if (strEvent.Equals("SceneCreate"))
		{
			if (SceneCreateEvent != null) 
			{
				var args = new SceneCreateArgs();
				args.Name = strEvent;
				args.LoginScene = Convert.ToBoolean(arrArgs[0]);
				SceneCreateEvent(this, args);
			}
		}		
		else if (strEvent.Equals("SceneDestroy")) 
		{
			if (SceneDestroyEvent != null) 
			{
				var args = new SceneDestroyArgs();
				args.Name = strEvent;
				args.IsLoginScene = Convert.ToBoolean(arrArgs[0]);
				args.CurSceneID = Convert.ToInt32(arrArgs[1]);
				SceneDestroyEvent(this, args);
			}
		}		
		else if (strEvent.Equals("packet")) 
		{
			if (PacketEvent != null) 
			{
				var args = new PacketArgs();
				args.Name = strEvent;
				args.Text = Convert.ToString(arrArgs[0]);
				PacketEvent(this, args);
			}
		}		
		else if (strEvent.Equals("StateChanged")) 
		{
			if (StateChangedEvent != null)
			{
				var args = new StateChangedArgs();
				args.Name = strEvent;
				args.ID = Convert.ToUInt64(arrArgs[0]);
				args.State = Convert.ToString(arrArgs[1]);
				StateChangedEvent(this, args);
			}
		}
		else if (strEvent.Equals("AnimStateChanged")) 
		{
			if (AnimStateChangedEvent != null)
			{
				var args = new AnimStateChangedArgs();
				args.Name = strEvent;
				args.ID = Convert.ToUInt64(arrArgs[0]);
				args.State = Convert.ToString(arrArgs[1]);
				AnimStateChangedEvent(this, args);
			}
		}
		else if (strEvent.Equals("AttackRequest"))
		{
			if (AttackRequestEvent != null)
			{
				var args = new AttackRequestArgs();
				args.Name = strEvent;
				args.AttackType = Convert.ToInt32(arrArgs[0]);
				AttackRequestEvent(this, args);
			}
		}
		else if (strEvent.Equals("Hit"))
		{
			if (HitEvent != null)
			{
				var args = new HitArgs();
				args.Name = strEvent;
				args.AttackerID = Convert.ToUInt64(arrArgs[0]);
				args.VictimID = Convert.ToUInt64(arrArgs[1]);
				args.SkillAnimation = Convert.ToString(arrArgs[2]);
				args.SkillStateID = Convert.ToUInt32(arrArgs[3]);

				// Unboxing casts: each element must be a Vector3 or an InvalidCastException is
				// thrown.
				var start = (Vector3)arrArgs[4];
				var end = (Vector3)arrArgs[5];
				args.CollisionPos = end;
				var time = Convert.ToUInt32(arrArgs[6]);

				HitEvent(this, args);
			}
		}
		else if (strEvent.Equals("NumpadUp"))
		{
			if (NumpadUpEvent != null)
			{
				var args = new NumpadUpArgs();
				args.Name = strEvent;
				args.Num = Convert.ToInt32(arrArgs[0]);
				NumpadUpEvent(this, args);
			}
		}
		else if (strEvent.Equals("NumpadDown"))
		{
			if (NumpadDownEvent != null)
			{
				var args = new NumpadDownArgs();
				args.Name = strEvent;
				args.Num = Convert.ToInt32(arrArgs[0]);
				NumpadDownEvent(this, args);
			}
		}
		else if (strEvent.Equals("NavigateResult"))
		{
			if (NavigateEvent != null)
			{
				var args = new NavigateArgs();
				args.Name = strEvent;
				args.ObjectID = Convert.ToUInt64(arrArgs[0]);
				args.NodesCount = Convert.ToInt32(arrArgs[1]);
				NavigateEvent(this, args);
			}
		}
		else if (strEvent.Equals("CharacterCollisionWitchCharacter"))
		{
			if (CharacterCollisionWitchCharacterEvent != null)
			{
				var args = new CharacterCollisionWitchCharacterArgs();
				args.Name = strEvent;
				args.ObjectID = Convert.ToUInt64(arrArgs[0]);
				args.OtherObjectID = Convert.ToUInt64(arrArgs[1]);
				args.DirectionDegree = Convert.ToSingle(arrArgs[2]);
				args.NormalDegree = Convert.ToSingle(arrArgs[3]);
				CharacterCollisionWitchCharacterEvent(this, args);
			}
		}
		else if (strEvent.Equals("StateMachineScript"))
		{
			if (StateMachineScriptEvent != null)
			{
				var args = new StateMachineScriptArgs();
				args.Name = strEvent;
				args.OwnerID = Convert.ToUInt64(arrArgs[0]);
				args.StateMachineName = Convert.ToString(arrArgs[1]);
				args.MethodName = Convert.ToString(arrArgs[2]);
				StateMachineScriptEvent(this, args);
			}
		}
		else if (strEvent.Equals("AnimationDriverScript"))
		{
			if (AnimationDriverScriptEvent != null)
			{
				var args = new AnimationDriverScriptArgs();

				args.Name = strEvent;
				args.OwnerID = Convert.ToUInt64(arrArgs[0]);
				args.TargetName = Convert.ToString(arrArgs[1]);
				args.MethodName = Convert.ToString(arrArgs[2]);
				args.OwnerType = Convert.ToInt32(arrArgs[3]);

				AnimationDriverScriptEvent(this, args);
			}
		}
		else if (strEvent.Equals("InputState"))
		{
			if (InputStateEvent != null)
			{
				var args = new InputStateArgs();
				
				args.Name = strEvent;
				args.StateIndex = Convert.ToInt32(arrArgs[0]);
				args.Down = Convert.ToBoolean(arrArgs[1]);
				
				InputStateEvent(this, args);
			}
		}
		else if (strEvent.Equals("SyncRemoteInputState"))
		{
			// Same layout as InputState shifted by one element: OwnerID comes first, then
			// StateIndex and Down.
			if (SyncRemoteInputStateEvent != null)
			{
				var args = new SyncRemoteInputStateArgs();

				args.Name = strEvent;
				args.OwnerID = Convert.ToUInt64(arrArgs[0]);
				args.StateIndex = Convert.ToInt32(arrArgs[1]);
				args.Down = Convert.ToBoolean(arrArgs[2]);

				SyncRemoteInputStateEvent(this, args);
			}
		}
		else if (strEvent.Equals("UpdateCameraInfo"))
		{
			if (UpdateCameraInfoEvent != null)
			{
				var args = new UpdateCameraInfoArgs();
				
				args.Name = strEvent;
				args.Yaw = Convert.ToSingle(arrArgs[0]);
				args.Pitch = Convert.ToSingle(arrArgs[1]);
				args.Roll = Convert.ToSingle(arrArgs[2]);
				args.PositionX = Convert.ToSingle(arrArgs[3]);
				args.PositionY = Convert.ToSingle(arrArgs[4]);
				args.PositionZ = Convert.ToSingle(arrArgs[5]);
				args.MouseMoveX = Convert.ToSingle(arrArgs[6]);
				args.MouseMoveY = Convert.ToSingle(arrArgs[7]);
				args.IsControlMode = Convert.ToBoolean(arrArgs[8]);
				args.CameraMode = Convert.ToInt32(arrArgs[9]);
				
				UpdateCameraInfoEvent(this, args);
			}
		}
		else if(strEvent.Equals("test"))//测试----------------------
		{
			var args = new DebugArgs();
			args.message = "test";
			if (DebugEvent != null) DebugEvent(this, args);
		}
		else if(strEvent.Equals("playerskill"))//测试----------------------
		{
			var args = new SkillTestArgs();
			// Only arrArgs[0] is read, for example a value of "5" or 5 gives id 5.
			args.id = Convert.ToInt32(arrArgs[0]);
			if (PlayerSkillTest != null) PlayerSkillTest(this, args);
		}
		else if(strEvent.Equals("npcskilllong"))//测试----------------------
		{
			var args = new SkillTestArgs();
			// The four npcskill names share NpcSkillTest and differ only by id: long gives 0, out
			// 1, in 2, close 3.
			args.id = 0;
			if (NpcSkillTest != null) NpcSkillTest(this, args);
		}
		else if(strEvent.Equals("npcskillout"))//测试----------------------
		{
			var args = new SkillTestArgs();
			args.id = 1;
			if (NpcSkillTest != null) NpcSkillTest(this, args);
		}		
		else if(strEvent.Equals("npcskillin"))//测试----------------------
		{
			var args = new SkillTestArgs();
			args.id = 2;
			if (NpcSkillTest != null) NpcSkillTest(this, args);
		}		
		else if(strEvent.Equals("npcskillclose"))//测试----------------------
		{
			var args = new SkillTestArgs();
			args.id = 3;
			if (NpcSkillTest != null) NpcSkillTest(this, args);
		}		
		else if(strEvent.Equals("reload"))
		{
			var args = new ReloadArgs();
			if (ReloadEvent != null) ReloadEvent(this, args);
		}
		else if (strEvent.Equals("PlayerCreated"))
		{
			var args = new PlayerCreatedEventArgs();
			args.Name = strEvent;
			if (PlayerCreatedEvent != null) PlayerCreatedEvent(this, args);
		}
		else if (strEvent.Equals("DestroyPlayer"))
		{
			var args = new DestroyPlayerEventArgs();
			args.Name = strEvent;
			if (DestroyPlayerEvent != null) DestroyPlayerEvent(this, args);
		}
		else if (strEvent.Equals("RemotePlayerCreated"))
		{
			var args = new RemotePlayerCreatedEventArgs();
			args.Name = strEvent;
			// Both remote-player branches read a single object ID from arrArgs[0], even when no
			// handler is attached.
			args.ObjectID = Convert.ToUInt64(arrArgs[0]);
			if (RemotePlayerCreatedEvent != null) RemotePlayerCreatedEvent(this, args);
		}
		else if (strEvent.Equals("DestroyRemotePlayer"))
		{
			var args = new DestroyRemotePlayerEventArgs();
			args.Name = strEvent;
			args.ObjectID = Convert.ToUInt64(arrArgs[0]);
			if (DestroyRemotePlayerEvent != null) DestroyRemotePlayerEvent(this, args);
		}
		else if (strEvent.Equals("StarManAnimationFinish"))
		{
			var args = new StarManAnimationFinishArgs();
			args.Name = strEvent;
			args.ObjectID = Convert.ToUInt64(arrArgs[0]);
			args.AnimationName = Convert.ToString(arrArgs[1]);
			if (StarManAnimationFinish != null) StarManAnimationFinish(this, args);
			
		}else if (strEvent.Equals("ObjectCollisonEvent"))
		{
			// The matched string includes the Event suffix, as do the near-collision and
			// screen-ray names below.
			if (ObjectCollisonEvent != null) 
			{
				var args = new ObjectCollisonEventArgs();
				args.Name = strEvent;
				args.objId0 = Convert.ToUInt64(arrArgs[0]);
				args.objId1 = Convert.ToUInt64(arrArgs[1]);
				args.angle = Convert.ToInt32(arrArgs[2]);
				args.intensity = Convert.ToInt32(arrArgs[3]);
				ObjectCollisonEvent(this, args);
			}
		}
		else if (strEvent.Equals("ObjectTendToCollisonEvent"))
		{
			if (ObjectTendToCollisonEvent != null) 
			{
				var args = new ObjectTendToCollisonEventArgs();
				args.Name = strEvent;
				args.objId0 = Convert.ToUInt64(arrArgs[0]);
				args.objId1 = Convert.ToUInt64(arrArgs[1]);
				args.angle = Convert.ToInt32(arrArgs[2]);
				// dist is a float, unlike the integer intensity of the collision event above.
				args.dist = Convert.ToSingle(arrArgs[3]);
				ObjectTendToCollisonEvent(this, args);
			}
		}
		else if (strEvent.Equals("RayHitFromScreenEvent"))
		{
			if (RayHitFromScreenEvent != null) 
			{
				var args = new RayHitFromScreenEventArgs();
				// Takes the three coordinates from the first three elements; Name is not set on
				// this payload.
				args.x = Convert.ToSingle(arrArgs[0]);
				args.y = Convert.ToSingle(arrArgs[1]);
				args.z = Convert.ToSingle(arrArgs[2]);					
				RayHitFromScreenEvent(this, args);
			}
		}
		else if(strEvent.Equals("blendshapetest"))//测试----------------------
		{
			if(BlendShapeTest != null)
			{
				var args = new BlendShapeArgs();
				args.file = Convert.ToString(arrArgs[0]);
				BlendShapeTest(this, args);
			}
		}
		else if (strEvent.Equals("PlaySound")) 
		{
			if (PlaySoundEvent != null) 
			{
				var args = new PlaySoundArgs();
				args.Name = strEvent;
				args.ObjectID = Convert.ToUInt64(arrArgs[0]);
				// The element must be a Vector3 value or the cast throws InvalidCastException.
				args.Position = (Vector3)arrArgs[1];
				// Converting through double lets float, double, integer or numeric string inputs
				// all convert before narrowing to float.
				args.MinDistance = (float)Convert.ToDouble(arrArgs[2]);
				args.MaxDistance = (float)Convert.ToDouble(arrArgs[3]);
				PlaySoundEvent(this, args);
			}
		}
		else if (strEvent.Equals("SkillTrigger"))
		{
			if (SkillTriggerEvent != null) 
			{
				var args = new SkillTriggerArgs();
				args.Name = strEvent;
				// Requires four elements: the object ID, then TypeID, Index and State as Int32
				// values in that order.
				args.ObjectID = Convert.ToUInt64(arrArgs[0]);
				args.TypeID = Convert.ToInt32(arrArgs[1]);
				args.Index = Convert.ToInt32(arrArgs[2]);
				args.State = Convert.ToInt32(arrArgs[3]);
				SkillTriggerEvent(this, args);
			}
		}
	}
}
}
