using System;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Data.Implementation;

namespace Cognex.Telvaren.View.Implementation
{
	/// <summary>
	/// Displays a checkbox and item in a listbox
	/// </summary>
	public class TelvarenCheckListItemView : TelvarenListItemView
	{
		private readonly TelvarenCheckBoxView _checkbox = new TelvarenCheckBoxView(null);
		
		/// <summary>
		/// Initialize the instance
		/// </summary>
		/// <param name="name"></param>
		public TelvarenCheckListItemView(Cognex.Telvaren.ComponentModel.ITelvarenNamedItem name)
			: base(name)
		{
			// The checkbox also gets a zero-size border so its box size alone decides the drawn
			// size.
			this._checkbox.Border = CreateEmptyBorder();
			this._checkbox.CheckboxAlignment = TelvarenAlignment.RightMiddle;
			AddView(this._checkbox);

			// This handler runs alongside the base class's, which updates the caption and icon.
			EnabledProperty.ValueChanged += EnabledProperty_ValueChanged;
		}

		/// <summary>
		/// Create a 0-size border
		/// </summary>
		/// <returns>A new empty border with 0 margin size</returns>
		private static TelvarenBorder CreateEmptyBorder()
		{
			return new TelvarenBorder(TelvarenBorderShape.Retained, TelvarenBorderEffect.None, 0, 0, 4, false);
		}

		/// <summary>
		/// Return the current value of the checkbox
		/// </summary>
		public TelvarenCondition Checked 
		{ 
			get { return _checkbox.Value; }
			set { _checkbox.Value = value; }
		}

		/// <summary>
		/// Return the isSelected state
		/// </summary>
		public override bool Selected
		{
			set
			{
				base.Selected = value; 
				_checkbox.Selected = value; 
			}
		}

		/// <summary>
		/// Set the enabled state
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void EnabledProperty_ValueChanged(object sender, System.EventArgs e)
		{
			this._checkbox.Enabled = this.Enabled;
		}

		/// <summary>
		/// Called when the value of Checked has changed.
		/// </summary>
		public event EventHandler CheckedChanged
		{
			// Subscribers go straight onto the checkbox's value, so they also fire when Checked is
			// set from code.
			add { _checkbox.ValueProperty.ValueChanged += value; }
			remove { _checkbox.ValueProperty.ValueChanged -= value; }
		}

		// Determine the layout of the views
		/// <summary>
		/// Layout each contained view in the specified rectangle
		/// </summary>
		/// <param name="rect">The bounding rectangle for view contents</param>
		protected override void LayoutView(TelvarenRectangleF rect)
		{
			// The checkbox column is square to the row height but never wider than half the row: a
			// 100x40 row gives 40, a 60x40 row gives 30.
			var cbSize = (float)Math.Round(Math.Min(rect.SizeY, rect.SizeX / 2));
			// The box is 4 margins wide, kept between half the column and the full column: with
			// margin 2 and a 40 pixel column the box is 20.
			var boxSize = (float)Math.Round(Math.Max(Math.Min(4 * Border.Margin, cbSize), cbSize / 2));
			_checkbox.ClientBounds = new TelvarenRectangleF(rect.X, rect.Y, cbSize, rect.SizeY);
			_checkbox.BoxSize = (int)boxSize;

			// The icon and caption are laid out in the space to the right of the checkbox column.
			base.LayoutView(new TelvarenRectangleF(rect.X + cbSize, rect.Y, rect.SizeX - cbSize, rect.SizeY));
		}
		
		/// <summary>
		/// Call TelvarenCheckView's OnMouseDown if the click is within the checkbox
		/// </summary>
		/// <param name="location"></param>
		/// <param name="buttons"></param>
		/// <param name="clicks"></param>
		/// <param name="modifiers"></param>
		/// <returns></returns>
		public override bool OnMouseDown(TelvarenVector2F location, TelvarenMouseButtons buttons, int clicks, TelvarenModifierKeys modifiers)
		{
			// Presses inside the checkbox column go only to the checkbox and never reach the
			// caption edit check.
			if (_checkbox.ClientBounds.Contains(location))
			{
				return _checkbox.OnMouseDown(location, buttons, clicks, modifiers);
			}
			else
			{
				return base.OnMouseDown(location, buttons, clicks, modifiers);
			}
		}
	}
}
