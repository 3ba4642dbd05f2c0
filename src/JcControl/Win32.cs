using System;
using System.Runtime.InteropServices;

namespace JcControl
{
    /// <summary>
    /// The Windows API calls of the program. App.config maps user32.dll and kernel32.dll to the
    /// stand-in library built from stubs/win32 where Windows is not there.
    /// </summary>
    public static class Win32
    {
        public const int ERROR_ALREADY_EXISTS = 183;
        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_DRAGMOVE = 0xF012;

        [StructLayout(LayoutKind.Sequential)]
        public class SECURITY_ATTRIBUTES
        {
            public int nLength;
            public IntPtr lpSecurityDescriptor;
            public bool bInheritHandle;
        }

        [DllImport("user32.dll")]
        public static extern int GetDoubleClickTime();

        [DllImport("kernel32.dll")]
        public static extern IntPtr CreateMutex(SECURITY_ATTRIBUTES lpMutexAttributes, bool bInitialOwner, string lpName);

        [DllImport("kernel32.dll")]
        public static extern int GetLastError();

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
    }
}
