using System;
using System.Drawing;
using System.Windows.Forms;

namespace SytaRix
{
    /// <summary>
    /// The window calls the program makes of user32.dll, done through Windows Forms on the window
    /// that owns the handle (user32.dll is absent under Mono).
    /// </summary>
    public static class User32
    {
        public enum ShowWindowCommands
        {
            ShowNoActivate = 4,
            ShowNA = 8
        }

        public const ShowWindowCommands SW_SHOWNOACTIVATE = ShowWindowCommands.ShowNoActivate;
        public const ShowWindowCommands SW_SHOWNA = ShowWindowCommands.ShowNA;
        public const uint SWP_NOACTIVATE = 0x0010;
        public static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);

        /// <summary>
        /// Shows the window without taking the focus from the active one.
        /// </summary>
        public static bool ShowWindow(IntPtr hWnd, ShowWindowCommands command)
        {
            Control control = Control.FromHandle(hWnd);
            if (control == null)
                return false;
            bool wasVisible = control.Visible;
            // Mono focuses every form it shows (and Form.ActiveForm stays null without a window
            // manager), so the control that had the focus gets it back.
            Control focused = null;
            foreach (Form form in Application.OpenForms)
                if (form != control && form.ContainsFocus)
                    focused = form;
            while (focused is ContainerControl && ((ContainerControl)focused).ActiveControl != null)
                focused = ((ContainerControl)focused).ActiveControl;
            control.Visible = true;
            if (focused != null && !focused.Focused)
                focused.Focus();
            return wasVisible;
        }

        /// <summary>
        /// Moves and sizes the window, keeping it over the others for HWND_TOPMOST.
        /// </summary>
        public static bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint flags)
        {
            Control control = Control.FromHandle(hWnd);
            if (control == null)
                return false;
            Form form = control as Form;
            if (form != null && hWndInsertAfter == HWND_TOPMOST && !form.TopMost)
                form.TopMost = true;
            // Without a window manager X keeps no window above the others: raise it, as
            // SetWindowPos does.
            if (hWndInsertAfter == HWND_TOPMOST)
                control.BringToFront();
            control.Bounds = new Rectangle(x, y, cx, cy);
            return true;
        }
    }
}
