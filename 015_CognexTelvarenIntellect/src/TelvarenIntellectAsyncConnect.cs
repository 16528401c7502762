/*
 * Connects a TelvarenIntellectSystem to a device away from the caller's thread, then reports the
 * outcome through the Completed event on the thread that built this object. Callers set Address,
 * UserName and Password and then call Start. The timer runs AsyncConnect, which calls Connect and
 * posts Completed through a hidden Control, carrying either the connected system or the caught
 * exception. A success flag decides ownership: after a successful connect Dispose leaves the
 * system to the Completed handler, and otherwise Dispose releases it.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Intellect.Internal;

namespace Cognex.Telvaren.Intellect {
	/// <summary>
	/// Summary description for TelvarenIntellectAsyncConnect.
	/// </summary>
	internal class TelvarenIntellectAsyncConnect : ITelvarenAsyncMethod, IDisposable {
		//
		// Private members
		//
		private TelvarenIntellectSystem		_system;
		private string				_userName;
		private string				_password;
		private string				_address;

		private TelvarenIntellectTimer		_asyncConnectTimer			= new TelvarenIntellectTimer();
		/// <summary>
		/// Hidden control used only to marshal Completed back to the constructing thread; Dispose
		/// sets it to null under the same lock that SafeBeginInvoke takes.
		/// </summary>
		private Control				_asyncInvoker				= new Control();
		private bool				_isDisposed;
		private bool				_connectedSuccessfully;

		//
		// Public members
		//

		public string Address {
			set {
				_address = value;
			}
		}
		public string UserName {
			set {
				_userName = value;
			}
		}
		public string Password {
			set {
				_password = value;
			}
		}
		public TelvarenIntellectAsyncConnect(TelvarenIntellectNetBrowseClient netBrowseClient) {
			_system = new TelvarenIntellectSystem(netBrowseClient);
			// A drawing surface is created and thrown away only to force the control's window
			// handle to exist on the constructing thread, because BeginInvoke needs a handle.
			_asyncInvoker.CreateGraphics().Dispose();
		}
		/// <summary>
		///  Timer callback that performs the connect.
		/// </summary>
		/// <param name="sender"></param>
		private void AsyncConnect(object sender) {
			try {
				_system.Connect(_address, _userName, _password);
				// Set before posting, so a Dispose that runs after a successful connect does not
				// dispose the system handed to the handler.
				_connectedSuccessfully = true;
				SafeBeginInvoke(Completed, this, new TelvarenCompletedEventArgs(_system, null));
			} catch( Exception e) {
				SafeBeginInvoke(Completed, this, new TelvarenCompletedEventArgs(null, e));
			}
		}
		private IAsyncResult SafeBeginInvoke(Delegate method, params object[] args) {
			try {
				if (method != null) { 
					// Locks against Dispose, so the control cannot be disposed between the null
					// check and BeginInvoke.
					lock( this) { 
						if (_asyncInvoker != null) { 
							return _asyncInvoker.BeginInvoke(method, args);
						}
					}
				}
			} catch (Exception e) {
				// Errors are traced and swallowed, and the caller gets null; in that case
				// Completed is never raised.
				TelvarenTrace.TraceError("TelvarenIntellectAsyncConnect.SafeBeginInvoke exception\r\n" + e.ToString());
			}
			return null;
		}
		/// <summary>
		/// Start the asynchronous connect process.
		/// </summary>
		public void Start() {
			_asyncConnectTimer.Start(new TimerCallback(AsyncConnect), 0, 0);
		}
		/// <summary>
		/// Abort the asynchronous connect process.
		/// </summary>
		public void Abort() {
			_system.Dispose();
		}
		/// <summary>
		/// Return the progress in percentage points from 0 to 100.
		/// </summary>
		/// <param name="status"></param>
		/// <returns></returns>
		public int GetProgress(out string status) {
			status = string.Empty;
			return -1;
		}
		public event TelvarenCompletedEventHandler Completed;
		/// <summary>
		/// Clean up our resources.
		/// </summary>
		public void Dispose() {
			if (_isDisposed) {
				return;
			}
			_isDisposed = true;

			// After a successful connect, the system belongs to whoever received Completed.
			if (! _connectedSuccessfully) {
				_system.Dispose();
			}

			_asyncConnectTimer.Dispose();
			lock( this) {
				if (_asyncInvoker != null) {
					_asyncInvoker.Dispose();
					_asyncInvoker = null;
				}
			}
		}
	}
}
