/*
 * Maps boolean display options onto single bits of three flag fields on the subject tool:
 * LastRunRecordDiagEnable, LastRunRecordEnable and CurrentRecordEnable. Each getter tests its bit
 * with HasFlag and reports false while no subject is set. Each setter passes its bit to one of
 * three private helpers that set or clear only that bit, then raises a change notification for its
 * own property. ShowNone is not stored; it is derived from the two copy bits. When the subject is
 * replaced or reports changed values, a notification with a null name tells bound views to reread
 * every property.
 */
using MivaNix;
using Cognex.VisionProUI.Display;
using MivaNix.MiroDor;
using Cognex.VisionProUI.MiroDor.Segment.Controls.Common;

using Cognex.VisionProUI;


namespace Cognex.VisionProUI.MiroDor.Segment.Controls.Controls.ViewModel
{
    /// <summary>
    /// This class exposes properties to change the configurations of LastRunRecordDiagEnable and
    /// LastRunRecordEnable of a SegmentTool. It is tied to View elements that are part of Graphics tab.
    /// </summary> 
    public class GraphicsTabViewModel : SegmentViewModel
    {
        /// <summary>
        /// ShowWithoutCopy and ShowWithCopy are separate bits in the same diag field, so both can
        /// be true at once.
        /// </summary>
        public bool ShowWithoutCopy
        {
            get
            {
                // Subject is read once into a local so the null check and the flag test use the
                // same instance.
                var tool = Subject;
                if (tool == null)
                    return false;

                return tool.LastRunRecordDiagEnable.HasFlag(SegmentLastRunRecordDiagConstants.Without);
            }
            set
            {
                // With no subject the helper returns without changing anything, but the
                // notification is still raised, so the view rereads the getter and gets false.
                SetLastRunDiagFlag(value, SegmentLastRunRecordDiagConstants.Without);
                OnPropertyChanged(nameof(ShowWithoutCopy));
            }
        }

        public bool ShowWithCopy
        {
            get
            {
                var tool = Subject;
                if (tool == null)
                    return false;

                return tool.LastRunRecordDiagEnable.HasFlag(SegmentLastRunRecordDiagConstants.With);
            }

            set
            {
                SetLastRunDiagFlag(value, SegmentLastRunRecordDiagConstants.With);
                OnPropertyChanged(nameof(ShowWithCopy));
            }
        }

        /// <summary>
        /// True only when both copy bits are clear, so it acts as the third choice beside the two
        /// copy options.
        /// </summary>
        public bool ShowNone
        {
            get
            {
                // With no subject both calls return false, so this reports true.
                return !ShowWithCopy && !ShowWithoutCopy;
            }
            set
            {
                // Setting true clears both copy bits; setting false changes no bit, and only
                // ShowNone's own notification is raised here.
                if (value)
                {
                    SetLastRunDiagFlag(false, SegmentLastRunRecordDiagConstants.Without);
                    SetLastRunDiagFlag(false, SegmentLastRunRecordDiagConstants.With);
                }
                OnPropertyChanged(nameof(ShowNone));
            }
        }

        public bool ShowResultRegion
        {
            get
            {
                var tool = Subject;
                if (tool == null)
                    return false;

                // Unlike the other diag options, this one reads the Mask bit of the same diag
                // field.
                return tool.LastRunRecordDiagEnable.HasFlag(SegmentLastRunRecordDiagConstants.Mask);
            }
            set
            {
                SetLastRunDiagFlag(value, SegmentLastRunRecordDiagConstants.Mask);
                OnPropertyChanged(nameof(ShowResultRegion));
            }
        }

        public bool ShowHeatmaps
        {
            get
            {
                var tool = Subject;
                if (tool == null)
                    return false;

                // This and the next three properties share LastRunRecordEnable, each owning one
                // bit, so toggling one leaves the others as they were.
                return tool.LastRunRecordEnable.HasFlag(SegmentLastRunRecordConstants.DetectionInputImage);
            }
            set
            {
                SetLastRunRecordFlag(value, SegmentLastRunRecordConstants.DetectionInputImage);
                OnPropertyChanged(nameof(ShowHeatmaps));
            }
        }

        public bool ShowHeatmapsAsGraphics
        {
            get
            {
                var tool = Subject;
                if (tool == null)
                    return false;

                return tool.LastRunRecordEnable.HasFlag(SegmentLastRunRecordConstants.HeatMap);
            }
            set
            {
                SetLastRunRecordFlag(value, SegmentLastRunRecordConstants.HeatMap);
                OnPropertyChanged(nameof(ShowHeatmapsAsGraphics));
            }
        }

        public bool ShowSegmentGraphic
        {
            get
            {
                var tool = Subject;
                if (tool == null)
                    return false;

                return tool.LastRunRecordEnable.HasFlag(SegmentLastRunRecordConstants.Segmentation);
            }
            set
            {
                SetLastRunRecordFlag(value, SegmentLastRunRecordConstants.Segmentation);
                OnPropertyChanged(nameof(ShowSegmentGraphic));
            }
        }

        public bool ShowFullSizeInputImage
        {
            get
            {
                var tool = Subject;
                if (tool == null)
                    return false;

                return tool.LastRunRecordEnable.HasFlag(SegmentLastRunRecordConstants.FullSizeInputImage);
            }
            set
            {
                SetLastRunRecordFlag(value, SegmentLastRunRecordConstants.FullSizeInputImage);
                OnPropertyChanged(nameof(ShowFullSizeInputImage));
            }
        }

        public bool ShowSelectedLabeledTrainDataBoundedImage
        {
            get
            {
                var tool = Subject;
                if (tool == null)
                    return false;

                // The last three properties work on CurrentRecordEnable rather than either
                // last-run field.
                return tool.CurrentRecordEnable.HasFlag(SegmentCurrentRecordConstants.BoundedObject);
            }
            set
            {
                SetCurrentRecordFlag(value, SegmentCurrentRecordConstants.BoundedObject);
                OnPropertyChanged(nameof(ShowSelectedLabeledTrainDataBoundedImage));
            }
        }

        public bool ShowSelectedLabeledTrainDataClassLabels
        {
            get
            {
                var tool = Subject;
                if (tool == null)
                    return false;

                return tool.CurrentRecordEnable.HasFlag(SegmentCurrentRecordConstants.ClassLabelColored);
            }
            set
            {
                SetCurrentRecordFlag(value, SegmentCurrentRecordConstants.ClassLabelColored);
                OnPropertyChanged(nameof(ShowSelectedLabeledTrainDataClassLabels));
            }
        }

        public bool ShowSelectedLabeledTrainDataClassOverlay
        {
            get
            {
                var tool = Subject;
                if (tool == null)
                    return false;

                return tool.CurrentRecordEnable.HasFlag(SegmentCurrentRecordConstants.BlendedClassLabel);
            }
            set
            {
                SetCurrentRecordFlag(value, SegmentCurrentRecordConstants.BlendedClassLabel);
                OnPropertyChanged(nameof(ShowSelectedLabeledTrainDataClassOverlay));
            }
        }
        #region protected/internal members

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            // Passing null follows the INotifyPropertyChanged convention that every property may
            // have changed, which is needed because each getter's value depends on the new
            // subject.
            OnPropertyChanged(null);            
        }

        // Called when tool configuration changes.
        protected override void OnSubjectValuesChanged(object sender, ChangedEventArgs e)
        {
            // The base handler runs first, then all bindings refresh, because a configuration
            // change can alter any of the flag fields read here.
            base.OnSubjectValuesChanged(sender, e);
            OnPropertyChanged(null);
        }
        #endregion protected/internal members

        #region private members
        /// <summary>
        /// Sets or clears one bit and keeps all other bits: OR adds the bit, and AND with its
        /// complement removes it. For example, if the field held 0b0110 and flag were 0b0100,
        /// clearing leaves 0b0010, and setting again restores 0b0110. Repeating either operation
        /// changes nothing more.
        /// </summary>
        private void SetCurrentRecordFlag(bool state, SegmentCurrentRecordConstants flag)
        {
            if (Subject == null)
                return;

            if (state)
            {
                Subject.CurrentRecordEnable |= flag;
            }
            else
            { 
                Subject.CurrentRecordEnable &= ~flag;
            }
        }

        /// <summary>
        /// Same set-or-clear rule as SetCurrentRecordFlag, applied to LastRunRecordDiagEnable; a
        /// null subject makes it a no-op.
        /// </summary>
        private void SetLastRunDiagFlag(bool state, SegmentLastRunRecordDiagConstants flag)
        {
            if (Subject == null)
                return;

            if (state)
            {
                Subject.LastRunRecordDiagEnable |= flag;
            }
            else
            {
                Subject.LastRunRecordDiagEnable &= ~flag;
            }
        }

        /// <summary>
        /// Same set-or-clear rule, applied to LastRunRecordEnable; a null subject makes it a no-op.
        /// </summary>
        private void SetLastRunRecordFlag(bool state, SegmentLastRunRecordConstants flag)
        {
            if (Subject == null)
                return;

            if (state)
            {
                Subject.LastRunRecordEnable |= flag;
            }
            else
            { 
                Subject.LastRunRecordEnable &= ~flag;
            }
        }
        #endregion
    }
}
