/*
 * Code-behind for the default acquisition preview control, which the template selector uses when
 * no provider supplies a view type.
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
