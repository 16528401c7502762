/*
 * Runs a CogStreetFinder on an 8-bit grey image with an optional region and keeps the results and
 * the inputs used for the last run. InternalRun checks that run parameters and an image exist,
 * clears the old results and last-run copies, calls CacheLastRunData, then calls Execute on the
 * run parameters and stores any result it returns. The two record methods build record trees from
 * the live inputs and from the cached last-run inputs. Which records they build depends on bits in
 * the enable masks they are given. Property setters report changes through OnChanged using the
 * flag constants below.
 */
using System;
using System.Runtime.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.StreetFinder
{
    /// <summary>
    /// Tool that runs a CogStreetFinder on an input image and an optional region.
    /// </summary>
    [Serializable]
    public class CogStreetFinderTool : CogToolBase
    {
        //--------------------------------------------------------------------------
        // Changed flags
        //--------------------------------------------------------------------------
        private const long Sf0 = 32L;
        /// <summary>
        /// Sf0 is 32, so these flags are 32, 64, 128, 256, 512, 1024 and 2048 in order, and
        /// SfNextSf is 4096, the first bit left free for derived classes.
        /// </summary>
        public const long SfLastRunRecordEnable = Sf0;
        public const long SfLastRunRecordDiagEnable = Sf0 << 1;
        public const long SfCurrentRecordEnable = Sf0 << 2;
        public const long SfInputImage = Sf0 << 3;
        public const long SfRunParams = Sf0 << 4;
        public const long SfRegion = Sf0 << 5;
        public const long SfResults = Sf0 << 6;
        protected const long SfNextSf = Sf0 << 7;

        //--------------------------------------------------------------------------
        // Private data members
        //--------------------------------------------------------------------------
        private CogImage8Grey m_InputImage;
        private ICogRegion m_Region;
        private CogStreetFinder m_RunParams;
        private CogStreetFinderResults m_Results;
        private ICogImage mLastRun_InputImage;
        private ICogRegion mLastRun_Region;

        #region Constructors

        /// <summary>
        /// Deserialization constructor; all field restoring is handed to
        /// CogSerializationSurrogate.SetObjectData.
        /// </summary>
        private CogStreetFinderTool(SerializationInfo info, StreamingContext context)
        {
            CogSerializationSurrogate.SetObjectData(this, info, context);
        }

        /// <summary>
        /// Each of the image, run parameters, region and results is cloned through ICloneable only
        /// when the source holds one, so a null member stays null; the last-run image and region
        /// are not carried over, so a copy starts with none.
        /// </summary>
        public CogStreetFinderTool(CogStreetFinderTool other) : base(other)
        {
            if (other.m_InputImage != null)
            {
                m_InputImage = (CogImage8Grey)((ICloneable)other.m_InputImage).Clone();
            }
            if (other.m_RunParams != null)
            {
                m_RunParams = (CogStreetFinder)((ICloneable)other.m_RunParams).Clone();
            }
            if (other.m_Region != null)
            {
                m_Region = (ICogRegion)((ICloneable)other.m_Region).Clone();
            }
            if (other.m_Results != null)
            {
                m_Results = (CogStreetFinderResults)((ICloneable)other.m_Results).Clone();
            }
        }

        public CogStreetFinderTool()
        {
            m_InputImage = null;
            m_Region = null;
            // A new tool owns fresh run parameters, so InternalRun does not throw for missing
            // parameters, but an input image must still be assigned.
            m_RunParams = new CogStreetFinder();
            m_Results = null;
            // 0x10001 sets both bits InternalCreateCurrentRecord tests: 0x10000 for the image
            // record and 0x1 for the region record.
            LastRunRecordDiagEnable_ = 0x1;
            CurrentRecordEnable_ = 0x10001;
        }
        #endregion Constructors

        #region Cloning

        /// <summary>
        /// Returns a copy of this tool.
        /// </summary>
        protected override object Clone()
        {
            return new CogStreetFinderTool(this);
        }
        #endregion Cloning

        #region Public properties

        public CogStreetFinderLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get
            {
                return (CogStreetFinderLastRunRecordDiagConstants)LastRunRecordDiagEnable_;
            }
            set
            {
                if ((int)value != LastRunRecordDiagEnable_)
                {
                    LastRunRecordDiagEnable_ = (int)value;
                    OnChanged(SfLastRunRecordDiagEnable | 2L);
                }
            }
        }

        public CogStreetFinderCurrentRecordConstants CurrentRecordEnable
        {
            get
            {
                return (CogStreetFinderCurrentRecordConstants)CurrentRecordEnable_;
            }
            set
            {
                if ((int)value != CurrentRecordEnable_)
                {
                    CurrentRecordEnable_ = (int)value;
                    OnChanged(SfCurrentRecordEnable | 1L);
                }
            }
        }

        public CogImage8Grey InputImage
        {
            get
            {
                return m_InputImage;
            }
            set
            {
                // Comparison is by reference: assigning the same instance raises nothing, while a
                // different but equal image still raises SfInputImage.
                if (!ReferenceEquals(m_InputImage, value))
                {
                    m_InputImage = value;
                    OnChanged(SfInputImage | 1L);
                }
            }
        }

        public ICogRegion Region
        {
            get
            {
                return m_Region;
            }
            set
            {
                if (!ReferenceEquals(m_Region, value))
                {
                    m_Region = value;
                    OnChanged(SfRegion | 1L);
                }
            }
        }

        public CogStreetFinderResults Results
        {
            get
            {
                return m_Results;
            }
            set
            {
                if (!ReferenceEquals(m_Results, value))
                {
                    m_Results = value;
                    OnChanged(SfResults);
                }
            }
        }

        public CogStreetFinder RunParams
        {
            get
            {
                return m_RunParams;
            }
            set
            {
                // Unlike the other setters this raises SfRunParams on every assignment, even the
                // same instance; assigning null makes InternalRun throw
                // CogOperatorNoRunParamsException.
                m_RunParams = value;
                OnChanged(SfRunParams);
            }
        }
        #endregion Public properties

        #region Tool implementation

        public override CogToolResultConstants InternalRun(ref string message)
        {
            if (m_RunParams == null)
            {
                throw new CogOperatorNoRunParamsException();
            }
            if (m_InputImage == null)
            {
                throw new CogOperatorNoInputImageException();
            }

            // Old results and last-run inputs are cleared before the new run, so a run that throws
            // partway leaves no stale results behind.
            m_Results = null;
            mLastRun_InputImage = null;
            mLastRun_Region = null;
            OnChanged(2L);

            // Caching runs before Execute, so the last-run record holds the inputs as they were
            // when the search started.
            CacheLastRunData();

            CogStreetFinder runParams = m_RunParams;
            if (runParams == null)
            {
                throw new InvalidCastException("Unable to cast RunParams object to CogStreetFinder.");
            }

            CogStreetFinderResults results = runParams.Execute(m_InputImage, m_Region);
            // A null return leaves m_Results null and raises no SfResults change, yet the run
            // still reports Accept.
            if (results != null)
            {
                m_Results = results;
                OnChanged(SfResults);
            }
            return CogToolResultConstants.Accept;
        }

        /// <summary>
        /// Bit 0x10000 gates the whole record, and bit 0x1 also gates the region. Example: 0x10001
        /// adds the image and the region, 0x10000 adds the image only, and 0x1 alone adds nothing.
        /// </summary>
        public override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
        {
            if ((currentRecordEnable & 0x10000) == 0)
            {
                return;
            }

            ICogRecord imageRecord = new CogRecord("InputImage", typeof(ICogImage),
                CogRecordUsageConstants.Input, false, m_InputImage, "InputImage");
            newRecord.SubRecords.Add(imageRecord);

            ICogRegion region = m_Region;
            if (region != null && (currentRecordEnable & 0x1) != 0)
            {
                imageRecord.SubRecords.Add(new CogRecord("Region", region.GetType(),
                    CogRecordUsageConstants.Configuration, true, region, "Region"));
            }
        }

        /// <summary>
        /// The test passes if bit 0x1 or bit 0x8 is set. The region sub-record is added whenever a
        /// last-run region was cached, with no further bit test.
        /// </summary>
        public override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
        {
            if ((lastRunRecordDiagEnable & 0x9) == 0)
            {
                return;
            }

            ICogRecord imageRecord = new CogRecord("InputImage", typeof(ICogImage),
                CogRecordUsageConstants.Input | CogRecordUsageConstants.Diagnostic, false, mLastRun_InputImage, "InputImage");
            newRecord.SubRecords.Add(imageRecord);

            ICogRegion region = mLastRun_Region;
            if (region != null)
            {
                imageRecord.SubRecords.Add(new CogRecord("Region", region.GetType(),
                    CogRecordUsageConstants.Input | CogRecordUsageConstants.Diagnostic, false, region, "Region"));
            }
        }

        /// <summary>
        /// Uses the same 0x9 early exit as InternalCreateLastRunRecord. With bit 0x8 the image
        /// pixels are copied, so later edits to the input image do not change the last-run record;
        /// otherwise the same reference, possibly null, is kept.
        /// </summary>
        public void CacheLastRunData()
        {
            int diagEnable = LastRunLastRunRecordDiagEnable_;
            if ((diagEnable & 0x9) == 0)
            {
                return;
            }

            CogImage8Grey image = m_InputImage;
            if (image != null && (diagEnable & 0x8) != 0)
            {
                mLastRun_InputImage = image.CopyBase(CogImageCopyModeConstants.CopyPixels);
            }
            else
            {
                mLastRun_InputImage = image;
            }

            // The region is cloned only with bit 0x10, and only after the 0x9 test above has
            // passed: 0x18 copies pixels and clones the region, 0x11 shares the image and clones
            // the region, and 0x10 alone returns before this point.
            if ((LastRunLastRunRecordDiagEnable_ & 0x10) != 0)
            {
                mLastRun_Region = CogToolUtility.CloneRegionForInspectionRecord(m_Region, m_InputImage, CogColorConstants.DarkGreen);
            }
        }
        #endregion Tool implementation
    }
}
