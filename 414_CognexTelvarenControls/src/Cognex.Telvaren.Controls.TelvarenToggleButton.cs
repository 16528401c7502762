namespace Cognex.Telvaren.Controls
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using Cognex.Telvaren;
	using Cognex.Telvaren.Common;
	using Cognex.Telvaren.ComponentModel;
	using Cognex.Telvaren.Drawing;
	using Cognex.Telvaren.Geometry;
	using Cognex.Telvaren.Imaging.Implementation;
	using Cognex.Telvaren.UserInterface;
	using Cognex.Telvaren.View.Implementation;

	//----------------------------------------------------------------------------

	/// <summary>
	/// A toggle button.
	/// </summary>

	public class TelvarenToggleButton : TelvarenControl
	{
		// fields

		TelvarenToggleView _view;
		Image _noneImage;
		Image _trueImage;
		Image _falseImage;
		Image _bothImage;

		// constructors

		/// <summary>
		/// Creates a TelvarenToggleButton.
		/// </summary>

		public TelvarenToggleButton ()
		{
			_view = new TelvarenToggleView (null);
			_view.Invalidated += new Cognex.Telvaren.Drawing.TelvarenInvalidatedEventHandler (View_Invalidated);
			_view.ValueChanging += new TelvarenValueChangingEventHandler (View_ValueChanging);
			_view.OperatorChangingValue += new TelvarenValueChangingEventHandler (View_OperatorChangingValue);
			_view.ValueChanged += new EventHandler (View_ValueChanged);

			Size = new Size(150, 100);
			_view.Container = this;
		}

		//--------------------------------------------------------------------

		/// <summary>
		/// Occurs when the value is changing.
		/// </summary>

		public event TelvarenValueChangingEventHandler ValueChanging;

		/// <summary>
		/// Occurs when the operator changes the value.
		/// </summary>

		public event TelvarenValueChangingEventHandler OperatorChangingValue;

		/// <summary>
		/// Occurs when the value has changed.
		/// </summary>

		public event EventHandler ValueChanged;

		/// <summary>
		/// Occurs when the value is being set.
		/// </summary>

		public event EventHandler SettingValue;

		//--------------------------------------------------------------------

		/// <summary>
		/// Handles the ValueChanged event of the TelvarenToggleView.
		/// </summary>
		/// 
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>

		private void View_ValueChanged (object sender, EventArgs e)
		{
			EventHandler eh = this.ValueChanged;
			if ( eh != null )
			{
				eh (this, e);
			}
		}

		//--------------------------------------------------------------------

		/// <summary>
		/// Handles the ValueChanging event of the TelvarenToggleView control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="Cognex.Telvaren.View.Implementation.TelvarenValueChangingEventArgs"/> instance containing the event data.</param>
		
		private void View_ValueChanging (object sender, TelvarenValueChangingEventArgs e)
		{
			TelvarenValueChangingEventHandler eh = this.ValueChanging;
			if ( eh != null )
			{
				eh (this, e);
			}
		}

		/// <summary>
		/// Handles the OperatorChangingValue event of the TelvarenToggleView control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="Cognex.Telvaren.View.Implementation.TelvarenValueChangingEventArgs"/> instance containing the event data.</param>

		private void View_OperatorChangingValue (object sender, TelvarenValueChangingEventArgs e)
		{
			TelvarenValueChangingEventHandler eh = this.OperatorChangingValue;
			if ( eh != null )
			{
				eh (this, e);
			}
		}

		/// <summary>
		/// Handles the Invalidated event of the view control.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="Cognex.Telvaren.Drawing.TelvarenInvalidatedEventArgs"/> instance containing the event data.</param>

		private void View_Invalidated (object sender, TelvarenInvalidatedEventArgs e)
		{
			Invalidate ();
		}

		//--------------------------------------------------------------------

		/// <summary>
		/// Gets or sets the state of the toggle button.
		/// </summary>
#if ! INSTALLER78
		[Category ("Appearance")]
        [Description("Gets or sets the state of the toggle button.")]
#endif
		public TelvarenCondition Value
		{
			get
			{
				if ( _view == null )
				{
					return TelvarenCondition.None;
				}
				
				return _view.Value;
			}

			set
			{
				EventHandler eh = this.SettingValue;
				if ( eh != null )
				{
					eh (this, EventArgs.Empty);
				}

				if ( _view != null )
				{
					_view.Value = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the state of the toggle button.
		/// </summary>
		/// <remarks>
		/// This sets the value without triggering value changed events,
		/// so it can be used to display a value without the risk of
		/// re-triggering events.
		/// </remarks>
#if ! INSTALLER78
		[Browsable (false)]
#endif
		public TelvarenCondition ForceValue
		{
			get
			{
				if ( _view == null )
				{
					return TelvarenCondition.None;
				}
				
				return _view.ForceValue;
			}

			set
			{
				if ( _view != null )
				{
					_view.ForceValue = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the text on the true side of the toggle button.
		/// </summary>
#if ! INSTALLER78
		[Category ("Appearance")]
        [Description("Gets or sets the text on the true side of the toggle button.")]
		[Localizable(true)]
#endif
		public string TrueSideText
		{
			get
			{
				if ( _view == null )
				{
					return "";
				}
				
				return _view.TrueText;
			}

			set
			{
				if ( _view != null )
				{
					_view.TrueText = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the text on the false side of the toggle button.
		/// </summary>
#if ! INSTALLER78
		[Category ("Appearance")]
        [Description("Gets or sets the text on the false side of the toggle button.")]
		[Localizable(true)]
#endif
		public string FalseSideText
		{
			get
			{
				if ( _view == null )
				{
					return "";
				}
				
				return _view.FalseText;
			}

			set
			{
				if ( _view != null )
				{
					_view.FalseText = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the size, shape and effects of the border.
		/// </summary>
#if ! INSTALLER78
		[Category ("Appearance")]
        [Description("Gets or sets the size, shape and effects of the border.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
#endif
		public override TelvarenBorder Border
		{
			get
			{
				return base.Border;
			}

			set
			{
				base.Border = value;
				if ( _view != null )
				{
					_view.Border = base.Border;
				}
			}
		}

		/// <summary>
		/// Gets or sets the neutral background color of the toggle button.
		/// </summary>
#if ! INSTALLER78
		[Category ("Appearance")]
        [Description("Gets or sets the neutral background color of the toggle button.")]
#endif
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}

			set
			{
				base.BackColor = value;
				if ( _view != null )
				{
					_view.Background = new TelvarenColor (value.ToArgb ());
				}
			}
		}

		/// <summary>
		/// Gets or sets the neutral foreground color of the toggle button.
		/// </summary>
#if ! INSTALLER78
		[Category ("Appearance")]
        [Description("Gets or sets the neutral foreground color of the toggle button.")]
#endif
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}

			set
			{
				base.ForeColor = value;
				if ( _view != null )
				{
					_view.ForeColor = new TelvarenColor (value.ToArgb ());
				}
			}
		}

		/// <summary>
		/// Gets or sets the true-side foreground color of the toggle button.
		/// </summary>
#if ! INSTALLER78
		[Category ("Appearance")]
        [Description("Gets or sets the true-side foreground color of the toggle button.")]
#endif
		public Color TrueForeColor
		{
			get
			{
				return Color.FromArgb (_view != null ? _view.TrueForeColor.Argb : 0);
			}

			set
			{
				if ( _view != null )
				{
					_view.TrueForeColor = new TelvarenColor (value.ToArgb ());
				}
			}
		}

		/// <summary>
		/// Gets or sets the true-side background color of the toggle button.
		/// </summary>
#if ! INSTALLER78
		[Category ("Appearance")]
        [Description("Gets or sets the true-side background color of the toggle button.")]
#endif
		public Color TrueBackColor
		{
			get
			{
				return Color.FromArgb (_view != null ? _view.TrueBackColor.Argb : 0);
			}

			set
			{
				if ( _view != null )
				{
					_view.TrueBackColor = new TelvarenColor (value.ToArgb ());
				}
			}
		}

		/// <summary>
		/// Gets or sets the false-side foreground color of the toggle button.
		/// </summary>
#if ! INSTALLER78
		[Category ("Appearance")]
        [Description("Gets or sets the false-side foreground color of the toggle button.")]
#endif
		public Color FalseForeColor
		{
			get
			{
				return Color.FromArgb (_view != null ? _view.FalseForeColor.Argb : 0);
			}

			set
			{
				if ( _view != null )
				{
					_view.FalseForeColor = new TelvarenColor (value.ToArgb ());
				}
			}
		}

		/// <summary>
		/// Gets or sets the false-side background color of the toggle button.
		/// </summary>
#if ! INSTALLER78
		[Category ("Appearance")]
        [Description("Gets or sets the false-side background color of the toggle button.")]
#endif
		public Color FalseBackColor
		{
			get
			{
				return Color.FromArgb (_view != null ? _view.FalseBackColor.Argb : 0);
			}

			set
			{
				if ( _view != null )
				{
					_view.FalseBackColor = new TelvarenColor (value.ToArgb ());
				}
			}
		}

		/// <summary>
		/// Gets the bounds of the false side of the button.
		/// </summary>
		/// <remarks>
		/// This is used by automation to obtain information about the true and false buttons, when exposed individually.
		/// </remarks>

		[EditorBrowsable (EditorBrowsableState.Never)]
		public TelvarenRectangleF FalseClientBounds
		{
			get
			{
				return _view.FalseClientBounds;
			}
		}

		/// <summary>
		/// Gets the bounds of the true side of the button.
		/// </summary>
		/// <remarks>
		/// This is used by automation to obtain information about the true and false buttons, when exposed individually.
		/// </remarks>

		[EditorBrowsable (EditorBrowsableState.Never)]
		public TelvarenRectangleF TrueClientBounds
		{
			get
			{
				return _view.TrueClientBounds;
			}
		}

		/// <summary>
		/// Gets or sets the style of the text of the buttons.
		/// </summary>

		public override TelvarenDecoration TextDecoration
		{
			get
			{
				if ( _view == null )
				{
					return TelvarenDecoration.Default;
				}

				return _view.TextDecoration;
			}

			set
			{
				if ( _view != null )
				{
					_view.TextDecoration = value;
				}
			}
		}

		/// <summary>
		/// The foregound image used for the control for None.
		/// </summary>
		
#if ! INSTALLER78
		[Category ("Appearance")]
        [Description("The foregound image used for the control for None.")]
#endif
		public Image NoneImage
		{
			get
			{
				return _noneImage;
			}

			set
			{
				if ( _noneImage != value )
				{
					_noneImage = value;

					Bitmap bitmap = value as Bitmap;
					if ( _view != null )
					{
						_view.NoneImage = bitmap == null ? null : TelvarenImage.CacheBitmap (bitmap);
					}
				}
			}
		}

		/// <summary>
		/// The foregound image used for the control for True.
		/// </summary>
		
#if ! INSTALLER78
		[Category ("Appearance")]
        [Description("The foregound image used for the control for True.")]
#endif
		public Image TrueImage
		{
			get
			{
				return _trueImage;
			}

			set
			{
				if ( _trueImage != value )
				{
					_trueImage = value;

					Bitmap bitmap = value as Bitmap;
					if ( _view != null )
					{
						_view.TrueImage = bitmap == null ? null : TelvarenImage.CacheBitmap (bitmap);
					}
				}
			}
		}

		/// <summary>
		/// The foregound image used for the control for False.
		/// </summary>
		
#if ! INSTALLER78
		[Category ("Appearance")]
        [Description("The foregound image used for the control for False.")]
#endif
		public Image FalseImage
		{
			get
			{
				return _falseImage;
			}

			set
			{
				if ( _falseImage != value )
				{
					_falseImage = value;

					Bitmap bitmap = value as Bitmap;
					if ( _view != null )
					{
						_view.FalseImage = bitmap == null ? null : TelvarenImage.CacheBitmap (bitmap);
					}
				}
			}
		}

		/// <summary>
		/// The foregound image used for the control for Both.
		/// </summary>
		
#if ! INSTALLER78
		[Category ("Appearance")]
        [Description("The foregound image used for the control for Both.")]
#endif
		public Image BothImage
		{
			get
			{
				return _bothImage;
			}

			set
			{
				if ( _bothImage != value )
				{
					_bothImage = value;

					Bitmap bitmap = value as Bitmap;
					if ( _view != null )
					{
						_view.BothImage = bitmap == null ? null : TelvarenImage.CacheBitmap (bitmap);
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the text font.
		/// </summary>

		public override Font Font
		{
			get
			{
				return base.Font;
			}

			set
			{
				if ( base.Font != value )
				{
					base.Font = value;
					if ( _view != null )
					{
						_view.TelvarenTextFont = this.TelvarenTextFont;
					}
				}
			}
		}

		//--------------------------------------------------------------------

		/// <summary>
		/// Disposes the view.
		/// </summary>
		
		protected override void Dispose (bool disposing)
		{
			if ( disposing )
			{
				if ( _view != null )
				{
					_view.Dispose ();
					_view = null;
				}
			}

			base.Dispose (disposing);
		}

		//--------------------------------------------------------------------

		/// <summary>
		/// Triggered when the control is resized.
		/// </summary>

		protected override void OnResize (EventArgs e)
		{
			base.OnResize (e);
			if ( _view != null )
			{
				_view.ClientBounds = this.TelvarenClientRect;
			}
		}

		/// <summary>
		/// Paints the control.
		/// </summary>
		
		protected override void OnPaint (ITelvarenSurface surface)
		{
			if ( _view != null )
			{
				_view.Border = Border;
				_view.TelvarenTextFont = this.TelvarenTextFont;
				_view.TextDecoration = this.TextDecoration;
				_view.Secured = Secured;
				_view.Draw (surface);
			}
		}

		/// <summary>
		/// Triggered when the mouse button is pressed.
		/// </summary>
		/// 
		/// <param name="e">
		/// A <see cref="System.Windows.Forms.MouseEventArgs"/> which specifies the
		/// mouse button and position.
		/// </param>

		protected override void InternalMouseDown (MouseEventArgs e)
		{
			// Count clicks to allow sensing of double-clicks

			int clicks = 1;
			clicks = e.Clicks;

			this.MouseModifiers = (TelvarenModifierKeys)ModifierKeys;

			if ( _view != null )
			{
				_view.OnMouseDown (new TelvarenVector2F (e.X, e.Y), (TelvarenMouseButtons)e.Button, clicks, this.MouseModifiers);
			}

			base.InternalMouseDown (e);		// Allow user to attach event handlers first
		}

		/// <summary>
		/// Triggered when the mouse button is released
		/// </summary>
		/// 
		/// <param name="e">
		/// A <see cref="System.Windows.Forms.MouseEventArgs"/> which specifies the
		/// mouse button and position.
		/// </param>

		protected override void InternalMouseUp (MouseEventArgs e)
		{
			// primitive simple button behavior -> immediate response
			Capture = false;

			if ( _view != null )
			{
				_view.OnMouseUp (new TelvarenVector2F (e.X, e.Y), (TelvarenMouseButtons)e.Button, this.MouseModifiers);
			}

			base.InternalMouseUp (e);		// Allow user to attach event handlers first

			this.MouseModifiers = TelvarenModifierKeys.None;
		}

		/// <summary>
		/// Triggered when the mouse cursor position changes.
		/// </summary>
		/// 
		/// <param name="e">
		/// A <see cref="System.Windows.Forms.MouseEventArgs"/> which specifies the
		/// mouse position.
		/// </param>

		protected override void InternalMouseMove (MouseEventArgs e)
		{
			if ( _view != null )
			{
				_view.OnMouseMove (new TelvarenVector2F (e.X, e.Y), (TelvarenMouseButtons)e.Button, this.MouseModifiers);
			}

			base.InternalMouseMove (e);		// Allow user to attach event handlers first
		}
		
		//--------------------------------------------------------------------

		/// <summary>
		/// Gets the paint control background color.
		/// </summary>
		
		protected override TelvarenColor PaintControlBackgroundColor
		{
			get
			{
				ITelvarenPaintBackgroundService bgService = this.PaintBackgroundService;
				return bgService == null ? TelvarenColors.Graphite : bgService.PaintBackgroundColor;
			}
		}

		//--------------------------------------------------------------------
		#region Provider
		
		/// <summary>
		/// Gets the IRawElementProviderFragment implementation for this control, creating it on demand.
		/// </summary>

		public override System.Windows.Automation.Provider.IRawElementProviderFragment Provider
		{
			get
			{
				return _provider ?? (_provider = CreateProvider ("Cognex.Telvaren.Controls.UIA.TelvarenToggleButtonProvider"));
			}
		}
		
		#endregion
	}
}
