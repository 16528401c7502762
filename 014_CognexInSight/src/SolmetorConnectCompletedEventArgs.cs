/*
 * Carries the result of a connect attempt as an optional exception. ErrorMessage exposes the text
 * to COM callers, since the Exception property is hidden from COM.
 */
namespace Cognex.InSight
{
	using System;
	using System.Runtime.InteropServices;
	using System.ComponentModel;

	[ComVisible(true)]
	[Serializable]
	[Guid("37E628EF-0058-41fd-B65F-0072581810C2")]
	public class SolmetorConnectCompletedEventArgs : EventArgs
	{
        [EditorBrowsable(EditorBrowsableState.Never)]        
		public SolmetorConnectCompletedEventArgs(Exception exception)
		{
			mException = exception;
		}

		private readonly Exception mException;

		[ComVisible(false)]
		public Exception Exception
		{
			get { return mException; }
		}

		public String ErrorMessage
		{
			get 
			{ 
				// A null exception means success, so an empty string is returned instead of null.
				if (mException == null)
				{
					return String.Empty;
				}
				return mException.Message; 
			}
		}
	}
}
