/*
 * Turns sections of an ini-style map logic file into DataTables, one per template type, each using
 * the caller's column names as string columns. Init first checks the file and the arguments and
 * opens the file text with Helper.OpenIniFast. Only after that are the tables built, because every
 * later ReadIniFast call reads the opened content. Select filters the first table by one column.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;

namespace GameDesignerToolsHelper
{
    /// <summary>
    /// 地图逻辑表格文件读取器
    /// </summary>
    public class MapLogicalTableReader
    {
        public DataTable MainTable
        {
            get
            {
                // Returns the first table the dictionary enumerates, which is null before Init or
                // when no table was built.
                foreach (var dataTable in templateTableDic.Values)
                {
                    return dataTable;
                }
                return null;
            }
        }

        public Dictionary<string, DataTable> TemplateTableDic
        {
            get { return templateTableDic; }
        }

        private Dictionary<string, System.Data.DataTable> templateTableDic = new Dictionary<string, System.Data.DataTable>();

        string[] templateTypeGroup;
        string[] columnNameGroup;
        string filePath;

        public MapLogicalTableReader(string filePath, string templateType, string[] columnNameGroup)
            : this(filePath, new string[] { templateType }, columnNameGroup)
        {
        }

        public MapLogicalTableReader(string filePath, string[] templateTypeGroup, string[] columnNameGroup)
        {
            this.filePath = filePath;
            this.templateTypeGroup = templateTypeGroup;
            this.columnNameGroup = columnNameGroup;
        }

        public bool Init()
        {
            if (!Check())
            {
                return false;
            }

            UpdateTemplateTable();
            return true;
        }

        private DataTable CreateTemplateTable()
        {
            DataTable table = new DataTable();

            DataColumn column;
            foreach (var columnName in columnNameGroup)
            {
                column = new DataColumn(columnName);
                table.Columns.Add(column);
            }

            return table;
        }

        private bool Check()
        {
            if (!File.Exists(filePath))
            {
                return false;
            }

            if (templateTypeGroup == null || templateTypeGroup.Length == 0)
            {
                return false;
            }

            if (columnNameGroup == null || columnNameGroup.Length == 0)
            {
                return false;
            }

            string content = Helper.ReadFile(filePath);
            // If the content cannot be opened, Init fails and no tables are built.
            return Helper.OpenIniFast(content);
        }

        private void UpdateTemplateTable()
        {
            foreach (var templateType in templateTypeGroup)
            {
                UpdateTemplateTable(templateType);
            }
        }

        private void UpdateTemplateTable(string templateType)
        {
            DataTable newTable = CreateTemplateTable();

            int count = 0;
            // The row count comes from MAIN's Num<type> key, and a missing key gives zero rows.
            // For type X this reads NumX and then sections X0, X1 and so on.
            string numValue = Helper.ReadIniFast("MAIN", string.Format("Num{0}", templateType));
            if (numValue != null)
            {
                count = int.Parse(numValue);
            }

            for (int index = 0; index < count; index++)
            {
                DataRow newRow = newTable.NewRow();
                string uniqueName = string.Format("{0}{1}", templateType, index);
                foreach (var column in columnNameGroup)
                {
                    newRow[column] = Helper.ReadIniFast(uniqueName, column);
                }
                newTable.Rows.Add(newRow);
            }

            // A repeated template type replaces the earlier table.
            templateTableDic[templateType] = newTable;
        }

        public DataRow[] Select(string filterColumn, string filterValue)
        {
            if (MainTable == null)
            {
                return null;
            }

            // Single quotes are doubled for the filter syntax, so it's becomes 'it''s'. A null
            // value matches an empty string.
            string escapedValue = (filterValue ?? "").Replace("'", "''");
            return MainTable.Select(string.Format("{0} = '{1}'", filterColumn, escapedValue));
        }
    }
}
