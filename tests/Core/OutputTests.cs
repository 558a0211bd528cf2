/*
 * Captures console output to check that GameWorld.Output filters messages by the level in
 * Module1.OutputType and that Script.Debug prefixes what it prints.
 */
using System;
using System.IO;
using Xunit;

namespace Tests.Core
{
    [Collection("host")]
    public class OutputTests
    {
        /// <summary>
        /// Redirects Console.Out to a StringWriter while the action runs and puts the old writer
        /// back even if the action throws.
        /// </summary>
        static string Capture(Action action)
        {
            TextWriter old = Console.Out;
            var writer = new StringWriter();
            Console.SetOut(writer);
            try { action(); } finally { Console.SetOut(old); }
            return writer.ToString();
        }

        [Theory]
        [InlineData(0, "")]
        [InlineData(1, "[Output] a\n[Output] b\n")]
        [InlineData(3, "[Output] b\n")]
        public void OutputHonoursEngineOutputType(int engineType, string expected)
        {
            Module1.OutputType = engineType;
            string output = Capture(() =>
            {
                Script.GameWorld.Instance.Output("a", 2);
                Script.GameWorld.Instance.Output("b", 3);
            });
            Module1.OutputType = 1;
            Assert.Equal(expected, output.Replace("\r", ""));
        }

        [Fact]
        public void DebugOutputAndErrorPrint()
        {
            string output = Capture(() => { Script.Debug.Output("x"); Script.Debug.Error("y"); });
            Assert.Contains("[Script Debug Info]: x", output);
            Assert.Contains("[Script Error]: y within DebugOutputAndErrorPrint", output);
        }
    }
}
