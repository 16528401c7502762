/*
 * Read-only, serializable font description with family, size, style bits and an antialiasing
 * switch, plus tags.
 */
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Drawing
{
	[TelvarenSerializable]
	public interface ITelvarenFont : Cognex.Telvaren.Data.ITelvarenTagContainer
	{
		TelvarenFontFamily Family { get; }
		float Size { get; }
		TelvarenFontStyle Style { get; }
		bool Antialiased { get; }
	}
}
