using System;
using System.ComponentModel;

namespace Cognex.Telvaren.View.Implementation
{
	/// <summary>
	/// A view used to display a boolean value of type TelvarenCondition.
	/// </summary>
	public class TelvarenToggleView : TelvarenView
	{
		/// <summary>
		/// <para>
		/// This event is invoked when the value changes.</para>
		/// 
		/// </summary>
		public event TelvarenValueChangingEventHandler ValueChanging;

		/// <summary>
		/// <para>
		/// This event is invoked when the operator changes the value.</para>
		/// 
		/// </summary>
		public event TelvarenValueChangingEventHandler OperatorChangingValue;

		/// <summary>
		/// <para>
		/// This event is invoked when the value changes.</para>
		/// 
		/// </summary>
		public event EventHandler ValueChanged;

		private ComponentModel.TelvarenCondition _value;
		private ComponentModel.TelvarenCondition _forceValue;
		/// <summary>
		/// The two halves and the icon are child views owned by this view; Dispose releases them
		/// and sets them to null. Members check for null so they still work after disposal.
		/// </summary>
		private TelvarenButtonView _trueButton = new TelvarenButtonView(null);
		private TelvarenButtonView _falseButton = new TelvarenButtonView(null);
		private TelvarenIconView _iconView = new TelvarenIconView(null);
		private Imaging.ITelvarenImage _noneImage;
		private Imaging.ITelvarenImage _trueImage;
		private Imaging.ITelvarenImage _falseImage;
		private Imaging.ITelvarenImage _bothImage;
		private bool _bHorizontal = true;
		private Drawing.TelvarenColor _foreColor = Drawing.TelvarenColors.White;
		
		private Drawing.TelvarenColor _trueForeColor = Drawing.TelvarenColors.Green;
		private Drawing.TelvarenColor _trueBackColor = Drawing.TelvarenColors.DarkGreen;
		private Drawing.TelvarenColor _falseForeColor = Drawing.TelvarenColors.Red;
		private Drawing.TelvarenColor _falseBackColor = Drawing.TelvarenColors.DarkRed;
		private Drawing.ITelvarenFont _telvarenTextFont = Drawing.TelvarenFonts.SansSerifBold2;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">The items name.</param>
		public TelvarenToggleView(ComponentModel.ITelvarenNamedItem name)
			: base(name)
		{
			_trueButton.Container = this;
			_falseButton.Container = this;
			_iconView.Container = this;
			SetFormats();
		}

		/// <summary>
		/// <para>
		/// This method does the work of disposing the view. The base class implements this method to dispose the underlying Win32 resources only. The derived class is expected to call this method to do the base dispose work and the to dispose of any managed resources or nested TELVAREN managed resources.</para>
		/// 
		/// </summary>
		/// <param name="disposing">Indicates that the provided resources should be disposed.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_trueButton != null)
				{
					_trueButton.Dispose();
					_trueButton = null;
				}

				if (_falseButton != null)
				{
					_falseButton.Dispose();
					_falseButton = null;
				}

				if (_iconView != null)
				{
					_iconView.Dispose();
					_iconView = null;
				}
			}
			base.Dispose(disposing);
		}
		#region properties

		/// <summary>
		/// <para>
		/// Access to the value of this toggle control.</para>
		/// 
		/// </summary>
		public ComponentModel.TelvarenCondition Value
		{
			get
			{
				return _value;
			}
			set
			{
				// The change is stored only if no ValueChanging handler cancels it. Setting the
				// current value raises no event.
				if (_value != value && !OnValueChanging(value))
				{
					_value = value;
					OnValueChanged();
					OnInvalidated();
				}
			}
		}

		/// <summary>
		/// <para>
		/// Access to the force value of this toggle control.</para>
		/// 
		/// </summary>
		public ComponentModel.TelvarenCondition ForceValue
		{
			get
			{
				return _forceValue;
			}
			set
			{
				// A forced value changes both the colors and the selection state, so formats are
				// rebuilt and the buttons refreshed in one update.
				if (_forceValue != value)
				{
					BeginUpdate();
					try
					{
						_forceValue = value;
						SetFormats();
						OnValueChanged();
					}
					finally
					{
						EndUpdate();
					}
				}
			}
		}

		/// <summary>
		/// <para>
		/// Access to the image shown when the value is TelvarenCondition.None.</para>
		/// 
		/// </summary>
		public Imaging.ITelvarenImage NoneImage
		{
			get
			{
				return _noneImage;
			}
			set
			{
				if (_noneImage != value)
				{
					_noneImage = value;
					// The widest image sets the text gap, so the layout is redone.
					OnClientBoundsChanged();
					// The icon is picked again only when the replaced image is the one currently shown.
					if (_value == ComponentModel.TelvarenCondition.None)
					{
						OnValueChanged();
						OnInvalidated();
					}
				}
			}
		}

		/// <summary>
		/// <para>
		/// Access to the image shown when the value is TelvarenCondition.True.</para>
		/// 
		/// </summary>
		public Imaging.ITelvarenImage TrueImage
		{
			get
			{
				return _trueImage;
			}
			set
			{
				if (_trueImage != value)
				{
					_trueImage = value;
					OnClientBoundsChanged();
					if (_value == ComponentModel.TelvarenCondition.True)
					{
						OnValueChanged();
						OnInvalidated();
					}
				}
			}
		}

		/// <summary>
		/// <para>
		/// Access to the image shown when the value is TelvarenCondition.False.</para>
		/// 
		/// </summary>
		public Imaging.ITelvarenImage FalseImage
		{
			get
			{
				return _falseImage;
			}
			set
			{
				if (_falseImage != value)
				{
					_falseImage = value;
					OnClientBoundsChanged();
					if (_value == ComponentModel.TelvarenCondition.False)
					{
						OnValueChanged();
						OnInvalidated();
					}
				}
			}
		}

		/// <summary>
		/// <para>
		/// Access to the image shown when the value is TelvarenCondition.Both.</para>
		/// 
		/// </summary>
		public Imaging.ITelvarenImage BothImage
		{
			get
			{
				return _bothImage;
			}
			set
			{
				if (_bothImage != value)
				{
					_bothImage = value;
					OnClientBoundsChanged();
					if (_value == ComponentModel.TelvarenCondition.Both)
					{
						OnValueChanged();
						OnInvalidated();
					}
				}
			}
		}

		/// <summary>
		/// <para>
		/// Access to the text shown in the true side when available.</para>
		/// 
		/// </summary>
		public string TrueText
		{
			get
			{
				if (_trueButton == null)
					return "";
				return _trueButton.Text;
			}
			set
			{
				if (_trueButton != null && _trueButton.Text != value)
				{
					_trueButton.Text = value;
					OnInvalidated();
				}
			}
		}

		/// <summary>
		/// <para>
		/// Access to the text shown in the false side when available.</para>
		/// 
		/// </summary>
		public string FalseText
		{
			get
			{
				if (_falseButton == null)
					return "";
				return _falseButton.Text;
			}
			set
			{
				if (_falseButton != null && _falseButton.Text != value)
				{
					_falseButton.Text = value;
					OnInvalidated();
				}
			}
		}

		/// <summary>
		/// <para>
		/// Read-only access to the false clients bounds.</para>
		/// 
		/// </summary>
		public Geometry.TelvarenRectangleF FalseClientBounds
		{
			// Throws after disposal because the button is null.
			get
			{
				Geometry.TelvarenRectangleF r = _falseButton.ClientBounds;
				return r;
			}
		}

		/// <summary>
		/// <para>
		/// Read-only access to the true client bounds.</para>
		/// 
		/// </summary>
		public Geometry.TelvarenRectangleF TrueClientBounds
		{
			get
			{
				Geometry.TelvarenRectangleF r = _trueButton.ClientBounds;
				return r;
			}
		}

		/// <summary>
		/// <para>
		/// Access to the font used for the text.</para>
		/// 
		/// </summary>
		public Drawing.ITelvarenFont TelvarenTextFont
		{
			get
			{
				return _telvarenTextFont;
			}
			set
			{
				if (_telvarenTextFont != value)
				{
					_telvarenTextFont = value;
					SetFormats();
				}
			}
		}

		/// <summary>
		/// <para>
		/// The border around the view.</para>
		/// 
		/// </summary>
		public override Drawing.TelvarenBorder Border
		{
			get
			{
				return base.Border;
			}
			set
			{
				if (base.Border != value)
				{
					base.Border = value;
					// Border indent changes the inner area, so the halves are laid out again.
					OnClientBoundsChanged();
				}
			}
		}

		/// <summary>
		/// <para>
		/// Property to control whether the toggle is displays horizontally or vertically.</para>
		/// 
		/// </summary>
		public bool Horizontal
		{
			get
			{
				return _bHorizontal;
			}
			set
			{
				if (_bHorizontal != value)
				{
					_bHorizontal = value;
					SetFormats();
					OnClientBoundsChanged();
				}
			}
		}

		public Drawing.TelvarenDecoration TextDecoration
		{
			get
			{
				if (_trueButton == null)
					return null;
				return _trueButton.TextDecoration;
			}
			set
			{
				if (_trueButton != null)
					_trueButton.TextDecoration = value;
				if (_falseButton != null)
					_falseButton.TextDecoration = value;
			}
		}

		/// <summary>
		/// The background
		/// </summary>
		public override Drawing.TelvarenColor Background
		{
			get
			{
				return base.Background;
			}
			set
			{
				base.Background = value;
				SetFormats();
			}
		}

		/// <summary>
		/// The foreground
		/// </summary>
		public Drawing.TelvarenColor ForeColor
		{
			get
			{
				return _foreColor;
			}
			set
			{
				if (_foreColor != value)
				{
					_foreColor = value;
					SetFormats();
				}
			}
		}

		/// <summary>
		/// The true foreground
		/// </summary>
		public Drawing.TelvarenColor TrueForeColor
		{
			get
			{
				return _trueForeColor;
			}
			set
			{
				if (_trueForeColor != value)
				{
					_trueForeColor = value;
					SetFormats();
				}
			}
		}

		/// <summary>
		/// The false foreground
		/// </summary>
		public Drawing.TelvarenColor FalseForeColor
		{
			get
			{
				return _falseForeColor;
			}
			set
			{
				if (_falseForeColor != value)
				{
					_falseForeColor = value;
					SetFormats();
				}
			}
		}

		/// <summary>
		/// The true background
		/// </summary>
		public Drawing.TelvarenColor TrueBackColor
		{
			get
			{
				return _trueBackColor;
			}
			set
			{
				if (_trueBackColor != value)
				{
					_trueBackColor = value;
					SetFormats();
				}
			}
		}

		/// <summary>
		/// The false background
		/// </summary>
		public Drawing.TelvarenColor FalseBackColor
		{
			get
			{
				return _falseBackColor;
			}
			set
			{
				if (_falseBackColor != value)
				{
					_falseBackColor = value;
					SetFormats();
				}
			}
		}

		/// <summary>
		/// Largest width of all four state images, so the layout does not shift when the state
		/// changes; 0 when no image is set.
		/// </summary>
		private float IconWidth
		{
			get
			{
				float w = 0;
				if (_noneImage != null)
					w = Math.Max(w, _noneImage.Bounds.SizeX);
				if (_trueImage != null)
					w = Math.Max(w, _trueImage.Bounds.SizeX);
				if (_falseImage != null)
					w = Math.Max(w, _falseImage.Bounds.SizeX);
				if (_bothImage != null)
					w = Math.Max(w, _bothImage.Bounds.SizeX);
				return w;
			}
		}

		private float IconHeight
		{
			get
			{
				float h = 0;
				if (_noneImage != null)
					h = Math.Max(h, _noneImage.Bounds.SizeY);
				if (_trueImage != null)
					h = Math.Max(h, _trueImage.Bounds.SizeY);
				if (_falseImage != null)
					h = Math.Max(h, _falseImage.Bounds.SizeY);
				if (_bothImage != null)
					h = Math.Max(h, _bothImage.Bounds.SizeY);
				return h;
			}
		}

		#endregion

		#region event invokers
		/// <summary>
		/// Event trigger
		/// </summary>
		/// <param name="newValue">The new proposed value</param>
		/// <returns>True to cancel the writing of the new value.</returns>
		protected virtual bool OnValueChanging(ComponentModel.TelvarenCondition newValue)
		{
			if (ValueChanging != null)
			{
				TelvarenValueChangingEventArgs e = new TelvarenValueChangingEventArgs(newValue);
				ValueChanging(this, e);
				return e.Cancel;
			}
			return false;
		}

		/// <summary>
		/// Event trigger
		/// </summary>
		/// <param name="newValue">The new proposed value</param>
		/// <returns>True to cancel the writing of the new value.</returns>
		protected virtual bool OnOperatorChangingValue(ComponentModel.TelvarenCondition newValue)
		{
			if (OperatorChangingValue != null)
			{
				TelvarenValueChangingEventArgs e = new TelvarenValueChangingEventArgs(newValue);
				OperatorChangingValue(this, e);
				return e.Cancel;
			}
			return false;
		}

		/// <summary>
		/// Event trigger
		/// </summary>
		protected virtual void OnValueChanged()
		{
			// Does nothing after disposal, when the buttons are gone.
			if (_trueButton == null || _falseButton == null)
				return;
			// Both counts as forcing each side.
			bool trueForced = _forceValue == ComponentModel.TelvarenCondition.True || _forceValue == ComponentModel.TelvarenCondition.Both;
			bool falseForced = _forceValue == ComponentModel.TelvarenCondition.False || _forceValue == ComponentModel.TelvarenCondition.Both;
			BeginUpdate();
			try
			{
				switch (_value)
				{
					case ComponentModel.TelvarenCondition.True:
						_trueButton.Value = ComponentModel.TelvarenCondition.True;
						_trueButton.Enabled = true;
						_trueButton.Selected = true;
						_falseButton.Value = ComponentModel.TelvarenCondition.False;
						_falseButton.Enabled = false;
						_falseButton.Selected = false;
						_iconView.Icon = _trueImage;
						break;
					case ComponentModel.TelvarenCondition.False:
						_trueButton.Value = ComponentModel.TelvarenCondition.False;
						_trueButton.Enabled = false;
						_trueButton.Selected = false;
						_falseButton.Value = ComponentModel.TelvarenCondition.True;
						_falseButton.Enabled = true;
						_falseButton.Selected = true;
						_iconView.Icon = _falseImage;
						break;
					case ComponentModel.TelvarenCondition.Both:
						_trueButton.Value = ComponentModel.TelvarenCondition.False;
						_trueButton.Enabled = true;
						_trueButton.Selected = false;
						_falseButton.Value = ComponentModel.TelvarenCondition.False;
						_falseButton.Enabled = true;
						_falseButton.Selected = false;
						_iconView.Icon = _bothImage;
						break;
					default:
						_trueButton.Value = ComponentModel.TelvarenCondition.False;
						_trueButton.Enabled = false;
						_trueButton.Selected = false;
						_falseButton.Value = ComponentModel.TelvarenCondition.False;
						_falseButton.Enabled = false;
						_falseButton.Selected = false;
						_iconView.Icon = _noneImage;
						break;
				}
				// A forced side is always shown selected and clears the selection of the other
				// side. Example: value True, force False gives true not selected, false selected.
				_trueButton.Selected = (_trueButton.Selected && !falseForced) || trueForced;
				_falseButton.Selected = (_falseButton.Selected && !trueForced) || falseForced;
				// Formats and states changed, so images the buttons cached from the old state
				// cannot be reused.
				_trueButton.ClearCachedImages();
				_falseButton.ClearCachedImages();
				// The forced state overrides the icon chosen from the value.
				if (falseForced)
				{
					if (trueForced)
						_iconView.Icon = _bothImage;
					else
						_iconView.Icon = _falseImage;
				}
				else if (trueForced)
					_iconView.Icon = _trueImage;
			}
			finally
			{
				EndUpdate();
			}
			// Raised after EndUpdate, so handlers see the finished visual state. A forced change
			// raises this event even though Value did not change.
			if (ValueChanged != null)
				ValueChanged(this, System.EventArgs.Empty);
		}
		#endregion

		#region event handler

		/// <summary>
		/// <para>
		/// This method is called when a mouse up event occurs in the view. It gives derived views a chance to process mouse clicks.</para>
		/// 
		/// </summary>
		/// <param name="location">The location of the click</param>
		/// <param name="buttons">The mouse buttons clicked.</param>
		/// <param name="modifiers">The modifiers pressed when the button was clicked.</param>
		/// <returns>True if the view processes the event.</returns>
		public override bool OnMouseUp(Geometry.TelvarenVector2F location, Drawing.TelvarenMouseButtons buttons, Drawing.TelvarenModifierKeys modifiers)
		{
			if (_trueButton == null || _falseButton == null)
				return false;
			Geometry.TelvarenRectangleF clientBounds = ClientBounds;
			if (clientBounds.Contains(location))
			{
				// A click inside a disabled toggle is still consumed, so it does not reach views
				// underneath.
				if (Enabled)
				{
					Geometry.TelvarenRectangleF r = _trueButton.ClientBounds;
					if (r.Contains(location))
						SecureChangeValueTo(ComponentModel.TelvarenCondition.True);
					else if (_falseButton.ClientBounds.Contains(location))
						SecureChangeValueTo(ComponentModel.TelvarenCondition.False);
				}
				return true;
			}
			return false;
		}
	
		/// <summary>
		/// When Secured and a logon service exists, the change waits for the authorization callback
		/// and happens only if it is granted. Without the service the change goes through at once.
		/// </summary>
		private void SecureChangeValueTo(ComponentModel.TelvarenCondition newValue)
		{
			if (Value == newValue) return;
			if (Secured)
			{
				UserInterface.ITelvarenLogonService logonService = GetService(typeof(UserInterface.ITelvarenLogonService)) as UserInterface.ITelvarenLogonService;
				if (logonService != null)
				{
					logonService.RequestAuthorization(delegate(bool bGoAhead)
					{
						if (bGoAhead)
							VerifiedChangeValueTo(newValue);
					});
					return;
				}
			}
			VerifiedChangeValueTo(newValue);
		}

		private void VerifiedChangeValueTo(ComponentModel.TelvarenCondition newValue)
		{
			// Checked again because Value may have changed while authorization was pending; the
			// operator event can still cancel.
			if (Value != newValue && !OnOperatorChangingValue(newValue))
			{
				Value = newValue;
			}
		}

		/// <summary>
		/// This method is called when the client bounds of the view have changed. It gives derived 
		/// views a chance to process the event.
		/// </summary>
		protected override void OnClientBoundsChanged()
		{
			if (_trueButton == null || _falseButton == null)
				return;
			Geometry.TelvarenRectangleF clientBounds = ClientBounds;
			clientBounds.Shrink(Border.IndentSize);
			int w, h;
			if (Horizontal)
			{
				w = (int)clientBounds.SizeX;
				// Horizontal puts false on the left and true on the right; the right half takes
				// the odd pixel. Example: w = 101 gives 50 and 51.
				_falseButton.ClientBounds = new Geometry.TelvarenRectangleF(clientBounds.X, clientBounds.Y, w / 2, clientBounds.SizeY);
				_trueButton.ClientBounds = new Geometry.TelvarenRectangleF(clientBounds.X + w / 2, clientBounds.Y, (w + 1) / 2, clientBounds.SizeY);
			}
			else
			{
				h = (int)clientBounds.SizeY;
				// Vertical puts true on top and false below, with the lower half taking the odd
				// pixel.
				_trueButton.ClientBounds = new Geometry.TelvarenRectangleF(clientBounds.X, clientBounds.Y, clientBounds.SizeX, h / 2);
				_falseButton.ClientBounds = new Geometry.TelvarenRectangleF(clientBounds.X, clientBounds.Y + h / 2, clientBounds.SizeX, (h + 1) / 2);
			}
			// The indent is drawn once around the whole toggle, so the halves get a copy of the
			// border without it.
			Drawing.TelvarenBorder border = new Drawing.TelvarenBorder(Border);
			border.IndentSize = 0;
			_trueButton.Border = border;
			_falseButton.Border = border;
			_iconView.ClientBounds = clientBounds;
			// Text gap is half the icon extent minus the border, so the texts stay clear of the
			// icon in the middle.
			_trueButton.TextGap = _falseButton.TextGap = ((Horizontal) ? IconWidth : IconHeight) / 2f - border.Size;
			base.OnClientBoundsChanged();
		}
		#endregion

		#region drawing
		/// <summary>
		/// <para>
		/// This method is called when the view needs to be drawn. Derived classes should overriding this method to draw its content. If a derived class overrides this method it should also call the base class implementation first so that the views can draw.</para>
		/// 
		/// </summary>
		/// <param name="surface">The surface used to draw.</param>       
		protected override void InternalDraw(Drawing.ITelvarenSurface surface)
		{
			// Source offset zero here; the background must be painted before the halves draw over
			// it.
			PaintViewBackground(ClientBounds, new Geometry.TelvarenVector2F(0, 0), surface);
			if (_trueButton != null)
				_trueButton.Draw(surface);
			if (_falseButton != null)
				_falseButton.Draw(surface);
			if (_iconView != null)
				_iconView.Draw(surface);
		}

		/// <summary>
		/// Paints the given view's background.
		/// </summary>
		/// <param name="bounds">The view's bouding rectangle.</param>
		/// <param name="sourceOffset">The bounding rectanges offset relative to the tree.</param>
		/// <param name="surface">The surface used to draw.</param>
		protected override void PaintViewBackground(Geometry.TelvarenRectangleF bounds, Geometry.TelvarenVector2F sourceOffset, Drawing.ITelvarenSurface surface)
		{
			int cornerRadius = CornerRadius;
			UserInterface.ITelvarenPaintBackgroundService pbs = PaintBackgroundService;
			// The service paints when there is no brush of its own or when rounded corners leave
			// uncovered corners.
			if (pbs != null && (BackBrush == null || cornerRadius > 0))
				pbs.PaintBackground(bounds, sourceOffset + ClientBounds.Location, surface);
			Geometry.TelvarenRectangleF borderRect = new Geometry.TelvarenRectangleF(ClientBounds.Location - sourceOffset, ClientBounds.Size);
			if (Border.IndentSize > 0)
			{
				DrawIndent(surface, borderRect);
				borderRect.Shrink(Border.IndentSize);
			}
			// Fill happens only with a non-transparent service color; without a service nothing is
			// filled.
			Drawing.TelvarenColor c = (pbs != null) ? pbs.PaintBackgroundColor : Drawing.TelvarenColors.Empty;
			if (c.A > 0)
			{
				using (Drawing.ITelvarenBrush b = Drawing.TelvarenBrush.Get(c))
				{
					Drawing.TelvarenDrawing.FillRoundRectangle(surface, borderRect, b, cornerRadius);
				}
			}
		}
		#endregion

		/// <summary>
		/// sets the text formats of the two texts (respectively of the icon).
		/// </summary>
		private void SetFormats()
		{
			Drawing.TelvarenStringFormat trueStringFormat;
			Drawing.TelvarenStringFormat falseStringFormat;
			if (Horizontal)
			{
				trueStringFormat = new Drawing.TelvarenStringFormat(Drawing.TelvarenHorizontalAlignment.Right, Drawing.TelvarenVerticalAlignment.Center, Drawing.TelvarenStringFormatFlags.None);
				falseStringFormat = new Drawing.TelvarenStringFormat(Drawing.TelvarenHorizontalAlignment.Left, Drawing.TelvarenVerticalAlignment.Center, Drawing.TelvarenStringFormatFlags.None);
			}
			else
			{
				trueStringFormat = new Drawing.TelvarenStringFormat(Drawing.TelvarenHorizontalAlignment.Center, Drawing.TelvarenVerticalAlignment.Top, Drawing.TelvarenStringFormatFlags.None);
				falseStringFormat = new Drawing.TelvarenStringFormat(Drawing.TelvarenHorizontalAlignment.Center, Drawing.TelvarenVerticalAlignment.Bottom, Drawing.TelvarenStringFormatFlags.None);
			}
			// When the other side is forced, this side's normal text drops to the plain fore
			// color.
			Drawing.TelvarenColor trueNormalForeColor = (_forceValue == ComponentModel.TelvarenCondition.False) ? _foreColor : _trueForeColor;
			Drawing.TelvarenColor falseNormalForeColor = (_forceValue == ComponentModel.TelvarenCondition.True) ? _foreColor : _falseForeColor;
			BeginUpdate();
			try
			{
				_trueButton.DrawingFormat = new Drawing.Implementation.TelvarenDrawingFormat(trueStringFormat, _telvarenTextFont, trueNormalForeColor, Background);
				_trueButton.SelectedDrawingFormat = new Drawing.Implementation.TelvarenDrawingFormat(trueStringFormat, _telvarenTextFont, _trueForeColor, _trueBackColor);
				_trueButton.DisabledDrawingFormat = new Drawing.Implementation.TelvarenDrawingFormat(trueStringFormat, _telvarenTextFont, _foreColor, Background);
				_falseButton.DrawingFormat = new Drawing.Implementation.TelvarenDrawingFormat(falseStringFormat, _telvarenTextFont, falseNormalForeColor, Background);
				_falseButton.SelectedDrawingFormat = new Drawing.Implementation.TelvarenDrawingFormat(falseStringFormat, _telvarenTextFont, _falseForeColor, _falseBackColor);
				_falseButton.DisabledDrawingFormat = new Drawing.Implementation.TelvarenDrawingFormat(falseStringFormat, _telvarenTextFont, _foreColor, Background);
				OnInvalidated();
			}
			finally
			{
				EndUpdate();
			}
		}
	}
}
