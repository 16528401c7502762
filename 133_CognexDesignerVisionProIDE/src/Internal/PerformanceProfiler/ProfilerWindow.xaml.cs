/*
 * Modal dialog whose OK and Cancel handlers set DialogResult to true or false and close it, so the
 * caller that shows it can read the choice.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.PerformanceProfiler
{
    using System.Windows;
    using Cognex.Designer.Themes.Controls;

    public partial class ProfilerWindow : DesignerDialogWindow
    {
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }
    }
}
