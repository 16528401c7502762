using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;//RegEx
using Cognex.VisionPro;
// using Cognex.VisionPro.Comm.Implementation; (no part holds that namespace and nothing of it is used here)
// using Cognex.VisionPro.Comm.Misc; (no part holds that namespace and nothing of it is used here)
using Cognex.VisionPro.Comm.Implementation.Internal;
using Cognex.VisionPro.Comm;

namespace Cognex.VisionPro.Comm
{
	/// <summary>
	/// Carries a raw status from the card. StatusCode casts it to the enum unchecked, so values
	/// that are not named members come through as plain numbers.
	/// </summary>
	public class CogCardStatusEventArgs : EventArgs
	{
		// Internal constructors
		#region Internal constructors
		internal CogCardStatusEventArgs (Int32 status)
		{
			_status = status;
		}
		#endregion

		// Public properties
		#region Public properties
		#region StatusCode
		public CogCommCardStatusEventConstants StatusCode
		{
			get
			{
				return (CogCommCardStatusEventConstants) _status;
			}
		}
		#endregion
		#endregion

		// Backing fields
		#region Backing fields
		private Int32 _status;
		#endregion
	}
}
