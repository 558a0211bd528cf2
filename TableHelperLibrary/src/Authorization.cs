/*
 * Exposes the user-authority table name, reading ApplicationSetting on every access.
 */
namespace TableHelperLibrary
{
    /// <summary>
    /// 权限相关的设置
    /// </summary>
    internal static class Authorization
    {
        public static string UserAuthorityTableName { get { return Utils.ApplicationSetting.UserAuthorityTableName; } }
    }
}
