/*
 * Loads the window's XAML and then subscribes a SizeChanged handler, using the sizeSet flag so the
 * subscription happens only once.
 */
namespace Cognex.Designer.IDE.Visualization
{
	using System.Windows;

	/// <summary>
	/// Interaction logic for VisualizerWindow.xaml
	/// </summary>
	public partial class VisualizerWindow : Window
	{
		private bool sizeSet = false;

		public VisualizerWindow()
		{
			this.InitializeComponent();
			this.InitializeSizeChanged();
		}

		private void InitializeSizeChanged()
		{
			// The flag blocks a second subscription, which would make the handler run twice per
			// resize.
			if (!this.sizeSet)
			{
				this.sizeSet = true;
				this.SizeChanged += this.OnSizeChanged;
			}
		}

		private void OnSizeChanged(object sender, SizeChangedEventArgs e)
		{
		}
	}
}
