/*
 * Sets up an affine-rectangle shape editor: it creates a RectangleAffineEditViewModel, keeps it as
 * ViewModel and binds RootGrid to it.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.VisionProUI.Controls.Internal.ViewModels;

namespace Cognex.VisionProUI.Controls.Internal.Controls
{
	public partial class RectangleAffineEditControl : ShapeEditBase<MivaNix.RectangleAffine>
	{
		public RectangleAffineEditControl()
		{
			InitializeComponent();

			this.ViewModel = new RectangleAffineEditViewModel();
			this.RootGrid.DataContext = ViewModel;
		}
	}
}
