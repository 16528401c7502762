using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Telvaren.Platform;

namespace Cognex.VisionView.Platform
{
    /// <summary>
    /// Flashes the colors of the device display in an area.
    /// </summary>
    public sealed class FlashScreen
    {
        #region Fields
        /// <summary>
        /// Posted work runs on this thread's context, so the timer and its Tick handler are created
        /// and raised there.
        /// </summary>
        private readonly IMainUIThread _uiThread;
        private readonly ITelvarenApplicationPresenter _presenter;

        /// <summary>
        /// The flash alternates between these entries in order; _currentColor always indexes into
        /// this array.
        /// </summary>
        private readonly Color[] _colors = { Color.White, Color.Black };
        private int _currentColor;
        private int _cyclesLeft;
        private Timer _timer;
        #endregion

        #region Creation
        public FlashScreen(IMainUIThread uiThread, ITelvarenApplicationPresenter presenter)
        {
            _uiThread = uiThread;
            _presenter = presenter;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Flash colors for specified number of cycles and cycle time.
        /// </summary>
        /// <param name="cycles">Number of cycles; zero for indefinite</param>
        /// <param name="cycleTime">Cycle time in milliseconds, per color</param>
        public void FlashDevice(int cycles, int cycleTime)
        {
            // Without a UI synchronization context the request is silently dropped rather than run
            // on the caller's thread.
            if (_uiThread.SyncContext == null) return;
            _uiThread.SyncContext.Post(state => DoFlashDevice(cycles, cycleTime), null);
        }

        /// <summary>
        /// Flash colors for specified number of cycles and cycle time.
        /// </summary>
        /// <param name="cycles">Number of cycles; zero for indefinite</param>
        /// <param name="cycleTime">Cycle time in milliseconds, per color</param>
        public void DoFlashDevice(int cycles, int cycleTime)
        {
            // A new request replaces any flash in progress; the old timer is stopped and disposed
            // so only one timer ever ticks.
            if (_timer != null)
            {
                _timer.Enabled = false;
                _timer.Dispose();
            }
            // Zero or a negative count means the first tick ends the flash immediately, so zero
            // does not flash indefinitely here.
            _cyclesLeft = cycles;
            _timer = new Timer();
            _timer.Tick += DoOneFlash;
            // Each tick paints one color, so one cycle here is one color, e.g. cycles 4 with 500
            // ms gives white, black, white, black over 2 seconds.
            _timer.Interval = cycleTime;
            _timer.Enabled = true;
        }
        #endregion
        
        #region Private implementation
        private void DoOneFlash(object sender, EventArgs eventArgs)
        {
            // Once the count is used up, the timer stops itself and the main screen repaints over
            // the flashed area.
            if (_cyclesLeft < 1)
            {
                if (_timer != null)
                {
                    _timer.Enabled = false;
                    _timer.Dispose();
                    _timer = null;
                }
                _presenter.MainScreen.Refresh();
                return;
            }
            FillScreen(_colors[_currentColor]);
            // Advance to the next color, wrapping with the array length: 0, 1, 0, 1 for two
            // colors.
            _currentColor = (_currentColor + 1) % _colors.Length;
            _cyclesLeft--;
        }

        private void FillScreen(Color color)
        {
            // The device context of the whole screen (null window) is used so the fill covers
            // everything inside the main screen bounds, drawing over any windows.
            IntPtr hdc = GetDC(IntPtr.Zero);
            using (Graphics g = Graphics.FromHdc(hdc))
            {
                using (Brush brush = new SolidBrush(color))
                {
                    g.FillRectangle(brush, _presenter.MainScreen.Bounds);
                }
            }
            // The screen device context is released only after the Graphics built on it is
            // disposed.
            ReleaseDC(IntPtr.Zero, hdc);
        }

        [System.Runtime.InteropServices.DllImport("coredll.dll")]
        private static extern IntPtr GetDC(IntPtr hWnd);
        [System.Runtime.InteropServices.DllImport("coredll.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
        #endregion
    }
}
