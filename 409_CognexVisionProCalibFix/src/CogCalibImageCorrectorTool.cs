/*
 * Wraps a calibration image corrector so it can run as a VisionPro tool, turning an input image
 * into a corrected image with the help of a trained corrector and run parameters. InternalRun
 * checks the inputs, calls the corrector's Execute, and then CacheLastRunData stores the space
 * names, transforms, mask and input image that InternalCreateLastRunRecord later reads to build
 * the last-run record. InternalCreateCurrentRecord builds records for the input, training and
 * corrected training images and decorates them with coordinate axes graphics. Two interactive
 * adjustment axes are built once and reused; dragging them writes origin and rotation back into
 * the corrector, and any change event from the corrector discards them so they are rebuilt. A run
 * must come before the last-run record is built, because that record reads only the cached
 * last-run fields.
 */
namespace Cognex.VisionPro.CalibFix
{
    /// <summary>
    /// A wrapper around CogCalibImageCorrector
    /// </summary>
    [System.Serializable()]
    [Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminal(0, "CorrectedImage", "CorrectedImage")]
    [Cognex.VisionPro.Implementation.CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
    [Cognex.VisionPro.Implementation.CogDefaultToolInputTerminal(1, "Corrector.UncorrectedRootFromRawCorrectedTransform", "Corrector.UncorrectedRootFromRawCorrectedTransform")]
    [System.ComponentModel.Editor("Cognex.VisionPro.CalibFix.CogCalibImageCorrectorEditV2, Cognex.VisionPro.CalibFix.Controls " +
        ", Version=87.0.0.0 " +
        ", Culture=neutral" +
        ", PublicKeyToken=ef0f902af9dee505",
        "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"
        )]
    public class CogCalibImageCorrectorTool : Cognex.VisionPro.Implementation.CogToolBase
    {
        /// <summary>
        /// Private flag that has the same bit value, 0x20, as SfLastRunRecordEnable.
        /// </summary>
        private const long Sf0 = 0x00000020;
        /// <summary>
        /// State flags passed to OnChanged. Each one is a distinct bit, so several can be OR-ed
        /// into one notification, for example SfInputImage | SfCreateCurrentRecord.
        /// </summary>
        public const long SfLastRunRecordEnable = 0x0000020L;
        public const long SfLastRunRecordDiagEnable = 0x0000040L;
        public const long SfCurrentRecordEnable = 0x0000080L;
        public const long SfCorrector = 0x00000100L;
        public const long SfRunParams = 0x00000200L;
        public const long SfInputImage = 0x00000400L;
        public const long SfCorrectedImage = 0x00000800L;

        /// <summary>
        /// One bit above SfCorrectedImage (0x800 shifted left once gives 0x1000). Because it is
        /// protected, a subclass can start its own flags here without overlapping the ones above.
        /// </summary>
        protected const long SfNextSf = 0x00001000L;

        /// <summary>
        /// Constructor
        /// </summary>
        protected CogCalibImageCorrectorTool(System.Runtime.Serialization.SerializationInfo info,
                       System.Runtime.Serialization.StreamingContext ctxt)
            : base(info, ctxt)
        {
            // The base constructor restores the serialized fields. The handler is attached again
            // here so that changes to the restored corrector once more discard the adjustment
            // graphics and request a new current record. The adjustment fields are NonSerialized,
            // so they start out null and are rebuilt later.
            if (pImageCorrectorOperator != null)
            {
                pImageCorrectorOperator.Changed += new Cognex.VisionPro.CogChangedEventHandler(this.OnImageCorrectorOperatorChanged);
            }
        }

        /// <summary>
        /// Copy constructor used by Clone. The corrector and run parameters are copied through
        /// their own copy constructors. Every image is copied with CopyPixels, so the new tool has
        /// its own images instead of the other tool's. The adjustment graphics are not copied; they
        /// stay null until the next current record builds them.
        /// </summary>
        public CogCalibImageCorrectorTool(CogCalibImageCorrectorTool other)
            : base(other)
        {
            if (other == null) throw new System.ArgumentNullException("other");

            // Each source field is read once into a local, and only non-null values are copied. A
            // null field in the other tool stays null here.
            CogCalibImageCorrector pOpTemp = other.pImageCorrectorOperator;
            if (pOpTemp != null)
            {
                pImageCorrectorOperator = new CogCalibImageCorrector(pOpTemp);
                // The handler is attached to the new copy, not to the other tool's corrector, so
                // edits to the original do not affect this tool's graphics.
                pImageCorrectorOperator.Changed += new Cognex.VisionPro.CogChangedEventHandler(this.OnImageCorrectorOperatorChanged);
            }

            CogCalibImageCorrectorRunParams pRunParamsTemp = other.pRunParams;
            if (pRunParamsTemp != null)
            {
                pRunParams = new CogCalibImageCorrectorRunParams(pRunParamsTemp);
            }

            Cognex.VisionPro.ICogImage pInputImageTemp = other.pInputImage;
            if (pInputImageTemp != null)
            {
                pInputImage = pInputImageTemp.CopyBase(Cognex.VisionPro.CogImageCopyModeConstants.CopyPixels);
            }

            Cognex.VisionPro.ICogImage pCorrectedImageTemp = other.pCorrectedImage;
            if (pCorrectedImageTemp != null)
            {
                pCorrectedImage = pCorrectedImageTemp.CopyBase(Cognex.VisionPro.CogImageCopyModeConstants.CopyPixels);
            }

            Cognex.VisionPro.ICogImage pLastRun_InputImageTemp = other.pLastRun_InputImage;
            if (pLastRun_InputImageTemp != null)
            {
                pLastRun_InputImage = pLastRun_InputImageTemp.CopyBase(Cognex.VisionPro.CogImageCopyModeConstants.CopyPixels);
            }

            // The "as" cast gives null if the copied object is not a CogImage8Grey, which leaves
            // the mask field null.
            Cognex.VisionPro.CogImage8Grey pLastMask = other.pLastRun_CorrectedImageMask;
            if (pLastMask != null)
            {
                this.pLastRun_CorrectedImageMask = pLastMask.CopyBase(Cognex.VisionPro.CogImageCopyModeConstants.CopyPixels) as Cognex.VisionPro.CogImage8Grey;
            }

            // Strings are immutable, so sharing them is harmless. The two transforms are assigned
            // by reference, so both tools hold the same transform objects.
            pLastRun_CorrectedName = other.pLastRun_CorrectedName;
            pLastRun_UncorrectedName = other.pLastRun_UncorrectedName;
            pLastRun_InputUncorrectedName = other.pLastRun_InputUncorrectedName;
            pLastRun_CorrectedPelFromUncorrected = other.pLastRun_CorrectedPelFromUncorrected;
            pLastRun_UncorrectedFromCorrected = other.pLastRun_UncorrectedFromCorrected;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CogCalibImageCorrectorTool()
        {
            // A new tool starts with its own corrector, with this tool subscribed to its Changed
            // event, and with default run parameters.
            pImageCorrectorOperator = new CogCalibImageCorrector();
            pImageCorrectorOperator.Changed += new Cognex.VisionPro.CogChangedEventHandler(this.OnImageCorrectorOperatorChanged);
            pRunParams = new CogCalibImageCorrectorRunParams();
            // Default current-record flags. UncorrectedAxes, TrainingImagesUncorrectedAxes and
            // ScratchCorrectedAxes are left off. This set must match the DefaultValue attribute on
            // CurrentRecordEnable.
            CurrentRecordEnable_ = (int)(
                CogCalibImageCorrectorCurrentRecordConstants.InputImage |
                CogCalibImageCorrectorCurrentRecordConstants.CorrectedAxes |
                CogCalibImageCorrectorCurrentRecordConstants.TrainingImage |
                CogCalibImageCorrectorCurrentRecordConstants.TrainingImagesCorrectedAxes |
                CogCalibImageCorrectorCurrentRecordConstants.CorrectedTrainingImage |
                CogCalibImageCorrectorCurrentRecordConstants.CorrectedTrainingImageDestinationRectangle |
                CogCalibImageCorrectorCurrentRecordConstants.CorrectedTrainingImageMask);
            // CacheLastRunData reads LastRunLastRunRecordDiagEnable_, not
            // LastRunRecordDiagEnable_. Both start with only the CorrectedAxes bit set.
            LastRunRecordEnable_ = (int)CogCalibImageCorrectorLastRunRecordConstants.CorrectedImage;
            LastRunRecordDiagEnable_ = (int)CogCalibImageCorrectorLastRunRecordDiagConstants.CorrectedAxes;
            LastRunLastRunRecordDiagEnable_ = (int)CogCalibImageCorrectorLastRunRecordDiagConstants.CorrectedAxes;
        }

        /// <summary>
        /// Designers compare against this value to decide whether the property differs from its
        /// default, so it must stay the same as the flags set in the parameterless constructor.
        /// </summary>
        [System.ComponentModel.DefaultValue((
            CogCalibImageCorrectorCurrentRecordConstants.InputImage |
            CogCalibImageCorrectorCurrentRecordConstants.CorrectedAxes |
            CogCalibImageCorrectorCurrentRecordConstants.TrainingImage |
            CogCalibImageCorrectorCurrentRecordConstants.TrainingImagesCorrectedAxes |
            CogCalibImageCorrectorCurrentRecordConstants.CorrectedTrainingImage |
            CogCalibImageCorrectorCurrentRecordConstants.CorrectedTrainingImageDestinationRectangle |
            CogCalibImageCorrectorCurrentRecordConstants.CorrectedTrainingImageMask
            ))]
        [Cognex.VisionPro.Implementation.CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.Expert)]
        public CogCalibImageCorrectorCurrentRecordConstants CurrentRecordEnable
        {
            get
            { return (CogCalibImageCorrectorCurrentRecordConstants)(CurrentRecordEnable_); }

            set
            {
                // The change is raised only when the flags really differ. SfCreateCurrentRecord is
                // included so that the current record is rebuilt with the new selection.
                if ((int)value != (CurrentRecordEnable_))
                {
                    CurrentRecordEnable_ = (int)value;
                    OnChanged(SfCurrentRecordEnable | SfCreateCurrentRecord);
                }
            }
        }

        [System.ComponentModel.DefaultValue(CogCalibImageCorrectorLastRunRecordConstants.CorrectedImage)]
        [Cognex.VisionPro.Implementation.CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.Expert)]
        public CogCalibImageCorrectorLastRunRecordConstants LastRunRecordEnable
        {
            get
            { return (CogCalibImageCorrectorLastRunRecordConstants)(LastRunRecordEnable_); }
            set
            {
                // A change here also raises SfCreateLastRunRecord, so the last-run record is
                // rebuilt from the data already cached.
                if (((int)value) != LastRunRecordEnable_)
                {
                    LastRunRecordEnable_ = (int)value;
                    OnChanged(SfLastRunRecordEnable | SfCreateLastRunRecord);
                }
            }
        }

        [System.ComponentModel.DefaultValue(CogCalibImageCorrectorLastRunRecordDiagConstants.CorrectedAxes)]
        [Cognex.VisionPro.Implementation.CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.Expert)]
        public CogCalibImageCorrectorLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get
            { return (CogCalibImageCorrectorLastRunRecordDiagConstants)(LastRunRecordDiagEnable_); }
            set
            {
                // Only SfLastRunRecordDiagEnable is raised here, without SfCreateLastRunRecord.
                if (((int)value) != LastRunRecordDiagEnable_)
                {
                    LastRunRecordDiagEnable_ = (int)value;
                    OnChanged(SfLastRunRecordDiagEnable);
                }
            }
        }

        [Cognex.VisionPro.Implementation.CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.Beginner)]
        public Cognex.VisionPro.ICogImage InputImage
        {
            get
            {
                return pInputImage;
            }
            set
            {
                // Comparing through the interface compares references. Assigning the same image
                // object again raises nothing, even if its pixels have changed in the meantime.
                if (value != (Cognex.VisionPro.ICogImage)pInputImage)
                {
                    pInputImage = (Cognex.VisionPro.ICogImage)value;
                    OnChanged(SfInputImage | SfCreateCurrentRecord);
                }
            }
        }

        [Cognex.VisionPro.Implementation.CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.Beginner)]
        public CogCalibImageCorrectorRunParams RunParams
        {
            get
            {
                return pRunParams;
            }

            set
            {
                // Replacing the run-parameters object raises SfRunParams and asks for a new
                // current record.
                if (value != (CogCalibImageCorrectorRunParams)pRunParams)
                {
                    pRunParams = (CogCalibImageCorrectorRunParams)value;
                    OnChanged(SfRunParams | SfCreateCurrentRecord);
                }
            }
        }

        [Cognex.VisionPro.Implementation.CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.Expert)]
        public CogCalibImageCorrector Corrector
        {
            get
            {
                return pImageCorrectorOperator;
            }

            set
            {
                // The order matters. The handler is detached from the old corrector first, then
                // the corrector is swapped and the adjustment graphics are dropped, because they
                // were built from the old corrector's origin and rotation. Null is accepted here,
                // but InternalRun then throws CogToolNoOperatorException.
                CogCalibImageCorrector pOp = pImageCorrectorOperator;
                if (value != (CogCalibImageCorrector)pOp)
                {
                    if (pOp != null) // previous operator (detach)
                    {
                        // A newly created delegate removes the existing subscription, because
                        // delegates compare equal when their target and method are the same.
                        pImageCorrectorOperator.Changed -= new Cognex.VisionPro.CogChangedEventHandler(this.OnImageCorrectorOperatorChanged);
                    }

                    pImageCorrectorOperator = value;
                    // The adjusters must be dropped before the new corrector is attached.
                    // Otherwise a later drag would write values computed with the old corrector's
                    // transforms into the new one.
                    freeAllIRGraphics_();
 
                    if (pImageCorrectorOperator != null) // follow new operator (attach)
                    {
                        pImageCorrectorOperator.Changed += new Cognex.VisionPro.CogChangedEventHandler(this.OnImageCorrectorOperatorChanged);
                    }

                    OnChanged(SfCorrector | SfCreateCurrentRecord);
                }
            }
        }

        [Cognex.VisionPro.Implementation.CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.Beginner)]
        public Cognex.VisionPro.ICogImage CorrectedImage
        {
            get
            {
                // Set only by InternalRun. It is null before the first run, and also after a run
                // that throws, because InternalRun clears it before validating its inputs.
                return pCorrectedImage;
            }
        }

        public override object Clone()
        {
            // A clone is built by the copy constructor, so it gets its own corrector, run
            // parameters and image copies.
            return new CogCalibImageCorrectorTool(this);
        }

        public override void Run()
        {
            base.Run();
        }

        /// <summary>
        /// Adds up to three top-level subrecords: InputImage, TrainingImage and
        /// CorrectedTrainingImage. Each one is added whenever its flag is set, even when its image
        /// is null. Axes children are added only when the image exists and their own flag is also
        /// set.
        /// </summary>
        protected override void InternalCreateCurrentRecord(Cognex.VisionPro.ICogRecord newRecord, int currentRecordEnable)
        {
            if ((currentRecordEnable & (int)CogCalibImageCorrectorCurrentRecordConstants.InputImage) != 0)
            {
                Cognex.VisionPro.Implementation.CogRecord pInputRecord = new Cognex.VisionPro.Implementation.CogRecord(
                        strInputImageKey,         // node key
                        typeof(Cognex.VisionPro.CogImage8Grey), // record type
                        Cognex.VisionPro.CogRecordUsageConstants.Diagnostic, // record usage
                        false,              // don't show graphics box for the result group record from the tool
                        pInputImage,        // content object
                        Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkStrInputImage)); // annotation string
                // The input record is added even when pInputImage is null, so the record tree
                // keeps the same shape before an image is supplied.
                newRecord.SubRecords.Add(pInputRecord);

                if ((pInputImage != null) &&
                    ((currentRecordEnable & (int)CogCalibImageCorrectorCurrentRecordConstants.UncorrectedAxes) != 0))
                {
                    // With no space name and no transform, these axes keep the default placement
                    // of a new CogCoordinateAxes.
                    addAxesRecord(pInputRecord,
                        AxesType.Uncorrected,
                        RecordType.CurrentRecord, strUncorrectedAxes,
                        CogRecordUsageConstants.Diagnostic, null, null);
                }

                if ((pInputImage != null) &&
                    (pImageCorrectorOperator != null) &&
                    ((currentRecordEnable & (int)CogCalibImageCorrectorCurrentRecordConstants.CorrectedAxes) != 0))
                {
                    // The corrected axes are placed by the corrector's computed
                    // uncorrected-root-from-corrected transform. addAxesRecord uses the linear
                    // approximation of that transform at (0,0). If the corrector returns null,
                    // this node is skipped.
                    Cognex.VisionPro.ICogTransform2D pCorrectedRootFromUncorrectedTransform = pImageCorrectorOperator.GetComputedUncorrectedRootFromCorrectedTransform();
                    if (pCorrectedRootFromUncorrectedTransform != null)
                    {
                        addAxesRecord(
                            pInputRecord,
                            AxesType.Corrected,
                            RecordType.CurrentRecord, strCorrectedAxes,
                            CogRecordUsageConstants.Input | CogRecordUsageConstants.Diagnostic, null, pCorrectedRootFromUncorrectedTransform);
                    }
                }
            }

            if ((currentRecordEnable & (int)CogCalibImageCorrectorCurrentRecordConstants.TrainingImage) != 0)
            {
                Cognex.VisionPro.ICogImage pTrainingImage = null;
                // The training-image record is still added when there is no corrector or no
                // training image. In that case its content is null and it gets no axes.
                if ((pImageCorrectorOperator != null) && (pImageCorrectorOperator.TrainingImage != null))
                {
                    pTrainingImage = pImageCorrectorOperator.TrainingImage;
                }

                Cognex.VisionPro.Implementation.CogRecord pTrainingRecord = new Cognex.VisionPro.Implementation.CogRecord(
                        strTrainingImageKey,         // node key
                        typeof(Cognex.VisionPro.CogImage8Grey), // record type
                        CogRecordUsageConstants.Diagnostic, // record usage
                        false,              // don't show graphics box for the result group record from the tool
                        pTrainingImage,        // content object
                        Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.CalibFix.Resources.CogCalibFixPlusResourceKeys), Cognex.VisionPro.CalibFix.Resources.CogCalibFixPlusResourceKeys.RkStrTrainingImage)); // annotation string

                newRecord.SubRecords.Add(pTrainingRecord);

                if (pTrainingImage != null)
                {
                    if ((currentRecordEnable & (int)CogCalibImageCorrectorCurrentRecordConstants.TrainingImagesUncorrectedAxes) != 0)
                    {
                        addAxesRecord(
                            pTrainingRecord,
                            AxesType.Uncorrected,
                            RecordType.CurrentRecord, strUncorrectedAxes,
                            CogRecordUsageConstants.Diagnostic, null, null);
                    }

                    // The ScratchCorrectedAxes flag controls the raw-corrected axes. They are
                    // placed on the training image by the corrector's
                    // UncorrectedRootFromRawCorrectedTransform.
                    if ((pImageCorrectorOperator != null) &&
                        ((currentRecordEnable & (int)CogCalibImageCorrectorCurrentRecordConstants.ScratchCorrectedAxes) != 0))
                    {
                        Cognex.VisionPro.ICogTransform2D pCorrectedRootFromUncorrectedTransform = pImageCorrectorOperator.UncorrectedRootFromRawCorrectedTransform;
                        if (pCorrectedRootFromUncorrectedTransform != null)
                        {
                            addAxesRecord(
                                pTrainingRecord,
                                AxesType.RawCorrected,
                                RecordType.CurrentRecord, strRawCorrectedAxes,
                                CogRecordUsageConstants.Input | CogRecordUsageConstants.Diagnostic, null, pCorrectedRootFromUncorrectedTransform);
                        }
                    }

                    // The interactive corrected-axes adjuster is built once and then reused for
                    // each later current record. It is rebuilt only when either cached field is
                    // null, and freeAllIRGraphics_ clears both fields.
                    if ((pImageCorrectorOperator != null) &&
                        (pImageCorrectorOperator.UncorrectedRootFromRawCorrectedTransform != null) &&
                        ((currentRecordEnable & (int)CogCalibImageCorrectorCurrentRecordConstants.TrainingImagesCorrectedAxes) != 0))
                    {
                        Cognex.VisionPro.ICogTransform2D pTransform = pImageCorrectorOperator.UncorrectedRootFromRawCorrectedTransform;
                        if (m_pCompositeTrainingAdj == null ||
                            m_pTrainingAdj == null)
                        {
                            // The old composite and the old adjuster, together with its handler,
                            // are cleared before new ones are built, so no stale adjuster can keep
                            // writing into the corrector.
                            m_pCompositeTrainingAdj = null;
                            resetTrainingAdj();

                            Cognex.VisionPro.CogCoordinateAxes pTempAdj = new Cognex.VisionPro.CogCoordinateAxes();
                            double dRootX = pImageCorrectorOperator.CorrectedOriginX;
                            double dRootY = pImageCorrectorOperator.CorrectedOriginY;
                            double dRootRot = pImageCorrectorOperator.CorrectedXAxisRotation;
                            bool bSwap = pImageCorrectorOperator.SwapCorrectedHandedness;
                            CogCalibImageCorrectorAdjustmentSpaceConstants originSpace = pImageCorrectorOperator.CorrectedOriginSpace;
                            CogCalibImageCorrectorAdjustmentSpaceConstants rotationSpace = pImageCorrectorOperator.CorrectedXAxisRotationSpace;
                            // Converts the corrector's stored origin and rotation into
                            // raw-corrected space, where the adjuster lives. pTempTransform is the
                            // inverse of UncorrectedRootFromRawCorrected. When both spaces are
                            // already RawCorrected, the stored values are used unchanged.
                            if (originSpace != CogCalibImageCorrectorAdjustmentSpaceConstants.RawCorrected
                                || rotationSpace != CogCalibImageCorrectorAdjustmentSpaceConstants.RawCorrected)
                            {
                                Cognex.VisionPro.ICogTransform2D pTempTransform = pTransform.InvertBase();
                                if (rotationSpace != CogCalibImageCorrectorAdjustmentSpaceConstants.RawCorrected)
                                {
                                    double dUncorrTempX;
                                    double dUncorrTempY;
                                    if (originSpace == CogCalibImageCorrectorAdjustmentSpaceConstants.RawCorrected)
                                    {
                                        // The rotation is stored in uncorrected space, so the
                                        // point where its angle is mapped must also be in
                                        // uncorrected space. An origin stored in raw-corrected
                                        // space is mapped there first.
                                        pTransform.MapPoint(dRootX, dRootY, out dUncorrTempX, out dUncorrTempY);
                                    }
                                    else
                                    {
                                        dUncorrTempX = dRootX;
                                        dUncorrTempY = dRootY;
                                    }
                                    // Because the mapping is not linear, how it maps an angle
                                    // depends on position. The angle is therefore mapped through
                                    // the linear approximation of the inverse transform at the
                                    // origin's uncorrected location.
                                    dRootRot = pTempTransform.LinearTransform(dUncorrTempX, dUncorrTempY).MapAngle(dRootRot);
                                }
                                if (originSpace != CogCalibImageCorrectorAdjustmentSpaceConstants.RawCorrected)
                                {
                                    // The origin is converted after the rotation step, because
                                    // that step needs the origin as stored. Doing it earlier would
                                    // take the linear approximation at the wrong point.
                                    pTempTransform.MapPoint(dRootX, dRootY, out dRootX, out dRootY);
                                }
                            }

                            // initAdj styles the axes as yellow, interactive and in the "$" space.
                            // It sets the converted origin and rotation and flips the Y axis when
                            // handedness is swapped.
                            initAdj(pTempAdj, dRootX, dRootY, dRootRot, bSwap);
                            m_pTrainingAdj = pTempAdj;
                            if (m_pTrainingAdj != null)
                            {
                                // Subscribing here lets drags of this adjuster flow back into the
                                // corrector through OnTrainingAdjAxesChanged.
                                m_pTrainingAdj.Changed += new CogChangedEventHandler(OnTrainingAdjAxesChanged);
                            }

                            CogCompositeShape pTempCompositeShape = new CogCompositeShape();
                            m_pCompositeTrainingAdj = pTempCompositeShape;
                            pTempCompositeShape.Interactive = true;
                            // The composite's parent-from-child transform is the linear
                            // approximation of UncorrectedRootFromRawCorrected at the adjuster's
                            // raw-corrected origin. This places the raw-space axes onto the
                            // training image.
                            m_pCompositeTrainingAdj.ParentFromChildTransform = pTransform.LinearTransform(dRootX, dRootY);
                            m_pCompositeTrainingAdj.CompositionMode = CogCompositeShapeCompositionModeConstants.Append;
                            m_pCompositeTrainingAdj.Shapes.Clear();
                            m_pCompositeTrainingAdj.Shapes.Add(m_pTrainingAdj);
                        }
                        // A new record is added on every call, but its content is the cached
                        // composite, so the user's adjuster is kept across record rebuilds.
                        pTrainingRecord.SubRecords.Add(new Cognex.VisionPro.Implementation.CogRecord(
                            strCorrectedAxes,
                            typeof(CogCoordinateAxes),
                            CogRecordUsageConstants.Result,
                            false,
                            m_pCompositeTrainingAdj,
                            strCorrectedAxes));
                    }
                }
            }

            if ((currentRecordEnable & (int)CogCalibImageCorrectorCurrentRecordConstants.CorrectedTrainingImage) != 0)
            {
                // As with the training image, this record is added even when there is no corrected
                // training image, and then it has null content and no children.
                Cognex.VisionPro.ICogImage pCorrectedTrainingImage = null;
                if ((pImageCorrectorOperator != null) && (pImageCorrectorOperator.CorrectedTrainingImage != null))
                {
                    pCorrectedTrainingImage = pImageCorrectorOperator.CorrectedTrainingImage;
                }

                Cognex.VisionPro.Implementation.CogRecord pCorrectedTrainingRecord = new Cognex.VisionPro.Implementation.CogRecord(
                        strCorrectedTrainingImageKey,         // node key
                        typeof(Cognex.VisionPro.CogImage8Grey), // record type
                        Cognex.VisionPro.CogRecordUsageConstants.Input | Cognex.VisionPro.CogRecordUsageConstants.Diagnostic, // record usage
                        false,              // don't show graphics box for the result group record from the tool
                        pCorrectedTrainingImage,        // content object
                        Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.CalibFix.Resources.CogCalibFixPlusResourceKeys),
                                              Cognex.VisionPro.CalibFix.Resources.CogCalibFixPlusResourceKeys.RkStrCorrectedTrainingImage)); // annotation string
                newRecord.SubRecords.Add(pCorrectedTrainingRecord);

                // pCorrTransform is computed only when one of the three training-axes flags is
                // set. It is null when there is no corrector, no training image, or no transform
                // from the corrector.
                Cognex.VisionPro.ICogTransform2D pCorrTransform = null;
                // The destination rectangle may have padding around the training image
                if ((pCorrectedTrainingImage != null) &&
                    ((currentRecordEnable & (
                    (int)CogCalibImageCorrectorCurrentRecordConstants.TrainingImagesUncorrectedAxes |
                    (int)CogCalibImageCorrectorCurrentRecordConstants.TrainingImagesCorrectedAxes |
                    (int)CogCalibImageCorrectorCurrentRecordConstants.ScratchCorrectedAxes
                    )) != 0))
                {
                    pCorrTransform = getCorrectedRootFromUncorrected();
                }

                Cognex.VisionPro.ICogTransform2D pCombinedTransform = null;
                // pCombinedTransform chains pCorrTransform with UncorrectedRootFromRawCorrected,
                // so quantities in raw-corrected space can be drawn on the corrected training
                // image. The corrector is not null here, because pCorrTransform is non-null only
                // when a corrector exists.
                if ((pCorrTransform != null) &&
                    ((currentRecordEnable & (
                    (int)CogCalibImageCorrectorCurrentRecordConstants.TrainingImagesCorrectedAxes |
                    (int)CogCalibImageCorrectorCurrentRecordConstants.ScratchCorrectedAxes
                    )) != 0))
                {
                    Cognex.VisionPro.ICogTransform2D pUncorrectedFromCorrected = pImageCorrectorOperator.UncorrectedRootFromRawCorrectedTransform;
                    pCombinedTransform = pCorrTransform.ComposeBase(pUncorrectedFromCorrected);
                }

                if ((pCorrectedTrainingImage != null) &&
                    (pCorrTransform != null) &&
                    ((currentRecordEnable & (int)CogCalibImageCorrectorCurrentRecordConstants.TrainingImagesUncorrectedAxes) != 0))
                {
                    // The uncorrected axes on the corrected training image are placed by the
                    // linear approximation of pCorrTransform at (0,0).
                    addAxesRecord(pCorrectedTrainingRecord,
                        AxesType.Uncorrected,
                        RecordType.CurrentRecord, strUncorrectedAxes,
                        CogRecordUsageConstants.Diagnostic,
                        null, pCorrTransform);
                }

                if (pCombinedTransform != null)
                {
                    if ((currentRecordEnable & (int)CogCalibImageCorrectorCurrentRecordConstants.TrainingImagesCorrectedAxes) != 0)
                    {
                        // Same lazy build-and-reuse pattern as the training-image adjuster, but
                        // with its own cached fields and handler. The two adjusters can exist at
                        // the same time and are independent of each other.
                        if (m_pCompositeCorrectedTrainingAdj == null ||
                            m_pCorrectedTrainingAdj == null)
                        {
                            m_pCompositeCorrectedTrainingAdj = null;
                            resetCorrectedTrainingAdj();

                            Cognex.VisionPro.CogCoordinateAxes pTempAdj = new Cognex.VisionPro.CogCoordinateAxes();
                            double dRootX = pImageCorrectorOperator.CorrectedOriginX;
                            double dRootY = pImageCorrectorOperator.CorrectedOriginY;
                            double dRootRot = pImageCorrectorOperator.CorrectedXAxisRotation;
                            bool bSwap = pImageCorrectorOperator.SwapCorrectedHandedness;
                            CogCalibImageCorrectorAdjustmentSpaceConstants originSpace = pImageCorrectorOperator.CorrectedOriginSpace;
                            CogCalibImageCorrectorAdjustmentSpaceConstants rotationSpace = pImageCorrectorOperator.CorrectedXAxisRotationSpace;
                            // Same conversion of origin and rotation into raw-corrected space as
                            // for the training-image adjuster. pTempTransform is the inverse of
                            // the corrector's UncorrectedRootFromRawCorrectedTransform.
                            if (originSpace != CogCalibImageCorrectorAdjustmentSpaceConstants.RawCorrected
                                || rotationSpace != CogCalibImageCorrectorAdjustmentSpaceConstants.RawCorrected)
                            {
                                Cognex.VisionPro.ICogTransform2D pCorrectedFromRawCorrected = pImageCorrectorOperator.UncorrectedRootFromRawCorrectedTransform;
                                Cognex.VisionPro.ICogTransform2D pTempTransform = pCorrectedFromRawCorrected.InvertBase();
                                if (rotationSpace != CogCalibImageCorrectorAdjustmentSpaceConstants.RawCorrected)
                                {
                                    double dUncorrTempX;
                                    double dUncorrTempY;
                                    if (originSpace == CogCalibImageCorrectorAdjustmentSpaceConstants.RawCorrected)
                                    {
                                        pCorrectedFromRawCorrected.MapPoint(dRootX, dRootY, out dUncorrTempX, out dUncorrTempY);
                                    }
                                    else
                                    {
                                        dUncorrTempX = dRootX;
                                        dUncorrTempY = dRootY;
                                    }
                                    dRootRot = pTempTransform.LinearTransform(dUncorrTempX, dUncorrTempY).MapAngle(dRootRot);
                                }
                                if (originSpace != CogCalibImageCorrectorAdjustmentSpaceConstants.RawCorrected)
                                {
                                    pTempTransform.MapPoint(dRootX, dRootY, out dRootX, out dRootY);
                                }
                            }

                            initAdj(pTempAdj, dRootX, dRootY, dRootRot, bSwap);
                            m_pCorrectedTrainingAdj = pTempAdj;
                            if (m_pCorrectedTrainingAdj != null)
                            {
                                // Drags of this adjuster are handled by
                                // OnCorrectedTrainingAdjAxesChanged, which also undoes the mapping
                                // onto the corrected training image.
                                m_pCorrectedTrainingAdj.Changed += new CogChangedEventHandler(OnCorrectedTrainingAdjAxesChanged);
                            }

                            CogCompositeShape pTempCompositeShape = new CogCompositeShape();
                            m_pCompositeCorrectedTrainingAdj = pTempCompositeShape;
                            pTempCompositeShape.Interactive = true;
                            // The parent transform here is taken from pCombinedTransform instead
                            // of UncorrectedRootFromRawCorrected, so the axes appear at the
                            // matching spot on the corrected training image.
                            m_pCompositeCorrectedTrainingAdj.ParentFromChildTransform = pCombinedTransform.LinearTransform(dRootX, dRootY);
                            m_pCompositeCorrectedTrainingAdj.CompositionMode = CogCompositeShapeCompositionModeConstants.Append;
                            m_pCompositeCorrectedTrainingAdj.Shapes.Clear();
                            m_pCompositeCorrectedTrainingAdj.Shapes.Add(m_pCorrectedTrainingAdj);
                        }
                        pCorrectedTrainingRecord.SubRecords.Add(
                            new Cognex.VisionPro.Implementation.CogRecord(
                            strCorrectedAxes,
                            typeof(CogCoordinateAxes),
                            CogRecordUsageConstants.Result,
                            false,
                            m_pCompositeCorrectedTrainingAdj,
                            strCorrectedAxes));
                    }
                    // The raw-corrected axes on the corrected training image are placed by the
                    // linear approximation of pCombinedTransform at (0,0).
                    if ((currentRecordEnable & (int)CogCalibImageCorrectorCurrentRecordConstants.ScratchCorrectedAxes) != 0)
                    {
                        addAxesRecord(pCorrectedTrainingRecord,
                            AxesType.RawCorrected,
                            RecordType.CurrentRecord, strRawCorrectedAxes,
                            CogRecordUsageConstants.Input | CogRecordUsageConstants.Diagnostic,
                            null,
                            pCombinedTransform);
                    }
                }

                // Return the destination rectangle and mask
                if (pCorrectedTrainingImage != null)
                {
                    // The corrector is not null in this block, because pCorrectedTrainingImage is
                    // set only when a corrector exists.
                    if ((currentRecordEnable & (int)CogCalibImageCorrectorCurrentRecordConstants.CorrectedTrainingImageDestinationRectangle) != 0)
                    {
                        if (pImageCorrectorOperator.DestinationRectangle != null)
                        {
                            pCorrectedTrainingRecord.SubRecords.Add(new Cognex.VisionPro.Implementation.CogRecord(
                                    strDestinationRectangleKey, // node key
                                    typeof(Cognex.VisionPro.CogRectangle), // record type
                                    Cognex.VisionPro.CogRecordUsageConstants.Result, // record usage
                                    false, //  don't show graphics box for the result group record from the tool
                                    pImageCorrectorOperator.DestinationRectangle, // content object
                                    Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.CalibFix.Resources.CogCalibFixPlusResourceKeys),
                                                          Cognex.VisionPro.CalibFix.Resources.CogCalibFixPlusResourceKeys.RkStrDestinationRectangle))); // annotation string
                        }
                    }
                    // This node's key has the same string as strCorrectedImageMaskKey
                    // ("CorrectedImageMask"), although the two nodes sit under different parent
                    // records.
                    if ((currentRecordEnable & (int)CogCalibImageCorrectorCurrentRecordConstants.CorrectedTrainingImageMask) != 0)
                    {
                        if (pImageCorrectorOperator.CorrectedTrainingImageMask != null)
                        {
                            // The mask is wrapped in a CogMaskGraphic with its color set to None
                            // before it is added as a record.
                            Cognex.VisionPro.CogMaskGraphic pMaskGraphic = new Cognex.VisionPro.CogMaskGraphic();
                            pMaskGraphic.Image = pImageCorrectorOperator.CorrectedTrainingImageMask;
                            pMaskGraphic.Color = Cognex.VisionPro.CogColorConstants.None;

                            pCorrectedTrainingRecord.SubRecords.Add(new Cognex.VisionPro.Implementation.CogRecord(
                                strCorrectedTrainingImageMaskKey, // node key
                                typeof(Cognex.VisionPro.CogMaskGraphic), // record type
                                Cognex.VisionPro.CogRecordUsageConstants.Input | Cognex.VisionPro.CogRecordUsageConstants.Diagnostic, // record usage
                                false, //  don't show graphics box for the result group record from the tool
                                pMaskGraphic, // content object
                                Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.CalibFix.Resources.CogCalibFixPlusResourceKeys),
                                    Cognex.VisionPro.CalibFix.Resources.CogCalibFixPlusResourceKeys.RkStrCorrectedTrainingImageMask))); // annotation string
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Constructs a record that shows the input and output of the operator the last time it ran.
        /// </summary>
        /// <param name="newRecord">The record that should have nodes inserted into it to show the tool's operation at the last run</param>
        /// <param name="lastRunRecordEnable">The flags that control the creation of the last run record</param>
        /// <param name="lastRunRecordDiagEnable">The flags that control the creation of the last run diagnostic record</param>
        ///
        protected override void InternalCreateLastRunRecord(Cognex.VisionPro.ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
        {
            // Reads only data cached by the last InternalRun, never the current inputs, except for
            // the corrector's null check.
            if (0 != (lastRunRecordEnable & (int)CogCalibImageCorrectorLastRunRecordConstants.CorrectedImage))
            {
                Cognex.VisionPro.Implementation.CogRecord pCorrectedRecord = new Cognex.VisionPro.Implementation.CogRecord(
                        strCorrectedImageKey,                                             // node key
                        typeof(Cognex.VisionPro.CogImage8Grey),             // record type
                        Cognex.VisionPro.CogRecordUsageConstants.Input | Cognex.VisionPro.CogRecordUsageConstants.Diagnostic,    // record usage
                        false,                                              // don't show graphics box for the result group record from the tool
                        pCorrectedImage,                                   // content object
                        Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.CalibFix.Resources.CogCalibFixPlusResourceKeys), Cognex.VisionPro.CalibFix.Resources.CogCalibFixPlusResourceKeys.RkStrCorrectedImage)); // annotation string
                newRecord.SubRecords.Add(pCorrectedRecord);
                // When there is no corrected image, the method returns here. The input-image
                // section below is then skipped as well, even if its diagnostic flags are set.
                if (pCorrectedImage == null)
                {
                    return;
                }

                // The mask node needs both the CorrectedImage diagnostic bit now and a mask cached
                // at run time. The cached mask exists only if that bit was set in
                // LastRunLastRunRecordDiagEnable_ during the run.
                if (0 != (lastRunRecordDiagEnable & (int)CogCalibImageCorrectorLastRunRecordDiagConstants.CorrectedImage))
                {
                    if (pLastRun_CorrectedImageMask != null)
                    {
                        Cognex.VisionPro.CogMaskGraphic pMaskGraphic = new Cognex.VisionPro.CogMaskGraphic();
                        pMaskGraphic.Image = pLastRun_CorrectedImageMask;
                        pMaskGraphic.Color = Cognex.VisionPro.CogColorConstants.None;
                        pCorrectedRecord.SubRecords.Add(new Cognex.VisionPro.Implementation.CogRecord(
                            strCorrectedImageMaskKey, // node key
                            typeof(Cognex.VisionPro.CogMaskGraphic), // record type
                            Cognex.VisionPro.CogRecordUsageConstants.Input | Cognex.VisionPro.CogRecordUsageConstants.Diagnostic, // record usage
                            false, //  don't show graphics box for the result group record from the tool
                            pMaskGraphic, // content object
                            Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.CalibFix.Resources.CogCalibFixPlusResourceKeys),
                                Cognex.VisionPro.CalibFix.Resources.CogCalibFixPlusResourceKeys.RkStrCorrectedTrainingImageMask))); // annotation string
                    }
                }

                Cognex.VisionPro.ICogTransform2D pTransform = pLastRun_CorrectedPelFromUncorrected;
                // The uncorrected axes on the corrected image use the cached
                // corrected-pixel-from-uncorrected transform and the uncorrected space name
                // computed during the run.
                if (pTransform != null && (lastRunRecordDiagEnable & (int)CogCalibImageCorrectorLastRunRecordDiagConstants.UncorrectedAxes) != 0)
                {
                    addAxesRecord(
                        pCorrectedRecord,
                        AxesType.Uncorrected,
                        RecordType.LastRunRecord,
                        strUncorrectedAxes,
                        Cognex.VisionPro.CogRecordUsageConstants.Result | Cognex.VisionPro.CogRecordUsageConstants.Diagnostic,
                        pLastRun_UncorrectedName, pTransform);
                }

                if (pImageCorrectorOperator != null)
                {
                    string sName = pLastRun_CorrectedName;
                    // The corrected axes on the corrected image are placed only through the cached
                    // space name, with no transform.
                    if (sName != null && (lastRunRecordDiagEnable & (int)CogCalibImageCorrectorLastRunRecordDiagConstants.CorrectedAxes) != 0)
                    {
                        addAxesRecord(
                            pCorrectedRecord,
                            AxesType.Corrected,
                            RecordType.LastRunRecord,
                            strCorrectedAxes,
                            Cognex.VisionPro.CogRecordUsageConstants.Result | Cognex.VisionPro.CogRecordUsageConstants.Diagnostic,
                            sName, null);
                    }
                }
            }

            // The input record is built if either the InputImage or the InputTransformsToTree bit
            // is set. At run time the first bit stored a pixel copy and the second stored the live
            // input reference.
            if (0 != (lastRunRecordDiagEnable & (
                (int)CogCalibImageCorrectorLastRunRecordDiagConstants.InputImage |
                (int)CogCalibImageCorrectorLastRunRecordDiagConstants.InputTransformsToTree)))
            {
                Cognex.VisionPro.Implementation.CogRecord pInputRecord = new Cognex.VisionPro.Implementation.CogRecord(
                        strInputImageKey,                                             // node key
                        typeof(Cognex.VisionPro.CogImage8Grey),             // record type
                        Cognex.VisionPro.CogRecordUsageConstants.Input | Cognex.VisionPro.CogRecordUsageConstants.Diagnostic,    // record usage
                        false,                                              // don't show graphics box for the result group record from the tool
                        pLastRun_InputImage,                                   // content object
                        Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys),
                                                        Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkStrInputImage)); // annotation string
                newRecord.SubRecords.Add(pInputRecord);
                if (pLastRun_InputImage != null)
                {
                    if (0 != (lastRunRecordDiagEnable & (int)CogCalibImageCorrectorLastRunRecordDiagConstants.UncorrectedAxes))
                    {
                        // The cached absolute name of the input's selected space, or "#" itself,
                        // puts these axes in the input's uncorrected space.
                        string sName = pLastRun_InputUncorrectedName;
                        if (sName != null)
                        {
                            addAxesRecord(
                                pInputRecord,
                                AxesType.Uncorrected,
                                RecordType.LastRunRecord,
                                strUncorrectedAxes,
                                Cognex.VisionPro.CogRecordUsageConstants.Input | Cognex.VisionPro.CogRecordUsageConstants.Diagnostic,
                                sName, null);
                        }
                    }
                }

                if ((pLastRun_InputImage != null) &&
                    pImageCorrectorOperator != null &&
                    (pLastRun_CorrectedName != null) &&
                    ((lastRunRecordDiagEnable & (int)CogCalibImageCorrectorLastRunRecordDiagConstants.CorrectedAxes) != 0))
                {
                    // The corrected axes on the input image use the transform cached at run time,
                    // placed in the input's uncorrected space name.
                    Cognex.VisionPro.ICogTransform2D pTransform = pLastRun_UncorrectedFromCorrected;
                    if (pTransform != null)
                    {
                        addAxesRecord(
                            pInputRecord,
                            AxesType.Corrected,
                            RecordType.LastRunRecord,
                            strCorrectedAxes,
                            CogRecordUsageConstants.Input | CogRecordUsageConstants.Diagnostic,
                            pLastRun_InputUncorrectedName, pTransform);
                    }
                }
            }
        }

        static CogCalibImageCorrectorTool()
        {
            // The tip texts are looked up once per type and shared by all instances. addAxesRecord
            // and initAdj read them.
            strTipTextUncorrectedSpace = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.CalibFix.Resources.CogCalibFixPlusResourceKeys),
                        Cognex.VisionPro.CalibFix.Resources.CogCalibFixPlusResourceKeys.RkStrTipTextUncorrectedSpace);
            strTipTextCorrectedSpace = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.CalibFix.Resources.CogCalibFixPlusResourceKeys),
                        Cognex.VisionPro.CalibFix.Resources.CogCalibFixPlusResourceKeys.RkStrTipTextCorrectedSpace);
            strTipTextRawCorrectedSpace = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.CalibFix.Resources.CogCalibFixPlusResourceKeys),
                        Cognex.VisionPro.CalibFix.Resources.CogCalibFixPlusResourceKeys.RkStrTipTextRawCorrectedSpace);
        }

        protected override Cognex.VisionPro.CogToolResultConstants InternalRun(ref string message)
        {
            // Order: the old cache is cleared and the old output is dropped, with a change
            // notification, before any checks. A run that throws therefore leaves no corrected
            // image and no last-run data behind.
            ClearLastRunCache();

            if (pCorrectedImage != null)
            {
                pCorrectedImage = null;
                OnChanged(SfCorrectedImage);
            }

            // The checks run in this order: input image, run parameters, corrector, training
            // state. Whichever fails first decides which exception is thrown.
            if (pInputImage == null)
                throw new Cognex.VisionPro.Exceptions.CogOperatorNoInputImageException();

            if (pRunParams == null)
                throw new Cognex.VisionPro.Exceptions.CogOperatorNoRunParamsException();

            CogCalibImageCorrector pOp = pImageCorrectorOperator;
            if (pOp == null)
                throw new Cognex.VisionPro.Exceptions.CogToolNoOperatorException();
            if (!pOp.Trained)
                throw new Cognex.VisionPro.Exceptions.CogOperatorNotTrainedException();

            // CacheLastRunData must run after Execute, because it reads the new pCorrectedImage
            // and the corrector's CorrectedImageMask from this execution.
            pCorrectedImage = pImageCorrectorOperator.Execute(pInputImage, pRunParams);
            CacheLastRunData();

            // The last-run record is requested before SfCorrectedImage is announced.
            OnChanged(SfCreateLastRunRecord);
            OnChanged(SfCorrectedImage);

            // Every run that does not throw is reported as Accept.
            return Cognex.VisionPro.CogToolResultConstants.Accept;
        }

        /// <summary>
        /// Clears every last-run field, so a run that fails leaves InternalCreateLastRunRecord with
        /// only null data to show.
        /// </summary>
        private void ClearLastRunCache()
        {
            pLastRun_InputImage = null;
            pLastRun_CorrectedImageMask = null;
            pLastRun_CorrectedName = null;
            pLastRun_UncorrectedName = null;
            pLastRun_InputUncorrectedName = null;
            pLastRun_CorrectedPelFromUncorrected = null;
            pLastRun_UncorrectedFromCorrected = null;
        }

        private void CacheLastRunData()
        {
            // Nothing is cached when Execute returned no image.
            if (pCorrectedImage != null)
            {
                Cognex.VisionPro.ICogImage pInputImageTemp = pInputImage;
                if (pInputImageTemp != null)
                {
                    // The snapshot field LastRunLastRunRecordDiagEnable_ decides what is cached,
                    // not the LastRunRecordDiagEnable property.
                    int iLastRunLastRunRecordDiagEnable = this.LastRunLastRunRecordDiagEnable_;

                    // The InputImage bit stores a pixel copy, so later changes to the tool's input
                    // do not change what the record shows. The InputTransformsToTree bit on its
                    // own stores the live reference. If neither bit is set, no input image is
                    // stored.
                    if (0 != (iLastRunLastRunRecordDiagEnable & (int)CogCalibImageCorrectorLastRunRecordDiagConstants.InputImage))
                    {
                        pLastRun_InputImage = pInputImageTemp.CopyBase(Cognex.VisionPro.CogImageCopyModeConstants.CopyPixels);
                    }
                    else if (0 != (iLastRunLastRunRecordDiagEnable & (int)CogCalibImageCorrectorLastRunRecordDiagConstants.InputTransformsToTree))
                    {
                        pLastRun_InputImage = pInputImageTemp;
                    }
                }

                // Save the mask
                if (0 != (LastRunLastRunRecordDiagEnable_ & (int)CogCalibImageCorrectorLastRunRecordDiagConstants.CorrectedImage))
                {
                    // The mask is stored by reference, straight from the corrector after Execute.
                    pLastRun_CorrectedImageMask = pImageCorrectorOperator.CorrectedImageMask;
                }

                // Grab the names for axes records
                if ((LastRunLastRunRecordDiagEnable_ & (
                    (int)CogCalibImageCorrectorLastRunRecordDiagConstants.CorrectedAxes |
                    (int)CogCalibImageCorrectorLastRunRecordDiagConstants.UncorrectedAxes
                    )) != 0)
                {
                    // Naming example when the output is the corrected image: if its selected space
                    // is "A\\B\\C", the corrected name is "A\\B\\C" and the uncorrected name is
                    // "A\\B", obtained by dropping the last segment.
                    if (pRunParams.SpaceToOutput == CogCalibImageCorrectorOutputConstants.CorrectedImage)
                    {
                        string sOutputPathname = pCorrectedImage.SelectedSpaceName;
                        pLastRun_CorrectedName = sOutputPathname;
                        if ((LastRunLastRunRecordDiagEnable_ & (
                            (int)CogCalibImageCorrectorLastRunRecordDiagConstants.UncorrectedAxes)) != 0)
                        {
                            pLastRun_UncorrectedName = cfChopTailOffPathname(sOutputPathname);
                        }
                    }
                    // The output is in the raw corrected space
                    else
                    {
                        // Naming example when the output is in raw-corrected space: if the output
                        // space is "A\\B" and CorrectedSpaceName is "Fix", the uncorrected name is
                        // "A\\B" and the corrected name is "A\\B\\Fix".
                        pLastRun_UncorrectedName = pCorrectedImage.SelectedSpaceName;
                        if ((LastRunLastRunRecordDiagEnable_ & (
                            (int)CogCalibImageCorrectorLastRunRecordDiagConstants.CorrectedAxes)) != 0)
                        {
                            pLastRun_CorrectedName = pLastRun_UncorrectedName + "\\" + pRunParams.CorrectedSpaceName;
                        }
                    }

                    // pLastRun_InputImage is null when neither input bit was set. In that case the
                    // input name and the uncorrected-from-corrected transform are not cached.
                    Cognex.VisionPro.ICogImage sourceImage = pLastRun_InputImage;
                    if (sourceImage != null)
                    {
                        string sSelectedSpaceName = sourceImage.SelectedSpaceName;
                        // The root name "#" is kept as it is. Any other name is turned into an
                        // absolute pathname through the input's coordinate space tree.
                        if (sSelectedSpaceName == "#")
                        {
                            pLastRun_InputUncorrectedName = sSelectedSpaceName;
                        }
                        else
                        {
                            Cognex.VisionPro.CogCoordinateSpaceTree pSourceSpaceTree = pLastRun_InputImage.CoordinateSpaceTree;
                            pLastRun_InputUncorrectedName = pSourceSpaceTree.LookUpName(sSelectedSpaceName, Cognex.VisionPro.CogSpaceTreePathnameConstants.Absolute);
                        }

                        if ((LastRunLastRunRecordDiagEnable_ & (int)CogCalibImageCorrectorLastRunRecordDiagConstants.CorrectedAxes) != 0)
                        {
                            pLastRun_UncorrectedFromCorrected =
                                pImageCorrectorOperator.GetComputedUncorrectedRootFromCorrectedTransform();
                        }
                    }

                    if ((LastRunLastRunRecordDiagEnable_ & (int)CogCalibImageCorrectorLastRunRecordDiagConstants.UncorrectedAxes) != 0)
                    {
                        // Inverts the corrector's uncorrected-pixel-from-corrected-pixel transform
                        // for the current input, then composes it with the input's
                        // GetTransform("#", "."). The result is cached for the uncorrected axes on
                        // the corrected image.
                        Cognex.VisionPro.ICogTransform2D pCorrectedPelFromUncorrectedRoot =
                            pImageCorrectorOperator.GetUncorrectedPixelFromCorrectedPixelTransform(pInputImage).InvertBase();
                        Cognex.VisionPro.ICogTransform2D pUncorrectedPelFromUncorrectedRoot =
                            pInputImage.GetTransform("#", ".");
                        pLastRun_CorrectedPelFromUncorrected = pCorrectedPelFromUncorrectedRoot.ComposeBase(pUncorrectedPelFromUncorrectedRoot);
                    }
                }
            }
        }

        /// <summary>
        /// Only change events whose state flags overlap the fixed mask 0x3F7FFL drop the adjusters
        /// and request a new current record. Other corrector events are ignored here.
        /// </summary>
        private void OnImageCorrectorOperatorChanged(object sender, Cognex.VisionPro.CogChangedEventArgs e)
        {
            if ((e.StateFlags & 0x3F7FFL) > 0)
            {
                freeAllIRGraphics_();
                OnChanged(SfCreateCurrentRecord);
            }
        }

        /// <summary>
        /// Chooses the visual style in addAxesRecord.
        /// </summary>
        private enum AxesType
        {
            Uncorrected,
            Corrected,
            RawCorrected,
        }

        /// <summary>
        /// Only changes the color of Corrected axes: yellow for the current record and green for
        /// the last-run record.
        /// </summary>
        private enum RecordType
        {
            CurrentRecord,
            LastRunRecord,
        }

        /// <summary>
        /// Builds one styled CogCoordinateAxes and adds it as a child record, using recordKey as
        /// both the node key and the annotation. Styles: Uncorrected is magenta with solid arrows
        /// and length 55; Corrected is yellow or green with length 30; RawCorrected is dark green
        /// with length 20.
        /// </summary>
        private void addAxesRecord(
            Cognex.VisionPro.ICogRecord pRecord,
            AxesType axesType,
            RecordType recordType,
            string recordKey,
            Cognex.VisionPro.CogRecordUsageConstants recordUsage,
            string SelectedSpaceName,
            Cognex.VisionPro.ICogTransform2D pSSFromAxes)
        {
            bool bLookInteractive = false;
            bool bSolidArrows = false;
            int iAxisLen = 0;
            Cognex.VisionPro.CogColorConstants color = Cognex.VisionPro.CogColorConstants.Black;
            string sTipText = null;
            Cognex.VisionPro.CogCoordinateAxes pTypeAxes = new Cognex.VisionPro.CogCoordinateAxes();

            switch (axesType)
            {
                case AxesType.Uncorrected:
                    sTipText = strTipTextUncorrectedSpace;
                    iAxisLen = iUncorrectedAxisLen;
                    color = Cognex.VisionPro.CogColorConstants.Magenta;
                    bLookInteractive = false;
                    bSolidArrows = true;
                    break;
                case AxesType.Corrected:
                    sTipText = strTipTextCorrectedSpace;
                    iAxisLen = iCorrectedAxisLen;
                    color = (recordType == RecordType.CurrentRecord)
                        ? Cognex.VisionPro.CogColorConstants.Yellow
                        : Cognex.VisionPro.CogColorConstants.Green;
                    bLookInteractive = false;
                    bSolidArrows = false;
                    break;
                case AxesType.RawCorrected:
                    sTipText = strTipTextRawCorrectedSpace;
                    iAxisLen = iRawCorrectedAxisLen;
                    color = Cognex.VisionPro.CogColorConstants.DarkGreen;
                    bLookInteractive = false;
                    bSolidArrows = false;
                    break;
            }

            initAxes(pTypeAxes, iAxisLen, color, sTipText, bSolidArrows, bLookInteractive, SelectedSpaceName);
            // When a transform is given, the axes get its linear approximation at (0,0). With
            // null, the transform of a new CogCoordinateAxes is kept.
            if (pSSFromAxes != null)
            {
                pTypeAxes.Transform = pSSFromAxes.LinearTransform(0.0, 0.0);
            }
            Cognex.VisionPro.Implementation.CogRecord pTypeAxesRecord = new Cognex.VisionPro.Implementation.CogRecord(
                recordKey, typeof(Cognex.VisionPro.CogCoordinateAxes), recordUsage, false, pTypeAxes, recordKey);
            pRecord.SubRecords.Add(pTypeAxesRecord);
        }

        /// <summary>
        /// Setup a Coordinate Axes, including initial size, location, color, and mouse-ability.
        /// </summary>
        /// <param name="pAxes">to the axes to set up</param>
        /// <param name="axisLen">length of the axes</param>
        /// <param name="c">The color of the axes</param>
        /// <param name="TipText">The tip text to use for the axes</param>
        /// <param name="solidArrows">True for solid, false for outline arrows</param>
        /// <param name="lookInteractive">True for mouse interactivity, false for non-interactive mouse nature</param>
        ///
        private void initAxes(Cognex.VisionPro.CogCoordinateAxes pAxes, int axisLen, Cognex.VisionPro.CogColorConstants c,
                    string TipText, bool solidArrows, bool lookInteractive, string SelectedSpaceName)
        {
            // The X-axis length, the color of the axes and both labels, and the tip text are set
            // without any checks.
            pAxes.DisplayedXAxisLength = axisLen;
            pAxes.Color = c;
            pAxes.XAxisLabel.Color = c;
            pAxes.YAxisLabel.Color = c;
            pAxes.TipText = TipText;

            if (solidArrows)
            {
                pAxes.XAxisEndPointAdornment = CogCoordinateAxesEndPointAdornmentConstants.SolidArrow;
                pAxes.YAxisEndPointAdornment = CogCoordinateAxesEndPointAdornmentConstants.SolidArrow;
            }

            // A null name leaves the axes in their default selected space. initAdj always passes
            // "$".
            if (SelectedSpaceName != null)
            {
                pAxes.SelectedSpaceName = SelectedSpaceName;
            }

            // The axes are made interactive in every case. lookInteractive only decides the cursor
            // and whether the selected color matches the normal color.
            pAxes.Interactive = true;

            if (pAxes == null)
            {
                throw new System.Exception();
            }

            Cognex.VisionPro.CogStandardCursorConstants xx;
            // For axes that should not look interactive, the selected color is set equal to the
            // normal color, so selecting them shows no color change, and the cursor stays the
            // default one. Otherwise a rotation cursor is used and the selected color is left as
            // it was.
            if (lookInteractive == false)
            {
                (pAxes as Cognex.VisionPro.ICogGraphicInteractive).SelectedColor = c;
                xx = Cognex.VisionPro.CogStandardCursorConstants.Default;
            }
            else
            {
                xx = Cognex.VisionPro.CogStandardCursorConstants.Rotation;
            }

            (pAxes as Cognex.VisionPro.ICogGraphicInteractive).MouseCursor = xx;
            (pAxes.XAxisLabel as Cognex.VisionPro.ICogGraphicInteractive).MouseCursor = xx;
            (pAxes.YAxisLabel as Cognex.VisionPro.ICogGraphicInteractive).MouseCursor = xx;
        }

        /// <summary>
        /// Builds an adjuster: yellow, length 30, rotation cursor, in the "$" space, with the given
        /// origin and rotation.
        /// </summary>
        private void initAdj(Cognex.VisionPro.CogCoordinateAxes pAdj, double x, double y, double rot, bool swap)
        {
            initAxes(pAdj, iCorrectedAxisLen, Cognex.VisionPro.CogColorConstants.Yellow, strTipTextCorrectedSpace, false, true, "$");
            pAdj.OriginX = x;
            pAdj.OriginY = y;
            pAdj.Rotation = rot;
            if (swap)
            {
                // A skew of π puts the Y axis on the opposite side, which shows swapped
                // handedness.
                pAdj.Skew = System.Math.PI;
            }
            // Only rotation and skew can be dragged. The origin cannot be moved with the mouse,
            // although the change handlers still write the origin back.
            pAdj.GraphicDOFEnable = Cognex.VisionPro.CogCoordinateAxesDOFConstants.Rotation |
                                    Cognex.VisionPro.CogCoordinateAxesDOFConstants.Skew;
        }

        /// <summary>
        /// Detaches both adjusters' handlers before dropping them, so discarded graphics can no
        /// longer write into the corrector. InternalCreateCurrentRecord rebuilds them the next time
        /// its flags ask for them.
        /// </summary>
        private void freeAllIRGraphics_()
        {
            resetTrainingAdj();
            m_pCompositeTrainingAdj = null;
            resetCorrectedTrainingAdj();
            m_pCompositeCorrectedTrainingAdj = null;
        }

        private void resetTrainingAdj()
        {
            if (m_pTrainingAdj != null)
            {
                m_pTrainingAdj.Changed -= new CogChangedEventHandler(OnTrainingAdjAxesChanged);
            }
            m_pTrainingAdj = null;
        }

        private void resetCorrectedTrainingAdj()
        {
            if (m_pCorrectedTrainingAdj != null)
            {
                m_pCorrectedTrainingAdj.Changed -= new CogChangedEventHandler(OnCorrectedTrainingAdjAxesChanged);
            }
            m_pCorrectedTrainingAdj = null;
        }

        /// <summary>
        /// Maps the training image into the corrected training image. It inverts the corrector's
        /// uncorrected-pixel-from-corrected-pixel transform for the training image, shifts it by
        /// the destination rectangle's X and Y, and composes the result with the training image's
        /// GetTransform("#", "."). It returns null when there is no corrector, no training image,
        /// or no transform from the corrector.
        /// </summary>
        private Cognex.VisionPro.ICogTransform2D getCorrectedRootFromUncorrected()
        {
            Cognex.VisionPro.ICogTransform2D pCorrTransform = null;

            CogCalibImageCorrector pOp = pImageCorrectorOperator;
            if (pOp == null)
            {
                return pCorrTransform;
            }

            // Use the training image
            Cognex.VisionPro.ICogImage pTrainingImage = pOp.TrainingImage;
            if (pTrainingImage == null)
            {
                return pCorrTransform;
            }

            // Compose the inverse of the corrected-root-from-training mapping with the root-from-pixel mapping
            Cognex.VisionPro.ICogTransform2D pTransform = pOp.GetUncorrectedPixelFromCorrectedPixelTransform(pTrainingImage);
            if (pTransform != null)
            {
                Cognex.VisionPro.ICogTransform2D pTempTransform = pTransform.InvertBase();
                Cognex.VisionPro.CogRectangle pDestRect = pOp.DestinationRectangle;
                if (pDestRect != null)
                {
                    // An offset of (0,0) leaves the transform as it is. With X=10 and Y=5, a
                    // translation of (10,5) is applied after the inverted mapping.
                    if (pDestRect.X == 0 && pDestRect.Y == 0)
                    {
                        pTempTransform = pTempTransform;
                    }
                    else
                    {
                        Cognex.VisionPro.CogTransform2DLinear pLinTransform = new Cognex.VisionPro.CogTransform2DLinear();
                        pLinTransform.TranslationX = pDestRect.X;
                        pLinTransform.TranslationY = pDestRect.Y;
                        pTempTransform = pLinTransform.ComposeBase(pTempTransform);
                    }
                }
                else
                {
                    pTempTransform = pTempTransform;
                }
                Cognex.VisionPro.ICogTransform2D pRoot_from_pel = pTrainingImage.GetTransform("#", ".");
                pCorrTransform = pTempTransform.ComposeBase(pRoot_from_pel);
            }
            return pCorrTransform;
        }

        /// <summary>
        /// Removes the last path segment, treating both '\\' and '/' as separators. For example,
        /// "A\\B/C" gives "A\\B". A path with no separator gives -1, and Substring then throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private string cfChopTailOffPathname(string InputPath)
        {
            int iPos = InputPath.LastIndexOf('\\');
            int iPos2 = InputPath.LastIndexOf('/');
            int iPos3;
            if (iPos == -1)
            { // if i can't find a \, maybe it is a /
                iPos3 = iPos2;
            }
            else if (iPos2 == -1)
            {
                iPos3 = iPos;
            }
            else
            {
                int iTemp;
                // When both separators appear, the one furthest to the right is used.
                if (iPos2 > iPos)
                {
                    iTemp = iPos2;
                }
                else
                {

                    iTemp = iPos;
                }
                iPos3 = iTemp;
            }

            return InputPath.Substring(0, iPos3);
        }

        /// <summary>
        /// Write-back for the training-image adjuster. The drag result is first mapped through the
        /// composite's parent-from-child transform into uncorrected root coordinates (dX, dY,
        /// dRotation). Those are then mapped through the inverse of UncorrectedRootFromRawCorrected
        /// into raw-corrected coordinates (dOriginX, dOriginY and the angle dSkew). Each quantity
        /// is stored in whichever space the corrector keeps it in.
        /// </summary>
        private void OnTrainingAdjAxesChanged(object sender, CogChangedEventArgs e)
        {
            if (isRelevantAxesChange(e) && pImageCorrectorOperator != null)
            {
                double dX, dY;
                Cognex.VisionPro.ICogTransform2D pTransform;
                double dSkew;
                Cognex.VisionPro.ICogTransform2D pTransform2;

                Cognex.VisionPro.CogCoordinateAxes m_pTempAdj = m_pTrainingAdj;
                if (m_pTempAdj != null)
                {
                    double dOriginX = m_pTempAdj.OriginX;
                    double dOriginY = m_pTrainingAdj.OriginY;
                    double dRotation = m_pTrainingAdj.Rotation;

                    // The adjuster's Parent is the composite built in InternalCreateCurrentRecord,
                    // so this is the linear approximation of UncorrectedRootFromRawCorrected at
                    // the adjuster's origin.
                    pTransform2 = m_pTrainingAdj.Parent.GetParentFromChildTransform();
                    pTransform2.MapPoint(dOriginX, dOriginY, out dX, out dY);
                    dRotation = pTransform2.LinearTransform(dOriginX, dOriginY).MapAngle(dRotation);

                    pTransform = pImageCorrectorOperator.UncorrectedRootFromRawCorrectedTransform.InvertBase();
                    pTransform.MapPoint(dX, dY, out dOriginX, out dOriginY);
                    // Despite its name, dSkew holds the rotation mapped into raw-corrected space,
                    // which is the linear approximation at the uncorrected origin applied to
                    // dRotation.
                    dSkew = pTransform.LinearTransform(dX, dY).MapAngle(dRotation);

                    CogCalibImageCorrectorAdjustmentSpaceConstants UCORG = pImageCorrectorOperator.CorrectedOriginSpace;
                    CogCalibImageCorrectorAdjustmentSpaceConstants UCXA = pImageCorrectorOperator.CorrectedXAxisRotationSpace;
                    // The origin and the rotation are checked separately. For example, an origin
                    // stored in raw-corrected space with a rotation stored in uncorrected space
                    // gets dOriginX, dOriginY and dRotation.
                    if (UCORG == CogCalibImageCorrectorAdjustmentSpaceConstants.RawCorrected)
                    {
                        pImageCorrectorOperator.CorrectedOriginX = dOriginX;
                        pImageCorrectorOperator.CorrectedOriginY = dOriginY;
                    }
                    else
                    {
                        pImageCorrectorOperator.CorrectedOriginX = dX;
                        pImageCorrectorOperator.CorrectedOriginY = dY;
                    }
                    if (UCXA == CogCalibImageCorrectorAdjustmentSpaceConstants.RawCorrected)
                    {
                        pImageCorrectorOperator.CorrectedXAxisRotation = dSkew;
                    }
                    else
                    {
                        pImageCorrectorOperator.CorrectedXAxisRotation = dRotation;
                    }
                }
            }
        }

        /// <summary>
        /// Same write-back as OnTrainingAdjAxesChanged. Here the composite transform is first
        /// combined with the inverse of getCorrectedRootFromUncorrected, so points drawn on the
        /// corrected training image return to uncorrected root coordinates before the same
        /// raw-corrected conversion.
        /// </summary>
        private void OnCorrectedTrainingAdjAxesChanged(object sender, CogChangedEventArgs e)
        {
            if (isRelevantAxesChange(e) && pImageCorrectorOperator != null)
            {
                double dX, dY;
                Cognex.VisionPro.ICogTransform2D pTransform;
                double dSkew;
                Cognex.VisionPro.ICogTransform2D pTransform2, pTransform3;

                Cognex.VisionPro.CogCoordinateAxes pTempAdj = m_pCorrectedTrainingAdj;
                if (pTempAdj != null)
                {
                    double dOriginX = pTempAdj.OriginX;
                    double dOriginY = m_pCorrectedTrainingAdj.OriginY;
                    double dRotation = m_pCorrectedTrainingAdj.Rotation;

                    pTransform2 = m_pCorrectedTrainingAdj.Parent.GetParentFromChildTransform();
                    // getCorrectedRootFromUncorrected is computed again at drag time, so it
                    // reflects the corrector's current training image and destination rectangle.
                    pTransform3 = getCorrectedRootFromUncorrected().InvertBase().ComposeBase(pTransform2);
                    pTransform3.MapPoint(dOriginX, dOriginY, out dX, out dY);
                    dRotation = pTransform3.LinearTransform(dOriginX, dOriginY).MapAngle(dRotation);

                    pTransform = pImageCorrectorOperator.UncorrectedRootFromRawCorrectedTransform.InvertBase();
                    pTransform.MapPoint(dX, dY, out dOriginX, out dOriginY);
                    dSkew = pTransform.LinearTransform(dX, dY).MapAngle(dRotation);

                    // The corrector's spaces are read at the time of the drag, and each value is
                    // written in the space the corrector currently uses.
                    CogCalibImageCorrectorAdjustmentSpaceConstants UCORG = pImageCorrectorOperator.CorrectedOriginSpace;
                    CogCalibImageCorrectorAdjustmentSpaceConstants UCXA = pImageCorrectorOperator.CorrectedXAxisRotationSpace;
                    if (UCORG == CogCalibImageCorrectorAdjustmentSpaceConstants.RawCorrected)
                    {
                        pImageCorrectorOperator.CorrectedOriginX = dOriginX;
                        pImageCorrectorOperator.CorrectedOriginY = dOriginY;
                    }
                    else
                    {
                        pImageCorrectorOperator.CorrectedOriginX = dX;
                        pImageCorrectorOperator.CorrectedOriginY = dY;
                    }
                    if (UCXA == CogCalibImageCorrectorAdjustmentSpaceConstants.RawCorrected)
                    {
                        pImageCorrectorOperator.CorrectedXAxisRotation = dSkew;
                    }
                    else
                    {
                        pImageCorrectorOperator.CorrectedXAxisRotation = dRotation;
                    }
                }
            }
        }

        /// <summary>
        /// Filters an adjuster's Changed event against the fixed mask 0x13E7E00000000L. Only events
        /// whose flags overlap it cause a write-back.
        /// </summary>
        private bool isRelevantAxesChange(CogChangedEventArgs e)
        {
            bool bRetVal = false;
            if ((e.StateFlags & 0x13E7E00000000L) > 0)
            {
                bRetVal = true;
            }
            return bRetVal;
        }

        /// <summary>
        /// Record node keys. strCorrectedTrainingImageMaskKey and strCorrectedImageMaskKey hold the
        /// same string, "CorrectedImageMask".
        /// </summary>
        private static string strInputImageKey = "InputImage";
        private static string strTrainingImageKey = "TrainingImage";
        private static string strCorrectedTrainingImageKey = "CorrectedTrainingImage";
        private static string strDestinationRectangleKey = "DestinationRectangle";
        private static string strCorrectedTrainingImageMaskKey = "CorrectedImageMask";
        private static string strCorrectedImageKey = "CorrectedImage";
        private static string strCorrectedImageMaskKey = "CorrectedImageMask";
        private static string strUncorrectedAxes = "UncorrectedAxes";
        private static string strCorrectedAxes = "CorrectedAxes";
        private static string strRawCorrectedAxes = "RawCorrectedAxes";

        /// <summary>
        /// The corrector that does the work. The tool stays subscribed to its Changed event while
        /// it is held, and the Corrector setter moves that subscription.
        /// </summary>
        private CogCalibImageCorrector pImageCorrectorOperator;
        private CogCalibImageCorrectorRunParams pRunParams;

        /// <summary>
        /// The serialization options mark this field as the tool's input image and pCorrectedImage
        /// as its output image.
        /// </summary>
        [CogSerializationOptions(CogSerializationOptionsConstants.ToolInputImage)]
        private Cognex.VisionPro.ICogImage pInputImage;

        [CogSerializationOptions(CogSerializationOptionsConstants.ToolOutputImage)]
        private Cognex.VisionPro.ICogImage pCorrectedImage;

        /// <summary>
        /// The last-run cache. CacheLastRunData fills it after a successful Execute,
        /// ClearLastRunCache empties it at the start of every run, and InternalCreateLastRunRecord
        /// reads it.
        /// </summary>
        [CogSerializationOptions(CogSerializationOptionsConstants.OnlyIfNotSharedReference)]
        private Cognex.VisionPro.ICogImage pLastRun_InputImage;

        [CogSerializationOptions(CogSerializationOptionsConstants.OnlyIfNotSharedReference)]
        private Cognex.VisionPro.CogImage8Grey pLastRun_CorrectedImageMask;

        [CogSerializationOptions(CogSerializationOptionsConstants.OnlyIfNotSharedReference)]
        private string pLastRun_CorrectedName;

        [CogSerializationOptions(CogSerializationOptionsConstants.OnlyIfNotSharedReference)]
        private string pLastRun_UncorrectedName;

        [CogSerializationOptions(CogSerializationOptionsConstants.OnlyIfNotSharedReference)]
        private string pLastRun_InputUncorrectedName;

        [CogSerializationOptions(CogSerializationOptionsConstants.OnlyIfNotSharedReference)]
        private Cognex.VisionPro.ICogTransform2D pLastRun_CorrectedPelFromUncorrected;

        [CogSerializationOptions(CogSerializationOptionsConstants.OnlyIfNotSharedReference)]
        private Cognex.VisionPro.ICogTransform2D pLastRun_UncorrectedFromCorrected;

        /// <summary>
        /// The interactive adjusters and their composites are not serialized. They start null after
        /// deserialization or cloning and are built lazily by InternalCreateCurrentRecord.
        /// </summary>
        [System.NonSerialized]
        private Cognex.VisionPro.CogCoordinateAxes m_pTrainingAdj = null;
        [System.NonSerialized]
        private Cognex.VisionPro.CogCompositeShape m_pCompositeTrainingAdj = null;
        [System.NonSerialized]
        private Cognex.VisionPro.CogCoordinateAxes m_pCorrectedTrainingAdj = null;
        [System.NonSerialized]
        private Cognex.VisionPro.CogCompositeShape m_pCompositeCorrectedTrainingAdj = null;

        /// <summary>
        /// Localized tip texts, filled once by the static constructor.
        /// </summary>
        private static string strTipTextUncorrectedSpace;
        private static string strTipTextCorrectedSpace;
        private static string strTipTextRawCorrectedSpace;
        /// <summary>
        /// Displayed X-axis lengths. Uncorrected axes are longest, at 55, and raw-corrected axes
        /// shortest, at 20, so overlapping axes can still be told apart.
        /// </summary>
        private static int iUncorrectedAxisLen = 55;
        private static int iRawCorrectedAxisLen = 20;
        private static int iCorrectedAxisLen = 30;
    }
}
