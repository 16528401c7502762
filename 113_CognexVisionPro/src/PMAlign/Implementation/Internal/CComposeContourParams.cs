/*
 * Holds six settings for composing and decomposing contours: the merge method, the extract method,
 * and a connect flag plus a connect method for each contour end. Every property setter stores the
 * new value and calls OnChange only when the value differs from the stored one, so assigning the
 * current value again does nothing. OnChange has an empty body, so a change has no effect beyond
 * the stored field. The constructor fixes the defaults that a new instance reports.
 */
namespace Cognex.VisionPro.PMAlign.Implementation.Internal
{
    // Summary:
    //     Class for all Compose/Docompose contour Params.
    public class CComposeContourParams
    {
        /// <summary>
        /// These fields change only through their property setters or the constructor.
        /// </summary>
        private CogSynthModelEditorV2.ComposeContourMergeMethod mMergeMethod;
        private CogSynthModelEditorV2.ComposeContourExtractMethod mExtractMethod;
        private bool mConnectAtStart;
        private bool mConnectAtEnd;
        private CogSynthModelEditorV2.ComposeContourConnectMethod mConnectAtStartMethod;
        private CogSynthModelEditorV2.ComposeContourConnectMethod mConnectAtEndMethod;

        public CogSynthModelEditorV2.ComposeContourMergeMethod MergeMethod
        {
            get
            {
                return this.mMergeMethod;
            }
            set
            {
                // Writing the value already held skips OnChange. FContourComposition relies on
                // this when it echoes a value it just read back into the same property.
                if (this.mMergeMethod != value)
                {
                    this.mMergeMethod = value;
                    this.OnChange();
                }
            }
        }
        // Summary:
        //     Specifies whether the shape should be inserted or append during merging contour
        //     segments.
        //
        // Returns:
        //     ComposeContourMergeMethod:InsertSegment or AppendSegment.

        public CogSynthModelEditorV2.ComposeContourExtractMethod ExtractMethod
        {
            get
            {
                return this.mExtractMethod;
            }
            set
            {
                if (this.mExtractMethod != value)
                {
                    this.mExtractMethod = value;
                    this.OnChange();
                }
            }
        }
        public bool ConnectAtStart
        {
            get
            {
                return this.mConnectAtStart;
            }
            set
            {
                if (this.mConnectAtStart != value)
                {
                    this.mConnectAtStart = value;
                    this.OnChange();
                }
            }
        }
        public bool ConnectAtEnd
        {
            get
            {
                return this.mConnectAtEnd;
            }
            set
            {
                if (this.mConnectAtEnd != value)
                {
                    this.mConnectAtEnd = value;
                    this.OnChange();
                }
            }
        }
        public CogSynthModelEditorV2.ComposeContourConnectMethod ConnectAtStartMethod
        {
            get
            {
                return this.mConnectAtStartMethod;
            }
            set
            {
                if (this.mConnectAtStartMethod != value)
                {
                    this.mConnectAtStartMethod = value;
                    this.OnChange();
                }
            }
        }
        public CogSynthModelEditorV2.ComposeContourConnectMethod ConnectAtEndMethod
        {
            get
            {
                return this.mConnectAtEndMethod;
            }
            set
            {
                if (this.mConnectAtEndMethod != value)
                {
                    this.mConnectAtEndMethod = value;
                    this.OnChange();
                }
            }
        }

        /// <summary>
        /// Every setter calls this after a value actually changes. Its body is empty, so the call
        /// has no further effect.
        /// </summary>
        private void OnChange()
        {
        }

        /// <summary>
        /// Defaults are: append merged shapes, extract the chosen segment, connect both ends, and
        /// adjust the merged segment at each end. The fields are assigned directly, so OnChange
        /// does not run during construction.
        /// </summary>
        public CComposeContourParams()
        {
            this.mMergeMethod = CogSynthModelEditorV2.ComposeContourMergeMethod.AppendSegment;
            this.mExtractMethod = CogSynthModelEditorV2.ComposeContourExtractMethod.ExtractSegment;
            this.mConnectAtStart = true;
            this.mConnectAtEnd = true;
            this.mConnectAtStartMethod=CogSynthModelEditorV2.ComposeContourConnectMethod.AdjustMergedSegment;
            this.mConnectAtEndMethod= CogSynthModelEditorV2.ComposeContourConnectMethod.AdjustMergedSegment;
        }
    }
}
