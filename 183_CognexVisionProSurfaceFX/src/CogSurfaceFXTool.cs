/*
 * Wraps a surface-processing step as a tool that takes four grey images, each lit from one side,
 * plus an optional region, and produces one output image. The images live in slots 0 to 3 of a
 * PellaRioDataContainer in the order right, bottom, left, top, and every image property reads or
 * writes one fixed slot. InternalRun clears the previous results, caches the inputs and then
 * passes the container and region to CogSurfaceFX.Execute, whose result becomes OutputImage. Each
 * property setter and container change reports itself through OnChanged with a bit mask built from
 * the Sf constants, and the copy constructor, serialization and Dispose all keep that container
 * and its change handler consistent.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.SurfaceFX.Implementation;
using Cognex.VisionPro.SurfaceFX.Implementation.Resources;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro.SurfaceFX
{
    [
        Serializable(),
        Editor("Cognex.VisionPro.SurfaceFX.CogSurfaceFXEditV2, Cognex.VisionPro.SurfaceFX.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"),
        CogDefaultToolOutputTerminalAttribute(0, "OutputImage", "OutputImage"),
        CogDefaultToolInputTerminalAttribute(0, "LitFromRightInputImage", "LitFromRightInputImage"),
        CogDefaultToolInputTerminalAttribute(1, "LitFromBottomInputImage", "LitFromBottomInputImage"),
        CogDefaultToolInputTerminalAttribute(2, "LitFromLeftInputImage", "LitFromLeftInputImage"),
        CogDefaultToolInputTerminalAttribute(3, "LitFromTopInputImage", "LitFromTopInputImage")
    ]
    public partial class CogSurfaceFXTool : CogToolBase
    {
        /// <summary>
        /// Becomes true only inside DisposeMyUnmanagedElements. ThrowIfDisposed checks it, so every
        /// guarded member throws once the tool has been disposed.
        /// </summary>
        [NonSerialized]
        private bool mIsDisposed = false;

        /// <summary>
        /// Holds the four input slots, indexed 0 right, 1 bottom, 2 left, 3 top. It is
        /// NonSerialized because GetObjectData writes it by hand, which lets a copy without images
        /// be written instead.
        /// </summary>
        [NonSerialized]
        PellaRioDataContainer mInputVisionData;

        /// <summary>
        /// Passed unchanged to Execute and may be null. The setter stores the caller's object by
        /// reference, while the copy constructor clones it.
        /// </summary>
        ICogRegion mRegion;
        CogSurfaceFX mRunParams;

        /// <summary>
        /// Set only by InternalRun and read through the get-only OutputImage property.
        /// </summary>
        [CogSerializationOptions(CogSerializationOptionsConstants.Results)]
        ICogImage mOutputImage = null;

        /// <summary>
        /// Copies of the images from the last run, one per slot index. It is read by
        /// InternalCreateLastRunRecord and cleared by ClearLastRunCache before each run.
        /// </summary>
        [CogSerializationOptions(CogSerializationOptionsConstants.Results)]
        ICogImage[] mLastRunInputImages;

		/// <summary>
		/// Rectangles indexed like mLastRunInputImages. A rectangle is reported only when the image
		/// at the same index is also present.
		/// </summary>
		[CogSerializationOptions(CogSerializationOptionsConstants.Results)]
        CogRectangle[] mLastRunGridAlignedRectangles;

        // StateFlags Values
        private const long Sf0 = (1L<<5);
        public const long SfLastRunRecordEnable         = Sf0<<0; // = (1<<5)
        public const long SfLastRunRecordDiagEnable      = Sf0<<1; // = (1<<6)
        public const long SfCurrentRecordEnable         = Sf0<<2; // = (1<<7)
        public const long SfRunParams = Sf0<<3; // = (1<<8)
        public const long SfInputVisionData = Sf0<<4; // = (1<<9)
        public const long SfRegion = Sf0<<5; // = (1<<10)
        public const long SfOutputImage = Sf0<<6; // = (1<<11)
        /// <summary>
        /// The bit order differs from the slot order: left is bit 13 and bottom is bit 14, while
        /// bottom is slot 1 and left is slot 2.
        /// </summary>
        public const long SfLitFromRightInputImage        = Sf0<<7; // = (1<<12)
        public const long SfLitFromLeftInputImage        = Sf0<<8; // = (1<<13)
        public const long SfLitFromBottomInputImage        = Sf0<<9; // = (1<<14)
        public const long SfLitFromTopInputImage        = Sf0<<10; // = (1<<15)
        protected const long SfNextSf = Sf0<<11; // = (1<<16) for inherited tools to start numbering their flags
			
        /// <summary>
        /// Constructor
        /// </summary>
        public CogSurfaceFXTool(CogSurfaceFXTool other) : base(other)
        {
            // Set to true only after every copy step succeeds. If any step throws, the finally
            // block sees false and disposes the base part before the exception leaves the
            // constructor.
            bool h = false;

            int k;

            try
            {
                if (other.mIsDisposed)
                {
                    throw new ObjectDisposedException("CogSurfaceFXTool", "other");
                }

                // The container is deep-copied, not shared, and the new copy gets its own handler
                // so that its changes reach this tool.
                PellaRioDataContainer InputVisionDataLocal1 = other.mInputVisionData;
                if (InputVisionDataLocal1 != null)
                {
                    mInputVisionData = new PellaRioDataContainer(InputVisionDataLocal1);
                    mInputVisionData.Changed += new CogChangedEventHandler(OnInputVisionDataChanged);
                }

                
                ICogRegion regionLocal1 = other.mRegion;
                if (regionLocal1 != null)
                {
                    // A region that cannot be cloned leads to CogInternalErrorException, which
                    // aborts the copy and triggers the base disposal in finally.
                    ICloneable cloneableLocal1 = regionLocal1 as ICloneable;

                    if (cloneableLocal1 != null)
                    {
                        mRegion = cloneableLocal1.Clone() as ICogRegion;
                    }
                    else
                    {
                        throw new CogInternalErrorException();   // should never happen
                    }
                }

                CogSurfaceFX runParamsLocal1 = other.mRunParams;
                if (runParamsLocal1 != null)
                {
                    mRunParams = new CogSurfaceFX(runParamsLocal1);
                }

                //clone the output image if it exists
                ICogImage OutputImageLocal1 = other.mOutputImage;
                if (OutputImageLocal1 != null)
                {
                   // Only CogImage8Grey output images can be copied. Any other image type throws
                   // CogImageBadTypeException.
                   CogImage8Grey cOutputImage = OutputImageLocal1 as CogImage8Grey;
                   if (cOutputImage != null)
                   {
                     mOutputImage = new CogImage8Grey(cOutputImage);
                   }
                   else
                   {
                     throw new CogImageBadTypeException("other InputImage is not a CogImage8Grey");
                   }
                }

                // Use private fields in other instance so we don't create images.
                if (other.mLastRunInputImages != null)
                {
                    // The new array always has four entries. Null entries in the source stay null,
                    // and each non-null entry is cast straight to CogImage8Grey, so a different
                    // image type throws InvalidCastException.
                    mLastRunInputImages = new ICogImage[4];

                    for (int j = 0; j < other.mLastRunInputImages.Length; j++)
                    {
                        if (other.mLastRunInputImages[j] != null)
                        {
                            mLastRunInputImages[j] = new CogImage8Grey((CogImage8Grey)other.mLastRunInputImages[j]);
                        }
                    }
                }

				if (other.mLastRunGridAlignedRectangles != null)
                {
                    // Rectangles are copied one by one, so later edits to the source tool's
                    // rectangles do not reach this copy.
                    mLastRunGridAlignedRectangles = new CogRectangle[4];

                    for (k = 0; k < other.mLastRunGridAlignedRectangles.Length; k++)
                    {
                        if (other.mLastRunGridAlignedRectangles[k] != null)
                        {
                            mLastRunGridAlignedRectangles[k] = new CogRectangle(other.mLastRunGridAlignedRectangles[k]);
                        }
                    }
                }

                h = true;
            }
            finally
            {
                if (h == false)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CogSurfaceFXTool()
        {
            // A new tool starts with no region, default run parameters and no output image.
            mIsDisposed = false;
            mRegion = null;
            mRunParams = new CogSurfaceFX();
            mOutputImage = null;

            bool g = false;

            try
            {
                // set default values for tool
                CurrentRecordEnable_ = (int)(CogSurfaceFXCurrentRecordConstants.Region | CogSurfaceFXCurrentRecordConstants.OutputImage);
                // By default the current record holds the region and output image, the last-run
                // record holds the input images, and the diagnostic bits add both the input images
                // and their grid-aligned regions.
                LastRunRecordEnable_ = (int)CogSurfaceFXLastRunRecordConstants.InputImages;
				LastRunRecordDiagEnable_ = (int)(CogSurfaceFXLastRunRecordDiagConstants.InputImages | CogSurfaceFXLastRunRecordDiagConstants.GridAlignedRegions);

                mInputVisionData = new PellaRioDataContainer();
                // The slots are added in the order right, bottom, left, top, which fixes the
                // indexes 0 to 3 that the image properties and InternalRun rely on.
                mInputVisionData.Add("LitFromRight", (IPellaRioData)null);
                mInputVisionData.Add("LitFromBottom", (IPellaRioData)null);
                mInputVisionData.Add("LitFromLeft", (IPellaRioData)null);
                mInputVisionData.Add("LitFromTop", (IPellaRioData)null);

                mInputVisionData.Changed += new CogChangedEventHandler(OnInputVisionDataChanged);

                g = true;
            }
            finally
            {
                if (g == false)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// When disposing is true, this tool's references are released first, and the finally block
        /// still runs the base dispose if that release throws. The finalizer path (false) skips the
        /// tool's own fields.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeMyUnmanagedElements();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                // Finalization case -- don't access managed elements.
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Because of the mIsDisposed guard, a second call does nothing. It unhooks the container
        /// handler before nulling each slot, so clearing the slots does not call back into
        /// OnChanged, and then drops the container, region, run parameters and output image.
        /// </summary>
        private void DisposeMyUnmanagedElements()
        {
            if (mIsDisposed == false)
            {
                {
                    mInputVisionData.Changed -= new CogChangedEventHandler(OnInputVisionDataChanged);

                    for (int k = 0; k < mInputVisionData.Count; k++)
                    {
                        mInputVisionData[k] = null;
                    }

                    mInputVisionData = null;
                    {
                        mRegion = null;
                    }
                    {
                        mRunParams = null;
                    }
                    {
                        mOutputImage = null;
                    }
                    mIsDisposed = true;
                }
            }
        }

        /// <summary>
        /// Fails on a disposed tool, then builds a deep copy through the copy constructor.
        /// </summary>
        protected override object Clone()
        {
            ThrowIfDisposed("Clone");
            return new CogSurfaceFXTool(this);
        }

        // Serialization - GetObjectData
        protected override void GetObjectData(SerializationInfo Info, StreamingContext Ctxt)
        {
            // Only the input container is added here. When the streaming context says input images
            // are excluded, a copy of the container is emptied, so the live container keeps its
            // images.
            base.GetObjectData(Info, Ctxt);

            PellaRioDataContainer InputVisionDataLocal = mInputVisionData;

            if ((InputVisionDataLocal != null) && (ShouldSerializeInputImages(Ctxt) == false))
            {
                // Don't serialize the input images
                PellaRioDataContainer noImagesVDCLocal = new PellaRioDataContainer(InputVisionDataLocal);
                StripImagesFromVisionDataContainer(noImagesVDCLocal);
                InputVisionDataLocal = noImagesVDCLocal;
            }

            Info.AddValue("mInputVisionData", InputVisionDataLocal);
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Debug),
        ]
        public CogSurfaceFXCurrentRecordConstants CurrentRecordEnable
        {
            // The stored int is cast to and from the flags enum without any range check.
            get
            {
                ThrowIfDisposed("CurrentRecordEnable");
                return (CogSurfaceFXCurrentRecordConstants)CurrentRecordEnable_;
            }
            set
            {
                ThrowIfDisposed("CurrentRecordEnable");
                // OnChanged runs only when the value really differs, so assigning the current
                // value raises nothing.
                if (CurrentRecordEnable_ != (int)value)
                {
                    CurrentRecordEnable_ = (int)value;
                    OnChanged(1L | SfCurrentRecordEnable);
                }
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Debug),
        ]
        public CogSurfaceFXLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                ThrowIfDisposed("LastRunRecordEnable");
                return (CogSurfaceFXLastRunRecordConstants)LastRunRecordEnable_;
            }
            set
            {
                ThrowIfDisposed("LastRunRecordEnable");
                if (LastRunRecordEnable_ != (int)value)
                {
                    LastRunRecordEnable_ = (int)value;
                    // This setter adds bit 2 to its own flag, while CurrentRecordEnable adds bit
                    // 1.
                    OnChanged(2L | SfLastRunRecordEnable);
                }
            }
        }
							
        [CogFilterThreshold(CogFilterThresholdConstants.Debug),
        ]
        public CogSurfaceFXLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get
            {
                ThrowIfDisposed("LastRunRecordDiagEnable");
                return (CogSurfaceFXLastRunRecordDiagConstants)LastRunRecordDiagEnable_;
            }
            set
            {
                ThrowIfDisposed("LastRunRecordDiagEnable");
				if (LastRunRecordDiagEnable_ != (int)value)
                {
                    LastRunRecordDiagEnable_ = (int)value;
                    // This setter raises only its own flag, without either low bit.
                    OnChanged(SfLastRunRecordDiagEnable);
                }
            }
        }


        [CogFilterThreshold(CogFilterThresholdConstants.Explanatory),
        ]
        public ICogImage LitFromTopInputImage
        {
            get
            {
                ThrowIfDisposed("LitFromTopInputImage");
                // Returns null when the slot is empty or holds data that is not an ICogImage.
                return mInputVisionData[3] as ICogImage;
            }
            set
            {
                ThrowIfDisposed("LitFromTopInputImage");
                ICogImage oldInputImage = mInputVisionData[3] as ICogImage;

                // The check compares references, so assigning the same image instance again raises
                // no change.
                if (object.ReferenceEquals(value, oldInputImage) == false)
                {
                    // A non-null value that is not IPellaRioData is stored as null.
                    mInputVisionData[3] = value as IPellaRioData;
                    OnChanged(1L | SfLitFromTopInputImage);
                }
            }
        }
		
        [CogFilterThreshold(CogFilterThresholdConstants.Explanatory),
        ]
        public ICogImage LitFromBottomInputImage
        {
            get
            {
                ThrowIfDisposed("LitFromBottomInputImage");
                // Reads slot 1 of the container.
                return mInputVisionData[1] as ICogImage;
            }
            set
            {
                ThrowIfDisposed("LitFromBottomInputImage");
                ICogImage oldInputImage = mInputVisionData[1] as ICogImage;

                if (object.ReferenceEquals(value, oldInputImage) == false)
                {
                    // As with the top image, a value that is not IPellaRioData is stored as null.
                    mInputVisionData[1] = value as IPellaRioData;
                    OnChanged(1L | SfLitFromBottomInputImage);
                }
            }
        }
		
        [CogFilterThreshold(CogFilterThresholdConstants.Explanatory),
        ]
        public ICogImage LitFromLeftInputImage
        {
            get
            {
                ThrowIfDisposed("LitFromLeftInputImage");
                // Reads slot 2 of the container.
                return mInputVisionData[2] as ICogImage;
            }
            set
            {
                ThrowIfDisposed("LitFromLeftInputImage");
                ICogImage oldInputImage = mInputVisionData[2] as ICogImage;

                if (object.ReferenceEquals(value, oldInputImage) == false)
                {
                    mInputVisionData[2] = value as IPellaRioData;
                    OnChanged(1L | SfLitFromLeftInputImage);
                }
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Explanatory),
        ]
        public ICogImage LitFromRightInputImage
        {
            get
            {
                ThrowIfDisposed("LitFromRightInputImage");
                // Reads slot 0 of the container.
                return mInputVisionData[0] as ICogImage;
            }
            set
            {
                ThrowIfDisposed("LitFromRightInputImage");
                ICogImage oldInputImage = mInputVisionData[0] as ICogImage;

                if (object.ReferenceEquals(value, oldInputImage) == false)
                {
                    mInputVisionData[0] = value as IPellaRioData;
                    OnChanged(1L | SfLitFromRightInputImage);
                }
            }
        }

        [
            CogFilterThreshold(CogFilterThresholdConstants.Explanatory)
        ]
        public PellaRioDataContainer InputVisionData
        {
            get
            {
                // Unlike the other members, neither accessor checks for disposal.
                return mInputVisionData;
            }
            set
            {
                if (!object.ReferenceEquals(mInputVisionData, value))
                {
                    Module1.anp(value);

                    // Determine if the vision result affects runstatus.  It's true if:
                    // 1. it's a result where value != null
                    // 2. it's a result where value is != result already referenced in input vision data
                    long flags = 0;

                    // A flag is set only for a slot whose new entry is non-null and is a different
                    // object from the current entry. For example, a new container whose slot 1
                    // holds a new image and whose other slots are null yields only
                    // SfLitFromBottomInputImage (1<<14). Any index above 2 maps to the top flag.
                    for (int k = 0; k < value.Count; k++)
                    {
                        if ((value[k] != null) && (object.ReferenceEquals(value[k],mInputVisionData[k]) == false))
                        {
                            flags |= (k == 0) ? SfLitFromRightInputImage : (k == 1) ? SfLitFromBottomInputImage : (k == 2) ? SfLitFromLeftInputImage : SfLitFromTopInputImage;
                        }
                    }


                    // Unhook event handler
                    mInputVisionData.Changed -= new CogChangedEventHandler(OnInputVisionDataChanged);
                    // The handler is removed from the old container before the swap, so the old
                    // container no longer reports changes to this tool.
                    mInputVisionData = value;

                    // Hook event handler to new input
                    mInputVisionData.Changed += new CogChangedEventHandler(OnInputVisionDataChanged);

                    // Tell program that data is changed
                    OnChanged(flags | 1L | SfInputVisionData);
                }
            }
        }

        [
            CogFilterThreshold(CogFilterThresholdConstants.Explanatory)
        ]
        public ICogRegion Region
        {
            get
            {
                ThrowIfDisposed("Region");
                return mRegion;
            }
            set
            {
                ThrowIfDisposed("Region");
                if ((object.ReferenceEquals(value, mRegion) == false))
                {
                    // The region is stored by reference, not copied, so later edits by the caller
                    // affect the next run.
                    mRegion = value;
                    OnChanged(1L | SfRegion);
                }
            }
        }
        
        [
            CogFilterThreshold(CogFilterThresholdConstants.Explanatory)
        ]
        public CogSurfaceFX RunParams
        {
            get
            {
                ThrowIfDisposed("RunParams");
                return mRunParams;
            }
            set
            {
                ThrowIfDisposed("RunParams");
                if ((object.ReferenceEquals(value, mRunParams) == false))
                {
                    // The object is kept by reference. A null value is accepted here, but
                    // InternalRun then throws CogOperatorNoRunParamsException.
                    mRunParams = value;
                    OnChanged(1L | SfRunParams);
                }
            }
        }

        [
            CogFilterThreshold(CogFilterThresholdConstants.Explanatory)
        ]
        public ICogImage OutputImage
        {
            get
            {
                ThrowIfDisposed("OutputImage");
                // There is no setter. The value changes only in InternalRun, where it is cleared
                // at the start and assigned from Execute.
                return mOutputImage;
            }
        }

        protected override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
        {
            ThrowIfDisposed("InternalCreateLastRunRecord");

            // The output image record is added whatever the enable bits are, and it holds null
            // when the last run gave no image.
            ICogRecord rec = new CogRecord(CogRecordKeyConstants.OutputImage, typeof(ICogImage), CogRecordUsageConstants.Result | CogRecordUsageConstants.Diagnostic, false, mOutputImage, CogLocalizer.GetString(typeof(CogSurfaceFXResourceKeys), CogSurfaceFXResourceKeys.RkStrOutputImage));
            newRecord.SubRecords.Add(rec);

            // Input image records are added only when the diagnostic InputImages bit is set. The
            // GridAlignedRegions bit has an effect only together with it.
            if ((lastRunRecordDiagEnable & (int)CogSurfaceFXLastRunRecordDiagConstants.InputImages) != 0)
            {
                int numImages = (mLastRunInputImages != null) ? mLastRunInputImages.Length : 0;
                bool includeGridAlignedRegions = (lastRunRecordDiagEnable & (int)CogSurfaceFXLastRunRecordDiagConstants.GridAlignedRegions) != 0;

                for (int j=0; j < numImages; j++)
                {
                    // The index gives the direction name. For example, j = 2 gives
                    // "LitFromLeftInputImage", and its rectangle becomes a child record named
                    // "GridAlignedRegion_Left".
                    string name  = "Right";

                    if (j==1)
                    {
                        name = "Bottom";
                    }
                    else if (j==2)
                    {
                        name = "Left";
                    }
                    else if (j==3)
                    {
                        name = "Top";
                    }

                    string imageName = "LitFrom" + name + "InputImage";

                    // A record is added for every index, even one whose cached image is null.
                    CogRecord inputImage = new CogRecord(imageName, typeof(ICogImage), CogRecordUsageConstants.Input | CogRecordUsageConstants.Diagnostic, false, mLastRunInputImages[j], imageName);
                    newRecord.SubRecords.Add(inputImage);

                    if (includeGridAlignedRegions)
                    {
                        // A rectangle record is nested under its image record, and only when both
                        // the image and the rectangle at that index exist.
                        if ((mLastRunInputImages != null) && (mLastRunInputImages[j] != null))
                        {
                            if ((mLastRunGridAlignedRectangles != null) && (mLastRunGridAlignedRectangles[j] != null))
                            {
                                string gridAlignedName = "GridAlignedRegion_" + name;

                                CogRectangle gridAlignedFind = mLastRunGridAlignedRectangles[j];

                                CogRecord gridAlignedRecord = new CogRecord(gridAlignedName, gridAlignedFind.GetType(), CogRecordUsageConstants.Input | CogRecordUsageConstants.Diagnostic, false, gridAlignedFind, gridAlignedName);
                                inputImage.SubRecords.Add(gridAlignedRecord);
                            }

                        }

                    }
                }
            }
        }

        protected override CogToolResultConstants InternalRun(ref string msg)
        {
            PellaRioDataContainer inputVisionDataLocal = null;
            CogSurfaceFX RunParamsLocal = null;

            ThrowIfDisposed("InternalRun");

            // Clear output from last run
            //
            if (mOutputImage != null)
            {
                mOutputImage = null;
                OnChanged(SfOutputImage);
            }
   
            // The cache is cleared and refilled before the null checks below. A run that then
            // throws still leaves the cache of its own inputs, not that of the previous run.
            ClearLastRunCache();
            CacheLastRunData(mInputVisionData, mRegion);

            OnChanged(2L);


            inputVisionDataLocal = mInputVisionData;
            if (inputVisionDataLocal == null)
            {
                // A null container ends the run with ArgumentNullException, so OutputImage stays
                // null.
                throw new System.ArgumentNullException("InputVisionData");
            }

            RunParamsLocal = mRunParams;
            if (RunParamsLocal == null)
            {
                throw new CogOperatorNoRunParamsException();
            }

            // The region may be null at this point. Any exception from Execute propagates, and
            // OutputImage stays null.
            mOutputImage = RunParamsLocal.Execute( inputVisionDataLocal, mRegion);

            OnChanged (2L | SfOutputImage);
            // A run that returns normally always reports Accept. Failures are reported only as
            // exceptions.
            return CogToolResultConstants.Accept;
        }

        private void ThrowIfDisposed(string methodName)
        {
            if (mIsDisposed)
            {
                // The name of the calling member is passed as the exception's message text.
                throw new ObjectDisposedException("CogSurfaceFXTool", methodName);
            }
        }

        private void OnInputVisionDataChanged(Object sender, CogChangedEventArgs e)
        {
            // Any change in the container raises bit 1. When the container's event carries bit 2,
            // all four image flags are raised as well, because the event does not say which slot
            // changed.
            long flags = 1L;

            if ((e.StateFlags & 2L) != 0)
            {
                flags = 1L | SfLitFromRightInputImage | SfLitFromLeftInputImage | SfLitFromBottomInputImage | SfLitFromTopInputImage;
            }

            OnChanged(flags);
        }

        private bool ShouldSerializeInputImages(StreamingContext Ctxt)
        {
            object ans = Ctxt.Context;

            // With no context object, or a context of any other type, input images are serialized.
            // Only a CogSerializationOptionsContext without the InputImages bit leaves them out.
            if (ans == null)
            {
                return true;
            }

            CogSerializationOptionsContext context = ans as CogSerializationOptionsContext;

            if (context != null)
            {
               return (context.OptionBits & CogSerializationOptionsConstants.InputImages) != 0;
            }

            return true;
        }

        private void StripImagesFromVisionDataContainer(PellaRioDataContainer pVDC)
        {
            // Meant only for the copy built in GetObjectData, since it nulls every slot of the
            // container it is given.
            for (int k = 0; k < pVDC.Count; k++)
            {
                pVDC[k] = null;
            }
        }

        private void ClearLastRunCache()
        {
            // Drops the references and does not dispose the cached images or rectangles.
            mLastRunInputImages = null;
			mLastRunGridAlignedRectangles = null;
        }

        /// <summary>
        /// The OutputImage key names the output record in InternalCreateLastRunRecord. The fields
        /// are static strings, not constants, so they can be reassigned.
        /// </summary>
        private struct CogRecordKeyConstants	// For properties and result subrecords
        {
            public static string OutputImage = "OutputImage";
            public static string Region = "Region";
        };
    }
}
