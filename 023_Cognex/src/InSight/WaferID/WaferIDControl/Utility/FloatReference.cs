/*
 * Wraps a float in an immutable reference object that is set once in the constructor and read
 * through Value.
 */
namespace Cognex.InSight.WaferID.WaferIDControl.Utility
{
	/// <summary>
	/// Summary description for FloatReference.
	/// </summary>
	public sealed class FloatReference
	{
		private readonly float value;

		public FloatReference( float value )
		{
			this.value = value;
		}

		public float Value
		{
			get { return value; }
		}
	}
}
