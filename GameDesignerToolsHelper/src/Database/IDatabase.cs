/*
 * Base class for the database wrappers, with a factory that picks the MySQL or SQL Server
 * subclass. Each virtual member has a do-nothing default (false, null, 0 or an empty string), so a
 * subclass overrides only what it supports and callers get the default for the rest. GetTableName
 * is shared by the subclasses to name the tables they return.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;

namespace GameDesignerToolsHelper.Database
{
    /// <summary>
    /// 数据库接口（实现支持SqlServer，MySQL等数据库）
    /// </summary>
    public class IDatabase
    {
        public enum DatabaseType
        {
            SqlServer,
            MySql,
        }

        /// <summary>
        /// Any value outside the two listed types yields null.
        /// </summary>
        public static IDatabase CreateDatabase(DatabaseType dbtype)
        {
            switch (dbtype)
            {
                case DatabaseType.MySql:
                    return new MySqlDatabase();

                case DatabaseType.SqlServer:
                    return new SqlServerDatabase();
            }
            return null;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="connextString"></param>
        /// <returns></returns>
        public virtual bool Init(string connextString)
        {
            return false;
        }

        /// <summary>
        /// 从数据库中获取数据
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public virtual DataTable GetDataTable(string sql)
        {
            return null;
        }

        public virtual int ExecuteCmd(string sql)
        {
            return 0;
        }

        public virtual int ExecuteCmd(string sql, string strParameterName, object value)
        {
            return 0;
        }

        public virtual int SaveTable(DataTable dt, string sql)
        {
            return 0;
        }

        /// <summary>
        /// Takes the text after the first whole word "from" in any case, skipping one more
        /// character and then any leading spaces and '['. The name ends at ']' or at a space before
        /// it. "select * from [Items] where id=1" gives "Items", and "select * from Items where x"
        /// stops at the space. With no "from", the failed match has index 0, so the name starts at
        /// the sixth character.
        /// </summary>
        public string GetTableName(string sql)
        {
            //用简单的方式查找
            string tablename = sql.Substring(Regex.Match(sql, @"\bfrom\b", RegexOptions.IgnoreCase).Index + 5).TrimStart(new char[] { ' ','['});
            int idx = tablename.IndexOf(']');
            if (idx == -1)
            {
                idx = tablename.IndexOf(' ');
                if (idx != -1)
                {
                    tablename = tablename.Substring(0, idx);
                }
            }
            else
            {
                // With a bracket present, a space inside the brackets still ends the name, e.g.
                // "[My Table]" yields "My".
                int idx2 = tablename.IndexOf(' ', 0, idx);
                if (idx2 != -1)
                {
                    tablename = tablename.Substring(0, idx2);
                }
                else
                {
                    tablename = tablename.Substring(0, idx);
                }
            }
            return tablename;
        }

        /// <summary>
        /// 销毁数据库
        /// </summary>
        public virtual void Uninit()
        {
        }

        /// <summary>
        /// 获取数据库的名称
        /// </summary>
        /// <returns></returns>
        public virtual string GetDatabaseName()
        {
            return string.Empty;
        }

        /// <summary>
        /// 锁表
        /// </summary>
        public virtual void LockTable(string tabname)
        {
        }

        /// <summary>
        /// 解锁
        /// </summary>
        public virtual void UnlockTable()
        {
        }
    }
}
