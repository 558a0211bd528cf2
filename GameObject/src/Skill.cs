/*
 * Wraps one skill loaded from a template file and exposes its data as typed properties and lookup
 * methods. The constructor turns the template ID into a file path through a shared index table. It
 * loads that file, puts the name and the "skill" subtable into a table obtained from
 * Script.GameWorld, and keeps that subtable in kvSkill. Nearly every property and query then reads
 * kvSkill or kvTable by a fixed key. When the backing table is null, a getter logs an error and
 * returns 0, false, an empty string or a default vector. ReLoad replaces the shared index, so
 * constructions made after it use the new paths.
 */
using System;
using System.Text;
using Script;
using Math = Mathematics;

namespace GameObject
{
    public class Skill
    {
        /// <summary>
        /// Returns the same value as name, so it falls back to an empty string when kvTable is
        /// missing.
        /// </summary>
        public string SkillName { get { return name; } }
        public string SkillDes
        {
            get
            {
                // Starts empty so that a missing kvSkill still yields an empty description after
                // the error is logged.
                string strDes = "";

                if( kvSkill != null )
                {
                    // The description is stored under the "Desc" key of the skill subtable.
                    strDes += kvSkill.GetString("Desc");
                }
                else
                {
                    Debug.Error("Get skill des is ERROR !");
                }

                return strDes;
            }
        }

        public bool IsAnimationPlaying { get; set; }

        public string StarManAnimation
        {
            get
            {
                // SkillMgr uses this value as the key of its animation dictionary, so the empty
                // string returned on failure also becomes such a key.
                if( kvSkill != null )
                {
                    return kvSkill.GetString("StarManAnimation");
                }
                else
                {
                    Debug.Error("Get skill StarManAnimation is ERROR !");
                }

                return "";
            }
        }

        #region Skill Table Attribute

        /// <summary>
        /// Holds the object created by Script.GameWorld in the constructor; it carries the name,
        /// the "csid" value read by ID, and the "skill" subtable.
        /// </summary>
        private Table kvTable = null;
        /// <summary>
        /// The "skill" subtable as read back from kvTable; it stays null if construction failed,
        /// and then every getter below logs and returns its default.
        /// </summary>
        private Table kvSkill = null;

        /// <summary>
        /// 技能名字
        /// </summary>
        public string name
        {
            get
            {
                if ( kvTable != null)
                {
                    return kvTable.GetString("name");
                }
                else
                {
                    Debug.Error("Get skill name is ERROR !");                    
                }

                return "";
            }

            // Private and used only by the constructor; it writes into kvTable, not into the
            // loaded template file.
            private set
            {
                if ( kvTable != null)
                {
                    kvTable.Set("name", value);
                }
                else
                    Debug.Error("Set skill name is ERROR !");
            }
        }

        /// <summary>
        /// 技能ID
        /// </summary>
        public UInt64 ID
        {
            get
            {
                if (kvTable != null)
                {
                    // This class never writes "csid", so the value is whatever kvTable holds; the
                    // signed 64-bit value is cast to UInt64.
                    return (UInt64)kvTable.GetInteger64("csid");
                }
                else
                {
                    Debug.Error("Get skill ID is ERROR !");
                }

                return 0;
            }
        }

        /// <summary>
        /// 技能模板ID
        /// </summary>
        public int templateID
        {
            get
            {
                if ( kvSkill != null)
                {
                    return kvSkill.GetInteger("templateID");
                }
                else
                {
                    Debug.Error("Get skill templateID is ERROR !");                    
                }

                return 0;
            }

            private set
            {
                if ( kvSkill != null)
                {
                    // Records the ID the skill was constructed with in kvSkill, so it can only
                    // succeed after kvSkill has been assigned.
                    kvSkill.Set("templateID", value);
                }
                else
                    Debug.Error("Set skill templateID is ERROR !");
            }
        }

        /// <summary>
        /// 技能等级
        /// </summary>
        public int Level
        {
            get
            {
                if ( kvSkill != null)
                {
                    // The data key is lowercase "level".
                    return kvSkill.GetInteger("level");
                }
                else
                {
                    Debug.Error("Get skill level is ERROR !");                    
                }

                return 0;
            }

            private set
            {
                if ( kvSkill != null)
                {
                    kvSkill.Set("level", value);
                }
                else
                    Debug.Error("Set skill level is ERROR !");
            }
        }


        /// <summary>
        /// 技能CD
        /// </summary>
        public int CD
        {
            get
            {
                if (kvSkill != null)
                {
                    // SkillMgr does not read this value; its cooldown logic works only with
                    // currentCD and reSetCD.
                    return kvSkill.GetInteger("CD");
                }
                else
                {
                    Debug.Error("Get skill CD is ERROR !");
                }

                return 0;
            }
        }

        /// <summary>
        /// Remaining cooldown stored in kvSkill; SkillMgr.SkillCDMgr lowers it by one per tick down
        /// to 0, and CheckSkillCD treats exactly 0 as ready.
        /// </summary>
        public int currentCD
        {
            get
            {
                if (kvSkill != null)
                {
                    return kvSkill.GetInteger("currentCD");
                }
                else
                {
                    Debug.Error("Get skill currentCD is ERROR !");
                }

                return 0;
            }
            set
            {
                if (kvSkill != null)
                {
                    kvSkill.Set("currentCD", value);
                }
                else
                    Debug.Error("Get skill currentCD is ERROR !");
            }
        }

        /// <summary>
        /// The value SkillMgr.ResetSkillCD copies into currentCD for every managed skill.
        /// </summary>
        public int reSetCD
        {
            get
            {
                if (kvSkill != null)
                {
                    return kvSkill.GetInteger("reSetCD");
                }
                else
                {
                    Debug.Error("Get skill reSetCD is ERROR !");
                }

                return 0;
            }
            set
            {
                if (kvSkill != null)
                {
                    kvSkill.Set("reSetCD", value);
                }
                else
                    Debug.Error("Get skill reSetCD is ERROR !");
            }        
        }

        /// <summary>
        /// 技能最小半径
        /// </summary>
        public int MinRadius
        {
            get
            {
                if ( kvSkill != null)
                {
                    // The data keys are spelled "Minradius" and "Maxradius" with a lowercase r;
                    // SkillMgr.CheckSkillRadius treats both bounds as exclusive.
                    return kvSkill.GetInteger("Minradius");
                }
                else
                {
                    Debug.Error("Get skill Minradius is ERROR !");                    
                }

                return 0;
            }
        }

        /// <summary>
        /// 技能最大半径
        /// </summary>
        public int MaxRadius
        {
            get
            {
                if ( kvSkill != null)
                {
                    return kvSkill.GetInteger("Maxradius");
                }
                else
                {
                    Debug.Error("Get skill Maxradius is ERROR !");                    
                }

                return 0;
            }
        }

        /// <summary>
        /// 消耗血量
        /// </summary>
        public int CostHP
        {
            get
            {
                if ( kvSkill != null)
                {
                    // Both costs live in a "Cost" subtable; a missing kvSkill and a missing "Cost"
                    // table both fall through to the logged error and 0.
                    Table hpTable = kvSkill.GetTable("Cost");
                    if ( hpTable != null )
                    {
                        return hpTable.GetInteger("HP");
                    }
                }

                Debug.Error("Get skill CostHP is ERROR !");                    
                return 0;
            }
        }

        /// <summary>
        /// 消耗蓝量
        /// </summary>
        public int CostMP
        {
            get
            {
                if ( kvSkill != null)
                {
                    // Same "Cost" subtable as CostHP, read under "MP".
                    Table hpTable = kvSkill.GetTable("Cost");
                    if ( hpTable != null )
                    {
                        return hpTable.GetInteger("MP");
                    }
                }

                Debug.Error("Get skill CostMP is ERROR !");                    
                return 0;
            }
        }

        /// <summary>
        /// 是否会暴击 1为能,0为不能
        /// </summary>
        public bool CriticalStrike
        {
            get
            {
                if ( kvSkill != null)
                {
                    // Only the value 1 counts as true; any other stored number, such as 2, reads
                    // as false.
                    return kvSkill.GetInteger("CriticalStrike") == 1;
                }
                else
                {
                    Debug.Error("Get skill CriticalStrike is ERROR !");                    
                }

                return false;
            }
            set
            {
                if ( kvSkill != null)
                {
                    // Writes the flag back in the 1/0 form the getter expects.
                    kvSkill.Set("CriticalStrike", value ? 1 : 0);
                }
                else
                    Debug.Error("Get skill CriticalStrike is ERROR !");                    
            }
        }

        /// <summary>
        /// 技能释放到命中的位移
        /// </summary>
        public Math.Vector3 AnimDisplacementToTarget
        {
            get
            {
                if ( kvSkill != null)
                {
                    // Read as a three-component float value; a missing kvSkill gives a
                    // default-constructed vector.
                    return kvSkill.GetFloat3("AnimDisplacementToTarget");
                }
                else
                {
                    Debug.Error("Get skill AnimDisplacementToTarget is ERROR !");                    
                }

                return new Math.Vector3();
            }
        }

        /// <summary>
        /// Reads kvSkill[section][AttributeTypeName][paramCount], where section is the enum value's
        /// name. For example, ToDestAndRollback with name "A" and paramCount 2 reads
        /// kvSkill["ToDestAndRollback"]["A"]["2"]. Any nonzero integer is reported as true.
        /// </summary>
        public bool GetAttributeTypeBoolValue(SkillAttributeType type, string AttributeTypeName, int paramCount)
        {
            try
            {
                if ( kvSkill != null)
                {
                    Table table = null;
                    // An enum value outside these four cases leaves table null, so the method
                    // falls through to false.
                    switch (type)
                    {
                        case SkillAttributeType.ToSelfAndRollback:
                            table = kvSkill.GetTable("ToSelfAndRollback");
                            break;
                        case SkillAttributeType.ToSelfAndNotRollback:
                            table = kvSkill.GetTable("ToSelfAndNotRollback");
                            break;
                        case SkillAttributeType.ToDestAndRollback:
                            table = kvSkill.GetTable("ToDestAndRollback");
                            break;
                        case SkillAttributeType.ToDestAndNotRollback:
                            table = kvSkill.GetTable("ToDestAndNotRollback");
                            break;
                    }

                    if ( table != null )
                    {
                        // The parameter index is turned into a string key, so entries are looked
                        // up as "0", "1" and so on.
                        Table rTable = table.GetTable(AttributeTypeName);
                        if (rTable != null)
                            return rTable.GetInteger(paramCount.ToString()) == 0 ? false : true;
                    }
                }

                return false;
            }
            catch (Exception e)
            {
                // Exceptions from the lookups are logged through Debug.Output rather than
                // Debug.Error and become the default result.
                Debug.Output(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Same three-level lookup as GetAttributeTypeBoolValue, but returns the stored integer, or
        /// 0 when any level is missing or a lookup throws.
        /// </summary>
        public int GetAttributeTypeIntValue(SkillAttributeType type, string AttributeTypeName, int paramCount)
        {
            try
            {
                if ( kvSkill != null)
                {
                    Table table = null;
                    switch (type)
                    {
                        case SkillAttributeType.ToSelfAndRollback:
                            table = kvSkill.GetTable("ToSelfAndRollback");
                            break;
                        case SkillAttributeType.ToSelfAndNotRollback:
                            table = kvSkill.GetTable("ToSelfAndNotRollback");
                            break;
                        case SkillAttributeType.ToDestAndRollback:
                            table = kvSkill.GetTable("ToDestAndRollback");
                            break;
                        case SkillAttributeType.ToDestAndNotRollback:
                            table = kvSkill.GetTable("ToDestAndNotRollback");
                            break;
                    }

                    if ( table != null )
                    {
                        Table rTable = table.GetTable(AttributeTypeName);
                        if( rTable != null )
                            return rTable.GetInteger(paramCount.ToString());
                    }
                }

                return 0;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return 0;
            }
        }

        /// <summary>
        /// Same lookup again, read as a float; 0f covers every missing level and any exception.
        /// </summary>
        public float GetAttributeTypeFloatValue(SkillAttributeType type, string AttributeTypeName, int paramCount)
        {
            try
            {
                if ( kvSkill != null)
                {
                    Table table = null;
                    switch (type)
                    {
                        case SkillAttributeType.ToSelfAndRollback:
                            table = kvSkill.GetTable("ToSelfAndRollback");
                            break;
                        case SkillAttributeType.ToSelfAndNotRollback:
                            table = kvSkill.GetTable("ToSelfAndNotRollback");
                            break;
                        case SkillAttributeType.ToDestAndRollback:
                            table = kvSkill.GetTable("ToDestAndRollback");
                            break;
                        case SkillAttributeType.ToDestAndNotRollback:
                            table = kvSkill.GetTable("ToDestAndNotRollback");
                            break;
                    }

                    if ( table != null )
                    {
                        Table rTable = table.GetTable(AttributeTypeName);
                        if (rTable != null)
                            return rTable.GetFloat(paramCount.ToString());
                    }
                }

                return 0f;
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
                return 0f;
            }
        }
        #endregion

        #region Skill Template

        /// <summary>
        /// Index shared by every Skill, mapping template ID strings to file paths; the constructor
        /// loads it lazily and ReLoad replaces it.
        /// </summary>
        static Table skillTemplateList = null;

        /// <summary>
        /// Rebuilds the index unconditionally; Skill objects that already exist keep their kvTable
        /// and kvSkill references.
        /// </summary>
        public static void ReLoad()
        {
            skillTemplateList = new Table(Environment.CurrentDirectory + "\\GameWorld\\GameObject\\skill_template.json");
            Debug.Output("**************Skill Reload Complete !**************");
        }

        /// <summary>
        /// The steps depend on each other in this order: the index gives the path, and the loaded
        /// file gives the name and the "skill" subtable. kvTable must exist before name can be set,
        /// and kvSkill must be read back before templateID can be set. Every failure is thrown to
        /// the local catch and only logged, so the object is still created, possibly with null
        /// tables.
        /// </summary>
        public Skill(int _templateID)
        {
            try
            {
                if ( skillTemplateList == null )
                {
                    skillTemplateList = new Table(Environment.CurrentDirectory + "\\GameWorld\\GameObject\\skill_template.json");
                }
                // The template ID is used as a string key, so 1001 looks up "1001". The resulting
                // path is appended to the current directory as it is, so it must start with its
                // own separator, as the fixed index path does.
                string path = skillTemplateList.GetString(_templateID.ToString());

                Table templateList = new Table(Environment.CurrentDirectory + path);

                // An empty loaded table is treated as a load failure.
                if (templateList == null || templateList.IsEmpty())
                {
                    throw new Exception("Load skill template fail ! ID : " + _templateID.ToString() + " - path : " + path);
                }

                // Obtains the object table that backs name and ID; it must exist before any setter
                // in this block runs.
                kvTable = Script.GameWorld.Instance.CreateObject(0u);

                if ( kvTable != null )
                {
                    string _name = templateList.GetString("name");

                    name = _name;

                    Table skillTable = templateList.GetTable("skill");

                    kvTable.Set("skill", skillTable);

                    // kvSkill is taken back from kvTable rather than from skillTable, so writes
                    // through the setters go to the table held under kvTable.
                    kvSkill = kvTable.GetTable("skill");

                    if ( kvSkill != null)
                    {
                        templateID = _templateID;
                    }
                    else
                    {
                        throw new Exception("Load skill Table is empty ! ID : " + _templateID.ToString() + " - path : " + path);
                    }
                }
                else
                {
                    throw new Exception("Create empty Table is fail ! ID : " + _templateID.ToString() + " - path : " + path);
                }
            }
            catch (Exception e)
            {
                Debug.Output(e.ToString());
            }
        }

        /// <summary>
        /// Returns the integer stored under the index string in "SkillStateTime", for example key
        /// "2" for nIndex 2. It returns -1 when the table is missing, empty or lacks that key.
        /// kvSkill is used without a null check, so this needs a successful construction.
        /// </summary>
        public int GetSkillStateTime(int nIndex)
        {
            Table skillStateTimeTable = kvSkill.GetTable("SkillStateTime");
            if (skillStateTimeTable == null || skillStateTimeTable.IsEmpty())
                return -1;

            if (!skillStateTimeTable.Has(nIndex.ToString()))
                return -1;

            return skillStateTimeTable.GetInteger(nIndex.ToString());        //读取数据
        }

        /// <summary>
        /// Returns the entry count of "SkillStateTime" as given by GetCount, or 0 when that table
        /// is missing or empty.
        /// </summary>
        public uint GetSkillStateTimeCount()
        {
            Table skillStateTimeTable = kvSkill.GetTable("SkillStateTime");
            if (skillStateTimeTable == null || skillStateTimeTable.IsEmpty())
                return 0;

            return skillStateTimeTable.GetCount();
        }

        /// <summary>
        /// A missing or empty "BlockType" yields 0, while GetDodgeType yields -1 in the same case.
        /// Unlike GetSkillStateTime, neither method checks that the index key exists.
        /// </summary>
        public int GetBlockType(int nIndex)
        {
            Table skillBlockTable = kvSkill.GetTable("BlockType");
            if (skillBlockTable == null || skillBlockTable.IsEmpty())
                return 0;

            return skillBlockTable.GetInteger(nIndex.ToString());        //读取数据
        }

        public int GetDodgeType(int nIndex)
        {
            Table skillBlockTable = kvSkill.GetTable("DodgeType");
            if (skillBlockTable == null || skillBlockTable.IsEmpty())
                return -1;

            return skillBlockTable.GetInteger(nIndex.ToString());        //读取数据
        }

        /// <summary>
        /// Reads "AdjustAngle" directly, with no null check or fallback value.
        /// </summary>
        public int GetAdjustAngle()
        {
            return kvSkill.GetInteger("AdjustAngle");
        }

        #endregion
    }
}
