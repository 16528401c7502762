/*
 * PROFINET network data model that adds one event, raised when a native message asks for a GSDML
 * configuration change, on top of the base dispatch. Its callback runs the base dispatch first and
 * then handles that extra type, and HasEventListners also counts its subscriber. Disposal marks
 * its own flag and then runs the base cleanup.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;//RegEx
using Cognex.VisionPro;
using Cognex.VisionPro.Comm.Implementation;
using Cognex.VisionPro.Comm.Implementation.Internal;
using Cognex.VisionPro.Comm;

namespace Cognex.VisionPro.Comm
{
	public partial class CogNdmProfinet : CogNdm, IDisposable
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
      CogNdmEventArgsBase args = null; 
			// Base dispatch runs first; for a type its switch does not list it returns 0.
			Int32 retValue = fCallbackBase(callbackArg, message_mod);

      if ((CogNdmEventConstants)message_mod->EventType == CogNdmEventConstants.GSDMLConfigChangeRequest) 
		{
			CogNdmProfinetConfigChangedEventArgs eventArgs = new CogNdmProfinetConfigChangedEventArgs(message_mod);
			args = eventArgs;
			raise_ProfinetConfigChanged(this, eventArgs);
		}

      if (args != null)
      {
        // For a configuration-change request the response comes from this event's args and
        // replaces the base value.
        retValue = args.GetResponseCode();            
      }

			return retValue;
		}   
    #endregion
    #region HasEventListners
    [return: MarshalAs(UnmanagedType.U1)]
    internal override bool HasEventListners()
    {
         // Counts the extra event, so a subscriber to only the configuration-change event still
         // makes this true.
         return base.HasEventListners() ||
				 (_ProfinetConfigChangedBackingDelegate != null);
	     }  
    #endregion
		// Protected methods and protected virtual methods
		#region Protected methods and protected virtual methods
		#region raise_ProfinetConfigChanged
		[SpecialName]
		protected virtual void raise_ProfinetConfigChanged(object sender, CogNdmProfinetConfigChangedEventArgs e)
		{
			if(_ProfinetConfigChangedBackingDelegate != null )
			{
				// Sender is always this object, whatever the sender argument holds.
				_ProfinetConfigChangedBackingDelegate(this, e);
			}
		}
		#endregion
	
		#endregion
		// Backing fields
		#region Backing fields
		
		private CogNdmProfinetConfigChangedEventHandler _ProfinetConfigChangedBackingDelegate;
		#endregion
    // Private methods
		#region Private methods
		#endregion
	
		// Private fields
		#region Private fields
		private bool _isDisposed;
		#endregion
  }
}
