/*
 * Collects Win32 message, hook and hit-test constants plus P/Invoke declarations for user32,
 * kernel32, shell32 and the Restart Manager, so the rest of the program can call these system
 * functions directly. The only method with a body, SendMessage(int, string), packs a string into a
 * CopyDataStruct and sends it to another window as WM_COPYDATA through a private overload declared
 * here. Several functions are declared twice with different handle types, so callers choose an
 * overload by whether they hold an IntPtr or an int.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using GameDesignerToolsHelper.Utils;

namespace GameDesignerToolsHelper.Managers
{
    public static class InteropManager
    {
        public const int VK_ESCAPE = 0x1B;

        public const int WM_MOVE = 0x0003;
        public const int WM_KEYDOWN = 0x100;
        public const int WM_SYSKEYDOWN = 0x104;
        public const int WM_KEYUP = 0x101;
        public const int WM_SYSKEYUP = 0x105;
        public const int WM_LBUTTONDOWN = 0x0201;
        public const int WM_LBUTTONUP = 0x0202;
        public const int WM_NCLBUTTONDOWN = 0x00A1;
        public const int WM_DRAWCLIPBOARD = 0x0308;
        public const int WM_CHANGECBCHAIN = 0x030D;
        public const int WM_COPYDATA = 0x4A;
        public const int WM_NCHITTEST = 0x0084;

        public const int WH_KEYBOARD_LL = 13;

        public const int WS_SHOWNORMAL = 3;
        /// <summary>
        /// These are the hit-test codes for WM_NCHITTEST. Sending WM_NCLBUTTONDOWN with HTCAPTION
        /// after ReleaseCapture makes Windows treat a client-area press as a press on the title
        /// bar.
        /// </summary>
        public const int HTCLIENT = 0x1;
        public const int HTCAPTION = 0x2;
        public const int RmRebootReasonNone = 0;
        public const int CCH_RM_MAX_APP_NAME = 255;
        public const int CCH_RM_MAX_SVC_NAME = 63;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Passing the CopyDataStruct by ref lets its address go out as lParam; within this class
        /// only the string overload below calls it.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(int hWnd, uint Msg, int wParam, ref CopyDataStruct lParam); 

        [DllImport("User32.dll")] 
        public static extern int SetForegroundWindow(int hwnd);

        [DllImport("User32.dll")]
        public static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool PostMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

        [DllImport("User32.dll")]
        public static extern int PostMessage(int hWnd, int Msg, int wParam, int lParam);

        [DllImport("kernel32.dll")]
        public static extern int GetCurrentThreadId();

        [DllImport("kernel32.dll")]
        public static extern IntPtr GetModuleHandle(string name);

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// The caller must keep the HookProc delegate referenced for as long as the hook is
        /// installed, because native code holds only a function pointer to it. The returned int is
        /// the hook handle that CallNextHookEx and UnhookWindowsHookEx take.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hInstance, int threadId);

        [DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
        public static extern bool UnhookWindowsHookEx(int idHook);

        [DllImport("user32.dll")]
        public static extern int CallNextHookEx(int idHook, int nCode, int wParam, IntPtr lParam);

        /// <summary>
        /// Joining the clipboard viewer chain returns the next viewer's handle. The window then
        /// receives WM_DRAWCLIPBOARD when the clipboard changes and WM_CHANGECBCHAIN when the chain
        /// changes, and it leaves the chain with ChangeClipboardChain.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SetClipboardViewer(int hWndNewViewer);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern bool ChangeClipboardChain(IntPtr hWndRemove, IntPtr hWndNewNext);

        [DllImport("shell32.dll", EntryPoint = "SHGetFileInfo")]
        public static extern int GetFileInfo(string pszPath, int dwFileAttributes, ref FileInfoStruct psfi, int cbFileInfo, int uFlags);

        /// <summary>
        /// Restart Manager calls go in order: RmStartSession opens a session, RmRegisterResources
        /// adds files, RmGetList reports the processes using them, and RmEndSession closes the
        /// session.
        /// </summary>
        [DllImport("Rstrtmgr.dll", CharSet = CharSet.Unicode)]
        public static extern int RmRegisterResources(uint pSessionHandle,
                                                    uint nFiles,
                                                    string[] rgsFilenames,
                                                    uint nApplications,
                                                    [In] RM_UNIQUE_PROCESS[] rgApplications,
                                                    uint nServices,
                                                    string[] rgsServiceNames);

        [DllImport("Rstrtmgr.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int RmStartSession(out uint pSessionHandle,
                                                int dwSessionFlags,
                                                string strSessionKey);
        [DllImport("Rstrtmgr.dll")]
        public static extern int RmEndSession(uint pSessionHandle);

        /// <summary>
        /// When pnProcInfo is zero, the call reports in pnProcInfoNeeded how many entries
        /// rgAffectedApps must hold for a second call.
        /// </summary>
        [DllImport("Rstrtmgr.dll")]
        public static extern int RmGetList(uint dwSessionHandle,
                                            out uint pnProcInfoNeeded,
                                            ref uint pnProcInfo,
                                            [In, Out] RM_PROCESS_INFO[] rgAffectedApps,
                                            ref uint lpdwRebootReasons);

        /// <summary>
        /// Does nothing for a non-positive handle or empty text. dwData is 1, a tag the receiver
        /// can check. cbData is the text's byte count in the default code page plus one, so "abc"
        /// gives 4. SendMessage returns only after the target window has handled the message.
        /// </summary>
        public static void SendMessage(int hWnd, string messageContent)
        {
            if (hWnd <= 0 || string.IsNullOrEmpty(messageContent))
            {
                return;
            }

            CopyDataStruct cds;
            cds.dwData = (IntPtr)1;
            cds.lpData = messageContent;
            cds.cbData = Encoding.Default.GetBytes(messageContent).Length + 1;
            SendMessage(hWnd, WM_COPYDATA, 0, ref cds);
        }
    }
}
