using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace Cognex.Designer.WebHMI.IDE.WebEditors
{
	internal class WebBrowserHost : ElementHost
	{
		private bool _isBrowserLoaded = false;

		public bool IsBrowserLoaded
		{
			get { return _isBrowserLoaded; }
			set
			{
				// Clearing the flag makes WndProc swallow size and position messages again; only
				// setting it true forces a refresh.
				_isBrowserLoaded = value;
				if (_isBrowserLoaded)
				{
					// Cycling visibility raises fresh window-position messages that now pass
					// through, so the host picks up the size it ignored while loading.
					Hide();
					Show();
				}
			}
		}

		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			// Size and position messages are dispatched only once the browser is fully loaded;
			// before that they are swallowed.
			if (m.Msg == 0x5) // Resize
			{
				// Dispatch resize messages only when the control is fully loaded
				if (_isBrowserLoaded)
					base.WndProc(ref m);
				else
					m.Result = new IntPtr(0);
			}
			else if (m.Msg == 0x46) // WindowPosChanging
			{
				if (_isBrowserLoaded)
					base.WndProc(ref m);
				else
					m.Result = new IntPtr(0);
			}
			else if (m.Msg == 0x47) // WindowPosChanged
			{
				if (_isBrowserLoaded)
					base.WndProc(ref m);
				else
					m.Result = new IntPtr(0);
			}
			else
			{
				base.WndProc(ref m);
			}
		}
	}
}
