namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Indicates which boolean property (if any) is to be queried.
	/// </summary>
	public enum SymbolicTagMapBooleanProperty
	{
                /// <summary>
                /// Indicates that no boolean property should be queried.
                /// </summary>
		None = 0,
                /// <summary>
                /// When set, the provider will expose the requested cell through
                /// opc.
                /// </summary>
		ExposeToOpc,
                /// <summary>
                /// When set, the requested cell should be visible in easy view mode.
                /// </summary>
		InEasyView
	}

	/// <summary>
	/// Raised when a tag map check box for one of the boolean properties changes.
	/// </summary>
	public delegate void SymbolicTagMapCheckedChangedEventHandler(object sender, SymbolicTagMapCheckedChangedEventArgs e);

}
