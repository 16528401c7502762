/*
 * Code-behind for the task settings view. Its constructor only loads the layout defined in XAML.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE
{
    /// <summary>
    /// Interaction logic for TaskSettingsView.xaml
    /// </summary>
    public partial class TaskSettingsView : View
    {
        public TaskSettingsView() { InitializeComponent(); }
    }
}
