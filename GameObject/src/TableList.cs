/*
 * Loads skill state definitions, interactive animation tables and per-character hit reaction data
 * from JSON files under the working directory, and serves them through one shared TableList.
 * SkillState turns one skill's table into typed fields, including damage scaling and an optional
 * control effect built from the ControlState subclasses. TableList's constructor runs Load, which
 * clears and then refills three collections in a fixed order. The static lookups return null when
 * nothing matches. Hit reaction entries are sorted once after loading so that GetBeAttackedData
 * can find them by binary search on four keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Script;
using Mathematics;

namespace GameObject
{
    /// <summary>
    /// Read-only view of the "skill" table from one skill state file; its properties are set only
    /// by Init.
    /// </summary>
    public class SkillState
    {
        /// <summary>
        /// Values can be combined as flags, so a TargetType column value of 3 means Enemy and
        /// Friend.
        /// </summary>
        [Flags]
        public enum TargetTypes
        {
            Enemy       = 0x1,
            Friend      = 0x2,
            Oneself     = 0x4,
            None        = 0x8
        };

        public int ID { get; private set; }

        public string Desc { get; private set; }

        public HitTypes HitType { get; private set; } 

        public TargetTypes TargetType { get; private set; }

        public int RepulseDistance { get; private set; }

        public BlockTypes BlockType { get; private set; }

        public int BlockDistance { get; private set; }

        public int BlockSmoothTime { get; private set; }

        public int BeHitEffectID { get; private set; }

        public float BeHitEffectScale { get; private set; }

        public int BlockEffectID { get; private set; }

        public float BlockEffectScale { get; private set; }

        public int ParryEffectID { get; private set; }

        public float ParryEffectScale { get; private set; }

        public int PerfectParryEffectID { get; private set; }

        public float PerfectParryEffectScale { get; private set; }

        public int BeAttackedDirectionAdjustType { get; private set; }

        public int BeAttackedVerticalDirection { get; private set; }

        public float PlaySpeedOnHit { get; private set; }

        public long PlaySpeedOnHitDuration { get; private set; }

        /// <summary>
        /// Set from the X, Y and Z of the Damage float triple, truncated to int, and read only
        /// through GetDamage.
        /// </summary>
        private int MinDamage = 0; // 伤害,
        private int MaxDamage = 0; // 伤害,
        private int DamageTolerance = 0; // 伤害容差

        public int DeathChooser { get; private set; }

        public float BlockReboundAttackRate { get; private set; }

        public float PerryReboundAttackRate { get; private set; }

        /// <summary>
        /// The raw ParryTime triple, kept as floats.
        /// </summary>
        public Vector3 v3ParryTime;

        public int BalanceAttack { get; private set; }

        public int BalanceBeAttack { get; private set; }

        public int BalanceBlock { get; private set; }

        public int BalanceBeBlock { get; private set; }

        public int BalanceParry { get; private set; }

        public int BalanceBeParry { get; private set; }

        public int BalancePerfectParry { get; private set; }

        public int BalanceBePerfectParry { get; private set; }

        /// <summary>
        /// Stays null when the skill has no ControlState table or when its type string matches none
        /// of the four handled names.
        /// </summary>
        private ControlState controlState = null;

        public ControlState ControlState
        { 
            get
            {
                return controlState;
            }

            private set
            {
                controlState = value;
            }
        }

        /// <summary>
        /// Damage grows by DamageTolerance for each level above 1 and is capped at MaxDamage.
        /// Example: Damage (100, 150, 20) gives 140 at level 3 and min(180, 150) = 150 at level 5.
        /// There is no lower bound, so level 0 gives 80.
        /// </summary>
        public int GetDamage(int nSkillLevel)
        {
            return Math.Min(MinDamage + DamageTolerance * (nSkillLevel - 1), MaxDamage);
        }

        /// <summary>
        /// Returns false only for a null table; missing keys are left to the Table getters.
        /// </summary>
        public bool Init(int id, Table table)
        {
            if (null == table) return false;

            ID = id;
            
            Desc = table.GetString("Desc");

            HitType = (HitTypes)table.GetInteger("HitType");

            TargetType = (TargetTypes)table.GetInteger("TargetType");

            RepulseDistance = table.GetInteger("RepulseDistance");

            BlockType = (BlockTypes)table.GetInteger("BlockType");

            BlockDistance = table.GetInteger("BlockDistance");

            BlockSmoothTime = table.GetInteger("BlockSmoothTime");

            BeHitEffectID = table.GetInteger("BeHitEffectID");

            BeHitEffectScale = table.GetFloat("BeHitEffectScale");

            BlockEffectID = table.GetInteger("BlockEffectID");

            BlockEffectScale = table.GetFloat("BlockEffectScale");

            ParryEffectID = table.GetInteger("ParryEffectID");

            ParryEffectScale = table.GetFloat("ParryEffectScale");

            PerfectParryEffectID = table.GetInteger("PerfectParryEffectID");

            PerfectParryEffectScale = table.GetFloat("PerfectParryEffectScale");

            BeAttackedDirectionAdjustType = table.GetInteger("BeAttackedDirectionAdjustType");

            BeAttackedVerticalDirection = table.GetInteger("BeAttackedVerticalDirection");

            PlaySpeedOnHit = table.GetFloat("PlaySpeedOnHit");

            PlaySpeedOnHitDuration = table.GetInteger64("PlaySpeedOnHitDuration");

            DeathChooser = table.GetInteger("DeathChooser");

            BlockReboundAttackRate = table.GetFloat("BlockReboundAttackRate");

            PerryReboundAttackRate = table.GetFloat("PerryReboundAttackRate");

            // The int casts drop any fractional part of the Damage values.
            Vector3 v3Damage = table.GetFloat3("Damage");
            MinDamage = (int)v3Damage.X;
            MaxDamage = (int)v3Damage.Y;
            DamageTolerance = (int)v3Damage.Z;

            v3ParryTime = table.GetFloat3("ParryTime");

            BalanceAttack = table.GetInteger("BalanceAttack");

            BalanceBeAttack = table.GetInteger("BalanceBeAttack");

            BalanceBlock = table.GetInteger("BalanceBlock");

            BalanceBeBlock = table.GetInteger("BalanceBeBlock");

            BalanceParry = table.GetInteger("BalanceParry");

            BalanceBeParry = table.GetInteger("BalanceBeParry");

            BalancePerfectParry = table.GetInteger("BalancePerfectParry");

            BalanceBePerfectParry = table.GetInteger("BalanceBePerfectParry");

            // ControlState is a positional list: key "0" names the effect type, and keys "1" to
            // "3" hold its parameters in the order read below.
            Table tabControlState = table.GetTable("ControlState");
            if (null != tabControlState)
            {
                string type = tabControlState.GetString("0");
                if ("GKnockBack" == type)
                {
                    ControlStateKnockBack control = new ControlStateKnockBack();
                    control.Type = ControlStateTypes.GKnockBack;
                    control.Distance = tabControlState.GetFloat("1");
                    control.DurationTime = tabControlState.GetInteger64("2");
                    controlState = control;
                }
                else if ("AKnockBack" == type)
                {
                    ControlStateKnockBackAir control = new ControlStateKnockBackAir();
                    control.Type = ControlStateTypes.AKnockBack;
                    control.Distance = tabControlState.GetFloat("1");
                    controlState = control;
                }
                else if ("KnockDown" == type)
                {
                    ControlStateKnockDown control = new ControlStateKnockDown();
                    control.Type = ControlStateTypes.KnockDown;
                    control.GroundTime = tabControlState.GetInteger64("1");
                    controlState = control;
                }
                else if ("Float" == type)
                {
                    ControlStateFloat control = new ControlStateFloat();
                    control.Type = ControlStateTypes.Float;
                    control.RiseDistance = tabControlState.GetFloat("1");
                    control.RiseVelocity = tabControlState.GetFloat("2");
                    control.GroundBounce = tabControlState.GetInteger("3") == 0 ? false : true;
                    controlState = control;
                }
            }

            return true;
        }
    }

    public class TableList
    {
        /// <summary>
        /// Hit reaction entry for one character type. Sort and BinarySearch rely on its ordering:
        /// vertical direction first, then horizontal direction, then hit type, then character type.
        /// </summary>
        public class BeAttackedData : IComparable
        {
            public string characterType;

            public int beAttackedHorizontalDirection = 0;

            public int beAttackedType = 0;

            public int beAttackedVerticalDirection = 0;

            public long smoothTime = 0;

            public Vector3 animDisplacement;

            /// <summary>
            /// Returns -1 for null or any object that is not a BeAttackedData. smoothTime and
            /// animDisplacement are not compared, so two entries that differ only in those fields
            /// compare equal.
            /// </summary>
            public int CompareTo(object obj)
            {
                BeAttackedData other = obj as BeAttackedData;
                if ( other == null ) return -1;

                if ( this.beAttackedVerticalDirection != other.beAttackedVerticalDirection )
                    return this.beAttackedVerticalDirection.CompareTo(other.beAttackedVerticalDirection);

                if ( this.beAttackedHorizontalDirection != other.beAttackedHorizontalDirection )
                    return this.beAttackedHorizontalDirection.CompareTo(other.beAttackedHorizontalDirection);

                if ( this.beAttackedType != other.beAttackedType )
                    return this.beAttackedType.CompareTo(other.beAttackedType);

                return this.characterType.CompareTo(other.characterType);
            }

            public BeAttackedData() { }
        }

        /// <summary>
        /// Field initializers run before the private constructor body, so these collections already
        /// exist when the constructor calls Load.
        /// </summary>
        private Dictionary<int, SkillState> skillStateDictionary = new Dictionary<int,SkillState>();
        private Dictionary<int,Table> m_mapInterAnim = new Dictionary<int,Table>();
        private List<BeAttackedData> beAttackedDatas = new List<BeAttackedData>();

        /// <summary>
        /// Load's result is ignored here, so if loading fails, Instance keeps whatever was loaded
        /// before the failure.
        /// </summary>
        private TableList() { Load(); }

        /// <summary>
        /// The single shared instance; every static getter reads from it.
        /// </summary>
        public static readonly TableList Instance = new TableList();

        /// <summary>
        /// Clears everything first so a reload does not hit duplicate keys. The loaders run in
        /// order, and the first failure stops the rest; it is logged and Load returns false.
        /// </summary>
        public bool Load()
        {
            try
            {
                UnLoad();

                if (!LoadSkills()) throw new Exception("Load Skills Failed.");
                if (!LoadSkillStates()) throw new Exception("Load Skill States Failed.");
                if (!LoadBeAttackedDatas()) throw new Exception("Load Be Attacked Datas Failed.");
                if (!LoadInteractiveAnimationData()) throw new Exception("Load Interactive Animation Failed.");
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return false;
            }

            return true;
        }

        public void UnLoad()
        {
            skillStateDictionary.Clear();
            m_mapInterAnim.Clear();
            beAttackedDatas.Clear();
        }

        /// <summary>
        /// Returns null for an unknown id, because TryGetValue leaves the out value at its default.
        /// </summary>
        public static SkillState GetSkillState(int id)
        {
            SkillState state;
            Instance.skillStateDictionary.TryGetValue(id, out state);
            return state;
        }

        /// <summary>
        /// Returns the whole template table loaded for a source animation ID, or null.
        /// </summary>
        public static Table GetInteractiveAnimation(int nSrcAnimationID)
        {
            if ( Instance.m_mapInterAnim.ContainsKey(nSrcAnimationID))
                return Instance.m_mapInterAnim[nSrcAnimationID];

            return null;
        }

        /// <summary>
        /// Returns true without loading anything.
        /// </summary>
        private bool LoadSkills()
        {
            return true;
        }

        /// <summary>
        /// skillstate_template.json maps numeric IDs to file paths, and non-numeric keys are
        /// skipped. Each path is appended directly to the working directory, so it must begin with
        /// a path separator. A file that is empty, or that lacks a non-empty "skill" table, aborts
        /// the whole load with false.
        /// </summary>
        private bool LoadSkillStates()
        {
            try
            {
                Table skillTemplate = new Table(Environment.CurrentDirectory + "\\GameWorld\\GameObject\\skillstate_template.json");

                Table.Iterator iterator = skillTemplate.Begin();
                while (iterator != null)
                {
                    int id = 0;
                    string strKey = iterator.GetKey();

                    if (int.TryParse(strKey, out id))
                    {
                        string path = iterator.GetString();
                        Table skill = new Table(Environment.CurrentDirectory + path);
                        if (skill == null || skill.IsEmpty())
                            throw new Exception("Load skill state template failed. ID : " + id + " - path : " + path);
                        
                        Table tableSkill = skill.GetTable("skill");
                        if (tableSkill == null || tableSkill.IsEmpty())
                            throw new Exception("\"skill\" Table dose not found.");

                        SkillState state = new SkillState();
                        // Each state is stored under its key in the index file, not under any ID
                        // inside the skill file itself.
                        if (state.Init(id, tableSkill))
                        {
                            skillStateDictionary.Add(id, state);
                        }
                    }

                    iterator = skillTemplate.Next(iterator);
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Follows the same index-file pattern as LoadSkillStates, but keeps each referenced file
        /// whole, keyed by source animation ID.
        /// </summary>
        private bool LoadInteractiveAnimationData()
        {
            try
            {
                Table tabInstActionTemplate = new Table(Environment.CurrentDirectory + "\\GameWorld\\GameObject\\interanimation_template.json");

                Table.Iterator iterator = tabInstActionTemplate.Begin();
                while (iterator != null)
                {
                    int id = 0;
                    string strKey = iterator.GetKey();

                    if (int.TryParse(strKey, out id))
                    {
                        string path = iterator.GetString();
                        Table tabActionTemplate = new Table(Environment.CurrentDirectory + path);
                        if (tabActionTemplate == null || tabActionTemplate.IsEmpty())
                            throw new Exception("Load skill state template failed. ID : " + id + " - path : " + path);

                        m_mapInterAnim.Add(id, tabActionTemplate);
                    }

                    iterator = tabInstActionTemplate.Next(iterator);
                }
                
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// BeAttacked.json is keyed by character type, and each key holds a table of entries. Empty
        /// characters are skipped. A character whose entries fail to load is logged and skipped
        /// without failing the whole load.
        /// </summary>
        private bool LoadBeAttackedDatas()
        {
            try
            {
                Table tabAllBeAttackData = new Table(Environment.CurrentDirectory + "\\GameWorld\\GameObject\\skill\\BeAttacked\\BeAttacked.json");
                for ( Table.Iterator iteratorCharacter = tabAllBeAttackData.Begin(); iteratorCharacter != null; iteratorCharacter = tabAllBeAttackData.Next(iteratorCharacter))
                {
                    Table tabBeAttackData = iteratorCharacter.GetTable();
                    if ( tabBeAttackData == null || tabBeAttackData.IsEmpty()) 
                        continue;

                    string characterName = iteratorCharacter.GetKey();
                    if ( characterName == null)
                        continue;

                    if ( !LoadBeAttackedDatas(characterName, tabBeAttackData))
                    {
                        Debug.Output(string.Format("Load {0} BeAttacked Data Failed.", characterName));
                        continue;
                    }
                }

                // Sorting must come after every Add, because GetBeAttackedData's binary search
                // only works on this sorted order.
                beAttackedDatas.Sort();
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Appends one BeAttackedData for each non-empty entry. If an exception occurs, entries
        /// already appended for this character stay in the list.
        /// </summary>
        private bool LoadBeAttackedDatas(string characterType, Table beAttackedDatasTable)
        {
            try
            {
                for (Table.Iterator iterator = beAttackedDatasTable.Begin(); iterator != null; iterator = beAttackedDatasTable.Next(iterator))
                {
                    Table tabBeAttackData = iterator.GetTable();
                    if ( tabBeAttackData == null || tabBeAttackData.IsEmpty())
                        continue;

                    BeAttackedData beAttackedData = new BeAttackedData();
                    beAttackedData.characterType = characterType;
                    beAttackedData.beAttackedHorizontalDirection = tabBeAttackData.GetInteger("BeAttackedHorizontalDirection");
                    beAttackedData.beAttackedType = tabBeAttackData.GetInteger("BeAttackedType");
                    beAttackedData.beAttackedVerticalDirection = tabBeAttackData.GetInteger("BeAttackedVerticalDirection");
                    beAttackedData.animDisplacement = tabBeAttackData.GetFloat3("AnimDisplacement");
                    // SmoothTime is read as a 32-bit integer and widened into the long field.
                    beAttackedData.smoothTime = tabBeAttackData.GetInteger("SmoothTime");

                    beAttackedDatas.Add(beAttackedData);
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a probe from the four compared keys and binary searches the sorted list,
        /// returning the match or null. If several entries share all four keys, which of them is
        /// returned is not fixed.
        /// </summary>
        public static BeAttackedData GetBeAttackedData(string characterType, int beAttackedType, int beAttackedHorizontalDirection, int beAttackedVerticalDirection)
        {
            BeAttackedData targetItem = new BeAttackedData();
            targetItem.characterType = characterType;
            targetItem.beAttackedType = beAttackedType;
            targetItem.beAttackedHorizontalDirection = beAttackedHorizontalDirection;
            targetItem.beAttackedVerticalDirection = beAttackedVerticalDirection;

            int index = Instance.beAttackedDatas.BinarySearch(targetItem);
            if (index >= 0 && Instance.beAttackedDatas[index].CompareTo(targetItem) == 0)
                return Instance.beAttackedDatas[index];

            return null;
        }
    }
}
