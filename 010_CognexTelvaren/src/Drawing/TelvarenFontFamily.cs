/*
 * Serializable font family choice; SansSerif (0) is the default value.
 */
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Drawing
{
	[TelvarenSerializable]
	public enum TelvarenFontFamily
	{
		SansSerif = 0,
		Monospace,
		Wingdings,
		Webdings,
		Arial,
		Bullets,
		DialogStyle,
		Standard
	}
}
