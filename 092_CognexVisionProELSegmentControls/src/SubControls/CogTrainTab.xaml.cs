using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Cognex.VisionPro.ELSegment.Controls.ViewModels;
using Cognex.VisionPro.Implementation.Controls;

namespace Cognex.VisionPro.ELSegment.Controls.SubControls
{
    /// <summary>
    ///     Interaction logic for CogTrainTab.xaml
    /// </summary>
    internal partial class CogTrainTab : CogWpfEditBase<CogTrainTabViewModel>, IDisposable
    {
        private bool _disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="CogTrainTab"/> class.
        /// </summary>
        public CogTrainTab()
        {
            InitializeComponent();
            // DrawingControl is created by InitializeComponent, so this must come after it.
            ViewModel = new CogTrainTabViewModel(DrawingControl.ViewModel);
        }

        /// <summary>
        ///     Bring the item into view when the list view is loaded
        /// </summary>
        private void UnlabeledImagesViewLoaded(object sender, RoutedEventArgs e)
        {
            // ReSharper disable once PossibleInvalidCastException
            var listView = (ListView) sender;
            // Loaded can fire again whenever the list re-enters the visual tree. A null selection
            // has nothing to scroll to.
            if (listView.SelectedItem != null)
                listView.ScrollIntoView(listView.SelectedItem);
        }

        /// <summary>
        ///  Bring the item into view when the list view is loaded
        /// </summary>
        private void LabeledImagesViewLoaded(object sender, RoutedEventArgs e)
        {
            // ReSharper disable once PossibleInvalidCastException
            var listView = (ListView) sender;
            if (listView.SelectedItem != null)
                listView.ScrollIntoView(listView.SelectedItem);
        }
        
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls are no-ops, so DrawingControl is disposed at most once.
            if (_disposed)
                return;

            // DrawingControl is touched only on the explicit Dispose path.
            if (disposing)
                DrawingControl.Dispose();

            _disposed = true;
        }

        /// <summary>
        ///     Gets / sets the view model that is bound to this edit control.
        /// </summary>
        public sealed override CogTrainTabViewModel ViewModel
        {
            // The XAML bindings on both lists resolve against DataContext. This returns null if
            // DataContext holds another type.
            get => DataContext as CogTrainTabViewModel;
            set => DataContext = value;
        }

        /// <summary>
        ///     When the selection in the unlabeled images list view changes,
        ///     clear the selection in the labeled images list.
        ///     This prevents having items selected in both views at the same time.
        ///     Also makes the user more aware of the currently selected item after a relabel operation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UnlabeledImagesView_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // ReSharper disable once PossibleInvalidCastException
            var listView = (ListView) sender;
            // The selection is null when it was cleared, for example by the other list's handler.
            // Skipping this block then keeps the two handlers from clearing each other in turn,
            // while the view model still receives an empty list.
            if (listView.SelectedItem != null)
            {
                // Setting the other list's selection to null raises its SelectionChanged. That
                // handler sees no selection, so it does not clear this list back.
                if (LabeledImagesView.SelectedItem != null)
                    LabeledImagesView.SelectedItem = null;

                // Sometimes the change doesn't show in the view (happens when your selection is not visible in the scroll window)
                // by waiting for the view to update and then scrolling the listbox, we are guaranteed that the selected item
                // is visible
                Dispatcher.BeginInvoke(new Action(() => UnlabeledImagesView.ScrollIntoView(ViewModel.SelectedUnlabeledImage)),
                    DispatcherPriority.ApplicationIdle);
            }

            // Set the selected images in the viewModel
            // (used to update the selected images in the training dataset
            ViewModel.SelectedUnlabeledImages = listView.SelectedItems.Cast<CogTrainDataViewModel>().ToList();
        }

        /// <summary>
        ///     When the selection in the labeled images list view changes,
        ///     clear the selection in the unlabeled images list.
        ///     This prevents having items selected in both views at the same time.
        ///     Also makes the user more aware of the currently selected item after a relabel operation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LabeledImagesView_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // ReSharper disable once PossibleInvalidCastException
            var listView = (ListView) sender;
            // The selection is null when it was cleared, for example by the other list's handler.
            // Skipping this block then keeps the two handlers from clearing each other in turn,
            // while the view model still receives an empty list.
            if (listView.SelectedItem != null)
            {
                // Setting the other list's selection to null raises its SelectionChanged. That
                // handler sees no selection, so it does not clear this list back.
                if (UnlabeledImagesView.SelectedItem != null)
                    UnlabeledImagesView.SelectedItem = null;

                // Sometimes the change doesn't show in the view (happens when your selection is not visible in the scroll window)
                // by waiting for the view to update and then scrolling the listbox, we are guaranteed that the selected item
                // is visible
                Dispatcher.BeginInvoke(new Action(() => LabeledImagesView.ScrollIntoView(ViewModel.SelectedLabeledImage)),
                    DispatcherPriority.ApplicationIdle);
            }

            // Set the selected images in the viewModel
            // (used to update the selected images in the training dataset
            ViewModel.SelectedLabeledImages = listView.SelectedItems.Cast<CogTrainDataViewModel>().ToList();
        }
    }
}
