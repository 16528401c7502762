/*
 * Read-only, serializable line style with color, width and dash style, plus a static flag, tags
 * and disposal.
 */
using System;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Drawing
{
	[TelvarenSerializable]
	public interface ITelvarenPen : ITelvarenTagContainer, IDisposable
	{
		TelvarenColor Color { get; }
		float Width { get; }
		TelvarenDashStyle DashStyle { get; }
		bool IsStatic { get; }
	}
}
