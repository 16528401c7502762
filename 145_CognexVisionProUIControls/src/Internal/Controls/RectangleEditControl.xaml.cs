/*
 * Sets up a rectangle shape editor: it creates a RectangleEditViewModel, keeps it as ViewModel and
 * binds the root element to it.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.VisionProUI.Controls.Internal.ViewModels;

namespace Cognex.VisionProUI.Controls.Internal.Controls
{
	public partial class RectangleEditControl : ShapeEditBase<MivaNix.Rectangle>
	{
		public RectangleEditControl()
		{
			InitializeComponent();

			this.ViewModel = new RectangleEditViewModel();
			this.root.DataContext = ViewModel;
		}
    }
}
