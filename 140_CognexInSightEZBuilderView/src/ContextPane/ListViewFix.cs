using System;
using DevComponents.DotNetBar.Controls;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    /// <summary>
    ///  Add mouse hover color
    /// </summary>
    public class ListViewFix : ListViewEx
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ListViewFix()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Draws a subitem.
        /// </summary>
        /// <param name="e">A System.Windows.Forms.DrawListViewSubItemEventArgs that contains the event data.</param>
        protected override void OnDrawSubItem(System.Windows.Forms.DrawListViewSubItemEventArgs e)
        {
            // Works on a copy of the state so the event args passed in stay unchanged.
            System.Windows.Forms.ListViewItemStates itemState = e.ItemState;
            bool subItemHovered = false;
            if (e.Item != null)
            {
                // fix DevComponents bug that's missing mouse hover
                if (!e.Item.Selected && ((e.ItemState & System.Windows.Forms.ListViewItemStates.Selected) == System.Windows.Forms.ListViewItemStates.Selected))
                {
                    itemState = itemState ^ System.Windows.Forms.ListViewItemStates.Selected;
                }
                else if (e.Item.Selected && ((e.ItemState & System.Windows.Forms.ListViewItemStates.Selected) != System.Windows.Forms.ListViewItemStates.Selected))
                {
                    itemState = itemState | System.Windows.Forms.ListViewItemStates.Selected;

                    // A selected item under the mouse is noted so all its sub-items are repainted
                    // below.
                    if (e.Item.Bounds.Contains(PointToClient(System.Windows.Forms.Cursor.Position)))
                    {
                        subItemHovered = true;
                    }
                }
                // Keyboard cues are always turned on for drawing.
                itemState = itemState | System.Windows.Forms.ListViewItemStates.ShowKeyboardCues;
            }
            // New event args are built because the item state can only be set through the
            // constructor.
            base.OnDrawSubItem(new System.Windows.Forms.DrawListViewSubItemEventArgs(e.Graphics, e.Bounds, e.Item, e.SubItem, e.ItemIndex, e.ColumnIndex, e.Header, itemState));

            if (subItemHovered)
            {
                // need to draw all sub-items if hovered and fix DevComponents bug where not all sub-items get selection color
                for (int subItemIndex = 0; subItemIndex < e.Item.SubItems.Count; subItemIndex++)
                {
                    System.Windows.Forms.ListViewItem.ListViewSubItem item = e.Item.SubItems[subItemIndex];
                    base.OnDrawSubItem(new System.Windows.Forms.DrawListViewSubItemEventArgs(e.Graphics, item.Bounds, e.Item, item, e.ItemIndex, subItemIndex, Columns[subItemIndex], itemState));
                }
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion


    }
}
