/*
 * Code-behind for the fallback acquisition view that AcquisitionViewTemplateSelector uses when the
 * FilmstripControl sets no template type.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Filmstrip
{
    /// <summary>
    /// Interaction logic for DefaultAcquisitionViewTemplate.xaml
    /// </summary>
    public partial class DefaultAcquisitionViewTemplate : UserControl
    {
        public DefaultAcquisitionViewTemplate()
        {
            InitializeComponent();
        }
    }
}
