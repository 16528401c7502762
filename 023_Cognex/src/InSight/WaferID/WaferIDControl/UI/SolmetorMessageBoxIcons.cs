namespace Cognex.InSight.WaferID.WaferIDControl.UI
{
	/// <summary>
	/// Summary description for SolmetorMessageBoxIcons.
	/// </summary>
	public enum SolmetorMessageBoxIcons
	{
        /// <summary>
        /// None comes first, so it is the default value of 0.
        /// </summary>
        None,
		Asterisk,
		Error,
		Exclamation,
		Hand,
		Information,
		Question,
		Stop,
		Warning
	}
}
