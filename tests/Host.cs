/*
 * Starts the engine host under mono in the run folder, writes a command script to its standard
 * input, and returns everything it printed followed by its exit code. The plug-in and add-in runs
 * wrap this. One drops a C# source into the plug-ins folder. The other compiles a DLL and swaps it
 * in while the host runs. Both put the folder back afterwards.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.CSharp;
using Xunit;

namespace Tests
{
    // Runs the engine stand-in (run/Script/Engine.exe) from the run folder, as the game is started.
    public static class Host
    {
        /// <summary>
        /// The run folder is the parent of the test assembly's folder.
        /// </summary>
        public static readonly string RunDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
        public static readonly string PluginDir = Path.Combine(RunDir, "Script", "Plugins");

        public static Process Start()
        {
            var psi = new ProcessStartInfo("mono", "Script/Engine.exe") { WorkingDirectory = RunDir, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            // MONO_IOMAP=all makes mono resolve Windows-style paths, such as backslash separators
            // and mismatched case.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(psi);
        }

        public static string Run(string commands)
        {
            using (Process p = Start())
                return Finish(p, commands);
        }

        static string Finish(Process p, string commands)
        {
            p.StandardInput.Write(commands + "\nquit\n");
            // Closing stdin after quit gives the host end of input. stdout is read asynchronously
            // before the wait, so a full pipe cannot stall the exit, and a host still running
            // after 120 s is killed.
            p.StandardInput.Close();
            var output = p.StandardOutput.ReadToEndAsync();
            if (!p.WaitForExit(120000)) p.Kill();
            return output.Result + "exit code " + p.ExitCode;
        }

        // Runs the host, copies a different build of an add-in (compiled from the source, as the add-in's DLL name) over its DLL in Script/ while it runs, then sends the commands.
        public static string RunReplacingAddin(string dllName, string source, string commands)
        {
            string dll = Path.Combine(RunDir, "Script", dllName);
            string build = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), dllName);
            Directory.CreateDirectory(Path.GetDirectoryName(build));
            var options = new CompilerParameters(new[] { "Engine.exe", "ScriptCommon.dll", "GameWorldEvent.dll" }.Select(f => Path.Combine(RunDir, "Script", f)).ToArray(), build);
            CompilerResults result = new CSharpCodeProvider().CompileAssemblyFromSource(options, source);
            Assert.False(result.Errors.HasErrors, string.Join("\n", result.Errors.Cast<CompilerError>()));
            // The original bytes are kept so the finally block can restore the DLL even when the
            // run fails.
            byte[] original = File.ReadAllBytes(dll);
            try
            {
                using (Process p = Start())
                {
                    // The copy lands 2 s after start and the commands follow 3 s later, so the
                    // swap happens while the host runs and before any command.
                    Thread.Sleep(2000);
                    File.Copy(build, dll, true);
                    Thread.Sleep(3000);
                    return Finish(p, commands);
                }
            }
            finally { File.WriteAllBytes(dll, original); }
        }

        // Runs the host with a C# plug-in placed in Script/Plugins for the run.
        public static string RunWithPlugin(string pluginSource, string commands)
        {
            string file = Path.Combine(PluginDir, "TestPlugin.cs");
            File.WriteAllText(file, pluginSource);
            // Because the file name is fixed, only one such run can be under way at a time.
            try { return Run(commands); }
            finally { File.Delete(file); }
        }
    }

    /// <summary>
    /// Tests in this collection run one at a time and not alongside other collections, since they
    /// share the run folder and its plug-in file.
    /// </summary>
    [CollectionDefinition("host", DisableParallelization = true)]
    public class HostCollection { }
}
