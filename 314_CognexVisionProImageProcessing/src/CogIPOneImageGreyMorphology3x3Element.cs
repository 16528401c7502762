namespace Cognex.VisionPro.ImageProcessing
{
	using System;
	using System.Drawing.Drawing2D;
	using System.Runtime.Serialization;
	using System.Runtime.InteropServices;
	using System.Runtime.ExceptionServices;
	using Cognex.VisionPro;
	using Cognex.VisionPro.Implementation;
	using Cognex.VisionPro.Implementation.Internal;

	/// <summary>Class that holds a grey morphology element.  Each element is 3x3 matrix
	///		to be used by the CogIPOneImageGreyMorphology object to
	///		produce the primary structuring element.</summary>
	/// <remarks><include file='CognexImageProcessing.merged.xml' path='//interface[@name="ICogIPOneImageGreyMorphology3x3Element"]/CONTENT' /></remarks>
	[Serializable()]
	[CogDocSummary("Class that holds a grey morphology element.  Each element is 3x3 matrix to be used by the CogIPOneImageGreyMorphology object to produce the primary structuring element.")]
	[CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogIPOneImageGreyMorphology3x3Element\"]/CONTENT' />")]
	public partial class CogIPOneImageGreyMorphology3x3Element : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable, ICogHasChanged, ICogChangedEvent
	{
		#region Creation and disposal
		/// <exclude/>
		[CogDocNone]
		[NonSerialized]
		protected unsafe global::ICogIPOneImageGreyMorphology3x3Element_Disp *Com = null;

		/// <exclude/>
		[CogDocNone]
		protected static ccComFactory __factory = new ccComFactory("{AFD1EDCA-7AB5-4BE6-931F-953841CABD4C}", null);

		/// <exclude/>
		[CogDocNone]
		protected bool __disposed = false;

		/// <exclude/>
		[CogDocNone]
		internal virtual unsafe global::ICogIPOneImageGreyMorphology3x3Element_Disp * GetComPointer()
		{
			// Disposal is final: after it this throws instead of creating a new native object.
			if (__disposed) throw new System.ObjectDisposedException(nameof(CogIPOneImageGreyMorphology3x3Element));
			if (Com == null)
			{
				// attachCom records the pointer so every later call shares one native element.
				attachCom((global::ICogIPOneImageGreyMorphology3x3Element_Disp *)__factory.CreateInstance());
			}
			return Com;
		}

		/// <exclude/>
		private unsafe CogIPOneImageGreyMorphology3x3Element(SerializationInfo info, StreamingContext context)
		{
			// Creates the native element first, then loads its matrix state from the serialized
			// data.
			global::Module1.axz((global::IUnknown *)GetComPointer(), info, context);

			// Keeps the wrapper alive until the native deserialization call has finished.
			global::System.GC.KeepAlive(this);
		}

		/// <summary>Constructs a new instance of this class.</summary>
		[CogDocSummary("Constructs a new instance of this class.")]
		public CogIPOneImageGreyMorphology3x3Element()
		{
		}

		/// <summary>Constructs a new instance of this class using com pointer.</summary>
		[CogDocSummary("Constructs a new instance of this class using com pointer.")]
		public CogIPOneImageGreyMorphology3x3Element(global::System.IntPtr impl)
		{
			// Adopts an existing native element rather than creating one lazily.
			SetImpl(impl);
		}

		/// <exclude/>
		[CogDocNone]
		unsafe global::System.IntPtr IDaltaVanInternal.GetImpl()
		{
			// Asking for the pointer may create the native element and throws after disposal.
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
			// Only a Persistence context clears HasChanged afterwards; other contexts leave the
			// flags alone.
			global::Module1.axy((global::IUnknown *)GetComPointer(), info, context);

			// Clear the changed flags after persisting or cloning
			if ((context.State & System.Runtime.Serialization.StreamingContextStates.Persistence) != 0)
			{
				((ICogHasChanged)this).HasChanged = false;
			}

			// Stops the finalizer releasing Com while the native write is still running.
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
			// The copy constructor gives the clone its own native element state.
			return new CogIPOneImageGreyMorphology3x3Element(this);
		}

		#endregion

#region IDisposable Members

		[HandleProcessCorruptedStateExceptions()]
		protected virtual new void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (!disposing)
			{
				// On the finalizer path base.Finalize runs even if native cleanup throws.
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
			global::System.GC.SuppressFinalize(this);
		}

#endregion

		/// <exclude/>
		[CogDocNone]
		protected class CreatorClass : ICogComanagedCreator
		{
			public virtual nint CreateInstance(nint impl)
			{
				// The returned handle pins the wrapper for native code; whoever receives it must
				// free it.
				return (IntPtr)GCHandle.Alloc(new CogIPOneImageGreyMorphology3x3Element(impl));
			}
		}

		/// <exclude/>
		[CogDocNone]
		protected static ICogComanagedCreator Creator = new CreatorClass();

		private static StateFlagsCollection _stateFlags;


		// StateFlags static field and property - thread safe lazy initialization
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private static StateFlagsCollection getStateFlags()
		{
			// Type-wide lock makes this lazy initialization run only once.
			if (_stateFlags == null)
				_stateFlags = new StateFlagsCollection(typeof(CogIPOneImageGreyMorphology3x3Element));

			return _stateFlags;
		}

		StateFlagsCollection ICogChangedEvent.StateFlags
		{
			get { return getStateFlags(); }
		}

		/// <summary>
		/// Equals SfType.
		/// </summary>
		private const long Sf0 = 0x0001;

		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by Type may have changed.</summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Type may have changed.")]
		public const long SfType = 0x0001;

		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by GetMemberValue may have changed.</summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by GetMemberValue may have changed.")]
		public const long SfGetMemberValue = 0x0002;

		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned by MemberMask may have changed.</summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by MemberMask may have changed.")]
		public const long SfMemberMask = 0x0004;

		/// <summary>
		/// Calls _forceInit during static initialization of this type.
		/// </summary>
		private static long forceInit = _forceInit();

		private CogChangedEventHandler _Changed;
		/// <summary>Occurs when one or more parts of the object's state may have changed.</summary>
		[CogDocSummary("Occurs when one or more parts of the object's state may have changed.")]
		public virtual event CogChangedEventHandler Changed
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] add { _Changed = (CogChangedEventHandler)global::System.Delegate.Combine(_Changed, value); }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] remove { _Changed = (CogChangedEventHandler)global::System.Delegate.Remove(_Changed, value); }
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
		{
			// Copying the delegate once avoids a race with a concurrent unsubscribe between check
			// and call.
			var snapshot = _Changed;
			if (snapshot == null)
				return;
			snapshot(value0, value1);
		}

		#endregion
	}

}
