/*
 * Holds one public string constant whose value equals its name.
 */
namespace Cognex.Designer.Sequences.IDE.Internal
{
	public class Features
	{
		public const string PlaybackStatusMessage = "PlaybackStatusMessage";
	}
}
