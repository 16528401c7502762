/*
 * Cloneable 2D point mapping with an inverse and a combination. MapPoints returns nothing, so it
 * can deliver results only by writing into the array it is given.
 */
using System;
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Geometry
{
	public interface ITelvarenTransform2D : ICloneable
	{
		bool IsIdentity { get; }

		bool IsLinear { get; }

		ITelvarenTransform2D GetInverse();
		ITelvarenTransform2D Combine(ITelvarenTransform2D second);

		TelvarenVector2F MapPoint(TelvarenVector2F pt);
		void MapPoints(TelvarenVector2F[] pts);

		TelvarenVector2F MapVector(TelvarenVector2F vec);
	}
}
