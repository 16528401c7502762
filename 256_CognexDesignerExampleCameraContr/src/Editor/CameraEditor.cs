/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined content through
 * InitializeComponent.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Markup;

namespace Cognex.Designer.ExampleCamera.Controls.Editor
{
    /// <summary>
    /// Interaction logic for CameraEditor.xaml
    /// </summary>
    public partial class CameraEditor : UserControl
    {
        public CameraEditor()
        {
            InitializeComponent();
        }
    }
}
