/*
 * A graphic that rotates through a start, rotate-by, finish sequence; RotateBy takes a center and
 * a decimal-place count.
 */
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.Drawing
{
	public interface ITelvarenRotatableGraphic : ITelvarenGraphic
	{
		void StartRotation();
		void RotateBy(float angle, TelvarenVector2F centerOfRotation, int decimalPlaces);
		void FinishRotation();
		
		float Angle { get; }
	}
}
