/*
 * Flashes a half-transparent, white, borderless, click-through form over another form a set number
 * of times, then closes it. A close timer firing every interval counts down the remaining shows
 * and calls Show. Each time the form becomes visible, it copies the covered form's bounds and
 * starts a 300 ms hide timer. With times = 3, ticks one and two show the overlay, and tick three
 * closes it.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Cognex.VisionView.Platform.PC
{
    public class OverlayWindow : Form
    {
        private readonly Form _coveredWindow;
        private readonly Timer _closeTimer;
        private readonly Timer _hideTimer;
        private int _showRemainingTimes;

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        [DllImport("user32.dll")]
        private static extern long GetWindowLong(IntPtr hWnd, int nIndex);

        /// <summary>
        /// Initializes a new instance of the <see cref="OverlayWindow"/> class.
        /// </summary>
        public OverlayWindow(Form coveredWindow, int times, int interval)
        {
            _coveredWindow = coveredWindow;
            ShowIcon = false;
            ShowInTaskbar = false;
            BackColor = Color.White;
            Opacity = 0.5;
            FormBorderStyle = FormBorderStyle.None;
            // make the form invisible to clicks - transparent
            SetWindowLong(this.Handle, -20, (int)GetWindowLong(this.Handle, -20) | 0x20);

            // allow multiple flashes with interval intervals
            _closeTimer = new Timer { Interval = interval };
            _closeTimer.Tick += OnTick;
            _hideTimer = new Timer { Interval = 300 };
            _hideTimer.Tick += OnHide;
            _showRemainingTimes = times;

            VisibleChanged += OnVisibleChanged;

            // The first flash comes one interval after construction.
            _closeTimer.Start();
        }

        private void OnVisibleChanged(object sender, EventArgs e)
        {
            if (!Visible)
            {
                return;
            }
            // Bounds are copied on each show, so the overlay follows the covered form if it moves
            // or resizes between flashes.
            Bounds = _coveredWindow.Bounds;
            _hideTimer.Start();
        }

        private void OnHide(object sender, EventArgs e)
        {
            // Stopping the timer makes each show produce exactly one hide.
            _hideTimer.Stop();
            Hide();
        }

        private void OnTick(object sender, EventArgs e)
        {
            if ((--_showRemainingTimes) == 0)
            {
                _closeTimer.Stop();
                Close();
                return;
            }
            Show();
        }
    }
}
