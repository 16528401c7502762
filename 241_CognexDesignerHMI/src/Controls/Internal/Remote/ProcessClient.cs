using System;
using Cognex.Designer.Core;
using Cognex.Diagnostics;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using System.Collections;
using System.Collections.Concurrent;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Security.Principal;
using System.Windows;
using System.Windows.Threading;

namespace Cognex.Designer.HMI.Controls.Internal.Remote
{
	#region XProcClient

	internal class XProcClient
	{
		public XProcClient(string path)
		{
			try
			{
				// A RemotingException, such as the one raised when a channel name is already
				// registered, is ignored and connecting goes on.
				XProcConfig.RegisterChannel(false, path);
			}
			catch (RemotingException)
			{
			}
			try
			{
				m_host = GetDocument(path);
				m_hostedControl = FrameworkElementAdapters.ContractToViewAdapter(m_host.GetDocument());
			}
			catch (Exception)
			{
				throw;
			}
		}

		public FrameworkElement HostedControl { get { return this.m_hostedControl; } }

		private readonly FrameworkElement m_hostedControl;

		public void Resize(double width, double height)
		{
			m_host.Resize(width, height);
		}

		private IRemoteDocument GetDocument(string path)
		{
			// Activator.GetObject only builds a proxy; the other process is first contacted by the
			// GetDocument call on it.
			return (IRemoteDocument)Activator.GetObject(typeof(IRemoteDocument), "ipc://" + path + "/host");
		}

		private IRemoteDocument m_host;
	}

	internal abstract class XProcConfig
	{

		public static void RegisterChannel(bool childProcess, string id)
		{
			var baseName = @"XProc";
			var fullName = $"{id}/{baseName}";

			// Example: id cam1 gives the parent client channel cam1 and server cam1/XProc, and the
			// child the reverse.
			var clientChannelName = childProcess ? fullName : id;
			var serverChannelName = childProcess ? id : fullName;

			RegisterClientChannel(clientChannelName);
			RegisterServerChannel(serverChannelName);
		}
		public static void RegisterService<TService>(TService service, string serviceName) where TService : MarshalByRefObject
		{
			RemotingServices.Marshal(service, serviceName);
		}

		#region Private methods

		private static void RegisterClientChannel(string name)
		{
			var client = new BinaryClientFormatterSinkProvider();

			ChannelServices.RegisterChannel(new System.Runtime.Remoting.Channels.Ipc.IpcClientChannel(name, new Filter(client, name)), false);
		}

		private static void RegisterServerChannel(string name)
		{
			var serverSinkProvider = new System.Runtime.Remoting.Channels.BinaryServerFormatterSinkProvider();
			serverSinkProvider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;

			var properties = new Hashtable();
			properties["name"] = name;
			properties["portName"] = name;
			using (var identity = WindowsIdentity.GetCurrent())
			{
				properties["authorizedGroup"] = identity.Name;
			}

			ChannelServices.RegisterChannel(new System.Runtime.Remoting.Channels.Ipc.IpcServerChannel(properties, serverSinkProvider), false);
		}
		#endregion

		private class Filter : System.Runtime.Remoting.Channels.IClientChannelSinkProvider
		{
			internal Filter(System.Runtime.Remoting.Channels.IClientChannelSinkProvider next, string name)
			{
				if (next == null)
					throw new ArgumentNullException("next");

				if (string.IsNullOrEmpty(name))
					throw new ArgumentNullException("name");

				this.next = next;

				CompleteChannelName = "ipc://" + name;
			}

			public System.Runtime.Remoting.Channels.IClientChannelSinkProvider Next { get => (System.Runtime.Remoting.Channels.IClientChannelSinkProvider)next.Next; set => next.Next = value; }

			private readonly System.Runtime.Remoting.Channels.IClientChannelSinkProvider next;

			public System.Runtime.Remoting.Channels.IClientChannelSink CreateSink(System.Runtime.Remoting.Channels.IChannelSender channel, string url, object remoteChannelData)
			{
				if (url == null || (url != this.CompleteChannelName && !url.StartsWith(this.CompleteChannelName + "/", StringComparison.Ordinal)))
					return null;
				else
					return next.CreateSink(channel, url, remoteChannelData);
			}

			private readonly string CompleteChannelName;
		}
	}

	#endregion

	#region XProcHmiServer

	internal class XProcHmiServer : MarshalByRefObject, IRemoteDocument
	{
		public XProcHmiServer(System.Windows.Controls.UserControl control)
		{
			m_control = control;
		}

		public INativeHandleContract GetDocument()
		{
			// The adapter is created synchronously on the UI thread, and its contract is wrapped
			// before being returned.
			return new NativeHandleContractInsulator(Application.Current.Dispatcher.Invoke(() => FrameworkElementAdapters.ViewToContractAdapter(m_control)));
		}

		public void Resize(double width, double height)
		{
			// BeginInvoke returns at once, so the remote caller does not wait for the layout
			// change.
			Application.Current.Dispatcher.BeginInvoke(() =>
			{
				// Sizes arrive in screen pixels, and PointFromScreen maps them back into this
				// control's units, undoing the client's PointToScreen.
				var topLeft = m_control.PointFromScreen(new Point(0, 0));
				var bottomRight = m_control.PointFromScreen(new Point(width, height));
				m_control.Width = bottomRight.X - topLeft.X;
				m_control.Height = bottomRight.Y - topLeft.Y;
			});
		}
		private readonly System.Windows.Controls.UserControl m_control;
	}

	#endregion
}
