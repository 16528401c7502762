using System;
using System.Runtime.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.ColorMatch
{
    /// <summary>
    /// This class provides tool level access to the CogColorMatch operator. This class
    /// encapsulates all of the classes required to perform a color match for simple colors.
    /// </summary>
    [CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
    [CogDefaultToolOutputTerminal(0, "Result.ResultOfBestMatch.MatchScore", "Result.ResultOfBestMatch.MatchScore")]
    [CogDefaultToolOutputTerminal(1, "Result.ConfidenceScore", "Result.ConfidenceScore")]
    [CogDefaultToolOutputTerminal(2, "Result.ResultOfBestMatch.Color.Name", "Result.ResultOfBestMatch.Color.Name")]
    [CogDocSummary("This class provides tool level access to the CogColorMatch operator. This class encapsulates all of the classes required to perform a color match for simple colors.")]
    [Serializable]
    [System.ComponentModel.Editor("Cognex.VisionPro.ColorMatch.CogColorMatchEditV2, Cognex.VisionPro.ColorMatch.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    public class CogColorMatchTool :
        CogToolBase
    {
        #region State flags
        private const long Sf0                                  =  32L; // UNUSED FLAG
        /// <summary>
        /// These values double each time so each is a single bit and they can be ORed into one
        /// OnChanged call.
        /// </summary>
        public const long SfLastRunRecordEnable                 =  32L;
        public const long SfLastRunRecordDiagEnable             =  64L;
        public const long SfCurrentRecordEnable                 = 128L;
        public const long SfRunParams                           = 256L;
        public const long SfInputImage                          = 512L;
        public const long SfRegion                              =1024L;
        public const long SfResult                              =2048L;
        /// <summary>
        /// SfNextSf (4096) is the first bit not used here, left for a derived class.
        /// </summary>
        protected const long SfNextSf                           =4096L;
        #endregion

        #region Strings used for records
        /// <summary>
        /// The same key names the image in both the current and the last-run record trees.
        /// </summary>
        private static string strInputImageKey= "InputImage";
        private static string strRegionKey = "Region";
        private static string strColorRegionKey = "ColorRegion";
        private static string strPointMarkerKey = "PointMarker";
        #endregion

        /// <summary>
        /// Construct a default CogColorMatchTool object.
        /// </summary>
        [CogDocSummary("Construct a default CogColorMatchTool object.")]
        public CogColorMatchTool() 
        {
            // The fields are set before the try so that Dispose(true) in the finally block sees
            // every reference in a known state.
            pInputImage = null;
            pRegion = null;
            pResult = null;
            pInputImage_LastRun = null;
            pRegion_LastRun = null;
            // The flag is set to true only as the last step of the try; if anything before it
            // throws, the finally block disposes the half-built tool and the exception still
            // propagates.
            bool disposeOfObject = false;
            try
            {
                pRunParams = new CogColorMatch();
                // By default the current record shows only the input image and its region.
                CurrentRecordEnable_ = (int)
                    (CogColorMatchCurrentRecordConstants.InputImage | 
                    CogColorMatchCurrentRecordConstants.Region);
                LastRunRecordEnable_ = (int)CogColorMatchLastRunRecordConstants.All;
                // By default, last-run diagnostics keep the input image by reference, so a run
                // makes no pixel copy unless InputImageDeepCopy is enabled.
                LastRunRecordDiagEnable_ = (int)CogColorMatchLastRunRecordDiagConstants.InputImageByReference;
                LastRunLastRunRecordDiagEnable_ = (int)CogColorMatchLastRunRecordDiagConstants.InputImageByReference;
                disposeOfObject = true;
            }
            finally
            {
                if (disposeOfObject == false)
                    Dispose(true);
            }
        } // constructor
        
        /// <summary>
        /// Construct a deep copy of the supplied CogColorMatchTool object.
        /// </summary>
        /// <param name="other">The CogColorMatchTool object to be copied.  May not be NULL.</param>
        [CogDocSummary("Construct a deep copy of the supplied CogColorMatchTool object.")]
        [CogDocException("T:System.NullReferenceException", "If <paramref name=\"other\"/> is NULL.")]
        [CogDocParam("other", "The CogColorMatchTool object to be copied. May not be NULL.")]
        public CogColorMatchTool(CogColorMatchTool other) : base(other)
        {
            pInputImage = null;
            pRegion = null;
            pResult = null;
            pInputImage_LastRun = null;
            pRegion_LastRun = null;
            bool disposeOfObject = false;
            try
            {
                // A null other is rejected inside the try, so the finally block disposes this
                // instance before ArgumentNullException leaves the constructor.
                if( other == null )
                {
                    throw new ArgumentNullException("other");
                }
                // The run parameters go through the CogColorMatch copy constructor, so the copy
                // and the source do not share weights or a collection instance.
                pRunParams = new CogColorMatch(other.pRunParams);

                // The input image is copied with CopyPixels rather than shared, so the copy does
                // not refer to the source's image object.
                if (other.pInputImage != null )
                    pInputImage = other.pInputImage.Copy(CogImageCopyModeConstants.CopyPixels);
                #region Copy region
                {
                    ICogRegion pOther = other.pRegion;
                    if (pOther != null)
                    {
                        // The region must implement ICloneable; if it does not, the whole copy
                        // fails with InvalidOperationException rather than sharing the region
                        // instance.
                        ICloneable pOtherClonable = pOther as ICloneable;
                        if (pOtherClonable == null)
                        {
                            throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogOperatorInvalidRegionException));
                        }
                        pRegion = pOtherClonable.Clone() as ICogRegion;
                    }
                }
                #endregion
                // A missing result stays null in the copy, and a present one is copied through its
                // constructor rather than shared.
                if (other.pResult != null)
                    pResult = new CogColorMatchResultSet(other.pResult);
                // The last-run image is always pixel-copied here, whichever diagnostic mode cached
                // it in the source.
                if (other.pInputImage_LastRun != null)
                    pInputImage_LastRun = other.pInputImage_LastRun.Copy(CogImageCopyModeConstants.CopyPixels);
                #region  Copy pRegion_LastRun
                {
                    ICogRegion pOther = other.pRegion_LastRun;
                    if (pOther != null)
                    {
                        // The same ICloneable rule applies as for the current region, so a
                        // non-cloneable last-run region also fails the copy.
                        ICloneable pOtherClonable = pOther as ICloneable;
                        if (pOtherClonable == null)
                        {
                            throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogResourceKeys), CogResourceKeys.RkCogOperatorInvalidRegionException));
                        }
                        pRegion_LastRun = pOtherClonable.Clone() as ICogRegion;
                    }
                }
                #endregion
                disposeOfObject = true;
            }
            finally
            {
                if (disposeOfObject == false)
                    Dispose(true);
            }
        } // constructor
        
        /// <summary>
        /// Called during deserialization.
        /// </summary>
        /// <param name="info">An object that holds all the data needed to deserialize an object.</param>
        /// <param name="ctxt">The destination context of the serialization.</param>
        protected CogColorMatchTool(SerializationInfo info, StreamingContext ctxt) :
            base(info, ctxt)
        {
            // Bits 4 and 8 are the same bits that InternalCreateCurrentRecord tests for the
            // color-creation region and point marker.
            bool disposeOfObject = false;
            try
            {
                // Remove the record flags for the color creation region and point marker.
                // They should never be restored from a file/stream.
                CurrentRecordEnable_ &= ~(4 | 8);
                disposeOfObject = true;
            }
            finally
            {
                if (disposeOfObject == false)
                    Dispose(true);
            }
        } // constructor

        /// <summary>
        /// Gets or sets the run parameters for this ColorMatch tool.
        /// </summary>
        /// <value>The run parameters.</value>
        /// <Filters>Stability</Filters>
        /// <Filters>Beta</Filters>
        /// <Filters>Robustness</Filters>
        [CogDocSummary("Gets or sets the run parameters for this ColorMatch tool.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        [CogDocValue("The run parameters.")]
        [CogFilterThreshold(CogFilterThresholdConstants.Stability |
            CogFilterThresholdConstants.Beta |
            CogFilterThresholdConstants.Robustness)]
        public CogColorMatch RunParams
        {
            get { return pRunParams; }
            set
            {
                // Comparison is by reference and null is accepted; a null value makes InternalRun
                // throw CogOperatorNoRunParamsException.
                if (pRunParams != value)
                {
                    pRunParams = value;
                    OnChanged(SfRunParams);
                } // if
            } // set
        } // property

        /// <summary>
        /// Gets or sets  the input image on which to perform color match.
        /// </summary>
        /// <value>The input image</value>
        [CogDocSummary("Gets or sets the input image on which to perform color match.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        [CogDocValue("The input image")]
        [CogFilterThreshold((CogFilterThresholdConstants)100)]
        public CogImage24PlanarColor InputImage
        {
            get { return pInputImage; }
            set
            {
                if (pInputImage != value)
                {
                    pInputImage = value;
                    // SfCreateCurrentRecord is also raised because the current record embeds the
                    // input image.
                    OnChanged(SfInputImage | SfCreateCurrentRecord);
                } // if
            } // set
        } // property

        /// <summary>
        /// Gets or sets  the region which specifies a portion of  InputImage to perform  color match.
        /// </summary>
        /// <value>The region.  If it is NULL, the whole InputImage is used for color match.</value>
        [CogDocSummary("Gets or sets the region which specifies a portion of  InputImage to perform color match.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        [CogDocValue("The region. If it is NULL, the whole InputImage is used for color match.")]
        [CogFilterThreshold((CogFilterThresholdConstants)100)]
        public ICogRegion Region
        {
            get { return pRegion; }
            set
            {
                if (pRegion != value)
                {
                    pRegion = value;
                    // SfCreateCurrentRecord is also raised because the region appears as a
                    // subrecord of the current input image record.
                    OnChanged(SfRegion | SfCreateCurrentRecord);
                } // if
            } // set
        } // property

        /// <summary>
        /// Gets the result from the last invocation of the Run method. 
        /// A new instance of CogColorMatchResultSet is created for each running.
        /// </summary>
        /// <value>The result</value>
        [CogDocSummary("Gets the result from the last invocation of the Run method. A new instance of CogColorMatchResultSet is created for each running.")]
        [CogDocValue("The result")]
        [CogFilterThreshold((CogFilterThresholdConstants)100)]
        public CogColorMatchResultSet Result
        {
            get
            {
                // The result is null before the first run and after any run that threw, because
                // InternalRun clears it before checking its inputs.
                return pResult;
            }
        }

        #region Implementation of CogOperator

        /// <summary>
        /// Creates a deep copy of this tool.
        /// </summary>
        /// <returns>A deep copy of this CogColorMatchTool.</returns>
        protected override object Clone()
        {
            return new CogColorMatchTool(this);
        }

        /// <summary>
        /// Populate the provided ICogRecord with the current state of this CogColorMatchTool.
        /// </summary>
        /// <param name="pNewRecord">The record onto which to add current state information.</param>
        /// <param name="currentRecordEnable">Tells which records should be
        ///     added to <paramref name="pNewRecord"/>.
        ///     Is a bitwise combination of CogColorMatchCurrentRecordConstants.</param>
        protected override void InternalCreateCurrentRecord(ICogRecord pNewRecord,
            int currentRecordEnable)
        {
            // Every other record below hangs under the input image record, so with the InputImage
            // bit off neither the region nor the color-creation records appear, whatever their own
            // bits say.
            if ((((int)currentRecordEnable) &
                (int)CogColorMatchCurrentRecordConstants.InputImage) != 0)
            {
                ICogRecord pInputImageRecord =
                    new CogRecord(strInputImageKey, typeof(CogImage24PlanarColor),
                    CogRecordUsageConstants.Input, false, pInputImage,
                    CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrInputImage));
                pNewRecord.SubRecords.Add(pInputImageRecord);

                // Bit 4 adds the region stored in UserData under "RegionForCreatingColor"; it is
                // skipped when that key is missing or its value is not an ICogRegion.
                if ((currentRecordEnable & 4) != 0)
                {
                    ICogRegion regionForCreatingColor = null;
                    if (this.UserData.Contains("RegionForCreatingColor"))
                    {
                        regionForCreatingColor = this.UserData["RegionForCreatingColor"] as ICogRegion;
                    }
                    if (regionForCreatingColor != null)
                    {
                        pInputImageRecord.SubRecords.Add(
                            new CogRecord(strColorRegionKey, regionForCreatingColor.GetType(),
                            CogRecordUsageConstants.Configuration, true, regionForCreatingColor,
                            CogLocalizer.GetString(typeof(CogCoreResourceKeys),
                            CogCoreResourceKeys.RkStrColorRegion)));
                    } // if
                } // if

                // Bit 8 adds the point marker stored in UserData under
                // "PointMarkerForCreatingColor"; it is skipped when that key is missing or its
                // value is not a CogPointMarker.
                if ((currentRecordEnable & 8) != 0)
                {
                    CogPointMarker pointForCreatingColor = null;
                    if (this.UserData.Contains("PointMarkerForCreatingColor"))
                    {
                        pointForCreatingColor = this.UserData["PointMarkerForCreatingColor"] as CogPointMarker;
                    }
                    if (pointForCreatingColor != null)
                    {
                        pInputImageRecord.SubRecords.Add(
                            new CogRecord(strPointMarkerKey, pointForCreatingColor.GetType(),
                            CogRecordUsageConstants.Configuration, true, pointForCreatingColor,
                            CogLocalizer.GetString(typeof(CogCoreResourceKeys),
                            CogCoreResourceKeys.RkStrPointMarker)));
                    } // if
                } // if

                // A null region adds no subrecord even when the Region bit is set.
                if (pRegion != null && (((int)currentRecordEnable) &
                    (int)CogColorMatchCurrentRecordConstants.Region) != 0)
                {
                    ICogRegion pLocalRegion = pRegion;
                    pInputImageRecord.SubRecords.Add(
                        new CogRecord(strRegionKey, pLocalRegion.GetType(), CogRecordUsageConstants.Configuration, true, pLocalRegion,
                        CogLocalizer.GetString(typeof(CogCoreResourceKeys),CogCoreResourceKeys.RkStrRegion)));
                } // if
            } // if

        }

        /// <summary>
        /// Populate the provided ICogRecord with the last run state of this CogColorMatchTool.
        /// </summary>
        /// <param name="pNewRecord">The record onto which to add last run information.</param>
        /// <param name="lastRunRecordEnable">Tells which records should be added.
        ///     Is a bitwise combination of CogColorMatchLastRunRecordConstants.</param>
        ///     <param name="lastRunRecordDiagEnable">
        ///     Tells which diagnostic and determinism records should 
        ///     be added.  Not always respected.
        ///     Is a bitwise combination of CogColorMatchLastRunRecordDiagConstants
        /// </param>
        protected override void InternalCreateLastRunRecord(ICogRecord pNewRecord, int lastRunRecordEnable,
            int lastRunRecordDiagEnable)
        {
            bool deepCopyForDiag = (((int)lastRunRecordDiagEnable &
                (int)CogColorMatchLastRunRecordDiagConstants.InputImageDeepCopy) != 0);
            bool noCopyForDiag = (((int)lastRunRecordDiagEnable &
                (int)CogColorMatchLastRunRecordDiagConstants.InputImageByReference) != 0);
            bool radiusForDiag = (((int)lastRunRecordDiagEnable &
                (int)CogColorMatchLastRunRecordDiagConstants.Region) != 0);

            // Either image diagnostic mode produces the image record, but the image it carries may
            // be null if the last run threw before caching or no image was set.
            bool wantInputImage = (deepCopyForDiag || noCopyForDiag);

            bool haveInputImage = (pInputImage_LastRun != null);
            bool haveRegion = (pRegion_LastRun != null);
            ICogRecord newWhileRecord = null;
            if (wantInputImage)
            {
                newWhileRecord = new CogRecord(strInputImageKey, typeof(CogImage24PlanarColor), CogRecordUsageConstants.Input | CogRecordUsageConstants.Diagnostic, false, pInputImage_LastRun,
                        CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrInputImage));
                pNewRecord.SubRecords.Add(newWhileRecord);
            } // if


            // The region is nested under the image record, so it is added only when that record
            // exists and both the cached image and the cached region are present; newWhileRecord
            // is non-null whenever wantInputImage is true.
            if (wantInputImage && radiusForDiag && haveInputImage && haveRegion)
            {
                ICogRegion local = pRegion_LastRun;
                newWhileRecord.SubRecords.Add(
                    new CogRecord(strRegionKey, local.GetType(),
                    CogRecordUsageConstants.Configuration, false, local, CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrRegion)));
            } // if
        }

        #endregion // Implementation of CogOperator

        /// <summary>
        /// Gets or sets the <see re="CogColorMatchCurrentRecordConstants"/> record enable.
        /// </summary>
        [CogDocSummary("Enable creation of records by bitwise ORing the appropriate CogColorMatchCurrentRecordConstants.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        [CogDocValue("This read/write property is a bitwise combination of CogColorMatchCurrentRecordConstants. Options include None, InputImage, Region, All.")]
        public CogColorMatchCurrentRecordConstants CurrentRecordEnable
        {
            get
            {
                return (CogColorMatchCurrentRecordConstants)CurrentRecordEnable_;
            }
            set
            {
                // Values are compared as integers, and a change raises SfCreateCurrentRecord so
                // the current record is rebuilt.
                if ((int)value != this.CurrentRecordEnable_)
                {
                    CurrentRecordEnable_ = (int)value;
                    OnChanged(SfCurrentRecordEnable | SfCreateCurrentRecord);
                } // if
            } // set
        } // property

        /// <summary>
        /// Gets or sets the <see re="CogColorMatchLastRunRecordConstants"/> record enable.
        /// </summary>
        [CogDocSummary("Enable creation of records by bitwise ORing the appropriate CogColorMatchLastRunRecordConstants.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        [CogDocValue("This read/write property is a bitwise combination of CogColorMatchLastRunRecordConstants. Options include None, All.")]
        public CogColorMatchLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                return (CogColorMatchLastRunRecordConstants)LastRunRecordEnable_;
            }
            set
            {
                if ((int)value != LastRunRecordEnable_)
                {
                    LastRunRecordEnable_ = (int)value;
                    // A change raises SfCreateLastRunRecord so the last-run record is rebuilt.
                    OnChanged(SfLastRunRecordEnable | SfCreateLastRunRecord);
                } // if
            } // set
        } // property

        /// <summary>
        /// Gets or sets the <see re="CogColorMatchLastRunRecordDiagConstants"/> record enable.
        /// </summary>
        [CogDocSummary("Enable creation of records by bitwise ORing the appropriate CogColorMatchLastRunRecordDiagConstants.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        [CogDocValue("This read/write property is a bitwise combination of CogColorMatchLastRunRecordDiagConstants. Options include None, InputImageByReference, InputImageDeepCopy, All.")]
        public CogColorMatchLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get
            {
                return (CogColorMatchLastRunRecordDiagConstants)LastRunRecordDiagEnable_;
            }
            set
            {
                if ((int)value != this.LastRunRecordDiagEnable_)
                {
                    LastRunRecordDiagEnable_ = (int)value;
                    // Unlike the other two enables, this raises no record-rebuild flag;
                    // CacheLastRunData reads these bits at the next run.
                    OnChanged(SfLastRunRecordDiagEnable);
                } // if
            } // set
        } // property

		#region Private data    // DO NOT ADD,DELETE,OR SWAP DATA MEMBERS - OBJECT IS SERIALIZED!!! (unless using ISerializationHints)

        private CogColorMatch pRunParams;
        /// <summary>
        /// The input image is marked NoUserData for serialization.
        /// </summary>
        [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.NoUserData)]
        private CogImage24PlanarColor pInputImage;
        private ICogRegion pRegion;
        /// <summary>
        /// The result and the last-run caches are marked NoDefaultSerialize, so they are left out
        /// of default serialization.
        /// </summary>
        [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.NoDefaultSerialize)]
        private CogColorMatchResultSet pResult;

        [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.NoDefaultSerialize)]
        private CogImage24PlanarColor pInputImage_LastRun;
        [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.NoDefaultSerialize)]
        private ICogRegion pRegion_LastRun;
        #endregion // Private data

        #region Lastrun caching and clearing routines

        /// <summary>
        /// This is called at the start of every run, so a run that throws never leaves an image or
        /// region cached by an earlier run.
        /// </summary>
        private void ClearLastRunCache()
        {
            // set all the private internal things to NULL
            pInputImage_LastRun = null;
            pRegion_LastRun = null;
        } // method

        private void CacheLastRunData()
        {
            int lastRunRecordDiagEnable = LastRunRecordDiagEnable_;
            bool shouldCacheImageReference = 
                (lastRunRecordDiagEnable & (int)
                CogColorMatchLastRunRecordDiagConstants.InputImageByReference) != 0;
            bool shouldCacheImageDeepCopy = 
                (lastRunRecordDiagEnable & (int)
                CogColorMatchLastRunRecordDiagConstants.InputImageDeepCopy) != 0;
            bool shouldCacheRegion =
                (lastRunRecordDiagEnable & (int)
                CogColorMatchLastRunRecordDiagConstants.Region) != 0;

            // Image presence gates the region: the region is cached only when an image was cached,
            // because CloneRegionForInspectionRecord is given the input image.
            bool shouldLookThroughImage = true;

            if (pInputImage == null)
            {
                shouldLookThroughImage = false;
            }
            else if (shouldCacheImageDeepCopy)
            {
                // Deep copy takes precedence when both image diagnostic bits are set.
                pInputImage_LastRun = pInputImage.Copy(CogImageCopyModeConstants.CopyPixels);
            }
            else if (shouldCacheImageReference)
            {
                // Only a reference is kept, so later changes to that image object also show in the
                // last-run record.
                pInputImage_LastRun = pInputImage;
            }
            else
            {
                shouldLookThroughImage = false;
            }

            if (shouldCacheRegion && pRegion != null && shouldLookThroughImage)
            {
                // The region is cloned against the input image and colored dark green for display.
                pRegion_LastRun = CogToolUtility.CloneRegionForInspectionRecord(pRegion, (ICogImage)pInputImage,
                    CogColorConstants.DarkGreen);
            } // if
        } // method

        #endregion

		#region InternalRun
        /// <summary>
        /// Perform color match.
        /// </summary>
        protected override CogToolResultConstants InternalRun(ref string message)
        {
            // Any result from a previous run is no longer valid, so
            // drop it and notify listeners.
            if (pResult != null)
            {
                pResult = null;
                OnChanged(SfResult); // For CogDisplay
            }

            // The cache is cleared before the input checks, so a run that throws leaves no
            // last-run image or region behind.
            ClearLastRunCache();

            OnChanged(SfCreateLastRunRecord);    // last run record is invalidated

            // Store the input image.
            CogImage24PlanarColor pLocalInputImage = pInputImage;
            
            // Make sure that there is an input image.
            if (pLocalInputImage == null)
            {
                // This is thrown after the result was cleared, so Result reads null after this
                // failure.
                throw new CogOperatorNoInputImageException();
            } // if

            // Store the color match operator.
            CogColorMatch pColorMatch = pRunParams;

            // Make sure that there is a Color Match.
            if (pColorMatch == null)
            {
                throw new CogOperatorNoRunParamsException();
            } // if


            // Run the color match operator storing the result.
            pResult = pColorMatch.Execute(pLocalInputImage,pRegion);

            // Raised only after the new result is stored, so listeners read the new result rather
            // than the old one.
            OnChanged(SfResult);

            // Cache last run data for the last run record.
            CacheLastRunData();
            // Accept is the only value returned; every failure leaves this method through an
            // exception.
            return CogToolResultConstants.Accept;
        } // method
		#endregion

    } // class
} // namespace
