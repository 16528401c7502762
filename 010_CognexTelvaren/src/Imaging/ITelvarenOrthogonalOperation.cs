/*
 * Flip and rotation settings that reorient a coordinate orientation or an image; Clear and IsEmpty
 * cover the no-change state.
 */
namespace Cognex.Telvaren.Imaging
{
	public interface ITelvarenOrthogonalOperation
	{
		bool Flip { get; set; }
		int RotationAngle { get; set; }

		int Rotates { get; set; }
		bool IsEmpty { get; }
		bool IsSideways { get; }

		void Clear();

		TelvarenCoordinateOrientation Reorient(TelvarenCoordinateOrientation starting);
		ITelvarenImage ReorientImage(ITelvarenImage srcImage);
	}
}
