using System;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.View.Implementation
{
    /// ********************************************************************************************
    /// <summary>
    /// Represents a list of a check boxes and text.
    /// </summary>
    /// ********************************************************************************************
    public class TelvarenCheckListItemView : TelvarenListItemView
    {
        /// <summary>
        /// The row owns this box as a child view; its value is the row's Checked state.
        /// </summary>
        private readonly TelvarenCheckBoxView _checkbox = new TelvarenCheckBoxView(null);

        /// ****************************************************************************************
        /// <summary>
        /// Constructs an object for the specified name.
        /// </summary>
        /// <param name="name">Specifies the new object's name, or <c>null</c> to use a default
        /// name.</param>
        /// ****************************************************************************************
        public TelvarenCheckListItemView(ITelvarenNamedItem name)
            : base(name)
        {
            // A zero-size border keeps the check square from shrinking inside its column.
            _checkbox.Border = CreateEmptyBorder();
            _checkbox.CheckboxAlignment = TelvarenAlignment.MiddleLeft;

            AddView(_checkbox);

            // Mirrors the row's enabled state onto the box so a disabled row draws a grayed,
            // unclickable box.
            EnabledProperty.ValueChanged += EnabledProperty_ValueChanged;
        } // TelvarenCheckListItemView(name)

        private static TelvarenBorder CreateEmptyBorder()
        {
            // Clear the Size property, as this must not be set for this widget.
            return new TelvarenBorder(TelvarenBorderShape.Tight, TelvarenBorderEffect.NorthWest, 0, 0, 4, false);
        }

        /// ****************************************************************************************
        /// <summary>
        /// Gets or sets whether this view is checked.
        /// </summary>
        /// ****************************************************************************************
        public TelvarenCondition Checked
        {
            // Checked is the box's condition: Failed for checked, Disabled for unchecked.
            get { return _checkbox.Value; }
            set { _checkbox.Value = value; }
        } // Checked

        /// ****************************************************************************************
        /// <summary>
        /// Gets or sets whether this view is selected.
        /// </summary>
        /// ****************************************************************************************
        public override bool Selected
        {
            set
            {
                // The box is selected along with the row so both draw the same highlight.
                base.Selected = value;
                _checkbox.Selected = value;
            } // set
        }

        private void EnabledProperty_ValueChanged(Object sender, EventArgs e)
        {
            _checkbox.Enabled = Enabled;
        } // EnabledProperty_ValueChanged()

        /// ****************************************************************************************
        /// <summary>
        /// Occurs when the <see cref="Checked"/> property has changed.
        /// </summary>
        /// ****************************************************************************************
        public event EventHandler CheckedChanged
        {
            // Subscribers attach straight to the box's value event, so the sender they receive is
            // the value object, not this row.
            add { _checkbox.ValueProperty.ValueChanged += value; }
            remove { _checkbox.ValueProperty.ValueChanged -= value; }
        } // CheckedChanged

        protected override void LayoutView(TelvarenRectangleF rect)
        {
            // The check column is square, but never wider than half the row; e.g. a 200x30 row
            // gives checkWidth 30, and spacing max(min(4*margin, 30), 15).
            float checkWidth =
                (float) Math.Round(Math.Min(rect.SizeY, rect.SizeX/2));
            float spacing = (float) Math.Round(
                Math.Max(
                    Math.Min(4*Border.Margin, checkWidth),
                    checkWidth/2));
            _checkbox.ClientBounds = new TelvarenRectangleF(rect.X, rect.Y, checkWidth, rect.SizeY);
            // The computed spacing becomes the drawn box side, which is never less than half the
            // column width.
            _checkbox.BoxSize = (int) spacing;
            base.LayoutView(
                new TelvarenRectangleF(rect.X + checkWidth, rect.Y, rect.SizeX - checkWidth, rect.SizeY));
        } // LayoutView()

        // ****************************************************************************************
        /// <summary>
        /// A mouse button was pressed while the mouse pointer was over this object.
        /// </summary>
        /// <param name="location">Specifies the pointer screen location.</param>
        /// <param name="buttons">Specifies the mouse buttons that are currently
        /// pressed.</param>
        /// <param name="clicks">Number of clicks for the current and previous click; 
        /// <c>1</c> for single click, <c>2</c> for double-click. In double-clicks, 
        /// the first click is also processed.</param>
        /// <param name="modifiers">Specifies modifier keys that are currently pressed.</param>
        /// <returns><c>true</c> if the mouse event was handled/claimed by the object; or 
        /// <c>false</c> if the event should be passed down to child objects.</returns>
        // ****************************************************************************************
        public override bool OnMouseDown(
           TelvarenVector2F location,
           TelvarenMouseButtons buttons,
           int clicks,
           TelvarenModifierKeys modifiers)
        {
            //handle this here, otherwise will not navigate / provide audible beep
            if (_checkbox.ClientBounds.Contains(location))
            {
                // A press inside the box column toggles the box directly; the rest of the row goes
                // to normal list handling.
                return _checkbox.OnMouseDown(location, buttons, clicks, modifiers);
            }
            return base.OnMouseDown(location, buttons, clicks, modifiers);
        }
    }
}
