namespace Cognex.VisionPro
{
    /// <summary>
    /// Enumeration of pen types in ICogGraphicMultiPen.
    /// </summary>
    /// <remarks>
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicMultiPenPenTypeConstants"]/CONTENT' />
    /// </remarks>
    public enum CogGraphicMultiPenPenTypeConstants
	{
		/// <summary>
		/// The pen is a simple type consisting of a color, line style and line width.
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicMultiPenPenTypeConstants"]/constant[@name="cogGraphicMultiPenPenTypeSimple"]/CONTENT' />
		/// </remarks>
		Simple = 0,

		/// <summary>
		/// The pen is an interactive type consisting of one simple pen for
		/// each of the three interactive states (normal, selected, and dragged).
		/// </summary>
		/// <remarks>
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogGraphicMultiPenPenTypeConstants"]/constant[@name="cogGraphicMultiPenPenTypeInteractive"]/CONTENT' />
		/// </remarks>
		Interactive = 1
	}
}
