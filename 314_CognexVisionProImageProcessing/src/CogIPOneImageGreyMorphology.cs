namespace Cognex.VisionPro.ImageProcessing
{
	using System;
	using System.Drawing.Drawing2D;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using System.Runtime.InteropServices;
	using System.Runtime.ExceptionServices;
	using Cognex.VisionPro;
	using Cognex.VisionPro.Implementation;
	using Cognex.VisionPro.Implementation.Internal;

	/// <summary>Class that performs a grey-scale morphology operation on
	/// an image.</summary>
	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//interface[@name="ICogIPOneImageGreyMorphology"]/CONTENT' /></remarks>
	[Serializable()]
	[CogDocSummary("Class that performs a grey-scale morphology operation on an image.")]
	[CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogIPOneImageGreyMorphology\"]/CONTENT' />")]
	[global::System.ComponentModel.Editor(@"Cognex.VisionPro.ImageProcessing.Implementation.Internal.CogIPGreyMorphEditV2, Cognex.VisionPro.ImageProcessing.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", @"System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
	public partial class CogIPOneImageGreyMorphology : CogObjectBase, IDaltaVanInternal, IDisposable, ICogIPOneImageOperator, ICogIPOneImageOperatorParams, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
	{
		#region Creation and disposal
		/// <exclude/>
		[CogDocNone]
		[NonSerialized]
		protected unsafe global::ICogIPOneImageGreyMorphology_Disp *Com = null;

		/// <exclude/>
		[CogDocNone]
		protected static ccComFactory __factory = new ccComFactory("{1300A912-F9DB-48F2-A7C5-1F3BE56DCEDC}", null);

		/// <exclude/>
		[CogDocNone]
		protected bool __disposed = false;

		/// <exclude/>
		[CogDocNone]
		internal virtual unsafe global::ICogIPOneImageGreyMorphology_Disp * GetComPointer()
		{
			// Any access after disposal throws here, before the native object could be recreated.
			if (__disposed) throw new System.ObjectDisposedException(nameof(CogIPOneImageGreyMorphology));
			// The native object is created lazily, so a default-constructed instance costs nothing
			// until first use.
			if (Com == null)
			{
				// attachCom stores the pointer in Com, so later calls reuse the same native
				// object.
				attachCom((global::ICogIPOneImageGreyMorphology_Disp *)__factory.CreateInstance());
			}
			return Com;
		}

		/// <exclude/>
		private unsafe CogIPOneImageGreyMorphology(SerializationInfo info, StreamingContext context)
		{
			// Getting the pointer first creates a fresh native object, which is then filled from
			// the serialized data.
			global::Module1.axz((global::IUnknown *)GetComPointer(), info, context);

			// Keeps this wrapper reachable until the native call returns, so finalization cannot
			// release Com mid-call.
			global::System.GC.KeepAlive(this);
		}

		/// <summary>Constructs a new instance of this class.</summary>
		[CogDocSummary("Constructs a new instance of this class.")]
		public CogIPOneImageGreyMorphology()
		{
		}

		/// <summary>Constructs a new instance of this class using com pointer.</summary>
		[CogDocSummary("Constructs a new instance of this class using com pointer.")]
		public CogIPOneImageGreyMorphology(global::System.IntPtr impl)
		{
			// Wraps an existing native object instead of creating a new one on first use.
			SetImpl(impl);
		}

		/// <exclude/>
		[CogDocNone]
		unsafe global::System.IntPtr IDaltaVanInternal.GetImpl()
		{
			// Goes through GetComPointer, so asking for the pointer creates the native object if
			// needed and throws once disposed.
			global::System.IntPtr ptr = new global::System.IntPtr((void *)GetComPointer());

			return ptr;
		}

		[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void __Dispose()
		{
			__Finalize();
		}

		#region ISerializable Members

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}

		protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Native state is written to info; the pointer call creates the object first if none
			// exists yet.
			global::Module1.axy((global::IUnknown *)GetComPointer(), info, context);

			// Clear the changed flags after persisting or cloning
			if ((context.State & System.Runtime.Serialization.StreamingContextStates.Persistence) != 0)
			{
				((ICogHasChanged)this).HasChanged = false;
			}

			// Prevents finalization from freeing the native object while the call above still uses
			// it.
			global::System.GC.KeepAlive(this);
		}

		#endregion

		#region ICloneable Members

		object ICloneable.Clone()
		{
			return Clone();
		}

		[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
		protected virtual new object Clone()
		{
			// Copies through the base copy constructor rather than sharing Com, so the clone owns
			// its own state.
			return new CogIPOneImageGreyMorphology(this);
		}

		#endregion

#region IDisposable Members

		/// <summary>
		/// Lets finalizer-path cleanup catch corrupted-state exceptions raised while releasing the
		/// native object.
		/// </summary>
		[HandleProcessCorruptedStateExceptions()]
		protected virtual new void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// On the finalizer path only native cleanup runs, and base.Finalize still runs if it
			// throws.
			if (!disposing)
			{
				try { __Finalize(); }
				finally { base.Finalize(); }
			}
			else
			{
				__Dispose();
			}
		}

		public override sealed void Dispose()
		{
			Dispose(true);
			// The object is already released, so the finalizer would only repeat the work.
			global::System.GC.SuppressFinalize(this);
		}

#endregion

		/// <exclude/>
		[CogDocNone]
		protected class CreatorClass : ICogComanagedCreator
		{
			public virtual nint CreateInstance(nint impl)
			{
				// The GCHandle keeps the new wrapper alive while native code holds the returned
				// handle; the caller must free it.
				return (IntPtr)GCHandle.Alloc(new CogIPOneImageGreyMorphology(impl));
			}
		}

		/// <exclude/>
		[CogDocNone]
		protected static ICogComanagedCreator Creator = new CreatorClass();

		/// <summary>
		/// Built on first request by getStateFlags, not during type initialization.
		/// </summary>
		private static StateFlagsCollection _stateFlags;


		// StateFlags static field and property - thread safe lazy initialization
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private static StateFlagsCollection getStateFlags()
		{
			// The Synchronized attribute locks on the type, so two threads never build two
			// collections.
			if (_stateFlags == null)
				_stateFlags = new StateFlagsCollection(typeof(CogIPOneImageGreyMorphology));

			return _stateFlags;
		}

		StateFlagsCollection ICogChangedEvent.StateFlags
		{
			get { return getStateFlags(); }
		}

		/// <summary>
		/// Equals SfElements.
		/// </summary>
		private const long Sf0 = 0x0004;

		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed.</summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed.")]
		public const long SfEnabled = 0x0001;

		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by OperatorName may have changed.</summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OperatorName may have changed.")]
		public const long SfOperatorName = 0x0002;

		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by Elements may have changed.</summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Elements may have changed.")]
		public const long SfElements = 0x0004;

		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by Operation may have changed.</summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Operation may have changed.")]
		public const long SfOperation = 0x0008;

		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by Width may have changed.</summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Width may have changed.")]
		public const long SfWidth = 0x0010;

		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by Height may have changed.</summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Height may have changed.")]
		public const long SfHeight = 0x0020;

		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by OriginX may have changed.</summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OriginX may have changed.")]
		public const long SfOriginX = 0x0040;

		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by OriginY may have changed.</summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by OriginY may have changed.")]
		public const long SfOriginY = 0x0080;

		/// <summary>
		/// Runs _forceInit during static initialization of this type.
		/// </summary>
		private static long forceInit = _forceInit();

		private CogChangedEventHandler _Changed;
		/// <summary>Occurs when one or more parts of the object's state may have changed.</summary>
		[CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
		public virtual event CogChangedEventHandler Changed
		{
			// Adds and removes are synchronized so concurrent subscribers do not lose each other's
			// handlers.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add { _Changed = (CogChangedEventHandler)global::System.Delegate.Combine(_Changed, value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove { _Changed = (CogChangedEventHandler)global::System.Delegate.Remove(_Changed, value); }
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
		{
			// Reading the field once means a handler removed on another thread cannot make the
			// call hit null.
			var snapshot = _Changed;
			if (snapshot == null)
				return;
			snapshot(value0, value1);
		}

		#endregion
	}

}
