using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Media3D;
using Cognex.Foundations.Wpf.Controls;
using Cognex.InSight.Controls.Wpf;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.AutoLearn;
using Cognex.InSight.Spreadsheet.AutoLearn.ViewModels.PropertySheets.AutoLearn;
using Cognex.InSight.Spreadsheet.AutoLearn.WPF.AutoLearn;

namespace Cognex.InSight.Spreadsheet.AutoLearn.WPF.Controls
{
    /// <summary>
    /// Interaction logic for ImagesDisplayControl.xaml
    /// </summary>
    public partial class ImagesDisplayControl : UserControl
    {
        private SelectedItemsBinder _binder;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImagesDisplayControl"/> class.
        /// </summary>
        public ImagesDisplayControl()
        {
            this.InitializeComponent();
            this.DataContextChanged += ImagesDisplayControl_DataContextChanged;
        }

        /// <summary>
        /// Gets the AutoLearnClassifyImageListViewModel.
        /// </summary>
        /// <value>The context.</value>
        public AutoLearnClassifyImageListViewModel Context { get; private set; }

        /// <summary>
        /// Handles the DataContextChanged event of the ImagesDisplayControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private void ImagesDisplayControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A direct cast, so a data context of any other type throws; a null context leaves
            // Context null and skips binding.
            this.Context = (AutoLearnClassifyImageListViewModel)this.DataContext;
            if (this.Context == null)
            {
                return;
            }

            // A new binder is created on every non-null data context change; the previous one is
            // not unbound here, so repeated changes leave earlier bindings in place.
            _binder = new SelectedItemsBinder(ListView, Context.SelectedImages, ScrollViewer);
            _binder.Bind();
        }

        /// <summary>
        /// Handles the MouseMove event of the ListView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void ListView_MouseMove(object sender, MouseEventArgs e)
        {            
            // Any mouse move with the left button held starts a drag, so a press-and-move on an
            // item drags the whole current selection, not just that item.
            if (e.LeftButton == MouseButtonState.Pressed) // Only fire when left mouse button is click down.
            {                
                // The payload is a snapshot list of the current selection keyed by the item type,
                // which is the format the drop handlers check for and cast back to a list.
                var data = new DataObject(typeof(AutoLearnClassifyImage), Context.SelectedImages.ToList());                
                DragDrop.DoDragDrop(this, data, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Handle drag and drop event for list of images
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data.</param>
        private void ListView_DragEvents(object sender, DragEventArgs e)
        {            
            // Drags carrying any other format, such as files from the shell, are refused here and
            // marked handled so no other handler accepts them.
            if (!e.Data.GetDataPresent(typeof(AutoLearnClassifyImage)))
            {                
                e.Effects = DragDropEffects.None;                
                e.Handled = true;
                return;
            }

            var imageList = (List<AutoLearnClassifyImage>)e.Data.GetData(typeof(AutoLearnClassifyImage));

            // Unlabeled images cannot be dropped on a tab that is unlabeled.
            if (imageList.Count() > 0)
            {
                // Only the first image is checked, so a mixed list is judged by whether its first
                // entry is labeled.
                if (!imageList.FirstOrDefault().IsLabeled)
                {
                    // An unlabeled payload over an unlabeled tab is refused; every other non-empty
                    // payload keeps the effect the drag source offered.
                    if (!Context.IsLabeled)
                    {
                        e.Effects = DragDropEffects.None;
                    }
                }
            }
            else
            {
                // An empty payload is never accepted.
                e.Effects = DragDropEffects.None;
            }

            e.Handled = true;            
        }

        /// <summary>
        /// Handle when images should not alter their selection when clicked.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs" /> instance containing the event data.</param>
        private void ListView_FilterSelectionClicks(object sender, MouseEventArgs e)
        {
            var item = ((ListViewItem)sender)?.DataContext;
            // Without Ctrl, clicking an already selected image swallows the click so the
            // multi-selection survives for dragging; Ctrl-clicks pass through to toggle selection.
            if (this.Context.SelectedImages.Any(image => image == item) && !Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.RightCtrl))
            {
                // This clears the click event because we are using selected items and binding.
                // This allows us to do Ctrl and drag and drop where the selected items are bound multiple items.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Maps vertical wheel motion onto horizontal scrolling: a positive delta scrolls right, a
        /// negative one left, and zero does nothing.
        /// </summary>
        private void ScrollViewer_HorizontalScrollAdapter(object sender, MouseWheelEventArgs e)
        {            
            if (e.Delta > 0)
            {
                ScrollViewer.LineRight();
            }
            else if (e.Delta < 0)
            {
                ScrollViewer.LineLeft();
            }
        }
    }
}
