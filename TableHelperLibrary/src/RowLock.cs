/*
 * Implements cooperative row locking through a lock table. Each lock row there is identified by a
 * table name plus a comma-joined key string, and records the holder's host name and IP address, a
 * version, and the time of the last change. A RowLock instance is tied to one table name and keeps
 * its own IsLocked flag and Version. The holder identity is read once per process in the static
 * constructor and shared by all instances. Lock claims a free or missing lock row, Unlock frees it
 * and raises its version, GetVersion and UpdateVersion read that version back, and the static
 * Clear methods delete lock rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using GameDesignerToolsHelper;

namespace TableHelperLibrary
{
    /// <summary>
    /// 表示行锁
    /// </summary>
    public class RowLock
    {
        private string tableName;
        /// <summary>
        /// Identity of this process, compared against each lock row's UserName and IPAddress.
        /// </summary>
        private static string userName;
        private static string ipAddress;

        /// <summary>
        /// 获取一个值，该值指示当前行是否已被锁定
        /// </summary>
        public bool IsLocked { get; private set; }

        /// <summary>
        /// 获取行的锁定版本
        /// </summary>
        public int Version { get; private set; }

        #region Constructor

        /// <summary>
        /// 构造RowLock对象
        /// </summary>
        /// <param name="tableName">数据表名称</param>
        public RowLock(string tableName)
        {
            this.tableName = tableName;
            Init();
        }

        static RowLock()
        {
            userName = Helper.GetHostName();
            ipAddress = Helper.GetIPAddress();
        }
        #endregion
        #region Methods

        private void Init()
        {
        }

        public void Uninit()
        {
        }

        /// <summary>
        /// 清除当前用户锁定
        /// </summary>
        public static int ClearUserLock()
        {
            // Deletes every lock row held by this host name and IP, for all tables.
            string sql = $"DELETE FROM {Utils.ApplicationSetting.LockRowInfoTableName} WHERE IPAddress = '{ipAddress}' AND UserName = '{userName}'";
            return TableHelper.ExecuteCommand("sys_lock_row", sql);
        }

        /// <summary>
        /// 清除截止日期之前的所有锁定
        /// </summary>
        public static void ClearLock(DateTime endTime)
        {
            // Deletes rows last changed before endTime, whether they are held or free.
            string sql = $"DELETE FROM {Utils.ApplicationSetting.LockRowInfoTableName} WHERE OperateTime < '{GameDesignerToolsHelper.Helper.GetFormattedDateTimeDisplayString(endTime)}'";
            TableHelper.ExecuteCommand("sys_lock_row", sql);
        }

        /// <summary>
        /// 清除指定时间段内的所有锁定
        /// </summary>
        public static void ClearLock(DateTime beginTime, DateTime endTime)
        {
            string beginTimeFormattedString = Helper.GetFormattedDateTimeDisplayString(beginTime);
            string endTimeFormattedString = Helper.GetFormattedDateTimeDisplayString(endTime);
            string sql = $"DELETE FROM {Utils.ApplicationSetting.LockRowInfoTableName} WHERE OperateTime BETWEEN '{beginTimeFormattedString}' AND '{endTimeFormattedString}'";
            TableHelper.ExecuteCommand("sys_lock_row", sql);
        }

        /// <summary>
        /// 清除空白的锁定
        /// </summary>
        public static int ClearEmptyLock()
        {
            // Unlock leaves freed rows with a null IPAddress, so this removes them.
            string sql = $"DELETE FROM {Utils.ApplicationSetting.LockRowInfoTableName} WHERE IPAddress IS NULL";
            return TableHelper.ExecuteCommand("sys_lock_row", sql);
        }

        /// <summary>
        /// Joins keys with commas, so {5, "a"} gives "5,a". Callers reject null or empty arrays
        /// first, because the final Remove needs at least one character.
        /// </summary>
        private string GetKeyString(object[] keys)
        {
            StringBuilder builder = new StringBuilder();
            foreach (object key in keys)
            {
                builder.Append(string.Format("{0},", key));
            }
            builder.Remove(builder.Length - 1, 1);
            return builder.ToString();
        }

        private DataTable GetLockInfoTable(object[] keys)
        {
            string keyString = GetKeyString(keys);
            // Single quotes in the key string are doubled so it fits the quoted SQL literal. The
            // match needs both this instance's table name and the key string.
            string sql = $"SELECT * FROM {Utils.ApplicationSetting.LockRowInfoTableName} WHERE TableName = '{tableName}' AND KeyString = '{keyString.Replace("'", "''")}'";
            DataTable dt = TableHelper.GetDataTable("sys_lock_row", sql);
            return dt;
        }

        /// <summary>
        /// 锁定行
        /// </summary>
        /// <param name="keys">按顺序排列的主键名称数组，不能为空</param>
        /// <param name="lockUserName">锁定者用户</param>
        /// <returns>如果成功锁定则返回true；否则返回false</returns>
        public bool Lock(object[] keys, out string lockUserName)
        {
            // Stays null for invalid keys or a new lock. Otherwise it takes the UserName in the
            // existing row, so a false return tells the caller who holds the lock.
            lockUserName = null;
            if (keys == null || keys.Length == 0)
                return false;
            // IsLocked is one flag per instance, not per key, so once it is set, Lock returns true
            // for any keys without querying.
            if (IsLocked)
                return true;
            using (DataTable dt = GetLockInfoTable(keys))
            {
                DataRow row = null;
                if (dt.Rows.Count > 0)
                {
                    row = dt.Rows[0];
                    // These locals hide the static fields of the same names, which is why the
                    // static fields are written as RowLock.ipAddress and userName.
                    string ipAddress = row["IPAddress"] as string ?? "";
                    lockUserName = row["UserName"] as string ?? "";
                    // An empty IPAddress means the row is free, so it is claimed with the existing
                    // Version kept.
                    if (string.IsNullOrEmpty(ipAddress))
                    {
                        row["UserName"] = userName;
                        row["IPAddress"] = RowLock.ipAddress;
                        row["OperateTime"] = DateTime.Now;
                        TableHelper.SaveTable(dt);
                    }
                    else if (ipAddress != RowLock.ipAddress || lockUserName != userName)
                    {
                        return false;
                    }
                }
                else
                {
                    // The first lock on a key creates its row with Version 1.
                    row = dt.NewRow();
                    row["TableName"] = tableName;
                    row["KeyString"] = GetKeyString(keys);
                    row["UserName"] = userName;
                    row["IPAddress"] = RowLock.ipAddress;
                    row["Version"] = 1;
                    row["OperateTime"] = DateTime.Now;
                    dt.Rows.Add(row);
                    TableHelper.SaveTable(dt);
                }
                // The local Version always comes from the lock row, whether new, claimed or
                // already held by this process.
                Version = Helper.GetDatabaseIntValue(row["Version"], 0);
            }
            IsLocked = true;
            return true;
        }

        /// <summary>
        /// 解锁行
        /// </summary>
        /// <param name="keys">用于解锁的主键名称数组</param>
        /// <returns>如果主键数组有效则返回true；否则返回false</returns>
        public bool Unlock(object[] keys)
        {
            if (keys == null || keys.Length == 0) return false;
            // An instance that holds no lock returns true without touching the database.
            if (!IsLocked) return true;
            using (DataTable dt = GetLockInfoTable(keys))
            {
                // If the row is missing, or held by someone else (checked below), only the local
                // flag is cleared and the row is left alone.
                if (dt.Rows.Count == 0)
                {
                    IsLocked = false;
                    return true;
                }
                DataRow row = dt.Rows[0];
                string ipAddress = row["IPAddress"] as string ?? "";
                string userName = row["UserName"] as string ?? "";
                if (!string.IsNullOrEmpty(ipAddress))
                {
                    if (ipAddress != RowLock.ipAddress || userName != RowLock.userName)
                    {
                        IsLocked = false;
                        return true;
                    }
                }
                // Freeing raises the version, for example from 3 to 4, and keeps the row with a
                // null holder. A Version saved earlier then differs from GetVersion once an unlock
                // has happened.
                Version++;
                row["IPAddress"] = DBNull.Value;
                row["UserName"] = DBNull.Value;
                row["Version"] = Version;
                row["OperateTime"] = DateTime.Now;
                TableHelper.SaveTable(dt);
            }
            IsLocked = false;
            return true;
        }

        /// <summary>
        /// 获取锁定表的指定主键行对应的版本，如果内部没有记录，则返回0
        /// </summary>
        public int GetVersion(object[] keys)
        {
            // No matching row, or a null Version, reads as 0.
            if (keys == null || keys.Length == 0) return 0;
            string keyString = GetKeyString(keys);
            string sql = $"SELECT Version FROM {Utils.ApplicationSetting.LockRowInfoTableName} WHERE TableName = '{tableName}' AND KeyString = '{keyString.Replace("'", "''")}'";
            object obj = TableHelper.ExecuteCommandWithResult("sys_lock_row", sql);
            int version = Helper.GetDatabaseIntValue(obj, 0);
            return version;
        }

        /// <summary>
        /// 获取锁定表的指定主键行对应的用户名，如果内部没有记录，则返回空
        /// </summary>
        public string GetLockUserName(object[] keys)
        {
            if (keys == null || keys.Length == 0) return "";
            string keyString = GetKeyString(keys);
            string sql = $"SELECT UserName FROM {Utils.ApplicationSetting.LockRowInfoTableName} WHERE TableName = '{tableName}' AND KeyString = '{keyString.Replace("'", "''")}'";
            object obj = TableHelper.ExecuteCommandWithResult("sys_lock_row", sql);
            // A missing row and a freed row, whose UserName is DBNull, both give an empty string.
            string userName = obj as string ?? "";
            return userName;
        }

        /// <summary>
        /// 从锁定表更新版本
        /// </summary>
        public void UpdateVersion(object[] keys)
        {
            // Refreshes the local Version from the lock table without locking or changing
            // IsLocked.
            Version = GetVersion(keys);
        }
        #endregion
    }
}
