/*
 * The base window for runtime popups. It hosts a page in a Viewbox stretched UniformToFill and
 * keeps bounds in HMI coordinates. SetPosition stores those bounds and then calls the
 * OnSetPosition hook, which subclasses override to map the bounds to the screen. Dispose here only
 * sets a flag, and subclasses extend Dispose(bool) to drop their event subscriptions.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace Cognex.Designer.HMI.Internal.Popups
{
	/// <summary>
	/// Base class for popup windows shown when runtime project is run.
	/// </summary>
	public class PopupWindow : Window, IDisposable
	{
		#region Private Members
		private HMI.Controls.Internal.Page _hostedPage;
		private bool _disposed = false;
		private PageMode _popupMode;
        readonly Viewbox _hostView;
		Rect _defaultBounds;
		#endregion

		#region Events & Constructors
		public PopupWindow()
		{
			_hostView = new Viewbox { Stretch = Stretch.UniformToFill };
			Content = HostView;
		}

		//GC is suppressed, since Dispose(bool disposing) executes with disposing set to true
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!_disposed)
			{
				_disposed = true;
			}
		}
		#endregion

		#region Public Properties
		public HMI.Controls.Internal.Page HostedPage
		{
			get
			{
				// This reads the Viewbox child rather than _hostedPage, so it reflects whatever
				// content the host view currently holds.
				return (HMI.Controls.Internal.Page)this.HostView.Child;
			}
			set
			{
				this.HostView.Child = value;
				_hostedPage = value;
			}
		}

		public PageMode PopupMode
		{
			get
			{
				return _popupMode;
			}
			set
			{
				_popupMode = value;
			}
		}

		internal Viewbox HostView
		{
			get { return _hostView; }
		}

		protected Rect DefaultBounds
		{
			get
			{
				return _defaultBounds;
			}
			set
			{
				_defaultBounds = value;
			}
		}
		#endregion

		public void SetPosition(int x, int y, int width, int height)
		{
			// These are HMI-space bounds. Subclasses map them to screen coordinates in
			// OnSetPosition, so the bounds must be stored before the hook runs.
			_defaultBounds = new Rect(x, y, width, height);
			OnSetPosition();
		}

		protected virtual void OnSetPosition()
		{
		}
	}
}
