using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Core
{
    [Collection("host")]
    public class CoreTests
    {
        [Fact]
        public void StartLoadsAddinsAndEnds()
        {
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
            var before = Regex.Matches(output, @"before (\d+)").Cast<Match>().Select(m => long.Parse(m.Groups[1].Value)).ToList();
            Assert.True(before.Count >= 2, output);
            Assert.True(before.Last() > before.First(), output);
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
            string output = Host.RunWithPlugin(@"
public class CountPlugin : ScriptPlugin.IPlugin
{
    int m_frames;
    public bool Load() { Script.Debug.Output(""loaded""); return true; }
    public bool Unload() { Script.Debug.Output(""unloaded after "" + m_frames); return true; }
    public void Update() { m_frames++; }
}", "frames 5");
            Assert.Contains("loaded", output);
            Assert.Matches(@"unloaded after [1-5]\b", output);
        }

        [Fact]
        public void ReplacedAddinDllIsReloaded()
        {
            string output = Host.RunReplacingAddin("SelfVerifying.dll", "");
            Assert.Equal(2, Regex.Matches(output, "Self Checking Script Initialize").Count);
        }
    }
}
