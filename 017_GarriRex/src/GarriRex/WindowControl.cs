using System;
using System.Runtime.InteropServices;

namespace GarriRex
{
    public class WindowControl
    {
        #region winapi

        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll", SetLastError = true)]
        static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        [DllImport("user32.dll")]
        static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        static extern bool AttachThreadInput(uint idAttach, uint idAttachTo, bool fAttach);

        [DllImport("user32.dll", SetLastError = true)]
        static extern bool BringWindowToTop(IntPtr hWnd);

        [DllImport("user32.dll")]
        static extern IntPtr SetFocus(IntPtr hWnd);

        #endregion

        static bool IsMinimized(IntPtr windowHandle)
        {
            Pinvoke.WINDOWPLACEMENT placement = new Pinvoke.WINDOWPLACEMENT();
            Pinvoke.GetWindowPlacement(windowHandle, ref placement);
            return placement.showCmd == 2;
        }

        public static void ForceSetForegroundWindow(IntPtr windowHandle)
        {
            const int SW_RESTORE = 9;
            const int SW_SHOW = 5;
            if (windowHandle == IntPtr.Zero)
            {
                DalmeDex.Engine.ServerInterop.Logger.Log.Warn("Trying to focus a null window handle");
                return;
            }

            if (IsMinimized(windowHandle))
            {
                ShowWindow(windowHandle, SW_RESTORE);
            }

            uint currentThreadId = 0;
            uint foreThread = GetWindowThreadProcessId(GetForegroundWindow(), out currentThreadId);
            uint appThread = GetWindowThreadProcessId(windowHandle, out currentThreadId);
            if (foreThread != appThread)
            {
                AttachThreadInput(appThread, foreThread, true);
                SetForegroundWindow(windowHandle);
                BringWindowToTop(windowHandle);
                SetFocus(windowHandle);
                ShowWindow(windowHandle, SW_SHOW);
                AttachThreadInput(appThread, foreThread, false);
                SetForegroundWindow(windowHandle);
            }
            else
            {
                SetForegroundWindow(windowHandle);
            }
        }

    }
}
