// Stand-in for the maker's window tools: brings a process's window to the foreground (Windows).
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace UnifiedTools
{
    public static class WindowHelper
    {
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        public static void ForceAppForeground(Process process)
        {
            ForceAppForeground(process.MainWindowHandle);
        }

        public static void ForceAppForeground(IntPtr handle)
        {
            SetForegroundWindow(handle);
        }

        public static void BringToFrontIfExist(string processName)
        {
            foreach (var process in Process.GetProcessesByName(processName))
            {
                ForceAppForeground(process);
            }
        }
    }
}
