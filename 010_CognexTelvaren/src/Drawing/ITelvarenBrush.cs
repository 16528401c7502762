/*
 * Read-only fill description with a color and a static flag; it is taggable, disposable and marked
 * serializable.
 */
using System;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Drawing
{
	[TelvarenSerializable]
	public interface ITelvarenBrush : ITelvarenTagContainer, IDisposable
	{
		TelvarenColor Color { get; }
		bool IsStatic { get; }
	}
}
