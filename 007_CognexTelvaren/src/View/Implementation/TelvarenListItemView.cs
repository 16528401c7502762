using System;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Data.Implementation;

namespace Cognex.Telvaren.View.Implementation
{
	/// <summary>
	/// Displays an item in a listbox
	/// </summary>
	public class TelvarenListItemView : TelvarenAggregateView
	{
		private readonly TelvarenTextView _caption = new TelvarenTextView(null);
		private readonly TelvarenIconView _icon = new TelvarenIconView(null);
		private bool _allowCaptionEdit = false;

		/// <summary>
		/// Initialize the instance
		/// </summary>
		/// <param name="name"></param>
		public TelvarenListItemView(Cognex.Telvaren.ComponentModel.ITelvarenNamedItem name)
			: base(name)
		{
			// Child views get zero-size borders so only this view's own border adds spacing.
			this._caption.Border = CreateEmptyBorder();
			this._icon.Border = CreateEmptyBorder();

			AddView(this._caption);
			AddView(this._icon);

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

		#region Properties
		/// <summary>
		/// Return the icon
		/// </summary>
		public Cognex.Telvaren.Imaging.ITelvarenImage Icon
		{
			get { return this._icon.Icon; }
			set { _icon.Icon = value; }
		}

		/// <summary>
		/// Return the name
		/// </summary>
		public string Text
		{
			get { return _caption.Text; }
			set
			{
				if (_caption.Text != value)
				{
					_caption.Text = value;
					// TextChanged fires only when the text actually changes.
					if (TextChanged != null) TextChanged(this, EventArgs.Empty);
				}
			}
		}
		/// <summary>
		/// Set the border
		/// </summary>
		public override TelvarenBorder Border
		{
			get { return base.Border; }
			set
			{
				base.Border = value;
				// Only the margin is copied to the caption, keeping its text indent in line with
				// this view's border.
				_caption.Border.Margin = value.Margin;
			}
		}

		/// <summary>
		/// Indicates that the item is selected
		/// </summary>
		public override bool Selected
		{
			set
			{
				// BeginUpdate and EndUpdate group the three selection changes into a single
				// redraw.
				BeginUpdate();
				base.Selected = value;
				_caption.Selected = value;
				_icon.Selected = value;
				EndUpdate();
			}
		}

		/// <summary>
		/// Indicates that the caption can be edited.
		/// </summary>
		public bool AllowCaptionEdit
		{
			get { return _allowCaptionEdit; }
			set
			{
				_allowCaptionEdit = value;
			}
		}
		#endregion Properties

		/// <summary>
		/// Event called when the value of our EnabledProperty changes
		/// </summary>
		private void EnabledProperty_ValueChanged(object sender, EventArgs e)
		{
			// Enabled state is pushed to the children together, with one redraw.
			BeginUpdate();
			this._caption.Enabled = this.Enabled;
			this._icon.Enabled = this.Enabled;
			EndUpdate();
		}

		/// <summary>
		/// Property changes when resized
		/// </summary>
		protected override void OnClientBoundsChanged()
		{
			base.OnClientBoundsChanged();
			LayoutView(ClientBounds);
		}

		/// <summary>
		/// Called when the value of Text property has been modified.
		/// </summary>
		public event EventHandler TextChanged;

		/// <summary>
		/// Display the view
		/// </summary>
		/// <param name="surface"></param>
		protected override void InternalDraw(Cognex.Telvaren.Drawing.ITelvarenSurface surface)
		{
			var df = GetDrawingFormat();
			if (!df.Background.IsEmpty)
			{
				// Only the icon area gets the background here; the caption draws its own.
				surface.FillRectangle(TelvarenBrush.Get(df.Background), this._icon.ClientBounds);
			}

			base.InternalDraw(surface);
		}

		// Determine the layout of the views
		/// <summary>
		/// Layout each contained view in the specified rectangle
		/// </summary>
		/// <param name="rect">The bounding rectangle for view contents</param>
		protected virtual void LayoutView(TelvarenRectangleF rect)
		{
			// Without an icon the caption takes the whole rectangle.
			if (this._icon == null || this._icon.Icon == null)
			{
				this._caption.ClientBounds = rect;
			}
			else
			{
				BeginUpdate();
				// Adjust the icon bounds
				TelvarenRectangleF iconBounds = this._icon.Icon.Bounds;
				// The icon's larger side, capped at the row height: a 48x32 icon in a 24 high row
				// gives 24.
				float iconSize = Math.Min(rect.SizeY, Math.Max(iconBounds.SizeX, iconBounds.SizeY));
				iconBounds.Location = rect.Location;

				// Set the icon margin width to be the same as the text margin width
				iconBounds.SizeX = iconSize + 2 * Border.Margin;
				// The icon column spans the full row height, so the background fills from top to
				// bottom.
				iconBounds.SizeY = Math.Max(iconSize, rect.SizeY);
				this._icon.ClientBounds = iconBounds;

				// The caption takes whatever width is left to the right of the icon column.
				TelvarenRectangleF nameBounds = rect;
				nameBounds.SizeX -= iconBounds.SizeX;
				nameBounds.X = iconBounds.LastX;

				this._caption.ClientBounds = nameBounds;
				EndUpdate();
			}
		}

		/// <summary>
		/// Begin a text edit on this item
		/// </summary>
		public void EditText()
		{
			// Without an edit service nothing happens.
			var SP = this as Cognex.Telvaren.ComponentModel.ITelvarenServiceProvider;
			if (SP != null)
			{
				ITelvarenEditService editservice = SP.GetService(typeof(ITelvarenEditService)) as ITelvarenEditService;
				if (editservice != null)
				{
					var EditableString = new TelvarenEditableString(null, Text, "", "Enter new string:", -1);
					editservice.BeginEdit(EditableString, TelvarenDialogResult.OK | TelvarenDialogResult.Cancel, null, delegate(TelvarenDialogResult result)
					{
						if (result == TelvarenDialogResult.OK)
						{
							// The text changes only when the edit ends with OK; a cancel leaves it
							// as it was.
							Text = EditableString.GetEditableString();
						}
					});
				}
			}
		}

		// Clicking into the text of a selected listitem makes for an instant editable view.
		/// <summary>
		/// Respond to a mouse down event
		/// </summary>
		/// <param name="location"></param>
		/// <param name="buttons"></param>
		/// <param name="clicks"></param>
		/// <param name="modifiers"></param>
		/// <returns></returns>
		public override bool OnMouseDown(TelvarenVector2F location, TelvarenMouseButtons buttons, int clicks, TelvarenModifierKeys modifiers)
		{
			// Only a right-button press on the caption of a selected item with editing allowed
			// starts an edit; every other press goes to the base view.
			if (_caption.ClientBounds.Contains(location) &&
				buttons == TelvarenMouseButtons.Right &&
				AllowCaptionEdit &&
				Selected)
			{
				EditText();
				return true;
			}
			return base.OnMouseDown(location, buttons, clicks, modifiers);
		}

		/// <summary>
		/// Return the Text
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Falls back to the base string when the text is null or empty.
			return (!string.IsNullOrEmpty(Text) ? Text : base.ToString());
		}
	}
}
