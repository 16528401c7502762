/*
 * Code-behind for the About dialog, which derives from DesignerDialogWindow; the constructor only
 * loads the XAML markup through InitializeComponent and adds no logic of its own.
 */
using Cognex.Designer.Themes.Controls;
using Cognex.Designer.VisionPro.IDE.Internal.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using Cognex.Designer.Resources;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.IDE;

namespace Cognex.Designer.VisionPro.IDE.Internal.Views
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    partial class AboutWindow : DesignerDialogWindow
    {
        public AboutWindow()
        {
            InitializeComponent();
        }
    }
}
