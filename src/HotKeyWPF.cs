using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;

namespace SetHotkey
{
    /// <summary>
    /// Registers a global hotkey for a window and raises OnHotKey when it is pressed.
    /// </summary>
    class HotKeyWPF
    {
        public enum KeyFlags
        {
            Ctrl = 0x0002
        }
        public delegate void HotKeyHandler();
        public event HotKeyHandler OnHotKey;

        private const int WM_HOTKEY = 0x0312;
        private int id;
        // MainWindow keeps no reference to the hotkey, so it is kept alive here for its hook.
        private static List<HotKeyWPF> registered = new List<HotKeyWPF>();

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

        public HotKeyWPF(Window window, KeyFlags keyFlags, Keys key)
        {
            IntPtr handle = new WindowInteropHelper(window).Handle;
            // Keys values are the virtual-key codes.
            id = ((int)keyFlags << 8) | (int)key;
            RegisterHotKey(handle, id, (uint)keyFlags, (uint)key);
            HwndSource.FromHwnd(handle).AddHook(WndProc);
            registered.Add(this);
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_HOTKEY && wParam.ToInt32() == id)
            {
                OnHotKey?.Invoke();
                handled = true;
            }
            return IntPtr.Zero;
        }
    }
}
