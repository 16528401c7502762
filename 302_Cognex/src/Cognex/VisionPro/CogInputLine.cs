/*
 * Wraps a native input-line object, reached through GetCom. When no pointer is attached yet,
 * GetCom creates one from the static factory and caches it; a pointer can also be passed in
 * through the IntPtr constructor. The Changed, LowToHigh and HighToLow events keep their delegates
 * in fields, and every add, remove and the edge raisers lock on the instance. Changed carries the
 * Sf bit flags. Disposal routes through Destructor or directly to Finalizer.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Serialization;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Display.Internal;
using Cognex.VisionPro.Exceptions;
using EXH = Cognex.VisionPro.Exceptions.Internal;

namespace Cognex.VisionPro
{
	/// <summary>
	/// 	<para>Virtual (non-creatable) class for a discrete input line.</para>
	/// </summary>
	/// <remarks>
	/// 	<include file='CognexCore.merged.xml' path='//interface[@name="ICogInputLine"]/CONTENT' />
	/// </remarks>
	[CogDocSummary("Virtual (non-creatable) class for a discrete input line.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogInputLine\"]/CONTENT' />")]
	public partial class CogInputLine : CogObjectBase, IDaltaVanInternal, IDisposable, ICogChangedEvent
	{
		#region Local Functions
		/// <summary>
		/// Throws once __disposed is set. Otherwise, on the first call with no attached pointer, it
		/// attaches a factory-made native object, and later calls return that same cached pointer.
		/// </summary>
		[CogDocNone()]
		internal virtual unsafe ICogInputLine_Disp *GetCom()
		{
            if (__disposed) // AppDomain is shutting down?
            {
                throw new ObjectDisposedException("CogInputLine");
            }
            else if (ComPointer == null)
			{
				attachCom((ICogInputLine_Disp *)__factory.CreateInstance());
			}
			return(ComPointer);
		}
		#endregion
		#region Creators and Destructors
		[CogDocSummary("Constructs a new instance of this class.")]
		public CogInputLine()
		{
		}

		[CogDocSummary("Constructs a new instance of this class using com pointer.")]
		public CogInputLine(IntPtr impl)
		{
			SetImpl(impl);
		}

		/// <summary>
		/// Goes through GetCom, so asking for the implementation creates the native object if none
		/// is attached, and throws after disposal.
		/// </summary>
		[CogDocNone()]
		IntPtr IDaltaVanInternal.GetImpl()
		{
			unsafe
			{
            	IntPtr i = new IntPtr(GetCom());
	            return (i);
			}
		}

		/// <summary>
		/// Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
		/// </summary>
		[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void Destructor()
		{
			Finalizer();
		}

		#endregion
		#region Properties
		#region StateFlags interface
		/// <summary>
		/// Builds one flags collection shared by every instance on first request. Synchronized on a
		/// static method locks on the type, so concurrent first calls create it only once.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private static StateFlagsCollection getStateFlags()
		{
			if (_stateFlags == null)
			{
				_stateFlags = new StateFlagsCollection(typeof(CogInputLine));
			}
			return(_stateFlags);
		}
		StateFlagsCollection ICogChangedEvent.StateFlags
		{
			get
			{
				return(getStateFlags());
			}
		}
		private static StateFlagsCollection _stateFlags;
		/// <summary>
		/// Sf0 is bit 0, so Enabled=1, TriggerMode=2 and DebounceDuration=4. The flags combine with
		/// OR; for example, 5 means Enabled and DebounceDuration may both have changed.
		/// </summary>
		private const System.Int64 Sf0 = 1 << 0;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed.")]
		public const System.Int64 SfEnabled = Sf0;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by TriggerMode may have changed.")]
		public const System.Int64 SfTriggerMode = Sf0 << 1;
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by DebounceDuration may have changed.")]
		public const System.Int64 SfDebounceDuration = Sf0 << 2;
		#endregion
		#endregion
		#region Events
		/// <summary>
		/// Reading this static member runs CogSerializationConfiguration's type initialization when
		/// this class's statics are initialized.
		/// </summary>
		private static Int64 forceInit = CogSerializationConfiguration.ForceInit;

		#region Changed event
		[CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
        public virtual event CogChangedEventHandler Changed
		{
			// Synchronized instance accessors lock on this object, so concurrent subscribes and
			// unsubscribes cannot lose a handler while the delegate chain is rebuilt.
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			add
			{
				_Changed = (CogChangedEventHandler)Delegate.Combine(_Changed, value);
			}
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
			{
				_Changed = (CogChangedEventHandler)Delegate.Remove(_Changed, value);
			}
		}
		private CogChangedEventHandler _Changed;

		/// <summary>
		/// Raises the <see cref="Changed"/> event.
		/// </summary>
		[SpecialName()]
		protected virtual void raise_Changed(object value0, CogChangedEventArgs value1 )
		{
			// Copying the field to a local means a handler removed on another thread between the
			// check and the call cannot leave a null delegate to invoke.
			CogChangedEventHandler eventDelegate = (CogChangedEventHandler)_Changed;
			if (eventDelegate != null)
			{
				eventDelegate( value0 , value1 );
			}
		}
		#endregion // Changed
		[CogDocSummary("Occurs after an input line's state has changed from low to high.")]
		public event CogLowToHighEventHandler LowToHigh
		{
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
			add
			{
				_LowToHigh = (CogLowToHighEventHandler)Delegate.Combine(_LowToHigh, value);
			}
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
			{
				_LowToHigh = (CogLowToHighEventHandler)Delegate.Remove(_LowToHigh, value);
			}
		}
		/// <summary>
		/// Serialization skips this field, so subscribers are not carried along with the object's
		/// state.
		/// </summary>
		[NonSerialized()]
		private CogLowToHighEventHandler _LowToHigh;

		/// <summary>
		/// Being synchronized, this runs handlers while holding this object's lock, so add and
		/// remove on other threads wait until the handlers return.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		[SpecialName()]
		protected void raise_LowToHigh(object sender, CogInputLineEventArgs args)
		{
			CogLowToHighEventHandler handler = _LowToHigh;
			if (handler != null)
			{
				handler(sender, args);
			}
		}

		[CogDocSummary("Occurs after an input line's state has changed from high to low.")]
		public event CogHighToLowEventHandler HighToLow
		{
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
			add
			{
				_HighToLow = (CogHighToLowEventHandler)Delegate.Combine(_HighToLow, value);
			}
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
			{
				_HighToLow = (CogHighToLowEventHandler)Delegate.Remove(_HighToLow, value);
			}
		}
		[NonSerialized()]
		private CogHighToLowEventHandler _HighToLow;

		/// <summary>
		/// Holds the same instance lock as the HighToLow accessors while the handlers run.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.Synchronized)]
		[SpecialName()]
		protected void raise_HighToLow(object sender, CogInputLineEventArgs args)
		{
			CogHighToLowEventHandler handler = _HighToLow;
			if (handler != null)
			{
				handler(sender, args);
			}
		}
		#endregion
		#region Other Functions

		/// <summary>
		/// Both paths end in Finalizer; the disposing path reaches it through Destructor.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
		{
			if (disposing)
			{
				Destructor();
			}
			else
			{
				Finalizer();
			}
		}
		/// <summary>
		/// Finalization is suppressed after release so the runtime does not finalize the object a
		/// second time.
		/// </summary>
		public sealed override void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
		[CogDocNone()]
		protected class CreatorClass : ICogComanagedCreator
		{
			#region Other Functions
			/// <summary>
			/// Wraps the given native pointer in a new managed instance and returns a GCHandle to
			/// it as an IntPtr. The handle keeps the object alive until whoever holds it frees it.
			/// </summary>
			public virtual IntPtr CreateInstance(IntPtr impl) {
				return (IntPtr)GCHandle.Alloc(new CogInputLine(impl));
			}
			#endregion
		}
		#region Fields
        /// <summary>
        /// GetCom calls this shared factory to create a native object when none is attached.
        /// </summary>
        [CogDocNone()]
		protected unsafe static ccComFactory __factory;
		/// <summary>
		/// Disposed status of the COM pointer.
		/// </summary>
		[CogDocNone()]
		protected bool __disposed;
		/// <summary>
		/// Creator for interface ICogInputLine.
		/// </summary>
		[CogDocNone()]
		protected static ICogComanagedCreator Creator = new CreatorClass();
		/// <summary>
		/// Cached native pointer that GetCom returns. Serialization skips it.
		/// </summary>
		[NonSerialized()]
		[CogDocNone()]
		protected unsafe ICogInputLine_Disp *ComPointer;
		#endregion
	}
}
