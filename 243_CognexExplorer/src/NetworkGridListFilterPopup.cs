using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Explorer.Resources;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace Cognex.Explorer
{
    /// <summary>
    /// Represents the filter popup for the network grid.
    /// </summary>
    internal class NetworkGridListFilterPopup : RadSizableDropDownMenu, IGridFilterPopup, IGridFilterPopupInteraction
    {
        /// <summary>The default minimum size of the filter popup control.</summary>
        private static Size MinimumPopupSize = new Size(200, 340);

        /// <summary>The desired size of the popup control (may be larger than it's min size).</summary>
        private static Size DesiredPopupSize = MinimumPopupSize;

        /// <summary>The menu item used to select filter values.</summary>
        private NetworkGridFilterTreeMenuItem treeItem;

        /// <summary>The button menu item containing the 'Ok' and 'Cancel' buttons.</summary>
        private FilterMenuButtonsItem buttonsMenuItem;

        /// <summary>The filter popup constructor.</summary>
        /// <param name="column">The column to fitler.</param>
        /// <param name="provider">The provider for data and operations.</param>
        public NetworkGridListFilterPopup(GridViewDataColumn column, INetworkGridProvider provider)
        {
            // Stays null until the popup is confirmed or cleared, so a popup closed without action
            // leaves no filter for the caller to apply.
            FilterDescriptor = null;
            Column = column;
            Provider = provider;

            // Size is static and updated on every resize, so each new popup reopens at the size
            // the user last dragged to, never below the minimum.
            Size = DesiredPopupSize;
            MinimumSize = MinimumPopupSize;

            // Runs after Column and Provider are assigned because populating the tree reads the
            // column's field name and asks the provider for its values.
            CreateMenuItems();
        }


        /// <summary>Gets the column being filtered.</summary>
        public GridViewDataColumn Column { get; }

        /// <summary>Gets the provider for the filter data and operations.</summary>
        public INetworkGridProvider Provider { get; }

        /// <summary>Creates the filter popup UI.</summary>
        private void CreateMenuItems()
        {
            // Create and configure a "Clear Filter" button
            var clearMenuItem = new ClearFiltersMenuItem();
            clearMenuItem.Click += mnuclearFilter_Click;
            Items.Add(clearMenuItem);

            // Create and configure the tree view
            treeItem = new NetworkGridFilterTreeMenuItem();
            treeItem.Margin = new Padding(0, 5, 0, 0);
            Items.Add(treeItem);

            // Populate the tree (all fields and visible filter values)
            string field = Column.FieldName;
            // The first list holds every value the tree can show and the second holds the ones
            // already shown, which decide the initial check states.
            treeItem.Populate(
                Provider.GetAllValuesFor(field),
                Provider.GetVisibleValuesFor(field));

            // Create and configure the OK/Cancel buttons container
            buttonsMenuItem = new FilterMenuButtonsItem();
            buttonsMenuItem.ButtonOK.Click += btnOK_Click;
            buttonsMenuItem.ButtonCancel.Click += btnCancel_Click;
            Items.Add(buttonsMenuItem);

            // Clear filters button starts disabled if no filters are applied
            clearMenuItem.Enabled = treeItem.IsFilterApplied;
        }

        /// <summary>Uses the specified filter list to update the filter descriptor.</summary>
        /// <param name="values">Values to be included in the filter</param>
        private void UpdateFilterDescriptor(string[] values)
        {
            // A null list means the filter is cleared and yields no descriptor; otherwise an empty
            // composite descriptor is built, and the checked values are kept in the provider
            // rather than in it.
            FilterDescriptor = (values == null) ? 
                null :
                new CompositeFilterDescriptor()
                {
                    NotOperator = false
                };

            // Raised on both confirm and clear, so listeners must handle a null FilterDescriptor.
            FilterConfirmed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Determines whether the specified target control is in the filter popup.</summary>
        private Boolean ShouldScrollTreeView(Control target)
        {
            // Scrolling over the popup, its tree or its grid moves the tree, which keeps a wheel
            // event over these from closing the popup.
            return
                (target is RadSizableDropDownMenu) ||
                (target is RadTreeView) ||
                (target is RadGridView);
        }

        // This gets called when the "OK" or "Cancel" buttons are clicked OR if the user presses Return
        // on their keyboard (a convenient shortcut for accept)
        private void ProcessButtonClick(Boolean accept)
        {
            // Both accept and cancel go through here, so the popup closes in every case.
            try
            {
                if (accept)
                {
                    // Save off the list of checked fields, to be committed later
                    String[] checkedValues = treeItem.GetCheckedValues();

                    // Set the filtered values in the grid provider
                    Provider.SetVisibleValuesFor(Column.FieldName, checkedValues);

                    // Set the filter on the column to build a FilterDescriptor
                    UpdateFilterDescriptor(checkedValues);
                }
            }
            catch
            {
                // Failures are swallowed so the popup can still close; they only break into an
                // attached debugger.
                if (Debugger.IsAttached) Debugger.Break();
            }
            finally
            {
                // Runs even after an exception, so the popup never stays open after OK, Cancel or
                // Return.
                ClosePopup(RadPopupCloseReason.CloseCalled);
            }
        }

        /// <inheritdoc/>
        protected override void OnPopupOpened()
        {
            base.OnPopupOpened();
            // Focus goes back to the grid when the popup opens, so key input keeps going to the
            // table.
            Provider.FocusTable();
        }

        /// <inheritdoc/>
        public override Boolean OnMouseWheel(Control target, Int32 delta)
        {
            // If the mouse is over this control's descendents, send scroll events
            // to the tree view so we can scroll, rather than closing ourselves
            if (ShouldScrollTreeView(target) && (treeItem != null))
            {
                // Each wheel notch scrolls a fixed three steps in the wheel's direction, whatever
                // its magnitude; for example, a delta of -120 becomes -3.
                delta = Math.Sign(delta) * 3;
                treeItem.ScrollTo(delta);
            }

            // Always reports the wheel event as handled so it never falls through to the default
            // close-on-scroll behavior.
            return true;
        }

        /// <inheritdoc/>
        protected override void OnSizeChanged(EventArgs e)
        {
            // Stored before the base call so the next popup opens at the size the user chose.
            DesiredPopupSize = Size;
            base.OnSizeChanged(e);
        }

        /// <inheritdoc/>
        public override Boolean OnKeyDown(Keys keyData)
        {
            // Has the user hit the return key?
            if (keyData == Keys.Return)
            {
                // Return does nothing while OK is disabled, but it is still consumed so the base
                // handler does not act on it.
                if (buttonsMenuItem.ButtonOK.Enabled)
                {
                    ProcessButtonClick(true);
                }

                return true; // Yes, we processed the event
            }

            return base.OnKeyDown(keyData);
        }

        /// <summary>Event handler for the "Clear Filters" button, clears all filters.</summary>
        private void mnuclearFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears the provider's visible values first so the grid shows every row before
                // listeners see the null descriptor.
                Provider.ClearVisibleValuesFor(Column.FieldName);
                UpdateFilterDescriptor(null);
            }
            catch
            {
                if (Debugger.IsAttached) Debugger.Break();
            }
        }

        /// <summary>Event handler for the filter popup's 'Ok' button.</summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            ProcessButtonClick(true);
        }

        /// <summary>Event handler for the filter popup's 'Cancel' button.</summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            ProcessButtonClick(false);
        }

        /// <summary>Gets or sets the column filter when the popup is confirmed.</summary>
        public FilterDescriptor FilterDescriptor { get; set; }

        /// <inheritdoc/>        
        public event EventHandler FilterConfirmed;

        /// <inheritdoc/>
        public Boolean IsPopupOpen
        {
            get
            {
                // Open state is read from the shared popup manager, not from a field that could
                // fall out of step with it.
                return PopupManager.Default.ContainsPopup(this);
            }
        }

        /// <summary>Process a keystroke in the RadsizableDropDownMenu by sending it to the tree control.</summary>
        public void ProcessKey(KeyEventArgs keys)
        {
            // Requires CreateMenuItems to have run, which the constructor guarantees.
            treeItem.ProcessKey(keys);
        }

        /// <inheritdoc/>
        event RadPopupOpeningEventHandler IGridFilterPopup.PopupOpening
        {
            add 
            { 
                // The interface events forward directly to the base events, so handlers attached
                // through either one are the same subscriptions.
                base.PopupOpening += value; 
            }

            remove 
            { 
                base.PopupOpening -= value; 
            }
        }

        /// <inheritdoc/>
        event RadPopupClosedEventHandler IGridFilterPopup.PopupClosed
        {
            add
            {
                base.PopupClosed += value;
            }

            remove
            {
                base.PopupClosed -= value;
            }
        }

        /// <inheritdoc/>
        void IGridFilterPopup.Show(Point location)
        {
            base.Show(location);
        }
    }
}
