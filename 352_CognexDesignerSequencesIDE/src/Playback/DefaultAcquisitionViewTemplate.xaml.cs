/*
 * Code-behind for a WPF user control whose constructor just loads the control's markup-defined
 * content.
 */
namespace Cognex.Designer.Sequences.IDE.Playback
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using Cognex.Designer.IDE.Controls;

    public partial class DefaultAcquisitionViewTemplate : UserControl
    {
        public DefaultAcquisitionViewTemplate()
        {
            this.InitializeComponent();
        }
    }
}
