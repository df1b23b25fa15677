using System;
using System.Runtime.InteropServices;

namespace AutoText
{
    /// <summary>
    /// System-wide low-level keyboard and mouse hooks: hands each key and mouse event of any program
    /// to the installed handlers, with its message (WM_KEYUP = 257, WM_LBUTTONUP = 514, ...) as the code.
    /// </summary>
    internal static class SystemHook
    {
        public delegate void KeyboardEventHandler(int keyEventCode, int vkCode, int scanCode);

        public delegate void MouseEventHandler(int mouseEventCode, int x, int y, int wheelDelta);

        private delegate IntPtr HookProc(int code, IntPtr wParam, IntPtr lParam);

        private const int WH_KEYBOARD_LL = 13;
        private const int WH_MOUSE_LL = 14;

        // Held here so that the garbage collector keeps them while user32 calls them.
        private static readonly HookProc _keyboardProc = KeyboardProc;
        private static readonly HookProc _mouseProc = MouseProc;

        private static KeyboardEventHandler _keyboardHandlers;
        private static MouseEventHandler _mouseHandlers;
        private static IntPtr _keyboardHook;
        private static IntPtr _mouseHook;

        [DllImport("user32.dll")]
        private static extern IntPtr SetWindowsHookEx(int hookId, HookProc proc, IntPtr module, int threadId);

        [DllImport("user32.dll")]
        private static extern bool UnhookWindowsHookEx(IntPtr hook);

        [DllImport("user32.dll")]
        private static extern IntPtr CallNextHookEx(IntPtr hook, int code, IntPtr wParam, IntPtr lParam);

        public static void InstallHooks(KeyboardEventHandler keyboardHandler, MouseEventHandler mouseHandler)
        {
            _keyboardHandlers += keyboardHandler;
            _mouseHandlers += mouseHandler;
            IntPtr module = Marshal.GetHINSTANCE(typeof(SystemHook).Module);
            if (_keyboardHook == IntPtr.Zero)
            {
                _keyboardHook = SetWindowsHookEx(WH_KEYBOARD_LL, _keyboardProc, module, 0);
            }
            if (_mouseHook == IntPtr.Zero)
            {
                _mouseHook = SetWindowsHookEx(WH_MOUSE_LL, _mouseProc, module, 0);
            }
        }

        /// <summary>
        /// Removes handlers equal to the given ones (same method and object), and unhooks when none is left.
        /// </summary>
        public static void UninstallHooks(KeyboardEventHandler keyboardHandler, MouseEventHandler mouseHandler)
        {
            _keyboardHandlers -= keyboardHandler;
            _mouseHandlers -= mouseHandler;
            if (_keyboardHandlers == null && _keyboardHook != IntPtr.Zero)
            {
                UnhookWindowsHookEx(_keyboardHook);
                _keyboardHook = IntPtr.Zero;
            }
            if (_mouseHandlers == null && _mouseHook != IntPtr.Zero)
            {
                UnhookWindowsHookEx(_mouseHook);
                _mouseHook = IntPtr.Zero;
            }
        }

        // lParam points to a KBDLLHOOKSTRUCT: vkCode, scanCode, ...
        private static IntPtr KeyboardProc(int code, IntPtr wParam, IntPtr lParam)
        {
            KeyboardEventHandler handlers = _keyboardHandlers;
            if (code >= 0 && handlers != null)
            {
                handlers((int)wParam, Marshal.ReadInt32(lParam), Marshal.ReadInt32(lParam, 4));
            }
            return CallNextHookEx(IntPtr.Zero, code, wParam, lParam);
        }

        // lParam points to an MSLLHOOKSTRUCT: x, y, mouseData (the wheel delta in its high word), ...
        private static IntPtr MouseProc(int code, IntPtr wParam, IntPtr lParam)
        {
            MouseEventHandler handlers = _mouseHandlers;
            if (code >= 0 && handlers != null)
            {
                handlers((int)wParam, Marshal.ReadInt32(lParam), Marshal.ReadInt32(lParam, 4), Marshal.ReadInt32(lParam, 8) >> 16);
            }
            return CallNextHookEx(IntPtr.Zero, code, wParam, lParam);
        }
    }
}
