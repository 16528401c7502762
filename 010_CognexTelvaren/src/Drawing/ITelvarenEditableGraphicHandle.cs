/*
 * One draggable point of an editable graphic. It reports its location and the changes it permits,
 * and it moves either by a drag sequence or by a nudge. It also exposes numeric parameters that
 * SetParameter writes by index.
 */
using System;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.Drawing
{
	public interface ITelvarenEditableGraphicHandle
	{
		event EventHandler HandleMoved;

		string DisplayName { get; }
		TelvarenVector2F Location { get; }

		TelvarenGraphicChangeMode ChangeMode { get; }
		TelvarenCardinalDirections NudgeDirections { get; }

		TelvarenRectangleF Bounds { get; set; }
		ITelvarenTransform2DLinear FrameToClientTransform { get; set; }

		void BeginDrag(TelvarenVector2F location);
		void DragTo(TelvarenVector2F location);
		void EndDrag();

		void Nudge(float distance, TelvarenCardinalDirections direction);

		ITelvarenEditableNumber[] GetParameters();

		void SetParameter(int index, double value);
	}
}
