namespace Cognex.Explorer
{
	/// <summary>
	/// Backup location information.
	/// </summary>
	public class SolmetorBackupDirectoryInfo
	{
		/// <summary>
		/// Plain settable holder with no validation, so a null or empty Directory passes through
		/// unchanged.
		/// </summary>
		public string Directory { get; set; }
		public bool UseSDCard { get; set; }
	}
}
