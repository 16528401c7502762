namespace Cognex.VisionPro.CalibFix
{
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Cognex.VisionPro.Implementation;

    /// <summary>
    /// This tool defines a new calibrated coordinate space using N pairs of points.  When run, it attaches
    /// the (adjusted) calibrated space to the coordinate tree of the input image and supplies the updated
    /// image as an output for use by downstream tools.
    /// </summary>
    /// <include file='CognexCalibFix.merged.xml' path='//interface[@name="ICogCalibNPointToNPointTool"]/CONTENT' />
    [Serializable]
    [Editor("Cognex.VisionPro.CalibFix.CogCalibNPointToNPointEditV2, Cognex.VisionPro.CalibFix.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    [CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
    [CogDefaultToolInputTerminal(1, "Calibration.SetUncalibratedPointX(0)", "Calibration.SetUncalibratedPointX(0)")]
    [CogDefaultToolInputTerminal(2, "Calibration.SetUncalibratedPointY(0)", "Calibration.SetUncalibratedPointY(0)")]
    [CogDefaultToolInputTerminal(3, "Calibration.SetUncalibratedPointX(1)", "Calibration.SetUncalibratedPointX(1)")]
    [CogDefaultToolInputTerminal(4, "Calibration.SetUncalibratedPointY(1)", "Calibration.SetUncalibratedPointY(1)")]
    [CogDefaultToolInputTerminal(5, "Calibration.SetUncalibratedPointX(2)", "Calibration.SetUncalibratedPointX(2)")]
    [CogDefaultToolInputTerminal(6, "Calibration.SetUncalibratedPointY(2)", "Calibration.SetUncalibratedPointY(2)")]
    [CogDefaultToolOutputTerminal(0, "OutputImage", "OutputImage")]
    public partial class CogCalibNPointToNPointTool : CogToolBase, Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, IDisposable
    {
        /// <summary>
        /// Constructs a new instance of this class.
        /// </summary>
        public CogCalibNPointToNPointTool()
        {
        }

        /// <summary>
        /// Constructs a new instance of this class using com pointer.
        /// </summary>
        public CogCalibNPointToNPointTool(IntPtr impl)
        {
            // We don't set impl as a member here; it is set in the SetImpl call.
            bool success = false;
            // If SetImpl throws, success is still false in the finally block, so the base releases
            // the native resources at once instead of at finalization. A flag is used rather than
            // a catch so the original exception propagates unchanged.
            try
            {
                SetImpl(impl);
                success = true;
            }
            finally
            {
                if (!success)
                    base.Dispose(true);	// Base Dispose method releases com resources.
            }
        }

        /// <exclude />
        unsafe IntPtr Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
        {
            // May create the native object if none exists yet.
            return new IntPtr(GetComPointer());
        }

        #region Serialization

        /// <exclude />
        protected override unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data must be written before the native state, because the deserialization
            // constructor reads them back in that order.
            base.GetObjectData(info, context);
            Module1.jr((global::IUnknown*) GetComPointer(), info, context);
            // Keeps this object reachable until the raw pointer is no longer in use, so the
            // finalizer cannot release the native object in the middle of the call.
            GC.KeepAlive(this);
        }
        #endregion Serialization

        /// <summary>
        /// Returns a deep copy of this class instance.  Derived classes that implement Clone
        /// should override this method; other clients who wish to clone this instance should call
        /// ICloneable.Clone.  See also CogSerializer.DeepCopyObject.
        /// </summary>
        protected override object Clone()
        {
            return new CogCalibNPointToNPointTool(this);
        }

        #region Serialization

        /// <summary>
        /// The base constructor runs first and reads the base part of the stream. This matches
        /// GetObjectData, which writes the base data before the native state.
        /// </summary>
        private unsafe CogCalibNPointToNPointTool(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            bool success = false;
            try
            {
                // __com is not serialized, so it is null here. GetComPointer therefore creates a
                // fresh native object, which then receives the stored state.
                Module1.js((global::IUnknown*) GetComPointer(), info, context);
                GC.KeepAlive(this);
                success = true;
            }
            finally
            {
                // On failure, the partly built object releases its native resources before the
                // exception leaves the constructor.
                if (!success)
                    base.Dispose(true);	// Base Dispose method releases com resources.
            }
        }

        #endregion Serialization

        #region Message and Run

        /// <exclude />
        protected override unsafe void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
        {
            // Only the native pointer and the record are passed on; the enable argument is not
            // used here.
            Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateCurrentRecord(new IntPtr(GetComPointer()), newRecord);
            GC.KeepAlive(this);
        }

        /// <exclude />
        protected override unsafe void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
        {
            Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateLastRunRecord(new IntPtr(GetComPointer()), newRecord);
            GC.KeepAlive(this);
        }

        /// <exclude />
        protected override CogToolResultConstants InternalRun(ref string message)
        {
            // Given that the RunStatus is all important, the message is never used.
            return CogToolResultConstants.Accept;
        }


        #endregion Message and Run

        #region Disposal

        /// <summary>
        /// Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
        /// </summary>
        private void _Dispose()
        {
            _Finalize();
        }

        /// <exclude />
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(Boolean disposing)
        {
            // Both branches release native state through _Finalize; only the flag passed to the
            // base differs. The attribute lets this method handle corrupted-state exceptions
            // raised while native state is released.
            if (disposing)
            {
                try
                {
                    _Dispose();
                }
                finally
                {
                    // Placed in finally so the base still releases its resources if releasing this
                    // class's native state throws.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    _Finalize();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        #endregion Disposal

        #region Comanaged class internals

        /// <exclude />
        protected class CreatorClass : Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
        {
            public virtual System.IntPtr CreateInstance(System.IntPtr impl)
            {
                // Wraps an existing native object. The returned GCHandle keeps the new wrapper
                // reachable until whoever receives the IntPtr frees the handle.
                return (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(new CogCalibNPointToNPointTool(impl));
            }
        }

        /// <exclude />
        protected static Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;

        /// <exclude />
        [NonSerialized]
        protected unsafe global::ICogCalibNPointToNPointTool_Disp* __com;

        /// <exclude />
        protected Boolean __disposed;

        /// <exclude />
        protected static Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

        private static long forceInit;

        /// <summary>
        /// Throws once the object is disposed. Otherwise it creates the native object on first use,
        /// so the default constructor allocates nothing native. Every member that needs the native
        /// object goes through here.
        /// </summary>
        internal virtual unsafe global::ICogCalibNPointToNPointTool_Disp* GetComPointer()
        {
            if (__disposed)
            {
                throw new ObjectDisposedException("CogCalibNPointToNPointTool");
            }
            if (__com == null)
            {
                attachCom((global::ICogCalibNPointToNPointTool_Disp*) __factory.CreateInstance());
            }
            return __com;
        }
        #endregion Comanaged class internals

        #region State Change Property Consts
        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.
        /// </summary>
        public const long SfLastRunRecordEnable = 0X20;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.
        /// </summary>
        public const long SfLastRunRecordDiagEnable = 0X40;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.
        /// </summary>
        public const long SfCurrentRecordEnable = 0X80;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.
        /// </summary>
        public const long SfInputImage = 0X100;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by CalibrationImage may have changed.
        /// </summary>
        public const long SfCalibrationImage = 0X200;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by Calibration may have changed.
        /// </summary>
        public const long SfCalibration = 0X400;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by RunParams may have changed.
        /// </summary>
        public const long SfRunParams = 0X800;

        /// <summary>
        /// This bit will be set in the EventArgs of a Changed event every time the value returned by OutputImage may have changed.
        /// </summary>
        public const long SfOutputImage = 0X1000;

        /// <summary>
        /// Equals SfLastRunRecordEnable, the lowest flag value declared in this class.
        /// </summary>
        private const long Sf0 = 0X20;

        #endregion State Change Property Consts
    }
}
