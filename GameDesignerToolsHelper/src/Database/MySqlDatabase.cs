/*
 * MySQL implementation of IDatabase around one connection that Init creates and Uninit releases.
 * Every query first passes through TranslateSql, which turns SQL Server brackets and "top n" into
 * MySQL backticks and "limit n". Commands and table saves open the connection when it is closed
 * and close it again in a finally block, so the connection does not stay open between these calls.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;

namespace GameDesignerToolsHelper.Database
{
    class MySqlDatabase : IDatabase
    {
        private MySqlConnection _conn;

        #region 重载基类方法

        public override bool Init(string connectionString)
        {
            // The connection is only constructed here. Init reports true without checking the
            // connection string.
            _conn = new MySqlConnection(connectionString);
            return true;
        }

        public override DataTable GetDataTable(string sql)
        {
            if (_conn == null)
            {
                return null;
            }

            sql = TranslateSql(sql);
            // The adapter opens and closes a closed connection itself, so no explicit Open is
            // needed here.
            MySqlDataAdapter adapter = new MySqlDataAdapter(sql, _conn);
            DataTable table = new DataTable();
            adapter.Fill(table);
            table.TableName = GetTableName(sql);
            return table;
        }

        public override int ExecuteCmd(string sql)
        {
            sql = TranslateSql(sql);
            if ((_conn.State == ConnectionState.Closed))
            {
                _conn.Open();
            }
            try
            {
                MySqlCommand cmd = new MySqlCommand(sql, _conn);
                return cmd.ExecuteNonQuery();
            }
            finally
            {
                if (_conn.State == ConnectionState.Open)
                {
                    _conn.Close();
                }
            }
        }

        public override int ExecuteCmd(string sql, string strParameterName, object value)
        {
            sql = TranslateSql(sql);
            if ((_conn.State == ConnectionState.Closed))
            {
                _conn.Open();
            }
            try
            {
                MySqlCommand cmd = new MySqlCommand(sql, _conn);
                // Binds one value to the named placeholder, so the value need not be written into
                // the sql text.
                cmd.Parameters.AddWithValue(strParameterName, value);
                return cmd.ExecuteNonQuery();
            }
            finally
            {
                if (_conn.State == ConnectionState.Open)
                {
                    _conn.Close();
                }
            }
        }

        public override int SaveTable(DataTable dt, string sql)
        {
            sql = TranslateSql(sql);
            int retValue = 0;
            if ((_conn.State == ConnectionState.Closed))
            {
                _conn.Open();
            }
            try
            {
                MySqlDataAdapter updateAdapater = new MySqlDataAdapter(sql, _conn);
                // AddWithKey loads the key columns, which the command builder needs to build
                // UPDATE and DELETE commands that match rows.
                updateAdapater.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                //自动匹配出需要的命令
                MySqlCommandBuilder autoCmdBuilder = new MySqlCommandBuilder(updateAdapater);
                try
                {
                    updateAdapater.UpdateCommand = autoCmdBuilder.GetUpdateCommand();
                    updateAdapater.DeleteCommand = autoCmdBuilder.GetDeleteCommand();
                }
                catch (InvalidOperationException)
                {
                    //表没有主键时无法生成更新和删除命令，只做插入
                }
                updateAdapater.InsertCommand = autoCmdBuilder.GetInsertCommand();
                // Update sends an INSERT, UPDATE or DELETE for each row according to its RowState
                // and returns the number of affected rows. AcceptChanges then marks all rows
                // unchanged, so a second save does not send them again.
                retValue = updateAdapater.Update(dt);
                dt.AcceptChanges();
                return retValue;
            }
            finally
            {
                if (_conn.State == ConnectionState.Open)
                {
                    _conn.Close();
                }
            }
        }

        /// <summary>
        /// 转译出mysql认识的sql语句
        /// </summary>
        private string TranslateSql(string sql)
        {
            // Backslashes are doubled because MySQL treats them as escape characters in string
            // literals. Brackets on both sides of a name become backticks.
            sql = sql.Replace("\\", @"\\").Replace('[', '`').Replace(']', '`');
            // Worked example: "select top 10 * from [Items]" becomes "select top 10 * from
            // `Items`". " top " is found at 6 and the number runs from 11 to the next space at 13,
            // giving "select * from `Items` limit 10". The keyword must lie wholly within the
            // first 20 characters.
            int idx = sql.ToLower().IndexOf(" top ", 0, Math.Min(20, sql.Length));
            if (idx != -1)
            {
                int idx2 = sql.IndexOf(' ', idx + 5);
                int topnum = Convert.ToInt32(sql.Substring(idx + 5, idx2 - idx - 5).Trim());
                sql = sql.Substring(0, idx) + sql.Substring(idx2, sql.Length - idx2) + " limit " + topnum.ToString();
            }
            return sql;
        }

        public override void Uninit()
        {
            // Requires Init to have run.
            if (_conn.State == ConnectionState.Open)
            {
                _conn.Close();
            }
            _conn.Dispose();
        }

        public override string GetDatabaseName()
        {
            return _conn.Database;
        }

        public override void LockTable(string tabname)
        {
            // The table name is inserted as given. The command goes through ExecuteCmd, so it is
            // translated and runs in its own open/close cycle.
            ExecuteCmd(string.Format(@"lock tables {0} write;", tabname));
        }

        public override void UnlockTable()
        {
            ExecuteCmd(string.Format(@"unlock tables"));
        }
        #endregion



    }
}
