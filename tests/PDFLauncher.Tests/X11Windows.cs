using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace PDFLauncher.Tests
{
    /// <summary>
    /// Finds the launcher's windows on the X display the tests run under (Xvfb) by their titles,
    /// and clicks a button in them, as a user would.
    /// </summary>
    internal static class X11Windows
    {
        private const string LibX11 = "libX11.so.6";
        private const int ButtonPress = 4, ButtonRelease = 5;
        private const long ButtonPressMask = 1 << 2, ButtonReleaseMask = 1 << 3;

        [DllImport(LibX11)] private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport(LibX11)] private static extern int XCloseDisplay(IntPtr display);
        [DllImport(LibX11)] private static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport(LibX11)] private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out uint count);
        [DllImport(LibX11)] private static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);
        [DllImport(LibX11)] private static extern int XFree(IntPtr data);
        [DllImport(LibX11)] private static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, IntPtr xevent);
        [DllImport(LibX11)] private static extern int XFlush(IntPtr display);

        /// <summary>
        /// Waits for a top-level window titled <paramref name="title"/> and clicks the control
        /// named <paramref name="button"/> in it; false when no such window showed up in time.
        /// </summary>
        public static bool ClickButton(string title, string button, TimeSpan timeout)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            if (display == IntPtr.Zero)
                throw new InvalidOperationException("No X display (run under xvfb-run).");
            try
            {
                for (DateTime end = DateTime.UtcNow + timeout; DateTime.UtcNow < end; Thread.Sleep(200))
                {
                    IntPtr window = Find(display, XDefaultRootWindow(display), title, 1);
                    IntPtr target = window == IntPtr.Zero ? IntPtr.Zero : Find(display, window, button, int.MaxValue);
                    if (target == IntPtr.Zero)
                        continue;

                    // Windows Forms takes clicks on a control's client window, its child.
                    IntPtr client = Children(display, target) is IntPtr[] c && c.Length > 0 ? c[0] : target;
                    Send(display, client, ButtonPress, ButtonPressMask);
                    Send(display, client, ButtonRelease, ButtonReleaseMask);
                    XFlush(display);
                    return true;
                }
                return false;
            }
            finally
            {
                XCloseDisplay(display);
            }
        }

        private static IntPtr Find(IntPtr display, IntPtr parent, string name, int depth)
        {
            foreach (IntPtr child in Children(display, parent))
            {
                if (XFetchName(display, child, out IntPtr p) != 0 && p != IntPtr.Zero)
                {
                    string childName = Marshal.PtrToStringAnsi(p);
                    XFree(p);
                    if (childName == name)
                        return child;
                }
                IntPtr found = depth > 1 ? Find(display, child, name, depth - 1) : IntPtr.Zero;
                if (found != IntPtr.Zero)
                    return found;
            }
            return IntPtr.Zero;
        }

        private static IntPtr[] Children(IntPtr display, IntPtr window)
        {
            if (XQueryTree(display, window, out _, out _, out IntPtr list, out uint count) == 0)
                return new IntPtr[0];
            var children = new IntPtr[count];
            if (count > 0)
            {
                Marshal.Copy(list, children, 0, (int)count);
                XFree(list);
            }
            return children;
        }

        // An XButtonEvent for the left button at (5, 5) in the window (LP64 layout; XEvent is 192 bytes).
        private static void Send(IntPtr display, IntPtr window, int type, long mask)
        {
            IntPtr ev = Marshal.AllocHGlobal(192);
            try
            {
                for (int i = 0; i < 192; i += 8) Marshal.WriteInt64(ev, i, 0);
                Marshal.WriteInt32(ev, 0, type);
                Marshal.WriteInt32(ev, 16, 1);                                  // send_event
                Marshal.WriteIntPtr(ev, 24, display);
                Marshal.WriteIntPtr(ev, 32, window);
                Marshal.WriteIntPtr(ev, 40, XDefaultRootWindow(display));
                Marshal.WriteInt32(ev, 64, 5);                                  // x
                Marshal.WriteInt32(ev, 68, 5);                                  // y
                Marshal.WriteInt32(ev, 80, type == ButtonRelease ? 1 << 8 : 0); // state: Button1Mask on release
                Marshal.WriteInt32(ev, 84, 1);                                  // button 1
                Marshal.WriteInt32(ev, 88, 1);                                  // same_screen
                XSendEvent(display, window, true, new IntPtr(mask), ev);
            }
            finally
            {
                Marshal.FreeHGlobal(ev);
            }
        }
    }
}
