namespace Cognex.Designer.WebHMI
{
	/// <summary>
	/// IClipboardProvider
	/// </summary>
	public interface IClipboardProvider
	{
		/// <summary>
		/// Flag signifying if component handles the clipboard itself
		/// </summary>
		bool HandlesClipboard { get; set; }
	}
}
