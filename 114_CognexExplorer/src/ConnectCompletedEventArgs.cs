using System;
using System.ComponentModel;

namespace Cognex.Explorer
{
	/// <summary>
	/// The argument class is used by the ConnectCompletedEventHandler event
	/// </summary>
    [Serializable]
	public class ConnectCompletedEventArgs : EventArgs
	{

		private readonly Exception mException;

		private readonly bool mReconnect;

		///<summary>
		///Default constructor
		///</summary>
		///<param name="exception">Exception will be populated if there was one</param>
		///<param name="reconnect">was this a re-connect attempt?</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ConnectCompletedEventArgs(Exception exception, bool reconnect)
		{
			// Exception may be null, meaning the attempt succeeded; both properties below test it
			// before use.
			mException = exception;
			mReconnect = reconnect;
		}

		/// <summary>
		/// Returns the exception found during the connection attempt
		/// </summary>
		public Exception Exception
		{
			get { return mException; }
		}

		/// <summary>
		/// Returns the Reconnect value, if true this was a reconnect attempt
		/// </summary>
		public bool Reconnect
		{
			get { return mReconnect; }
		}

		/// <summary>
		/// Returns the error number of any exception during the connection process
		/// </summary>
		public int ErrorNumber
		{
			get
			{
				// Success reports zero, matching the S_OK result code, so callers can test
				// ErrorNumber against zero.
				if (mException == null)
				{
					return 0;
				}

				// Converts the exception to an HRESULT, so a failure yields a nonzero code even
				// for exceptions that never came from COM.
				return System.Runtime.InteropServices.Marshal.GetHRForException(mException);
			}
		}

		/// <summary>
		/// Returns the message string
		/// </summary>
		public string ErrorMessage
		{
			get
			{
				if (mException != null)
				{
					return mException.Message;
				}

				// Returns an empty string rather than null, so callers can display the message
				// without a null check.
				return "";
			}
		}
	}
}
