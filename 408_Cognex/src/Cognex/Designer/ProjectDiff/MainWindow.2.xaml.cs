/*
 * Code-behind for the main window, whose constructor only loads the layout defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.Diff.UI;


namespace Cognex.Designer.ProjectDiff
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
