/*
 * Runs animation driver scripts through Actors.Run and asserts on the text it returns. Each test
 * passes a newline-separated command script that fires engine events, spawns obstacles from JSON
 * files, advances frames and dumps objects. Some tests also pass a setup snippet and a snippet
 * that reads and clears the morpheme table's additionalDeltaTranslation, so each printed delta is
 * only what was added since the previous print. Results are read back per object through
 * Actors.Dumps, or by regex over the printed lines, with Actors.Npc(output) supplying the id that
 * "{npc}" stood for in the script.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Tests.StateMachine;
using Xunit;

namespace Tests.AnimationDriver
{
    /// <summary>
    /// xUnit does not run test classes that share the "host" collection in parallel, so these runs
    /// never overlap with other host tests.
    /// </summary>
    [Collection("host")]
    public class AnimationDriverTests
    {
        [Fact]
        public void DriversWriteAnimationMessagesAndParams()
        {
            // Object 1 is dumped twice: once with input state 4 held under XieYunLiuDriver, and
            // once with state 4 released, state 0 held and UGCCharacterDirver driving. The NPC
            // dump in between follows its block enter.
            string output = Actors.Run("fire InputState 4 true\nfire AnimationDriverScript 1 XieYunLiuDriver OnIdleExecute 0\ndump 1\n" +
                "fire AnimationDriverScript {npc} FightingNpcDriver OnBlockEnter 2\ndump {npc}\n" +
                "fire InputState 4 false\nfire InputState 0 true\nfire AnimationDriverScript 1 UGCCharacterDirver OnIdleExecute 0\ndump 1");
            // Index 0 is taken as the first "dump 1" in the script and index 1 as the second,
            // which is how the assertions below pair each expectation with its driver call.
            string[] player = Actors.Dumps(output, "1");
            Assert.Contains("morpheme={broadcastMessageName=Jump, broadcastMessageType=1, broadcastMessageExtraParameter=0, broadcastMessage=1}", player[0]);
            Assert.Contains("sendParamName=ControlParameters|BlockButtonDown, sendParamValue=1", Actors.Dumps(output, Actors.Npc(output))[0]);
            // This log line is searched for in the whole output rather than in a dump, because it
            // is printed and is not part of any object's state.
            Assert.Contains("SetDefenceState-----------:DS_Block", output);
            Assert.Contains("broadcastMessageName=Forward, broadcastMessageType=1, broadcastMessageExtraParameter=0, sendParamName=ControlParameters|Speed, sendParamValue=1", player[1]);
        }

        [Fact]
        public void ForwardIntoAWallClimbsOverIt()
        {
            // The same temp file is written twice. Its box spans x -100..100, y 0..200 and z
            // 100..150, so its top is 200 high.
            string wall = Path.Combine(Path.GetTempPath(), "wall.json");
            File.WriteAllText(wall, "{ \"obstacle\": { \"min\": [-100, 0, 100], \"max\": [100, 200, 150] } }");
            string output = Actors.Run("spawn 50 " + wall + "\nfire AnimationDriverScript 1 XieYunLiuDriver OnForwardExecute 1\ndump 1\nfire AnimationDriverScript 1 XieYunLiuDriver OnClimbExecute 1\ndump 1");
            string[] player = Actors.Dumps(output, "1");
            // ClimbHeight 200 matches the box's max y of 200.
            Assert.Contains("sendParamName=ControlParameters|ClimbHeight, sendParamValue=200", player[0]);
            Assert.Contains("broadcastMessageName=Through", player[0]);
            // The second dump follows OnClimbExecute, so the climb message is expected only there.
            Assert.Contains("broadcastMessageName=ClimbToHighEave", player[1]);

            // the same box as a pillar (an entity) straight ahead: the player runs to climb it
            File.WriteAllText(wall, "{ \"obstacle\": { \"min\": [-100, 0, 100], \"max\": [100, 200, 150], \"type\": \"entity\" } }");
            // The geometry is unchanged and only the "entity" type is added, so a different
            // broadcast must come from the type alone.
            output = Actors.Run("spawn 50 " + wall + "\nfire AnimationDriverScript 1 XieYunLiuDriver OnForwardExecute 1\ndump 1");
            Assert.Contains("broadcastMessageName=RunToClimbPillar", Actors.Dumps(output, "1")[0]);
        }

        [Fact]
        public void TimedBlockDisplacementIsAppliedEachFrameUntilItsTimeIsUp()
        {
            // The setup gives the NPC a be-hit skill state with BlockDistance 100 and
            // BlockSmoothTime 600. The per-frame snippet prints the Z of any added delta and
            // clears it, so every frame's share is printed exactly once.
            string output = Actors.Run("frames 1\nfire AnimationDriverScript {npc} FightingNpcDriver OnBlockEnter 2\nframes 16 50",
                "var t = new Script.Table(); t.Set(\"BlockDistance\", 100); t.Set(\"BlockSmoothTime\", 600); var st = new SkillState(); st.Init(9, t); npc.BeHitSkillState = st;",
                "var m = npc.kvApplication.GetTable(\"morpheme\"); if (m.Has(\"additionalDeltaTranslation\")) { Script.Debug.Output(\"delta \" + m.GetFloat3(\"additionalDeltaTranslation\").Z); m.Clear(\"additionalDeltaTranslation\"); }");
            float[] deltas = Regex.Matches(output, @"delta (\S+)").Cast<Match>().Select(m => float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).ToArray();
            // At least 2 deltas shows the displacement is spread over frames rather than applied
            // at once. At most 12 of the 16 frames shows it stops when its time is up.
            Assert.InRange(deltas.Length, 2, 12);
            Assert.All(deltas, d => Assert.True(d < 0));
            // Every share is negative and the shares must sum to -100 to two decimal places, which
            // is the full BlockDistance.
            Assert.Equal(-100f, deltas.Sum(), 2);
        }

        [Fact]
        public void RemotePlayersParryDisplacementMovesThatPlayerOnly()
        {
            // remote player 2 is hit with a 120 block distance once it exists; each frame the deltas the players receive move them, as the engine does
            string output = Actors.Run("spawn 2 " + Actors.PlayerJson + "\nfire RemotePlayerCreated 2\nframes 1\nfire AnimationDriverScript 2 XieYunLiuDriver OnParryEnter 3\nframes 16 50", "",
                "foreach (GameObject.Object o in new GameObject.Object[] { SceneMgr.GetInstance().GetPlayer(), SceneMgr.GetInstance().GetRemotePlayer(2) }) { if (o == null) continue; " +
                "if (o.ID == 2 && o.BeHitSkillState == null) { var t = new Script.Table(); t.Set(\"BlockDistance\", 120); t.Set(\"BlockSmoothTime\", 600); var st = new SkillState(); st.Init(9, t); o.BeHitSkillState = st; } " +
                "var m = o.kvApplication.GetTable(\"morpheme\"); if (m.Has(\"additionalDeltaTranslation\")) { o.Position = o.Position + m.GetFloat3(\"additionalDeltaTranslation\"); m.Clear(\"additionalDeltaTranslation\"); Script.Debug.Output(\"moved \" + o.ID + \" \" + o.Position.Z); } }");
            // Each match captures the moved object's ID and its Z after the delta was added to its
            // position.
            Match[] moves = Regex.Matches(output, @"moved (\d+) (\S+)").Cast<Match>().ToArray();
            Assert.InRange(moves.Length, 2, 12);
            // The local player goes through the same per-frame snippet, so any delta reaching it
            // would print with its own ID and fail this check.
            Assert.All(moves, m => Assert.Equal("2", m.Groups[1].Value));
            // The last printed Z is the position after every share has been added, and it must
            // equal -120, the block distance given to player 2.
            Assert.Equal(-120f, float.Parse(moves.Last().Groups[2].Value, CultureInfo.InvariantCulture), 2);
        }

        [Fact]
        public void NpcFallDriftStopsWhenTheFallEnds()
        {
            // The NPC falls for 3 frames, leaves the fall, gets 1 more frame before the dump, then
            // 3 frames after it.
            string output = Actors.Run("frames 1\nfire AnimationDriverScript {npc} FightingNpcDriver OnFallEnter 2\nframes 3 50\nfire AnimationDriverScript {npc} FightingNpcDriver OnFallLeave 2\nframes 1\ndump {npc}\nframes 3 50",
                "npc.FallHorizontalSpeed = 0.2f;",
                "var m = npc.kvApplication.GetTable(\"morpheme\"); if (m.Has(\"additionalDeltaTranslation\")) { Script.Debug.Output(\"delta \" + m.GetFloat3(\"additionalDeltaTranslation\").Z); m.Clear(\"additionalDeltaTranslation\"); }");
            // The split separates the NPC's dump: parts[0] covers the fall and the frame after
            // OnFallLeave, and parts[1] covers everything after the dump.
            string[] parts = Regex.Split(output, @"\[Engine\] object " + Actors.Npc(output) + " ");
            float[] falling = Regex.Matches(parts[0], @"delta (\S+)").Cast<Match>().Select(m => float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).ToArray();
            // Exactly 3 deltas means one per falling frame and none from the frame that follows
            // OnFallLeave, which also falls in parts[0].
            Assert.Equal(3, falling.Length);
            Assert.All(falling, d => Assert.True(d > 0));
            // No delta may follow the dump, so the drift stays stopped across the last 3 frames
            // too.
            Assert.DoesNotMatch(@"delta ", parts[1]);
        }

        [Fact]
        public void ParryTurnsByQuarterTurnsTowardTheAttacker()
        {
            // player at the origin facing 0, attacker at (-100, 0, -10): yaw 264.29, 95.71 to the left, so one quarter turn (-90): BlockDirection 270, facing 264.29 + 90
            string output = Actors.Run("fire InputState 7 true\nfire AnimationDriverScript 1 XieYunLiuDriver OnParryExecute 0\ndump 1",
                "npc.Position = new Mathematics.Vector3(-100, 0, -10); SceneMgr.GetInstance().GetPlayer().BeHitAttackerID = npc.ID;");
            string player = Actors.Dumps(output, "1")[0];
            // 354 is the facing in the comment above, rounded to a whole number.
            Assert.Contains("direction=354}", player);
            Assert.Contains("sendParamName=ControlParameters|BlockDirection, sendParamValue=270,", player);
            Assert.Contains("broadcastMessageName=CounterAttack, broadcastMessageType=2, broadcastMessageExtraParameter=200, broadcastMessage=1", player);
        }

        [Fact]
        public void NpcDriverTurnsAndSpeedsUpTowardWhatIsExpectedWithoutOvershoot()
        {
            // The NPC is expected to reach speed 0.5 and direction 270. It is checked after two
            // short frames and again after one long frame.
            string output = Actors.Run("frames 2 20\nfire AnimationDriverScript {npc} NpcBasicDriver OnGlobalExecute 2\nfire AnimationDriverScript {npc} NpcBasicDriver OnForwardExecute 2\ndump {npc}\n" +
                "frames 1 400\nfire AnimationDriverScript {npc} NpcBasicDriver OnGlobalExecute 2\ndump {npc}", "npc.ExpectSpeed = 0.5f; npc.ExpectDirection = 270;");
            string[] dumps = Actors.Dumps(output, Actors.Npc(output));
            // The leading ", " anchors the key, so only a key named exactly Speed is read.
            float speed = float.Parse(Regex.Match(dumps[0], @", Speed=([\d.]+)").Groups[1].Value, CultureInfo.InvariantCulture);
            // A speed between 0.01 and 0.45 shows the NPC has started to speed up without reaching
            // 0.5 after the short frames.
            Assert.InRange(speed, 0.01f, 0.45f);
            // Heading -90 is the expected 270 written as 270 - 360.
            Assert.Contains("sendParamName=ControlParameters|Heading, sendParamValue=-90", dumps[0]);
            // After the long frame the speed must be exactly 0.5, not above it, which is the
            // no-overshoot check.
            Assert.Contains(", Speed=0.5}", dumps[1]);
        }
    }
}
