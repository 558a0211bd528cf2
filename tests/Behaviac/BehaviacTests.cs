using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Behaviac
{
    // The AI through the host: GameLogic's AILogic starts an NPC's tree from its template's AI.name (the player's on PlayerCreated)
    // and ticks the behaviac runtime every frame. The probe plug-in acts at the frame numbers of its switch.
    [Collection("host")]
    public class BehaviacTests
    {
        /// <summary>
        /// Builds a plug-in whose Update runs the given switch cases. n counts Update calls, so
        /// "case k" runs on update k+1, and the lock keeps one update inside the switch at a time.
        /// </summary>
        static string Run(string cases, string commands)
        {
            return Host.RunWithPlugin("using GameEvent; using GameObject; using behaviac;\npublic class Probe : ScriptPlugin.IPlugin { int n; ulong id; object l = new object();\n" +
                "public bool Load() { return true; } public bool Unload() { return true; }\n" +
                "void Hit() { GameWorldEvent.HitEvent(null, new GameWorldEvent.HitArgs { AttackerID = 1, VictimID = id, SkillAnimation = \"a\" }); }\n" +
                "public void Update() { lock (l) { switch (n++) { " + cases + " } } } }", commands);
        }

        [Fact]
        public void NpcTreeRunsTakesTheHitEventAndStopsWhenDestroyed()
        {
            // template 1 names BaseFightingAI/Stake_Refresh: a loop whose beHit event names BaseFightingAI/BeHit_Refresh, a tree left out
            string output = Run("case 0: Npc npc = SceneMgr.GetInstance().CreateNpc(1, new Mathematics.Vector3(), 0); id = npc.ID;" +
                " Script.Debug.Output(\"npc \" + id + \" again \" + BehaviacRuntime.Instance.StartBehavior(npc, npc.AI)); break;" +
                " case 2: Hit(); break; case 3: ScriptEvent.NpcDestroyEvent(null, new ScriptEvent.NpcDestroyArgs { ID = id }); Hit(); break;",
                "spawn 1 GameWorld/player.json\nfire PlayerCreated\nframes 5 200");
            // AILogic has already started the NPC's tree, so the second StartBehavior in case 0
            // must return False. An empty id means that line never printed.
            string id = Regex.Match(output, @"npc (\d+) again False").Groups[1].Value;
            Assert.NotEqual("", id);
            // Exactly one load failure: the hit in case 2 tries the beHit tree, and the hit sent
            // after the destroy in case 3 must not try again.
            Assert.Single(Regex.Matches(output, @"\[behaviac\] failed to load behavior tree 'BaseFightingAI/BeHit_Refresh'"));
            Assert.Contains("[Engine] DestroyObject " + id, output);
        }

        [Fact]
        public void PlayerTreeThatEndsIsDroppedAndUnknownTreeIsLogged()
        {
            // PlayerAI/MissionAdd says its task parameter (0) with the Nil property, then ends
            string file = Path.Combine(Host.RunDir, "bt_player.json");
            string player = File.ReadAllText(Path.Combine(Host.RunDir, "GameWorld", "player.json"));
            // The copy names PlayerAI/MissionAdd where player.json has "None", so PlayerCreated
            // starts that tree.
            File.WriteAllText(file, player.Replace("\"None\"", "\"PlayerAI/MissionAdd\""));
            try
            {
                string output = Run("case 3: Player p = SceneMgr.GetInstance().GetPlayer(); Script.Debug.Output(\"unknown \" +" +
                    " BehaviacRuntime.Instance.StartBehavior(p, \"PlayerAI/NoSuchTree\") + \" again \" + BehaviacRuntime.Instance.StartBehavior(p, p.AI)); break;",
                    "spawn 1 bt_player.json\nfire PlayerCreated\nframes 6 100\nfire playerskill 1\nframes 1 100");
                Assert.Contains("unknown False again True", output);
                Assert.Contains("[behaviac] failed to load behavior tree 'PlayerAI/NoSuchTree'", output);
                // Two "0" lines: one from the tree started on PlayerCreated, one from the restart
                // in case 3. That restart returns True only because the first run had already
                // ended.
                Assert.Equal(2, Regex.Matches(output, @"\[Output\] 0\r?\n").Count);
                // the ended trees' agents are released: the player's skill test event reaches none of them
                Assert.DoesNotContain("-->CastSkill: 1", output);
            }
            finally { File.Delete(file); }
        }
    }
}
