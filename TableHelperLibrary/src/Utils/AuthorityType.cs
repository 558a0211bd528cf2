namespace TableHelperLibrary.Utils
{
    /// <summary>
    /// 对其他比较关键的设置。可以切换权限设置界面的主界面或者直接修改数据所在行的数据。
    /// </summary>
    public enum AuthorityType
    {
        /// <summary>
        /// 设置有读权限
        /// </summary>
        Read = 0,

        /// <summary>
        /// 设置有修改权限
        /// </summary>
        Write = 1,

        /// <summary>
        /// 设置有导入权限
        /// </summary>
        Import = 2,

        /// <summary>
        /// 设置有表头配置权限
        /// </summary>
        ConfigMeta = 3,

        /// <summary>
        /// 设置默认值的权限
        /// </summary>
        ModifyDefaultValue = 4,

        /// <summary>
        /// 设置字段联动的权限
        /// </summary>
        Unite = 5,

        /// <summary>
        /// 配置字段联动的权限
        /// </summary>
        ConfigScript = 6,
    }

    /// <summary>
    /// 配置权限的类型
    /// </summary>
    internal enum ConfigAuthoriyType
    {
        /// <summary>
        /// 无权限 
        /// </summary>
        None = 0,

        /// <summary>
        /// 增加权限
        /// </summary>
        Add = 1,

        /// <summary>
        /// 合并权限
        /// </summary>
        Combine = 2,
    }
}
