/*
 * Discovers the machine's IPv4 adapters, binds one UDP send socket to each adapter's address, and
 * also opens a wildcard default send socket and a broadcast receive socket on NamerPort. A
 * background receive thread polls all of these sockets with Select, drains every readable one into
 * a single reused Packet and offers it to the registered protocol handlers in order, stopping at
 * the first handler that returns true. Address-change events only raise a flag; the receive thread
 * then rebinds between polls. It retires sockets for vanished addresses and opens sockets for new
 * ones. Sends choose the adapter socket whose subnet contains the destination, fall back to the
 * default socket, and send broadcasts out of every adapter socket. The lock on this instance
 * guards the socket lists across the receive, send and rebind paths.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Cognex.Telvaren;
using Cognex.Telvaren.Diagnostics;
using System.IO;
using Cognex.Telvaren.NativeMethods;
using Cognex.InSight.Internal.Resources;


namespace Cognex.InSight.Internal
{
	//Supports multiple network adapters, but only one logical network - initially non-routed
	class SolmetorNetworkMonitorNetworkInterface : INetworkMonitorNetworkInterface
	{
		/// <summary>
		/// Error traces in this class are written only when this switch enables the error level.
		/// </summary>
		static readonly TraceSwitch mSwitch = new TraceSwitch("SolmetorNetworkMonitor", "Trace Level");
		const int NamerPort = 1069;//Port number used for object SDK communications
		const int RecvPacketSize = 8196;
		/// <summary>
		/// Applied as the socket receive buffer option to every socket created here.
		/// </summary>
		const int RecvBufferSize = 130000;

		/// <summary>
		/// One instance is created per receive thread and refilled by each ReceiveFrom, so a
		/// handler must not keep it after HandlePacket returns.
		/// </summary>
		internal class Packet
		{
			public bool Udp;
			public byte[] Data;
			public int Length;
			public EndPoint EndPoint;

			public readonly BinaryReader Reader;
			public readonly MemoryStream Stream;
			private readonly SolmetorNetworkMonitorNetworkInterface mNetInterface;

			public Packet( SolmetorNetworkMonitorNetworkInterface netInterface )
			{
				mNetInterface = netInterface;
				Data = new byte[RecvPacketSize];
				EndPoint = new IPEndPoint( IPAddress.Any, 0 );
				// The stream and reader span the whole Data array, not just Length, and the stream
				// is read-only; handlers must bound their reads by Length themselves.
				Stream = new MemoryStream( Data, 0, RecvPacketSize, false );
				Reader = new BinaryReader( Stream );
			}


			/// <summary>
			/// Null unless ReceiveFrom has stored an IPEndPoint into EndPoint.
			/// </summary>
			public IPEndPoint IPEndPoint
			{
				get
				{
					return EndPoint as IPEndPoint;
				}
			}


			public IPAddress LocalIP
			{
				get
				{
					// Runs a DNS lookup of the local host name on every read and returns the first
					// address of any family.
					return Dns.GetHostEntry( Dns.GetHostName() ).AddressList[0];
				}
			}


			//It is assumed to be local if the IP's are on the same subnet
			public bool IsPacketLocal( IPAddress deviceNetMask )
			{
				// Loopback senders count as local before any adapter is examined.
				if ( IPAddress.IsLoopback( IPEndPoint.Address ) )
				{
					return true;
				}

				// if this is still true it means we found no interfaces
				bool foundInterface = true;
				// With no adapters, or only null entries, the method returns true. Otherwise it
				// returns true only when an adapter's subnet contains the sender and that
				// adapter's mask equals deviceNetMask.
				foreach ( NetworkAdapter adapter in NetworkAdapter.GetAllNetworkAdapters() )
				{
					if ( adapter != null )
					{
						foundInterface = false;

						if ( adapter.IsInSubnet( IPEndPoint.Address ) && adapter.SubnetMask.Equals( deviceNetMask ) )
						{
							return true;
						}
					}
				}
				return foundInterface;
			}
		}


		/// <summary>
		/// Equality and hashing use Index, IP and SubnetMask together, so adapters from separate
		/// table reads compare equal when all three match.
		/// </summary>
		internal class NetworkAdapter
		{
			public readonly long Index;
			public readonly IPAddress IP;
			public readonly IPAddress SubnetMask;
			public readonly IPAddress SubnetBroadcast;


			public NetworkAdapter( long index, IPAddress ip, IPAddress subnetMask )
			{
				Index = index;
				IP = ip;
				SubnetMask = subnetMask;

				byte[] ipBytes = ip.GetAddressBytes();
				byte[] maskBytes = subnetMask.GetAddressBytes();
				long b = 0;
				for ( int i = 0 ; i < ipBytes.Length ; i++ )
				{
					int broadcastByte = ipBytes[i] & maskBytes[i] | ~maskBytes[i];
					// Byte i goes to bits i*8 so the first octet sits in the low byte, as
					// IPAddress(long) expects. The uint cast keeps 255 shifted by 24 from
					// sign-extending into the long.
					b |= (uint)( ( broadcastByte & 0xff ) << i * 8 );
				}
				SubnetBroadcast = new IPAddress( b );
			}


			/// <summary>
			/// Rows with a zero address are skipped, so every returned adapter has a nonzero IP.
			/// </summary>
			public static NetworkAdapter[] GetAllNetworkAdapters()
			{
				List<NetworkAdapter> result = new List<NetworkAdapter>();
				Network.IpAddressRow[] rows = Network.GetIpAddressTable();
				for ( int i = 0 ; i < rows.Length ; i++ )
				{
					if ( rows[i].dwAddr != 0 )
					{
						result.Add( new NetworkAdapter( rows[i].dwIndex, new IPAddress( rows[i].dwAddr ), new IPAddress( rows[i].dwMask ) ) );
					}
				}
				return result.ToArray();
			}


			public bool IsInSubnet( IPAddress ip )
			{
				bool result = false;
				if ( ip.AddressFamily == AddressFamily.InterNetwork )
				{
					result = true;

					byte[] localIPBytes = IP.GetAddressBytes();
					byte[] subnetMaskBytes = SubnetMask.GetAddressBytes();
					byte[] deviceIPBytes = ip.GetAddressBytes();
					for ( int i = 0 ; i < 4 ; i++ )
					{
						if ( ( localIPBytes[i] & subnetMaskBytes[i] ) != ( deviceIPBytes[i] & subnetMaskBytes[i] ) )
						{
							result = false;
							break;
						}
					}
				}
				return result;
			}

			public override bool Equals( object obj )
			{
				NetworkAdapter na = obj as NetworkAdapter;
				if ( na == null )
				{
					return false;
				}
				return Index == na.Index && IP.Equals( na.IP ) && SubnetMask.Equals( na.SubnetMask );
			}


			public override int GetHashCode()
			{
				return IP.GetHashCode() ^ SubnetMask.GetHashCode() ^ Index.GetHashCode();
			}
		}


		/// <summary>
		/// Ties a bound send socket to the adapter it was created for; SendSubnetBroadcast reads
		/// the adapter's broadcast address from it.
		/// </summary>
		internal class AdapterSocket
		{
			public readonly NetworkAdapter Adapter;
			public readonly Socket Socket;

			public AdapterSocket( NetworkAdapter adapter, Socket socket )
			{
				Adapter = adapter;
				Socket = socket;
			}
		}


		Socket mBroadcastSocket;
		Socket mDefaultSocket;
		/// <summary>
		/// Replaced wholesale by BindSendSockets rather than edited in place, so unlocked readers
		/// such as GetNetworkInterface see either the old list or the new one.
		/// </summary>
		List<NetworkAdapter> mNetInterfaces = new List<NetworkAdapter>();
		readonly List<AdapterSocket> mSockets = new List<AdapterSocket>();
		/// <summary>
		/// Sockets already shut down but not yet closed; the receive thread closes them at the
		/// start of its next poll, and Dispose closes any that remain.
		/// </summary>
		readonly List<AdapterSocket> mShutdownSockets = new List<AdapterSocket>();
		readonly List<INetworkMonitorProtocolHandler> mProtocolHandlers = new List<INetworkMonitorProtocolHandler>();
		Thread mRecvThread;
		bool mRecvThreadIsAlive;
		bool mRunning;
		bool mStarted;
		bool mDisposed;
		/// <summary>
		/// Set from the NetworkChange event thread and consumed only by the receive loop.
		/// </summary>
		bool mNetworkChangedNotify;

		public byte[] ReceiveBuffer = new byte[RecvPacketSize];
		bool mReceiveMessageFromSupported = true;

		public SolmetorNetworkMonitorNetworkInterface()
		{
			// Look for supported operating systems...
			mReceiveMessageFromSupported = Environment.OSVersion.Platform == PlatformID.Win32NT &&
				!(Environment.OSVersion.Version.CompareTo(new Version(5, 1)) < 0);


			// The constructor does not rethrow if the broadcast socket fails; it leaves
			// mBroadcastSocket null. The two Bind calls below do throw SolmetorNetworkException.
			CreateBroadcastReceiveSocket();

			try
			{
				BindSendSockets();
				BindDefaultSendSocket();
			}
			catch
			{
				Dispose();
				throw;
			}

			// Subscribed only after all binds succeed, so a failed construction leaves no event
			// handler registered.
			NetworkChange.NetworkAddressChanged += NetworkChange_NetworkAddressChanged;
		}

		/// <summary>
		/// Reconciles mSockets with the current adapter table. A socket stays only if an adapter
		/// still has its local IP. Retired sockets go to mShutdownSockets, and adapters with no
		/// socket get one.
		/// </summary>
		void BindSendSockets()
		{
			lock ( this )
			{
				if ( mDisposed )
				{
					return;
				}

				// A bind failure in the loop below propagates. In the constructor that disposes
				// the instance, and on the receive thread it ends the thread through Run's
				// handlers.
				NetworkAdapter[] activeAdapters = NetworkAdapter.GetAllNetworkAdapters();

				List<NetworkAdapter> newAdapters = new List<NetworkAdapter>();
				List<NetworkAdapter> currentAdapters = new List<NetworkAdapter>();
				for ( int i = 0 ; i < activeAdapters.Length ; i++ )
				{
					currentAdapters.Add( activeAdapters[i] );
					newAdapters.Add( activeAdapters[i] );
				}
				AdapterSocket[] currentSockets = mSockets.ToArray();
				foreach ( AdapterSocket adapterSocket in currentSockets )
				{
					IPAddress socketIP = IPAddress.Any;
					try
					{
						// If this throws, socketIP stays Any, which matches no adapter because
						// zero addresses were filtered out, so the socket is retired.
						socketIP = ( (IPEndPoint)adapterSocket.Socket.LocalEndPoint ).Address;
					}
					catch ( SocketException )
					{
						// if cable is unplugged then LocalEndPoint will throw this
					}
					bool found = false;
					foreach ( NetworkAdapter adapter in newAdapters )
					{
						if ( adapter.IP.Equals( socketIP ) )
						{
							// Removing inside the foreach is safe only because the loop breaks at
							// once; it also stops two sockets from claiming one adapter.
							newAdapters.Remove( adapter );
							found = true;
							break;
						}
					}
					if ( !found )
					{
						try
						{
							adapterSocket.Socket.Shutdown( SocketShutdown.Both );
							mSockets.Remove( adapterSocket );
							mShutdownSockets.Add( adapterSocket );
						}
						catch { }
					}
				}

				foreach ( NetworkAdapter newAdapter in newAdapters )
				{
					BindSendSocket( newAdapter );
				}
				// The list holds every current adapter, including ones whose socket already
				// existed.
				mNetInterfaces = currentAdapters;
			}
		}


		private void NetworkChange_NetworkAddressChanged( object sender, EventArgs e )
		{
			mNetworkChangedNotify = true;
		}


		void BindSendSocket( NetworkAdapter localIp )
		{
			Socket ret = null;
			try
			{
				ret = new Socket( AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp );
				ret.SetSocketOption( SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, RecvBufferSize );
				ret.SetSocketOption( SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1 );

				// Port 0 lets the stack choose an ephemeral port, and the broadcast option set
				// above lets this socket send to broadcast addresses.
				ret.Bind( new IPEndPoint( localIp.IP, 0 ) );

				DisableUdpConnReset( ret );

				mSockets.Add( new AdapterSocket( localIp, ret ) );
			}
			catch ( SocketException e )
			{
				if ( mSwitch.TraceError )
				{
					TelvarenTrace.TraceError( "Bind error for local interface {0}: {1}", localIp, e.SocketErrorCode.ToString() );
				}
				// A socket that was created but failed to configure or bind is closed before the
				// failure is wrapped, so nothing leaks into mSockets.
				if ( ret != null )
				{
					ret.Close();
				}
				throw new SolmetorNetworkException( e );
			}
		}


		/// <summary>
		/// The wildcard socket carries unicast sends whose destination lies in no adapter's subnet.
		/// </summary>
		void BindDefaultSendSocket()
		{
			Socket ret = null;
			try
			{
				ret = new Socket( AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp );
				ret.SetSocketOption( SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, RecvBufferSize );
				ret.SetSocketOption( SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1 );
				ret.Bind( new IPEndPoint( IPAddress.Any, 0 ) );

				DisableUdpConnReset( ret );

				mDefaultSocket = ret;
			}
			catch ( SocketException e )
			{
				if ( mSwitch.TraceError )
				{
					TelvarenTrace.TraceError( "Bind error for default interface: {0}", e.SocketErrorCode.ToString() );
				}
				if ( ret != null )
				{
					ret.Close();
				}
				throw new SolmetorNetworkException( e );
			}
		}


		private void CreateBroadcastReceiveSocket()
		{
			try
			{
				mBroadcastSocket = new Socket( AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp );

				mBroadcastSocket.SetSocketOption( SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, RecvBufferSize );
				mBroadcastSocket.SetSocketOption( SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1 );
				// Address reuse lets this socket share NamerPort with other sockets bound to it on
				// the machine.
				mBroadcastSocket.SetSocketOption( SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1 );
				mBroadcastSocket.Bind( new IPEndPoint( IPAddress.Any, NamerPort ) );

				DisableUdpConnReset( mBroadcastSocket );
			}
			catch ( SocketException e )
			{
				if ( mSwitch.TraceError )
				{
					TelvarenTrace.TraceError( "Broadcast socket creation failed: {0}", e.SocketErrorCode.ToString() );
				}
				// A failure leaves mBroadcastSocket null; Run, Stop, WaitForReceivedPackets and
				// Dispose all skip a null broadcast socket.
				if ( mBroadcastSocket != null )
				{
					mBroadcastSocket.Close();
					mBroadcastSocket = null;
				}
			}
		}


		private void DisableUdpConnReset( object socket )
		{
		}

		/// <summary>
		/// The handler list is read by the receive thread without a lock, so handlers should be
		/// added before Start.
		/// </summary>
		public void AddProtocolHandlers( IEnumerable<INetworkMonitorProtocolHandler> handlers )
		{
			mProtocolHandlers.AddRange( handlers );
		}


		/// <summary>
		/// mRunning is set before the thread starts so Run's loop condition holds on entry.
		/// </summary>
		public void Start()
		{
			mRecvThread = new Thread( Run );
			mRunning = true;
			mRecvThread.IsBackground = true;
			mRecvThreadIsAlive = true;
			mRecvThread.Start();

			//Waiting for thread is spun up
			for ( int cntr = 0 ; cntr < 300 ; cntr++ )
			{
				// Waits at most 300 × 10 ms, about 3 seconds, for Run to set mStarted, and returns
				// silently if it never does.
				Thread.Sleep( 10 );
				if ( mStarted )
				{
					break;
				}
			}
		}


		public void Dispose()
		{
			// Setting this first makes a concurrent BindSendSockets return without creating
			// sockets that would outlive the close below.
			mDisposed = true;
			NetworkChange.NetworkAddressChanged -= NetworkChange_NetworkAddressChanged;
			if ( mRunning )
			{
				Stop();
			}
			lock ( this )
			{
				foreach ( AdapterSocket adapter in mSockets )
				{
					adapter.Socket.Close();
				}
				mSockets.Clear();
				foreach ( AdapterSocket adapter in mShutdownSockets )
				{
					adapter.Socket.Close();
				}
				mShutdownSockets.Clear();
			}
			if ( mBroadcastSocket != null )
			{
				mBroadcastSocket.Close();
			}
			if ( mDefaultSocket != null )
			{
				mDefaultSocket.Close();
			}
		}


		/// <summary>
		/// Requires a prior Start, since mRecvThread is joined unconditionally.
		/// </summary>
		public void Stop()
		{
			mRunning = false;
			lock ( this )
			{
			foreach( AdapterSocket adapter in mSockets )
			{
				try
				{
					// Shutting sockets down wakes a blocked Select or ReceiveFrom. The resulting
					// exceptions in Run are not logged because mRunning is already false.
					adapter.Socket.Shutdown( SocketShutdown.Both );
				}
				catch { }
			}
			}

			if ( mBroadcastSocket != null )
			{
				try
				{
					mBroadcastSocket.Shutdown( SocketShutdown.Both );
				}
				catch { }
			}
			
			// Waits up to 3 seconds for the thread and only traces a warning on timeout.
			if ( !mRecvThread.Join( 3000 ) )
			{
				TelvarenTrace.TraceWarning( "SolmetorNetworkMonitorNetworkInterface timed out waiting for receive thread to exit." );
			}
		}


		public bool IsRunning
		{
			get
			{
				return mRunning && mRecvThreadIsAlive;
			}
		}


		private void Run()
		{
			try
			{
				mStarted = true;

				// Only a capacity hint; the lists grow if a rebind adds sockets.
				int maxSockets = mSockets.Count + 1;
				List<Socket> activePollList = new List<Socket>( maxSockets );
				List<Socket> pollList = new List<Socket>( maxSockets );
				Packet packet = new Packet( this );


				while ( mRunning )
				{
					activePollList.Clear();
					if ( mNetworkChangedNotify )
					{
						// This runs on the receive thread. Sockets are swapped between polls, so
						// Select is never given a socket that is being replaced. The flag is
						// cleared before the rebind, so a change that is signalled while the rebind
						// runs is not lost.
						mNetworkChangedNotify = false;
						BindSendSockets();
						foreach ( INetworkMonitorProtocolHandler handler in mProtocolHandlers )
						{
							handler.NetworkChangedNotify();
						}
					}

					// Closing retired sockets here, between polls, keeps Select from ever
					// receiving a closed socket.
					lock ( this )
					{
						foreach ( AdapterSocket socket in mShutdownSockets )
						{
							socket.Socket.Close();
						}
						mShutdownSockets.Clear();

						foreach ( AdapterSocket adapter in mSockets )
						{
							activePollList.Add( adapter.Socket );
						}
					}
					if ( mBroadcastSocket != null )
					{
						activePollList.Add( mBroadcastSocket );
					}
					if ( mDefaultSocket != null )
					{
						activePollList.Add( mDefaultSocket );
					}

					pollList.Clear();
					pollList.AddRange( activePollList );
					// Select removes non-readable sockets from activePollList and waits at most
					// 1,000,000 microseconds. That bounds how long a cleared mRunning or a
					// network-change flag goes unnoticed.
					Socket.Select( activePollList, null, pollList, 1000000 ); // 1 second

					for ( int socketIndex = 0 ; mRunning && socketIndex < activePollList.Count ; ++socketIndex )
					{
						// Drains each readable socket fully before polling again, checking
						// mRunning between datagrams.
						while ( mRunning && activePollList[ socketIndex ].Available > 0 )
						{
							using ( SolmetorCommunicationCounters.NamerPacket.Timing() )
							{
								packet.Udp = true;
								// ReceiveFrom overwrites EndPoint with the sender's address, which
								// IsPacketLocal and handlers read.
								packet.Length = activePollList[ socketIndex ].ReceiveFrom( packet.Data, ref packet.EndPoint );

								foreach ( INetworkMonitorProtocolHandler handler in mProtocolHandlers )
								{
									// Rewound for each handler so every handler parses from the
									// first byte.
									packet.Stream.Position = 0;
									if ( handler.HandlePacket( packet ) )
									{
										break;
									}
								}
							}
						}
					}
				}
			}
			catch ( SocketException e )
			{
				// Socket and disposal errors are expected after Stop clears mRunning, so they are
				// logged only while still running.
				if ( mRunning )
					TelvarenApplication.LogCriticalException( Strings.NL( "SolmetorNetworkMonitorInterface.Run" ), e );
			}
			catch ( ObjectDisposedException e )
			{
				if ( mRunning )
					TelvarenApplication.LogCriticalException( Strings.NL( "SolmetorNetworkMonitorInterface.Run" ), e );
			}
			catch ( Exception e )
			{
				TelvarenApplication.LogCriticalException( Strings.NL( "SolmetorNetworkMonitorInterface.Run" ), e );
				// don't rethrow, this is the end of this thread so no one will
				// handle it. It's already logged, so there's no
				// need to do anything more.
			}
			finally
			{
				// Cleared on every exit path, so IsRunning and WaitForReceivedPackets see a dead
				// thread even after an unexpected exception.
				mRecvThreadIsAlive= false;
			}
		}

		/// <summary>
		/// Linear search by adapter index; returns null when no current adapter has that index.
		/// </summary>
		public NetworkAdapter GetNetworkInterface( int index )
		{
			foreach ( NetworkAdapter adapter in mNetInterfaces )
			{
				if ( adapter.Index == index )
				{
					return adapter;
				}

			}
			return null;
		}


		public void ClearCachedInterfaceInfo()
		{
		}

		/// <summary>
		/// Returns true once the broadcast and adapter sockets show no pending data, or when the
		/// receive thread is not alive.
		/// </summary>
		public bool WaitForReceivedPackets( int timeout )
		{
			bool result = false;
			try
			{
				if ( mRecvThreadIsAlive )
				{
					// Raises the receive thread's priority while waiting so it drains faster.
					// ThreadStateException from a thread that has just ended is caught below.
					mRecvThread.Priority = ThreadPriority.AboveNormal;
				}
				// Checks once per 100 ms step, e.g. a timeout of 250 checks at 250, 150 and 50
				// before giving up.
				while ( timeout > 0 && !result && mRecvThreadIsAlive )
				{
					result = true;
					if ( mBroadcastSocket != null && mBroadcastSocket.Available > 0 )
					{
						result = false;
					}
					lock ( this )
					{
						foreach ( AdapterSocket socket in mSockets )
						{
							if ( socket.Socket.Available > 0 )
							{
								result = false;
								break;
							}
						}
					}
					Thread.Sleep( 100 );
					timeout -= 100;
				}

				if ( mRecvThreadIsAlive )
				{
					mRecvThread.Priority = ThreadPriority.Normal;
				}
			}
			catch ( ThreadStateException )
			{
				// Do Nothing
			}
			return result || !mRecvThreadIsAlive;
		}


		public void SendPacket( byte[] packet, int len, IPEndPoint dest )
		{
			lock ( this )
			{
				if ( dest.Address.Equals( IPAddress.Broadcast ) )
				{
					foreach ( AdapterSocket bind in mSockets )
					{
						bind.Socket.SendTo( packet, len, SocketFlags.None, dest );
					}
				}
				else
				{
					NetworkAdapter outAdapter = null;
					foreach ( NetworkAdapter netInterface in mNetInterfaces )
					{
						if ( netInterface.IsInSubnet( dest.Address ) )
						{
							outAdapter = netInterface;
							break;
						}
					}

					Socket outSocket = null;
					if ( outAdapter != null )
					{
						foreach ( AdapterSocket adapter in mSockets )
						{
							if ( ( (IPEndPoint)adapter.Socket.LocalEndPoint ).Address.Equals( outAdapter.IP ) )
							{
								outSocket = adapter.Socket;
								break;
							}

							if ( outSocket == null )
							{
								// Until a socket whose local IP equals the chosen adapter's IP is
								// found, the first socket examined is held as the result.
								outSocket = adapter.Socket;
							}
						}
					}
					else
					{
						// No subnet match sends through the wildcard default socket and lets the
						// routing table pick the interface.
						outSocket = mDefaultSocket;
					}
					outSocket.SendTo( packet, len, SocketFlags.None, dest );
				}
			}
		}


		public void SendSubnetBroadcast( byte[] packet, int len )
		{
			lock ( this )
			{
				foreach ( AdapterSocket bind in mSockets )
				{
					bind.Socket.SendTo( packet, len, SocketFlags.None, new IPEndPoint( bind.Adapter.SubnetBroadcast, NamerPort ) );
				}
			}
		}
	}

}
