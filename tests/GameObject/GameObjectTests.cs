/*
 * Tests game-object behaviour by building a plugin around per-test step code, running it with
 * Host.RunWithPlugin, and asserting on the console, engine and UI lines in the output. Run
 * prefixes every script with one frame, spawns object 1 from GameWorld/player.json and fires
 * PlayerCreated. Each later "fire test" raises DebugEvent, which the plugin turns into a Step call
 * with a counter: the first "fire test" is step 0, the next is step 1. Exceptions inside a step
 * are printed, not rethrown, so a failing step shows up as a missing expected line.
 * AssertDebugLinesAndPointsReleased checks that the engine's debug drawing is torn down again.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.GameObject
{
    // 006 的各项工作：在宿主中由引擎事件驱动；尚无调用方的公开调用由测试插件在 "fire test" 时逐步执行。
    [Collection("host")]
    public class GameObjectTests
    {
        /// <summary>
        /// The steps text is pasted into the body of Step, where p is the local player and sm the
        /// scene manager, both fetched again on every call.
        /// </summary>
        static string Run(string commands, string steps)
        {
            // In this verbatim string doubled quotes become single quotes in the plugin source.
            // m_step++ runs before Step, so the counter advances even if a step throws. The commit
            // handler prints "commit <state> <isDown>" for every committed input.
            return Host.RunWithPlugin(@"
using System; using System.Linq; using GameObject; using GameObject.Anchor; using GameEvent; using Script;
public class JobPlugin : ScriptPlugin.IPlugin
{
    int m_step;
    public bool Load()
    {
        GameWorldEvent.DebugEvent += (s, a) => { try { Step(m_step++, SceneMgr.GetInstance()); } catch (Exception e) { Console.WriteLine(e); } };
        ScriptEvent.CommitInputEvent += (s, a) => Console.WriteLine(""commit "" + ((ScriptEvent.CommitInputArgs)a).InputState + "" "" + ((ScriptEvent.CommitInputArgs)a).IsDown);
        return true;
    }
    public bool Unload() { return true; }
    public void Update() { }
    void Step(int step, SceneMgr sm)
    {
        Player p = sm.GetPlayer();
        " + steps + @"
    }
}", "frames 1 300\nspawn 1 GameWorld/player.json\nfire PlayerCreated\n" + commands);
        }

        // every debug line and point the engine drew in this output is destroyed in it too
        static void AssertDebugLinesAndPointsReleased(string output)
        {
            string[] created = Regex.Matches(output, @"\[Engine\] Create((Line|Point) \d+)").Cast<Match>().Select(m => m.Groups[1].Value).OrderBy(h => h).ToArray();
            // This keeps the check from passing on an output that drew nothing.
            Assert.NotEmpty(created);
            Assert.Equal(created, Regex.Matches(output, @"\[Engine\] Destroy((Line|Point) \d+)").Cast<Match>().Select(m => m.Groups[1].Value).OrderBy(h => h).ToArray());
        }

        [Fact]
        public void PlayerCreatedBindsLocalPlayerAndDestroyPlayerRemovesIt()
        {
            // Step 0 runs with the player present, and step 1 runs after DestroyPlayer, when the
            // freshly fetched p is expected to be null.
            string output = Run("fire test\nfire DestroyPlayer\nfire test", @"
        if (step == 0) Console.WriteLine(""player "" + p.ID + "" rings "" + p.ringDistance.Count + "" balance "" + p.BalanceRecoverPoint + "" sound "" + p.GetPlayerMoveSound() + "" skills "" + p.SkillExist(1) + p.SkillExist(2));
        if (step == 1) Console.WriteLine(""player gone "" + (p == null));");
            // The UI receives the spawned player's position, with X 100 and Z 100.
            Assert.Contains("[UI] S2UI_OnPlayerCreated {X=100, Y=0, Z=100", output);
            // "TrueTrue" is SkillExist(1) and SkillExist(2) printed back to back.
            Assert.Contains("player 1 rings 2 balance 10 sound 3 skills TrueTrue", output);
            Assert.Contains("player gone True", output);
            AssertDebugLinesAndPointsReleased(output);
        }

        [Fact]
        public void RemotePlayerFollowsItsOwnInputAndIsDestroyed()
        {
            // Remote player 5 gets Forward held through SyncRemoteInputState, and step 0 compares
            // its own input state with the local InputControl. r is looked up again in step 1
            // after DestroyRemotePlayer.
            string output = Run("spawn 5 GameWorld/player.json\nfire RemotePlayerCreated 5\nfire SyncRemoteInputState 5 0 true\nfire test\nfire DestroyRemotePlayer 5\nfire test", @"
        Player r = sm.GetRemotePlayer(5);
        if (step == 0) Console.WriteLine(""remote "" + r.ID + "" forward "" + r.RemoteInputState.IsDown(InputControl.InputState.Forward) + "" local "" + InputControl.Instance.IsDown(InputControl.InputState.Forward));
        if (step == 1) Console.WriteLine(""remote gone "" + (r == null));");
            Assert.Contains("remote 5 forward True local False", output);
            Assert.Contains("remote gone True", output);
        }

        [Fact]
        public void InputStateSetsKeysDoubleClickDirectionAndSpeedAndCommitsInput()
        {
            // Forward (state 0) is pressed, released and pressed again before state 12 is pressed
            // and step 0 runs. It is then released, one 300 frame passes, and it is pressed once
            // more before step 1.
            string output = Run("fire UpdateCameraInfo 90 0 0 0 0 0 0 0 false 2\nfire InputState 0 true\nfire InputState 0 false\nfire InputState 0 true\nfire InputState 12 true\nfire test\n" +
                "fire InputState 0 false\nframes 1 300\nfire InputState 0 true\nfire test", @"
        InputControl ic = InputControl.Instance;
        Console.WriteLine(""input "" + step + "" "" + ic.IsDown(InputControl.InputState.Forward) + "" "" + ic.KeyDoubleClickKeyDirection + "" "" + ic.ExpectDirection + "" "" + ic.ForwardSpeed);");
            // The committed values here are 1 shifted left by the state index: state 0 gives 1 and
            // state 12 gives 1 << 12 = 4096.
            Assert.Contains("commit 1 True", output);
            Assert.Contains("commit 4096 True", output);
            // The quick second press registers as a Forward double click, and ExpectDirection and
            // ForwardSpeed print as 270 and 2.
            Assert.Contains("input 0 True Forward 270 2", output);
            Assert.Contains("input 1 True None 270 2", output);   // 两次按下相隔超过 200 毫秒不算双击
        }

        [Fact]
        public void UpdateCameraInfoSetsCameraState()
        {
            string output = Run("fire UpdateCameraInfo 45 10 0 1 2 3 4 5 true 1\nfire test", @"
        Camera c = Camera.Instance;
        Console.WriteLine(""camera "" + c.Yaw + "" "" + c.Pitch + "" "" + c.Position + "" "" + c.MouseMove + "" "" + c.IsMoveControl + "" "" + c.IsGodMode);");
            // The fired values come back as yaw 45, pitch 10, position (1, 2, 3) and mouse move
            // (4, 5), with both flags True.
            Assert.Contains("camera 45 10 (1, 2, 3) (4, 5) True True", output);
        }

        [Fact]
        public void NpcIsSpawnedFromItsTemplateAndDestroyed()
        {
            // Counting NPCs before the step lets the check hold whatever NPCs already exist: the
            // difference must be 1 after creation and 0 after DestroyNpc.
            string output = Run("fire test", @"
        int before = sm.GetAllNpc().Count;
        Console.WriteLine(""npcs before "" + before);
        Npc n = sm.CreateNpc(1, new Mathematics.Vector3(200, 0, 200), 90);
        Console.WriteLine(""npc "" + n.ID + "" "" + n.name + "" "" + n.Position + "" "" + n.AI + "" "" + (sm.GetAllNpc().Count - before));
        Console.WriteLine(""destroyed "" + sm.DestroyNpc(n.ID) + "" "" + (sm.GetAllNpc().Count - before));");
            // The regex requires template 1 to give the name "guard", the given position, the AI
            // "BaseFightingAI/Stake_Refresh" and exactly one new NPC. An empty capture means that
            // line never printed.
            var id = System.Text.RegularExpressions.Regex.Match(output, @"npc (\d+) guard \(200, 0, 200\) BaseFightingAI/Stake_Refresh 1").Groups[1].Value;
            Assert.NotEqual("", id);
            Assert.Contains("[Engine] ActObject " + id, output);
            Assert.Contains("destroyed True 0", output);
            // Only output from the step on is checked, which leaves out anything drawn while the
            // player was set up and is still alive.
            AssertDebugLinesAndPointsReleased(output.Substring(output.IndexOf("npcs before")));
        }

        [Fact]
        public void DramaStepForAPlayerOutOfRangeIsSkippedOnlyThisTime()
        {
            // the drama and its actor NPC at (5000, 0, 5000), the player at (100, 0, 100), outside the 500 the move-to-player step asks for
            string output = Run("fire test", @"
        var pos = new Mathematics.Vector3(5000, 0, 5000);
        var needs = new System.Collections.Generic.Dictionary<int, DramaActorNpcNeed> { { 0, new DramaActorNpcNeed(new System.Collections.Generic.List<JobType>(), false, DramaActorStaticType.None) } };
        var move = new DramaAction(0, new DramaMove(DramaMoveType.MoveToPlayer, new Mathematics.Vector3(), 0, 1, 0), null, null, ""hi"", DramaActorStaticType.None, 0);
        var timeLine = new TimeLine(0, new System.Collections.Generic.List<int>(), new System.Collections.Generic.List<DramaAction> { move });
        var drama = new Drama(1, ""drama"", pos, 1, 1000, 500, new System.Collections.Generic.List<int>(), needs, new System.Collections.Generic.Dictionary<int, AnchorPoint>(), new System.Collections.Generic.List<TimeLine> { timeLine }, 0, 0, false);
        drama.SetActorNpcNeed(0, sm.CreateNpc(1, pos, 0));
        Console.WriteLine(""drama ready "" + drama.CheckReady(new System.Collections.Generic.List<Drama> { drama }, pos, 1000));
        System.Threading.Thread.Sleep(20);
        drama.Play();
        Console.WriteLine(""drama index "" + drama.currentIndex + "" move kept "" + (move.position != null));");
            Assert.Contains("drama ready True", output);
            Assert.Contains("drama index 1 move kept True", output);
        }

        [Fact]
        public void SceneDestroyDestroysTheOnlyAIs()
        {
            // Two template files are written into the host's run directory before the run and
            // deleted in the finally, so later tests never see them.
            string dir = Path.Combine(Host.RunDir, "GameWorld", "GameObject");
            // The C# text "\\\\" becomes "\\" in the JSON, which decodes to a single backslash in
            // the template path.
            File.WriteAllText(Path.Combine(dir, "onlyai_template.json"), "{ \"1\": \"\\\\GameWorld\\\\GameObject\\\\onlyai_test.json\" }");
            File.WriteAllText(Path.Combine(dir, "onlyai_test.json"), "{ \"logic\": {}, \"application\": { \"transform\": { \"position\": [0, 0, 0], \"direction\": 0 } } }");
            try
            {
                // CreateOnlyAI is called between SceneReady and SceneDestroy for scene 7, and the
                // object must be destroyed when the scene is.
                string output = Run("fire SceneReady false 7\nfire test\nfire SceneDestroy false 7", @"
        Console.WriteLine(""onlyai "" + NpcMgr.GetInstance().CreateOnlyAI(1, p.Position, 0).ID);");
                // [1-9]\d* rejects a zero or missing id, so a failed creation cannot produce a
                // match.
                string id = Regex.Match(output, @"onlyai ([1-9]\d*)").Groups[1].Value;
                Assert.NotEqual("", id);
                Assert.Contains("[Engine] DestroyObject " + id, output);
            }
            finally
            {
                File.Delete(Path.Combine(dir, "onlyai_template.json"));
                File.Delete(Path.Combine(dir, "onlyai_test.json"));
            }
        }

        [Fact]
        public void MissionCountsKillsCompletesAndIsNoLongerTimed()
        {
            // Step 0 adds mission 1 twice and kills twice. Step 1 runs after five 500 frames, so a
            // child that failed on time would show here.
            string output = Run("fire test\nframes 5 500\nfire test", @"
        if (step == 0)
        {
            Console.WriteLine(""mission "" + p.AddMission(1) + "" "" + p.AddMission(1));
            Npc n = sm.CreateNpc(1, p.Position, 0);
            Mission m = p.GetMissionTable()[1];
            n.FireKillEvent(1);
            Console.WriteLine(""kills "" + m.GetParent(0).GetTable(""Condition"").GetInteger(""count"") + "" "" + m.complete);
            n.FireKillEvent(1);
            Console.WriteLine(""complete "" + m.complete);
        }
        else Console.WriteLine(""child failed "" + p.GetMissionTable()[1].GetChild(0, 0).GetInteger(""fail""));");
            Assert.Contains("[UI] S2UI_OpenQuestPanel", output);
            // The first AddMission returns Success and the second returns Already for the same
            // template.
            Assert.Contains("mission Success Already", output);
            // One kill raises the condition count to 1 without completing the mission, and the
            // second kill completes it.
            Assert.Contains("kills 1 False", output);
            Assert.Contains("complete True", output);
            Assert.DoesNotContain("Load award template fail", output);
            Assert.Contains("child failed 0", output);
        }

        [Fact]
        public void TimedMissionFailsOnceAndStopsUpdatingTheQuestPanel()
        {
            // mission time 2 s, its child target 1 s: the child fails at the first check, the mission at the second, then nothing is timed
            string output = Run("fire test\nframes 10 500\nfire test", @"
        Mission m = p.GetMissionTable().Count == 0 ? null : p.GetMissionTable()[1];
        if (step == 0)
        {
            p.AddMission(1);
            p.GetMissionTable()[1].time = 2;
            ScriptEvent.MissionFailEvent += (s2, a2) => Console.WriteLine(""mission failed "" + ((ScriptEvent.MissionFailArgs)a2).missionTemplateID);
        }
        else Console.WriteLine(""timed "" + m.time + "" "" + m.GetChild(0, 0).GetInteger(""time"") + "" "" + m.GetChild(0, 0).GetInteger(""fail""));");
            // Exactly one fail event over the ten frames means the mission fails once and is not
            // failed again.
            Assert.Single(Regex.Matches(output, "mission failed 1"));
            // Exactly two quest-panel updates, matching the child failure and the mission failure
            // in the comment above, and none afterwards.
            Assert.Equal(2, Regex.Matches(output, "S2UI_UpdateQuestPanel").Count);
            // The mission time reads 0 and the child time -1, with the child's fail flag at 1.
            Assert.Contains("timed 0 -1 1", output);
        }

        [Fact]
        public void ItemsStackUpToTheirMaximum()
        {
            // Three adds of item 1 return Success, Addition and Max in that order.
            string output = Run("fire test", @"Console.WriteLine(""items "" + p.AddItem(1) + "" "" + p.AddItem(1) + "" "" + p.AddItem(1));");
            Assert.Contains("items Success Addition Max", output);
        }

        [Fact]
        public void SkillsCastChainCoolDownReloadAndNpcPoolPicks()
        {
            // Step 0 covers casting, chaining, cooldown and the NPC pool pick. Step 1 runs after
            // "fire reload" and checks that the skill and animation tables can still be read.
            string output = Run("fire test\nfire reload\nfire test", @"
        if (step == 0)
        {
            var light = new ScriptEvent.CommitInputArgs { InputState = (int)InputControl.InputState.LightAttack, IsDown = true };
            var frame = new GameWorldEvent.FrameActivateArgs();
            p.SetNextSkill(light);
            int first = p.GetNextSkill(frame);
            Console.WriteLine(""cast "" + first + "" "" + p.CastSkill(first) + "" ready "" + p.CheckSkillCD(first));
            p.SetNextSkill(light);
            Console.WriteLine(""next "" + p.GetNextSkill(frame));
            for (int t = 1; t <= 10; t++) { frame.TimeMilliseconds = t * 40; p.CheckSkillCD(frame); }
            Console.WriteLine(""cooled "" + p.CheckSkillCD(first));
            Npc n = sm.CreateNpc(1, new Mathematics.Vector3(200, 0, 200), 0);
            int pool = -1, queue = 0, group = 0, slot = -1, delay = 0; uint count = 0;
            Console.WriteLine(""pool "" + n.GetPoolSkill(0, ref pool, ref queue, ref group, ref count, ref slot, ref delay) + "" "" + n.GetSkillID() + "" "" + delay);
        }
        else Console.WriteLine(""tables "" + (TableList.GetSkillState(1) != null) + (TableList.GetInteractiveAnimation(1) != null));");
            Assert.Contains("cast 1 True ready False", output);
            Assert.Contains("next 2", output);
            Assert.Contains("cooled True", output);
            Assert.Contains("pool True 1 500", output);
            Assert.Contains("Skill Reload Complete", output);
            // No "Failed" text may appear anywhere, the reload included.
            Assert.DoesNotContain("Failed", output);
            Assert.Contains("tables TrueTrue", output);
        }

        [Fact]
        public void ForceRelationIsReadFromTheCsvRowOfTheAsker()
        {
            string output = Run("fire test", @"
        Npc n = sm.CreateNpc(1, new Mathematics.Vector3(200, 0, 200), 0);
        Console.WriteLine(""force "" + n.GetForceRelations(1) + "" "" + p.GetForceRelations(n.ID));");
            // The answer depends on who asks: the NPC asking about player 1 gets D2, while the
            // player asking about the NPC gets D1.
            Assert.Contains("force D2 D1", output);
        }

        [Fact]
        public void AnchorsComeFromTheModelFileAndTheScene()
        {
            string output = Run("fire test", @"
        sm.CreateNpc(1, new Mathematics.Vector3(200, 0, 200), 0);
        GameWorld.Instance.AnchorSetProperty(7u, ""position"", new Mathematics.Vector3(150, 0, 150));
        var objs = sm.QueryObjectAnchorPoint(p.Position, 1000, ObjectAnchorType.All);
        Console.WriteLine(""anchors "" + string.Join("","", sm.QuerySceneAnchorPoint(p.Position, 1000, 0, SceneAnchorType.All)) + "" "" + objs.Count + "" "" + objs[0].Position + "" "" + objs[0].GetPropertyTable().GetString(""_bonename"")
            + "" foot "" + sm.QueryObjectAnchorPoint(p.Position, 1000, ObjectAnchorType.Foot).Count);");
            // The one object anchor sits 170 above the NPC at (200, 0, 200) on the bone
            // b_M_head_v1_JNT. The foot query finds none.
            Assert.Contains("anchors 7 1 (200, 170, 200) b_M_head_v1_JNT foot 0", output);
        }

        [Fact]
        public void SoundsAndEffectsReachTheEngine()
        {
            string output = Run("fire test", @"
        Npc n = sm.CreateNpc(1, new Mathematics.Vector3(200, 0, 200), 0);
        n.Play3DSound(0);
        n.SetBeTarget(true);
        n.SetBeTarget(false);");
            Assert.Contains(@"filename=data\sound\Test\warning.wav", output);
            Assert.Contains("[Engine] CreateEffect {objectID=", output);
            Assert.Contains("[Engine] DestroyEffect", output);
        }

        [Fact]
        public void SceneDataOfTheSceneIdLoadsItsSceneNpcsAndPluginALogsTheAiNpcCount()
        {
            // Step 0 creates two NPCs and loads scene 7, and step 1 tries scene 99, which must
            // report False.
            string output = Run("fire SceneReady false 7\nframes 2 100\nfire test\nfire test", @"
        if (step == 0) { sm.CreateNpc(1, new Mathematics.Vector3(200, 0, 200), 0); sm.CreateNpc(1, new Mathematics.Vector3(), 0); Console.WriteLine(""scene 7 "" + sm.LoadSceneData(7)); }
        if (step == 1) Console.WriteLine(""scene 99 "" + sm.LoadSceneData(99));");
            Assert.Contains("PluginA Get Scene ID:7", output);
            // The unescaped dots in "npc.testMap.villager" match either path separator, and Single
            // requires the scene NPC to be created exactly once.
            Assert.Single(Regex.Matches(output, @"CreateSceneNpc \d+ .*npc.testMap.villager\.json"));
            Assert.Contains("PluginA Count NPC:2", output);
            Assert.Contains("scene 7 True", output);
            Assert.Contains("scene 99 False", output);
        }
    }
}
