using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.Drawing
{
	/// <summary>
	/// EditFlags holds the TelvarenGraphicChangeMode bits that say which edits the graphic accepts.
	/// </summary>
	public interface ITelvarenEditableGraphic : ITelvarenOrderedGraphic
	{
		TelvarenGraphicChangeMode EditFlags
		{
			get;
		}
	}
}
