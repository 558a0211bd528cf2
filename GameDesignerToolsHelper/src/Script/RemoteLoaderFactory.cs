/*
 * Loads an assembly from a file path and creates the named type using only public instance
 * constructors and the given arguments. The result is null when the created type does not
 * implement IRemoteInterface.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Lifetime;
using System.Reflection;

namespace GameDesignerToolsHelper.Script
{
    public class RemoteLoaderFactory : MarshalByRefObject
    {
        const BindingFlags flag = BindingFlags.Instance | BindingFlags.Public | BindingFlags.CreateInstance;

        public IRemoteInterface Create(string assemblyFileName, string typeName, object[] constructArgs)
        {
            var instance = Activator.CreateInstanceFrom(assemblyFileName, typeName, false, flag, null, constructArgs, null, null);
            return instance.Unwrap() as IRemoteInterface;//不这么用，跨应用程序域会返回null
        }
    }
}
