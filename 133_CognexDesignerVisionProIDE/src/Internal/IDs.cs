namespace Cognex.Designer.VisionPro.IDE.Internal
{
	/// <summary>
	/// The register's ids of this part's components (the other copy of the deploy action names the same id as a
	/// literal).
	/// </summary>
	internal static class IDs
	{
		public const string VisionProIdeService = "COGN01";
	}
}
