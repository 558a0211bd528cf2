/*
 * Evaluates one C# expression at run time. GetSingleLineScriptContent wraps the expression in a
 * generated class, CSharpCodeProvider compiles that source, and reflection calls the generated
 * method and returns its result. The first entry point loads the compiled assembly into the
 * current application domain. The second writes the assembly into the application base directory,
 * runs it in a new domain, then unloads that domain and deletes the file. Both call Reset first
 * and record compile errors in HasError and ErrorMessage; each error line or exception text also
 * goes to PrintLineHandler when one is set.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;

namespace GameDesignerToolsHelper.Managers
{
    public static class ScriptManager
    {
        private static string testDomainName = "TestDomain";
        private static string testAssemblyName = "TestAssembly.dll";
        private static string testClassName = "TestClass";
        private static string testMethodName = "TestMethod";
        private static StringBuilder errorMessageBuilder = new StringBuilder();

        public static bool HasError { get; private set; }

        public static string ErrorMessage { get; private set; }

        public static Action<string> PrintLineHandler { set; get; }

        private static void PrintLine(string content)
        {
            if (PrintLineHandler != null)
            {
                PrintLineHandler.Invoke(content);
            }
        }

        private static void Reset()
        {
            HasError = false;
            ErrorMessage = "";
            errorMessageBuilder.Clear();
        }

        private static void AppendErrorMessage(string content)
        {
            errorMessageBuilder.AppendLine(content);
        }

        private static void UpdateErrorMessage()
        {
            ErrorMessage = errorMessageBuilder.ToString();
        }

        public static object ExecuteSingleLineScript(string executeContent)
        {
            // The method returns before Reset, so HasError and ErrorMessage still hold the outcome
            // of the previous call.
            if (string.IsNullOrEmpty(executeContent))
            {
                return null;
            }

            Reset();
            string fileContent = GetSingleLineScriptContent(executeContent);

            object invokeResult = null;
            using (Microsoft.CSharp.CSharpCodeProvider provider = new Microsoft.CSharp.CSharpCodeProvider())
            {
                CompilerParameters compilerParameter = new CompilerParameters();
                // System.dll is the only reference added explicitly, which limits the types the
                // expression can name.
                compilerParameter.ReferencedAssemblies.Add("System.dll");
                compilerParameter.GenerateInMemory = true;

                CompilerResults results = provider.CompileAssemblyFromSource(compilerParameter, new string[] { fileContent });
                if (results.Errors.HasErrors)
                {
                    foreach (CompilerError error in results.Errors)
                    {
                        var errorMessage = string.Format("{0}:{1}", error.Line, error.ErrorText);
                        PrintLine(errorMessage);
                        AppendErrorMessage(errorMessage);
                    }

                    HasError = true;
                    UpdateErrorMessage();
                }
                else
                {
                    try
                    {
                        Assembly assembly = results.CompiledAssembly;
                        // The generated class has no namespace, so its bare name resolves inside
                        // the compiled assembly.
                        object instance = assembly.CreateInstance(testClassName);
                        Type type = instance.GetType();
                        invokeResult = type.InvokeMember(testMethodName, BindingFlags.InvokeMethod, null, instance, null);
                    }
                    catch (Exception exception)
                    {
                        // A failure while creating or running the class is only printed: HasError
                        // stays false and the result is null.
                        PrintLine(exception.ToString());
                    }
                }
            }
            return invokeResult;
        }

        /// <summary>
        /// 执行单行代码
        /// </summary>
        public static object ExecuteSingleLineScriptDynamically(string executeContent)
        {
            if(string.IsNullOrEmpty(executeContent))
            {
                return null;
            }

            Reset();
            string fileContent = GetSingleLineScriptContent(executeContent);
            AppDomainSetup setup = new AppDomainSetup();
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            AppDomain domain = AppDomain.CreateDomain(testDomainName, null, setup);

            object invokeResult = null;
            using (Microsoft.CSharp.CSharpCodeProvider provider = new Microsoft.CSharp.CSharpCodeProvider())
            {
                CompilerParameters compilerParameter = new CompilerParameters();
                compilerParameter.ReferencedAssemblies.Add("System.dll");
                compilerParameter.GenerateInMemory = true;
                // The assembly is written into the base directory that the new domain probes,
                // which lets that domain load it by its name without the extension.
                compilerParameter.OutputAssembly = System.IO.Path.Combine(setup.ApplicationBase, testAssemblyName);

                CompilerResults results = provider.CompileAssemblyFromSource(compilerParameter, new string[] { fileContent });
                if (results.Errors.HasErrors)
                {
                    foreach (CompilerError error in results.Errors)
                    {
                        var errorMessage = string.Format("{0}:{1}", error.Line, error.ErrorText);
                        PrintLine(errorMessage);
                        AppendErrorMessage(errorMessage);
                    }

                    HasError = true;
                    UpdateErrorMessage();
                }
                else
                {
                    try
                    {
                        // The generated class derives from MarshalByRefObject, so this returns a
                        // proxy and the method runs inside the new domain.
                        object instance = domain.CreateInstanceAndUnwrap(testAssemblyName.Replace(".dll", ""), testClassName);
                        Type type = instance.GetType();
                        invokeResult = type.InvokeMember(testMethodName, BindingFlags.InvokeMethod, null, instance, null);
                    }
                    catch (Exception exception)
                    {
                        PrintLine(exception.ToString());
                    }
                }
            }

            AppDomain.Unload(domain);
            Helper.TryDelteFile(System.IO.Path.Combine(setup.ApplicationBase, testAssemblyName));
            return invokeResult;
        }

        private static string GetSingleLineScriptContent(string executeContent)
        {
            // Braces are doubled because the template goes through string.Format. The placeholders
            // {0}, {1} and {2} become the class name, the method name and the expression. Because
            // the expression follows return, it must yield a value: "1 + 2" returns a boxed 3,
            // while a void call fails to compile.
            var content = string.Format(@"
using System;
using System.Reflection;

public class {0} : MarshalByRefObject
{{
    #region Field And Property

    private const BindingFlags flag = BindingFlags.Instance | BindingFlags.Public | BindingFlags.CreateInstance;

    #endregion

    public {0}()
    {{

    }}

    public object Create(string assemblyFileName, string typeName, object[] constructArgs)
    {{           
        return Activator.CreateInstanceFrom(assemblyFileName, typeName, false, flag, null, constructArgs, null, null).Unwrap();
    }}

    public object {1}()
    {{
        return {2};
    }}
}}", testClassName, testMethodName, executeContent);
            return content;
        }
    }
}
