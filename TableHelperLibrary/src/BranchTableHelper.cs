/*
 * Wraps one SQL Server database for a named branch: the constructor builds a connection string and
 * an unopened SqlConnection, and each query method opens it, runs one command and closes it in a
 * finally block. Most methods lock on the shared connection, so callers sharing one helper run
 * their commands one at a time. Tables loaded through GetDataTable carry their SELECT text in a
 * DataTableEx, which SaveTable later reuses to generate update commands. Table existence and
 * primary-key names are cached per table name until Uninit clears the caches and disposes the
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using GameDesignerToolsHelper;
using TableHelperLibrary.Utils;


namespace TableHelperLibrary
{
    class BranchTableHelper
    {
        string currentDatabaseName;
        string currentBranchName;
        string connecionString;
        SqlConnection connection;

        public BranchTableHelper(string databaseName, string branchName, string serverName)
        {
            currentDatabaseName = databaseName;
            currentBranchName = branchName;
            // The format string takes the server name as argument 0 and the database name as
            // argument 1; the connection is created here but is not opened until a query runs.
            connecionString = string.Format(TableHelperLibrary.Utils.Helper.ConnectionFormattedString, serverName, databaseName);
            InitConnection();
        }

        private void InitConnection()
        {
            connection = new SqlConnection(connecionString);
        }

        public string GetConnectionString()
        {
            return connecionString;
        }

        /// <summary>
        /// The state checks let the open and close helpers be called without tracking state, but a
        /// connection in any state other than Closed or Open is left as it is.
        /// </summary>
        private void OpenConnection()
        {
            if (connection.State == ConnectionState.Closed)
            {
                connection.Open();
            }
        }

        private void CloseConnection()
        {
            if (connection.State == ConnectionState.Open)
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Clears both caches and then closes and disposes the shared connection, so the helper
        /// should not run more queries after this.
        /// </summary>
        public void Uninit()
        {
            existTableNameDic.Clear();
            primaryColumnNameDic.Clear();
            if (connection != null)
            {
                CloseConnection();
                connection.Dispose();
            }
        }

        /// <summary>
        /// Caches each answer per table name, including false, so a table created after the first
        /// check still reports false until Uninit clears the cache.
        /// </summary>
        Dictionary<string, bool> existTableNameDic = new Dictionary<string, bool>();
        public bool ExistsDataTable(string tableName)
        {
            if (existTableNameDic.ContainsKey(tableName))
            {
                return existTableNameDic[tableName];
            }

            OpenConnection();

            const string SQLFormatted                            
                 = "SELECT id FROM sysobjects WHERE id = object_id(@tableName) AND OBJECTPROPERTY(id, N'IsUserTable') = 1";

            object result = null;
            
            using (var command = connection.CreateCommand())
            {
                command.CommandText = SQLFormatted;
                // The name is bracket-quoted with any closing bracket doubled, so "a]b" becomes
                // "[a]]b]" and a null name becomes "[]".
                command.Parameters.Add("@tableName", SqlDbType.NVarChar).Value = "[" + (tableName ?? string.Empty).Replace("]", "]]") + "]";
                result = command.ExecuteScalar();
            }

            CloseConnection();
       
            // object_id yields NULL for an unknown or non-user table, so ExecuteScalar returns
            // null or DBNull and the check gives false.
            bool rs = !GameDesignerToolsHelper.Helper.IsNullOrDBNull(result);

            existTableNameDic[tableName] = rs;

            return rs;
        }

        public DataTable GetDataTable(string tableName, string sqlString)
        {
            lock (connection)
            {
                // The table records its name, database and SELECT text so that SaveTable can
                // rebuild a matching adapter from this table alone.
                DataTableEx table = new DataTableEx(tableName, currentDatabaseName, sqlString);

                OpenConnection();
                try
                {
                    using (SqlDataAdapter dataAdapter = new SqlDataAdapter(sqlString, connection))
                    {
                        // AddWithKey also loads primary-key information into the table, which
                        // later key lookups and SqlCommandBuilder-generated updates and deletes
                        // use to find rows.
                        dataAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                        dataAdapter.Fill(table);
                    }
                }
                finally
                {
                    CloseConnection();
                }

                return table;
            }
        }

        public DataTable GetDataTable(string tableName)
        {
            const string SQL = "SELECT * FROM {0}";
            string sqlString = string.Format(SQL, tableName);
            return GetDataTable(tableName, sqlString);
        }

        /// <summary>
        /// Writes every Added, Modified and Deleted row back to the database and returns the count
        /// the adapter reports.
        /// </summary>
        public int SaveTable(DataTable table)
        {
            lock (connection)
            {
                DataTableEx tableEx = table as DataTableEx;

                int affectRowCount = 0;
                OpenConnection();
                try
                {
                    // The adapter is rebuilt from the SELECT text stored when the table was
                    // loaded, so SqlCommandBuilder derives INSERT, UPDATE and DELETE from that
                    // same query's columns and key.
                    using (var dataAdapter = new SqlDataAdapter(tableEx.SQL, connection))
                    {
                        dataAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                        using (var sqlCmd = new SqlCommandBuilder(dataAdapter))
                        {
                            dataAdapter.UpdateCommand = sqlCmd.GetUpdateCommand();
                            dataAdapter.DeleteCommand = sqlCmd.GetDeleteCommand();
                            dataAdapter.InsertCommand = sqlCmd.GetInsertCommand();
                            affectRowCount = dataAdapter.Update(tableEx);
                        }
                        // Marking all rows unchanged after a successful update stops a second save
                        // from sending the same changes again; if Update throws, this step is
                        // skipped and the pending changes stay on the table.
                        tableEx.AcceptChanges();
                    }
                }
                finally
                {
                    CloseConnection();
                }

                return affectRowCount;
            }
        }

        //返回命令影响的行数
        public int ExecuteCommand(string sqlString)
        {
            lock (connection)
            {
                int affectRowNumber = 0;
                OpenConnection();
                try
                {
                    using (SqlCommand command = connection.CreateCommand())
                    {
                        command.CommandText = sqlString;
                        // The timeout is in seconds, giving long-running statements up to ten
                        // minutes where the default is 30 seconds.
                        command.CommandTimeout = 600;
                        affectRowNumber = command.ExecuteNonQuery();
                    }
                }
                finally
                {
                    CloseConnection();
                }
                return affectRowNumber;
            }
        }

        //返回命令影响的行数
        public int ExecuteCommand(string tableName, string sqlString, string[] parameters, SqlDbType[] types, Object[] values)
        {
            lock (connection)
            {
                int affectRowNumber = 0;
                OpenConnection();
                try
                {
                    using (SqlCommand command = connection.CreateCommand())
                    {
                        command.CommandText = sqlString;

                        //Add parameters
                        for (int i = 0; i < parameters.Length; ++i)
                        {
                            command.Parameters.Add(parameters[i], types[i]).Value = values[i];
                        }

                        affectRowNumber = command.ExecuteNonQuery();
                    }
                }
                finally
                {
                    CloseConnection();
                }
                return affectRowNumber;
            }
        }

        /// <summary>
        /// Returns the first column of the first row, or null when the query returns no rows.
        /// </summary>
        public object ExecuteScalar(string sqlString)
        {
            lock (connection)
            {
                object result = null;
                OpenConnection();
                try
                {
                    using (SqlCommand command = connection.CreateCommand())
                    {
                        command.CommandText = sqlString;
                        result = command.ExecuteScalar();
                    }
                }
                finally
                {
                    CloseConnection();
                }
                return result;
            }
        }


        /// <summary>
        /// Holds the primary-key column names per table name; an entry stays until Uninit clears
        /// it.
        /// </summary>
        Dictionary<string, string[]> primaryColumnNameDic = new Dictionary<string, string[]>();
        public string[] GetKeyColumnNames(string tableName)
        {
            string[] nameArray = null;
            if (primaryColumnNameDic.ContainsKey(tableName))
            {
                nameArray = primaryColumnNameDic[tableName];
            }
            else
            {
                // The key names come from the cached schema that TableHelper holds for this table
                // rather than from a new query on this connection.
                DataTable tableSchema = TableHelper.GetDataTableTopRowFromCache(tableName);
                nameArray = new string[tableSchema.PrimaryKey.Length];
                // Names are kept in primary-key order, so a key on (id, level) yields ["id",
                // "level"]; a table without a primary key yields an empty array, which is cached
                // too.
                for (int i = 0; i < nameArray.Length; ++i)
                {
                    nameArray[i] = tableSchema.PrimaryKey[i].ColumnName;
                }
                primaryColumnNameDic[tableName] = nameArray;
            }

            return nameArray;
        }
    }

    /// <summary>
    /// Adds the database name and the loading SELECT text to a DataTable and carries both through
    /// serialization.
    /// </summary>
    [global::System.Serializable]
    public class DataTableEx : System.Data.DataTable
    {
        //保存所属数据库名，便于查DB!!!
        public String DBName { get; private set; }
        //保存初始化SQL string
        public String SQL { get; private set; }

        public DataTableEx(string tableName, string databaseName, string sqlString)
        {
            TableName = tableName;
            DBName = databaseName;
            SQL = sqlString;
        }

        public DataTableEx()
        { }

        /// <summary>
        /// Reads back the two values that GetObjectData adds under the keys "DBName" and "SQL".
        /// </summary>
        protected DataTableEx(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            DBName = info.GetValue("DBName", typeof(System.String)) as String;
            SQL = info.GetValue("SQL", typeof(System.String)) as String;
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // RemotingFormat is set before the base class writes its data, so the table content is
            // serialized in binary form.
            RemotingFormat = System.Data.SerializationFormat.Binary;
            info.AddValue("DBName", DBName);
            info.AddValue("SQL", SQL);
            base.GetObjectData(info, context);
        }
    }
}
