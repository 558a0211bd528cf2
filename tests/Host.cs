using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
    // Runs the engine stand-in (run/Script/Engine.exe) from the run folder, as the game is started.
    public static class Host
    {
        public static readonly string RunDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
        public static readonly string PluginDir = Path.Combine(RunDir, "Script", "Plugins");

        public static Process Start()
        {
            var psi = new ProcessStartInfo("mono", "Script/Engine.exe") { WorkingDirectory = RunDir, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(psi);
        }

        public static string Run(string commands)
        {
            using (Process p = Start())
            {
                p.StandardInput.Write(commands + "\nquit\n");
                p.StandardInput.Close();
                var output = p.StandardOutput.ReadToEndAsync();
                if (!p.WaitForExit(120000)) p.Kill();
                return output.Result;
            }
        }

        // Runs the host with a C# plug-in placed in Script/Plugins for the run.
        public static string RunWithPlugin(string pluginSource, string commands)
        {
            string file = Path.Combine(PluginDir, "TestPlugin.cs");
            File.WriteAllText(file, pluginSource);
            try { return Run(commands); }
            finally { File.Delete(file); }
        }
    }

    [CollectionDefinition("host", DisableParallelization = true)]
    public class HostCollection { }
}
