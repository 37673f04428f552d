using System;
using System.Runtime.InteropServices;

namespace AdvancedSchedulePro
{
    public enum ShowWindowCommands : int
    {
        /// <summary>
        /// The Win32 value 5 shows the window at its current size and position and activates it.
        /// </summary>
        Show = 5
    }

    /// <summary>
    /// The user32 and kernel32 calls that bring a window to the front.
    /// </summary>
    public static class WinAPI
    {
        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// Passing IntPtr.Zero as lpdwProcessId returns only the thread id.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern uint GetWindowThreadProcessId(IntPtr hWnd, IntPtr lpdwProcessId);

        [DllImport("kernel32.dll")]
        public static extern uint GetCurrentThreadId();

        /// <summary>
        /// Attaching to the foreground window's thread lets SetForegroundWindow succeed from a
        /// process that is not in front. Detach afterwards with fAttach false.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool AttachThreadInput(uint idAttach, uint idAttachTo, bool fAttach);

        [DllImport("user32.dll")]
        public static extern bool BringWindowToTop(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, ShowWindowCommands nCmdShow);
    }
}
