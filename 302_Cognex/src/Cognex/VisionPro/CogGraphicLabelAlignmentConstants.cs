namespace Cognex.VisionPro
{
    /// <summary>
    /// Enumeration of alignment options for a CogGraphicLabel.
    /// </summary>
    /// <remarks>
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicLabelAlignmentConstants"]/CONTENT' />
    /// </remarks>
    public enum CogGraphicLabelAlignmentConstants
	{
        /// <summary>
        /// The anchor point of the label is the top left point of its bounding box.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicLabelAlignmentConstants"]/constant[@name="cogGraphicLabelAlignmentTopLeft"]/CONTENT' />
        /// </remarks>
        TopLeft,
        /// <summary>
        /// The anchor point of the label is the top center point of its bounding box.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicLabelAlignmentConstants"]/constant[@name="cogGraphicLabelAlignmentTopCenter"]/CONTENT' />
        /// </remarks>
        TopCenter,
        /// <summary>
        /// The anchor point of the label is the top right point of its bounding box.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicLabelAlignmentConstants"]/constant[@name="cogGraphicLabelAlignmentTopRight"]/CONTENT' />
        /// </remarks>
        TopRight,
        /// <summary>
        /// The anchor point of the label is the left most point of the line where
        /// the bottom of the characters are drawn.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicLabelAlignmentConstants"]/constant[@name="cogGraphicLabelAlignmentBaselineLeft"]/CONTENT' />
        /// </remarks>
        BaselineLeft,
		/// <summary>
		/// The anchor point of the label is the center point of the line where
		/// the bottom of the characters are drawn.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicLabelAlignmentConstants"]/constant[@name="cogGraphicLabelAlignmentBaselineCenter"]/CONTENT' />
		/// </remarks>
		BaselineCenter,
		/// <summary>
		/// The anchor point of the label is the right most point of the line where
		/// the bottom of the characters are drawn.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicLabelAlignmentConstants"]/constant[@name="cogGraphicLabelAlignmentBaselineRight"]/CONTENT' />
		/// </remarks>
		BaselineRight,
        /// <summary>
        /// The anchor point of the label is the bottom left point of its bounding box.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicLabelAlignmentConstants"]/constant[@name="cogGraphicLabelAlignmentBottomLeft"]/CONTENT' />
        /// </remarks>
        BottomLeft,
        /// <summary>
        /// The anchor point of the label is the bottom center point of its bounding box.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicLabelAlignmentConstants"]/constant[@name="cogGraphicLabelAlignmentBottomCenter"]/CONTENT' />
        /// </remarks>
        BottomCenter,
        /// <summary>
        /// The anchor point of the label is the bottom right point of its bounding box.
        /// </summary>
        /// <remarks>
        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicLabelAlignmentConstants"]/constant[@name="cogGraphicLabelAlignmentBottomRight"]/CONTENT' />
        /// </remarks>
        BottomRight
    }
}
