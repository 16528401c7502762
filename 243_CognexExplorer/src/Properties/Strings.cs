namespace Cognex.Explorer.Properties
{
	/// <summary>
	/// The texts that the newer explorer names in full as Properties.Strings (no .resx of them is in the
	/// sources: each text is read from its key name, as in Strings.NewerExplorer.cs).
	/// </summary>
	internal sealed class Strings
	{
		private Strings()
		{
		}

		internal static string NetworkSettingsView_Header { get { return "Network Settings"; } }
	}
}
