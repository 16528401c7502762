/*
 * Wraps a native blob-analysis tool object in a managed tool class. The class holds a raw pointer
 * to that native object and creates it lazily, on first use, through a static factory. Members
 * that touch native state reach it through _com(), which refuses to work after disposal, and they
 * follow the native call with GC.KeepAlive. The constructors and the copy path each run a small
 * hook, and a constructor that fails releases base resources before its exception escapes.
 * Changed-event flags are published as single-bit constants.
 */
namespace Cognex.VisionPro.EdgeBlob
{
    [ System.Serializable()                                                                                                                 ]
    [ Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(                                                                      
@"This is the class for the CogEdgeBlobTool.  The CogEdgeBlobTool encapsulates all of the classes required to perform a blob analysis inspection." )                                                                                  	]
    [ global::System.ComponentModel.EditorAttribute("Cognex.VisionPro.Blob.CogEdgeBlobEditV2, Cognex.VisionPro.EdgeBlob.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    public unsafe partial class CogEdgeBlobTool : Cognex.VisionPro.Implementation.CogToolBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, System.IDisposable
    {
		/// <summary>
		/// Shared by all instances; _com() asks it for a fresh native object whenever this instance
		/// does not hold one yet.
		/// </summary>
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected static new  Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
        /// <summary>
        /// Raw pointer to the native object, null until _com() attaches one. It is kept out of .NET
        /// serialization because a pointer means nothing in another process; native state goes
        /// through GetObjectData and the serialization constructor instead.
        /// </summary>
        [System.NonSerialized()]
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected new global::ICogEdgeBlobTool_Disp* __com;
    }
    unsafe partial class CogEdgeBlobTool
    {
        /// <summary>
        /// Once true, _com() throws, which stops every member that goes through it from touching a
        /// released native object.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected new  bool __disposed;
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
		protected new static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator  Creator;
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator 
        {
            /// <summary>
            /// Wraps an existing native pointer in a new managed tool and returns a GCHandle to it
            /// as an IntPtr. A normal GCHandle keeps the managed object reachable until the handle
            /// is freed.
            /// </summary>
            public virtual System.IntPtr  CreateInstance(System.IntPtr impl) 
			{
                return (global::System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(new CogEdgeBlobTool(impl));
            }
        }
    }
    unsafe partial class CogEdgeBlobTool
    {
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
		internal new virtual global::ICogEdgeBlobTool_Disp* _com() 
		{
            // Checked first so that a disposed tool fails with ObjectDisposedException instead of
            // quietly creating a new native object.
            if (__disposed) 
			{
                throw new System.ObjectDisposedException("CogEdgeBlobTool");
            }
            // When no pointer is held yet, the factory creates a native object and attachCom
            // attaches it before the field is returned.
            if (__com == null) 
			{
                attachCom((global::ICogEdgeBlobTool_Disp*)__factory.CreateInstance());
            }
            return __com;
        }
    }
    unsafe partial class CogEdgeBlobTool
    {
        /// <summary>
        /// SfLastRunRecordEnable is defined from this value, so it equals 32. Together with the
        /// flags from 64 up to 2048, each state flag occupies its own bit.
        /// </summary>
        private const System.Int64 forceinitVar = 32;
        	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
		public const  System.Int64 SfLastRunRecordDiagEnable = 64;
        	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
		public const  System.Int64 SfCurrentRecordEnable	 = 128;
        	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Region may have changed.")]
		public const  System.Int64 SfRegion					 = 256;
        	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
		public const  System.Int64 SfInputImage				 = 512;
        	/// <summary>
        	/// Flags combine and are tested with bitwise AND. For example, a Changed event carrying
        	/// 768 (256 | 512) reports Region and InputImage, while 768 &amp; 1024 is 0, so
        	/// RunParams is not reported.
        	/// </summary>
        	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RunParams may have changed.")]
		public const  System.Int64 SfRunParams				 = 1024;
        	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Results may have changed.")]
		public const  System.Int64 SfResults				 = 2048;
        	[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
		public const  System.Int64 SfLastRunRecordEnable	 = forceinitVar + 0;
        private static System.Int64 forceInit;
    }
    unsafe partial class CogEdgeBlobTool
    {
        /// <summary>
        /// Deserialization order: the base restores its part, then _com() obtains the native object
        /// (creating it if needed) for Module1.gi together with the serialization data, and finally
        /// the managed hook runs.
        /// </summary>
        private CogEdgeBlobTool(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			bool success = false;
			try
			{
				global::Module1.gi((global::IUnknown*)_com(), info, context);
				ExtraDotNetSerializationCtor(info, context);
				// Keeps this wrapper reachable until the native call above has returned, so a
				// finalizer cannot release the native object mid-call.
				global::System.GC.KeepAlive(this);
				success = true;
			}
			finally
			{
				// Reached only when a step above threw. The caller never receives the half-built
				// object and so cannot dispose it, which is why base resources are released here
				// before the exception continues.
				if (! success)
				{
					base.Dispose(true);
				}
			}
		}
    }
    unsafe partial class CogEdgeBlobTool
    {
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
        public CogEdgeBlobTool()
            : base()
        {
            // The success flag is set only after every step completes, so any throw leads to the
            // base dispose in finally.
            bool success = false;
            try
            {
                ExtraDotNetCtor();
                success = true;
            }
            finally
            {
                if (! success)
                {
                    base.Dispose(true);
                }
            }
        }
		[Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
		public CogEdgeBlobTool(global::System.IntPtr impl)
			: base()
		{
			bool success = false;
			try
			{
				// Installs the supplied pointer first; if SetImpl throws, the hook is skipped and
				// the finally block disposes the base.
				SetImpl(impl);
				ExtraDotNetCtor();
				success = true;
			}
			finally
			{
				if (! success)
				{
					base.Dispose(true);
				}
			}
		}
    }
    unsafe partial class CogEdgeBlobTool
    {
		[Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
		unsafe global::System.IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
		{
			// Going through _com() means that asking for the pointer may create the native object,
			// and that it throws ObjectDisposedException after disposal.
			global::System.IntPtr ret = new System.IntPtr(this._com());
			return ret;
		}
    }
    unsafe partial class CogEdgeBlobTool
    {
        protected override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
			// The base writes its data first and the native state is added after it, matching the
			// serialization constructor, which also lets the base go first.
			base.GetObjectData(info, context);
			global::Module1.gh((global::IUnknown*)_com(), info, context);
			global::System.GC.KeepAlive(this);
        }
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
        protected override object Clone()
        {
            // Builds the copy by passing this instance to a constructor overload that takes a
            // CogEdgeBlobTool.
            return new global::Cognex.VisionPro.EdgeBlob.CogEdgeBlobTool(this);
        }
    }
    unsafe partial class CogEdgeBlobTool
    {
        protected override unsafe void InternalCreateCurrentRecord(Cognex.VisionPro.ICogRecord newRecord, System.Int32 currentRecordEnable)
        {
			// Record contents come from the native object and newRecord alone; currentRecordEnable
			// is not passed on.
			Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateCurrentRecord((System.IntPtr)_com(), newRecord);
            global::System.GC.KeepAlive(this);
        }
        protected override unsafe void InternalCreateLastRunRecord(Cognex.VisionPro.ICogRecord newRecord, System.Int32 lastRunRecordEnable, System.Int32 lastRunRecordDiagEnable)
        {
			// As with the current record, lastRunRecordEnable and lastRunRecordDiagEnable are not
			// passed on to the utility.
			Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateLastRunRecord((System.IntPtr)_com(), newRecord);
            global::System.GC.KeepAlive(this);
        }
        [Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute()]
        protected override CogToolResultConstants InternalRun(ref System.String message)
        {
            return (CogToolResultConstants)(-1);
        }
    }
    unsafe partial class CogEdgeBlobTool
    {
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")] 
		private void __dispose0() 
		{
			InternalDispose();
		}

    #region IDisposable Members
        /// <summary>
        /// Lets this method handle corrupted-state exceptions raised by native release code, which
        /// the runtime would otherwise not deliver to it.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
			// disposing is true for an explicit Dispose call and false from a finalizer. Both
			// paths release native state first and reach the base Dispose through finally, even if
			// the native release throws.
			if (disposing)
			{
                try
                {
                    this.__dispose0();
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
					// The finalizer path calls InternalDispose directly rather than through
					// __dispose0, which does nothing beyond that call.
					this.InternalDispose();
				}
				finally
				{
					base.Dispose(false);
				}
            }
        }

        #endregion
    }
    unsafe partial class CogEdgeBlobTool
    {
        private void ExtraDotNetCtor()
        {
        }
        /// <summary>
        /// Does nothing when the source has no RunParams. Otherwise each of the three sub-objects
        /// is replaced by a newly constructed object built from the source's, so this tool's
        /// RunParams does not hold the source's instances of them.
        /// </summary>
        private void ExtraDotNetCopyCtor(CogEdgeBlobTool other)
        {
            if (other.RunParams != null)
            {
					RunParams.RunTimeMeasures = new global::Cognex.VisionPro.Blob.CogBlobMeasureCollection  (other.RunParams.RunTimeMeasures);
					RunParams.MorphologyOperations = new global::Cognex.VisionPro.Blob.CogBlobMorphologyCollection(other.RunParams.MorphologyOperations);
					RunParams.SegmentationParams = new global::Cognex.VisionPro.Blob.CogBlobSegmentationParams(other.RunParams.SegmentationParams);
                }
            }
        private void ExtraDotNetSerializationCtor(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
        }
    }
}
