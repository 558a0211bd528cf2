using System;
using System.Data;
using GameDesignerToolsHelper.Database;
using Xunit;

namespace Tests.GameDesignerToolsHelper
{
    //连接串来自环境变量 GDTH_MYSQL (如 Server=127.0.0.1;Uid=gdth;Pwd=gdth;)，测试自建库 gdth_test
    public class DatabaseTests : IDisposable
    {
        private readonly IDatabase m_db;

        public DatabaseTests()
        {
            string conn = Environment.GetEnvironmentVariable("GDTH_MYSQL");
            Assert.False(string.IsNullOrEmpty(conn), "set GDTH_MYSQL to a MariaDB connection string");
            IDatabase server = IDatabase.CreateDatabase(IDatabase.DatabaseType.MySql);
            server.Init(conn);
            server.ExecuteCmd("drop database if exists gdth_test");
            server.ExecuteCmd("create database gdth_test character set utf8mb4");
            server.Uninit();
            m_db = IDatabase.CreateDatabase(IDatabase.DatabaseType.MySql);
            Assert.True(m_db.Init(conn.TrimEnd(';') + ";Database=gdth_test;"));
            m_db.ExecuteCmd("create table [item] (id int primary key, name varchar(50))");
        }

        public void Dispose() => m_db.Uninit();

        [Fact]
        public void MySql_ReadsWritesAndSavesTable()
        {
            Assert.Equal(1, m_db.ExecuteCmd("insert into [item] values (1, '剑')"));
            Assert.Equal(1, m_db.ExecuteCmd("insert into [item] values (2, @name)", "@name", "盾"));
            DataTable table = m_db.GetDataTable("select * from [item] order by id");
            Assert.Equal(new object[] { 2, "盾" }, table.Rows[1].ItemArray);

            table.Rows[0]["name"] = "刀";
            table.Rows.Add(3, "弓");
            Assert.Equal(2, m_db.SaveTable(table, "select * from [item]"));
            table = m_db.GetDataTable("select * from [item] order by id");
            Assert.Equal(new[] { "刀", "盾", "弓" }, new[] { table.Rows[0]["name"], table.Rows[1]["name"], table.Rows[2]["name"] });
            Assert.Equal("gdth_test", m_db.GetDatabaseName());
        }

        [Fact]
        public void MySql_RewritesBracketsTopAndBackslash()
        {
            m_db.ExecuteCmd(@"insert into [item] values (1, 'a\b'), (2, 'c'), (3, 'd')");
            DataTable table = m_db.GetDataTable("select top 2 * from [item] order by id desc");
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal(3, table.Rows[0]["id"]);
            Assert.Equal(@"a\b", m_db.GetDataTable("select * from [item] where id = 1").Rows[0]["name"]);
        }

        [Theory]
        [InlineData("select * from [item] where id = 1", "item")]
        [InlineData("select * from [item]", "item")]
        [InlineData("select * from item where id = 1", "item")]
        [InlineData("select * from [my item] a", "my")]
        public void GetTableName_TakesNameAfterFrom(string sql, string tableName)
        {
            Assert.Equal(tableName, m_db.GetTableName(sql));
        }
    }
}
