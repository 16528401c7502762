/*
 * Code-behind with no state or handlers of its own; the constructor only builds the window from
 * its XAML markup.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.VisionPro.IDE.Internal.Views
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    internal partial class AboutWindow
    {
        public AboutWindow()
        {
            InitializeComponent();
        }
    }
}
