/*
 * Stores the tab's view model only in its WPF DataContext: the constructor loads the XAML and then
 * assigns a new view model, and the ViewModel property reads and writes DataContext directly.
 */
#region Using Directives
using Cognex.VisionPro.ELSegment.Controls.ViewModels;
using Cognex.VisionPro.Implementation.Controls;
#endregion Using Directives

namespace Cognex.VisionPro.ELSegment.Controls.SubControls
{
    /// <summary>
    /// Interaction logic for CogGraphicsTab.xaml
    /// </summary>
    internal partial class CogGraphicsTab : CogWpfEditBase<CogGraphicsTabViewModel>
    {
        public CogGraphicsTab()
        {
            InitializeComponent();
            ViewModel = new CogGraphicsTabViewModel();
        }
        public sealed override CogGraphicsTabViewModel ViewModel
        {
            // The as cast yields null whenever DataContext holds anything other than a
            // CogGraphicsTabViewModel.
            get
            { return DataContext as CogGraphicsTabViewModel; }
            set
            { DataContext = value; }
        }
    }
}
