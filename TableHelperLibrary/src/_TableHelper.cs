/*
 * Runs SQL Server queries and commands, keeping one cached SqlConnection per database name. Every
 * operation fetches the connection through GetConnection, locks on that object so operations on
 * the same database run one at a time, opens it, does its work, and closes it in a finally block.
 * GetDataTable fills a DataTableEx that remembers its table name, database and SQL text.
 * SaveDataTable and SaveDataTableWithoutPrimaryKey later rebuild a SqlDataAdapter from that
 * remembered SQL so SqlCommandBuilder can generate the write commands. ExecuteCommandWithGo splits
 * a script on GO lines and runs the pieces in one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using TableHelperLibrary.Utils;
using System.Text.RegularExpressions;

namespace TableHelperLibrary
{
    /// <summary>
    /// 帮助操作数据库查询的类。
    /// </summary>
    public class _TableHelper
    {
        /// <summary>
        /// 保存建立的连接
        /// </summary>
        private static Dictionary<string, SqlConnection> connectionDic = new Dictionary<string, SqlConnection>();

        /// <summary>
        /// 获取分支表数据
        /// </summary>
        /// <returns></returns>
        public static DataTable GetBranchTable()
        {
            return GetDataTable(ApplicationSetting.BranchTableName, ApplicationSetting.HeadDatabaseName);
        }

        /// <summary>
        /// 通过一个DataTable类型返回数据表的所有记录。
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        public static DataTable GetDataTable(string tableName, string databaseName)
        {
            // The string is not interpolated: the literal {tableName} placeholder is replaced with
            // the table name inside the three-string overload.
            return GetDataTable(tableName, "SELECT * FROM {tableName}", databaseName);
        }

        /// <summary>
        /// 获得表中指定条件的所有记录，返回类型是DataTable。
        /// 支持通过字符串指定：过滤条件、排序顺序
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="filter"></param>
        /// <param name="order"></param>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        public static DataTable GetDataTable(string tableName, string filter, string order, string databaseName)
        {
            string sql = TableHelper.GetSqlString(tableName, filter, order);
            return GetDataTable(tableName, sql, databaseName);
        }

        /// <summary>
        /// 获得表的首行记录
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        public static DataTable GetDataTableTopRow(string tableName, string databaseName)
        {
            // Uses the same placeholder; TOP 1 without ORDER BY returns one row with no guaranteed
            // choice of row.
            return GetDataTable(tableName, "SELECT TOP 1 * FROM {tableName}", databaseName);
        }

        /// <summary>
        /// 通过Sql执行信息，返回一个表的记录，支持更多的查询条件
        /// </summary>
        /// <param name="tableName">表名，当sqlString中有“{tableName}”时，自动使用本参数替换。</param>
        /// <param name="sqlString"></param>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        public static DataTable GetDataTable(string tableName, string sqlString, string databaseName)
        {
            if (sqlString != null)
            {
                // Plain text substitution of every occurrence, e.g. "SELECT * FROM {tableName}"
                // with "sys_Branch" becomes "SELECT * FROM sys_Branch"; a null sqlString is passed
                // on unchanged.
                sqlString = sqlString.Replace("{tableName}", tableName);
            }

            DataTableEx table = null;
            SqlConnection connection = GetConnection(databaseName);
            // The lock serializes every operation on the same database because the cached
            // SqlConnection is shared and not thread-safe; other databases lock other objects and
            // can run in parallel.
            lock (connection)
            {
                try
                {
                    OpenConnection(connection);

                    using (SqlDataAdapter dataAdapter = new SqlDataAdapter(sqlString, connection))
                    {
                        // AddWithKey loads primary key information into the table, which
                        // SaveDataTable needs to take its keyed path and to let SqlCommandBuilder
                        // build update and delete commands.
                        dataAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                        // The DataTableEx keeps the database name and the final SQL text so the
                        // save methods can reuse them later.
                        table = new DataTableEx(tableName, databaseName, sqlString);
                        dataAdapter.Fill(table);
                    }
                }
                finally
                {
                    // Runs even when Fill throws, so the shared connection is not left open; the
                    // exception still propagates.
                    CloseConnection(connection);
                }
            }

            return table;
        }

        /// <summary>
        /// 执行指示的命令
        /// </summary>
        /// <param name="sqlString"></param>
        /// <returns></returns>
        public static int ExecuteCommand(string databaseName, string sqlString)
        {
            return ExecuteCommand(databaseName, sqlString, true);
        }

        /// <summary>
        /// Only a Closed connection is opened, so calling this on an already open connection does
        /// nothing.
        /// </summary>
        private static void OpenConnection(SqlConnection connection)
        {
            if (connection != null)
            {
                if (connection.State == ConnectionState.Closed)      // 当前连接的状态为Closed处于关闭状态
                {
                    connection.Open();
                }
            }
        }

        private static void CloseConnection(SqlConnection connection)
        {
            if (connection != null)
            {
                if (connection.State == ConnectionState.Open)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// 执行指定的sql语句，返回影响的行数
        /// </summary>
        /// <param name="sqlString"></param>
        /// <param name="isAddLog">是否添加log日志</param>
        /// <returns></returns>
        public static int ExecuteCommand(string databaseName, string sqlString, bool isAddLog)
        {
            SqlConnection connection = GetConnection(databaseName);
            int rowsCount = 0;
            lock (connection)
            {
                try
                {
                    OpenConnection(connection);

                    using (SqlCommand command = connection.CreateCommand())
                    {
                        // The timeout is in seconds: 60 * 60 = 3600, one hour, instead of the
                        // default 30.
                        command.CommandTimeout = 60 * 60;
                        command.CommandText = sqlString;
                        rowsCount = command.ExecuteNonQuery();
                    }
                }
                finally
                {
                    CloseConnection(connection);
                }
            }

            return rowsCount;
        }

        /// <summary>
        /// 执行指定的存储过程
        /// </summary>
        /// <param name="sqlString"></param>
        /// <returns></returns>
        public static int ExecuteCommand(string databaseName, string sqlString, string[] parameterNameGroup, SqlDbType[] parameterTypeGroup, object[] parameterValueGroup)
        {
            SqlConnection connection = GetConnection(databaseName);
            int rowsCount = 0;
            lock (connection)
            {
                try
                {
                    OpenConnection(connection);

                    using (SqlCommand command = connection.CreateCommand())
                    {
                        command.CommandText = sqlString;
                        // The loop length comes from the name array, so the type and value arrays
                        // need at least as many entries; they are matched by position, e.g.
                        // name[0] with type[0] and value[0].
                        for (int i = 0; i < parameterNameGroup.Length; i++)
                        {
                            command.Parameters.Add(parameterNameGroup[i], parameterTypeGroup[i]).Value = parameterValueGroup[i];
                        }
                        rowsCount = command.ExecuteNonQuery();
                    }
                }
                finally
                {
                    CloseConnection(connection);
                }
            }

            return rowsCount;
        }

        /// <summary>
        /// 执行指定的存储过程，并且将返回值返回
        /// </summary>
        /// <param name="sqlString"></param>
        /// <returns></returns>
        public static object ExecuteCommandWithResult(string databaseName, string sqlString)
        {
            object result = null;
            SqlConnection connection = GetConnection(databaseName);
            lock (connection)
            {
                try
                {
                    OpenConnection(connection);

                    using (SqlCommand command = connection.CreateCommand())
                    {
                        command.CommandText = sqlString;
                        // ExecuteScalar returns the first column of the first row, null when no
                        // row comes back, and DBNull.Value when that cell is NULL.
                        result = command.ExecuteScalar();
                    }
                }
                finally
                {
                    CloseConnection(connection);
                }
            }

            return result;
        }

        /// <summary>
        /// 执行带go操作的脚本
        /// </summary>
        /// <param name="sqlString"></param>
        public static int ExecuteCommandWithGo(string databaseName, string sqlString)
        {
            int affectRowCount = 0;
            SqlConnection connection = GetConnection(databaseName);
            // GO is a client-side batch separator that SQL Server does not accept, so the script
            // is split on lines holding only GO (any case, optional spaces or tabs, optional \r).
            // For "A\r\nGO\r\nB" the pieces are "A\r\n" and "\nB".
            string[] sqlBlockGroup = Regex.Split(sqlString, @"^[ \t]*go[ \t]*\r?$", RegexOptions.IgnoreCase | RegexOptions.Multiline);

            List<string> sqlGroup = new List<string>();
            foreach (string sqlBlock in sqlBlockGroup)
            {
                // Only spaces, CR and LF are trimmed, so the example pieces become "A" and "B";
                // pieces left empty, such as text after a trailing GO, are dropped.
                string trimmedString = sqlBlock.Trim(' ', '\r', '\n');
                if (!string.IsNullOrEmpty(trimmedString))
                {
                    sqlGroup.Add(trimmedString);
                }
            }

            // A script made only of GO lines or whitespace returns 0 without opening the
            // connection.
            if (sqlGroup.Count == 0)
            {
                return 0;
            }

            lock (connection)
            {
                SqlTransaction trans = null;
                try
                {
                    OpenConnection(connection);
                    // All pieces run in one transaction, which is committed only after the last
                    // piece has run.
                    trans = connection.BeginTransaction();   // 开始事务

                    using (SqlCommand cmd = connection.CreateCommand())
                    {
                        cmd.Transaction = trans;
                        sqlGroup.ForEach((sql) =>
                        {
                            cmd.CommandText = sql;
                            affectRowCount += cmd.ExecuteNonQuery();
                        });

                        trans.Commit();
                    }
                }
                catch (SqlException)
                {
                    // trans is still null if Open or BeginTransaction failed, leaving nothing to
                    // roll back; the exception is rethrown either way.
                    if (trans != null)
                    {
                        trans.Rollback();
                    }
                    throw;
                }
                finally
                {
                    CloseConnection(connection);
                }
            }

            return affectRowCount;
        }

        /// <summary>
        /// The argument order is (sqlString, databaseName), the reverse of
        /// ExecuteCommandWithResult, to which it forwards.
        /// </summary>
        [Obsolete("Use ExecuteCommandWithResult Instead")]
        public static object ExecuteScalar(string sqlString, string databaseName)
        {
            return ExecuteCommandWithResult(databaseName, sqlString);
        }

        public static int SaveDataTableWithoutPrimaryKey(DataTable table)
        {
            DataTableEx tableEx = table as DataTableEx;
            // Only tables produced by GetDataTable carry the DBName and SQL needed to rebuild the
            // adapter; any other table returns -1 without touching the database.
            if (tableEx == null)
            {
                return -1;
            }

            int result = -1;

            SqlConnection connection = GetConnection(tableEx.DBName);
            lock (connection)
            {
                try
                {
                    OpenConnection(connection);

                    // The adapter is rebuilt from the original SELECT text so SqlCommandBuilder
                    // can work out the target table and columns from it.
                    using (SqlDataAdapter dataAdapter = new SqlDataAdapter(tableEx.SQL, connection))
                    {
                        using (SqlCommandBuilder cb = new SqlCommandBuilder(dataAdapter))
                        {
                            // Only an insert command is requested, since SqlCommandBuilder needs
                            // key columns to generate update and delete commands.
                            dataAdapter.InsertCommand = cb.GetInsertCommand();
                            result = dataAdapter.Update(table);
                            // Marks every row Unchanged, so a later save does not send the same
                            // rows again.
                            table.AcceptChanges();
                        }
                    }
                }
                finally
                {
                    CloseConnection(connection);
                }
            }

            return result;
        }

        public static int SaveDataTable(DataTable table)
        {
            // A table without primary key columns falls back to insert-only saving.
            if (table.PrimaryKey == null || table.PrimaryKey.Length == 0)
            {
                return SaveDataTableWithoutPrimaryKey(table);
            }

            DataTableEx tableEx = table as DataTableEx;
            if (tableEx == null)
            {
                // -1 tells an unsupported table apart from a save that wrote 0 rows.
                return -1;
            }

            int result = -1;

            SqlConnection connection = GetConnection(tableEx.DBName);
            lock (connection)
            {
                try
                {
                    OpenConnection(connection);

                    using (SqlDataAdapter dataAdapter = new SqlDataAdapter(tableEx.SQL, connection))
                    {
                        using (SqlCommandBuilder cb = new SqlCommandBuilder(dataAdapter))
                        {
                            // With key information, update, delete and insert commands are all
                            // generated, so Added, Modified and Deleted rows are written in one
                            // Update call.
                            dataAdapter.UpdateCommand = cb.GetUpdateCommand();
                            dataAdapter.DeleteCommand = cb.GetDeleteCommand();
                            dataAdapter.InsertCommand = cb.GetInsertCommand();
                            result = dataAdapter.Update(table);
                            table.AcceptChanges();
                        }
                    }
                }
                finally
                {
                    CloseConnection(connection);
                }
            }

            return result;
        }

        public static SqlConnection GetConnection(string databaseName)
        {
            // Connections are created on first request and kept for the life of the process; the
            // same instance returned for a name on every later call is what makes the
            // per-connection locks work.
            if (connectionDic.ContainsKey(databaseName))// 如果建立的所有连接中，存在指定连接则返回该连接
            {
                return connectionDic[databaseName];
            }
            else
            {
                // The format string receives the server address as argument 0 and the database
                // name as argument 1.
                string connectionString = string.Format(Helper.ConnectionFormattedString, Helper.ServerIPAddress, databaseName);
                SqlConnection connection = new SqlConnection(connectionString);

                // The connection is cached unopened; each operation opens and closes it around its
                // own work.
                connectionDic[databaseName] = connection;
                return connection;
            }
        }
    }
}
