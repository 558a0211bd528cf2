/*
 * Maps user identifiers to a Chinese name and a gender. The data is loaded on first use from the
 * user authority table into two static dictionaries keyed by lowercase id. GetChineseName and
 * GetGender each trigger that load, then look up the lowercased input and return the input itself
 * when nothing matches. Uninit and Refresh drop both dictionaries, so the next lookup queries the
 * database again.
 */
using System.Collections.Generic;
using System.Data;

namespace TableHelperLibrary
{
    public static class UserInfoHelper
    {
        /// <summary>
        /// Keys are the lowercased userid entries and usernames, and a later row overwrites an
        /// earlier one with the same key; null means not loaded.
        /// </summary>
        private static Dictionary<string, string> chineseNameDic;
        private static Dictionary<string, string> genderDic;

        private static void InitChineseNameAndGenderDic()
        {
            // Loading happens once; Uninit sets both dictionaries back to null so that a later
            // lookup loads them again.
            if (chineseNameDic != null || genderDic != null)
            {
                return;
            }

            chineseNameDic = new Dictionary<string, string>();
            genderDic = new Dictionary<string, string>();

            string sqlString = $"SELECT userid, username, chinesename, gender FROM {Authorization.UserAuthorityTableName} WHERE chinesename IS NOT NULL";
            DataTable table = _TableHelper.GetDataTable(Authorization.UserAuthorityTableName, sqlString, TableHelper.HeadDatabaseName);
            foreach (DataRow row in table.Rows)
            {
                // The as-cast yields null for DBNull cells, which the IsNullOrEmpty checks below
                // treat like empty strings.
                string userid = row["userid"] as string;
                string username = row["username"] as string;
                string chineseName = row["chinesename"] as string;
                string gender = row["gender"] as string;

                if (string.IsNullOrEmpty(userid) || string.IsNullOrEmpty(username))
                {
                    continue;
                }

                string lowerUserid = userid.ToLower();
                // One userid cell may hold several comma-separated ids, e.g. "Ab,cd," adds keys
                // "ab" and "cd", and the empty piece after the trailing comma is skipped.
                foreach (string id in lowerUserid.Split(','))
                {
                    if (string.IsNullOrEmpty(id))
                    {
                        continue;
                    }
                    if (!string.IsNullOrEmpty(chineseName))
                    {
                        chineseNameDic[id] = chineseName;
                    }
                    if (!string.IsNullOrEmpty(gender))
                    {
                        genderDic[id] = gender;
                    }
                }

                // The lowercased username becomes one more key carrying the same name and gender
                // as the ids of this row.
                if (!string.IsNullOrEmpty(chineseName))
                {
                    chineseNameDic[username.ToLower()] = chineseName;
                }
                if (!string.IsNullOrEmpty(gender))
                {
                    genderDic[username.ToLower()] = gender;
                }
            }
            table.Dispose();
        }

        public static void Uninit()
        {
            chineseNameDic?.Clear();
            chineseNameDic = null;

            genderDic?.Clear();
            genderDic = null;
        }
        public static void Refresh()
        {
            // Only clears the cache; the reload happens on the next GetChineseName or GetGender
            // call.
            Uninit();
        }

        public static string GetChineseName(string machineName)
        {
            if (string.IsNullOrEmpty(machineName))
            {
                return machineName;
            }

            InitChineseNameAndGenderDic();

            if (chineseNameDic.ContainsKey(machineName.ToLower()))
            {
                return chineseNameDic[machineName.ToLower()];
            }

            // Without a match the input comes back unchanged, in its original casing.
            return machineName;
        }

        public static string GetGender(string machineName)
        {
            if (string.IsNullOrEmpty(machineName))
            {
                return machineName;
            }

            InitChineseNameAndGenderDic();

            if (genderDic.ContainsKey(machineName.ToLower()))
            {
                return genderDic[machineName.ToLower()];
            }

            // Same fallback as GetChineseName: an unknown id returns the id itself, not a gender
            // value.
            return machineName;
        }
    }
}
