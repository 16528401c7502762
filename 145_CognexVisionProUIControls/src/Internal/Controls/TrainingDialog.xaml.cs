/*
 * Code-behind for a WPF window that only loads its XAML content and adds no behavior.
 */
using System.Windows;
using System.Windows.Controls;

namespace Cognex.VisionProUI.Controls.Internal.Controls
{
    /// <summary>
    /// TrainingDialog.xaml の相互作用ロジック
    /// </summary>
    public partial class TrainingDialog : Window
    {
        public TrainingDialog()
        {
            InitializeComponent();
        }
    }
}
