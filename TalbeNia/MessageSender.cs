/*
 * Wraps user32 calls that find, show, resize, close and signal other windows and processes,
 * passing handles as plain ints. The two enums hold the standard Win32 ShowWindow command codes
 * and window message codes. The instance helpers look up processes by name and post a message to
 * every thread of each match. MessageReceiver picks these up because thread messages carry no
 * window handle.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace TalbeNia
{
    public enum WindowMessages
    {
        SW_SHOWNORMAL = 1,

        SW_SHOWMINIMIZED = 2,

        SW_SHOWMAXIMIZED = 3,
    }

    public enum Messages
    {
        WM_CLOSE = 16,

        WM_SHOWWINDOW = 24,

        WM_ACTIVATEAPP = 28,
    }

    public static class MessageSender
    {
        [DllImport("user32.dll")]
        private static extern int SendMessage(int hWnd, int Msg, int wParam, int lParam);

        [DllImport("user32")]
        private static extern int ShowWindow(int hwnd, int nCmdShow);

        [DllImport("user32.dll")]
        private static extern bool PostThreadMessage(int threadId, int message, int wParam, int lParam);

        [DllImport("user32.dll")]
        private static extern int GetForegroundWindow();

        /// <summary>
        /// This overload passes a show command to ShowWindow, while the other overload sends a
        /// window message through SendMessage with both parameters zero.
        /// </summary>
        public static void sendMessage(int handle, WindowMessages windowMessages)
        {
            ShowWindow(handle, (int)windowMessages);
        }

        public static void sendMessage(int handle, Messages messages)
        {
            SendMessage(handle, (int)messages, 0, 0);
        }

        public static int GetForegroundWnd()
        {
            return GetForegroundWindow();
        }

        public static void Close(int handle)
        {
            SendMessage(handle, (int)Messages.WM_CLOSE, 0, 0);
        }

        public static void Minimize(int handle)
        {
            ShowWindow(handle, (int)WindowMessages.SW_SHOWMINIMIZED);
        }

        public static void Maximize(int handle)
        {
            ShowWindow(handle, (int)WindowMessages.SW_SHOWMAXIMIZED);
        }

        public static void Normalize(int handle)
        {
            ShowWindow(handle, (int)WindowMessages.SW_SHOWNORMAL);
        }

        /// <summary>
        /// Returns the main window handle of the first process found by that name and throws
        /// ArgumentException when none is running; the handle can be zero if that process has no
        /// main window.
        /// </summary>
        public static int GetWnd(string processName)
        {
            Process[] p = Process.GetProcessesByName(processName);

            if (p.Length == 0)
            {
                throw new ArgumentException("Process with name " + processName + " not running!");
            }

            return p[0].MainWindowHandle.ToInt32();
        }

        public static void sendActivateToFirstInstance()
        {
            Process current = Process.GetCurrentProcess();
            string processName = current.ProcessName;
            Process[] processes = Process.GetProcessesByName(processName);

            for (int i = 0; i < processes.Length; ++i)
            {
                // Skips the calling process, so only other copies of the same executable get
                // WM_ACTIVATEAPP; posting to every thread reaches whichever one runs the message
                // loop.
                if (current.Id != processes[i].Id)
                {
                    foreach (ProcessThread thread in processes[i].Threads)
                    {
                        PostThreadMessage(thread.Id, (int)Messages.WM_ACTIVATEAPP, 0, 0);
                    }
                }
            }
        }

        public static void sendCloseToFirstInstance(string processName)
        {
            // Unlike the activate helper, this matches any process with the given name and does
            // not skip the current one.
            Process[] processes = Process.GetProcessesByName(processName);

            foreach (Process process in processes)
            {
                foreach (ProcessThread thread in process.Threads)
                {
                    PostThreadMessage(thread.Id, (int)Messages.WM_CLOSE, 0, 0);
                }
            }
        }
    }
}
