using System;
using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Text;
using Telephone = Cognex.InSight.FirmwareUpdate.Internal.BlowfishTelephone;
using Cognex.InSight.FirmwareUpdate.Properties;
using Cognex.Launcher.Sdk;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
	/// <summary>
	/// Summary description for ISPSocket.
	/// </summary>
	internal partial class IspSocket : IDisposable
	{
		#region Consts

		/// <summary>
		/// indicates use of second connection message for improved encoding
		/// </summary>
		private const uint UseConnect2 = 0x80000000;

		/// <summary>
		/// indicates use of build brain only connection which disallows runtime
		/// and configuration connections when in ezbuilder mode
		/// </summary>
		private const uint UseEzbConnection = 0x00000080;
		
		/// <summary>
		/// Indicates use of production configuration connection
		/// </summary>
		private const uint UseProdConfigConnection = 0x00200000;

		/// <summary>
		/// indicates use of build brain only connection which disallows runtime
		/// and configuration connections when in DRAVEVIO mode
		/// </summary>
		private const uint UseDravevioConnection = 0x00000100;

		/// <summary>
		/// indicates that the connection's access was downgraded from the one that was logged in as
		/// </summary>
		private const uint DowngradeConnection = 0x01000000;

		/// <summary>
		/// the maximum allowed packet length before an error occurs
		/// </summary>
		private const int MaxIspPacketLength = 40000;

		/// <summary>
		/// milliseconds between heartbeats that are sent out to inSight
		/// </summary>
		private const int HeartBeatSendTime = 5000;

		/// <summary>
		/// the maximum amount of time that can be idle without a receive before the thread will stop
		/// </summary>
		private const int HeartBeatReceiveTime = 15000;

		/// <summary>
		/// the maximum amount of time that can be idle without a receive before the thread will stop
		/// used during extended heartbeat
		/// </summary>
		private const int ExtendedHeartBeatReceiveTime = 80000;

		/// <summary>
		/// Minimum inSight Major Version Number Required
		/// </summary>
		private const int MinVersionMajor = 2;

		/// <summary>
		/// Minimum inSight Minor Version Number Required
		/// </summary>
		private const int MinVersionMinor = 80;

		/// <summary>
		/// Minimum inSight Release Number Required
		/// </summary>
		private const int MinVersionRelease = 0;

		#endregion

		#region Data Members

		/// <summary>
		/// event handler that gets raised incoming data without heartbeats and login packets
		/// </summary>
		public event IspPacketEventHandler IspPacket;

		/// <summary>
		/// event handler that gets raised if incoming data hasn't been received in time
		/// </summary>
		public event EventHandler SocketTimeout;

		/// <summary>
		/// event handler that gets raised when the receive thread exits
		/// </summary>
		public event EventHandler ReceiveThreadExit;

		/// <summary>
		/// togle this to turn throttling on and off, useful for multiple scenarios where the 
		/// socket is used, but only for one scenario should throttling be on.  smart imaging is one
		/// of the scenarios that won't want throttling so that live framerates are maintained
		/// </summary>
		public bool EnableThrottling
		{
			get
			{
				return mEnableThrottling;
			}
			set
			{
				mEnableThrottling = value;
			}
		}

        /// <summary>
        /// forces connections to DRAVEVIO to switch to DRAVEVIO mode.  A reset (with no unlock) will be required when a connection is dropped in DRAVEVIO mode
        /// </summary>
        public static bool EnableDRAVEVIOConnection = false;

        /// <summary>
        /// A key that will be used in place of a username and password, it is required to encrypt the password.  Access level in the login
        /// packet must be set to NULL
        /// </summary>
        internal static byte[] SpecialKey = new byte[16];

        /// <summary>
        /// the device being connected to
        /// </summary>
        private Socket mSocket;

		/// <summary>
		/// Locking object for the mSocket.Send calls.
		/// </summary>
		private readonly object mSendLockObject = new object();

		/// <summary>
		/// the language of the smart sensor on the other side of the socket
		/// </summary>
		private CognexLanguage mLanguage;

		/// <summary>
		/// the remote address the socket is connected to
		/// </summary>
		private string mRemoteAddress;

		/// <summary>
		/// the tracer switch
		/// </summary>
		private readonly TraceSwitch mSwitch = new TraceSwitch("IspSocket", "Trace Level");

		/// <summary>
		/// whether throttling is enabled
		/// </summary>
		private bool mEnableThrottling = true;

		/// <summary>
		/// republish states
		/// </summary>
		private uint mStatusFlags;

		/// <summary>
		/// the thread that sends out the heartbeat data
		/// </summary>
		private Thread mHeartBeatThread;

		/// <summary>
		/// an event used to keep the heartbeat loops firing regularly
		/// </summary>
		private AutoResetEvent mHeartBeatAbort;

		/// <summary>
		/// the thread that receives data
		/// </summary>
		private Thread mRecvThread;

		/// <summary>
		/// used to signal the threads to exit and stop
		/// </summary>
		private volatile bool mTimeToStop;

		/// <summary>
		/// the buffer that receives the response to the login message
		/// </summary>
		private readonly byte[] mRecvBuffer = new byte[200];
		
		/// <summary>
		/// the heartbeat message that is sent out to smart sensor
		/// </summary>
		private readonly byte[] mHeartBeat = new byte[4] { 0xff, 0xff, 0xff, 0xff };

		/// <summary>
		/// set to true if extended heartbeat is in progress
		/// this makes it so it can last more than 15 seconds until it has received data
		/// </summary>
		private bool mUseExtendedReceiveHeartBeat;		

		/// <summary>
		/// whether we are in a state where we are checking for received heartbeats
		/// that are expected and whether debugger is attached, the socket isn't receiving data
		/// </summary>
		private bool mRecvDataHeartBeatEnabled;

		/// <summary>
		/// the time that the recv is sent, this is used to check and make sure that the socket doesn't stop
		/// responding within the maximum heartbeat interval
		/// </summary>
		private int mRecvDataTime;

		/// <summary>
		/// the amount of time that is left until we have to send a heartbeat, a timer is used so that
		/// heartbeats aren't sent out too frequently
		/// </summary>
		private int mSendHeartBeatDataTime;
		
		/// <summary>
		/// the receive timeout on the socket
		/// </summary>
		private static readonly int sRecvTimeout;

		/// <summary>
		/// major version and minor version of ispsocket, used with firmware servers to help decide
		/// protocol, changes as new features are added to ispsocket
		/// </summary>
		public static int MajorVersionNumber;
		public static int MinorVersionNumber;
		public static int RevisionNumber;
		#endregion

		#region Constructor/Dispose

		/// <summary>
		/// static constructor
		/// </summary>
		static IspSocket()
		{
			sRecvTimeout = MaxIspPacketLength;
			MajorVersionNumber = 4;
			MinorVersionNumber = 9;
			RevisionNumber = 1;
			sRecvTimeout = 120;
		}

		/// <summary>
		/// Create the ISP socket, which is what does all of the IO to the sensor
		/// </summary>
		public IspSocket()
		{
			mSocket = new Socket(
				AddressFamily.InterNetwork,SocketType.Stream,ProtocolType.Tcp);		
			mSocket.SetSocketOption(SocketOptionLevel.Socket,SocketOptionName.ReceiveTimeout,sRecvTimeout);
		}

		/// <summary>
		/// dispose of the thread and socket
		/// </summary>
		public void Dispose()
		{
			mTimeToStop = true;
			if (mHeartBeatAbort != null)
			{
				mHeartBeatAbort.Set();
			}
			if (mSocket != null)
			{
				mSocket.Dispose();
				mSocket = null;
			}	
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// whether to use extended heartbeat
		/// this makes it so it can last more than 15 seconds until it has received data
		/// </summary>
		public bool UseExtendedReceiveHeartBeat
		{
			get
			{
				return mUseExtendedReceiveHeartBeat;
			}
			set
			{
				lock(this)
				{
					mUseExtendedReceiveHeartBeat = value;
				}
			}
		}

		#endregion

		#region Public Methods
		
		/// <summary>
		/// shut down the socket and the threads
		/// </summary>
		public void Shutdown()
		{
			// signal the threads to stop
			mTimeToStop = true;

			if(mHeartBeatAbort != null)
			{
				mHeartBeatAbort.Set();
			}

			// in order to cause the threads to lock up and fail with an exception
			// we have to shutdown the socket
			try
			{
				if(mSocket.Connected)
				{
					mSocket.Shutdown(SocketShutdown.Both);
				}
			}
			catch
			{
				// in case the socket is closed or shut down
				// we want to just ignore the exception
			}

            // wait for the receive thread to exit, unless we are on it
            if ((mRecvThread != null) && (Thread.CurrentThread != mRecvThread))
            {
                mRecvThread.Join(1000);
            }
		}

		/// <summary>
		/// connect to the smart sensor and write the login packet
		/// </summary>
		/// <param name="address"></param>
		/// <param name="username"></param>
		/// <param name="password"></param>
		/// <param name="force"></param>
		/// <param name="language"></param>
		/// <param name="easyBuilderOnly"></param>
		/// <param name="useImprovedEncryption"></param>
		/// <returns></returns>
		public bool Connect(IPAddress address, string username, string password, bool force, CognexLanguage language, bool easyBuilderOnly, bool useImprovedEncryption)
		{			
			LoginParameters loginParams = new LoginParameters(username, password, force, language, easyBuilderOnly);
			return Connect(address, loginParams, useImprovedEncryption);
		}

		/// <summary>
		/// set the receive timeout, value is number of milliseconds before receive will exit
		/// with a timeout error
		/// </summary>
		public void SetReceiveTimeout(int value)
		{
			mSocket.SetSocketOption(SocketOptionLevel.Socket,SocketOptionName.ReceiveTimeout,value);
		}

		/// <summary>
		/// the user that is logged in 
		/// </summary>
		public string User
		{
			get
			{
				int len = 0;

				for(; len < 16; len++)
				{
					if(mRecvBuffer[128+len] == 0)
					{
						break;	
					}
				}
			
				return System.Text.Encoding.ASCII.GetString(mRecvBuffer,128,len); 
			}
		}

		/// <summary>
		/// the location of the machine that is logged in
		/// </summary>
		public string Client
		{
			get
			{
				int len = 0;

				for(; len < 64; len++)
				{
					if(mRecvBuffer[64+len] == 0)
					{
						break;	
					}
				}
			
				return System.Text.Encoding.ASCII.GetString(mRecvBuffer,64,len); 
			}
		}

		/// <summary>
		/// the access level of the connection
		/// </summary>
		public int Access
		{
			get
			{
				return mRecvBuffer[160] + (mRecvBuffer[161]<<8);
			}
		}

		/// <summary>
		/// Whether the connection's access was downgraded from the one that was logged in as
		/// Downgraded connections are stripped of all rights that would be maintained by connections
		/// whose access was not downgraded
		/// </summary>
		public bool AccessDowngraded
		{						
			get
			{
				return ((mStatusFlags & DowngradeConnection) != 0);
			}
		}

		/// <summary>
		/// whether the internal version being run is a custom view
		/// </summary>
		public bool IsCustomView
		{
			get
			{
				return mRecvBuffer[162] + (mRecvBuffer[163]<<8)  != 1;
			}
		}

		/// <summary>
		/// whether the version of the firmware on the smart sensor is beta or not
		/// </summary>
		public bool VersionBeta
		{
			get
			{
				return mRecvBuffer[175] != 0;
			}
		}

		/// <summary>
		/// firmware version as a displayable string
		/// </summary>
		public string VersionString
		{
			get
			{
				int major = mRecvBuffer[172];
				int minor = mRecvBuffer[173];
				int release = mRecvBuffer[174];

				return major + (minor < 10 ? ".0" : ".") + minor + (release < 10 ? ".0" : ".") + release +
					(VersionBeta ? " Beta" : "");
			}
		}

		/// <summary>
		/// get the host address as a string
		/// </summary>
		public string HostAddressAsString
		{
			get
			{
				return HostAddress.ToString();
			}
		}

		/// <summary>
		/// get the address of the host of this socket
		/// </summary>
		public IPAddress HostAddress
		{
			get
			{
				return ((IPEndPoint)mSocket.LocalEndPoint).Address;
			}
		}

		/// <summary>
		/// start up the receive thread
		/// </summary>
		public void StartAsyncIsp()
		{
			mTimeToStop = false;
			mSendHeartBeatDataTime = Environment.TickCount;
			mRecvDataTime = Environment.TickCount;
			mRecvDataHeartBeatEnabled = true;

			mHeartBeatAbort = new AutoResetEvent(false);

			mRecvThread = new Thread(ReceiveThread);

			mRecvThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
			mRecvThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;

			mRecvThread.IsBackground = true;
			mRecvThread.Name = "IspRecv";

			mRecvThread.Start();
		}

		/// <summary>
		/// sets the priotity of the receive thread
		/// </summary>
		/// <param name="priority"></param>
		public void SetReceiveThreadPriority(ThreadPriority priority)
		{
			mRecvThread.Priority = priority;
		}

		#endregion

		#region Receive Thread Methods

		/// <summary>
		/// issue socket receives until the whole packet is gathered together
		/// </summary>
		/// <param name="buffer"></param>
		/// <param name="len"></param>
		private void SafeReceive(byte[] buffer, int len)
		{
			int cnt = 0;

			while(cnt < len)
			{
				int read = mSocket.Receive(buffer,cnt,len-cnt,SocketFlags.None);
				if(read == 0)
					throw new SocketException((int)SocketError.ConnectionReset); // the sensor closed the connection
				cnt += read;
			}
		}

		/// <summary>
		/// send the isp packet to the delegate for processing
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="ispPacketLength"></param>
		private void ProcessSocketData(IspReader reader, int ispPacketLength)
		{					
			lock(this)
			{
				mRecvDataHeartBeatEnabled = false;
			}

			if(IspPacket != null && !mTimeToStop)
			{
				try
				{
					IspPacket.Invoke(reader,ispPacketLength);
				}
				catch(SocketException)
				{
					// if the user issues a break, the socket may shut down when sending a
					// pacekt and it throws a SocketException
					HandleSocketShutdown(true);
					return;
				}
			}

			lock(this)
			{
				mRecvDataTime = Environment.TickCount;
				mRecvDataHeartBeatEnabled = true;
			}
		}

		#endregion

		#region Heartbeats

		public void StartHeartBeat()
		{									   	
			// start up the heartbeat thread
			mHeartBeatThread = new Thread(HeartBeatThread);

			mHeartBeatThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
			mHeartBeatThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
			mHeartBeatThread.Priority = ThreadPriority.AboveNormal;

			mHeartBeatThread.IsBackground = true;
			mHeartBeatThread.Name = "HeartBeat";

			mHeartBeatThread.Start();
		}

		/// <summary>
		/// heartbeat thread function, sends heartbeats, interspaced regularly
		/// </summary>
		private void HeartBeatThread()
		{
			try
			{
				while (true)
				{
					// wait for the heartbeat signal or the signal to exit
					if (mHeartBeatAbort.WaitOne(3000, false))
					{
						return;
					}
					if (mTimeToStop)
					{
						break;
					}	
					CheckHeartBeat();
				}
			}
			catch(Exception)
			{
				// the heartbeat thread exits quietly on any error
			}
		}

		/// <summary>
		/// signal to the client that the socket is down
		/// after waiting for the timeout interval for data to come in, this function can be called so that
		/// all other threads will exit
		/// </summary>
		/// <param name="socketError">
		/// is this a timeout (meaning we haven't received data)
		/// or is if a send socket error meaning the socket is closed
		/// and no more data can be sent
		/// </param>
		private void HandleSocketShutdown(bool socketError)
		{
			if(socketError)
			{
				SocketTimeout(null, EventArgs.Empty);
			}
		}
		
		/// <summary>
		/// whether the socket is connected
		/// </summary>
		public bool Connected
		{
			get
			{
				return mSocket.Connected;
			}
		}

		/// <summary>
		/// get the remote endpoint that this socket is connected to
		/// </summary>
		public EndPoint RemoteEndPoint
		{
			get
			{
				return mSocket.RemoteEndPoint;
			}
		}	   

		/// <summary>
		/// checks to see that heartbeats are being received from the camera
		/// </summary>
		private void CheckHeartBeat()
		{
			bool fail = false;

			// lock this so that the firmware isn't overloaded with with heartbeats
			// and to allow commands and heartbeats to be used to some degree in an intertwined manner
			lock (this)
			{
				// we are in a state where we are expecting to be able to recv data regularly
				// or the beat monitor isn't disbabled or there isn't a debugger attached
				if (mRecvDataHeartBeatEnabled && !Debugger.IsAttached)
				{
					int currtime = Environment.TickCount;

					int maxheartbeat = (mUseExtendedReceiveHeartBeat ? ExtendedHeartBeatReceiveTime : HeartBeatReceiveTime);

					int diff = CalculateDuration(currtime, mRecvDataTime);

					// make sure that the sensor is still alive and we are receiving packets from it, if the
					// socket hasn't received a packet within the maximum heartbeat interval
					if (diff > maxheartbeat)
					{
						try
						{
							// if there is nothing available to receive then we are clear for fail
							if (mSocket.Available <= 0)
							{
								fail = true;
							}
						}
						catch(Exception)
						{
							// if there was a problem checking the socket, then that means that something is wrong with it anyway
							// so we are going to have to fail
							fail = true;
						}
					}
				}
			}

			// if we need to issue a failure command, then we have to go out of the local loop 
			// so that the user has an opportunity to get out reliably while setting a timer, this timer
			// doesn't have to be set because no commands will be sent
			if (fail)
			{
				HandleSocketShutdown(true);
				return;
			}

			// make sure that the time is the right interval to send a hearbeat at
			if (CalculateDuration(Environment.TickCount, mSendHeartBeatDataTime) > HeartBeatSendTime)
			{
				mSendHeartBeatDataTime = Environment.TickCount;

				// we want to send some data down the pipe no matter what the sensor is doing
				// to make sure it knows that we are still here
				try
				{
					// in the event that the connection has been severed by the user in any matter
					// we do not want to send a heartbeat, in case that command was what killed the thread
					// the socket exception can then be cought and we can exit the thread.
					if (!mTimeToStop)
					{
						// checking whether the socket is connected still, because the code might have done an
						// orderly shutdown
						if (!Connected)
						{
							HandleSocketShutdown(true);
							return;
						}

						SendHeartBeat();
					}
				}
				catch (SocketException)
				{
					HandleSocketShutdown(true);
				}
			}
		}

		/// <summary>
		/// calculate the duration between two tick times
		/// </summary>
		/// <param name="newTickCount"></param>
		/// <param name="oldTickCount"></param>
		/// <returns>the number of milliseconds between the two numbers</returns>
		private int CalculateDuration(int newTickCount, int oldTickCount)
		{
			return newTickCount - oldTickCount;
		}

		/// <summary>
		/// send out a heartbeat to the inSight
		/// not accurate, but since a lockup for less than a second would be indistuingishable from a
		/// problem with the inSight, this isn't a big deal
		/// </summary>
		public void SendHeartBeat()
		{
			if(Connected)
			{
				NonBlockSend(mHeartBeat, mHeartBeat.Length, SocketFlags.None);
			}
		}
		#endregion

		#region Send Methods

		/// <summary>
		/// send out the buffer as one packet
		/// </summary>
		public void SendBuffer (byte[] buffer, int dataLength)
		{
			// add header length into the buffer, add 4
			int length = dataLength + 4;

			byte[] packet = new byte[dataLength + 8];

			// add the headers
			packet[0] = (byte) ((length >> 0) & 0x00ff);
			packet[1] = (byte) ((length >> 8) & 0x00ff);
			packet[2] = (byte) ((length >> 16) & 0x00ff);
			packet[3] = (byte) ((length >> 24) & 0x00ff);
			packet[4] = (byte) ((length >> 0) & 0x00ff);
			packet[5] = (byte) ((length >> 8) & 0x00ff);
			packet[6] = (byte) ((length >> 16) & 0x00ff);
			packet[7] = (byte) ((length >> 24) & 0x00ff);

			for (int i = 0;i < dataLength;i++)
			{
				packet[8 + i] = buffer[i];
			}

			// send the data to the firmware
			try
			{
				// in the event that the connection has been severed we do not send the buffer
				if (!Connected)
				{
					return;
				}

				SafeSend(packet, packet.Length, SocketFlags.None);
			}
			catch(SocketException)
			{
				// something has gone wrong with the socket on the sending, we need to handle this
				HandleSocketShutdown(true);

				// and throw the exception again
				throw;
			}
		}

		/// <summary>
		/// safe socket send that is
		/// </summary>
		/// <param name="buffer"></param>
		/// <param name="length"></param>
		/// <param name="flags"></param>
		private void NonBlockSend(byte[] buffer, int length, SocketFlags flags)
		{
			lock(mSendLockObject)
			{
				int count = 0;

				// Try to send the Sheartbeat, but eat would-block errors
				while(true)
				{
					count++;
					try
					{
						mSocket.Send(buffer, length, flags);
						return;
					}
					catch(SocketException ex)
					{
						if (ex.ErrorCode == 10035)
						{
							// would-block error postpone until later
							Thread.Sleep(100);
						}
						else
						{
							throw;
						}
					}
				}
			}
		}

		/// <summary>
		/// does an entirel send of a packet and doesn't return until it is complete
		/// </summary>
		/// <param name="buffer"></param>
		/// <param name="length"></param>
		/// <param name="flags"></param>
		private void SafeSend(byte[] buffer, int length, SocketFlags flags)
		{
			// we are currently unthrottling, so we won't worry about actually throttling ourselves down
			// when we are trying to do an overwhelming amount of throttling

			NonBlockSend(buffer, length, flags);
		}

		/// <summary>
		/// wrapper around the sending of either a command buffer or anything else that
		/// needs to be sent out a buffer.  This wrapper knows how to null terminate a string
		/// and send out that buffer
		/// </summary>
		/// <param name="writer">the writer whose buffer will be sent out</param>
		public void SendBuffer(IspWriter writer)
		{
			SendBuffer(writer.GetBuffer(), (int) writer.Position);
		}

		#endregion

		#region Login/logout Functions

		/// <summary>
		/// connect to the sensor and send the login packet
		/// </summary>
		/// <param name="address"></param>
		/// <param name="loginParameters"></param>
		/// <param name="useBlowfish">whether to use the encryption packet system and sent username and password
		/// in the appropriate spot or to use the old method</param>
		/// <returns></returns>
		private bool Connect(IPAddress address, LoginParameters loginParameters, bool useBlowfish)
		{
			mLanguage = loginParameters.Language;

			mRemoteAddress = address.ToString();

			try
			{
				// connect to the smart sensor
				ConnectSocketToInsightAndLogin(mSocket, address, loginParameters, mRecvBuffer, useBlowfish);

				// default to the fact that we do not want to use connect2 mechanism
				bool useConnect2 = false;

				// status flags are found at the ispsocket offset of 168
				// they are 32 bits large
				mStatusFlags = (uint) (mRecvBuffer[168] | (mRecvBuffer[169] << 8) | (mRecvBuffer[170] << 16) | (mRecvBuffer[171] << 24));

				if ((mStatusFlags & UseConnect2) != 0)
				{
					useConnect2 = true;
				}

				// throw an exception based on the returned value
				ThrowIfStatusError(mStatusFlags);

				return useConnect2;
			}
			catch(Exception)
			{
				Shutdown();

				throw;
			}
		}

		/// <summary>
		/// throws an exception if the connection failed in some reason
		/// </summary>
		/// <param name="status">the published status</param>
		private void ThrowIfStatusError(uint status)
		{
			// if the sensor is locked, we cannot login to it
			if((status & 0x0040) != 0)
			{
				throw new FirmwareUpdateException(FirmwareUpdateError.NoError, Resource.IspSocket_ThrowIfStatusError_InSight_Locked);
			}

			// if the username is invalid an exception will be thrown
			if((status & 0x0001) != 0)
			{
				throw new FirmwareUpdateException(FirmwareUpdateError.AuthenitcationFailed, Resource.IspSocket_ThrowIfStatusError_Invalid_Username);
			}

			// if the password is invalid an exception will be thrown
			if((status & 0x0002) != 0)
			{
				throw new FirmwareUpdateException(FirmwareUpdateError.AuthenitcationFailed, Resource.IspSocket_ThrowIfStatusError_Invalid_Password);
			}

			// if the certificate is invalid an exception will be thrown.  This happens when
			// the sensor was created using a certificate server but the sensor was not unlocked with a cert or when the certificate server is not communicating.
			if ((status & 0x10000000) != 0)
			{
				throw new FirmwareUpdateException(FirmwareUpdateError.NoError, Resource.IspSocket_ThrowIfStatusError_Invalid_Certificate);
			}

			// if the sensor already has a connection
			if ((status & 0x0008) != 0)
			{
				throw new FirmwareUpdateException(FirmwareUpdateError.NoError, 
                                                     String.Format(
                                                     Resource.IspSocket_ThrowIfStatusError_Already_connection_by__0__location__1_, User, Client));
			}

			if ((status & 0x0410) == 0x0410)
			{
				throw new FirmwareUpdateException(FirmwareUpdateError.NoError, 
                                                     String.Format(
                                                     Resource.IspSocket_ThrowIfStatusError_Already_connection_by__0__location__1_, User, Client));
			}

			// if the sensor already has a connection
			if ((status & 0x0010) != 0)
			{
				throw new FirmwareUpdateException(FirmwareUpdateError.NoError, 
                                                     String.Format(
                                                     Resource.IspSocket_ThrowIfStatusError_Already_connection_by__0__location__1_, User, Client));
			}

			// if the firmware is in a state where it is not possible to accept designated level of admin connections
			if ((status & UseEzbConnection) != 0)
			{
				throw new FirmwareUpdateException(FirmwareUpdateError.NoError, Resource.IspSocket_ThrowIfStatusError_EasyBuilder_Only);
			}

			// checking the version returned from the user, if the version is wrong, changing the messages
			// returned and throwing an error
			if((status & 0x0020) != 0)
			{
				throw new FirmwareUpdateException(FirmwareUpdateError.NoError, Resource.IspSocket_ThrowIfStatusError_Invalid_Version);
			}

			// if the firmware is in a state where it is not possible to accept designated level of admin connections
			if ((status & UseDravevioConnection) != 0)
			{
				throw new FirmwareUpdateException(FirmwareUpdateError.NoError, Resource.IspSocket_ThrowIfStatusError_Socket_Exception);
			}

			// if the firmware is in a state where it is not possible to accept designated level of admin connections
			if ((status & 0x0004) != 0)
			{
				throw new FirmwareUpdateException(FirmwareUpdateError.NoError, Resource.IspSocket_ThrowIfStatusError_Credentials_invalid__Access_Level);
			}
			
			if ((status & 0x0200) != 0)
			{
				throw new FirmwareUpdateException(FirmwareUpdateError.NoError, Resource.IspSocket_ThrowIfStatusError_Internal_Connect_Error);
			}

			// if the firmware is in a state where it is not possible to accept designated level of admin connections
			if (((status & 0x02000000) != 0) || ((status & 0x08000000) != 0))
			{
				throw new FirmwareUpdateException(FirmwareUpdateError.NoError, Resource.IspSocket_ThrowIfStatusError_Credentials_invalid__No_Directory_Server_information);
			}

			return;
		}

		/// <summary>
		/// connect the socket to the sensor and send the login packet
		/// </summary>
		private static void ConnectSocketToInsightAndLogin(Socket socket, IPAddress address, LoginParameters loginParameters,
			byte[] recvBuffer, bool useBlowfish)
		{
			try
			{
				// send a ping for firewall priming
				using (Ping ping = new Ping())
				{
					ping.Send(address, 30);
				}

				// try to connect to the socket
				// OK, the ispsocket will report exceptions, they will be caught and rethrown back in the
				// client code.  This will maintain a similar interface as the V1 code.  We could just
				// pass along the exception and keep the cast in the client, but since they were not
				// written with this in mind, we prefer not to leak the exception outside of this library
				socket.Connect(new IPEndPoint(address, 1069));

				// ok somehow, somewhere something was setting this to false and we need the socket
				// to be in a blocking state
				socket.Blocking = true;

				// send the login packet
				SendLogon(socket, Dns.GetHostName(), loginParameters, useBlowfish);
			}
			catch (SocketException e)
			{
				throw new FirmwareUpdateException(FirmwareUpdateError.Communications, Resource.ConnectFailed, e);
			}

			// wait for a response to the connection
			// 176 is the size of the buffer the data will be returned within
			int bytesRead = socket.Receive (recvBuffer, 176, SocketFlags.None);

			if (bytesRead < 176)
			{
				// the connection failed or was aborted
				throw new FirmwareUpdateException(FirmwareUpdateError.Communications, Resource.ConnectFailed);
			}
		}

		/// <summary>
		/// get a client string for the client
		/// </summary>
		/// <returns></returns>
		private static string GetPlatformName()
		{
			return "CLM SDK";
		}

		/// <summary>
		/// send the packet that will log onto the sensor
		/// </summary>
		private static void SendLogon(Socket socket, string client, LoginParameters loginParameters, bool useBlowfish)
		{
			// send 4 byte heartbeat for ISP (that is port 1069 on sensor)
			byte[] heartbeat = new byte[4];
			socket.Send(heartbeat, heartbeat.Length, SocketFlags.None);

			// setup the buffer that will be sent first, 176 bytes
			var writer = new IspWriter(176, loginParameters.Language);
			try
			{
				writer.Write(GetPlatformName(), 32);
				writer.Write(new byte[32]);
				writer.Write(client, 64);
			
				if (useBlowfish)
				{
					writer.Write(SpecialKey);
					writer.Write(SpecialKey);
				}
				else
				{
					writer.Write(loginParameters.Username, 16);
					writer.Write(loginParameters.Password, 16);
				}


				// set the new access level
				writer.Write((Int16)(-1));
			
				writer.Write((Int16)0);
			
				// force login if mForceLogin packet fails, logs out the other user
				writer.Write(loginParameters.Force ? 1 : 0);

				// status flags for the inSight
				uint i2flag = UseConnect2;

				if (loginParameters.EasyBuilderOnly)
				{
					i2flag |= UseEzbConnection;
				}

				// when we have designated that the connection is allowed to use DRAVEVIO mode
				if (EnableDRAVEVIOConnection)
				{
					i2flag |= UseDravevioConnection;
				}

				i2flag |= UseProdConfigConnection;
			
				// write out the status flags
				writer.Write((UInt32)i2flag);
				
				// send out isp socket version information, allows the firmware to make better decisions
				// given a certain version of software
				writer.Write((byte) MajorVersionNumber);
				writer.Write((byte) MinorVersionNumber);
				writer.Write((byte) RevisionNumber);

				writer.Write((byte) 1);
			
				//then write the data to the socket
				socket.Send(writer.GetBuffer(), 176, SocketFlags.None);

				if (useBlowfish)
				{
					// now encode the username and the password and send them across
					Encoding encoding = InSightEncoding.GetEncoding(loginParameters.Language);

					byte[] userNameBuffer = new byte[128];

					encoding.GetBytes(loginParameters.Username).CopyTo(userNameBuffer, 0);

					// send the username buffer, 128 bytes
					socket.Send(userNameBuffer, 128, SocketFlags.None);

					Array.Clear(userNameBuffer, 0, userNameBuffer.Length);

					encoding.GetBytes(loginParameters.Password).CopyTo(userNameBuffer, 0);

					userNameBuffer = Telephone.Call(userNameBuffer);

					//then write the data to the socket
					socket.Send(userNameBuffer, 128, SocketFlags.None);
				}
			}
			finally
			{
				if (writer != null)
				{
					writer.Close();
				}
			}
		}

		/// <summary>
		/// the value is only returned in the received buffer.  3.3 ISP won't send this information back out
		/// </summary>
		/// <param name="address"></param>
		/// <param name="loginParameters"></param>
		/// <param name="recvBuffer"></param>
		private static void GetInsightVersion(IPAddress address, LoginParameters loginParameters, byte[] recvBuffer)
		{
			// attempt to login fails on purpose, and gets the version returned in the buffer to check against
			// a list of valid versions
			LoginParameters modifiedParameters = loginParameters;
			modifiedParameters.Password = "";
			modifiedParameters.Username = "";
			modifiedParameters.Force = false;

			// first we are trying to get the returned version as quickly as possible
			try
			{
				using (Socket socket = new Socket(
						   AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
				{
					socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, sRecvTimeout);

					ConnectSocketToInsightAndLogin(socket, address, modifiedParameters, recvBuffer, false);
				}
			}
			catch (FirmwareUpdateException)
			{
				// open a connection up again, because we know that the other one won't ever work
				using (Socket socket = new Socket(
						   AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
				{
					socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, sRecvTimeout);
					
					// connect to the 3.3 smart sensor
					ConnectSocketToInsightAndLogin(socket, address, modifiedParameters, recvBuffer, false);
				}
			}
		}

		#endregion

		/// <summary>
		/// a login packet for the 3.3 api
		/// </summary>
		private struct LoginParameters
		{
			public LoginParameters(string username, string password, bool force, CognexLanguage language, bool easyBuilderOnly)
				: this()
			{
				Username = username;
				Password = password;
				Force = force;
				Language = language;
				EasyBuilderOnly = easyBuilderOnly;
			}

			/// <summary>
			/// the username that will be logged in under
			/// </summary>
			public string Username { get; set; }
		
			/// <summary>
			/// the password that will be sent down to the inSight
			/// </summary>
			public string Password { get; set; }
		
			/// <summary>
			/// whether to force the login if it will fail due to an admin conflict
			/// </summary>
			public bool Force { get; set; }

			/// <summary>
			/// the language of the inSight sensor
			/// </summary>
			public CognexLanguage Language { get; set; }
		
			/// <summary>
			/// the connection will fail with an error when the sensor is not in easybuilder mode
			/// this is desireable when targeting code only at useability
			/// </summary>
			public bool EasyBuilderOnly { get; set; }
		}
	}
}
