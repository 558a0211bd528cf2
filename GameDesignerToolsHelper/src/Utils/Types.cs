/*
 * Small shared types: a 2D float point, an action for DFA transitions, the bundled svn version,
 * two delegates, and structs laid out for passing to Win32 functions.
 */
using System;
using System.Runtime.InteropServices;

namespace GameDesignerToolsHelper
{
    //二维浮点坐标
    public struct fPoint2d
    {
        public float fX;
        public float fY;
    }

    //DFA状态转换时执行的动作
    interface IToDo
    {
        bool CheckString { get; set; }
        void Do(int zfrom, char c, int zto, int index);
    }

    public static class SvnHelper
    {
        //工具自带svn程序的版本(Utilities\svn_bin-版本)
        public static Version SvnVersion = new Version(1, 14);
    }
}

namespace GameDesignerToolsHelper.Utils
{
    public delegate void UpdateImageDataDelegate(byte[] imageData, params object[] args);

    public delegate int HookProc(int nCode, int wParam, IntPtr lParam);

    /// <summary>
    /// Laid out like Win32 COPYDATASTRUCT; lpData is marshaled as a null-terminated ANSI string,
    /// and cbData carries the data's byte count.
    /// </summary>
    public struct CopyDataStruct
    {
        public IntPtr dwData;
        public int cbData;
        [MarshalAs(UnmanagedType.LPStr)]
        public string lpData;
    }

    /// <summary>
    /// Matches the Win32 SHFILEINFO layout. CharSet.Auto makes the strings Unicode on current
    /// Windows, and the two SizeConst values must equal the native array lengths.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct FileInfoStruct
    {
        public IntPtr hIcon;
        public int iIcon;
        public uint dwAttributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct RM_UNIQUE_PROCESS
    {
        public int dwProcessId;
        public System.Runtime.InteropServices.ComTypes.FILETIME ProcessStartTime;
    }

    /// <summary>
    /// Sequential Unicode layout of the Restart Manager process entry; field order and string
    /// lengths must stay as they are for the native call to fill it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct RM_PROCESS_INFO
    {
        public RM_UNIQUE_PROCESS Process;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string strAppName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string strServiceShortName;
        public int ApplicationType;
        public uint AppStatus;
        public uint TSSessionId;
        [MarshalAs(UnmanagedType.Bool)]
        public bool bRestartable;
    }
}
