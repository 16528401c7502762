/*
 * Shows a control served by another process inside a WPF element. RemoteViewControl is the
 * designer element: it forwards its RemotePath to the inner RemoteView and shows or hides that
 * view on enable and disable. Setting a path makes RemoteView reuse or create a cached XProcClient
 * for it and show the client's hosted control, while clearing the path disposes the current
 * content. On load and on size or layout changes, the view's screen-pixel extent is sent to the
 * client, and any failure swaps in a RemoteViewError.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using Cognex.Designer.Core;

namespace Cognex.Designer.HMI.Controls.Internal.Remote
{
#pragma warning disable
	public partial class RemoteView : UserControl
	{
		private XProcClient _client;
		private string _path;
		private double _width;
		private double _height;

		public RemoteView()
		{
			InitializeComponent();
			Background = System.Windows.Media.Brushes.Gray;
			Loaded += OnLoaded;

			SizeChanged += OnSizeChanged;
			// LayoutUpdated fires on every layout pass, and UpdateSizes ignores calls where the
			// size has not changed.
			LayoutUpdated += OnSizeChanged;
		}

		public string RemotePath
		{
			get { return _path; }
			set
			{
				// A null, empty or whitespace value keeps the old _path and only tears down the
				// current content.
				if (!String.IsNullOrWhiteSpace(value))
				{
					_path = value;
					Initialize(_path);
				}
				else
				{
					if (Content is IDisposable obj) {
						obj.Dispose();
					}
					Content = null;
				}
			}
		}

		/// <summary>
		/// Smallest change in either screen dimension that sends a resize.
		/// </summary>
		public double FloatTolerance = 1e-06;

		public void UpdateSizes()
		{
			if (!IsVisible)
				return;

			if (!IsLoaded)
				return;

			// Converting both corners to screen coordinates measures device pixels, e.g. 100x50 at
			// 150% scaling gives 150x75.
			var topLeft = PointToScreen(new Point(0, 0));
			var bottomRight = PointToScreen(new Point(ActualWidth, ActualHeight));

			double width = bottomRight.X - topLeft.X;
			double height = bottomRight.Y - topLeft.Y;

			if (Math.Abs(_width - width) > FloatTolerance || Math.Abs(_height - height) > FloatTolerance)
			{
				_width = width;
				_height = height;
				try
				{
					_client?.Resize(_width, _height);
				}
				catch (Exception)
				{
					Content = new RemoteViewError();
				}
			}

		}

		private void Initialize(string path)
		{
			try
			{
				// The static cache shares one client per path, so two views with the same path use
				// the same client.
				if (s_clients.ContainsKey(path))
				{
					_client = s_clients[path];
				}
				else
				{
					_client = new XProcClient(path);
					s_clients.Add(path, _client);
				}
				if (Content is IDisposable obj) {
					obj.Dispose();
				}
				Content = _client.HostedControl;
			}
			catch (Exception)
			{
				Content = new RemoteViewError();
			}
		}

		private void OnSizeChanged(object sender, EventArgs e)
		{
			UpdateSizes();
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			UpdateSizes();
		}

		private static Dictionary<string, XProcClient> s_clients = new Dictionary<string, XProcClient>();
	}
#pragma warning restore

	[TypeName("RemoteView"), Category("Controls"), DisplayName(typeof(Cognex.Designer.HMI.Properties.Resources), "MultiProcessViewer"), Published(new string[] { "RemoteView" })]
	public partial class RemoteViewControl : Element, INotifyProjectComponent
	{
		public RemoteViewControl()
		{
			InitializeComponent();
			Background = System.Windows.Media.Brushes.Gray;
			remoteView.Visibility = Visibility.Hidden;
		}

		[DisplayName("Remote Path"), Category("Common"), Editable(EditorType.String)]
		public string RemotePath
		{
			get { return remoteView.RemotePath; }
			set { remoteView.RemotePath = value; }
		}
		
		#region INotifyProjectComponent
		public void Added() { }		 
		public void Adding()	{ }		 

		public void Removed()
		{
			// An empty path disposes the hosted content when the component leaves the project.
			remoteView.RemotePath = string.Empty;
		}

		public void Removing() { }
		#endregion

		protected override void InternalDisable(bool designMode)
		{
			base.InternalDisable(designMode);
			remoteView.Visibility = Visibility.Hidden;
		}

		protected override void InternalEnable(bool designMode)
		{
			base.InternalEnable(designMode);
			remoteView.Visibility = Visibility.Visible;
		}
	}

	public partial class RemoteViewError : UserControl
	{
		public RemoteViewError()
		{
			InitializeComponent();
		}
	}
}
