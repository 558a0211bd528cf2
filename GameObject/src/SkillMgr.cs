/*
 * Keeps the skills one owner has learned and drives their cooldowns and combo chaining. AddSkill
 * fills two dictionaries together, one keyed by template ID and one keyed by StarManAnimation.
 * SkillCDMgr takes frame arguments, counts every currentCD down and clears an expired buffered
 * combo window. SetNextSkill reads a static skill tree file and picks currentSkillID from
 * prevSkillID, the input, whether the player is on the ground, and the time since prevSkillTime.
 * The constructor subscribes OnReload to the world reload event, which reloads the skill tree, the
 * state tables and the skill template index.
 */
using System;
using System.Collections.Generic;
using Script;
using GameEvent;

namespace GameObject
{
    public class SkillMgr
    {
        /// <summary>
        /// Static, so one skill tree is shared by every SkillMgr; SetNextSkill loads it lazily and
        /// OnReload replaces it.
        /// </summary>
        static Script.Table playerSkillTree = null;

        /// <summary>
        /// Frame time in milliseconds after which the next cooldown tick may run.
        /// </summary>
        private long cdTime = 0;

        private Dictionary<int, SkillState> skillStateIDList = null;
        private Dictionary<int, Skill> skillIDList = null;

        public Dictionary<int, Skill> SkillIDList
        {
            get
            {
                return skillIDList;
            }
        }

        /// <summary>
        /// Holds the same Skill objects as skillIDList, keyed by their StarManAnimation.
        /// </summary>
        private Dictionary<string, Skill> skillAnimationList = null;

        public int currentSkillID = -1; //当前的SkillID
        public int prevSkillID = -1;    //上一次SkillID

        /// <summary>
        /// Nonzero only while a buffered combo input is waiting; SkillCDMgr resets it once that
        /// many milliseconds have passed since prevSkillTime.
        /// </summary>
        public long currentSkillTime = 0;   //当前连击的时间范围
        public long prevSkillTime = 0;   //上一次Skill

        public SkillMgr()
        {
            skillIDList = new Dictionary<int, Skill>();
            skillAnimationList = new Dictionary<string, Skill>();
            skillStateIDList = new Dictionary<int, SkillState>();

            // Every instance adds its own handler and none is removed here, so each live manager
            // runs OnReload on each reload event.
            GameEvent.GameWorldEvent.ReloadEvent += new GameEvent.GameWorldEvent.EventHandler(OnReload);
        }

        public void SkillCDMgr(GameEvent.GameWorldEvent.FrameActivateArgs param)
        {
            try
            {
                // A tick runs when the frame time passes cdTime, and the next one is scheduled 32
                // ms later. Ticks are therefore more than 32 ms apart whatever the frame rate, so
                // a currentCD of 30 needs 30 ticks, taking more than 960 ms.
                if (cdTime < param.TimeMilliseconds)
                {
                    cdTime = param.TimeMilliseconds + 32;
                    foreach (var item in skillIDList.Values)
                    {
                        // Counting stops at 0, the value CheckSkillCD treats as ready.
                        if (item.currentCD > 0)
                        {
                            item.currentCD--;
                        }
                    }
                }

                // For example, with prevSkillTime 1000 and currentSkillTime 500, the window is
                // cleared on the first frame whose time is past 1500.
                if (currentSkillTime > 0 && param.TimeMilliseconds - prevSkillTime > currentSkillTime)
                {
                    currentSkillTime = 0;
                }
            }
            catch (Exception e)
            {
                Debug.Error(e.ToString());
            }
        }

        /// <summary>
        /// Puts every skill on its reSetCD value, counted in the same ticks that SkillCDMgr uses.
        /// </summary>
        public void ResetSkillCD()
        {
            foreach (var item in skillIDList.Values)
            {
                item.currentCD = item.reSetCD;
            }
        }

        void OnReload(object sender, EventArgs args)
        {
            playerSkillTree = null;
            if ( playerSkillTree == null )
            {
                playerSkillTree = new Table(Environment.CurrentDirectory + "\\GameWorld\\GameObject\\skilltree\\xieyunliu.json");
                Debug.Output("**************Skill Tree : xieyunliu.json Reload Complete !**************");
            }

            // Also reloads the shared state tables, then the template index used by Skill objects
            // built afterwards.
            TableList.Instance.Load();

            Debug.Output("**************Skill State Reload Complete !**************");

            Skill.ReLoad();
        }

        /// <summary>
        /// Chooses the follow-up skill for an input. The tree entry for prevSkillID gives a list
        /// per input and per ground or air state, with entries "0", "1" and so on, each holding ID,
        /// StartTime and EndTime. The first entry whose window contains the time since
        /// prevSkillTime wins. The method returns true when a real skill was chosen or when the
        /// input came too early for the first entry.
        /// </summary>
        public bool SetNextSkill(GameEvent.ScriptEvent.CommitInputArgs param)
        {
            try
            {
                // With neither a current nor a previous skill there is no chain to continue, and
                // nothing is changed.
                if (currentSkillID == -1 && prevSkillID == -1)
                {
                    return false;
                }

                if ( playerSkillTree == null )
                {
                    playerSkillTree = new Table(Environment.CurrentDirectory + "\\GameWorld\\GameObject\\skilltree\\xieyunliu.json");
                }

                // prevSkillID selects the branch of the tree as a string key; a missing branch
                // clears only the current skill.
                Table skillInputList = playerSkillTree.GetTable(prevSkillID.ToString());

                if ( skillInputList == null )
                {
                    currentSkillID = -1;
                    currentSkillTime = 0;
                    return false;
                }

                Table skillStateList = null;
                GameObject.InputControl.InputState input_state = (GameObject.InputControl.InputState)param.InputState;



                // Jump maps to "AttackKnockUp" both on the ground and in the air; any other input
                // state returns false without touching the IDs.
                if ( SceneMgr.GetInstance().GetPlayer().OnGround() )                
                {
                    switch (input_state)
                    {
                        case GameObject.InputControl.InputState.LightAttack:
                            skillStateList = skillInputList.GetTable("LightAttack");
                            break;
                        case GameObject.InputControl.InputState.HeavyAttack:
                            skillStateList = skillInputList.GetTable("HeavyAttack");
                            break;
                        case GameObject.InputControl.InputState.Jump:
                            skillStateList = skillInputList.GetTable("AttackKnockUp");
                            break;
                        default:
                            return false;
                    }
                }
                else //空中
                {
                    switch (input_state)
                    {
                        case GameObject.InputControl.InputState.LightAttack:
                            skillStateList = skillInputList.GetTable("AirLeftAttack");
                            break;
                        case GameObject.InputControl.InputState.HeavyAttack:
                            skillStateList = skillInputList.GetTable("AirRightAttack");
                            break;
                        case GameObject.InputControl.InputState.Jump:
                            skillStateList = skillInputList.GetTable("AttackKnockUp");
                            break;
                        default:
                            return false;
                    }
                }

                

                if (skillStateList == null)
                {
                    currentSkillID = -1;
                    currentSkillTime = 0;
                    return false;
                }

                for (int i = 0; i < skillStateList.GetCount(); i++)
                {
                    Table skillCheck = skillStateList.GetTable(i.ToString());
                    if (skillCheck != null)
                    {
                        int nID = skillCheck.GetInteger("ID");
                        int startTime = skillCheck.GetInteger("StartTime");
                        int endTime = skillCheck.GetInteger("EndTime");

                        // The time comes from GameWorldEvent.GetElapsedMilliseconds, so
                        // prevSkillTime must be kept on that same clock.
                        long lNowTime = GameWorldEvent.GetElapsedMilliseconds();

                        // Input more than 200 ms before the first entry's StartTime returns true
                        // and leaves currentSkillID and currentSkillTime unchanged.
                        if (i == 0 && lNowTime - prevSkillTime < startTime - 200)

                        {
                            return true;
                        }

                        // Within the 200 ms before StartTime the input is buffered: the skill is
                        // chosen, and currentSkillTime keeps StartTime as the window that
                        // SkillCDMgr later clears. For example, with prevSkillTime 1000, now 1450
                        // and StartTime 500, the elapsed 450 falls in the range 300 to 499.
                        if (lNowTime - prevSkillTime >= startTime - 200 && lNowTime - prevSkillTime < startTime)
                        {
                            currentSkillID = nID;
                            currentSkillTime = startTime;

                            // An ID of -1 in the data marks a slot with no follow-up; it is still
                            // stored in currentSkillID, but the method reports false.
                            if( nID == -1 )
                            {
                                return false;
                            }
                            return true;
                        }

                        else if (lNowTime - prevSkillTime >= startTime && lNowTime - prevSkillTime <= endTime)
                        {
                            // Inside StartTime to EndTime, both inclusive, the skill is chosen
                            // directly and no buffered window is kept.
                            currentSkillID = nID;
                            currentSkillTime = 0;

                            if( nID == -1 )
                            {
                                return false;
                            }

                            return true;
                        }
                    }
                }

                // No entry matched, which includes input after the last EndTime, so both IDs are
                // cleared. Outside the exception path, this is the only place that resets
                // prevSkillID.
                currentSkillID = -1;
                prevSkillID = -1;
                return false;
            }
            catch (Exception e)
            {
                Debug.Error(e.ToString());
                currentSkillID = -1;
                prevSkillID = -1;
                return false;
            }
        }

        /// <summary>
        /// Returns Already without loading when the ID is present. A template that failed to load
        /// is still added, because the Skill constructor only logs its errors. If two skills share
        /// a StarManAnimation, the second Add throws and the call returns Unknown, with the skill
        /// already stored in skillIDList.
        /// </summary>
        public SkillAddReturn AddSkill(int skillID)
        {
            try
            {
                if (SkillExist(skillID))
                {
                    return SkillAddReturn.Already;
                }

                Skill skillAdd = new Skill(skillID);

                skillIDList.Add(skillID, skillAdd);

                skillAnimationList.Add(skillAdd.StarManAnimation, skillAdd);

                return SkillAddReturn.Success;
            }
            catch (Exception e)
            {
                Debug.Error("AddSkill - ID : " + skillID.ToString() + "\n" + e.ToString());
                return SkillAddReturn.Unknown;
            }
        }

        public bool CheckSkillCD(int skillID)
        {
            try
            {

                // For an unknown ID, GetSkill returns null; the dereference then throws, and the
                // catch returns false.
                return GetSkill(skillID).currentCD == 0;
            }
            catch (Exception e)
            {
                Debug.Error(e.ToString());
                return false;
            }
        }

        public bool SkillExist(int skillID)
        {
            try
            {
                if (skillIDList.ContainsKey(skillID))
                {
                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                Debug.Error(e.ToString());
                return false;
            }
        }

        public Skill GetSkill(int skillID)
        {
            try
            {
                if (skillIDList.ContainsKey(skillID))
                {
                    return skillIDList[skillID];
                }

                return null;
            }
            catch (Exception e)
            {
                Debug.Error(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Looks up a skill by the StarManAnimation key that AddSkill stored.
        /// </summary>
        public Skill GetSkill(string skillAnimation)
        {
            try
            {
                if (skillAnimationList.ContainsKey(skillAnimation))
                {
                    return skillAnimationList[skillAnimation];
                }

                return null;
            }
            catch (Exception e)
            {
                Debug.Error(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// 检测技能范围
        /// </summary>
        /// <param name="skillID"></param>
        /// <returns></returns>
        public bool CheckSkillRadius(int skillID, int radius)
        {
            try
            {
                if (SkillExist(skillID))
                {
                    // Both bounds are exclusive: with MinRadius 0 and MaxRadius 5, radii 0 and 5
                    // return false, while 1 to 4 return true.
                    if (radius > GetSkill(skillID).MinRadius
                        && radius < GetSkill(skillID).MaxRadius)
                        return true;
                }

                return false;
            }
            catch (Exception e)
            {
                Debug.Error(e.ToString());
                return false;
            }
        }
    }
}
