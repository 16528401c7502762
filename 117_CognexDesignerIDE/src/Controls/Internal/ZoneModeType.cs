namespace Cognex.Designer.IDE.Controls.Internal
{
	/// <summary>
	/// The zone mode that should be used for the ValueListEditor
	/// </summary>
	public enum ZoneModeType
	{
		/// <summary>
		/// The ValueListEditor shouldn't filter any zones out at all
		/// </summary>
		Unfiltered,

		/// <summary>
		/// The ValueListEditor should filter out the not allowed zones based on the location of the document if there is one.
		/// If the ValueListEditor is opened not directly from a document then no filtering should take place.
		/// </summary>
		DocumentBased,

		/// <summary>
		/// The ValueListEditor should filter out the not allowed zones with a fixed value.
		/// The fixed value should be passed along with the subject and value.
		/// </summary>
		Static
	}
}
