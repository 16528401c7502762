/*
 * Code-behind for the default acquisition preview view; its constructor only loads the XAML
 * markup.
 */
using System.Windows.Controls;

namespace Cognex.Designer.Sequences.IDE.Playback.Preview
{
	/// <summary>
	/// Interaction logic for DefaultAcquisitionPreviewTemplate.xaml
	/// </summary>
	public partial class DefaultAcquisitionPreviewTemplate : UserControl
	{
		public DefaultAcquisitionPreviewTemplate()
		{
			InitializeComponent();
		}
	}
}
