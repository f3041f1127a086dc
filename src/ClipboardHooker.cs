/*
 * Wraps the Win32 clipboard format listener for a WPF window. The constructor reads the window's
 * handle, hooks that window's message loop and registers the handle as a listener, after which
 * each WM_CLIPBOARDUPDATE message raises ClipboardUpdated. Dispose undoes the registration and the
 * hook.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace ClipboardHook
{
    /// <summary>
    /// Registers a window as a clipboard format listener and raises ClipboardUpdated on every
    /// clipboard change. The window's handle must exist, so it is created in OnSourceInitialized.
    /// </summary>
    public class ClipboardHooker : IDisposable
    {
        private const int WM_CLIPBOARDUPDATE = 0x031D;
        private IntPtr handle;
        private HwndSource source;
        public event EventHandler ClipboardUpdated;

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool AddClipboardFormatListener(IntPtr hwnd);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool RemoveClipboardFormatListener(IntPtr hwnd);

        public ClipboardHooker(Window window)
        {
            handle = new WindowInteropHelper(window).Handle;
            source = HwndSource.FromHwnd(handle);
            source.AddHook(WndProc);
            AddClipboardFormatListener(handle);
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_CLIPBOARDUPDATE)
            {
                // Raised on the window's UI thread, from inside its message loop.
                ClipboardUpdated?.Invoke(this, EventArgs.Empty);
            }
            // Returns zero without setting handled, so WPF still processes every message itself.
            return IntPtr.Zero;
        }

        public void Dispose()
        {
            RemoveClipboardFormatListener(handle);
            source.RemoveHook(WndProc);
        }
    }
}
