// Stand-in for the CS-Script library (CSScriptLibrary.CSScript), not the real one:
// compiles a C# script file with CodeDom's C# compiler against the assemblies loaded in this AppDomain.
using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Reflection;
using Microsoft.CSharp;

namespace CSScriptLibrary
{
    public static class CSScript
    {
        public static Assembly Load(string scriptFile)
        {
            var options = new CompilerParameters { GenerateInMemory = true };
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic && a.Location != ""))
                options.ReferencedAssemblies.Add(a.Location);
            CompilerResults result = new CSharpCodeProvider().CompileAssemblyFromFile(options, scriptFile);
            if (result.Errors.HasErrors)
                throw new Exception(scriptFile + ": " + string.Join("; ", result.Errors.Cast<CompilerError>().Select(e => e.ToString())));
            return result.CompiledAssembly;
        }
    }
}
