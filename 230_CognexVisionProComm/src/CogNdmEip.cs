/*
 * EtherNet/IP network data model: it adds no events of its own, so its native callback defers
 * entirely to the base dispatcher, and disposal marks its own flag before running the base
 * cleanup.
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
	public class CogNdmEip : CogNdm, IDisposable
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
             // Placed in finally so the base release runs even if the try block throws.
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
      // The response code is whatever the base dispatch produced, 0 for unhandled types.
      return fCallbackBase(callbackArg, message_mod);    

    }
    #endregion

		// Private fields
		#region Private fields
		private bool _isDisposed;
		#endregion
	}
}
