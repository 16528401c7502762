/*
 * Lets a user pick an EditablePrioEventID through a PrioEventSelectorViewModel that the control
 * owns. Changes to the SelectedEvent dependency property pass both the old and new event to the
 * view model. Loading and unloading the control attach and detach the view model's priority-event
 * change handling, so it is only listened to while the control is in the visual tree.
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
        #region fields

        private readonly PrioEventSelectorViewModel _ViewModel;
        /// <summary>
        /// The change callback is static, so it casts the sender back to this control to reach its
        /// view model. SetEditableEvent receives both values, so the view model can let go of the
        /// previous event.
        /// </summary>
        public static DependencyProperty SelectedEventProperty = DependencyProperty.Register(
            nameof(SelectedEvent),
            typeof(EditablePrioEventID),
            typeof(EditablePrioEventIDEditControl),
            new PropertyMetadata(null, (d, e) =>
            {
                // When the property is cleared or set to another type, the `as` casts give null,
                // and null is passed on.
                var oldEvent = e.OldValue as EditablePrioEventID;
                var newEvent = e.NewValue as EditablePrioEventID;
                (d as EditablePrioEventIDEditControl).ViewModel.SetEditableEvent(oldEvent, newEvent);
            }));

        #endregion fields

        #region constructor

        public EditablePrioEventIDEditControl()
        {
            // Created before InitializeComponent, so ViewModel is already set while the control's
            // content is built.
            _ViewModel = new PrioEventSelectorViewModel();
            InitializeComponent();
        }

        #endregion constructor

        #region props

        public PrioEventSelectorViewModel ViewModel => _ViewModel;

        public EditablePrioEventID SelectedEvent
        {
            get => (EditablePrioEventID)GetValue(SelectedEventProperty);
            set => SetValue(SelectedEventProperty, value);
        }

        #endregion props

        #region event handlers

        /// <summary>
        /// Paired with the Loaded handler. Each load attaches and each unload detaches, so
        /// reloading the control does not stack handlers.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            _ViewModel.DetachPrioEventsChanged();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            _ViewModel.AttachPrioEventsChanged();
        }

        #endregion event handlers
    }
}
