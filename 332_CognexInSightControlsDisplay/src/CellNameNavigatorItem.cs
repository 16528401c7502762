using Telerik.WinControls.UI;

using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.Controls.Display
{
	/// <summary>A control that lets the user navigate between the cells onscreen.</summary>
    /// <para>
    /// This control is a T3-style combobox control that lets the user choose which
    /// cell is seen on screen.  When a cell is chosen here, the corresponding cell
    /// is shown big in the display control.
    /// </para>
	public class CellNameNavigatorItem : CommandBarHostItem
	{
        /// <summary>Create a new CellNameNavigatorItem.</summary> 
		public CellNameNavigatorItem() 
            : base(new SolmetorCellNameNavigator())
		{
			// Sets 200 by 20 as both the minimum and the default size of the hosted navigator in
			// the command bar.
			MinSize = new System.Drawing.Size(200, 20);
			DefaultSize = new System.Drawing.Size(200, 20);
			// Left and right anchoring lets the combo box stretch with the host item's width.
			HostedControl.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		}

        /// <summary>Gets/sets the display control associated with this navigator.</summary>
		public SolmetorInSightDisplay Display
		{
			// The hosted control is always the SolmetorCellNameNavigator built in the constructor, so
			// the cast holds.
			get { return ((SolmetorCellNameNavigator)HostedControl).Display; }
			set { ((SolmetorCellNameNavigator)HostedControl).Display = value; }
		}
	}
}
