/*
 * Drives the game logic end to end. Each test starts the host with a generated probe plug-in,
 * types engine events, UI requests and spawns as commands, and checks what the host prints. On the
 * first `fire test`, the probe runs its one-off setup code. On every `fire test` it prints its
 * expression, so the probe values form a timeline around the commands in between. Engine and UI
 * calls show up as [Engine] and [UI] lines.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.GameLogic
{
    // GameLogic (004) through the host: engine and UI events typed in; a probe plug-in prints "probe <expr>" on `fire test` (DebugEvent).
    // Plug-ins load on a task (PluginMgr.Load): a first frame of 300 ms lets the probe subscribe before the commands.
    [Collection("host")]
    public class GameLogicTests
    {
        /// <summary>
        /// Spawns object 1 from the player file and fires PlayerCreated, so later commands and
        /// probes have a local player with ID 1.
        /// </summary>
        const string Player = "spawn 1 GameWorld/player.json\nfire PlayerCreated\n";

        /// <summary>
        /// Splices once and probe into the handler as raw C#. The counter n makes once run only on
        /// the first DebugEvent, and every event prints "probe " plus the probe value. The default
        /// probe is an empty string literal.
        /// </summary>
        static string Run(string commands, string probe = "\"\"", string once = "")
        {
            return Host.RunWithPlugin("using GameObject;\npublic class Probe : ScriptPlugin.IPlugin { int n;\n" +
                "public bool Load() { GameEvent.GameWorldEvent.DebugEvent += (s, a) => { if (n++ == 0) { " + once + " } Script.Debug.Output(\"probe \" + (" + probe + ")); }; return true; }\n" +
                "public bool Unload() { return true; } public void Update() { } }", "frames 1 300\n" + commands);
        }

        static string[] Probes(string output)
        {
            // Takes the rest of each line after "probe " and trims it, so a carriage return does
            // not end up in the value.
            return Regex.Matches(output, @"probe (.*)").Cast<Match>().Select(m => m.Groups[1].Value.Trim()).ToArray();
        }

        [Fact]
        public void SceneLoadedSetsSceneIdAndTellsUiExceptForLoginScene()
        {
            // The SceneReady with true (scene 4) leaves the ID at 0, and only the one with false
            // sets it, here to 3.
            string output = Run("fire test\nfire SceneReady true 4\nfire test\nfire SceneReady false 3\nfire test", "SceneMgr.GetInstance().ID");
            Assert.Equal(new[] { "0", "0", "3" }, Probes(output));
            Assert.Contains("[UI] S2UI_OnSceneLoaded {isLogicScene=1}", output);
            // Carriage returns are stripped so the two-line expectation also matches CRLF output,
            // and the repaint must follow the isLogicScene=0 message directly.
            Assert.Contains("[UI] S2UI_OnSceneLoaded {isLogicScene=0}\n[UI] S2UI_ForceRepaintWithTimeout {timeout=1000}", output.Replace("\r", ""));
        }

        [Fact]
        public void SceneDestroyedDestroysNpcsAndTheirTreesExceptForLoginScene()
        {
            // the NPCs and the handlers of their trees' agents (HitEvent: the NPC agents only)
            string output = Run("fire test\nfire SceneDestroy true 3\nfire test\nfire SceneDestroy false 3\nfire test",
                "SceneMgr.GetInstance().GetAllNpc().Count + \" \" + (GameEvent.GameWorldEvent.HitEvent == null ? 0 : GameEvent.GameWorldEvent.HitEvent.GetInvocationList().Length)",
                "SceneMgr.GetInstance().CreateNpc(1, new Mathematics.Vector3(), 0); SceneMgr.GetInstance().CreateNpc(1, new Mathematics.Vector3(), 0);");
            // Each probe prints the NPC count and then the HitEvent handler count. The two NPCs
            // made by once survive SceneDestroy true, and they and their agents are gone after
            // SceneDestroy false.
            Assert.Equal(new[] { "2 2", "2 2", "0 0" }, Probes(output));
            Assert.Contains("[UI] S2UI_OnSceneDestroy {isLogicScene=1}", output);
            Assert.Contains("[UI] S2UI_OnSceneDestroy {isLogicScene=0}", output);
            // Finish appends the exit code, so this also requires the host to end with code 0.
            Assert.EndsWith("exit code 0", output);
        }

        [Fact]
        public void NpcEventsForAnIdThatIsNoNpcAreSkipped()
        {
            // Template 999 fails to load, and the NpcDestroyEvent names ID 4242, which no NPC has;
            // both must pass without a null dereference.
            string output = Run("fire test", "\"\"", "SceneMgr.GetInstance().CreateNpc(999, new Mathematics.Vector3(), 0);\n" +
                "GameEvent.ScriptEvent.NpcDestroyEvent(null, new GameEvent.ScriptEvent.NpcDestroyArgs { ID = 4242 });");
            Assert.Contains("Load npc template fail ! ID : 999", output);
            Assert.DoesNotContain("NullReferenceException", output);
        }

        [Fact]
        public void RemotePlayerNameplatesFollowCameraAndFramesOnceOutOfLoginScene()
        {
            string output = Run("frames 1\nfire SceneReady false 3\nspawn 5 GameWorld/player.json\nfire RemotePlayerCreated 5\n" +
                "fire UpdateCameraInfo 0 0 0 0 500 -1000 0 0 false 0\nframes 1");
            Assert.True(output.IndexOf("S2UI_UpdateRemotePlayerNameplates") > output.IndexOf("S2UI_OnSceneLoaded"), output);
            // Exactly two updates are expected, each with one entry at the asserted screen
            // position; the \d* accepts any further digits the float formatting prints.
            Assert.Equal(2, Regex.Matches(output, @"S2UI_UpdateRemotePlayerNameplates \{0=\{sPos=\(698\.18\d*, 621\.81\d*\), name=.*\}, length=1\}").Count);
        }

        [Fact]
        public void UiRequestsEndInEngineCallsAndTables()
        {
            // The once code sets the player's morpheme State to Idle at the first fire test. The
            // horse0 request is sent before that and horse1 after it, so only horse1 may reach the
            // engine.
            string output = Run(Player + "ui UI2S_SetPlayerHorseModel horseModel=horse0\nfire test\nui UI2S_SetPlayerHorseModel horseModel=horse1\nui UI2S_ReturnToStartGame\nui UI2S_UpdateMapInfo\n" +
                "ui UI2S_UpdateMapLocation\nui UI2S_RelocatePlayer xPercent=0.5 yPercent=0.25\n" +
                "ui UI2S_UpdateSettingTAAStatus taaStatus=1\nui UI2S_UpdateSettingKMSCSpeed kmscSpeed=1.5\n" +
                "ui UI2S_UpdateSettingDistance viewDistance=5000\nui UI2S_UpdateSettingShadow shadow=2\nui UI2S_UpdateSettingWater water=3\n" +
                "ui UI2S_UpdateSettingWeatherType weatherType=7\nui UI2S_UpdateSettingWeatherIntensity weatherIntensity=0\n" +
                "ui UI2S_UpdateSettingWindSpeed windSpeed=9\nui UI2S_RefreshSceneLoadingProgress\ndump 0\ndump 1",
                "\"\"", "Module1.Objects[1].GetTable(\"application\").GetTable(\"morpheme\").Set(\"State\", \"Idle\");");
            Assert.DoesNotContain("horse0", output);
            foreach (string s in new[] { "[Engine] ReturnToStartGame\n[UI] S2UI_ReturnToStartGame", "S2UI_UpdateMapInfo {path=testMap, tileColumns=8, offsetTileCol=0, offsetTileRow=0}",
                "S2UI_UpdateMapLocation {locationX=0.02441406, locationY=0.02441406, direction=0}", "position=(2048, 51000, 1024)", "SetPlayerHorseModel horse1",
                "EnableTXAA=1", "SetScenePlotSpeedScale 1.5", "cameraPropertyPerspectiveMaxVisibleDistance=5000", "ShadowType=2", "WaterEffectLevel=3",
                "weatherEnableSplash=1, weatherEnableDropShockWave=1, weatherEnable=2, weatherType=2, weatherSpeed=800", "weatherDensity=3", "weatherWind=800",
                "S2UI_RefreshSceneLoadingProgress {progress=0.8}" })
                Assert.Contains(s, output.Replace("\r", ""));
        }

        [Fact]
        public void KillByPlayerCountsForKillMission()
        {
            // The NPC is killed first by ID 7 and then by 1, the player's ID, and the count ends
            // at 1, so only the player's kill counts.
            string output = Run(Player + "fire test", "SceneMgr.GetInstance().GetPlayer().GetMissionTable()[1].GetParent(0).GetTable(\"Condition\").GetInteger(\"count\")",
                "SceneMgr.GetInstance().GetPlayer().AddMission(1); Npc t = SceneMgr.GetInstance().CreateNpc(1, new Mathematics.Vector3(), 0); t.FireKillEvent(7); t.FireKillEvent(1);");
            Assert.Equal(new[] { "1" }, Probes(output));
        }

        [Fact]
        public void PlayersCreatedAndDestroyedReachSceneMgrAndThePlayersTree()
        {
            // a tree that fails to load leaves no agent behind: the player's own tree casts once, and none once the player is gone
            string output = Run(Player + "spawn 5 GameWorld/player.json\nfire RemotePlayerCreated 5\nfire test\nfire playerskill 1\nfire DestroyRemotePlayer 5\nfire DestroyPlayer\nfire test\n" +
                "fire playerskill 2\nfire PlayerCreated\nfire playerskill 1", "(SceneMgr.GetInstance().GetPlayer() != null) + \" \" + (SceneMgr.GetInstance().GetRemotePlayer(5) != null)",
                "Player p = SceneMgr.GetInstance().GetPlayer(); behaviac.BehaviacRuntime r = behaviac.BehaviacRuntime.Instance;\n" +
                "Script.Debug.Output(\"unknown tree \" + r.KillBehavior(p, p.AI) + r.StartBehavior(p, \"PlayerAI/NoSuchTree\") + r.StartBehavior(p, p.AI));");
            Assert.Contains("[UI] S2UI_OnPlayerCreated {X=100, Y=0, Z=100, W=0}", output);
            // The probe prints True True while both players exist, and False False after
            // DestroyRemotePlayer and DestroyPlayer.
            Assert.Equal(new[] { "True True", "False False" }, Probes(output));
            // Killing the player's tree gives True, starting a tree that does not exist gives
            // False, and restarting the player's own tree gives True.
            Assert.Contains("unknown tree TrueFalseTrue", output);
            // Skill 1 is cast once before the player is destroyed and once after PlayerCreated
            // brings it back. Skill 2 is fired while there is no player, so it is never cast. The
            // trailing space stops the pattern from matching longer IDs.
            Assert.Equal(2, Regex.Matches(output, "-->CastSkill: 1 ").Count);
            Assert.DoesNotContain("-->CastSkill: 2", output);
        }

        [Fact]
        public void InputAndCameraRunWithTheAddin()
        {
            string output = Run("fire UpdateCameraInfo 30 0 0 0 500 -1000 0 0 false 0\nui UI2S_UpdateSettingSpeed speedUp=3\nfire test",
                "Camera.Instance.Yaw + \" \" + InputControl.Instance.UGCSpeedUP");
            // Yaw comes from the first UpdateCameraInfo argument and UGCSpeedUP from the speedUp
            // setting.
            Assert.Equal(new[] { "30 3" }, Probes(output));
        }

        /// <summary>
        /// Loads GameManager.Scene from Script/GameManager.dll by reflection and calls its members
        /// by name through c. The collection all is fetched before any NPC exists, yet its Count
        /// changes afterwards, so GetAllNpc returns the live collection.
        /// </summary>
        [Fact]
        public void GameManagerSceneCreatesListsAndDestroysNpcsWithAi()
        {
            // HitEvent's handlers are the NPC agents' (no PlayerCreated here)
            string output = Run("spawn 1 GameWorld/player.json\nfire test", "\"\"", @"
System.Type t = System.Reflection.Assembly.LoadFrom(""Script/GameManager.dll"").GetType(""GameManager.Scene""); object sc = System.Activator.CreateInstance(t, 1u);
System.Func<string, object[], object> c = (m, p) => t.GetMethod(m).Invoke(sc, p);
System.Func<int> agents = () => GameEvent.GameWorldEvent.HitEvent == null ? 0 : GameEvent.GameWorldEvent.HitEvent.GetInvocationList().Length;
var all = (System.Collections.ICollection)c(""GetAllNpc"", null);
Npc first = (Npc)c(""CreateNpc"", new object[] { 1u, new Mathematics.Vector3(), ""None"" }), b = (Npc)c(""CreateNpc"", new object[] { 1u, new Mathematics.Vector3(100, 0, 0), ""None"" });
ulong ida = first.ID;
Script.Debug.Output(""gm "" + (c(""CreateNpc"", new object[] { 1u, new Mathematics.Vector3(), ""BaseAI/NpcAI"" }) == null) + "" "" + all.Count + "" "" + agents() + "" "" + (c(""GetNpc"", new object[] { ida }) == first) + "" "" +
    c(""DestroyNpc"", new object[] { ida }) + "" "" + (c(""GetNpc"", new object[] { ida }) == null) + "" "" + all.Count + "" "" + agents() + "" player "" + ((Player)c(""GetPlayer"", null)).ID + "" last "" + b.ID);
c(""Destroy"", null); Script.Debug.Output(""gm after destroy "" + all.Count + "" "" + agents());");
            // In order, the expected values are: the NpcAI creation returns null, there are two
            // NPCs and two agents, and GetNpc finds the first NPC. Then DestroyNpc succeeds, the
            // ID is no longer found, one NPC and one agent remain, the player's ID is 1, and the
            // second NPC's ID follows "last".
            Assert.Contains("gm True 2 2 True True True 1 1 player 1 last ", output);
            string last = Regex.Match(output, @"last (\d+)").Groups[1].Value;
            // Destroying the scene must make the engine destroy the remaining NPC, whose ID was
            // printed after "last".
            Assert.Contains("[Engine] DestroyObject " + last + "\n", output.Replace("\r", ""));
            Assert.Contains("gm after destroy 0 0", output);
            Assert.Contains("加载AI [BaseAI/NpcAI] 失败！！", output);
        }
    }
}
