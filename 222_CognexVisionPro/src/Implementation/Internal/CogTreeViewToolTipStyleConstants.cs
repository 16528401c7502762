namespace Cognex.VisionPro.Implementation.Internal
{
	/// <summary>
	/// Tool tip styles of the tree view.
	/// </summary>
	public enum CogTreeViewToolTipStyleConstants
	{
		/// <summary>
		/// Default tool tip.
		/// </summary>
		Default,
		/// <summary>
		/// Red dashed tool tip.
		/// </summary>
		RedDashed,
		/// <summary>
		/// Image tool tip.
		/// </summary>
		Image
	}
}
