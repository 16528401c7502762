/*
 * Code-behind for the start page user control; its constructor only loads the view's markup
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.VisionPro.IDE.Internal.StartPage
{
    /// <summary>
    /// Interaction logic for StartPageView.xaml
    /// </summary>
    public partial class StartPageView : UserControl
    {
        public StartPageView()
        {
            InitializeComponent();
        }
    }
}
