/*
 * Drives the game host through its standard input to check that state-machine hooks of the player
 * and of an NPC write the expected request tables. Actors.Run writes the player file and a probe
 * plug-in, starts the host, sets up both actors, waits for a marker line, puts the NPC id into the
 * test's commands, and returns everything the host printed until it exits. The tests then pull the
 * NPC id and the per-object dump lines out of that text with Npc and Dumps and assert on them.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.StateMachine
{
    // The engine's object 1 (player, with the morpheme and stateMachine tables the add-ins write) and an NPC from template 1,
    // made on `fire test` by a probe plug-in (subscribed when PluginMgr creates it), which prints its id (read before the rest is sent) for "{npc}" in the commands;
    // "once" runs after it is made, "each" every frame before the add-ins.
    static class Actors
    {
        /// <summary>
        /// A fixed path in the temp directory, rewritten by every Run before the host's "spawn 1"
        /// reads it.
        /// </summary>
        public static readonly string PlayerJson = Path.Combine(Path.GetTempPath(), "sm_player.json");

        public static string Run(string commands, string once = "", string each = "")
        {
            // Empty morpheme and stateMachine tables mean a dump shows only what the hooks add,
            // e.g. "stateMachine={}" before any request.
            File.WriteAllText(PlayerJson, "{ \"logic\": {}, \"application\": { \"transform\": { \"position\": [0, 0, 0], \"direction\": 0 }, \"controller\": {}, \"morpheme\": {}, \"stateMachine\": {} } }");
            // The probe source is spliced together from strings, so once and each must be valid C#
            // statements; they can use the static npc field.
            string plugin = Path.Combine(Host.PluginDir, "ActorProbe.cs");
            File.WriteAllText(plugin, "using GameObject;\npublic class ActorProbe : ScriptPlugin.IPlugin { static Npc npc;\n" +
                "public ActorProbe() { GameEvent.GameWorldEvent.DebugEvent += (s, a) => { npc = SceneMgr.GetInstance().CreateNpc(1, new Mathematics.Vector3(), 0); " +
                "npc.kvApplication.Set(\"stateMachine\", new Script.Table()); " + once + " Script.Debug.Output(\"actor npc \" + npc.ID); };\n" +
                "GameEvent.GameWorldEvent.AfterFrameActivateEvent += (s, a) => { if (npc != null) { " + each + " } }; }\n" +
                "public bool Load() { return true; } public bool Unload() { return true; } public void Update() { } }");
            // The finally deletes the probe even when the host fails, so no later host start picks
            // up a stale plug-in.
            try
            {
                using (Process p = Host.Start())
                {
                    // "ready" is no host command; its "unknown command: ready" reply marks the end
                    // of setup output, by which point the "actor npc" line from `fire test` is
                    // already printed.
                    p.StandardInput.WriteLine("spawn 1 " + PlayerJson + "\nfire PlayerCreated\nfire test\nready");
                    p.StandardInput.Flush();
                    StringBuilder output = new StringBuilder();
                    string line;
                    // The loop also ends if the host closes its output early; then Npc finds
                    // nothing and "{npc}" is replaced by an empty string.
                    while ((line = p.StandardOutput.ReadLine()) != null && !line.Contains("unknown command: ready"))
                        output.AppendLine(line);
                    // Closing standard input after quit lets ReadToEnd collect the rest of the
                    // output before WaitForExit.
                    p.StandardInput.Write(commands.Replace("{npc}", Npc(output.ToString())) + "\nquit\n");
                    p.StandardInput.Close();
                    output.Append(p.StandardOutput.ReadToEnd());
                    p.WaitForExit();
                    return output.ToString();
                }
            }
            finally { File.Delete(plugin); }
        }

        /// <summary>
        /// Groups[1].Value is "" when no "actor npc" line was printed.
        /// </summary>
        public static string Npc(string output)
        {
            return Regex.Match(output, @"actor npc (\d+)").Groups[1].Value;
        }

        /// <summary>
        /// One entry per `dump` of that object, in output order; the space after the id keeps "1"
        /// from matching object 12.
        /// </summary>
        public static string[] Dumps(string output, string id)
        {
            return Regex.Matches(output, @"\[Engine\] object " + id + " (.*)").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }
    }

    /// <summary>
    /// Shares the "host" collection, so xUnit runs these tests one at a time with other host tests.
    /// </summary>
    [Collection("host")]
    public class StateMachineTests
    {
        [Fact]
        public void PlayerAndNpcHooksEndInStateMachine()
        {
            // With input 8 held, XieYunLiu's OnChargeExecute leaves a ChargeAttack request of type
            // 0 in the player's table; the NPC hook is checked only through its log line.
            string output = Actors.Run("fire InputState 8 true\nfire StateMachineScript 1 XieYunLiu OnChargeExecute\nfire StateMachineScript {npc} Common OnBlockEnter\ndump 1");
            Assert.Contains("stateMachine={requests={ChargeAttack={type=0}}}", Actors.Dumps(output, "1")[0]);
            Assert.Contains("[OSM]Step 2: Logic state changed - Common::OnBlockEnter: " + Actors.Npc(output), output);
        }

        [Fact]
        public void BlockWithNewDirectionDodgesForAWhileElseBlocks()
        {
            // Two OnBeAttackedExecute calls one frame apart, inputs 10 and 0 held; the single dump
            // expects Dodge with durationTime=200 before BlockIdle.
            string output = Actors.Run("fire InputState 10 true\nfire InputState 0 true\nfire StateMachineScript 1 XieYunLiu OnBeAttackedExecute\nframes 1\n" +
                "fire StateMachineScript 1 XieYunLiu OnBeAttackedExecute\ndump 1");
            Assert.Contains("requests={Dodge={type=2, durationTime=200}, BlockIdle={type=1}}", Actors.Dumps(output, "1")[0]);
        }

        [Fact]
        public void AirFightAttackIsAltWhileBlockIsOrWasDown()
        {
            // Three phases: 10 pressed then released while 7 is held, executed twice around a
            // frame; then 7 released and 10 and 8 pressed, executed once more.
            string output = Actors.Run("fire InputState 10 true\nfire InputState 7 true\nfire InputState 10 false\nfire StateMachineScript 1 XieYunLiu OnAirFightExecute\n" +
                "frames 1\nfire StateMachineScript 1 XieYunLiu OnAirFightExecute\ndump 1\n" +
                "fire InputState 7 false\nfire InputState 10 true\nfire InputState 8 true\nfire StateMachineScript 1 XieYunLiu OnAirFightExecute\ndump 1");
            // dumps[0] is the first `dump 1`, dumps[1] the second, so each request table keeps
            // what earlier calls added.
            string[] dumps = Actors.Dumps(output, "1");
            Assert.Contains("requests={AirAltLeftAttack={type=0}, AirLeftAttack={type=0}}", dumps[0]);
            Assert.Contains("requests={AirAltLeftAttack={type=0}, AirLeftAttack={type=0}, AirAltRightAttack={type=0}}", dumps[1]);
        }

        [Fact]
        public void NpcStopsAfterFiveSecondsOnGroundByGameTimer()
        {
            // The first dump follows OnGroundExecute with almost no time passed and must be empty;
            // the second follows "frames 2 2600" and must hold Stop.
            string output = Actors.Run("frames 1\nfire StateMachineScript {npc} FightingNpc OnGroundEnter\nframes 1\nfire StateMachineScript {npc} FightingNpc OnGroundExecute\ndump {npc}\n" +
                "frames 2 2600\nfire StateMachineScript {npc} FightingNpc OnGroundExecute\ndump {npc}");
            string[] dumps = Actors.Dumps(output, Actors.Npc(output));
            Assert.Contains("stateMachine={}", dumps[0]);
            Assert.Contains("stateMachine={requests={Stop={type=0}}}", dumps[1]);
        }

        [Fact]
        public void UnknownHookOrOwnerOrFailingHookDoesNoHarm()
        {
            // Unknown machine, hook, owner 77, driver and OnThroughEnter come first; afterwards
            // the valid charge hook and driver still add ChargeAttack and Stop.
            string output = Actors.Run("fire InputState 8 true\nfire StateMachineScript 1 NoSuchMachine OnIdleEnter\nfire StateMachineScript 1 XieYunLiu NoSuchHook\n" +
                "fire StateMachineScript 77 XieYunLiu OnChargeExecute\nfire AnimationDriverScript 77 XieYunLiuDriver OnIdleEnter 3\nfire AnimationDriverScript 1 NoSuchDriver OnIdleEnter 0\n" +
                "fire AnimationDriverScript 1 XieYunLiuDriver OnThroughEnter 0\nfire StateMachineScript 1 XieYunLiu OnChargeExecute\nfire AnimationDriverScript 1 XieYunLiuDriver OnIdleEnter 0\ndump 1");
            // Exactly one of the bad calls logs the driver failure line; the others pass without
            // that message.
            Assert.Single(Regex.Matches(output, "Execute Animation Driver script failed"));
            Assert.Contains("requests={ChargeAttack={type=0}, Stop={type=0}}", Actors.Dumps(output, "1")[0]);
        }
    }
}
