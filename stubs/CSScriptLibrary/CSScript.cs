// Stand-in for the CS-Script library (CSScriptLibrary.CSScript), not the real one:
// compiles a C# script file with CodeDom's C# compiler against the assemblies loaded in this AppDomain.
using System;
using System.CodeDom.Compiler;
using System.IO;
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
            // an add-in loaded from its bytes has no Location: reference its file in Script/
            foreach (string file in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
                .Select(a => a.Location != "" ? a.Location : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, a.GetName().Name + ".dll")).Where(File.Exists).Distinct())
                options.ReferencedAssemblies.Add(file);
            CompilerResults result = new CSharpCodeProvider().CompileAssemblyFromFile(options, scriptFile);
            if (result.Errors.HasErrors)
                throw new Exception(scriptFile + ": " + string.Join("; ", result.Errors.Cast<CompilerError>().Select(e => e.ToString())));
            return result.CompiledAssembly;
        }
    }
}
