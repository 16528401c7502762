using System.Windows;

namespace Cognex.Designer.IDE.Internal
{
	/// <summary>
	/// Interface for the configuration button of the toolbar.
	/// </summary>
	public interface ICustomToolbarButtonLayout
	{
		/// <summary>
		/// Gets the layout of the configuration button of the toolbar.
		/// </summary>
		DependencyObject GetLayout();
	}
}
