/*
 * SLMP network data model: it defines no extra events, so its native callback defers to the base
 * dispatcher, and disposal sets its own flag before the base cleanup.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;//RegEx
using Cognex.VisionPro;
using Cognex.VisionPro.Comm.Implementation;
using Cognex.VisionPro.Comm.Implementation.Internal;
using Cognex.VisionPro.Comm;

namespace Cognex.VisionPro.Comm
{
	public partial class CogNdmSlmp : CogNdm, IDisposable
	{
		// Protected methods
		#region Protected methods
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose ([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// selectively handle disposing
			if (disposing)
			{
				try
				{
					_isDisposed = true;
				}
				finally
				{
             // Placed in finally so the base release is reached even if the try block throws.
             base.Dispose(true);  
				}
			}
			else
			{
         try
         {
         }
         finally
         {
           // Call dispose on base 
           base.Dispose(false);           
         }
			}
		}
		#endregion
    // Internal methods
		#region Internal methods
    internal unsafe Int32 fCallback(void* callbackArg, csFfpCallbackInfo_* message_mod)
    {
      // Returns the base response code unchanged.
      return fCallbackBase(callbackArg, message_mod);    

    }
    #endregion

		// Private fields
		#region Private fields
		private bool _isDisposed;
		#endregion
	}
}
