namespace Cognex.InSight.WaferID.WaferIDControl.UI
{
	/// <summary>
	/// Summary description for InSightGraphicEditMode.
	/// </summary>
	public enum InSightGraphicEditMode
	{
		/// <summary>
		/// None, 0, is the default when nothing is being edited.
		/// </summary>
		None,
		EditRegion,
		EditSize
	}
}
