using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using System.Timers;
using System.Net.Sockets;
using Microsoft.Win32;
using System.Security;
using System.Reflection;
using System.Security.Policy;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Opc.Server.Remoting
{
    internal class OpcServerRemoting: MarshalByRefObject
	{
		private static readonly string RegValue = "ServiceURL";
		private static readonly string RegKeyName = String.Format("Software\\{0}\\{1}\\{2}", Application.CompanyName, Application.ProductName, Application.ProductVersion);
		private static OpcServer _Server;
		public OpcServer OpcServer {
			get { return _Server; }
		}
		
		/// <summary> 
		/// A do-nothing method used to test connection to the service.
		/// </summary>
		public bool TestConnection()
		{
			return true;
		} // end TestConnection()

		internal static string ServiceURL {
			get {
				using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RegKeyName, false))
				if (key == null)
					return null;
				else 
					return key.GetValue(RegValue) as string;
			} 
			set {
				try {
					using (RegistryKey key = Registry.LocalMachine.CreateSubKey(RegKeyName))
					if (key != null)
						key.SetValue(RegValue, value);
				}
				catch (SecurityException e) {
					throw new SecurityException ("Unable to register service URL in registry", e);
				}
			}
		}

		internal static TcpChannel CreateTcpChannel(int port)
		{
			//We should create the TCP channel with explicit properties
			IDictionary props = new Hashtable();
			props["name"] = null;
			props["port"] = port;
			//Allow no incoming connections yet
			props["rejectRemoteRequests"] = true;
			props["bindTo"] = "127.0.0.1";
			props["machineName"] = "localhost";

			//We should create a formatter, to fully serialize all the types.
			//This needs to be created here, since TCP enforces useIpAddress flag.
			BinaryServerFormatterSinkProvider sinkProvider = new BinaryServerFormatterSinkProvider();
			sinkProvider.TypeFilterLevel = TypeFilterLevel.Full;

			return new TcpChannel(props, null, sinkProvider);
		}
		
		internal static void InitializeRemoting(OpcServer server)
		{
			if (_Server != null)
				throw new InvalidOperationException ("Remoting already initialized");
			else
				_Server = server;


			//Make the lease never expire. Really, this should be disabled from the client (we might get collected early)
			//The client should be disabling leases. 
			LifetimeServices.LeaseTime = TimeSpan.Zero;

			RemotingConfiguration.Configure (AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, true);

			TcpChannel ch = CreateTcpChannel(0); 
			
			string ObjUri = "OpcServerRemoting";
			string[] urls = ch.GetUrlsForUri (ObjUri);
			if (urls.Length > 0)
				//Just use the first URL, since tcp channel gives us only one url anyways
				ServiceURL = urls[0];

			ChannelServices.RegisterChannel(ch, true);
			RemotingConfiguration.RegisterWellKnownServiceType (typeof(OpcServerRemoting), ObjUri, WellKnownObjectMode.Singleton);
		}
	}

	public class OpcServerClient : IDisposable
	{
		private System.Timers.Timer _HeartBeat;
		private readonly TcpChannel _Channel;
		private volatile bool _ConnectedToServer;
		private string _Location;
		private static bool _Initialized;

		/// Raised by the client when the application is no longer useful
		/// or the client may need to reestablish communications with
		/// the server application.
		public event SolmetorServerDisconnectedEventHandler ServerDisconnected;

		public OpcServerClient ()
		{
			//Use a random port
			_Channel = OpcServerRemoting.CreateTcpChannel (0);
		}

		/// <summary>
		/// Dispose of the gui server connection
		/// </summary>
		public void Dispose () {
			lock (this) DoDispose ();
			FireServerDisconnected (false);
			GC.SuppressFinalize ((object)this);
		} // end:Dispose()

		private void DoDispose () {
			if (_HeartBeat != null) {
				_HeartBeat.Stop ();
				_HeartBeat.Dispose ();
				_HeartBeat = null;
			}

			if (_ConnectedToServer) {
				_ConnectedToServer = false;
				ChannelServices.UnregisterChannel (_Channel);
			}
		}

		public OpcServer ConnectToServer()
		{
			_Location = OpcServerRemoting.ServiceURL;

			if (_Location == null)
				return null;

			try {
				if (!_Initialized) {
					_Initialized = true;
					//////////////////////////////////////////////////
					//this eliminates timeouts waiting for a response
					////////////////////////////////////////////////// 
					LifetimeServices.LeaseTime = TimeSpan.Zero;
				}

				//Register the channel now
				ChannelServices.RegisterChannel (_Channel, true); 
			
			
				OpcServerRemoting svr = (OpcServerRemoting) Activator.GetObject(typeof(OpcServerRemoting), _Location); 
			
				//See if the service object is reachable
				svr.TestConnection ();

				_HeartBeat = new System.Timers.Timer(500);
				_HeartBeat.Elapsed += new ElapsedEventHandler(HeartBeat);
				//See comments in heartbeat to understand why we do this
				_HeartBeat.AutoReset = false;
				_HeartBeat.Start ();
				
				_ConnectedToServer = true;
				return svr.OpcServer;
			}
			catch (SocketException) {
				// Can't connect to the server.
				ReleaseChannel ();
				return null;
			}
			catch (RemotingException) {
				ReleaseChannel ();
				return null;
			}
		}

		private void ReleaseChannel () {
			if (!_ConnectedToServer && Array.IndexOf (ChannelServices.RegisteredChannels, _Channel) >= 0)
				ChannelServices.UnregisterChannel (_Channel);
		}

		private void HeartBeat( Object sender, ElapsedEventArgs e )
		{
			//It seems that the event is being called concurrently. This is OK, since we prevent bad things from happening
			//by holding the lock and checking _ConnectedToServer.
			lock (this) {
				if (_ConnectedToServer) {
					try {
						//Re-establish connection to server
						OpcServerRemoting svr = (OpcServerRemoting)Activator.GetObject(typeof(OpcServerRemoting), _Location);

						//Test connection
						svr.TestConnection ();
					}
					catch (SocketException) {
						// Can't connect to the server.
						DoDispose ();
						FireServerDisconnected(true);
					}
					catch (RemotingException) {
						// Can't connect to the server.
						DoDispose ();
						FireServerDisconnected(true);
					}
                    catch (TargetInvocationException) 
                    {
                        // Server is in process of shutting down.
                        DoDispose ();
                        FireServerDisconnected(true);
                    }
				}
				if (_HeartBeat != null) {
				//We restart the timer up here because we don't want multiple threads to be
				//testing the connection, which could queue up other threads waiting on the locker
				//From here on, the only events triggering connection destruction will come from
				//the user.
					_HeartBeat.Start();
				}
			}
		}//End HeartBeat

		private void FireServerDisconnected (bool unexpectedShutdown)
		{
			if (ServerDisconnected != null)
				ServerDisconnected (this, new SolmetorServerDisconnectedEventArgs(unexpectedShutdown));
		}
	}
}
