/*
 * Base for the protocol network data models: it turns native callback messages into typed events
 * and returns each event's response code to the native caller. A derived class's fCallback passes
 * the native message to fCallbackBase, whose switch on the event type builds the matching args
 * from the message, invokes the matching backing delegate through a raise_ method, and then reads
 * the response code from those args. HasEventListners reports whether any of these delegates has a
 * subscriber, and Dispose releases the unmanaged side in both the managed and finalizer paths.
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
	public partial class CogNdm : Cognex.VisionPro.Comm.Implementation.Internal.ICogPrioFfpEventEnabler, IDisposable
	{
		// Public methods
		#region Public methods
		#region NotifyInspectionComplete
		public virtual void NotifyInspectionComplete(Int32 inspectionIndex, CogNdmUsedAcquisitionIDCollection usedAcquisitionIDs, [MarshalAs(UnmanagedType.U1)] bool inspectionPassed, Int32 resultCode, byte[] resultData, Int32 resultDataOffset)
		{
			// Packs the separate values into one CogNdmInspectionResult and forwards it to the
			// overload that takes a result object.
			NotifyInspectionComplete(new CogNdmInspectionResult(inspectionIndex, usedAcquisitionIDs, inspectionPassed, resultCode, resultData, resultDataOffset));
		}
		#endregion
		#region Dispose
		public void Dispose ()
		{
			Dispose (true);
			// Stops the finalizer from releasing unmanaged state a second time.
			GC.SuppressFinalize (this);
		}
		#endregion
		#endregion
		// Protected properties
		#region Protected properties
		#endregion
		// Internal methods
		#region Internal methods
		#region fCallbackBase
		internal unsafe Int32 fCallbackBase(void* callbackArg, csFfpCallbackInfo_* message_mod)
		{
      // Stays null for event types without a case, so the method then returns 0.
      CogNdmEventArgsBase args = null; 
			Int32 retValue = 0;

			// The native event type is cast directly; a value not named in the switch below raises
			// no event.
			CogNdmEventConstants _eventType = (CogNdmEventConstants)message_mod->EventType; 

			switch (_eventType)
			{                  
				case CogNdmEventConstants.Trigger:
          CogNdmTriggerAcquisitionEventArgs eventArgs = new CogNdmTriggerAcquisitionEventArgs(message_mod);
          args = eventArgs;
          // Handlers run synchronously on the thread that delivered the callback, and an exception
          // from a handler propagates out of this method before any response code is read.
          raise_TriggerAcquisition(this, eventArgs);
					break;
				case CogNdmEventConstants.TriggerStop:
          CogNdmTriggerAcquisitionStopEventArgs eventArgs1 = new CogNdmTriggerAcquisitionStopEventArgs(message_mod);
          args = eventArgs1;
          raise_TriggerAcquisitionStop(this, eventArgs1);
					break;
				case CogNdmEventConstants.TriggerSoft:
          CogNdmTriggerSoftEventEventArgs eventArgs2 = new CogNdmTriggerSoftEventEventArgs(message_mod);
          args = eventArgs2;
          raise_TriggerSoftEvent(this, eventArgs2);
					break;
				case CogNdmEventConstants.TriggerSoftOff:
          CogNdmTriggerSoftEventOffEventArgs eventArgs3 = new CogNdmTriggerSoftEventOffEventArgs(message_mod);
          args = eventArgs3;
          raise_TriggerSoftEventOff(this, eventArgs3);
					break;
				case CogNdmEventConstants.NewData:
          CogNdmNewUserDataEventArgs eventArgs4 = new CogNdmNewUserDataEventArgs(message_mod);
          args = eventArgs4;
          raise_NewUserData(this, eventArgs4);
					break;
				case CogNdmEventConstants.ClearError:
          CogNdmClearErrorEventArgs eventArgs5 = new CogNdmClearErrorEventArgs(message_mod);
          args = eventArgs5;
          raise_ClearError(this, eventArgs5);
					break;
				case CogNdmEventConstants.ProtocolStatusChanged:
          CogNdmProtocolStatusChangedEventArgs eventArgs6 = new CogNdmProtocolStatusChangedEventArgs(message_mod);
          args = eventArgs6;
          raise_ProtocolStatusChanged(this, eventArgs6);
					break;
				case CogNdmEventConstants.ChangeJob:
          CogNdmJobChangeRequestedEventArgs eventArgs7 = new CogNdmJobChangeRequestedEventArgs(message_mod);
          args = eventArgs7;
          raise_JobChangeRequested(this, eventArgs7);
					break;
				case CogNdmEventConstants.Offline:
          CogNdmOfflineRequestedEventArgs eventArgs8 = new CogNdmOfflineRequestedEventArgs(message_mod);
          args = eventArgs8;
          raise_OfflineRequested(this, eventArgs8);
					break;
				case CogNdmEventConstants.TriggerAcquisitionDisabledError:
          CogNdmTriggerAcquisitionDisabledErrorEventArgs eventArgs9 = new CogNdmTriggerAcquisitionDisabledErrorEventArgs(message_mod);
          args = eventArgs9;
          raise_TriggerAcquisitionDisabledError(this, eventArgs9);
					break;
				// These two event types are recognised but raise no event and answer 0.
				case CogNdmEventConstants.UnreachableRemoteStationErrorAfterConnectionEstablished:
					break;
				case CogNdmEventConstants.UnreachableRemoteStationErrorAfterConnectionDown:
					break;
				case CogNdmEventConstants.TriggerAcquisitionNotReadyError:
          CogNdmTriggerAcquisitionNotReadyErrorEventArgs eventArgs10 = new CogNdmTriggerAcquisitionNotReadyErrorEventArgs(message_mod);
          args = eventArgs10;
          raise_TriggerAcquisitionNotReadyError(this, eventArgs10);
					break;
			}

      if (args != null)
      {
        // Read only after the handlers have returned, so the code reflects the args as the
        // handlers left them.
        retValue = args.GetResponseCode();            
      }

			return retValue;
		}
		#endregion
    #region HasEventListners
    [return: MarshalAs(UnmanagedType.U1)]
    internal virtual bool HasEventListners()
    {
         // True when at least one of the eleven events has a subscriber; derived classes widen
         // this with their own events, as the PROFINET model does.
         return (_TriggerAcquisitionBackingDelegate != null) ||
				 (_TriggerAcquisitionStopBackingDelegate != null) ||
				 (_TriggerSoftEventBackingDelegate != null) ||
				 (_TriggerSoftEventOffBackingDelegate != null) ||
				 (_NewUserDataBackingDelegate != null) ||
				 (_ClearErrorBackingDelegate != null) ||
				 (_ProtocolStatusChangedBackingDelegate != null) ||
				 (_JobChangeRequestedBackingDelegate != null) ||
				 (_OfflineRequestedBackingDelegate != null) ||
				 (_TriggerAcquisitionDisabledErrorBackingDelegate != null) ||
				 (_TriggerAcquisitionNotReadyErrorBackingDelegate != null);
	     }  
    #endregion
		#endregion

		// Protected methods and protected virtual methods
		#region Protected methods and protected virtual methods
		#region Dispose
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose ([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// selectively handle disposing
			if (disposing)
			{
				// Unmanaged state is released before the flag is set, and both paths release it;
				// only the managed path marks this instance disposed.
				ReleaseUnmanaged();
				_isDisposed = true;
			}
			else
			{
				// Clean up unmanaged resources
				ReleaseUnmanaged();
			}
		}
		#endregion

		#region raise_TriggerAcquisition
		/// <summary>
		/// Invokes the delegate with this object as sender, ignoring the sender argument, and does
		/// nothing when there are no subscribers; the other raise_ methods follow the same pattern.
		/// </summary>
		[SpecialName]
		protected virtual void raise_TriggerAcquisition(object sender, CogNdmTriggerAcquisitionEventArgs e)
		{
			if(_TriggerAcquisitionBackingDelegate != null )
			{
				_TriggerAcquisitionBackingDelegate(this, e);
			}
		}
		#endregion
	
		#region raise_TriggerAcquisitionStop
		/// <summary>
		/// Called from fCallbackBase for TriggerStop messages; overriding it changes how those
		/// messages reach subscribers.
		/// </summary>
		[SpecialName]
		protected virtual void raise_TriggerAcquisitionStop(object sender, CogNdmTriggerAcquisitionStopEventArgs e)
		{
			if(_TriggerAcquisitionStopBackingDelegate != null )
			{
				_TriggerAcquisitionStopBackingDelegate(this, e);
			}
		}
		#endregion
	
		#region raise_TriggerSoftEvent
		/// <summary>
		/// Called from fCallbackBase for TriggerSoft messages; overriding it changes how those
		/// messages reach subscribers.
		/// </summary>
		[SpecialName]
		protected virtual void raise_TriggerSoftEvent(object sender, CogNdmTriggerSoftEventEventArgs e)
		{
			if(_TriggerSoftEventBackingDelegate != null )
			{
				_TriggerSoftEventBackingDelegate(this, e);
			}
		}
		#endregion
	
		#region raise_TriggerSoftEventOff
		/// <summary>
		/// Called from fCallbackBase for TriggerSoftOff messages; overriding it changes how those
		/// messages reach subscribers.
		/// </summary>
		[SpecialName]
		protected virtual void raise_TriggerSoftEventOff(object sender, CogNdmTriggerSoftEventOffEventArgs e)
		{
			if(_TriggerSoftEventOffBackingDelegate != null )
			{
				_TriggerSoftEventOffBackingDelegate(this, e);
			}
		}
		#endregion
	
		#region raise_NewUserData
		/// <summary>
		/// Called from fCallbackBase for NewData messages; overriding it changes how those messages
		/// reach subscribers.
		/// </summary>
		[SpecialName]
		protected virtual void raise_NewUserData(object sender, CogNdmNewUserDataEventArgs e)
		{
			if(_NewUserDataBackingDelegate != null )
			{
				_NewUserDataBackingDelegate(this, e);
			}
		}
		#endregion
	
		#region raise_ClearError
		/// <summary>
		/// Called from fCallbackBase for ClearError messages; overriding it changes how those
		/// messages reach subscribers.
		/// </summary>
		[SpecialName]
		protected virtual void raise_ClearError(object sender, CogNdmClearErrorEventArgs e)
		{
			if(_ClearErrorBackingDelegate != null )
			{
				_ClearErrorBackingDelegate(this, e);
			}
		}
		#endregion
	
		#region raise_ProtocolStatusChanged
		/// <summary>
		/// Called from fCallbackBase for ProtocolStatusChanged messages; overriding it changes how
		/// those messages reach subscribers.
		/// </summary>
		[SpecialName]
		protected virtual void raise_ProtocolStatusChanged(object sender, CogNdmProtocolStatusChangedEventArgs e)
		{
			if(_ProtocolStatusChangedBackingDelegate != null )
			{
				_ProtocolStatusChangedBackingDelegate(this, e);
			}
		}
		#endregion
	
		#region raise_JobChangeRequested
		/// <summary>
		/// Called from fCallbackBase for ChangeJob messages; overriding it changes how those
		/// messages reach subscribers.
		/// </summary>
		[SpecialName]
		protected virtual void raise_JobChangeRequested(object sender, CogNdmJobChangeRequestedEventArgs e)
		{
			if(_JobChangeRequestedBackingDelegate != null )
			{
				_JobChangeRequestedBackingDelegate(this, e);
			}
		}
		#endregion
	
		#region raise_OfflineRequested
		/// <summary>
		/// Called from fCallbackBase for Offline messages; overriding it changes how those messages
		/// reach subscribers.
		/// </summary>
		[SpecialName]
		protected virtual void raise_OfflineRequested(object sender, CogNdmOfflineRequestedEventArgs e)
		{
			if(_OfflineRequestedBackingDelegate != null )
			{
				_OfflineRequestedBackingDelegate(this, e);
			}
		}
		#endregion
	
		#region raise_TriggerAcquisitionDisabledError
		/// <summary>
		/// Called from fCallbackBase for TriggerAcquisitionDisabledError messages; overriding it
		/// changes how those messages reach subscribers.
		/// </summary>
		[SpecialName]
		protected virtual void raise_TriggerAcquisitionDisabledError(object sender, CogNdmTriggerAcquisitionDisabledErrorEventArgs e)
		{
			if(_TriggerAcquisitionDisabledErrorBackingDelegate != null )
			{
				_TriggerAcquisitionDisabledErrorBackingDelegate(this, e);
			}
		}
		#endregion
	
		#region raise_TriggerAcquisitionNotReadyError
		/// <summary>
		/// Called from fCallbackBase for TriggerAcquisitionNotReadyError messages; overriding it
		/// changes how those messages reach subscribers.
		/// </summary>
		[SpecialName]
		protected virtual void raise_TriggerAcquisitionNotReadyError(object sender, CogNdmTriggerAcquisitionNotReadyErrorEventArgs e)
		{
			if(_TriggerAcquisitionNotReadyErrorBackingDelegate != null )
			{
				_TriggerAcquisitionNotReadyErrorBackingDelegate(this, e);
			}
		}
		#endregion
	
		#endregion

		// Backing fields
		#region Backing fields

		private CogNdmTriggerAcquisitionEventHandler _TriggerAcquisitionBackingDelegate;
		/// <summary>
		/// Each backing delegate holds the subscribers of one event; null means none, which both
		/// HasEventListners and the raise_ methods test.
		/// </summary>
		private CogNdmTriggerAcquisitionStopEventHandler _TriggerAcquisitionStopBackingDelegate;
		private CogNdmTriggerSoftEventEventHandler _TriggerSoftEventBackingDelegate;
		private CogNdmTriggerSoftEventOffEventHandler _TriggerSoftEventOffBackingDelegate;
		private CogNdmNewUserDataEventHandler _NewUserDataBackingDelegate;
		private CogNdmClearErrorEventHandler _ClearErrorBackingDelegate;
		private CogNdmProtocolStatusChangedEventHandler _ProtocolStatusChangedBackingDelegate;
		private CogNdmJobChangeRequestedEventHandler _JobChangeRequestedBackingDelegate;
		private CogNdmOfflineRequestedEventHandler _OfflineRequestedBackingDelegate;
		private CogNdmTriggerAcquisitionDisabledErrorEventHandler _TriggerAcquisitionDisabledErrorBackingDelegate;
		private CogNdmTriggerAcquisitionNotReadyErrorEventHandler _TriggerAcquisitionNotReadyErrorBackingDelegate;

		private int _maxCameras;
		private int _maxInspectionChannels;
		#endregion

		// Internal fields
		#region Internal fields
		internal CogFfpUnmanagedCallbackDelegate _unmanagedCallbackDelegate;
		internal Int32 _callbackCounter;
		internal Object _syncObject;
		internal unsafe ccIFfp_Core_v0* _pFfpNdm_mod;
		#endregion

		#region Event stuff
		#region Backing delegates

		#endregion
		#endregion

		// Private fields
		#region Private fields
		private bool _isDisposed;
		#endregion
  }
}
