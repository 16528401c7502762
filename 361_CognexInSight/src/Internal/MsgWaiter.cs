using Cognex.Telvaren.Diagnostics;

namespace Cognex.InSight.Internal
{
	// Used to wait for arbitrary messages from the sensor
	// Used heavily by SolmetorEzJob, and occassionally SolmetorIsp
	// The waiter begins waiting as soon as the object is created.
	internal sealed class MsgWaiter
	{
		#region Private Members

		private static System.Diagnostics.TraceSwitch mSwitch =
			new System.Diagnostics.TraceSwitch("ISProtocol", "Trace Level");	// For debugging

		/// <summary>
		/// Primary type to wait for; with mMsgType2 set, this type must arrive first and counts
		/// toward mTypesExpected.
		/// </summary>
		private IspMsgType mMsgType;
		/// <summary>
		/// None means single-type waiting; otherwise this type only counts after mMsgType has been
		/// seen.
		/// </summary>
		private IspMsgType mMsgType2;
		private int mLastRQMessageResponse;
		private readonly RQMessageType mRQMsgType = RQMessageType.Empty;

		private bool mGotFirstMessage;
		private SolmetorIspClient mIsp;
		private int mNumMsgReceived;
		private readonly int mTypesExpected;
		private bool mMessageBoxOpened;
		/// <summary>
		/// Auto-reset, so each Set releases exactly one wait and then clears; a Set before the wait
		/// starts is not lost.
		/// </summary>
		private System.Threading.AutoResetEvent mMsgReceived;
		private readonly SolmetorCellLocation mExpressionLocation;
		private readonly string mExpression;
		private readonly SolmetorAcceptMessageHandler mAcceptHandler;
		private readonly bool mKeepListening;

		#endregion

		#region Constructors

		// Dynamically starts its search for a message when created
		public MsgWaiter(SolmetorIspClient isp, IspWriter writer,
			IspMsgType recvMsgType, int waitTime)
		{
			this.mTypesExpected = 1;
			// Events are blocked, the handler is hooked and the buffer is sent in that order so a
			// reply arriving right after sending is still counted.
			this.msgWaiter(isp, writer, recvMsgType, IspMsgType.None, waitTime);
		}

		// Dynamically starts its search for a message when created
		public MsgWaiter(SolmetorIspClient isp, IspWriter writer,
			IspMsgType recvMsgType, int waitTime, bool keepListening)
		{
			this.mTypesExpected = 1;
			this.mKeepListening = keepListening;
			this.msgWaiter(isp, writer, recvMsgType, IspMsgType.None, waitTime);
		}

		// Dynamically starts its search for a message when created
		public MsgWaiter(SolmetorIspClient isp, IspWriter writer,
			IspMsgType recvMsgType, SolmetorAcceptMessageHandler acceptHandler, int waitTime)
		{
			this.mTypesExpected = 1;
			this.mAcceptHandler = acceptHandler;
			this.msgWaiter(isp, writer, recvMsgType, IspMsgType.None, waitTime);
		}

		public MsgWaiter(SolmetorIspClient isp, IspWriter writer, SolmetorCellLocation location, string expression, int waitTime)
		{
			this.mTypesExpected = 1;
			this.mExpressionLocation = location;
			this.mExpression = expression;
			this.msgWaiter(isp, writer, IspMsgType.UpdateComplete, IspMsgType.None, waitTime);
		}

		// Dynamically starts its search for a message when created
		public MsgWaiter(SolmetorIspClient isp, IspWriter writer,
			IspMsgType recvMsgType1, IspMsgType recvMsgType2, int waitTime)
		{
			this.mTypesExpected = 2;
			this.msgWaiter(isp, writer, recvMsgType1, recvMsgType2, waitTime);
		}

		private void msgWaiter(SolmetorIspClient isp, IspWriter writer,
			IspMsgType recvMsgType1, IspMsgType recvMsgType2, int waitTime)
		{
			using (TelvarenTrace.Comm.Isp.Socket.TraceBlock("MsgWaiter"))
			{
				this.mIsp = isp;

				try
				{
					// Block the event handlers
					mIsp.BlockEvents();

					// Get the expected message type
					this.mMsgType = recvMsgType1;
					this.mMsgType2 = recvMsgType2;

					// Initialize values
					this.mGotFirstMessage = false;
					this.mNumMsgReceived = 0;
					// Created before the handler is hooked so MessageReceived never sees a null
					// event.
					this.mMsgReceived = new System.Threading.AutoResetEvent(false);

					// Hook up func pointer to recieve sensor status messages
					isp.MessageReceived += new MessageReceivedHandler(this.MessageReceived);

					// Send the user's buffer.
					isp.SendBuffer(writer);

					// Check to see if we've disconnected so we don't wait for a response that will
					// never happen.
					if (mIsp.State == SolmetorInSightState.NotConnected)
					{
						TelvarenTrace.Comm.Isp.Info.TraceMessage("msgWaiter: Waiting aborted prematurely by disconnect");
						// Handler is unhooked here because the wait below is skipped, so nothing
						// else would remove it.
						isp.MessageReceived -= new MessageReceivedHandler(this.MessageReceived);
						return;
					}

					TelvarenTrace.Comm.Isp.Info.TraceMessage("msgWaiter: waiting for {0}, {1}", recvMsgType1, recvMsgType2);

					// Blocks the constructor itself; when it returns, MsgReceived tells whether
					// the expected reply arrived.
					WaitEvent(this.mMsgReceived, waitTime, true);
					// With keepListening the handler stays attached after the wait, so later
					// messages keep counting and WaitOne must be called to unhook it.
					if (!this.mKeepListening)
						isp.MessageReceived -= new MessageReceivedHandler(this.MessageReceived);
					TelvarenTrace.Comm.Isp.Info.TraceMessage("msgWaiter: done waiting");
				}
				finally
				{
					// Unblock event handlers
					mIsp.UnblockEvents();

					// Check to see if we got a response
					if (!this.MsgReceived)
					{
						string message = mTypesExpected == 2 ?
							string.Format("MsgWaiter: Failed to get {0} and {1}", recvMsgType1, recvMsgType2) :
							string.Format("MsgWaiter: Failed to get {0}", recvMsgType1);

						System.Diagnostics.Trace.WriteLineIf(SolmetorIspClient.Switch.TraceError, message);
						TelvarenTrace.Comm.Isp.Sent.TraceMessage(message);
					}
				}
			}
		}

		// Same as above, but waits up to MaxWaitTime
		public MsgWaiter(SolmetorIspClient isp, IspWriter writer, IspMsgType recvMsgType)
			: this(isp, writer, recvMsgType, MaxWaitTime)
		{
		}

		// Sets up a watch for messages from the sensor - the waiter begins listening for messages
		// as soon as the object is created
		public MsgWaiter(SolmetorIspClient isp, IspMsgType recvMsgType)
		{
			// This overload sends nothing and does not block events; the caller sends afterwards
			// and then calls WaitOne, which also unhooks the handler.
			this.mIsp = isp;

			// Get the expected message type
			this.mMsgType = recvMsgType;

			// Initialize values
			this.mTypesExpected = 1;
			this.mNumMsgReceived = 0;
			this.mMsgReceived = new System.Threading.AutoResetEvent(false);

			// Hook up func pointer to recieve sensor status messages
			isp.MessageReceived += new MessageReceivedHandler(this.MessageReceived);
		}

		// Constructs a msg waiter used to get RQ messages.
		public MsgWaiter(SolmetorIspClient isp, IspWriter writer, RQMessageType recvMsgType)
		{
			using (TelvarenTrace.Comm.Isp.Socket.TraceBlock("MsgWaiter"))
			{
				this.mIsp = isp;

				try
				{
					// Block the event handlers
					mIsp.BlockEvents();

					// Get the expected message type
					this.mMsgType = IspMsgType.ResultsQueueData;
					this.mTypesExpected = 1;

					// Replies of type ResultsQueueData only count when the results queue's last
					// message type equals this value.
					this.mRQMsgType = recvMsgType;

					// Initialize values
					this.mNumMsgReceived = 0;
					this.mMsgReceived = new System.Threading.AutoResetEvent(false);

					// Hook up func pointer to recieve sensor status messages
					isp.MessageReceived += new MessageReceivedHandler(this.RQMessageReceived);

					// Send the user's buffer.
					isp.SendBuffer(writer);

					// Check to see if we've disconnected so we don't wait for a response that will
					// never happen.
					if (mIsp.State == SolmetorInSightState.NotConnected)
					{
						TelvarenTrace.Comm.Isp.Info.TraceMessage("MsgWaiter: Waiting aborted prematurely by disconnect");
						isp.MessageReceived -= new MessageReceivedHandler(this.RQMessageReceived);
						return;
					}

					TelvarenTrace.Comm.Isp.Info.TraceMessage("MsgWaiter: waiting for {0}", recvMsgType);

					// Always uses MaxWaitTime; this overload takes no wait time.
					WaitEvent(this.mMsgReceived, MaxWaitTime, true);

					isp.MessageReceived -= new MessageReceivedHandler(this.RQMessageReceived);
					TelvarenTrace.Comm.Isp.Info.TraceMessage("MsgWaiter: done waiting");
				}
				finally
				{
					// Unblock event handlers
					mIsp.UnblockEvents();

					System.Diagnostics.Trace.WriteLineIf(!this.MsgReceived && SolmetorIspClient.Switch.TraceError, string.Format("Waiter: Failed to get {0}!", recvMsgType));
					if (!this.MsgReceived)
					{
						TelvarenTrace.Comm.Isp.Sent.TraceMessage("MsgWaiter: Failed to get {0}!", recvMsgType);
					}
				}
			}
		}

		#endregion

		#region Properties

		public bool MsgReceived
		{
			// With two types expected, true only after both have arrived in order; a disconnect or
			// message box wakes the waiter but leaves this false.
			get { return this.mNumMsgReceived >= this.mTypesExpected; }
		}

		/// <summary>
		/// Set when a MessageBox message ends the wait early; the wait then counts as not received.
		/// </summary>
		public bool MessageBoxOpened
		{
			get { return this.mMessageBoxOpened; }
		}

		public int LastRQMessageResponse
		{
			get { return this.mLastRQMessageResponse; }
		}

		#endregion

		#region Methods

		// Used when this object is created by the version that takes a single message type AND a send
		// buffer.
		public bool WaitOne()
		{
			bool msgRecv = true;

			if (!this.WaitEvent(this.mMsgReceived, MaxWaitTime, true))
				msgRecv = false;

			// Un-hook the func pointer
			this.mIsp.MessageReceived -= new MessageReceivedHandler(this.MessageReceived);

			return msgRecv;
		}

		// Used when this object is created by the version that takes a single message type AND a send
		// buffer.
		public bool WaitOne(int waitTime)
		{
			bool msgRecv = true;

			if (!this.WaitEvent(this.mMsgReceived, waitTime, true))
				msgRecv = false;

			// Un-hook the func pointer
			this.mIsp.MessageReceived -= new MessageReceivedHandler(this.MessageReceived);

			return msgRecv;
		}

		private void MessageReceived(IspMsgType msgType)
		{
			// Disconnect wakes the waiter without counting, so it ends at once instead of running
			// to the timeout.
			if (msgType == IspMsgType.Disconnected)
			{
				mMsgReceived.Set();
				return;
			}

			if (msgType == IspMsgType.MessageBox)
			{
				mMessageBoxOpened = true;
				mMsgReceived.Set();
				return;
			}

			if (mMsgType2 != IspMsgType.None)
			{
				// Two-type mode: the event is only set after the second type, so the waiter is not
				// released by the first; mMsgType2 arriving first is ignored.
				if (mGotFirstMessage)
				{
					if (mMsgType2 == msgType)
					{
						mNumMsgReceived++;
						mMsgReceived.Set();
					}
				}
				else if (mMsgType == msgType)
				{
					mGotFirstMessage = true;
					mNumMsgReceived++;
				}
			}
			else
			{
				if (mMsgType == msgType)
				{
					// An UpdateComplete only counts once the expression at the watched cell equals
					// the expected text; other updates are ignored.
					if (mMsgType == IspMsgType.UpdateComplete && mExpression != null)
					{
						SolmetorExpression exp = mIsp.Expressions[mExpressionLocation];
						if (exp != null && exp.Expression == mExpression)
						{
							mNumMsgReceived++;
							mMsgReceived.Set();
						}
					}
					else if (mMsgType == IspMsgType.EvResp2)
					{
						// For EvResp2 only the last block of the response completes the wait.
						if (mIsp.EvMessageHandler.Response2LastBlock)
						{
							mNumMsgReceived++;
							mMsgReceived.Set();
						}
					}
					else
					{
						// No accept handler means any message of the expected type counts.
						if (mAcceptHandler == null || mAcceptHandler())
						{
							mNumMsgReceived++;
							mMsgReceived.Set();
						}
					}
				}
			}
		}

		// Copied code from MessageReceived
		private void RQMessageReceived(IspMsgType msgType)
		{
			if (msgType == IspMsgType.Disconnected)
			{
				mMsgReceived.Set();
				return;
			}

			if (msgType == IspMsgType.MessageBox)
			{
				this.mMessageBoxOpened = true;
				this.mMsgReceived.Set();
				return;
			}

			// The RQ type check keeps a queue reply meant for a different request from ending this
			// wait.
			if (mMsgType == msgType && mRQMsgType == ((SolmetorResultsQueue)mIsp.ResultsQueue).LastRQMessageType)
			{
				mLastRQMessageResponse = ((SolmetorResultsQueue)mIsp.ResultsQueue).LastRQMessageResponse;
				mNumMsgReceived++;
				mMsgReceived.Set();
			}
		}

		public bool WaitEvent(System.Threading.AutoResetEvent ev, int waitTime, bool exitContext)
		{
			// Zero means wait with no timeout and no socket check.
			if (waitTime == 0)
				return ev.WaitOne();
			else
			{
				// Waits in slices of at most one second so a dropped socket ends the wait within
				// about a second; e.g. 2500 ms gives slices of 1000, 1000 and 500.
				for (int timeleft = waitTime; timeleft > 0; timeleft = timeleft - 1000)
				{
					bool morereal = ev.WaitOne(timeleft > 1000 ? 1000 : timeleft, exitContext);
					if (morereal)
						return true;
					if (!this.mIsp.SocketConnected)
						return false;
				}
				return false;
			}

		}

		#endregion

		// 30 Seconds
		public static int MaxWaitTime = 30000;
	}
}
