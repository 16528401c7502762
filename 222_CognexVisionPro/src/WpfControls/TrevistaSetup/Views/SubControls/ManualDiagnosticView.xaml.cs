/*
 * Code-behind for the view typed through ViewBase to ManualDiagnosticViewModel; construction only
 * loads the XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.VisionPro.WpfControls.Common.Implementation.Internal;
using Cognex.VisionPro.WpfControls.TrevistaSetup.ViewModels;

namespace Cognex.VisionPro.WpfControls.TrevistaSetup.Views.SubControls
{
    /// <summary>
    /// Interaction logic for ManualDiagnosticView.xaml
    /// </summary>
    public partial class ManualDiagnosticView : ViewBase<ManualDiagnosticViewModel>
    {
        public ManualDiagnosticView()
        {
            InitializeComponent();
        }
    }
}
