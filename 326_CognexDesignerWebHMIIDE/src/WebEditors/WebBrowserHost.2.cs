/*
 * Hosts WPF content inside a Windows Forms control and swallows size and position messages until
 * the browser is marked loaded. It then hides and shows itself once, which produces fresh size and
 * position messages.
 */
namespace Cognex.Designer.WebHMI.IDE.WebEditors
{
    internal class WebBrowserHost : System.Windows.Forms.Integration.ElementHost
    {
        private const int WM_SIZE = 0x0005;
        private const int WM_WINDOWPOSCHANGING = 0x46;
        private const int WM_WINDOWPOSCHANGED = 0x47;

        private bool _isBrowserLoaded;
        
        public bool IsBrowserLoaded
        {
            get { return _isBrowserLoaded; }
            set
            {
                // Setting true again repeats the hide and show; setting false makes the host block
                // size messages again.
                _isBrowserLoaded = value;
                if (_isBrowserLoaded)
                {
                    this.Hide();
                    this.Show();
                }
            }
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Disable resize/size events before ready
            if (m.Msg == WM_SIZE || m.Msg == WM_WINDOWPOSCHANGING || m.Msg == WM_WINDOWPOSCHANGED)
            {
                if (!this.IsBrowserLoaded)
                {
                    // A zero result reports the message as handled, and skipping base keeps the
                    // hosted content from resizing.
                    m.Result = System.IntPtr.Zero;
                    return;
                }
            }

            base.WndProc(ref m);
        }
    }
}
