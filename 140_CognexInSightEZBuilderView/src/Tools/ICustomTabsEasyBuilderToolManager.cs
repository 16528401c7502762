/*
 * Supplies custom tab controls per tool, each a String paired with a UserControl, and can override
 * split container tab sizes.
 */
using Cognex.InSight.Controls.Display.EZBuilder;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Telerik.WinControls.UI;
using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.EZBuilderView.Tools
{
	public interface ICustomTabsEasyBuilderToolManager
	{
		IEnumerable<Tuple<String, UserControl>> GetCustomTabControls( EasyBuilderTool easyBuilderTool );

		/// <summary>
		/// RadSplitContainer ties implementations to the Telerik UI library.
		/// </summary>
		void OverrideSplitTabSizes( RadSplitContainer splitContainer );
	}
}
