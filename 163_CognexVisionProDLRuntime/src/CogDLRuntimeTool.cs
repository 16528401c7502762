/*
 * Hosts the runtime as a VisionPro tool. It holds an input image and a CogDLRuntime; each run
 * feeds the image to the runtime's selected stream and keeps the wrapped markings as Results.
 * InternalRun first clears the previous results and diagnostic cache and caches the input image as
 * the record flags require. It then processes the image, builds diagnostic records from the
 * sample, and disposes the sample. The record-creation overrides later read these caches: the
 * current record exposes the input image, and the last-run record adds the cached image, the
 * diagnostic records and optional red score map images. Property setters and the run raise Changed
 * flags that tell the base class which records to rebuild.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Drawing.Design;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;

using ViDi2;


namespace Cognex.VisionPro.DLRuntime
{
    [Serializable()]
    [Editor("Cognex.VisionPro.DLRuntime.CogDLRuntimeEditV2, Cognex.VisionPro.DLRuntime.Controls, Version=87.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    [CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
    public class CogDLRuntimeTool : CogToolBase
    {
        #region Construction
        //Constructors
        public CogDLRuntimeTool()
        {
            CogDLRuntimeCompatibility.Check();
            // Defaults
            this.CurrentRecordEnable_ = (int)(CogDLRuntimeCurrentRecordConstants.InputImage);
            // By default, the last-run record holds Results. Its diagnostics cover the input image
            // and red, green and blue tool records, but not red detail or score maps.
            this.LastRunRecordEnable_ = (int)(CogDLRuntimeLastRunRecordConstants.Results);
            this.LastRunRecordDiagEnable_ = (int)(
                                CogDLRuntimeLastRunRecordDiagConstants.InputImage |
                                CogDLRuntimeLastRunRecordDiagConstants.RedTool |
                                CogDLRuntimeLastRunRecordDiagConstants.GreenTool |
                                CogDLRuntimeLastRunRecordDiagConstants.BlueTool
                                );
            // Starts with the same diagnostic flags as LastRunRecordDiagEnable_.
            this.LastRunLastRunRecordDiagEnable_ = this.LastRunRecordDiagEnable_;
        }

        public CogDLRuntimeTool(CogDLRuntimeTool other) : base(other)
        {
            if(other == null)
            {
                throw new ArgumentNullException("other");
            }

            // Images and diagnostic records are cloned through ICloneable. RunParams goes through
            // CogDLRuntime's copy constructor, which reopens the workspace file instead of sharing
            // the loaded one.
            if (other.mInputImage != null)
            {
                System.ICloneable cloneableInputImage = other.mInputImage as System.ICloneable;
                this.mInputImage = cloneableInputImage.Clone() as ICogImage;
            }
            if (other.mRunParams != null)
            {
                this.mRunParams = new CogDLRuntime(other.mRunParams);
            }
            if (other.mResults != null)
            {
                // The results copy shares its marking wrappers with the source tool.
                this.mResults = new CogDLRuntimeResults(other.mResults);
            }

            if (other.mLastRunInputImage != null)
            {
                System.ICloneable cloneableLastRunInputImage = other.mLastRunInputImage as System.ICloneable;
                this.mLastRunInputImage = cloneableLastRunInputImage.Clone() as ICogImage;
            }
            if (other.mLastRunDiags != null)
            {
                this.mLastRunDiags = new List<ICogRecord>();
                foreach (ICogRecord src_rec in other.mLastRunDiags)
                {
                    System.ICloneable cloneable_rec = src_rec as System.ICloneable;
                    this.mLastRunDiags.Add(cloneable_rec.Clone() as ICogRecord);
                }
            }
        }
        #endregion

        #region Serialization
        // Deserialization constructor
        protected CogDLRuntimeTool(SerializationInfo info, StreamingContext context)
           : base(info, context)
        {
        }
        #endregion

        #region Public interface
        protected override object Clone()
        {
            return (new CogDLRuntimeTool(this));
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Full)]
        public CogDLRuntimeCurrentRecordConstants CurrentRecordEnable
        {
            get { return ((CogDLRuntimeCurrentRecordConstants)CurrentRecordEnable_); }
            set
            {
                // Only a real change raises events. SfCreateCurrentRecord asks the base class to
                // rebuild the current record.
                if ((int)value != CurrentRecordEnable_)
                {
                    CurrentRecordEnable_ = (int)value;
                    base.OnChanged(CogDLRuntimeTool.SfCurrentRecordEnable | CogToolBase.SfCreateCurrentRecord);
                }
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Full)]
        public CogDLRuntimeLastRunRecordConstants LastRunRecordEnable
        {
            get { return ((CogDLRuntimeLastRunRecordConstants)LastRunRecordEnable_); }
            set
            {
                // A change requests a last-run record rebuild, which reads the new flags.
                if ((int)value != LastRunRecordEnable_)
                {
                    LastRunRecordEnable_ = (int)value;
                    base.OnChanged(CogDLRuntimeTool.SfLastRunRecordEnable | CogToolBase.SfCreateLastRunRecord);
                }
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Full)]
        public CogDLRuntimeLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get { return ((CogDLRuntimeLastRunRecordDiagConstants)LastRunRecordDiagEnable_); }
            set
            {
                if ((int)value != LastRunRecordDiagEnable_)
                {
                    LastRunRecordDiagEnable_ = (int)value;
                    base.OnChanged(CogDLRuntimeTool.SfLastRunRecordDiagEnable | CogToolBase.SfCreateLastRunRecord);
                }
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.RunTime)]
        public ICogImage InputImage
        {
            get { return (this.mInputImage); }
            set
            {
                // Compared by reference, so assigning the same image again raises nothing even if
                // its pixels changed.
                if (!Object.ReferenceEquals(value, this.mInputImage))
                {
                    this.mInputImage = value;
                    this.OnChanged(CogDLRuntimeTool.SfInputImage | CogToolBase.SfCreateCurrentRecord);
                }
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.RunTime)]
        public CogDLRuntime RunParams
        {
            get { return (this.mRunParams); }
            set
            {
                if (!Object.ReferenceEquals(value, this.mRunParams))
                {
                    this.mRunParams = value;
                    // Raises SfRunParams alone; no record rebuild is requested.
                    this.OnChanged(CogDLRuntimeTool.SfRunParams);
                }
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.RunTime)]
        public CogDLRuntimeResults Results
        {
            get { return (this.mResults); }
        }

        protected override CogToolResultConstants InternalRun(ref String message)
        {
            // Results and caches are cleared before the input checks, so a run that throws for a
            // missing operator or image leaves no stale results behind.
            if (this.mResults != null)
            {
                this.mResults = null;
                this.OnChanged(CogDLRuntimeTool.SfResults);
            }

            this.ClearLastRunCache();
            this.CacheLastRunInputImage();
            this.OnChanged(CogToolBase.SfCreateLastRunRecord);

            if (this.mRunParams == null)
            {
                throw (new CogToolNoOperatorException());
            }

            if (this.mInputImage == null)
            {
                throw (new CogOperatorNoInputImageException());
            }

            ViDi2.ISample resultSample = null;
            try
            {
                // InternalExecute throws if no workspace is open or the selected stream is
                // missing. The finally block still disposes any sample that was obtained.
                resultSample = this.mRunParams.InternalExecute(this.mInputImage) as ViDi2.ISample;
                this.mResults = new CogDLRuntimeResults(resultSample.Markings);
                // Diagnostics are built before the sample is disposed, since they read its
                // markings and image.
                this.BuildLastRunDiags(resultSample);
            }
            finally
            {
                if (resultSample != null)
                {
                    resultSample.Dispose();
                }
                resultSample = null;
            }

            this.OnChanged(CogDLRuntimeTool.SfResults | CogToolBase.SfCreateLastRunRecord);

            // Every run that completes returns Accept; failures surface only as exceptions.
            return (CogToolResultConstants.Accept);
        }

        protected override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
        {
            if ((currentRecordEnable & (int)CogDLRuntimeCurrentRecordConstants.InputImage) != 0)
            {
                CogRecord irecInputImage = new CogRecord("InputImage", typeof(ICogImage), CogRecordUsageConstants.Input, false, this.mInputImage, "InputImage");
                newRecord.SubRecords.Add(irecInputImage);
            }

            return;
        }

        protected override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
        {
            // The cached image is added when either input-image or red score map diagnostics are
            // on, matching the cases in which CacheLastRunInputImage stores one.
            bool bIncludeInputImage = (lastRunRecordDiagEnable & (int)CogDLRuntimeLastRunRecordDiagConstants.InputImage) != 0;
            bool bIncludeRedScoreMaps = (lastRunRecordDiagEnable & (int)CogDLRuntimeLastRunRecordDiagConstants.RedScoreMaps) != 0;
            if (bIncludeInputImage || bIncludeRedScoreMaps)
            {
                CogRecord irecInputImage = new CogRecord("InputImage", typeof(ICogImage), CogRecordUsageConstants.Diagnostic, false, this.mLastRunInputImage, "InputImage");
                newRecord.SubRecords.Add(irecInputImage);
            }

            // Cached diagnostic records are added as they are; each record rebuild reuses the same
            // objects.
            if (this.mLastRunDiags != null)
            {
                foreach (ICogRecord diagRec in this.mLastRunDiags)
                {
                    newRecord.SubRecords.Add(diagRec);
                }
            }

            // Score maps are gated by the last-run record flags here, not the diagnostic flags.
            // Each red or high-detail red marking adds one record per non-null map; for example,
            // tool T with map M gives key T_RedScoreMap_M.
            if ((lastRunRecordEnable & (int)CogDLRuntimeLastRunRecordConstants.RedScoreMaps) != 0)
            {
                if (this.mResults != null)
                {
                    foreach (KeyValuePair<string, CogDLRuntimeMarking> resultsEntry in this.mResults)
                    {
                        CogDLRuntimeMarking marking = resultsEntry.Value;
                        if (marking.ToolType == CogDLRuntimeToolTypeConstants.Red ||
                            marking.ToolType == CogDLRuntimeToolTypeConstants.RedHighDetail)
                        {
                            foreach (ICogDLRuntimeView view in marking.Views)
                            {
                                CogDLRuntimeViewRed viewRed = view as CogDLRuntimeViewRed;
                                if (viewRed != null)
                                {
                                    foreach (CogDLRuntimeMap map in viewRed.ScoreMaps)
                                    {
                                        if (map.Data != null)
                                        {
                                            string recordKey = marking.ToolName + "_RedScoreMap_" + map.Name;
                                            CogRecord irec = new CogRecord(
                                                recordKey,
                                                typeof(CogImage16Grey),
                                                CogRecordUsageConstants.Result,
                                                false,
                                                map.Data,
                                                recordKey);
                                            newRecord.SubRecords.Add(irec);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Internal/private Implementation
        /// <summary>
        /// Tool flags start at the base class's next free bit, so they never overlap the base
        /// flags.
        /// </summary>
        private const long Sf0 = CogToolBase.SfNextSf << 0;  // = 32L

        public const long SfLastRunRecordEnable = CogDLRuntimeTool.Sf0 << 0;  // = 32L;
        public const long SfLastRunRecordDiagEnable = CogDLRuntimeTool.Sf0 << 1;  // = 64L;
        public const long SfCurrentRecordEnable = CogDLRuntimeTool.Sf0 << 2;  // = 128L;

        public const long SfRunParams = CogDLRuntimeTool.Sf0 << 3;  // = 256L;
        public const long SfInputImage = CogDLRuntimeTool.Sf0 << 4;  // = 512L;
        public const long SfResults = CogDLRuntimeTool.Sf0 << 5;  // = 1024L;

        new protected const long SfNextSf = CogDLRuntimeTool.Sf0 << 6;  // = 2048L;

        [CogSerializationOptions(CogSerializationOptionsConstants.InputImages)]
        private ICogImage mInputImage;

        /// <summary>
        /// Each tool gets its own CogDLRuntime, so RunParams starts non-null and Closed until a
        /// file is opened.
        /// </summary>
        private CogDLRuntime mRunParams = new CogDLRuntime();

        [CogSerializationOptions(CogSerializationOptionsConstants.Results)]
        private CogDLRuntimeResults mResults;


        // Diags cache

        [CogSerializationOptions(CogSerializationOptionsConstants.Results)]
        private ICogImage mLastRunInputImage;

        [CogSerializationOptions(CogSerializationOptionsConstants.Results)]
        private List<ICogRecord> mLastRunDiags;

        private void ClearLastRunCache()
        {
            this.mLastRunInputImage = null;
            this.mLastRunDiags = null;
            return;
        }

        private void CacheLastRunInputImage()
        {
            if (this.mInputImage == null)
            {
                return;
            }

            bool includeRedScoreMaps = (this.LastRunRecordDiagEnable_ & (int)CogDLRuntimeLastRunRecordDiagConstants.RedScoreMaps) != 0;

            // With input-image diagnostics on, the input is kept by reference. When only score
            // maps need it, a clone is kept, and only if the image is cloneable. With neither, no
            // image is cached.
            if ((this.LastRunRecordDiagEnable_ & (int)CogDLRuntimeLastRunRecordDiagConstants.InputImage) != 0)
            {
                this.mLastRunInputImage = this.mInputImage;    // Potential huge savings if we don't have to make a copy
            }
            else if (includeRedScoreMaps)
            {
                System.ICloneable cloneableInputImg = this.mInputImage as System.ICloneable;
                if (cloneableInputImg != null)
                {
                    this.mLastRunInputImage = cloneableInputImg.Clone() as ICogImage;
                }
            }

            return;
        }

        /// <summary>
        /// Recursively rebuilds the record tree as new CogRecord objects. Content is assigned by
        /// reference, so images and graphics are shared with the source record.
        /// </summary>
        private ICogRecord RecordShallowCopy(ICogRecord srcRec)
        {
            if (srcRec == null)
            {
                return (null);
            }

            CogRecord dstRec = new CogRecord();

            dstRec.RecordKey = srcRec.RecordKey;
            dstRec.Annotation = srcRec.Annotation;
            dstRec.RecordUsage = srcRec.RecordUsage;
            dstRec.ContentType = srcRec.ContentType;
            dstRec.ContentMutable = srcRec.ContentMutable;
            dstRec.Content = srcRec.Content;
            // i holds the sub-record count, read once before the loop.
            for (int i = srcRec.SubRecords.Count, j = 0; j < i; ++j)
            {
                dstRec.SubRecords.Add(RecordShallowCopy(srcRec.SubRecords[j]));
            }
            return (dstRec);
        }

        private void BuildLastRunDiags(object aSample)
        {
            // With RedToolDetail set, red records are built even when RedTool is off.
            ViDi2.ISample sample = aSample as ViDi2.ISample;
            bool includeRedDiags =
                (this.LastRunRecordDiagEnable_ & (int)CogDLRuntimeLastRunRecordDiagConstants.RedTool) != 0;
            bool includeRedDetailDiags =
                (this.LastRunRecordDiagEnable_ & (int)CogDLRuntimeLastRunRecordDiagConstants.RedToolDetail) != 0;
            bool includeGreenDiags =
                (this.LastRunRecordDiagEnable_ & (int)CogDLRuntimeLastRunRecordDiagConstants.GreenTool) != 0;
            bool includeBlueDiags =
                (this.LastRunRecordDiagEnable_ & (int)CogDLRuntimeLastRunRecordDiagConstants.BlueTool) != 0;


            this.mLastRunDiags = new List<ICogRecord>();
            foreach (KeyValuePair<string, ViDi2.IMarking> entry in sample.Markings)
            {
                ViDi2.IMarking marking = entry.Value;
                string toolName = marking.ToolName;
                string toolType = marking.ToolType.ToString();
                // For example, tool T of type X gives the record key T_X.
                string recordKey = toolName + "_" + toolType;
                // Each marking adds at most one record: types are tried in the order red, green,
                // blue, and the first enabled match continues to the next marking.
                if ((includeRedDiags || includeRedDetailDiags))
                {
                    ViDi2.IRedMarking redMarking = marking as ViDi2.IRedMarking;
                    if (redMarking != null)
                    {
                        // includeRedDetailDiags controls whether the red record includes detail
                        // content.
                        ViDi2.VisionPro.RedToolRecord redRec = new ViDi2.VisionPro.RedToolRecord(
                            redMarking, sample.Image, recordKey, includeRedDetailDiags);

                        // Same visibility values that NI uses in standard applications
                        redRec.SetDefectOutlineGraphicsVisibility(true);
                        redRec.SetHeatMapGraphicsVisibility(true);
                        // The shallow copy is cached rather than the tool record itself. Its
                        // Content still points at the same objects.
                        ICogRecord iRecShallow = this.RecordShallowCopy(redRec);
                        this.mLastRunDiags.Add(iRecShallow);
                        continue;
                    }
                }

                if (includeGreenDiags)
                {
                    ViDi2.IGreenMarking gm =  marking as ViDi2.IGreenMarking;
                    if (gm != null)
                    {
                        ViDi2.VisionPro.GreenToolRecord greenRec = new ViDi2.VisionPro.GreenToolRecord(
                            gm, sample.Image, recordKey);
                        ICogRecord iRecShallow = this.RecordShallowCopy(greenRec);
                        this.mLastRunDiags.Add(iRecShallow);
                        continue;
                    }
                }

                if (includeBlueDiags)
                {
                    ViDi2.IBlueMarking bm = marking as ViDi2.IBlueMarking;
                    if (bm != null)
                    {
                        // Same visibility values that NI uses in standard applications
                        ViDi2.VisionPro.BlueToolRecord blueRec = new ViDi2.VisionPro.BlueToolRecord(
                            bm, sample.Image, recordKey);
                        // Feature and model graphics are both switched on before the blue record
                        // is copied.
                        blueRec.SetFeatureGraphicsVisibility(true);
                        blueRec.SetModelGraphicsVisibility(true);

                        ICogRecord iRecShallow = this.RecordShallowCopy(blueRec);
                        this.mLastRunDiags.Add(iRecShallow);
                    }
                }
            }
        }


        #endregion
    }
}
