/*
 * Adapts the local game-world player to a behaviac agent. Most members forward to
 * _GameWorldPlayer, turning boolean results into BT_SUCCESS/BT_FAILURE and returning BT_SUCCESS
 * for plain actions. Some values (BalanceValue, fBlockDir, fSkillBlockType, Nil, SkillStateTime)
 * live only on this agent, while DefenceState, MoveState and NpcTargetCount read through to the
 * game object. The constructor subscribes handlers to static GameWorldEvent and ScriptEvent
 * events; these handlers re-raise game happenings as named behaviac events through FireEvent.
 * Dispose removes the handlers and then clears the player reference; only a few members check that
 * reference for null.
 */
using System;

using GameObject;
using Mathematics;
using GameEvent;
using behaviac;

namespace behaviac
{
	public class PLAYER : Agent, IDisposable
    {
        /// <summary>
        /// Set by the constructor and cleared by Dispose. Most members dereference it without a
        /// null check, so they throw if called after Dispose.
        /// </summary>
        public GameObject.Player _GameWorldPlayer;

        private int _BalanceValue = 0;

        /// <summary>
        /// Stored only on this agent. AddBalance changes the game object's balance and leaves this
        /// value untouched.
        /// </summary>
        public int BalanceValue
        {
            get { return _BalanceValue; }
            set { _BalanceValue = value; }
        }

        private GameObject.DefenceStates _DefenceState = GameObject.DefenceStates.DS_None;

        /// <summary>
        /// Both get and set go straight to the game object, so the value is shared with game code
        /// rather than kept here.
        /// </summary>
        public GameObject.DefenceStates DefenceState
        {
            get { return _GameWorldPlayer.DefenceState; }
            set { _GameWorldPlayer.DefenceState = value; }
        }

        private float _fBlockDir = 0.0f;

        public float fBlockDir
        {
            get { return _fBlockDir; }
            set { _fBlockDir = value; }
        }

        private float fSkillBlockType = 0.0f;

        /// <summary>
        /// Getter/setter pair for a value held only on this agent. GetSkillBlockType queries the
        /// game object and does not update it.
        /// </summary>
        public void _set_fSkillBlockType(float value)
        {
            fSkillBlockType = value;
        }
        public float _get_fSkillBlockType()
        {
            return fSkillBlockType;
        }

        private GameObject.MoveStates _MoveState = GameObject.MoveStates.Invalid;

        /// <summary>
        /// Read-only and live, giving the same value as GetMoveState.
        /// </summary>
        public GameObject.MoveStates MoveState
        {
            get { return _GameWorldPlayer.MoveState; }
        }

        private object Nil = null;

        public void _set_Nil(object value)
        {
            Nil = value;
        }
        public object _get_Nil()
        {
            return Nil;
        }

        private int _NpcTargetCount = 0;

        /// <summary>
        /// Counted from searchTargetNpcList on every read, so it reflects the list's current size.
        /// </summary>
        public int NpcTargetCount
        {
            get { return _GameWorldPlayer.searchTargetNpcList.Count; }
        }

        private int _SkillStateTime = 0;

        public int SkillStateTime
        {
            get { return _SkillStateTime; }
            set { _SkillStateTime = value; }
        }

		public EBTStatus AddBalance(int nValue)
		{
			// Passes false as the second argument and reports success whatever the game object
			// does.
			_GameWorldPlayer.AddBalance(nValue, false);
			return EBTStatus.BT_SUCCESS;
		}

        public EBTStatus AddItem(int templateID)
        {
            // Only ItemAddReturn.Success maps to success; every other return value becomes
            // failure.
            if (_GameWorldPlayer.AddItem(templateID) == ItemAddReturn.Success)
                return EBTStatus.BT_SUCCESS;
            else
                return EBTStatus.BT_FAILURE;
        }

        public EBTStatus AddMission(int templateID)
        {
            if (_GameWorldPlayer.AddMission(templateID) == MissionAddReturn.Success)
                return EBTStatus.BT_SUCCESS;
            else
                return EBTStatus.BT_FAILURE;
        }

        public EBTStatus AddSkill(int templateID)
        {
            if (_GameWorldPlayer.AddSkill(templateID) == SkillAddReturn.Success)
                return EBTStatus.BT_SUCCESS;
            else
                return EBTStatus.BT_FAILURE;
        }

        public EBTStatus ApplySkillDefence(ulong attackID, int skillStateID)
        {
            // Fails without calling the game object when the player is gone. It also fails when
            // the attacker ID is this player's own ID, so a player never defends against itself.
            if (_GameWorldPlayer == null)
                return EBTStatus.BT_FAILURE;
            if (_GameWorldPlayer.ID == attackID)
                return EBTStatus.BT_FAILURE;
            _GameWorldPlayer.ApplySkillDefence(attackID, skillStateID);
            return EBTStatus.BT_SUCCESS;
        }

        public EBTStatus ApplySkillHit(ulong victimID, int skillStateID)
        {
            if (_GameWorldPlayer == null)
                return EBTStatus.BT_FAILURE;
            // Same guards as ApplySkillDefence: no player, or a victim ID equal to the player's
            // own ID, gives failure and the hit is not applied.
            if (_GameWorldPlayer.ID == victimID)
                return EBTStatus.BT_FAILURE;
            _GameWorldPlayer.ApplySkillHit(victimID, skillStateID);
            return EBTStatus.BT_SUCCESS;
        }

        public EBTStatus CalcBalance(ulong uAttackerID, int nSkillStateID)
        {
            // Always success, so a tree cannot branch on the outcome of the calculation.
            _GameWorldPlayer.CalcBalance(uAttackerID, nSkillStateID);
			return EBTStatus.BT_SUCCESS;
        }

		public EBTStatus CastSkill(int skillID)
		{
			if (_GameWorldPlayer.CastSkill(skillID))
				return EBTStatus.BT_SUCCESS;
			else
				return EBTStatus.BT_FAILURE;
		}

        public EBTStatus CheckParryState(ulong victimID, int skillStateID)
        {
            // The check's result is not inspected; the method always returns success.
            _GameWorldPlayer.CheckParryState(victimID, skillStateID);
            return EBTStatus.BT_SUCCESS;
        }

		public EBTStatus CheckSkillCD(int templateID)
		{
			if (_GameWorldPlayer.CheckSkillCD(templateID))
				return EBTStatus.BT_SUCCESS;
			else
				return EBTStatus.BT_FAILURE;
		}

        public EBTStatus CheckSkillCost(int skillID)
        {
            if (_GameWorldPlayer.CheckSkillCost(skillID))
                return EBTStatus.BT_SUCCESS;
            else
                return EBTStatus.BT_FAILURE;
        }

        public EBTStatus CheckSkillRadius(ulong targetID, int skillID)
        {
            if (_GameWorldPlayer.CheckSkillRadius(targetID, skillID))
                return EBTStatus.BT_SUCCESS;
            else
                return EBTStatus.BT_FAILURE;
        }

		public EBTStatus CheckTargetShield(ulong targetID)
		{
            if (_GameWorldPlayer.CheckTargetShield(targetID))
				return EBTStatus.BT_SUCCESS;
			else
				return EBTStatus.BT_FAILURE;
		}

        public bool GetSkillAttributeTypeBoolValue(int skillID, GameObject.SkillAttributeType type, string AttributeTypeName, int paramCount)
        {
            // The three typed attribute lookups share one argument list and return the game
            // object's value directly, with no status conversion.
            return _GameWorldPlayer.GetSkillAttributeTypeBoolValue(skillID, type, AttributeTypeName, paramCount);
        }
        public float GetSkillAttributeTypeFloatValue(int skillID, GameObject.SkillAttributeType type, string AttributeTypeName, int paramCount)
        {
            return _GameWorldPlayer.GetSkillAttributeTypeFloatValue(skillID, type, AttributeTypeName, paramCount);
        }
        public int GetSkillAttributeTypeIntValue(int skillID, GameObject.SkillAttributeType type, string AttributeTypeName, int paramCount)
        {
            return _GameWorldPlayer.GetSkillAttributeTypeIntValue(skillID, type, AttributeTypeName, paramCount);
        }



        public float GetBlockDirection(ulong AttackerID)
        {
            // Returns 0.0 instead of throwing when the player has been cleared.
            if (_GameWorldPlayer != null)
                return _GameWorldPlayer.GetBlockDirection(AttackerID);
            else
                return 0.0f;
        }

        public EBTStatus GetDefendTimeOut(int Milliseconds)
        {
            if (_GameWorldPlayer.GetDefendTimeOut(Milliseconds))
            {
                return EBTStatus.BT_SUCCESS;
            }
            return EBTStatus.BT_FAILURE;
        }

        public GameObject.ForceRelations GetForceRelations(ulong targetID)
        {
            return _GameWorldPlayer.GetForceRelations(targetID);
        }

        public EBTStatus GetHeal(int nHeal, ulong AttackerID)
        {
            // AttackerID is accepted but not passed on; only the heal amount reaches the game
            // object.
            _GameWorldPlayer.GetHeal(nHeal);
            return EBTStatus.BT_SUCCESS;
        }

        public EBTStatus GetHpHide()
        {
            if (_GameWorldPlayer.GetHpHide())
                return EBTStatus.BT_SUCCESS;
            else
                return EBTStatus.BT_FAILURE;
        }

        public EBTStatus GetHurt(int nDamage, ulong AttackerID)
		{
			// As with GetHeal, the attacker ID is ignored and only the damage amount is forwarded.
			_GameWorldPlayer.GetHurt(nDamage);
			return EBTStatus.BT_SUCCESS;
		}

        public EBTStatus GetModelHide()
        {
            if (_GameWorldPlayer.GetModelHide())
                return EBTStatus.BT_SUCCESS;
            else
                return EBTStatus.BT_FAILURE;
        }

        public GameObject.MoveStates GetMoveState()
        {
            return _GameWorldPlayer.MoveState;
        }

        public EBTStatus GetNameHide()
        {
            if (_GameWorldPlayer.GetNameHide())
                return EBTStatus.BT_SUCCESS;
            else
                return EBTStatus.BT_FAILURE;
        }

        public EBTStatus GetPointDistance(Vector3 pos, int distance)
        {
            // Copies X, Y and Z into a new Mathematics.Vector3, the type the game object's
            // GetPointDistance takes.
            Mathematics.Vector3 ppos = new Mathematics.Vector3();
            ppos.X = pos.X;
            ppos.Y = pos.Y;
            ppos.Z = pos.Z;
            // Strict less-than comparison: with distance 5, a measured 4.9 succeeds but exactly 5
            // fails.
            if (_GameWorldPlayer.GetPointDistance(ppos) < distance)
                return EBTStatus.BT_SUCCESS;
            else
                return EBTStatus.BT_FAILURE;
        }

        public float GetSkillBlockType(ulong uAttackID, int nSkillID, int nIndex)
        {
            return _GameWorldPlayer.GetSkillBlockType(uAttackID, nSkillID, nIndex);
        }

        public GameObject.HitTypes GetSkillHitType(int skillStateID)
        {
            return _GameWorldPlayer.GetSkillHitType(skillStateID);
        }

        public int GetSkillStateTime(int nSkillID, int nIndex)
        {
            return _GameWorldPlayer.GetSkillStateTime(nSkillID, nIndex);
        }

        public int GetTargetAngle(ulong uAttackerID)
        {
            return _GameWorldPlayer.GetTargetAngle(uAttackerID);
        }

		public EBTStatus IsAlive()
		{
			if (_GameWorldPlayer.IsAlive())
				return EBTStatus.BT_SUCCESS;
			else
				return EBTStatus.BT_FAILURE;
		}

        public EBTStatus IsGodProof()
        {
            if (_GameWorldPlayer.IsGodProof())
                return EBTStatus.BT_SUCCESS;
            else
                return EBTStatus.BT_FAILURE;
        }

        public EBTStatus MorphemeBroadcastMessage(string strMsg)
        {
            _GameWorldPlayer.MorphemeBroadcastMessage(strMsg);
            return EBTStatus.BT_SUCCESS;
        }

        public EBTStatus MorphemeSendParam(string strName, float fValue)
        {
            _GameWorldPlayer.MorphemeSendParam(strName, fValue);
            return EBTStatus.BT_SUCCESS;
        }

        /// <summary>
        /// Builds a new Random on each call. Next returns min inclusive to max exclusive, so
        /// Random(1, 4) yields 1, 2 or 3; min equal to max returns min, and min greater than max
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public int Random(int min, int max)
        {
            Random rd = new Random();
            return rd.Next(min, max);
        }

		public void Say(string Message1, string Message2, string Message3,
			string Message4, string Message5, string Message6)
        {
            // Joins all six strings with ", " even when some are empty. Unlike SaySomething, it
            // returns nothing.
            _GameWorldPlayer.Say(Message1 + ", " + Message2 + ", " + Message3 + ", " + Message4 + ", " + Message5 + ", " + Message6);
		}


		public EBTStatus SaySomething(object Message1, object Message2, object Message3,
			object Message4, object Message5, object Message6)
		{
			// Null arguments are skipped, but every non-null argument after the first gets a
			// leading ", ". For example, (null, "a", null, 3, null, null) produces ", a, 3".
			string msg = "";
            if (Message1 != null)
            {
				msg += Message1.ToString();
			}
			if (Message2 != null)
			{
				msg += ", " + Message2.ToString();
			}
			if (Message3 != null)
			{
				msg += ", " + Message3.ToString();
			}
			if (Message4 != null)
			{
				msg += ", " + Message4.ToString();
			}
			if (Message5 != null)
			{
				msg += ", " + Message5.ToString();
			}
			if (Message6 != null)
			{
				msg += ", " + Message6.ToString();
			}
			_GameWorldPlayer.Say(msg);
			return EBTStatus.BT_SUCCESS;
		}

        public EBTStatus SendStateMachineRequest(string request)
        {
            _GameWorldPlayer.SendStateMachineRequest(request);
            return EBTStatus.BT_SUCCESS;
        }

		public EBTStatus SendTargetStateMachineRequest(ulong targetID, string request)
		{
			// The local player's ID is resolved through SceneMgr.GetPlayer, and any other ID
			// through GetNpc. An unknown target is silently skipped and the method still returns
			// success.
			if (targetID == GameObject.Player.playerID)
			{
                GameObject.Object _player = GameObject.SceneMgr.GetInstance().GetPlayer();
                if (_player != null)
                {
                    _player.SendStateMachineRequest( request);
                }
			}
			else
			{
                GameObject.Object _target = GameObject.SceneMgr.GetInstance().GetNpc(targetID);
				if (_target != null)
				{
                    _target.SendStateMachineRequest( request);
				}
			}

			return EBTStatus.BT_SUCCESS;
		}

        public EBTStatus SetAttacker(ulong AttackID)
        {
            // Only records the attacker ID on the game object; nothing else happens here.
            _GameWorldPlayer.WhoWillAttackMe = AttackID;
            return EBTStatus.BT_SUCCESS;
        }

        public EBTStatus SetHpHide(bool bHide)
        {
            _GameWorldPlayer.SetHpHide(bHide);
            return EBTStatus.BT_SUCCESS;
        }

        public EBTStatus SetModelHide(bool bHide)
        {
            _GameWorldPlayer.SetModelHide(bHide);
            return EBTStatus.BT_SUCCESS;
        }

        public EBTStatus SetNameHide(bool bHide)
        {
            _GameWorldPlayer.SetNameHide(bHide);
            return EBTStatus.BT_SUCCESS;
        }

        public EBTStatus SkillCriticalStrike(string skillAnimation, int skillID)
		{
            _GameWorldPlayer.SkillCriticalStrike(skillAnimation, skillID);
			return EBTStatus.BT_SUCCESS;
		}

		public EBTStatus SkillExist(int templateID)
		{
			if (_GameWorldPlayer.SkillExist(templateID))
				return EBTStatus.BT_SUCCESS;
			else
				return EBTStatus.BT_FAILURE;
		}

        public void TestFunction()
        {
            // Returns quietly after Dispose instead of throwing.
            if (_GameWorldPlayer == null)
                return;

            _GameWorldPlayer.TestFunction();

        }

        public EBTStatus UpdateSearchTarget(int space, float angle)
        {
            _GameWorldPlayer.UpdateSearchTarget(space, angle);
            return EBTStatus.BT_SUCCESS;
        }

        public PLAYER(GameObject.Player gPlayer)
        {
            // Every subscription below goes onto a static event, so each PLAYER instance reacts to
            // every raised event until its Dispose runs.
            _GameWorldPlayer = gPlayer;

            //注册监听事件
            GameWorldEvent.FrameActivateEvent += new GameWorldEvent.EventHandler(_SkillMgr);
            GameWorldEvent.HitEvent += new GameWorldEvent.EventHandler(_OnBeHit);
            GameWorldEvent.StarManAnimationFinish += new GameWorldEvent.EventHandler(_OnAnimationFinish);
			GameWorldEvent.AnimStateChangedEvent += new GameWorldEvent.EventHandler(_AnimStateChanged);
            GameWorldEvent.PlayerSkillTest += new GameWorldEvent.EventHandler(_OnPlayerSkillTest);
			ScriptEvent.MissionCompleteEvent += new ScriptEvent.EventHandler(_OnMissionComplete);
            ScriptEvent.MissionFailEvent += new ScriptEvent.EventHandler(_OnMissionFail);
            ScriptEvent.CommitInputEvent += new ScriptEvent.EventHandler(_CommitInput);
            ScriptEvent.CastSkill += new ScriptEvent.EventHandler(_OnAttackerCastSkill);
		}

        public void Dispose()
        {
            //注销监听事件，事件监听先注销，再释放其他资源
            GameWorldEvent.FrameActivateEvent -= new GameWorldEvent.EventHandler(_SkillMgr);
            // Each removal uses a new delegate, which matches the earlier subscription because
            // delegate equality compares target and method.
            GameWorldEvent.HitEvent -= new GameWorldEvent.EventHandler(_OnBeHit);
            GameWorldEvent.StarManAnimationFinish -= new GameWorldEvent.EventHandler(_OnAnimationFinish);
			GameWorldEvent.AnimStateChangedEvent -= new GameWorldEvent.EventHandler(_AnimStateChanged);
            GameWorldEvent.PlayerSkillTest -= new GameWorldEvent.EventHandler(_OnPlayerSkillTest);
			ScriptEvent.MissionCompleteEvent -= new ScriptEvent.EventHandler(_OnMissionComplete);
            ScriptEvent.MissionFailEvent -= new ScriptEvent.EventHandler(_OnMissionFail);
            ScriptEvent.CommitInputEvent -= new ScriptEvent.EventHandler(_CommitInput);
            ScriptEvent.CastSkill -= new ScriptEvent.EventHandler(_OnAttackerCastSkill);
            // Cleared only after all handlers are removed, so no subscribed handler can run
            // against a null player.
            _GameWorldPlayer = null;
        }

        void _SkillMgr(object sender, EventArgs args)
        {
            // Throws InvalidCastException if the args are not FrameActivateArgs. Cooldowns are
            // checked before the next skill is read each frame, and GetNextSkill returning -1
            // means no event is fired.
            GameWorldEvent.FrameActivateArgs frameActivateArgs = (GameWorldEvent.FrameActivateArgs)args;
            _GameWorldPlayer.CheckSkillCD(frameActivateArgs);
            int nextSkill = _GameWorldPlayer.GetNextSkill(frameActivateArgs);
            if (nextSkill != -1)
            {
                // Passes 0 as the first argument and the queued skill ID as the second.
                FireEvent<ulong, int>("SkillCast", 0, nextSkill);       //被设置的下一个技能
            }
        }

        void _OnBeHit(object sender, EventArgs args)
        {
            GameWorldEvent.HitArgs hitArgs = (GameWorldEvent.HitArgs)args;

            //被击者是本地玩家
            if (hitArgs.VictimID == GameObject.Player.playerID)
            {
                _GameWorldPlayer.m_HitArgs.v3CollisionPos = hitArgs.CollisionPos;
                FireEvent<ulong, string, int>("SkillHit", hitArgs.AttackerID, hitArgs.SkillAnimation, (int)hitArgs.SkillStateID);
            }
        }

        void _OnPlayerSkillTest(object sender, EventArgs args)
        {
            GameWorldEvent.SkillTestArgs skillTestArgs = (GameWorldEvent.SkillTestArgs)args;
            // The CastSkill result is discarded, so a failed test cast is not reported.
            _GameWorldPlayer.CastSkill(skillTestArgs.id);
        }

		void _OnAnimationFinish(object sender, EventArgs args)
		{
			GameWorldEvent.StarManAnimationFinishArgs finishArgs = (GameWorldEvent.StarManAnimationFinishArgs)args;

			// Only the local player's finished animations send a "Stop" request; others are
			// ignored.
			if (finishArgs.ObjectID == GameObject.Player.playerID)
			{
				_GameWorldPlayer.SendStateMachineRequest("Stop");
			}
		}

        void _AnimStateChanged(object sender, EventArgs args)
        {
            // Any exception, including a failed cast of args, is swallowed, so this logging never
            // disturbs the event raiser. The second Output argument is 2.
            try
            {
                GameWorldEvent.AnimStateChangedArgs changed_args = (GameWorldEvent.AnimStateChangedArgs)args;
                Script.GameWorld.Instance.Output(string.Format("Local player current animation state is {0}.", changed_args.State), 2);
            }
            catch (System.Exception)
            {
            }
        }

		void _OnMissionComplete(object sender, EventArgs args)
		{
			ScriptEvent.MissionCompleteArgs missionArgs = (ScriptEvent.MissionCompleteArgs)args;
			// Forwards only the mission template ID as the "MissionComplete" event argument.
			FireEvent<int>("MissionComplete", missionArgs.missionTemplateID);
		}

        void _OnMissionFail(object sender, EventArgs args)
        {
            ScriptEvent.MissionFailArgs missionArgs = (ScriptEvent.MissionFailArgs)args;
            FireEvent<int>("MissionFail", missionArgs.missionTemplateID);
        }

        /// <summary>
        /// 技能，移动输入指令
        /// </summary>
        public void _CommitInput(object sender, EventArgs args)
        {
            // Exceptions from any step are written with Script.Debug.Output instead of propagating
            // to whoever raised the input event.
            try
            {
                ScriptEvent.CommitInputArgs commitInputArgs = (ScriptEvent.CommitInputArgs)args;
                // Only presses are handled; inputs with IsDown false return before anything
                // changes.
                if (!commitInputArgs.IsDown)
                    return;

                //锁定敌方目标
                _GameWorldPlayer.OnLockNpc(commitInputArgs);

                // The NPC lock above runs even without camera move control. The skill,
                // fight-state, defend and input-test steps run only when
                // Camera.Instance.IsMoveControl is true, in that fixed order.
                if (!Camera.Instance.IsMoveControl)
                    return;

                //设置连击技能
                _GameWorldPlayer.SetNextSkill(commitInputArgs);

                //设置战斗状态
                _GameWorldPlayer.SetFightState(commitInputArgs);

                //检查防御状态
                _GameWorldPlayer.StartDefendState(commitInputArgs);

                //输入接口测试
                _GameWorldPlayer.InputTest(commitInputArgs);
            }
            catch (Exception ex)
            {
                Script.Debug.Output(ex.ToString());
            }
        }

        void _OnAttackerCastSkill(object sender, EventArgs args)
        {
            // Guards against events that arrive after Dispose cleared the player.
            if (_GameWorldPlayer == null)
                return;
            ScriptEvent.CastSkillArgs castSkillArgs = (ScriptEvent.CastSkillArgs)args;
            // Only casts whose TargetID is this player pass. "TaskNpcCastSkillToMe" then carries
            // the attacker ID, skill ID and index.
            if (castSkillArgs.TargetID != _GameWorldPlayer.ID)
                return;

            FireEvent<ulong, int, int>("TaskNpcCastSkillToMe", castSkillArgs.AttackID, castSkillArgs.SkillID, castSkillArgs.Index);
        }

    }
}
