using System;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro
{
    /// <summary>
    /// The acquisition tool, managed (the engine wrapper in Cognex.VisionPro.Core.4.cs is kept out): a run acquires one
    /// image from its acquisition FIFO (Operator) into OutputImage, and with GarbageCollectionEnabled collects
    /// garbage every GarbageCollectionFrequency runs (a run count that all such tools share).
    /// </summary>
    [Serializable]
    public class CogAcqFifoTool : CogToolBase
    {
        // the state flags of the wrapper's source
        public const long SfOutputImage = 256;
        public const long SfOperator = 512;
        public const long SfOutputVisionData = 2048;

        private static int sRunsSinceCollect;

        private ICogAcqFifo mOperator;
        [NonSerialized]
        private ICogImage mOutputImage;
        [NonSerialized]
        private IPellaRioData mOutputVisionData;
        private bool mGcEnabled;
        private int mGcFrequency = 1;

        public CogAcqFifoTool()
        {
        }

        public CogAcqFifoTool(CogAcqFifoTool other) : base(other)
        {
            mOperator = other.mOperator;
            mGcEnabled = other.mGcEnabled;
            mGcFrequency = other.mGcFrequency;
        }

        protected CogAcqFifoTool(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            if (mGcFrequency < 1)
                mGcFrequency = 1;
        }

        /// <summary>The acquisition FIFO the tool acquires from; null for none.</summary>
        public ICogAcqFifo Operator
        {
            get { return mOperator; }
            set
            {
                if (!ReferenceEquals(mOperator, value))
                {
                    mOperator = value;
                    OnChanged(SfOperator);
                }
            }
        }

        /// <summary>The image of the last run; null before one succeeded.</summary>
        public ICogImage OutputImage
        {
            get { return mOutputImage; }
        }

        /// <summary>The vision data (range image, point cloud) of the last run of a FIFO that gives range images; null otherwise.</summary>
        public IPellaRioData OutputVisionData
        {
            get { return mOutputVisionData; }
        }

        /// <summary>Whether the tool calls the garbage collector after GarbageCollectionFrequency runs.</summary>
        public bool GarbageCollectionEnabled
        {
            get { return mGcEnabled; }
            set
            {
                if (mGcEnabled != value)
                {
                    mGcEnabled = value;
                    ((ICogHasChanged)this).HasChanged = true;
                }
            }
        }

        /// <summary>The number of runs (one or more) between collections.</summary>
        public int GarbageCollectionFrequency
        {
            get { return mGcFrequency; }
            set
            {
                if (value < 1)
                    throw new ArgumentOutOfRangeException("GarbageCollectionFrequency", "The garbage collection frequency must be greater than zero.");
                if (mGcFrequency != value)
                {
                    mGcFrequency = value;
                    ((ICogHasChanged)this).HasChanged = true;
                }
            }
        }

        protected override object Clone()
        {
            return new CogAcqFifoTool(this);
        }

        protected override CogToolResultConstants InternalRun(ref string message)
        {
            try
            {
                if (mOperator == null)
                {
                    message = "The tool has no acquisition FIFO (Operator).";
                    return CogToolResultConstants.Error;
                }
                int triggerNumber;
                // A FIFO that gives range images (OwnedRangeImageParams) fills OutputVisionData, the others OutputImage.
                if (mOperator.OwnedRangeImageParams != null)
                {
                    mOutputImage = null;
                    mOutputVisionData = mOperator.AcquireVisionData(out triggerNumber);
                }
                else
                {
                    mOutputVisionData = null;
                    mOutputImage = mOperator.Acquire(out triggerNumber);
                }
                OnChanged(SfOutputImage | SfOutputVisionData);
                return CogToolResultConstants.Accept;
            }
            finally
            {
                if (mGcEnabled && ++sRunsSinceCollect >= mGcFrequency)
                {
                    GC.Collect();
                    sRunsSinceCollect = 0;
                }
            }
        }
    }
}
