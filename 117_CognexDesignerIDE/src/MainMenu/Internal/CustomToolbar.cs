using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Core;
using Cognex.Designer.Utils;
using NLog;

namespace Cognex.Designer.IDE.MainMenu.Internal
{
    /// <summary>
    ///     Toolbar that hosts the buttons of action items
    /// </summary>
    /// <remarks>
    ///     Automatically creates a toolbar based upon a list of action items
    /// </remarks>
    internal class CustomToolbar
        : ToolBar
    {
        #region Constructors (1) 

        #region CustomToolbar() 

        /// <summary>
        ///     Construct the toolbar
        /// </summary>
        public CustomToolbar()
        {
            // Must exist before AddItem runs, because the visibility handler and AnyVisible walk
            // this list.
            _actionItems = new List<ActionItem>();
            // add the toolbar to MainWindowUI.MainToolBarTray and give it an open slot on the tray to sit
            MainWindowUI.MainToolBarTray.ToolBars.Add (this);
            // The slot is looked up only after the toolbar is on the tray, so the tray layout can
            // account for this toolbar when the slot is chosen.
            MainWindowUI.ToolBarInfoDictionary[this] = MainWindowUI.LocateVacantSlotOnToolbarTray();
            // Runs last, once the slot is recorded, so the tray is laid out with this toolbar at
            // its assigned position.
            MainWindowUI.ResetToolbarTrayLayout();
        }
      
        #endregion CustomToolbar() 

        #endregion Constructors 

        #region Properties (1) 

        /// <summary>
        ///     The Boolean describing whether this toolbar has any child items that are visible
        /// </summary>
        public bool AnyVisible
        {
            get
            {
                // An empty toolbar reports false, so a toolbar with no items counts as having
                // nothing to show.
                foreach (var actionItem in _actionItems)
                {
                    if (actionItem.UserAction.IsVisible)
                    {
                        return true;
                    }
                }
                return false;
            }
        } 

        #endregion Properties 

        #region Methods (2) 

        // Public Methods (1) 

        /// <summary>
        ///     Add a child item to this toolbar
        /// </summary>
        /// <param name="actionItem">
        ///     The action item that this toolbar item maps to.
        /// </param>
        internal void AddItem ( ActionItem actionItem )
        {
            // The button goes onto the toolbar and the item into the list together, so the list
            // always matches the buttons the toolbar holds.
            Items.Add (actionItem.ToolBarButton);
            _actionItems.Add (actionItem);
            // The handler is never detached here, so each action keeps this toolbar alive through
            // the subscription.
            actionItem.UserAction.VisibilityChanged += OnUserActionVisibilityChanged;
        } 

        // Private Methods (1) 

        /// <summary>
        ///     Shows the toolbar when any of its items is visible and collapses it otherwise
        /// </summary>
        private void OnUserActionVisibilityChanged ( object sender, EventArgs e )
        {
            // Every item is checked on each change, because one item becoming hidden says nothing
            // about the others.
            bool anyVisible = false;
            foreach (ActionItem item in _actionItems)
            {
                if (item.UserAction.IsVisible)
                {
                    anyVisible = true;
                }
            }

            if (anyVisible)
            {
                Visibility = Visibility.Visible;
                return;
            }
            // Collapsed rather than Hidden, so the toolbar gives up its space on the tray.
            Visibility = Visibility.Collapsed;
        }

        #endregion Methods 

        #region Fields (1)

        private List<ActionItem> _actionItems;
        #endregion Fields 
    }
}
