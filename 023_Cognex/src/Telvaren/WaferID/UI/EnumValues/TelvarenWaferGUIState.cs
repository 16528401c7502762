namespace Cognex.Telvaren.WaferID.UI
{
	/// <summary>
	/// Summary description for TelvarenWaferGUIState.
	/// </summary>
	public enum TelvarenWaferGUIState
	{
        /// <summary>
        /// Normal use, or the mode where the read region is being edited.
        /// </summary>
        Normal,
        EditingReadRegion
	}
}
