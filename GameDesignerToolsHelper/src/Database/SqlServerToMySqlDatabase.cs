/*
 * Copies every user table of a SQL Server database into a MySQL database. SetSourceDatabase and
 * SetDesDatabase must both run before Transition, which otherwise returns without doing anything.
 * For each user table, TransitionTable reads the source rows, and CreateDesTable drops and
 * recreates the MySQL table from the source column types. The rows are then appended to a
 * DataTable read from the destination and written back through SaveTable. The DiagramBackup table
 * is copied in batches of 100 ids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace GameDesignerToolsHelper.Database
{
    /// <summary>
    /// 将SqlServer数据库转储到MySql数据库
    /// </summary>
    public class SqlServerToMySqlDatabase
    {
        private IDatabase sourceDatabase;
        private IDatabase desDatabase;

        public void SetSourceDatabase(string connstring)
        {
            sourceDatabase = IDatabase.CreateDatabase(IDatabase.DatabaseType.SqlServer);
            sourceDatabase.Init(connstring);
        }

        public void SetDesDatabase(string connstring)
        {
            desDatabase = IDatabase.CreateDatabase(IDatabase.DatabaseType.MySql);
            desDatabase.Init(connstring);
        }

        /// <summary>
        /// Builds an instance and points it at a fixed source and destination. It does not start
        /// the copy.
        /// </summary>
        public static void Test()
        {
            SqlServerToMySqlDatabase tranDb = new SqlServerToMySqlDatabase();

            tranDb.SetSourceDatabase(@"Server = 203.0.113.10; DataBase = AI_ScriptEditor; Uid = <user>; Password = <password>;");
            tranDb.SetDesDatabase(@"Database = 'ai_test'; DataSource = '203.0.113.20'; UserId = 'root'; Password = '<password>'; Charset='utf8'");
        }

        public void Transition()
        {
            if (sourceDatabase == null || desDatabase == null)
            {
                return;
            }

            //获取所有的表
            string sql = "SELECT * FROM sysobjects WHERE xtype='u' ORDER BY name";
            // xtype 'u' selects user tables in SQL Server's sysobjects catalog. Each row's name
            // column drives one table copy.
            DataTable dt = sourceDatabase.GetDataTable(sql);
            List<string> successTbs = new List<string>();
            List<string> failTbs = new List<string>();
            foreach (DataRow dr in dt.Rows)
            {
                string tblName = dr["name"].ToString();

                // A table lands in the failure list only when CreateDesTable returns false.
                // Exceptions from the queries are not caught and end the loop.
                if (TransitionTable(tblName))
                {
                    successTbs.Add(tblName);
                }
                else
                {
                    failTbs.Add(tblName);
                }
            }
        }

        private bool TransitionTable(string tblname)
        {
            string sql = string.Format(@"select * from {0}", tblname);
            //暂时读取前几条数据
            if (tblname == "DiagramBackup")
            {
                // This 10-row read serves only as the schema source for CreateDesTable.
                sql = "select top 10 * from DiagramBackup";
            }

            DataTable dt = sourceDatabase.GetDataTable(sql);
            if (!CreateDesTable(dt))
                return false;

            //使用分批的方式进行迁移，防止内存爆炸
            if (tblname == "DiagramBackup")
            {
                // Each pass copies ids i*100 to i*100+99, e.g. pass 3 covers 300–399, so the 1000
                // passes cover ids 0 to 99999.
                for (int i = 0; i < 1000; ++i)
                {
                    sql = string.Format(@"select * from DiagramBackup where id >= {0} and id <= {1}", i * 100, (i * 100) + 99);
                    DataTable srcdt = sourceDatabase.GetDataTable(sql);
                    // Reading with limit 1 gives the destination's columns and at most one stored
                    // row. Rows added to it are in Added state, so SaveTable inserts them.
                    DataTable desdt = desDatabase.GetDataTable(string.Format(@"select * from {0} limit 1", tblname));
                    foreach (DataRow dr in srcdt.Rows)
                    {
                        // ItemArray is positional, which lines up because CreateDesTable created
                        // the columns in source order.
                        desdt.Rows.Add(dr.ItemArray);
                    }
                    desDatabase.SaveTable(desdt, string.Format(@"select * from {0} limit 1", tblname));
                }
                return true;
            }
            else
            {
                // The table was just recreated, so this read returns its columns with no rows.
                DataTable desdt = desDatabase.GetDataTable(string.Format(@"select * from {0}", tblname));
                foreach (DataRow dr in dt.Rows)
                {
                    desdt.Rows.Add(dr.ItemArray);
                }
                desDatabase.SaveTable(desdt, string.Format(@"select * from {0}", tblname));
                return true;
            }
        }

        /// <summary>
        /// Builds one script: a drop-if-exists, then a create table with one line per source column
        /// and an optional primary key, sent in a single ExecuteCmd. For a non-null identity key
        /// column id of type int, the body is "`id` int(11) not null auto_increment," followed by
        /// "primary key (`id`)". Returns false and creates nothing when a column's type cannot be
        /// found or mapped. Otherwise it returns true whatever ExecuteCmd reports.
        /// </summary>
        private bool CreateDesTable(DataTable dt)
        {
            //创建表
            string sql = string.Format("drop table if exists `{0}`;\r\n", dt.TableName);
            sql += string.Format("create table `{0}` (\r\n", dt.TableName);
            foreach (DataColumn dc in dt.Columns)
            {
                // Looks up each column's SQL Server type name and prec in syscolumns and systypes.
                // Single quotes are doubled so names containing them stay inside the literals.
                string typesql = string.Format("select col.prec, type.name from syscolumns col, systypes type where \r\n                    col.name = '{0}' and col.id=object_id('{1}') \r\n                    and type.xtype = col.xtype", dc.ColumnName.Replace("'", "''"), dt.TableName.Replace("'", "''"));
                DataTable typedt = sourceDatabase.GetDataTable(typesql);
                if (typedt.Rows.Count == 0)
                {
                    MessageBox.Show("find invalid column info !" + dt.TableName + ":" + dc.ColumnName);
                    return false;
                }


                //列名
                string name = string.Format(@"`{0}` ", dc.ColumnName);

                //列类型
                switch (typedt.Rows[0]["name"].ToString())
                {
                    // varchar and nvarchar both become utf8 varchar with the source prec as
                    // length. ntext becomes utf8 text with a binary collation, and image becomes
                    // mediumblob.
                    case "int":
                        name += string.Format("int(11)");
                        break;

                    case "bit":
                        name += string.Format("bit(1)");
                        break;

                    case "varchar":
                        name += string.Format("varchar({0}) character set utf8", typedt.Rows[0]["prec"]);
                        break;

                    case "nvarchar":
                        name += string.Format("varchar({0}) character set utf8", typedt.Rows[0]["prec"]);
                        break;

                    case "ntext":
                        name += string.Format("text collate utf8_bin");
                        break;

                    case "datetime":
                        name += string.Format("datetime");
                        break;

                    case "image":
                        name += string.Format("mediumblob");
                        break;

                    // Any other type stops the table after showing a message.
                    default:
                        MessageBox.Show(typedt.Rows[0]["name"].ToString() + " invalid column type");
                        return false;
                }

                //属性
                if (dc.AllowDBNull == false)
                {
                    // AllowDBNull and AutoIncrement come from the key schema that the SQL Server
                    // read loads with AddWithKey.
                    name += " not null";
                }
                if (dc.AutoIncrement == true)
                {
                    name += " auto_increment";
                }

                name += ",\r\n";

                sql += name;
            }

            //主键
            string key = string.Empty;
            // Key columns are joined by commas, e.g. `a`,`b`.
            foreach (DataColumn dc in dt.PrimaryKey)
            {
                if (key != string.Empty)
                {
                    key += ",";
                }
                key += string.Format("`{0}`", dc.ColumnName);
            }
            if (key != string.Empty)
            {
                sql += string.Format("primary key ({0})\r\n", key);
            }
            else
            {
                // Without a key, the last column line still ends in ",\r\n", which is trimmed
                // before the closing parenthesis.
                sql = sql.TrimEnd(',', '\r', '\n');
                sql += "\r\n";
            }
            sql += string.Format(@") engine = MyISAM default charset=utf8 collate=utf8_bin;");

            // The script passes through TranslateSql on its way to MySQL.
            desDatabase.ExecuteCmd(sql);
            return true;
        }
    }
}
