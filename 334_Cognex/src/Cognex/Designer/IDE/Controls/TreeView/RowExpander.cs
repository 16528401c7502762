/*
 * Gives RowExpander a default style keyed to its own type, so a theme style supplies its look.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Controls.TreeView
{
	public class RowExpander : Control
	{
		/// <summary>
		/// Create the RowExpander.
		/// </summary>
		static RowExpander()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(RowExpander), new FrameworkPropertyMetadata(typeof(RowExpander)));
		}
	}
}
