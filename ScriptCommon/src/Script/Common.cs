/*
 * Defines integer codes for categories of script output, a Debug helper that prefixes messages and
 * prints them through SemanticGlobal.CPrintLine, and the three caller-info attributes in
 * System.Runtime.CompilerServices that Debug.Error's optional parameters carry. Output and Error
 * discard any exception raised while printing; OutputMemeory does not catch.
 */
namespace Script
{
    using System;
    using System.Runtime.CompilerServices;

	public class ScriptOutputType
	{
        // 输出Debug信息
		public const int General = 1;
        // 输出当前状态
		public const int StateMachine = 2;
        // 输出脚本逻辑
		public const int ScriptLogic = 3;
        // 输出基本运动信息
		public const int BasicMove = 4;
        // 输出测试调试信息
		public const int Test = 5;
        // 输出技能状态信息
		public const int Skill = 6;
        // 输出耗时信息
		public const int TimeCost = 7;
        // 输出碰撞信息
        public const int Collision = 8;
	}
	
	public class Debug
	{
		/// <summary>
		/// The message is printed with a fixed "[Script Debug Info]: " prefix.
		/// </summary>
		public static void Output(string Message)
		{
            // Any exception from printing is caught and dropped, so a failed debug print never
            // reaches the caller.
            try
            {
                SemanticGlobal.CPrintLine("[Script Debug Info]: " + Message);
            }
            catch (Exception e)
            {
            }
		}

        public static void OutputMemeory()
        {
            // GC.GetTotalMemory(true) forces a collection before measuring, so this call can be
            // slow; the format groups digits, e.g. 1234567 prints as "1,234,567" and 0 prints as
            // "0".
            SemanticGlobal.CPrintLine(string.Format(
           "Total memory: {0:###,###,###,##0} bytes",
           GC.GetTotalMemory(true)));
        }

        /// <summary>
        /// When the caller omits the last three arguments, the compiler fills in the calling
        /// member, source file path and line number at the call site.
        /// </summary>
        public static void Error(string Message, 
            [CallerMemberName] string MemberName = "",
            [CallerFilePath] string FilePath = "",
            [CallerLineNumber] int LineNumber = 0)
        {
            try
            {
                SemanticGlobal.CPrintLine("[Script Error]: " + Message + " within " + MemberName + " in " + FilePath + " at line " + LineNumber);
            }
            catch (Exception e)
            {
            }
        }
	}
}

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Declared here under the standard namespace and name so the compiler treats parameters marked
    /// with it as caller-info parameters.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter,
    AllowMultiple = false, Inherited = true)]
    public sealed class CallerMemberNameAttribute : Attribute {}

    [AttributeUsage(AttributeTargets.Parameter,
    AllowMultiple = false, Inherited = true)]
    public sealed class CallerFilePathAttribute : Attribute {}
    
    [AttributeUsage(AttributeTargets.Parameter,
    AllowMultiple = false, Inherited = true)]
    public sealed class CallerLineNumberAttribute : Attribute {}
}
