using System;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.UserInterface;
using System.ComponentModel;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Imaging;

namespace Cognex.Telvaren.View.Implementation
{
    /// <summary>
    /// This view shows a pair of buttons to allow switching between two values.  The user clicks once on the
    /// true button to change the value to <c>true</c>, and once on the false button to change the value to <c>false</c>.
    /// 
    /// 	<para>
    /// You may specify the buttons' text separately.
    /// </para>
    /// </summary>
    public class TelvarenToggleView : TelvarenView
    {
        /// <summary>
        /// Stored value; the buttons and icon follow it only after OnValueChanged runs.
        /// </summary>
        private TelvarenCondition _value;
        /// <summary>
        /// Forced state. It overrides which buttons look selected and which icon is shown, but
        /// never changes _value.
        /// </summary>
        private TelvarenCondition _forceValue;

        private ITelvarenImage _noneImage;
        private ITelvarenImage _trueImage;
        private ITelvarenImage _falseImage;
        private ITelvarenImage _bothImage;
        /// <summary>
        /// The event that is fired whenever the toggle view value is changed.
        /// 
        /// 	<para>
        /// If the event is canceled, the value will not be changed.
        /// </para>
        /// </summary>
        /// <seealso cref="TelvarenValueChangingEventArgs"/>
        public event TelvarenValueChangingEventHandler ValueChanging;
        /// <summary>
        /// The event is fired whenever the operator clicks one of the buttons to change
        /// the value of the toggle view.
        /// 
        /// 	<para>
        /// If the event is canceled, the value will not be changed.
        /// </para>
        /// </summary>
        public event TelvarenValueChangingEventHandler OperatorChangingValue;
        /// <summary>
        /// The event that is fired after the shown value has been updated.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Child views have no name and are owned by this view. Dispose releases them and sets them
        /// to null, so members guard against null after disposal.
        /// </summary>
        private TelvarenButtonView _trueButton = new TelvarenButtonView(null);
        private TelvarenButtonView _falseButton = new TelvarenButtonView(null);
        private TelvarenIconView _iconView = new TelvarenIconView(null);
        private bool _bHorizontal = true;

        private TelvarenColor _foreColor = TelvarenColors.White;
        private TelvarenColor _trueForeColor = TelvarenColors.Green;
        private TelvarenColor _trueBackColor = TelvarenColors.DarkGreen;
        private TelvarenColor _falseForeColor = TelvarenColors.Red;
        private TelvarenColor _falseBackColor = TelvarenColors.DarkRed;

        private ITelvarenFont _telvarenTextFont = TelvarenFonts.SansSerifBold2;

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenToggleView" /> class.
        /// </summary>
        /// <param name="name">The optional <see cref="ITelvarenNamedItem"/> for this view.</param>
        public TelvarenToggleView(ITelvarenNamedItem name)
            : base(name)
        {
            // Making this view the container ties the children to it before SetFormats builds
            // their drawing formats.
            _trueButton.Container = this;
            _falseButton.Container = this;
            _iconView.Container = this;
            // Builds the initial formats from the default colours and font. The layout is set
            // later, when the client bounds are first assigned.
            SetFormats();
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Children are released only on the managed path. Fields are set to null so later
            // property access and drawing skip them.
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
        /// <summary>
        /// Gets or sets the current value shown by the toggle view.
        /// </summary>
        /// <value>The value.</value>
        /// <seealso cref="ForceValue"/>
        [Category("Status"), Description("Gets or sets the current value shown by the toggle view.")]
        public TelvarenCondition Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Assigning the same value raises no events and does no repaint.
                if (_value != value)
                {
                    // OnValueChanging returns true when a listener cancelled the change. In that
                    // case _value stays as it was and nothing is redrawn.
                    if (!OnValueChanging(value))
                    {
                        _value = value;
                        OnValueChanged();
                        OnInvalidated();
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets the forced value for the toggle view.  A forced button is always shown as selected,
        /// whatever the current <see cref="Value"/>.
        /// </summary>
        /// <value>The force value.</value>
        /// <seealso cref="Value"/>
        [Category("Status"), Description("If the value is anything other than \"None\", the toggle view will only " +
                                         "display the force value.")]
        public TelvarenCondition ForceValue
        {
            get
            {
                return _forceValue;
            }
            set
            {
                // Colours depend on the forced state, so SetFormats runs before OnValueChanged.
                // The update bracket makes both steps produce a single repaint.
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

        public ITelvarenImage NoneImage
        {
            get
            {
                return _noneImage;
            }
            set
            {
                if(_noneImage != value)
                {
                    _noneImage = value;
                    // The widest image sets the text gap, so the layout is redone.
                    OnClientBoundsChanged();

                    // The icon is picked again only when the replaced image belongs to the current
                    // value. An image set for another state shows up once the value reaches that
                    // state.
                    if(_value == TelvarenCondition.None)
                    {
                        OnValueChanged();
                        OnInvalidated();
                    }
                }
            }
        }

        public ITelvarenImage TrueImage
        {
            get
            {
                return _trueImage;
            }
            set
            {
                if(_trueImage != value)
                {
                    _trueImage = value;
                    OnClientBoundsChanged();

                    if(_value == TelvarenCondition.True)
                    {
                        OnValueChanged();
                        OnInvalidated();
                    }
                }
            }
        }

        public ITelvarenImage FalseImage
        {
            get
            {
                return _falseImage;
            }
            set
            {
                if(_falseImage != value)
                {
                    _falseImage = value;
                    OnClientBoundsChanged();

                    if(_value == TelvarenCondition.False)
                    {
                        OnValueChanged();
                        OnInvalidated();
                    }
                }
            }
        }

        public ITelvarenImage BothImage
        {
            get
            {
                return _bothImage;
            }
            set
            {
                if(_bothImage != value)
                {
                    _bothImage = value;
                    OnClientBoundsChanged();

                    if(_value == TelvarenCondition.Both)
                    {
                        OnValueChanged();
                        OnInvalidated();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the text shown in the true button.
        /// </summary>
        /// <value>The text.</value>
        /// <seealso cref="FalseText"/>
        [Category("Appearance"), Description("Gets or sets the text shown by the true pushbutton")]
        public string TrueText
        {
            get
            {
                // Returns an empty string after disposal instead of throwing.
                if (_trueButton == null)
                {
                    return "";
                }
                return _trueButton.Text;
            }
            set
            {
                // Setting the text after disposal is silently ignored.
                if (_trueButton != null)
                {
                    if (_trueButton.Text != value)
                    {
                        _trueButton.Text = value;
                        OnInvalidated();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the text shown in the off button.
        /// </summary>
        /// <value>The text.</value>
        /// <seealso cref="TrueText"/>
        [Category("Appearance"), Description("Gets or sets the text shown by the false pushbutton")]
        public string FalseText
        {
            get
            {
                if (_falseButton == null)
                {
                    return "";
                }
                return _falseButton.Text;
            }
            set
            {
                if (_falseButton != null)
                {
                    if (_falseButton.Text != value)
                    {
                        _falseButton.Text = value;
                        OnInvalidated();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the client boundaries for the "false" button portion of the toggle view.
        /// </summary>
        /// <value>The false client bounds.</value>
        public TelvarenRectangleF FalseClientBounds
        {
            get
            {
                // Reflects the layout from the last OnClientBoundsChanged call. The property
                // throws after disposal because the button is null.
                return _falseButton.ClientBounds;
            }
        }

        /// <summary>
        /// Gets the client boundaries for the "true" button portion of the toggle view.
        /// </summary>
        /// <value>The true client bounds.</value>
        public TelvarenRectangleF TrueClientBounds
        {
            get
            {
                return _trueButton.ClientBounds;
            }
        }

        public ITelvarenFont TelvarenTextFont
        {
            get
			{
				return this._telvarenTextFont;
			}
			set
			{
				if(this._telvarenTextFont!=value)
				{
					this._telvarenTextFont=value;
					// SetFormats rebuilds all six drawing formats, so the buttons pick up the new
					// font.
					SetFormats();
				}
			}
		}

		/// <summary>
		/// Gets or sets the border drawn around the view.
		/// </summary>
		/// <value>The border.</value>
		public override TelvarenBorder Border
		{
			get { return base.Border; }
			set
			{
				if (base.Border != value)
				{
					// The indent size changes the area left for the buttons, so the layout is
					// recomputed.
					base.Border = value;
					OnClientBoundsChanged();
				}
			}
		}
		/// <summary>
		/// Controls whether the two buttons are laid out horizontally (side by side) or vertically.
		/// 
		/// 	<para>
		/// Horizontal is the default.  When true, the false button is positioned left, and the true button is positioned right.  When false, the
		/// true button is positioned up, and the false button is positioned down.
		/// </para>
		/// </summary>
		/// <value><c>true</c> if horizontal; otherwise, <c>false</c>.</value>
		public bool Horizontal
		{
			get { return _bHorizontal; }
			set
			{
				if (_bHorizontal != value)
				{
					_bHorizontal = value;
					// The text alignments chosen in SetFormats depend on the orientation, so they
					// are rebuilt before the layout is redone.
					SetFormats();
					OnClientBoundsChanged();
				}
			}
		}
		/// <summary>
		/// Gets or sets the decorations applied to the text in the button.
		/// </summary>
		/// <value>The text decoration.</value>
		/// <seealso cref="TelvarenDecoration"/>
		public TelvarenDecoration TextDecoration
		{
			get
			{
				// Both buttons share one decoration, so the true button's decoration is reported
				// for both.
				if (_trueButton == null)
				{
					return null;
				}
				return _trueButton.TextDecoration;
			}
			set
			{
				if (_trueButton != null)
				{
					_trueButton.TextDecoration = value;
				}
				if (_falseButton != null)
				{
					_falseButton.TextDecoration = value;
				}
			}
		}

        /// <summary>
        /// Gets or sets the background color.
        /// </summary>
        /// <value>The background color.</value>
        public override TelvarenColor Background
        {
            get
            {
                return base.Background;
            }
            set
            {
                base.Background = value;
                // Normal and disabled formats use Background as their fill, so all of them are
                // rebuilt.
                SetFormats();
            }
        }
		/// <summary>
		/// The foreground color of the normal (not pressed) buttons
		/// </summary>
        public TelvarenColor ForeColor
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
		/// Gets or sets the color of the true text
		/// </summary>
        public TelvarenColor TrueForeColor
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
		/// Gets or sets the color of the false text
		/// </summary>
        public TelvarenColor FalseForeColor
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
		/// Gets or sets the background color of the true button when it pushed.
		/// </summary>
        public TelvarenColor TrueBackColor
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
		/// Gets or sets the background color of the false button when it is pushed.
		/// </summary>
        public TelvarenColor FalseBackColor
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

        private float IconWidth
        {
            get
            {
                // The widest of the four images, or 0 when none are set. This keeps the text gap
                // the same whichever icon is shown.
                float f = 0;

                if (_noneImage != null)
                {
                    f = Math.Max(f, _noneImage.Bounds.SizeX);
                }
                if (_trueImage != null)
                {
                    f = Math.Max(f, _trueImage.Bounds.SizeX);
                }
                if (_falseImage != null)
                {
                    f = Math.Max(f, _falseImage.Bounds.SizeX);
                }
                if (_bothImage != null)
                {
                    f = Math.Max(f, _bothImage.Bounds.SizeX);
                }
                return f;
            }
        }
        private float IconHeight
        {
            get
            {
                float f = 0;

                if (_noneImage != null)
                {
                    f = Math.Max(f, _noneImage.Bounds.SizeY);
                }
                if (_trueImage != null)
                {
                    f = Math.Max(f, _trueImage.Bounds.SizeY);
                }
                if (_falseImage != null)
                {
                    f = Math.Max(f, _falseImage.Bounds.SizeY);
                }
                if (_bothImage != null)
                {
                    f = Math.Max(f, _bothImage.Bounds.SizeY);
                }
                return f;
            }
        }

        protected virtual bool OnValueChanging(TelvarenCondition newValue)
        {
            if (ValueChanging != null)
            {
                TelvarenValueChangingEventArgs ev = new TelvarenValueChangingEventArgs(newValue);
                ValueChanging(this, ev);
                // true means a listener cancelled the change. With no listeners, nothing is
                // cancelled.
                return ev.Cancel;
            }
            return false;
        }

        protected virtual bool OnOperatorChangingValue(TelvarenCondition newValue)
        {
            if (OperatorChangingValue != null)
            {
                TelvarenValueChangingEventArgs ev = new TelvarenValueChangingEventArgs(newValue);
                OperatorChangingValue(this, ev);
                return ev.Cancel;
            }
            return false;

        }
        /// <summary>
        /// This method is called by some properties to reflect changes in values in the view.
        /// </summary>
        protected virtual void OnValueChanged()
        {
            if (_trueButton == null || _falseButton == null)
            {
                return;
            }
            // With ForceValue Both, both flags are true.
            bool bTrueForced = _forceValue == TelvarenCondition.True || _forceValue == TelvarenCondition.Both;
            bool bFalseForced = _forceValue == TelvarenCondition.False || _forceValue == TelvarenCondition.Both;

            // All the button and icon changes below are batched into one update.
            BeginUpdate();
            try
            {
                // True or False enables and selects only the matching button. Both enables both
                // buttons with neither selected. None, and any other value, disables both buttons.
                switch (_value)
                {
                    case TelvarenCondition.True:
                        _trueButton.Value = TelvarenCondition.True;
                         _trueButton.Enabled = true;
                         _trueButton.Selected = true;
                        _falseButton.Value = TelvarenCondition.False;
                        _falseButton.Enabled = false;
                        _falseButton.Selected = false;

                        _iconView.Icon = _trueImage;
                        break;
                    case TelvarenCondition.False:
                        _trueButton.Value = TelvarenCondition.False;
                        _trueButton.Enabled = false;
                        _trueButton.Selected = false;
                        _falseButton.Value = TelvarenCondition.True;
                        _falseButton.Enabled = true;
                        _falseButton.Selected = true;

                        _iconView.Icon = _falseImage;

                        break;
                    case TelvarenCondition.Both:
                        _trueButton.Value = TelvarenCondition.False;
                        _trueButton.Enabled = true;
                        _trueButton.Selected = false;
                        _falseButton.Value = TelvarenCondition.False;
                        _falseButton.Enabled = true;
                        _falseButton.Selected = false;

                        _iconView.Icon = _bothImage;
                        break;
                    default:
                        _trueButton.Value = TelvarenCondition.False;
                        _trueButton.Enabled = false;
                        _trueButton.Selected = false;
                        _falseButton.Value = TelvarenCondition.False;
                        _falseButton.Enabled = false;
                        _falseButton.Selected = false;

                        _iconView.Icon = _noneImage;
                        break;
                }

                // special skin stuff
                _trueButton.Selected = (_trueButton.Selected && !bFalseForced) || bTrueForced;
                _falseButton.Selected = (_falseButton.Selected && !bTrueForced) || bFalseForced;
                // Selection changed outside the buttons' own rendering, so cached images are
                // dropped to make them redraw.
                _trueButton.ClearCachedImages();
                _falseButton.ClearCachedImages();

                // The forced state also decides the icon, overriding the one picked from _value.
                if(bFalseForced)
                {
                    _iconView.Icon = (bTrueForced) ? _bothImage : _falseImage;
                }
                else if(bTrueForced)
                {
                    _iconView.Icon = _trueImage;
                }
            }
            finally
            {
                EndUpdate();
            }

            // Raised after EndUpdate, so listeners see the finished state. It is also raised when
            // only ForceValue changed.
            if(ValueChanged != null)
            {
                ValueChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Called when the view receives a mouse up event.
        /// </summary>
        /// <param name="location">The location of the cursor.</param>
        /// <param name="buttons">The buttons pressed.</param>
        /// <param name="modifiers">The modifiers.</param>
        /// <returns>
        ///   <c>true</c> if this item handled it; otherwise, <c>false</c>.
        /// </returns>
        /// <seealso cref="TelvarenMouseButtons"/>
        /// <seealso cref="TelvarenModifierKeys"/>
        public override bool OnMouseUp(TelvarenVector2F location, TelvarenMouseButtons buttons, TelvarenModifierKeys modifiers)
        {
            if (_trueButton == null || _falseButton == null)
            {
                return false;
            }
            // Any release inside the view is reported as handled, even when the view is disabled
            // or the point falls on neither button. This keeps the event from reaching views
            // underneath.
            if (ClientBounds.Contains(location))
            {
                if (Enabled)
                {
                    if (_trueButton.ClientBounds.Contains(location))
                    {
                        SecureChangeValueTo(TelvarenCondition.True);
                    }
                    else if (_falseButton.ClientBounds.Contains(location))
                    {
                        SecureChangeValueTo(TelvarenCondition.False);
                    }
                }
                return true;
            }
            return false;
        }

        private void SecureChangeValueTo(TelvarenCondition newValue)
        {
            // Clicking the button that is already active does nothing and asks for no
            // authorization.
            if (Value == newValue)
            {
                return;
            }

            if (Secured)
            {
                // If the view is Secured but no logon service is available, the change goes
                // straight to VerifiedChangeValueTo without authorization.
                ITelvarenLogonService logonService = GetService(typeof(ITelvarenLogonService)) as ITelvarenLogonService;
                if (logonService != null)
                {
                    // The change is applied only from the callback, and only if access was
                    // granted. The callback may run after this method returns.
                    logonService.RequestAuthorization(bGoAhead => { if (bGoAhead) { VerifiedChangeValueTo(newValue); }; });
                    return;
                }
            }

            VerifiedChangeValueTo(newValue);
        }

        private void VerifiedChangeValueTo(TelvarenCondition newValue)
        {
            // Checked again because Value may have changed while authorization was pending.
            if (Value != newValue)
            {
                // Operator listeners are asked first. If they cancel, ValueChanging is never
                // raised.
                if (!OnOperatorChangingValue(newValue))
                {                    
                    Value = newValue;
                }                
            }
        }

        protected override void OnClientBoundsChanged()
        {
            if (_trueButton == null || _falseButton == null)
            {
                return;
            }
            // The buttons share the area inside the indent. The indent itself is drawn by
            // PaintViewBackground.
            TelvarenRectangleF cliFrame = ClientBounds;
            cliFrame.Shrink((float)Border.IndentSize);

            if (Horizontal)
            {
                // The size is cut to a whole number, then split so the false button gets the
                // smaller half. For example, a width of 101.6 becomes 101: false is 50 wide at X,
                // and true is 51 wide at X+50.
                int iWidth = (int)cliFrame.SizeX;
                _falseButton.ClientBounds = new TelvarenRectangleF(cliFrame.X, cliFrame.Y, (iWidth / 2), cliFrame.SizeY);
                _trueButton.ClientBounds = new TelvarenRectangleF(cliFrame.X + (iWidth / 2), cliFrame.Y, (iWidth + 1) / 2, cliFrame.SizeY);
            }
            else
            {
                // Vertical layout puts true on top. A height of 101 gives true 50 and false 51.
                int iHeight = (int)cliFrame.SizeY;
                _trueButton.ClientBounds = new TelvarenRectangleF(cliFrame.X, cliFrame.Y, cliFrame.SizeX, (iHeight / 2));
                _falseButton.ClientBounds = new TelvarenRectangleF(cliFrame.X, cliFrame.Y + (iHeight / 2), cliFrame.SizeX, (iHeight + 1) / 2);
            }
            // A copy of the border with no indent, so the buttons do not shrink a second time
            // inside the area already reduced here.
            TelvarenBorder tmpBorder = new TelvarenBorder(Border);
            tmpBorder.IndentSize = 0;
            _trueButton.Border = tmpBorder;
            _falseButton.Border = tmpBorder;

            // The icon covers the whole frame and is drawn after the buttons, so it sits over the
            // seam between them.
            _iconView.ClientBounds = cliFrame;
            // Each button leaves half the icon's extent, minus the border size, as a gap, so the
            // text stays clear of the centred icon. For example, with a 40-wide icon and a border
            // size of 2, the gap is 18.
            _trueButton.TextGap = _falseButton.TextGap = ((Horizontal ? IconWidth : IconHeight) / 2) - tmpBorder.Size;

            base.OnClientBoundsChanged();
        }
        protected override void InternalDraw(ITelvarenSurface surface)
        {
            // The background is drawn first, so the buttons and then the icon paint over it.
            PaintViewBackground(ClientBounds, new TelvarenVector2F(0f, 0f), surface);

            if (_trueButton != null)
            {
                _trueButton.Draw(surface);
            }
            if (_falseButton != null)
            {
                _falseButton.Draw(surface);
            }
            if (_iconView != null)
            {
                _iconView.Draw(surface);
            }
        }

        protected override void PaintViewBackground(TelvarenRectangleF bounds, TelvarenVector2F sourceOffset, ITelvarenSurface surface)
        {
            int iCornerRadius = CornerRadius;
            ITelvarenPaintBackgroundService paintBackgroundService = PaintBackgroundService;
            // The service paints behind the view when there is no back brush, or when rounded
            // corners leave gaps at the edges.
            if (paintBackgroundService != null && (BackBrush == null || iCornerRadius > 0))
            {
                paintBackgroundService.PaintBackground(bounds, sourceOffset + ClientBounds.Location, surface);
            }

            // Converts to surface coordinates by subtracting the source offset.
            TelvarenRectangleF drawRect = new TelvarenRectangleF(ClientBounds.Location - sourceOffset, ClientBounds.Size);

            if (Border.IndentSize > 0)
            {
                DrawIndent(surface, drawRect);
                drawRect.Shrink(Border.IndentSize);
            }

            TelvarenColor backColor = (paintBackgroundService != null) ? paintBackgroundService.PaintBackgroundColor : TelvarenColors.Empty;
            // With no service, the colour is Empty and nothing is filled.
            if (backColor.A > 0)
            {
                using (ITelvarenBrush brush = TelvarenBrush.Get(backColor))
                {
                    TelvarenDrawing.FillRoundRectangle(surface, drawRect, brush, iCornerRadius);
                }
            }
        }

        private void SetFormats()
        {
            TelvarenStringFormat sf;
            TelvarenStringFormat notPressedStringFormat;

            // The text is pushed toward the outer edges, right on the right-hand true button and
            // left on the left-hand false button, away from the icon in the middle. The vertical
            // layout uses the top and bottom edges instead.
            if (Horizontal)
            {
                sf = new TelvarenStringFormat(TelvarenHorizontalAlignment.Right, TelvarenVerticalAlignment.Middle, TelvarenStringFormatFlags.None);
                notPressedStringFormat = new TelvarenStringFormat(TelvarenHorizontalAlignment.Left, TelvarenVerticalAlignment.Middle, TelvarenStringFormatFlags.None);
            }
            else
            {
                sf = new TelvarenStringFormat(TelvarenHorizontalAlignment.Center, TelvarenVerticalAlignment.Top, TelvarenStringFormatFlags.None);
                notPressedStringFormat = new TelvarenStringFormat(TelvarenHorizontalAlignment.Center, TelvarenVerticalAlignment.Bottom, TelvarenStringFormatFlags.None);
            }

            // When the opposite side is forced, a button's normal text uses the plain ForeColor
            // instead of its own colour.
            TelvarenColor tf = (_forceValue == TelvarenCondition.False) ? _foreColor : _trueForeColor;
            TelvarenColor ff = (_forceValue == TelvarenCondition.True) ? _foreColor : _falseForeColor;

            BeginUpdate();

            try
            {
                _trueButton.DrawingFormat = new TelvarenDrawingFormat(sf, _telvarenTextFont, tf, Background);
                _trueButton.SelectedDrawingFormat = new TelvarenDrawingFormat(sf, _telvarenTextFont, _trueForeColor, _trueBackColor);
                _trueButton.DisabledDrawingFormat = new TelvarenDrawingFormat(sf, _telvarenTextFont, _foreColor, Background);

                _falseButton.DrawingFormat = new TelvarenDrawingFormat(notPressedStringFormat, _telvarenTextFont, ff, Background);
                _falseButton.SelectedDrawingFormat = new TelvarenDrawingFormat(notPressedStringFormat, _telvarenTextFont, _falseForeColor, _falseBackColor);
                _falseButton.DisabledDrawingFormat = new TelvarenDrawingFormat(notPressedStringFormat, _telvarenTextFont, _foreColor, Background);

                // Invalidation happens inside the update bracket, so EndUpdate yields a single
                // repaint.
                OnInvalidated();
            }
            finally
            {
                EndUpdate();
            }
        }
    }
}
