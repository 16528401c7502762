/*
 * Sends a request over the client and blocks the calling thread until the matching reply arrives,
 * the connection drops, a message box is reported, or a timeout expires. Most constructors do the
 * whole exchange at once: block client events, subscribe a handler, send, wait, unsubscribe,
 * unblock. The handler checks each incoming message type against the expected one or two types and
 * any extra condition, counts accepted matches and signals a shared AutoResetEvent. Callers then
 * read MsgReceived, MessageBoxOpened or LastRQMessageResponse. A small timer that returns elapsed
 * milliseconds from the hardware performance counter follows.
 */
using Cognex.Telvaren.Diagnostics;
using System;
using System.Threading;
using System.Diagnostics;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Internal {
	//************************************************************
	internal sealed class MsgWaiter  {
		#region Waiter MEMBERS
		static TraceSwitch mSwitch = new TraceSwitch("ISProtocol", "Trace Level");

		/// <summary>
		/// Default timeout in milliseconds, used by the three-argument constructor, the
		/// results-queue constructor and WaitOne(); since it is a public static, changing it
		/// affects every later waiter.
		/// </summary>
		public static int MaxWaitTime = 30000;
		/// <summary>
		/// A second type of None means only one type is awaited; otherwise the first type must
		/// arrive before the second counts.
		/// </summary>
		IspMsgType mMsgType, mMsgType2;

		int mLastRQMessageResponse;

		/// <summary>
		/// Set once the first of a pair is seen, so that the second type arriving earlier is
		/// ignored.
		/// </summary>
		bool mGotFirstMessage = false;

		SolmetorIspClient mIsp;
		
		/// <summary>
		/// Count of accepted matches, compared with mTypesExpected by MsgReceived.
		/// </summary>
		int mNumMsgReceived = 0;
		readonly int mTypesExpected;
		readonly RQMessageType mRQMsgType = RQMessageType.Empty;

		bool mMessageBoxOpened = false;
		
		/// <summary>
		/// Being an AutoResetEvent, a Set that comes while SendBuffer is still running stays
		/// signaled, so a fast reply is not lost before the wait starts.
		/// </summary>
		AutoResetEvent mMsgReceived;

		readonly SolmetorCellLocation mExpressionLocation;
		readonly string mExpression;

		readonly SolmetorAcceptMessageHandler mAcceptHandler;

		#endregion

		public MsgWaiter(SolmetorIspClient isp, IspWriter writer, IspMsgType recvMsgType, int waitTime) {
			mTypesExpected = 1;
			msgWaiter(isp, writer, recvMsgType, IspMsgType.None, waitTime);
		}

		public MsgWaiter(SolmetorIspClient isp, IspWriter writer, IspMsgType recvMsgType, SolmetorAcceptMessageHandler acceptHandler, int waitTime) {
			mTypesExpected = 1;
			mAcceptHandler = acceptHandler;
			msgWaiter(isp, writer, recvMsgType, IspMsgType.None, waitTime);
		}

		public MsgWaiter(SolmetorIspClient isp, IspWriter writer, SolmetorCellLocation location, string expression , int waitTime) {
			mTypesExpected = 1;
			mExpressionLocation = location;
			mExpression = expression;
			// The wait is for UpdateComplete, but MessageReceived counts it only once the
			// expression at this location equals the given text.
			msgWaiter(isp, writer, IspMsgType.UpdateComplete, IspMsgType.None, waitTime);
		}

		public MsgWaiter(SolmetorIspClient isp, IspWriter writer, IspMsgType recvMsgType1, IspMsgType recvMsgType2, int waitTime ) {
			mTypesExpected = 2;
			msgWaiter(isp, writer, recvMsgType1, recvMsgType2, waitTime );
		}

		void msgWaiter(SolmetorIspClient isp, IspWriter writer, IspMsgType recvMsgType1, IspMsgType recvMsgType2, int waitTime ) {
			using ( TelvarenTrace.Comm.Isp.Socket.TraceBlock("MsgWaiter" ) ) {
				mIsp = isp;
				try {
					
					mIsp.BlockEvents();	// ProcessMessage comes in on a worker thread, but we can receive it here on
										// the MTA thread. Don't allow them to both coexist. We remove this lock after
										// retrieving our response.

					mMsgType = recvMsgType1;
					mMsgType2 = recvMsgType2;
					mGotFirstMessage = false;

					mNumMsgReceived = 0;
					// The event must exist and the handler must be subscribed before sending, so
					// that a reply cannot arrive unobserved.
					mMsgReceived = new AutoResetEvent( false );
					isp.MessageReceived += MessageReceived;
					isp.SendBuffer( writer );
					// An Idle state right after sending means the connection dropped; the finally
					// block still unblocks events and traces the failure.
					if ( mIsp.State == SolmetorConnectionState.Idle ) {
						TelvarenTrace.Comm.Isp.Info.TraceMessage( Strings.NL( "msgWaiter: Waiting aborted prematurely by disconnect" ) );
						isp.MessageReceived -= MessageReceived;
						return;
					}
					TelvarenTrace.Comm.Isp.Info.TraceMessage( Strings.NL("msgWaiter: waiting for {0}, {1}"), recvMsgType1, recvMsgType2 );

					WaitEvent( mMsgReceived, waitTime, true );
					isp.MessageReceived -= MessageReceived;
					
					TelvarenTrace.Comm.Isp.Info.TraceMessage( Strings.NL("msgWaiter: done waiting") );
				}
				finally {
					// Runs on every path, including the early return and exceptions, so client
					// events are never left blocked.
					mIsp.UnblockEvents();	// ungag

					if ( !MsgReceived ) {
						string msg;
						if ( mTypesExpected == 2 )
							msg = string.Format( Strings.NL("MsgWaiter: Failed to get {0} and {1}"), recvMsgType1, recvMsgType2 );
						else
							msg = string.Format( Strings.NL("MsgWaiter: Failed to get {0}"), recvMsgType1 );

						if ( !MsgReceived ) {
							TelvarenTrace.Comm.Isp.Sent.TraceMessage( msg );
						}
					}
				}
			}
		}

		public MsgWaiter( SolmetorIspClient isp, IspWriter writer, IspMsgType recvMsgType ) 
			: this(isp, writer, recvMsgType, MaxWaitTime) {
		}

		/// <summary>
		/// Only subscribes and sends nothing; the caller sends separately and must then call
		/// WaitOne, which removes the handler.
		/// </summary>
		public MsgWaiter( SolmetorIspClient isp, IspMsgType recvMsgType ) {
			mIsp = isp;
			mMsgType = recvMsgType;
			mTypesExpected = 1;
			mNumMsgReceived = 0;
			mMsgReceived = new AutoResetEvent( false );
			isp.MessageReceived += MessageReceived;
		}

		public MsgWaiter( SolmetorIspClient isp, IspWriter writer, RQMessageType recvMsgType ) {
			using ( TelvarenTrace.Comm.Isp.Socket.TraceBlock("MsgWaiter" ) ) {
				mIsp = isp;
				try {
					mIsp.BlockEvents();
					// Results-queue replies all share one message type, so RQMessageReceived tells
					// them apart by the queue's last RQ message type.
					mMsgType = IspMsgType.ResultsQueueData;
					mTypesExpected = 1;
					mRQMsgType = recvMsgType;
				
					mNumMsgReceived = 0;
					mMsgReceived = new AutoResetEvent( false );
					isp.MessageReceived += RQMessageReceived;
					isp.SendBuffer( writer );
					if ( mIsp.State == SolmetorConnectionState.Idle ) {
						TelvarenTrace.Comm.Isp.Info.TraceMessage( Strings.NL("MsgWaiter: Waiting aborted prematurely by disconnect") );
						isp.MessageReceived -= RQMessageReceived;
						return;
					}
					TelvarenTrace.Comm.Isp.Info.TraceMessage( Strings.NL("MsgWaiter: waiting for {0}"), recvMsgType );
					WaitEvent( mMsgReceived, MaxWaitTime, true );
					isp.MessageReceived -= RQMessageReceived;
					TelvarenTrace.Comm.Isp.Info.TraceMessage( Strings.NL("MsgWaiter: done waiting") );
				}
				finally {
					mIsp.UnblockEvents();

					if ( !MsgReceived ) {
						TelvarenTrace.Comm.Isp.Sent.TraceMessage( "MsgWaiter: Failed to get {0}!", recvMsgType );
					}
				}
			}
		}


		//**********************************************************************
		public bool MsgReceived {
			get {
				// For a pair this is true only after both have been accepted; a disconnect or
				// message box wakes the wait without counting, so it stays false.
				return (mNumMsgReceived >= mTypesExpected);
			}
		}

		//**********************************************************************
		public bool MessageBoxOpened {
			get {
				return mMessageBoxOpened;
			}
		}

		public int LastRQMessageResponse {
			get {
				return mLastRQMessageResponse;
			}
		}

		public bool WaitOne() {
			bool success = true;
			if ( !WaitEvent( mMsgReceived, MaxWaitTime, true ) )
				success = false;
			// Unsubscribes the MessageReceived handler, so this pairs with the send-less
			// constructor rather than the results-queue one.
			mIsp.MessageReceived -= MessageReceived;
			return success;
		}
		public bool WaitOne( int waitTime ) {
			bool success = true;
			if ( !WaitEvent( mMsgReceived, waitTime, true ) )
				success = false;
			mIsp.MessageReceived -= MessageReceived;
			return success;
		}

		//**********************************************************************
		void MessageReceived( IspMsgType msgType ) {
			// Disconnected and MessageBox set the event without raising the count, so the waiter
			// wakes early but MsgReceived reports failure.
			if ( msgType == IspMsgType.Disconnected ) {
				// Release us if we're waiting
				// Will get unregistered by caller now.
				mMsgReceived.Set();
				return;
			}

			if ( msgType == IspMsgType.MessageBox ) {
				mMessageBoxOpened = true;
				mMsgReceived.Set();	// fake out the wait thread
				return;
			}

			if ( mMsgType2 != IspMsgType.None ) {
				if ( mGotFirstMessage ) {
					if ( mMsgType2 == msgType ) {
						mNumMsgReceived++;
						// Only the second type of a pair signals; the first only counts, so the
						// wait keeps going until both have been seen in order.
						mMsgReceived.Set();
					}
				}
				else {
					if ( mMsgType == msgType ) {
						mGotFirstMessage = true;
						mNumMsgReceived++;
					}
				}
			}
			else if ( mMsgType == msgType ) {
				if ( mMsgType == IspMsgType.UpdateComplete && mExpression != null ) {
					SolmetorExpression testMe = mIsp.Expressions[mExpressionLocation];
					if ( testMe != null && testMe.Expression == mExpression) {
						mNumMsgReceived++;
						mMsgReceived.Set();
					}
				}
				else if ( mMsgType == IspMsgType.EvResp2 ) {
					// An EvResp2 reply can span several blocks, and only the last one completes
					// the wait.
					if ( mIsp.EvMessageHandler.Response2LastBlock ) {
						mNumMsgReceived++;
						mMsgReceived.Set();
					}
				}
				else {
					// With no accept handler every matching message is accepted; a handler
					// returning false leaves the wait running.
					if ( mAcceptHandler == null || mAcceptHandler() ) {
						mNumMsgReceived++;
						mMsgReceived.Set();
					}
				}
			}
		}

		void RQMessageReceived( IspMsgType msgType ) {
			if ( msgType == IspMsgType.Disconnected ) {
				// Release us if we're waiting
				// Will get unregistered by caller now.
				mMsgReceived.Set();
				return;
			}

			if ( msgType == IspMsgType.MessageBox ) {
				mMessageBoxOpened = true;
				mMsgReceived.Set();	// fake out the wait thread
				return;
			}

			SolmetorResultsQueue rq = (SolmetorResultsQueue) mIsp.ResultsQueue;

			if ( mMsgType == msgType && mRQMsgType == rq.LastRQMessageType ) {
				// The response is copied before signaling so that the waiting thread reads it once
				// it wakes.
				mLastRQMessageResponse = rq.LastRQMessageResponse;
				mNumMsgReceived++;
				mMsgReceived.Set();
			}
		}

		//**********************************************************************
		public bool WaitEvent( AutoResetEvent ev, int waitTime, bool exitContext ){
			// Zero means wait with no timeout and no connection checks.
			if ( waitTime == 0 ) {
				return ev.WaitOne();
			}
			else {
				// WindowsCE will not allow exitContext == true when
				// STAThread. WPC is STAThread.
				exitContext = false;
			}

			// Waits in slices of at most one second and checks the socket between them; for 2500
			// the slices are 1000, 1000 and 500. A negative time skips the loop and returns false.
			for ( int w = waitTime; w > 0; w -= 1000 ) {
				if ( ev.WaitOne( (w > 1000) ? 1000 : w, exitContext ) )
					return true;

				// We want to catch the case where the socket gets closed without our consent (might happen with bad network)
				// The associated logic for disconnecting can be called from many places, so we look for the null socket
				// instead of having the logic fire dependant places (like logic pulled up expressions in Ggf)
				if (!mIsp.SocketConnected)
					return false;
			}

			return false;
		}
	}

	// A cheesy but simple stopwatch that uses the machine hardware performance counter through DLL imports
	internal class HighResolutionTimer {
		private const string KernelDllName = "CoreDll.dll";
		readonly long mPerfFreq;
		long mPerfStart;

		[System.Runtime.InteropServices.DllImport(KernelDllName)]
		private static extern bool QueryPerformanceFrequency(ref long frequency);
		[System.Runtime.InteropServices.DllImport(KernelDllName)]
		private static extern bool QueryPerformanceCounter(ref long performanceCount);

		public HighResolutionTimer() {
			QueryPerformanceFrequency(ref mPerfFreq);
		}
		public void Start() {
			QueryPerformanceCounter(ref mPerfStart);
		}
		public long Stop() {
			long perfStop = 0;
			QueryPerformanceCounter(ref perfStop);
			// Counts are multiplied by 1000 before dividing by the frequency to get milliseconds
			// without losing the fraction; for a frequency of 3,000,000 and 6,000,000 counts
			// elapsed this gives 2000.
			return ((perfStop - mPerfStart) * 1000 / mPerfFreq);
		}
	}

}
