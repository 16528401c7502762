using System;
using System.Collections.Generic;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.View.Implementation
{
	/// <summary>
    /// Provides a stack view to present a visual list or stack of named items within a single view.
	/// </summary>
	public class TelvarenStackView : TelvarenTableView
	{
        /// <summary>
        /// The private list table used to display the stack
        /// </summary>
        private readonly TelvarenListTable<object> _listTable = new TelvarenListTable<object>();

        /// <summary>
        /// Constructor for TelvarenStackView.
        /// Default constructor setting the table field to a null object table. Add objects
        /// to the table to create the list/stack.
        /// </summary>
        public TelvarenStackView()
            : this(null)
        {
        }

        /// <summary>
        /// Constructor for TelvarenStackView.
        /// Default constructor setting the table field to a null object table. Add objects
        /// to the table to create the list/stack.
        /// </summary>
        /// <param name="name">Item to use as the name for the stack. If null, the name of the type
        /// of the view will be used instead</param>
		public TelvarenStackView(ITelvarenNamedItem name) : base(name)
		{
            // The list table is the view's only content, so every row shown comes from _listTable;
            // the field is readonly and never replaced.
            Content = _listTable;
		}

        /// <summary>
        /// Override method do use to handle when a view is being disposed. In this case we remove
        /// the sender from the stack view.
        /// </summary>
        /// <param name="sender">The object that disposed</param>
        /// <param name="e">Events</param>
        protected override void View_Disposed(object sender, EventArgs e)
        {
            // Removing the disposed view before the base handler runs keeps the table from holding
            // a row for a view that no longer exists.
            _listTable.Remove(sender);
            base.View_Disposed(sender, e);
        }

        /// <summary>
        /// Method to run when the client bounds changes. This happens at a sizing of the stack.
        /// </summary>
        protected override void OnClientBoundsChanged()
        {
            base.OnClientBoundsChanged();

            // Make Table fill available space in view
            float availableWidth = ClientBounds.SizeX;
            // if the total height will make a scroll bar appear subtract its width
            // from the width.
            if (_listTable.FormattedRowHeight*_listTable.Count > ClientBounds.SizeY)
            {
                // Example: rows of 20 high, 10 rows, client height 150; 200 exceeds 150, so the
                // vertical scroll bar width is taken off the table width.
                availableWidth -= ScrollBarWidth;
            }
            // Clamped at zero so a view narrower than the scroll bar never gets a negative table
            // width.
            _listTable.FormattedWidth = Math.Max(0, availableWidth);

        }

        /// <summary>
        /// When computing the preferred size, we do not want to make the necessary horizontal pixels
        /// equal to the total text we are displaying
        /// </summary>
        /// <param name="scale"></param>
        /// <returns></returns>
        protected override TelvarenVector2F ComputePreferredSize(float scale)
        {
            TelvarenVector2F size = base.ComputePreferredSize(scale);
            // The width is left unbounded so the layout gives the stack whatever width is
            // available instead of sizing to its longest text.
            size.X = float.MaxValue;
            return size;
        }

        /// <summary>
        /// Prepares view for update by setting all fields of the list table to begin updating properties of the table
        /// (including the objects in the stack).
        /// </summary>
        public override void BeginUpdate()
        {
            // Begin and end are nested: the view starts first and the table second, and EndUpdate
            // releases them in reverse order.
            base.BeginUpdate();
            // delay table refreshing
            _listTable.BeginUpdate();
        }

        /// <summary>
        /// Ends updating by setting all fields of the list table to no longer update it and the view.
        /// </summary>
        public override void EndUpdate()
        {
            // Resume table refreshing
            _listTable.EndUpdate();
            // The table is resumed before the base view so its rows are current when the view
            // refreshes.
            base.EndUpdate();
        }
	}
}
