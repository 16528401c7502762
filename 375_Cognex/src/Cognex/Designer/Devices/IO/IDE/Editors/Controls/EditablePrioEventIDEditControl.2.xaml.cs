/*
 * A user control that owns a PrioEventSelectorViewModel and keeps it following whichever
 * EditablePrioEventID is bound to SelectedEvent. Each change of the dependency property passes
 * both the old and new event to the view model, so it can move its subscription from one to the
 * other. The Loaded and Unloaded handlers forward to the view model's DetachEventSource and
 * UnsubscribeFromEvents.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.Devices.IO.IDE.ViewModels;

namespace Cognex.Designer.Devices.IO.IDE.Editors.Controls
{
    /// <summary>
    /// Interaction logic for EditablePrioEventIDEditControl.xaml
    /// </summary>
    public partial class EditablePrioEventIDEditControl : UserControl
    {
        /// <summary>
        /// Created once in the constructor and exposed read-only through ViewModel.
        /// </summary>
        readonly PrioEventSelectorViewModel _viewModel;

        public PrioEventSelectorViewModel ViewModel
        {
            get { return _viewModel; }
        }

        public EditablePrioEventID SelectedEvent
        {
            get { return (EditablePrioEventID)this.GetValue(SelectedEventProperty); }
            set { this.SetValue(SelectedEventProperty, value); }
        }

        /// <summary>
        /// The default is null, and the callback fires on every value change.
        /// </summary>
        public static DependencyProperty SelectedEventProperty =
          DependencyProperty.Register("SelectedEvent", typeof(EditablePrioEventID), typeof(EditablePrioEventIDEditControl),
                new PropertyMetadata(null, new PropertyChangedCallback(EditablePrioEventIDEditControl.OnSelectedEventChanged)));

        /// <summary>
        /// The "as" casts turn a value of any other type into null before it reaches the view
        /// model.
        /// </summary>
        static void OnSelectedEventChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var oldValue = e.OldValue as EditablePrioEventID;
            var newValue = e.NewValue as EditablePrioEventID;

            (d as EditablePrioEventIDEditControl).ViewModel.SubscribeToModelChanges(oldValue, newValue);
        }

        public EditablePrioEventIDEditControl()
        {
            // The view model is created before InitializeComponent, so ViewModel is already
            // non-null while the markup is loaded.
            _viewModel = new PrioEventSelectorViewModel();
            InitializeComponent();
        }

        private void EditablePrioEventIDEditorControl_Loaded(object sender, RoutedEventArgs e)
        {
            _viewModel.DetachEventSource();
        }

        private void EditablePrioEventIDEditorControl_Unloaded(object sender, RoutedEventArgs e)
        {
            _viewModel.UnsubscribeFromEvents();
        }

    }
}
