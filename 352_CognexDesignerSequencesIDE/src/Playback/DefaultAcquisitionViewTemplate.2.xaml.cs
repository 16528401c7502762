/*
 * Code-behind for a user control whose content is built entirely by InitializeComponent from its
 * XAML.
 */
using System.Windows.Controls;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    public partial class DefaultAcquisitionViewTemplate : UserControl
    {
        public DefaultAcquisitionViewTemplate()
        {
            InitializeComponent();
        }
    }
}
