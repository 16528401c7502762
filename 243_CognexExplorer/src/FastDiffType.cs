namespace Cognex.Explorer
{
	/// <summary>
	/// Kind of entry produced by the text difference.
	/// </summary>
	public enum FastDiffType
	{
		/// <summary>
		/// Text present in both inputs.
		/// </summary>
		Equal,
		/// <summary>
		/// Text only in the first input.
		/// </summary>
		Removed,
		/// <summary>
		/// Text only in the second input.
		/// </summary>
		Inserted
	}
}
