/*
 * Mutable holder; both properties stay null until assigned.
 */
namespace GameDesignerToolsHelper.Items
{
    //导出的独立文件: 相对路径与内容
    public class ExportFileItem
    {
        public string FileName { get; set; }
        public string Content { get; set; }
    }
}
