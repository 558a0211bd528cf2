/*
 * Runs the whole host through Host.Run, Host.RunWithPlugin or Host.RunReplacingAddin with a
 * command script, and checks the log it returns. The checks cover engine start and end, the order
 * of the frame events, and how plug-ins given as C# source are loaded, updated and unloaded. They
 * also cover what happens when an add-in DLL is missing or replaced by a new build. Plug-ins
 * report through Script.Debug.Output, and the tests match those lines as plain text or with
 * regular expressions.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Core
{
    /// <summary>
    /// Being in the "host" xUnit collection keeps these tests from running in parallel with the
    /// others, which matters because one of them moves a DLL out of the run directory.
    /// </summary>
    [Collection("host")]
    public class CoreTests
    {
        // a plug-in that names an add-in's type and counts the frames it is updated
        const string CountPlugin = @"
public class CountPlugin : ScriptPlugin.IPlugin
{
    int m_frames;
    public bool Load() { Script.Debug.Output(""plugin loaded "" + typeof(GameLogic.Main).FullName); return true; }
    public bool Unload() { Script.Debug.Output(""unloaded after "" + m_frames); return true; }
    public void Update() { m_frames++; }
}";

        [Fact]
        public void StartLoadsAddinsAndEnds()
        {
            // An empty command script still has to start and end the engine.
            string output = Host.Run("");
            Assert.Contains("Self Checking Script Initialize.", output);
            Assert.Contains("[Engine] Initialize True", output);
            Assert.Contains("[Engine] Uninitialize True", output);
        }

        [Fact]
        public void FramesRaiseActivateEventsInOrderWithElapsedTime()
        {
            string output = Host.RunWithPlugin(@"
using GameEvent;
public class FramePlugin : ScriptPlugin.IPlugin
{
    public bool Load()
    {
        GameWorldEvent.BeforeFrameActivateEvent += (s, a) => Script.Debug.Output(""before "" + ((GameWorldEvent.FrameActivateArgs)a).TimeMilliseconds);
        GameWorldEvent.FrameActivateEvent += (s, a) => Script.Debug.Output(""frame"");
        GameWorldEvent.AfterFrameActivateEvent += (s, a) => Script.Debug.Output(""after"");
        return true;
    }
    public bool Unload() { return true; }
    public void Update() { }
}", "frames 1 300\nframes 3 100");
            // Each BeforeFrameActivate line carries its TimeMilliseconds value: at least two
            // frames are needed, and the value must grow between the first and the last.
            var before = Regex.Matches(output, @"before (\d+)").Cast<Match>().Select(m => long.Parse(m.Groups[1].Value)).ToList();
            Assert.True(before.Count >= 2, output);
            Assert.True(before.Last() > before.First(), output);
            // Carriage returns are removed so the three handlers' lines can be matched as adjacent
            // lines: the last "before", then "frame", then "after".
            Assert.Contains("before " + before.Last() + "\n[Script Debug Info]: frame\n[Script Debug Info]: after", output.Replace("\r", ""));
        }

        [Fact]
        public void SelfVerifyingLogsSceneEvents()
        {
            string output = Host.Run("fire ScriptReady\nfire SceneReady false 7\nfire SceneDestroy false 7");
            Assert.Contains("Self Checking Script Ready Event.", output);
            Assert.Contains("Scene Loaded [ID]: 7", output);
            Assert.Contains("Self Checking Scene Destroy Event.", output);
        }

        [Fact]
        public void CsPluginIsLoadedUpdatedAndUnloaded()
        {
            string output = Host.RunWithPlugin(CountPlugin, "frames 5");
            Assert.Contains("plugin loaded GameLogic.Main", output);
            // The digit must be 1 to 5 for the five frames, and \b stops a count such as 15 from
            // matching.
            Assert.Matches(@"unloaded after [1-5]\b", output);
        }

        [Fact]
        public void PluginIsUpdatedAfterItsLoadOneUpdateAtATime()
        {
            // Load sleeps 200 ms and each Update sleeps 100 ms. An Update that starts before Load
            // has finished, or while another is still running, prints its own line. m_active
            // counts the Updates in progress, and Interlocked keeps that count right across
            // threads.
            string output = Host.RunWithPlugin(@"
using System.Threading;
public class SlowPlugin : ScriptPlugin.IPlugin
{
    bool m_loaded;
    int m_active, m_updates;
    public bool Load() { Thread.Sleep(200); m_loaded = true; return true; }
    public bool Unload() { Script.Debug.Output(""slow plugin updated "" + m_updates); return true; }
    public void Update()
    {
        if (!m_loaded) Script.Debug.Output(""update before load"");
        if (Interlocked.Increment(ref m_active) > 1) Script.Debug.Output(""updates overlap"");
        Thread.Sleep(100);
        m_updates++;
        Interlocked.Decrement(ref m_active);
    }
}", "frames 20");
            Assert.DoesNotContain("update before load", output);
            Assert.DoesNotContain("updates overlap", output);
            // A single digit from 1 to 9 means at least one update happened, and the sleeps leave
            // no room for ten.
            Assert.Matches(@"slow plugin updated [1-9]\b", output);
        }

        [Fact]
        public void AddinThatFailsToLoadIsLoggedAndPluginsStillRunEachFrame()
        {
            // The add-in is moved aside, and finally moves it back even when the run throws, so
            // later host runs still find it.
            string dll = Path.Combine(Host.RunDir, "Script", "AnimationDriver.dll");
            File.Move(dll, dll + ".away");
            string output;
            try
            {
                output = Host.RunWithPlugin(CountPlugin, "frames 5");
            }
            finally { File.Move(dll + ".away", dll); }
            // The verbatim string keeps the backslash in the logged path as written.
            Assert.Contains(@"[Script Error]: Failed to Load Script Script\AnimationDriver.dll", output);
            Assert.Contains("Game Logic Begin", output);
            Assert.Matches(@"unloaded after [1-5]\b", output);
        }

        [Fact]
        public void ReplacedAddinRunsItsNewBuild()
        {
            // The replacement Main subscribes to SceneLoadedEvent in Initialize and removes itself
            // in Uninitialize, so each scene it sees is printed exactly once.
            string output = Host.RunReplacingAddin("GameLogic.dll", @"
namespace GameLogic
{
    public class Main : Script.IAddin
    {
        void OnScene(object s, System.EventArgs a) { Script.Debug.Output(""new build scene "" + ((GameEvent.GameWorldEvent.SceneLoadedArgs)a).SceneID); }
        public bool Initialize(Script.Table G) { GameEvent.GameWorldEvent.SceneLoadedEvent += OnScene; Script.Debug.Output(""new build begin""); return true; }
        public bool Uninitialize() { GameEvent.GameWorldEvent.SceneLoadedEvent -= OnScene; Script.Debug.Output(""new build end""); return true; }
        public void Activate() { }
    }
}", "fire SceneReady false 7\nui UI2S_ReturnToStartGame").Replace("\r", "");
            // The new build must start right after the old build's single end line, and only once.
            Assert.Contains("Game Logic End..........................\n[Script Debug Info]: new build begin", output);
            Assert.Single(Regex.Matches(output, "Game Logic End").Cast<Match>());
            Assert.Single(Regex.Matches(output, "new build begin").Cast<Match>());
            Assert.Single(Regex.Matches(output, "new build scene 7\n").Cast<Match>());
            // No S2UI_OnSceneLoaded appears, since only the new build's handler reacts to scene 7.
            Assert.DoesNotContain("S2UI_OnSceneLoaded", output);
            Assert.Contains("[Engine] no UI handler for UI2S_ReturnToStartGame", output);
            // The new build's end line must come just before the engine's Uninitialize.
            Assert.Contains("new build end\n[Engine] Uninitialize True", output);
        }
    }
}
