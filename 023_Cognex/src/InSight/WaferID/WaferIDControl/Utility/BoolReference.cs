namespace Cognex.InSight.WaferID.WaferIDControl.Utility
{
	/// <summary>
	/// Summary description for BoolReference.
	/// </summary>
	public sealed class BoolReference
	{
		/// <summary>
		/// Immutable box that lets a bool travel as a reference object.
		/// </summary>
		private readonly bool value;

		public BoolReference( bool value )
		{
			this.value = value;
		}

		public bool Value
		{
			get { return value; }
		}
	}
}
