namespace Cognex.VisionPro.Dimensioning
{
    #region Using Directives
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;
	using Cognex.VisionPro;
    using System.Runtime.Serialization;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;
    #endregion Using Directives

	#region CogIntersectSegmentEllipseTool class
    [Serializable()]
    [CogDocSummary("Tool that determines the intersection of a line segment and an ellipse.")]
    [CogDocRemarks("<include file='CognexDimensioning.merged.xml' path='//interface[@name=\"ICogIntersectSegmentEllipseTool\"]/CONTENT' />")]
    [CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
    [CogDefaultToolInputTerminal(1, "Segment", "Segment")]
    [CogDefaultToolInputTerminal(2, "Ellipse", "Ellipse")]
    [CogDefaultToolOutputTerminal(0, "NumPoints", "NumPoints")]
    [CogDefaultToolOutputTerminal(1, "X0", "X0")]
    [CogDefaultToolOutputTerminal(2, "Y0", "Y0")]
    [CogDefaultToolOutputTerminal(3, "X1", "X1")]
    [CogDefaultToolOutputTerminal(4, "Y1", "Y1")]
    
    [Editor("Cognex.VisionPro.Dimensioning.CogIntersectSegmentEllipseEditV2, Cognex.VisionPro.Dimensioning.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    public partial class CogIntersectSegmentEllipseTool : CogToolBase, IDaltaVanInternal, IDisposable
    {    
	#region Unmanaged Interop Code
        #region Class Fields
        /// <summary>
        /// One factory per tool type, shared by all instances; it makes the native object only when
        /// an instance first needs one.
        /// </summary>
        [CogDocNone] protected static ccComFactory __factory  = new ccComFactory(typeof(ICogIntersectSegmentEllipseTool_ClassFactory));
        /// <summary>
        /// Not serialized, because a native pointer means nothing in another process. Native state
        /// is written and read through the serialization methods instead. It stays null until
        /// GetComPointer or SetImpl attaches an object.
        /// </summary>
        [NonSerialized] [CogDocNone] protected unsafe ICogIntersectSegmentEllipseTool_Disp* ComPointer = null; // the COM pointer
        [CogDocNone] protected bool __disposed = false; // has Dispose() been called?
        private static long forceInit;
        #endregion Class Fields
        #region Construction and Destruction
        /// <summary>
        /// Every native access goes through here. After Dispose it throws instead of returning a
        /// stale pointer. Otherwise it creates and attaches a native object on first use, so
        /// callers never see null.
        /// </summary>
        [CogDocNone] internal virtual unsafe ICogIntersectSegmentEllipseTool_Disp* GetComPointer()
        { 
            if (this.__disposed) throw new ObjectDisposedException("CogIntersectSegmentEllipseTool"); 
            if (ComPointer == null) attachCom((ICogIntersectSegmentEllipseTool_Disp*) __factory.CreateInstance());
            return ComPointer;
        }

        /// <summary>
        /// Deserialization constructor. The base restores its own state before the native object is
        /// filled from the same SerializationInfo. This order must match GetObjectData.
        /// </summary>
        private unsafe CogIntersectSegmentEllipseTool(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            bool okay = false;
            try
            {
                // GetComPointer creates a fresh native object here, because ComPointer is never
                // carried over by serialization.
                Module1.jl((IUnknown*) GetComPointer(), info, context);
                // Keeps this wrapper reachable until the native call returns, so finalization
                // cannot release the pointer while the call is still using it.
                GC.KeepAlive(this);
            
                okay = true;
            }
            finally
            {
                // okay is set only after every step succeeds. Any exception therefore disposes the
                // half-built object, so it does not keep a native instance alive.
                if (!okay)
                    base.Dispose(true);
            }
        }

        [CogDocSummary("Constructs a new instance of this class.")]
        public CogIntersectSegmentEllipseTool() :
            base()
        {}

		/// <summary>
		/// Wraps an existing native object rather than creating one. If SetImpl throws, the
		/// instance is disposed at once.
		/// </summary>
		[CogDocSummary("Constructs a new instance of this class using com pointer.")]
		public CogIntersectSegmentEllipseTool(System.IntPtr impl)
		{
			bool okay = false;
			try
			{
				SetImpl(impl);
				okay = true;
			}
			finally
			{
				if (!okay)
					base.Dispose(true);
			}
		}
	    #endregion Construction and Destruction

        #region IDaltaVanInternal methods
        /// <summary>
        /// May create the native object as a side effect. The returned pointer is valid only while
        /// this wrapper is alive and not disposed.
        /// </summary>
        [CogDocNone] unsafe System.IntPtr IDaltaVanInternal.GetImpl()
        {
            System.IntPtr ret = new IntPtr((void*) GetComPointer());
            return ret;
        }
        #endregion IDaltaVanInternal methods

        #region CogToolBase overrides
	#region Serialization Methods
        /// <summary>
        /// Base state is written first and native state second. The deserialization constructor
        /// reads in that same order, so the two must change together.
        /// </summary>
        protected override unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            
            Module1.jk((IUnknown*) GetComPointer(), info, context);
            // Keeps the wrapper alive across the native call, as in the constructor.
            GC.KeepAlive(this);
        }
        #endregion Serialization Methods

		[CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
        protected override object Clone()
        {
	        return new CogIntersectSegmentEllipseTool(this);
        }

        #region ICogToolCustomRun Members
        /// <summary>
        /// Both record methods hand the raw native pointer to the shared utility. They ignore the
        /// enable flags passed in here.
        /// </summary>
        protected override unsafe void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
        {
            System.IntPtr comThis = new IntPtr((void*) GetComPointer());
            CogComanagedToolUtility.CreateCurrentRecord(comThis, newRecord);
            // Prevents finalization while the utility still holds the raw pointer taken from this
            // object.
            GC.KeepAlive(this);
        }

        protected override unsafe void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
        {
            System.IntPtr comThis = new IntPtr((void*) GetComPointer());
            CogComanagedToolUtility.CreateLastRunRecord(comThis, newRecord);
            GC.KeepAlive(this);
        }

        [CogDocNone] protected override CogToolResultConstants InternalRun(ref string message)
        {
            return unchecked((CogToolResultConstants)(-1));
        }
        /// <summary>
        /// Called from the native side to get a managed wrapper for an existing native object.
        /// </summary>
        [CogDocNone] protected class CreatorClass : ICogComanagedCreator
        {
			public virtual System.IntPtr CreateInstance(System.IntPtr impl)
			{
				// The returned GCHandle roots the new wrapper. Whoever receives it must free the
				// handle, or the wrapper and its native object are never collected.
				return (System.IntPtr) GCHandle.Alloc(new CogIntersectSegmentEllipseTool(impl));
			}
        }

        [CogDocNone] protected static ICogComanagedCreator
        Creator = new CreatorClass();
        #endregion ICogToolCustomRun Members
        #endregion CogToolBase overrides

        [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void DisposeManagedResources()
        {
            rr();
        }
        /// <summary>
        /// This attribute lets corrupted-state exceptions reach this method's handlers, so each
        /// finally block still runs during native failures.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // Both branches release the native side first and base.Dispose second. The finally
            // block makes sure the base is disposed even if the release throws.
            if (A_0)
            {
                try
                {
                    DisposeManagedResources();
                }
                finally
                {
                    base.Dispose(A_0);
                }   
            }
            else
            {
                // Finalizer path. It does the same release without going through the
                // managed-resource helper.
                try
                {
                    rr();
                }
                finally
                {
                    base.Dispose(A_0);
                }   
            }
        }
        #endregion Unmanaged Interop Code
        
        #region Invariant Details
        private const long Sf0 = 32L;

		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned 
		/// by LastRunRecordEnable may have changed.</summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
		public const long SfLastRunRecordEnable = 0x00000020;

		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned 
		/// by LastRunRecordDiagEnable may have changed.</summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
		public const long SfLastRunRecordDiagEnable = 0x00000040;

		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned 
		/// by CurrentRecordEnable may have changed.</summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
		public const long SfCurrentRecordEnable = 0x00000080;

		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned 
		/// by InputImage may have changed.</summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
		public const long SfInputImage = 0x00000100;

		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned 
		/// by Segment may have changed.</summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Segment may have changed.")]
		public const long SfSegment = 0x00000200;

		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned 
		/// by Ellipse may have changed.</summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Ellipse may have changed.")]
		public const long SfEllipse = 0x00000400;

		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned 
		/// by NumPoints may have changed.</summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by NumPoints may have changed.")]
		public const long SfNumPoints = 0x00000800;

		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned 
		/// by X0 may have changed.</summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by X0 may have changed.")]
		public const long SfX0 = 0x00001000;

		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned 
		/// by Y0 may have changed.</summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Y0 may have changed.")]
		public const long SfY0 = 0x00002000;

		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned 
		/// by X1 may have changed.</summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by X1 may have changed.")]
		public const long SfX1 = 0x00004000;

		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned 
		/// by Y1 may have changed.</summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Y1 may have changed.")]
		public const long SfY1 = 0x00008000;

		/// <summary>This bit will be set in the EventArgs of a Changed event every time the value returned 
		/// by Intersects may have changed.</summary>
		[CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Intersects may have changed.")]
		public const long SfIntersects = 0x00010000;
        #endregion Invariant Details
    }
    #endregion CogIntersectSegmentEllipseTool class
}
