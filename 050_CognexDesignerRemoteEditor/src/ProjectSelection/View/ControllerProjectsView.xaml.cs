/*
 * Exported MEF view for ControllerProjectsProvider view models, which ViewLocator picks through
 * Supports.
 */
using System;
using System.Composition;
using System.Windows.Controls;
using Cognex.Designer.Remote.Editor.ProjectSelection.ViewModel;

namespace Cognex.Designer.Remote.Editor.ProjectSelection.View {
    /// <summary>
    /// Interaction logic for ControllerProjectsView.xaml
    /// </summary>
    [Export(typeof(IView))]
    public partial class ControllerProjectsView : UserControl, IView {
        public ControllerProjectsView() {
            InitializeComponent();
        }

        /// <summary>
        /// Exact type comparison, so a subclass of the provider does not match.
        /// </summary>
        public bool Supports(Type viewModelType) {
            return viewModelType == typeof(ControllerProjectsProvider);
        }
    }
}
