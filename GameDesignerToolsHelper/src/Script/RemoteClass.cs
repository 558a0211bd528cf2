/*
 * Lets callers invoke any public instance method of this object, or of a derived class, by name.
 * As a MarshalByRefObject it can be reached through a proxy from another application domain.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Lifetime;
using System.Reflection;

namespace GameDesignerToolsHelper.Script
{
    public class RemoteClass : MarshalByRefObject, IRemoteInterface
    {
        public object Invoke(string methodName, object[] parameterGroup)
        {
            var type = this.GetType();
            return type.InvokeMember(methodName, BindingFlags.InvokeMethod, null, this, parameterGroup);
        }
    }
}
