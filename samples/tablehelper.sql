-- The 014 example's databases on the SQL Server stand-in (README: python3 stubs/SqlServer/sqlserver.py PORT samples/tablehelper.sql)
CREATE DATABASE GameDB;
CREATE DATABASE GameDB_A;
CREATE DATABASE GameDB_Log;
USE GameDB;
CREATE TABLE sys_Branch (dbname nvarchar(50) PRIMARY KEY, branchname nvarchar(50), Enable bit);
INSERT INTO sys_Branch VALUES ('GameDB_A', N'分支A', 1);
CREATE TABLE sys_BranchLocal (dbname nvarchar(50) PRIMARY KEY, branchname nvarchar(50), Enable bit);
CREATE TABLE sys_BranchTableRef (TableName nvarchar(50) PRIMARY KEY, reference nvarchar(50), MostReference nvarchar(50), BranchTable int, CustomID bit);
INSERT INTO sys_BranchTableRef VALUES ('npc', 'Local', '', 1, 0);
CREATE TABLE item (ID int PRIMARY KEY, Name nvarchar(50));
INSERT INTO item VALUES (1, N'剑'), (2, N'盾');
USE GameDB_A;
CREATE TABLE npc (Map int, ID int, Name nvarchar(50), PRIMARY KEY (Map, ID));
INSERT INTO npc VALUES (3, 7, N'铁匠'), (3, 8, N'商人');
