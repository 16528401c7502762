using System.Collections;
using System.Windows.Forms;

namespace Cognex.Explorer
{
	/// <summary>
	/// Interface used to create View forms.
	/// </summary>
	public interface ISolmetorDeviceViewInfo
	{
		/// <summary>
		/// The name of the View. Used by the explorer as a unique ID for the view type.
		/// </summary>
		string Name { get; }

		/// <summary>
		///  The name to be displayed in Apps Menu and on the Windows Menu
		///  The Display Name need not be unique.
		/// </summary>
		string DisplayName { get; }
		
		/// <summary>
		///  The value which controls on which tab of the Device Explorer's context-sensitive menu this item is placed.
		///  Menu TabSortOrder values are compared to each of the TabSortOrder values for the tabs defined in
		///  ContextMenuTabNames.ini. 
		///  If a match is found, the item is placed on the matching tab page.
		///  If no match is found, a warning message is placed into the Debug output window, the item is
		///  placed on the first tab page of the context menu, and a warning message will
		///  appear in the Debug output window.
		///  The ViewName of each item on the first tab page of the context-sensitive menu will also appear in the window.
		/// </summary>
		int SortOrder { get; }

		/// <summary>
		/// Return true if this view supports the device, false otherwise.
		/// </summary>
		/// <param name="sensor">sensor to compare against</param>
		/// <returns></returns>
		bool SupportsSensor(ISolmetorDevice sensor);

		/// <summary>
		/// Create a View form for the specified sensor and options.
		/// </summary>
		/// <param name="explorer">explorer which is requesting this view</param>
		/// <param name="sensor">sensor</param>
		/// <param name="options">options for view to use.</param>
		/// <returns></returns>
		Form CreateView(ISolmetorExplorer explorer, ISolmetorDevice sensor, Hashtable options);
	}
}
