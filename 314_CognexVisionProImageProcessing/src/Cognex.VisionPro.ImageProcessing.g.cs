using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.ExceptionServices;
#pragma warning disable 108, 109, 1591

namespace Cognex.VisionPro.ImageProcessing
{
    #region CogHistogram

    ///<summary>Class for generating a histogram.</summary>
    [Serializable]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogHistogram\"]/CONTENT' />")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Class for generating a histogram.")]
    public partial class CogHistogram : global::Cognex.VisionPro.Implementation.CogObjectBase, global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, global::System.IDisposable, global::System.ICloneable, global::System.Runtime.Serialization.ISerializable, global::Cognex.VisionPro.Implementation.ICogHasChanged, ICogChangedEvent
    {
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        protected static global::Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
        [NonSerialized, global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        protected unsafe global::ICogHistogram_Disp* __com;
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        protected bool __disposed;
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        protected static global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

        private static StateFlagsCollection _stateFlags;
        private const long Sf0 = 1L;

        ///<summary>This bit will be set in the EventArgs of a Changed event every time the value returned by RegionMode may have changed.</summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RegionMode may have changed.")]
        public const long SfRegionMode = 1L;

        ///<summary>This bit will be set in the EventArgs of a Changed event every time the value returned by NumBins may have changed.</summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by NumBins may have changed.")]
        public const long SfNumBins = 2L;

        ///<summary>This bit will be set in the EventArgs of a Changed event every time the value returned by InputImageMask may have changed.</summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImageMask may have changed.")]
        public const long SfInputImageMask = 4L;

        ///<summary>This bit will be set in the EventArgs of a Changed event every time the value returned by InputImageMaskOffsetX may have changed.</summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImageMaskOffsetX may have changed.")]
        public const long SfInputImageMaskOffsetX = 8L;

        ///<summary>This bit will be set in the EventArgs of a Changed event every time the value returned by InputImageMaskOffsetY may have changed.</summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImageMaskOffsetY may have changed.")]
        public const long SfInputImageMaskOffsetY = 16L;

        ///<summary>This bit will be set in the EventArgs of a Changed event every time the value returned by BinMode may have changed.</summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by BinMode may have changed.")]
        public const long SfBinMode = 32L;

        private static long forceInit;
        private CogChangedEventHandler _changed;

        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        internal virtual unsafe global::ICogHistogram_Disp* _com()
        {
            if (__disposed)
                throw new global::System.ObjectDisposedException("CogHistogram");

            if (__com == null)
                attachCom((global::ICogHistogram_Disp*)__factory.CreateInstance());

            return __com;
        }

        private unsafe CogHistogram(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            global::NativeSerialization.Load((global::IUnknown*)_com(), info, context);
            global::System.GC.KeepAlive(this);
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
        public CogHistogram()
        { }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogHistogram(global::System.IntPtr impl)
        {
            SetImpl(impl);
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        unsafe global::System.IntPtr global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
        {
            var _ret = new global::System.IntPtr((void*)_com());
            return _ret;
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void __Dispose()
        {
            ReleaseNative();
        }

        void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            GetObjectData(info, context);
        }

        protected virtual unsafe void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            global::NativeSerialization.Save((global::IUnknown*)_com(), info, context);
            if ((context.State & global::System.Runtime.Serialization.StreamingContextStates.Persistence) != 0)
                ((global::Cognex.VisionPro.Implementation.ICogHasChanged)this).HasChanged = false;
            global::System.GC.KeepAlive(this);
        }

        object global::System.ICloneable.Clone()
        {
            return Clone();
        }

        ///<summary>Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject</summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            return new global::Cognex.VisionPro.ImageProcessing.CogHistogram(this);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private static StateFlagsCollection getStateFlags()
        {
            if (_stateFlags == null)
                _stateFlags = new StateFlagsCollection(typeof(global::Cognex.VisionPro.ImageProcessing.CogHistogram));
            return _stateFlags;
        }

        StateFlagsCollection ICogChangedEvent.StateFlags
        {
            get
            { return getStateFlags(); }
        }

        ///<summary>Occurs when one or more parts of the object's state may have changed.</summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed.")]
        public virtual event CogChangedEventHandler Changed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            { this._changed = (CogChangedEventHandler)global::System.Delegate.Combine(this._changed, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            { this._changed = (CogChangedEventHandler)global::System.Delegate.Remove(this._changed, value); }
        }

        [SpecialName]
        protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
        {
            var handler = this._changed;
            if (handler != null)
                handler(value0, value1);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                __Dispose();
            else
                ReleaseNative();
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #region [b]COM Creator Class[/b]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        protected class CreatorClass : global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
        {
            public virtual global::System.IntPtr CreateInstance(global::System.IntPtr impl)
            {
                return (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(new global::Cognex.VisionPro.ImageProcessing.CogHistogram(impl));
            }

            public CreatorClass()
            { }
        }
        #endregion
    }

    #endregion
    #region CogHistogramResult

    ///<summary>Result of the histogram operation.</summary>
    [Serializable]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Result of the histogram operation.")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogHistogramResult\"]/CONTENT' />")]
    public partial class CogHistogramResult : global::Cognex.VisionPro.Implementation.CogObjectBase, global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, global::System.IDisposable, global::System.ICloneable, global::System.Runtime.Serialization.ISerializable
    {
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        protected static global::Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
        [NonSerialized, global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        protected unsafe global::ICogHistogramResult_Disp* __com;
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        protected bool __disposed;
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        protected static global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        internal virtual unsafe global::ICogHistogramResult_Disp* _com()
        {
            if (__disposed)
                throw new global::System.ObjectDisposedException("CogHistogramResult");

            if (__com == null)
                attachCom((global::ICogHistogramResult_Disp*)__factory.CreateInstance());

            return __com;
        }

        private unsafe CogHistogramResult(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            global::NativeSerialization.Load((global::IUnknown*)_com(), info, context);
            global::System.GC.KeepAlive(this);
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
        public CogHistogramResult()
        { }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogHistogramResult(global::System.IntPtr impl)
        {
            SetImpl(impl);
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        unsafe global::System.IntPtr global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
        {
            var _ret = new global::System.IntPtr((void*)_com());
            return _ret;
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void __Dispose()
        {
            ReleaseNative();
        }

        void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            GetObjectData(info, context);
        }

        protected virtual unsafe void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            global::NativeSerialization.Save((global::IUnknown*)_com(), info, context);
            global::System.GC.KeepAlive(this);
        }

        object global::System.ICloneable.Clone()
        {
            return Clone();
        }

        ///<summary>Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject</summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            return new global::Cognex.VisionPro.ImageProcessing.CogHistogramResult(this);
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        void global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.OnEvent(global::System.IntPtr pviid, int dispID, int numArgs, global::System.IntPtr pvArgs)
        { }

        ///<param name="leftIndex">The index of the lower bound of the partial histogram range for which to compute a threshold.</param>
        ///<param name="rightIndex">The index of the upper bound of the partial histogram range for which to compute a threshold.  Specify a value of -1 to use the upper bound of the histogram as the upper bound of the range.</param>
        ///<param name="score">An output value into which a score in the range 0.0 through 1.0 is placed.  Higher scores indicate better separation between the two groups determined by the threshold.</param>
        ///<returns>The computed threshold value.</returns>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocParamAttribute("score", "An output value into which a score in the range 0.0 through 1.0 is placed.  Higher scores indicate better separation between the two groups determined by the threshold.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocReturnsAttribute("The computed threshold value.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocExceptionAttribute("T:System.InvalidOperationException", "If the analyzed range of the histogram contains only empty bins.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocParamAttribute("rightIndex", "The index of the upper bound of the partial histogram range for which to compute a threshold.  Specify a value of -1 to use the upper bound of the histogram as the upper bound of the range.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocExceptionAttribute("T:System.ArgumentOutOfRangeException", "If either index is less than zero or greater than the length of the histogram.  Or if leftIndex is greater than or equal to rightIndex.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocParamAttribute("leftIndex", "The index of the lower bound of the partial histogram range for which to compute a threshold.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a threshold using data from the given range of this histogram.  The computed threshold is appropriate for segmenting an image into object and background pixels and is often used to compute a segmentation threshold for blob analysis.  The threshold computation includes the left index value but excludes the right index value.  This range must include at least two nonzero bins.  The returned threshold will be within the range.  This threshold divides the histogram data into two groups such that the combined variance within the groups is a minimum.")]
        public int GetMinimumWGVThreshold(int leftIndex, int rightIndex, out double score)
        {
            score = 0.0;
            return InternalWGVThreshold(leftIndex, rightIndex, ref score);
        }

        ///<returns>The computed threshold value.</returns>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a threshold using data from this histogram.  The computed threshold is appropriate for segmenting an image into object and background pixels and is often used to compute a segmentation threshold for blob analysis.  The returned threshold divides the histogram data into two groups such that the combined variance within the groups is a minimum.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocExceptionAttribute("T:System.InvalidOperationException", "If the histogram contains only empty bins.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocReturnsAttribute("The computed threshold value.")]
        public int GetMinimumWGVThreshold()
        {
            double score = 0.0;
            return InternalWGVThreshold(0, -1, ref score);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                __Dispose();
            else
                ReleaseNative();
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #region [b]COM Creator Class[/b]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        protected class CreatorClass : global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
        {
            public virtual global::System.IntPtr CreateInstance(global::System.IntPtr impl)
            {
                return (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(new global::Cognex.VisionPro.ImageProcessing.CogHistogramResult(impl));
            }

            public CreatorClass()
            { }
        }
        #endregion
    }

    #endregion
    #region CogHistogramTool

    ///<summary>Tool that generates a histogram from a single input image.</summary>
    [Serializable]
    [global::Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(0, "InputImage", "InputImage")]
    [global::System.ComponentModel.Editor("Cognex.VisionPro.ImageProcessing.CogHistogramEditV2, Cognex.VisionPro.ImageProcessing.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Tool that generates a histogram from a single input image.")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogHistogramTool\"]/CONTENT' />")]
    [global::Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(0, "Result.Mean", "Result.Mean")]
    [global::Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(1, "Result.StandardDeviation", "Result.StandardDeviation")]
    public partial class CogHistogramTool : global::Cognex.VisionPro.Implementation.CogToolBase, global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, global::System.IDisposable
    {
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        protected static global::Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
        [NonSerialized, global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        protected unsafe global::ICogHistogramTool_Disp* __com;
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        protected bool __disposed;
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        protected static global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

        private const long Sf0 = 32L;

        ///<summary>This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.</summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
        public const long SfLastRunRecordEnable = 32L;

        ///<summary>This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.</summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
        public const long SfLastRunRecordDiagEnable = 64L;

        ///<summary>This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.</summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
        public const long SfCurrentRecordEnable = 128L;

        ///<summary>This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.</summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
        public const long SfInputImage = 256L;

        ///<summary>This bit will be set in the EventArgs of a Changed event every time the value returned by Result may have changed.</summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Result may have changed.")]
        public const long SfResult = 512L;

        ///<summary>This bit will be set in the EventArgs of a Changed event every time the value returned by RunParams may have changed.</summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by RunParams may have changed.")]
        public const long SfRunParams = 1024L;

        ///<summary>This bit will be set in the EventArgs of a Changed event every time the value returned by Region may have changed.</summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Region may have changed.")]
        public const long SfRegion = 2048L;

        private static long forceInit;

        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        internal virtual unsafe global::ICogHistogramTool_Disp* _com()
        {
            if (__disposed)
                throw new global::System.ObjectDisposedException("CogHistogramTool");

            if (__com == null)
                attachCom((global::ICogHistogramTool_Disp*)__factory.CreateInstance());

            return __com;
        }

        private unsafe CogHistogramTool(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        : base(info, context)
        {
            bool succeeded = false;
            try
            {
                global::NativeSerialization.Load((global::IUnknown*)_com(), info, context);
                global::System.GC.KeepAlive(this);
                succeeded = true;
            }
            finally
            {
                if (!succeeded)
                    base.Dispose(true);
            }
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
        public CogHistogramTool()
        { }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogHistogramTool(global::System.IntPtr impl)
        {
            bool succeeded = false;
            try
            {
                SetImpl(impl);
                succeeded = true;
            }
            finally
            {
                if (!succeeded)
                    base.Dispose(true);
            }
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        unsafe global::System.IntPtr global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
        {
            var _ret = new global::System.IntPtr((void*)_com());
            return _ret;
        }

        protected override unsafe void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            global::NativeSerialization.Save((global::IUnknown*)_com(), info, context);
            global::System.GC.KeepAlive(this);
        }

        ///<summary>Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.</summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
        protected override object Clone()
        {
            return new global::Cognex.VisionPro.ImageProcessing.CogHistogramTool(this);
        }

        protected override unsafe void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
        {
            var impl = new global::System.IntPtr((void*)_com());
            global::Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateCurrentRecord(impl, newRecord);
            global::System.GC.KeepAlive(this);
        }

        protected override unsafe void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
        {
            var impl = new global::System.IntPtr((void*)_com());
            global::Cognex.VisionPro.Implementation.Internal.CogComanagedToolUtility.CreateLastRunRecord(impl, newRecord);
            global::System.GC.KeepAlive(this);
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        protected override CogToolResultConstants InternalRun(ref string message)
        {
            return (CogToolResultConstants)(-1);
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void __Dispose()
        {
            ReleaseNative();
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    __Dispose();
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
                    ReleaseNative();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        #region [b]COM Creator Class[/b]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        protected class CreatorClass : global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
        {
            public virtual global::System.IntPtr CreateInstance(global::System.IntPtr impl)
            {
                return (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(new global::Cognex.VisionPro.ImageProcessing.CogHistogramTool(impl));
            }

            public CreatorClass()
            { }
        }
        #endregion
    }

    #endregion
    #region CogIPOneImageAddSubtractConstant

    ///<summary><para>Class that adds or subtracts a constant value from an image.</para></summary>
    [Serializable]
    [global::System.ComponentModel.Editor("Cognex.VisionPro.ImageProcessing.Implementation.Internal.CogIPAddSubtractEditV2, Cognex.VisionPro.ImageProcessing.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//interface[@name=\"ICogIPOneImageAddSubtractConstant\"]/CONTENT' />")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Class that adds or subtracts a constant value from an image.")]
    public partial class CogIPOneImageAddSubtractConstant : global::Cognex.VisionPro.Implementation.CogObjectBase, global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal, global::System.IDisposable, ICogIPOneImageOperator, ICogIPOneImageOperatorParams, global::System.ICloneable, global::System.Runtime.Serialization.ISerializable, global::Cognex.VisionPro.Implementation.ICogHasChanged, ICogChangedEvent
    {
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        protected static global::Cognex.VisionPro.Implementation.Internal.ccComFactory __factory;
        [NonSerialized, global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        protected unsafe global::ICogIPOneImageAddSubtractConstant_Disp* __com;
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        protected bool __disposed;
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        protected static global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator Creator;

        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        internal virtual unsafe global::ICogIPOneImageAddSubtractConstant_Disp* _com()
        {
            if (__disposed)
                throw new global::System.ObjectDisposedException("CogIPOneImageAddSubtractConstant");

            if (__com == null)
                attachCom((global::ICogIPOneImageAddSubtractConstant_Disp*)__factory.CreateInstance());

            return __com;
        }

        private unsafe CogIPOneImageAddSubtractConstant(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            global::NativeSerialization.Load((global::IUnknown*)_com(), info, context);
            global::System.GC.KeepAlive(this);
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class.")]
        public CogIPOneImageAddSubtractConstant()
        { }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constructs a new instance of this class using com pointer.")]
        public CogIPOneImageAddSubtractConstant(global::System.IntPtr impl)
        {
            SetImpl(impl);
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        unsafe global::System.IntPtr global::Cognex.VisionPro.Implementation.Internal.IDaltaVanInternal.GetImpl()
        {
            var _ret = new global::System.IntPtr((void*)_com());
            return _ret;
        }

        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
        private void __Dispose()
        {
            ReleaseNative();
        }

        void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            GetObjectData(info, context);
        }

        protected virtual unsafe void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            global::NativeSerialization.Save((global::IUnknown*)_com(), info, context);
            if ((context.State & global::System.Runtime.Serialization.StreamingContextStates.Persistence) != 0)
                ((global::Cognex.VisionPro.Implementation.ICogHasChanged)this).HasChanged = false;
            global::System.GC.KeepAlive(this);
        }

        object global::System.ICloneable.Clone()
        {
            return Clone();
        }

        ///<summary>Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject</summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
        protected virtual object Clone()
        {
            return new global::Cognex.VisionPro.ImageProcessing.CogIPOneImageAddSubtractConstant(this);
        }

        private static StateFlagsCollection _stateFlags;
        private const long Sf0 = 4L;

        [MethodImpl(MethodImplOptions.Synchronized)]
        private static StateFlagsCollection getStateFlags()
        {
            if (_stateFlags == null)
                _stateFlags = new StateFlagsCollection(typeof(global::Cognex.VisionPro.ImageProcessing.CogIPOneImageAddSubtractConstant));
            return _stateFlags;
        }

        StateFlagsCollection ICogChangedEvent.StateFlags
        {
            get
            { return getStateFlags(); }
        }

        ///<summary>This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed.</summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by Enabled may have changed.")]
        public const long SfEnabled = 1L;

        ///<summary>This bit will be set in the EventArgs of a Changed event every time the value returned by OperatorName may have changed.</summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by OperatorName may have changed.")]
        public const long SfOperatorName = 2L;

        ///<summary>This bit will be set in the EventArgs of a Changed event every time the value returned by ConstantValue may have changed.</summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ConstantValue may have changed.")]
        public const long SfConstantValue = 1L << 2;

        ///<summary>This bit will be set in the EventArgs of a Changed event every time the value returned by OverflowMode may have changed.</summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by OverflowMode may have changed.")]
        public const long SfOverflowMode = 1L << 3;

        ///<summary>This bit will be set in the EventArgs of a Changed event every time the value returned by OutputImageFormat may have changed.</summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by OutputImageFormat may have changed.")]
        public const long SfOutputImageFormat = 1L << 4;

        ///<summary>This bit will be set in the EventArgs of a Changed event every time the value returned by ConstantPlane0Value may have changed.</summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ConstantPlane0Value may have changed.")]
        public const long SfConstantPlane0Value = 1L << 5;

        ///<summary>This bit will be set in the EventArgs of a Changed event every time the value returned by ConstantPlane1Value may have changed.</summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ConstantPlane1Value may have changed.")]
        public const long SfConstantPlane1Value = 1L << 6;

        ///<summary>This bit will be set in the EventArgs of a Changed event every time the value returned by ConstantPlane2Value may have changed.</summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("This bit will be set in the EventArgs of a Changed event every time the value returned by ConstantPlane2Value may have changed.")]
        public const long SfConstantPlane2Value = 1L << 7;

        private static long forceInit;
        private CogChangedEventHandler _changed;

        ///<summary>Occurs when one or more parts of the object's state may have changed.</summary>
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed.")]
        public virtual event CogChangedEventHandler Changed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            { this._changed = (CogChangedEventHandler)global::System.Delegate.Combine(this._changed, value); }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            { this._changed = (CogChangedEventHandler)global::System.Delegate.Remove(this._changed, value); }
        }

        [SpecialName]
        protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
        {
            var handler = this._changed;
            if (handler != null)
                handler(value0, value1);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                __Dispose();
            else
                ReleaseNative();
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #region [b]COM Creator Class[/b]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocNoneAttribute]
        protected class CreatorClass : global::Cognex.VisionPro.Implementation.Internal.ICogComanagedCreator
        {
            public virtual global::System.IntPtr CreateInstance(global::System.IntPtr impl)
            {
                return (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(new global::Cognex.VisionPro.ImageProcessing.CogIPOneImageAddSubtractConstant(impl));
            }

            public CreatorClass()
            { }
        }
        #endregion
    }

    #endregion
}
