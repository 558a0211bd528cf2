/*
 * Runs IDatabase implementations against live servers: a MySQL-compatible server named by
 * GDTH_MYSQL and a SQL Server source built through SqlClient. xUnit creates a new instance for
 * each test, so the constructor gives every test a freshly recreated gdth_test database with an
 * empty item table, and Dispose closes its connection. The MySQL tests check that SQL Server style
 * syntax such as brackets and top is accepted. The copy test checks that SqlServerToMySqlDatabase
 * carries column types, keys and rows across.
 */
using System;
using System.Data;
using System.Linq;
using GameDesignerToolsHelper.Database;
using Xunit;

namespace Tests.GameDesignerToolsHelper
{
    //连接串来自环境变量 GDTH_MYSQL (如 Server=127.0.0.1;Uid=gdth;Pwd=gdth;)，测试自建库 gdth_test
    public class DatabaseTests : IDisposable
    {
        /// <summary>
        /// Connection to gdth_test, opened in the constructor and closed in Dispose.
        /// </summary>
        private readonly IDatabase m_db;

        public DatabaseTests()
        {
            string conn = Environment.GetEnvironmentVariable("GDTH_MYSQL");
            Assert.False(string.IsNullOrEmpty(conn), "set GDTH_MYSQL to a MariaDB connection string");
            IDatabase server = IDatabase.CreateDatabase(IDatabase.DatabaseType.MySql);
            server.Init(conn);
            // A separate connection without a database drops and recreates gdth_test, so rows left
            // by an earlier run cannot change the counts asserted below.
            server.ExecuteCmd("drop database if exists gdth_test");
            server.ExecuteCmd("create database gdth_test character set utf8mb4");
            server.Uninit();
            m_db = IDatabase.CreateDatabase(IDatabase.DatabaseType.MySql);
            // TrimEnd avoids a doubled semicolon when the variable already ends with one.
            Assert.True(m_db.Init(conn.TrimEnd(';') + ";Database=gdth_test;"));
            // Bracketed table names are SQL Server style; the MySQL implementation is expected to
            // rewrite them, as MySql_RewritesBracketsTopAndBackslash checks.
            m_db.ExecuteCmd("create table [item] (id int primary key, name varchar(50))");
        }

        public void Dispose() => m_db.Uninit();

        [Fact]
        public void MySql_ReadsWritesAndSavesTable()
        {
            // ExecuteCmd returns the affected row count; the second call passes a parameter name
            // and its value after the SQL.
            Assert.Equal(1, m_db.ExecuteCmd("insert into [item] values (1, '剑')"));
            Assert.Equal(1, m_db.ExecuteCmd("insert into [item] values (2, @name)", "@name", "盾"));
            DataTable table = m_db.GetDataTable("select * from [item] order by id");
            // id comes back as int and the Chinese name comes back unchanged through the utf8mb4
            // database.
            Assert.Equal(new object[] { 2, "盾" }, table.Rows[1].ItemArray);

            table.Rows[0]["name"] = "刀";
            table.Rows.Add(3, "弓");
            // The count of 2 is one updated row plus one added row.
            Assert.Equal(2, m_db.SaveTable(table, "select * from [item]"));
            table = m_db.GetDataTable("select * from [item] order by id");
            Assert.Equal(new[] { "刀", "盾", "弓" }, new[] { table.Rows[0]["name"], table.Rows[1]["name"], table.Rows[2]["name"] });
            Assert.Equal("gdth_test", m_db.GetDatabaseName());
        }

        [Fact]
        public void MySql_RewritesBracketsTopAndBackslash()
        {
            m_db.ExecuteCmd(@"insert into [item] values (1, 'a\b'), (2, 'c'), (3, 'd')");
            // top 2 must act as a limit: descending order yields ids 3 and 2, with 3 first.
            DataTable table = m_db.GetDataTable("select top 2 * from [item] order by id desc");
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal(3, table.Rows[0]["id"]);
            // The backslash is stored literally, not read as an escape.
            Assert.Equal(@"a\b", m_db.GetDataTable("select * from [item] where id = 1").Rows[0]["name"]);
        }

        //SQL Server 源库建在替身上(stubs/SqlServer)：两张带主键的表，经 SqlClient 建表写数据
        static IDatabase SqlServerSource(string database)
        {
            // Creates the database from master, then two keyed tables: item with bit, datetime and
            // one null value, and note with an identity key, ntext and an image column left empty.
            // The caller owns the returned connection and must Uninit it.
            Tests.SqlServerStandIn.Execute("master", "create database " + database);
            Tests.SqlServerStandIn.Execute(database, @"create table item (id int primary key, name nvarchar(50), rare bit, added datetime);
                insert into item values (1, N'剑', 1, '2026-01-02 03:04:05'), (2, N'盾', 0, null);
                create table note (id int identity(1,1) primary key, body ntext, icon image);
                insert into note (body) values (N'长文'), ('x')");
            IDatabase source = IDatabase.CreateDatabase(IDatabase.DatabaseType.SqlServer);
            Assert.True(source.Init($"Data Source={Tests.SqlServerStandIn.Server};Initial Catalog={database};User ID=sa;Password=x"));
            return source;
        }

        [Fact]
        public void SqlServer_ReadsTablesWithKeys_AndLeavesThemAsTheyAre()
        {
            IDatabase db = SqlServerSource("gdth15_read");
            DataTable item = db.GetDataTable("select * from [item] order by id");
            Assert.Equal("item", item.TableName);
            Assert.Equal("id", item.PrimaryKey.Single().ColumnName);
            // bit reads back as bool and datetime as DateTime, matching the inserted row.
            Assert.Equal(new object[] { 1, "剑", true, new DateTime(2026, 1, 2, 3, 4, 5) }, item.Rows[0].ItemArray);
            // Identity columns come back with AutoIncrement set.
            Assert.True(db.GetDataTable("select * from note").Columns["id"].AutoIncrement);
            //源库只读：ExecuteCmd、SaveTable 是 IDatabase 的空实现
            Assert.Equal(0, db.ExecuteCmd("delete from [item]"));
            item.Rows[0]["name"] = "刀";
            Assert.Equal(0, db.SaveTable(item, "select * from [item]"));
            // Reading again shows the edited row was not written.
            Assert.Equal("剑", db.GetDataTable("select * from [item] order by id").Rows[0]["name"]);
            db.Uninit();
        }

        [Fact]
        public void SqlServerToMySql_CopiesTablesWithColumnsKeysAndRows()
        {
            // Only the setup is wanted here, so the connection is closed at once.
            SqlServerSource("gdth15_src").Uninit();
            //无主键的表只插入行，其后的表照常复制
            Tests.SqlServerStandIn.Execute("gdth15_src", "create table bag (id int, name nvarchar(50)); insert into bag values (1, N'袋'), (1, N'袋')");
            // The destination database is dropped first so repeated runs start empty.
            m_db.ExecuteCmd("drop database if exists gdth15_copy");
            m_db.ExecuteCmd("create database gdth15_copy");
            string conn = Environment.GetEnvironmentVariable("GDTH_MYSQL").TrimEnd(';');
            var copy = new SqlServerToMySqlDatabase();
            copy.SetSourceDatabase($"Data Source={Tests.SqlServerStandIn.Server};Initial Catalog=gdth15_src;User ID=sa;Password=x");
            copy.SetDesDatabase(conn + ";Database=gdth15_copy;");
            // Copies bag, item and note from the source into gdth15_copy.
            copy.Transition();
            DataTable columns = m_db.GetDataTable("select table_name, column_name, column_type, column_key, extra from information_schema.columns where table_schema = 'gdth15_copy' order by table_name, ordinal_position");
            // Expected mapping: nvarchar to varchar of the same length, ntext to text, image to
            // mediumblob, bit to bit(1), identity to int with auto_increment, and primary keys
            // kept as PRI; bag has no key and so no PRI mark.
            Assert.Equal(new[] { "bag.id int(11)  ", "bag.name varchar(50)  ", "item.id int(11) PRI ", "item.name varchar(50)  ", "item.rare bit(1)  ", "item.added datetime  ", "note.id int(11) PRI auto_increment", "note.body text  ", "note.icon mediumblob  " },
                columns.Rows.Cast<DataRow>().Select(r => $"{r[0]}.{r[1]} {r[2]} {r[3]} {r[4]}"));
            DataTable items = m_db.GetDataTable("select * from gdth15_copy.item order by id");
            // bit(1) reads back from MySQL as the ulong 1UL rather than bool.
            Assert.Equal(new object[] { 1, "剑", 1UL, new DateTime(2026, 1, 2, 3, 4, 5) }, items.Rows[0].ItemArray);
            // Both duplicate bag rows arrive because the table has no key to reject them.
            Assert.Equal(2, m_db.GetDataTable("select * from gdth15_copy.bag").Rows.Count);
            Assert.Equal(new object[] { "长文", "x" }, m_db.GetDataTable("select body from gdth15_copy.note order by id").Rows.Cast<DataRow>().Select(r => r[0]));
        }

        [Theory]
        [InlineData("select * from [item] where id = 1", "item")]
        [InlineData("select * from [item]", "item")]
        [InlineData("select * from item where id = 1", "item")]
        [InlineData("select * from [my item] a", "my")]
        [InlineData("SELECT fromID FROM [item]", "item")]
        public void GetTableName_TakesNameAfterFrom(string sql, string tableName)
        {
            Assert.Equal(tableName, m_db.GetTableName(sql));
        }
    }
}
