/*
 * Callers name the method and pass all its arguments in one array.
 */
namespace GameDesignerToolsHelper.Script
{
    //跨应用程序域调用的接口
    public interface IRemoteInterface
    {
        object Invoke(string methodName, object[] parameterGroup);
    }
}
