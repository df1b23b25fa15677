using System;
using System.Runtime.InteropServices;

namespace AutoText
{
    internal enum KeyboardEventType
    {
        KeyDown,
        KeyUp,
        KeyPress
    }

    /// <summary>
    /// Injects keys as if the user typed them. A press is a key down, then a key up.
    /// </summary>
    internal static class SendKeys
    {
        private const int KEYEVENTF_KEYUP = 2;

        [DllImport("user32.dll")]
        private static extern void keybd_event(byte virtualKeyCode, byte scanCode, int flags, IntPtr extraInfo);

        public static void Send(int vkCode, KeyboardEventType type)
        {
            if (type != KeyboardEventType.KeyUp)
            {
                keybd_event((byte)vkCode, 0, 0, IntPtr.Zero);
            }
            if (type != KeyboardEventType.KeyDown)
            {
                keybd_event((byte)vkCode, 0, KEYEVENTF_KEYUP, IntPtr.Zero);
            }
        }
    }
}
