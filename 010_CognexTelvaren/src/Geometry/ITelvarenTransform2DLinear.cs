/*
 * A transform that also exposes its matrix elements, its offset and whether it is orthogonal.
 */
using System;
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Geometry
{
	public interface ITelvarenTransform2DLinear : ITelvarenTransform2D, ICloneable
	{
		float[] Elements {get;}

		TelvarenVector2F Offset {get;}

		bool IsOrthogonal {get;}
	}
}
