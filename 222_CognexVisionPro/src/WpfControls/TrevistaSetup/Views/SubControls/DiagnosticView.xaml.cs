/*
 * Code-behind for the view typed through ViewBase to DiagnosticViewModel; it only loads the XAML
 * layout.
 */
using System.Windows.Controls;
using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;
using Cognex.VisionPro.WpfControls.TrevistaSetup.ViewModels;

namespace Cognex.VisionPro.WpfControls.TrevistaSetup.Views.SubControls
{
    /// <summary>
    /// Interaction logic for DiagnosticView.xaml
    /// </summary>
    public partial class DiagnosticView : ViewBase<DiagnosticViewModel>
    {
        public DiagnosticView()
        {
            InitializeComponent();
        }
    }
}
