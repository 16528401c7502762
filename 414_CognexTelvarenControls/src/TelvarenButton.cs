using System;
using System.Drawing;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Imaging.Implementation;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Automation.Provider;

namespace Cognex.Telvaren.Controls
{
	/// <summary>
	/// A generic command button.
	/// </summary>
	public class TelvarenButton : TelvarenControl
	{
		#region  Constructors and Dispose

		/// <summary>
		/// Initializes a new instance of TelvarenButton. 
		/// </summary>
		public TelvarenButton()
		{
			InitializeComponent();

			TextDecoration.DropShadow = true;

			EnabledChanged += new EventHandler(OnEnabledChanged);
		}

		/// <summary>
		/// Initializes a new instance of a TelvarenButton using an existing (possibly unrealized) TelvarenButton for its properties. 
		/// </summary>
		/// <param name="other">A (possibly unrealized) TelvarenButton from which to initialize.</param>
		public TelvarenButton(TelvarenButton other)
		   : base(other)
		{
			// Set the various image sources.
			//
			DisabledForeColor = other.DisabledForeColor;
			Image = other.Image;
			ImageAlign = other.ImageAlign;
			PushedBackgroundImage = other.PushedBackgroundImage;

			TextAlign = other.TextAlign;

			// This constructor copies only the listed appearance properties; auto-repeat, latch
			// and disabled image settings keep their defaults.
			EnabledChanged += new EventHandler(OnEnabledChanged);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					// Unhooked only when components exists; the constructor from another button
					// does not call InitializeComponent.
					EnabledChanged -= new EventHandler(OnEnabledChanged);
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Public properties
		/// <summary>
		/// Gets or sets the text assigned to the button.  This may contain vertical bar
		/// delimited text they use one version of the text when depresssed and another
		/// when it is not depressed.  You can have user text (custom labels) in either 
		/// or both text "channels".  Note that the text is engraved or embossed when the
		/// button is not enabled.
		/// </summary>
		/// <value>The text associated with this control.</value>
		/// <remarks>
		/// The text associated with the control. Null is treated the same as empty string.
		/// </remarks>
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				if (base.Text != value)
				{
					base.Text = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the image to paint for this control.
		/// </summary>
		/// <value>The image associated with this control instance.</value>
		[Category("Appearance"), Description("The foregound image used for the control.")]
		public Image Image
		{
			get { return _image; }
			set
			{
				if (_image != value)
				{
					_image = value;

					if (_image is Bitmap)
					{
						TelvarenButtonImage = TelvarenImage.CacheBitmap((Bitmap)_image);
					}
					else
					{
						TelvarenButtonImage = null;
					}

					// A derived grey image depends on the old image, so it is dropped to be
					// rebuilt on paint; an explicit disabled image is kept.
					if (!_bExplicitDisabledImage)
					{
						_telvarenDisabledImage = null;
					}

					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the image to paint for this control when it is disabled.
		/// </summary>
		/// <value>The image associated with this control instance.</value>
		[Category("Appearance"), Description("The foregound image used for the control when disabled.")]
		public Image DisabledImage
		{
			get { return _disabledImage; }
			set
			{
				if (_disabledImage != value)
				{
					_disabledImage = value;

					// Cleared first so a non-bitmap value leaves no stale disabled image; it will
					// then be generated from the main image.
					_telvarenDisabledImage = null;

					if (_disabledImage is Bitmap)
					{
						_telvarenDisabledImage = TelvarenImage.CacheBitmap((Bitmap)_disabledImage);
						_bExplicitDisabledImage = true;
					}
					else
					{
						_bExplicitDisabledImage = false;
					}
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the TelvarenImage to paint for this control.
		/// </summary>
		/// <value>This is a faster alternative to Image, but it contains a TelvarenImage.</value>
		[Browsable(false)]
		public ITelvarenImage TelvarenButtonImage
		{
			get { return _telvarenImage; }
			set
			{
				if (_telvarenImage != value)
				{
					_telvarenImage = value;
					try
					{
						if (_telvarenImage != null)
						{
							// The top-left pixel is taken as the image background colour, later
							// passed to CreateGrayImage when building the disabled image.
							_imageBackColor = _telvarenImage.Buffer.GetPixel(TelvarenVector2.Empty);
						}
						else
						{
							// Fallback colour used when there is no image or the pixel cannot be
							// read.
							_imageBackColor = new TelvarenColor(1, 2, 3);
						}
					}
					catch
					{
						_imageBackColor = new TelvarenColor(1, 2, 3);
					}

					if (!_bExplicitDisabledImage)
					{
						_telvarenDisabledImage = null;
					}

					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the TelvarenImage to paint for this control when it is disabled.
		/// </summary>
		/// <value>This is a faster alternative to DisabledImage.</value>
		[Browsable(false)]
		public ITelvarenImage TelvarenDisabledImage
		{
			get { return _telvarenDisabledImage; }
			set
			{
				if (_telvarenDisabledImage != value)
				{
					_telvarenDisabledImage = value;
					_disabledImage = null;
					// Marked explicit so later changes to the main image do not discard this
					// image.
					_bExplicitDisabledImage = true;

					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the image to paint for this control when it is pushed.
		/// </summary>
		/// <value>The image to paint in the background when the control is in a pushed state.</value>
		[Category("Appearance"), Description("The backgound image used for the control when in a pushed state.")]
		public Image PushedBackgroundImage
		{
			get { return _pushedBackgroundImage; }
			set
			{
				if (_pushedBackgroundImage != value)
				{
					_pushedBackgroundImage = value;

					if (_pushedBackgroundImage is Bitmap)
					{
						_telvarenPushedBackgroundImage = TelvarenImage.CacheBitmap((Bitmap)_pushedBackgroundImage);
					}
					else
					{
						// A non-bitmap value clears the cached pushed image.
						_telvarenPushedBackgroundImage = null;
					}

					Invalidate();
				}
			}
		}

		/// <summary>
		/// The color to fill the control's background with when it is Latched
		/// </summary>
		[Category("Appearance"), Description("The backgound color for the button when latched.")]
		public Color LatchColor
		{
			get
			{
				return Color.FromArgb(_latchColor.Argb);
			}
			set
			{
				TelvarenColor c = new TelvarenColor(value.ToArgb());
				if (_latchColor != c)
				{
					_latchColor = c;
					// The cached brush holds the old colour, so it is disposed and rebuilt lazily
					// by TelvarenLatchBrush.
					if (_telvarenLatchBrush != null)
					{
						((IDisposable)_telvarenLatchBrush).Dispose();
						_telvarenLatchBrush = null;
					}

					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the control is pushed. 
		/// </summary>
		/// <value>True if the button is pushed.</value>
		public virtual bool Pushed
		{
			get
			{
				return _pushed;
			}
			set
			{
				if (_pushed != value)
				{
					_pushed = value;
					// Inset follows Depressed, which is true while either pushed or latched, so
					// clearing one state keeps the border inset if the other is still set.
					Border.Inset = Depressed;
					Invalidate();
					if (PushedChanged != null)
					{
						PushedChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the control is latched.
		/// </summary>
		/// <value>True if the button is latched.</value>
		public virtual bool Latched
		{
			get
			{
				return _latched;
			}
			set
			{
				if (_latched != value)
				{
					_latched = value;
					Border.Inset = Depressed;
					Invalidate();
					if (LatchedChanged != null)
					{
						LatchedChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		#region Private Image Functions	

		/// <summary>
		/// The brush to paint on the inside of the control when the control is latched.
		/// </summary>
		protected ITelvarenBrush TelvarenLatchBrush
		{
			get
			{
				if (_telvarenLatchBrush == null)
				{
					_telvarenLatchBrush = TelvarenBrush.Get(_latchColor);
				}
				return _telvarenLatchBrush;
			}
		}

		/// <summary>
		/// Returns the active brush based on the pushed and latched state of the control.
		/// </summary>
		protected ITelvarenBrush TelvarenActiveBrush
		{
			get
			{
				if (!Latched)
				{
					return TelvarenBackBrush;
				}
				return TelvarenLatchBrush;
			}
		}

		/// <summary>
		/// Whether the text should be raised or depressed.
		/// </summary>
		public virtual bool Depressed
		{
			get
			{
				return _latched || _pushed;
			}
		}
		#endregion

		/// <summary>
		/// States whether the pushbutton automatically repeats its Click event while held down
		/// </summary>
		/// <value>Rate of click in times per second.</value>
		[Category("Behavior"), Description("Number of autorepeat events per second."), DefaultValue(0)]
		public int AutoRepeatRate
		{
			set
			{
				// Clamped to 0..10 clicks per second; 0 turns auto-repeat off.
				_autoRepeatRate = Math.Min(10, Math.Max(0, value));
			}
			get
			{
				return _autoRepeatRate;
			}
		}

		/// <summary>
		/// Auto repeat period because if user wants .5 secs he will not set auto repeat rate to 2
		/// </summary>
		/// <value>Delay in milliseconds.</value>
		[Category("Behavior"), Description("Delay in msec between button press and first auto repeat event."), DefaultValue(600)]
		public int AutoRepeatDelay
		{
			set
			{
				// Clamped to 0..2000 ms.
				_autoRepeatDelay = Math.Min(2000, Math.Max(0, value));
			}
			get
			{
				return _autoRepeatDelay;
			}
		}

		/// <summary>
		/// True to cause a click event if the mouse is moved outside the button while it is 
		/// depressed.
		/// </summary>
		[Category("Behavior"), Description("True to cause mouse move outside button while pressed to cause a click event."), DefaultValue(false)]
		public bool ClickOnExit
		{
			set
			{
				_clickOnExit = value;
			}
			get
			{
				return _clickOnExit;
			}
		}

		/// <summary>
		/// The Click event is raised when the Button is clicked or pressed.
		/// </summary>
		/// <param name="e">System.EventArgs</param>
		protected override void InternalClick(EventArgs e)
		{
			if (!AcceptUserInput)
			{
				return;
			}

			MouseEventArgs me = e as MouseEventArgs;
			// Synthetic clicks with plain EventArgs skip this check; only mouse clicks must land
			// inside the client area.
			if (me != null && !ClientRectangle.Contains(me.X, me.Y))
			{
				// With a mouse event the cursor must be over the button
				//
				return;
			}

			// Runs before the logon check, so the button is released and capture dropped even when
			// the click is later refused.
			BeforeClick();

			if (TelvarenTrace.Switch.TraceInfo && !TelvarenBullInChinaShop.AutomatedTestingActive)
			{
				TelvarenTrace.TraceInformation("<" + UniqueName + ".Click>");
				TelvarenTrace.IndentLevel++;
			}

			try
			{
				if (Secured)
				{
					ITelvarenLogonService logon = ((ITelvarenServiceProvider)this).GetService(typeof(ITelvarenLogonService)) as ITelvarenLogonService;
					if (logon != null && !logon.OperatorIsLoggedOn)
					{
						// The timer is stopped before asking for logon so repeats cannot fire
						// while authorization is pending.
						StopAutoRepeatTimer();

						// The callback may run after this method returns; the click proceeds only
						// if authorization is granted, and the button is released either way.
						logon.RequestAuthorization(bGoAhead =>
							{
								if (bGoAhead)
								{
									ProcessClick(e);
								}

								Pushed = false;
							});
						// Returning here skips the normal click; ProcessClick runs only from the
						// callback.
						return;
					}
				}

				// After an auto-repeat has fired during this press, the release click is dropped;
				// the flag is reset once that click is consumed and on the next mouse down.
				if (!_autoClicked)
				{
					ProcessClick(e);
				}
				_autoClicked = false;
			}
			finally
			{
				if (TelvarenTrace.Switch.TraceInfo && !TelvarenBullInChinaShop.AutomatedTestingActive)
				{
					TelvarenTrace.IndentLevel--;
					TelvarenTrace.TraceInformation("</" + UniqueName + ".Click>");
				}
			}
		}

		/// <summary>
		/// Processes the actual click event
		/// </summary>
		/// <param name="e">The event arguments from the original click event</param>
		private void ProcessClick(EventArgs e)
		{
			base.InternalClick(e);
		}

		/// <summary>
		/// Raises the MouseDown event, which occurs when the mouse pointer is over the control and a mouse button is pressed.
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data. </param>
		protected override void InternalMouseDown(MouseEventArgs e)
		{
			try 
			{ 
				if (!this.DesignMode)
				{
					// Capture keeps mouse-up and mouse-move coming to this button after the
					// pointer leaves it, which ClickOnExit and the repeat re-arm depend on.
					Capture = true;

					Pushed = true;

					// Forces an immediate repaint so the pushed look appears before any repeat or
					// click work runs.
					Refresh();

					_autoClicked = false;

					if (this.AutoRepeatRate > 0)
					{
						// The timer is disposed on release, so a fresh one is created on the next
						// press.
						if (_autoRepeatTimer == null)
						{
							_autoRepeatTimer = new Timer();
							_autoRepeatTimer.Tick += _autoRepeatTimer_Tick;
						}

						// Abort timer if one is in progress! (If a press and hold, the Click may already have fired.)
						//
						_autoRepeatTimer.Enabled = false;

						// The initial inverval for the timer.
						//
						int nInitialTimer = Math.Max(this.AutoRepeatDelay, (1000 + AutoRepeatRate/2)/AutoRepeatRate);
						
						_autoRepeatTimer.Interval = nInitialTimer;
						_autoRepeatTimer.Enabled = true;
					}
				}
			}
			catch {}
		}

		/// <summary>
		/// Raises the MouseUp event, which occurs when the mouse pointer is over the control and the mouse button
		/// is released.
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data. </param>
		protected override void PreMouseUp(MouseEventArgs e)
		{
			if (!DesignMode)
			{
				Capture = false;
				Pushed = false;
				StopAutoRepeatTimer();
			}
		}

		/// <summary>
		/// Raises the MouseMove event, which occurs when the mouse pointer hovers over the control.
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data. </param>
		protected override void InternalMouseMove(MouseEventArgs e)
		{
			if (!this.ClientRectangle.Contains(e.X, e.Y))
			{
				// Leaving the client area counts as a release: capture and pushed state are
				// cleared and the repeat timer stopped.
				OnMouseUp(e);

				if (ClickOnExit)
				{
					// Simulate a click if user had actually pressed button.
					//
					MouseEventArgs cf = new MouseEventArgs(e.Button, 1, ClientRectangle.Left, ClientRectangle.Top, 0);
					InternalClick(cf);
				}
			}
			else
			{
				base.InternalMouseMove(e);
			}
		}

		/// <summary>
		/// Autorepeat timer event
		/// </summary>
		private void _autoRepeatTimer_Tick(object sender, EventArgs e)
		{
			if (this.IsDisposed)
			{
				return;
			}

			if (_autoRepeatTimer != null)
			{
				// We need to disable or it will keep ticking away!
				//
				_autoRepeatTimer.Enabled = false;

				// Autoclick: set the flag in case the Pushed property causes the Click event
				//
				_autoClicked = true;

				ProcessClick(EventArgs.Empty);

				if (this.AutoRepeatRate > 0 && Capture)
				{
					// Period rounded to the nearest millisecond: rate 3 gives 1001 / 3 = 333 ms,
					// rate 10 gives 1005 / 10 = 100 ms. Re-arms only while the mouse is still
					// captured, so releasing the button ends the chain even if the timer was not
					// stopped.
					_autoRepeatTimer.Interval = (1000 + AutoRepeatRate/2)/AutoRepeatRate;
					_autoRepeatTimer.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Event response to the new enabled state.
		/// </summary>
		/// <param name="sender">Sending object.</param>
		/// <param name="eventArgs">Event arguments.</param>
		private void OnEnabledChanged(object sender, EventArgs eventArgs)
		{
			if (!Enabled)
			{
				// A button disabled while held would otherwise stay drawn as pushed.
				Pushed = false;
			}
		}

		/// <summary>
		/// Draws a background image into the specified rectangle of this Control.
		/// </summary>
		/// <param name="bounds">The area to paint.</param>
		/// <param name="sourceOffset">The origin in this Control that aligns with (0,0) in the region.</param>
		/// <param name="surface">The drawing surface.</param>
		protected override void PaintControlBackground(TelvarenRectangleF bounds, TelvarenVector2F sourceOffset, ITelvarenSurface surface)
		{
			// The parent background is painted only when there is no fill brush or when the round
			// shape leaves corners uncovered.
			if (TelvarenActiveBrush == null || Border.Shape == TelvarenBorderShape.Circle || Border.Shape == TelvarenBorderShape.Oval)
			{
				ITelvarenPaintBackgroundService paintService = this.PaintBackgroundService;
				if (paintService != null)
				{
					// The offset is shifted by this control's position so the parent's background
					// lines up under it.
					paintService.PaintBackground(bounds, sourceOffset + new TelvarenVector2F(Left, Top), surface);
				}
			}
		}

		/// <summary>
		/// Paints the control.
		/// </summary>
		/// <param name="surface">Draw the control on this surface.</param>
		protected override void OnPaint(ITelvarenSurface surface)
		{
			using (TelvarenTraceControls.GUI.TelvarenControls.TraceBlock("TelvarenButtonPaint"))
			{
				TelvarenRectangleF rect = TelvarenClientRect;

				DrawIndent(surface, rect);

				rect.Shrink(Border.IndentSize);

				DrawControlBody(surface, rect, TelvarenActiveBrush);

				rect.Shrink(Border.Size);

				DrawButtonImage(surface, rect);

				DrawControlText(surface, rect);
			}
		}

		/// <summary>
		/// Draw the background of the control.  Normally not called directly.
		/// </summary>
		/// <param name="surface">Where to draw.</param>
		/// <param name="rect">The client rectangle to use.</param>
		/// <param name="backBrush">If the background color of the control is black, this is the
		/// brush to use to draw the control background.</param>
		protected override void DrawControlBody(ITelvarenSurface surface, TelvarenRectangleF rect, ITelvarenBrush backBrush)
		{
			ITelvarenImage telvarenBg = Depressed && this.PushedBackgroundImage != null ? 
				this._telvarenPushedBackgroundImage : TelvarenBackgroundImage;
	
			if (telvarenBg != null)
			{
				surface.DrawImageTransparent(telvarenBg, rect, telvarenBg.Bounds, TelvarenColors.Empty);
			}
			else
			{
				DrawControlBody(surface, rect, TelvarenActiveBrush, Depressed, true, true, Depressed);
			}
		}

		/// <summary>
		/// Paint the button image.
		/// </summary>
		/// <param name="surface">Where to draw.</param>
		/// <param name="rect">The client rectangle to use.</param>
		protected void DrawButtonImage(ITelvarenSurface surface, TelvarenRectangleF rect)
		{
			TelvarenRectangleF iRect = rect;
			ITelvarenImage image = _telvarenImage;
			if (!Enabled)
			{
				if (_telvarenDisabledImage == null)
				{
					// The grey image is built lazily on first disabled paint and cached; it is
					// marked non-explicit so changing the main image discards it.
					_telvarenDisabledImage = TelvarenImage.CreateGrayImage(_telvarenImage, _imageBackColor, (int)this.PaintControlBackgroundColor.Brightness, 80);
					_bExplicitDisabledImage = false;
				}
				if (_telvarenDisabledImage != null)
				{
					image = _telvarenDisabledImage;
				}
			}

			if (image != null)
			{
				if (Depressed)
				{
					// Image moves one pixel down and right while depressed to look pressed in.
					iRect.X += 1;
					iRect.Y += 1;
				}
				TelvarenDrawing.DrawImage(surface, image, iRect, ImageAlign, Border.Margin);
			}
		}

		/// <summary>
		/// Paint the button text.
		/// </summary>
		/// <param name="surface">Where to draw.</param>
		/// <param name="rect">The client rectangle to use.</param>
		protected void DrawControlText(ITelvarenSurface surface, TelvarenRectangleF rect)
		{
			string[] text = new string[1];
			if (Text != null)
			{
				// With "a|b", b is shown when raised and a when depressed; with no bar the single
				// text is used in both states. Parts after the second bar are ignored.
				text = Text.Split('|');
			}
			// A null Text leaves text[0] null, which is passed on as the text to draw.
			string drawText = (text.Length > 1 && !Depressed) ? text[1] : text[0];

			TelvarenRectangleF trect = rect;

			AdjustTextBoundsForImage(ref trect, _telvarenImage);

			if (Depressed && Enabled)
			{
				trect.X += 1;
				trect.Y += 1;
			}

			// Text in disabled buttons that have images are engraved so no shadow to preserve legibility.
			bool dropShadow = TextDecoration.DropShadow && (Enabled || (TelvarenActiveBrush != null &&
				TelvarenDisabledBrush.Color == TelvarenActiveBrush.Color));

			DrawControlText(surface, drawText, trect, dropShadow, 
				Enabled ? TelvarenForeBrush : TelvarenDisabledBrush, this.TelvarenActiveBrush);
		}

		/// <summary>
		/// Override this to provide a function to be called before a click is processed.
		/// </summary>
		protected virtual void BeforeClick()
		{
			Capture = false;
			Pushed = false;
		}

		/// <summary>
		/// Stops the auto repeat timer.  Used when the user releases the button or 
		/// when authorization is requested.
		/// </summary>
		protected void StopAutoRepeatTimer()
		{
			if (_autoRepeatTimer != null)
			{
				_autoRepeatTimer.Enabled = false;
				// The timer is detached and disposed rather than just stopped, so a tick already
				// queued cannot find a live timer and re-arm.
				_autoRepeatTimer.Tick -= _autoRepeatTimer_Tick;
				_autoRepeatTimer.Dispose();
				_autoRepeatTimer = null;
			}
		}
		#endregion

		#region IRawElementProviderFragment
		/// <summary>
		/// Gets the TelvarenButtonProvider for this button.
		/// </summary>
		public override IRawElementProviderFragment Provider
		{
			get
			{
				if (_provider == null)
				{
					_provider = CreateProvider("Cognex.Telvaren.Controls.UIA.TelvarenButtonProvider");
				}
				return _provider;
			}
		}
		#endregion

		#region Event declarations
		/// <summary>
		/// Occurs when the Pushed property changes.
		/// </summary>
		public event EventHandler PushedChanged;

		/// <summary>
		/// Occurs when the Latched property changes.
		/// </summary>
		public event EventHandler LatchedChanged;
		#endregion

		#region Private data
		private Image _image;					// The image to be painted on this button
		private TelvarenColor _imageBackColor;		// The background color of the image
		private TelvarenColor _latchColor = TelvarenColors.FernGreen;	// The latch color

		private Image _pushedBackgroundImage;	// The image to be painted when the button is pushed
		private Image _disabledImage;			// The image to be painted when the button is disabled
		private ITelvarenImage _telvarenImage;			// The TelvarenImage version of the _image
		private ITelvarenImage _telvarenPushedBackgroundImage; // The TelvarenImage version of the _pushedImage
		private ITelvarenImage _telvarenDisabledImage;	// The TelvarenImage version of the explicit disabled image

		private bool _bExplicitDisabledImage;	// True if the user explicitly set the _telvarenDisabledImage
		private bool _pushed;					// True if the button has been pushed

		private bool _latched;					// True if the button has been latched
		private ITelvarenBrush _telvarenLatchBrush;

		private int _autoRepeatRate;			// Number of autorepeat click events per second
		private Timer _autoRepeatTimer;			// Timer to drive autorepeat function
		private bool _autoClicked;				// True if the click event was autogenerated
		private int _autoRepeatDelay = 600;		// Delay in msec between click and first autorepeat
		private bool _clickOnExit;				// True to click when the pressed button is exited
		#endregion

		#region Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();

			Name = "TelvarenButton";
			Size = new System.Drawing.Size(120, 50);

			ResumeLayout(false);
		}
		#endregion
	}
}
