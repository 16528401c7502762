/*
 * Keeps a DataGrid's selected row in view. Attaching hooks the grid's SelectionChanged event, and
 * detaching unhooks it. Each change that leaves an item selected queues a scroll on the grid's
 * dispatcher. When the queued step runs, it checks the grid and the selection again, forces a
 * layout pass and then scrolls the selected item into view.
 */
using System;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Cognex.Launcher.Controls.Wpf.Xaml
{
    public class DataGridScrollIntoViewBehavior : Behavior<DataGrid>
    {
        //--------------------------------------------------------------------
        #region States & Members
        #endregion
        //--------------------------------------------------------------------
        #region Override Behavior<DataGrid> functions
        //--------------------------------------------------------------------
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.SelectionChanged += this.DoSelectionChanged;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.SelectionChanged -= this.DoSelectionChanged;
        }
        #endregion
        //--------------------------------------------------------------------
        #region Imperative
        //--------------------------------------------------------------------
        private void DoSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the selection also raises this event; with nothing selected there is
            // nothing to scroll to.
            if ( AssociatedObject.SelectedItem == null )
                return;
            // Run later since we need the datagrid to update its layout based on the selected rows.
            AssociatedObject.Dispatcher.BeginInvoke( new Action( this.ScrollSelectedItemIntoView ) );
        }

        private void ScrollSelectedItemIntoView()
        {
            // The behavior can be detached between queuing and running, so the grid and selection
            // are checked again here.
            if ( AssociatedObject == null )
                return;
            
            var selection = AssociatedObject?.SelectedItem;
            if ( selection == null )
                return;
            // Make sure the DataGrid has finished updating its layout based on the new selection.
            this.AssociatedObject.UpdateLayout();
            // Scroll the selected item into view.
            this.AssociatedObject.ScrollIntoView( this.AssociatedObject.SelectedItem, null );
        }
        #endregion
    }
}
