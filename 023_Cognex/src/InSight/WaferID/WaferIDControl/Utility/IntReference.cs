namespace Cognex.InSight.WaferID.WaferIDControl.Utility
{
	/// <summary>
	/// Summary description for IntReference.
	/// </summary>
	public sealed class IntReference
	{
		/// <summary>
		/// Immutable box that lets a int travel as a reference object.
		/// </summary>
		private readonly int value;

		public IntReference( int value )
		{
			this.value = value;
		}

		public int Value
		{
			get { return value; }
		}
	}
}
