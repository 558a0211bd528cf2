/*
 * SQL Server implementation of IDatabase that overrides only Init, GetDataTable and Uninit.
 * ExecuteCmd, SaveTable and the rest keep the base defaults, so this class only reads.
 * GetDataTable opens the connection if it is closed and closes it in a finally block after
 * filling.
 */
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace GameDesignerToolsHelper.Database
{
    class SqlServerDatabase : IDatabase
    {
        private SqlConnection _conn;

        #region 重载基类方法

        public override bool Init(string connectionString)
        {
            _conn = new SqlConnection(connectionString);
            return true;
        }

        public override DataTable GetDataTable(string sql)
        {
            if (_conn == null)
            {
                return null;
            }

            if (_conn.State == ConnectionState.Closed)
            {
                _conn.Open();
            }

            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(sql, _conn);
                // AddWithKey fills the table's primary key and AutoIncrement flags, which
                // SqlServerToMySqlDatabase reads when it recreates the table.
                adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DataSet ds = new DataSet();
                adapter.Fill(ds);
                // Only the first result set is returned.
                DataTable table = ds.Tables[0];
                table.TableName = GetTableName(sql);
                return table;
            }
            finally
            {
                if (_conn.State == ConnectionState.Open)
                {
                    _conn.Close();
                }
            }
        }



        public override void Uninit()
        {
            if (_conn.State == ConnectionState.Open)
            {
                _conn.Close();
            }
            _conn.Dispose();
        }

        #endregion

    }
}
