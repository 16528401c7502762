/*
 * Base Windows Forms control that routes all painting through its own drawing surfaces and gates
 * every mouse, click and key event on whether user input is currently accepted. OnPaint fills a
 * per-control back buffer by calling the OnPaintBackground(surface) and OnPaint(surface)
 * overloads, then copies the clipped area to the screen. A child's buffer is a region of its
 * nearest TelvarenControl parent's buffer. Transparent or cornered areas are filled by asking the
 * parent, through the paint-background service, to paint itself at an offset. Brushes and the text
 * font are created lazily and dropped when their source colour or font changes, so the next read
 * rebuilds them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Automation.Provider;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Controls.Diagnostics;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Implementation;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.UserInterface;
using System.IO;
using System.Reflection;

namespace Cognex.Telvaren.Controls 
{
	/// <summary>
	/// Subclasses override the Internal* input methods and the surface-based paint overloads,
	/// because the standard Windows Forms handlers are sealed here.
	/// </summary>
	public class TelvarenControl : System.Windows.Forms.Control, ITelvarenServiceProvider, ITelvarenPaintBackgroundService
	{

		/// <summary>
		/// Sets the base colour and font directly. The BackColor override keeps its own field,
		/// which already starts as Gray.
		/// </summary>
		public TelvarenControl()
		{
			base.BackColor = System.Drawing.Color.Gray;
			base.Font = new System.Drawing.Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold);
		}

		/// <summary>
		/// Border and TextDecoration are rebuilt through their copy constructors, so the two
		/// controls do not share those objects. Font and BackgroundImage are assigned by reference.
		/// </summary>
		public TelvarenControl(TelvarenControl other)
			: this()
		{
			TabStop = other.TabStop;
			Enabled = other.Enabled;
			Font = other.Font;
			ForeColor = other.ForeColor;
			Anchor = other.Anchor;
			Size = other.Size;
			Location = other.Location;
			BackgroundImage = other.BackgroundImage;
			BackColor = other.BackColor;
			Border = new TelvarenBorder(other.Border);
			Text = other.Text;
			TextDecoration = new TelvarenDecoration(other.TextDecoration);
		}

		/// <summary>
		/// Stops listening to the UI monitor, which OnPaint joined on first paint. Also releases
		/// the cached brushes and the back buffer. The IsDisposed check makes a second call do
		/// nothing.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (IsDisposed)
				return;

			if (disposing)
			{
				TelvarenUserInterfaceMonitor.UnListen(this);

				if (_telvarenForeBrush != null)
				{
					_telvarenForeBrush.Dispose();
					_telvarenForeBrush = null;
				}

				if (_telvarenDisabledBrush != null)
				{
					_telvarenDisabledBrush.Dispose();
					_telvarenDisabledBrush = null;
				}

				if (_telvarenBackBrush != null)
				{
					_telvarenBackBrush.Dispose();
					_telvarenBackBrush = null;
				}

				if (_backImage != null)
				{
					_backImage.Dispose();
					_backImage = null;
				}
			}

			base.Dispose(disposing);
		}

		protected void ThrowIfDisposed()
		{
			if (IsDisposed)
				throw new ObjectDisposedException(Name);
		}

		/// <summary>
		/// True only while OnPaint is running. OnPaint uses it to reject reentrant paints.
		/// </summary>
		protected bool Painting
		{
			get { return _painting; }
		}

        /// <summary>
        /// Hides Component.DesignMode, so code in this class and its subclasses always sees false.
        /// </summary>
        protected const bool DesignMode = false;

		/// <summary>
		/// GetKeyState returns a negative value while a key is held down. The result is a live read
		/// of the keyboard, not the state captured with any event.
		/// </summary>
		protected static TelvarenModifierKeys ModifierKeys
		{
			get
			{
				TelvarenModifierKeys mod = 0;
				if (TelvarenNativeMethods.GetKeyState((int)Keys.ShiftKey) < 0)
					mod |= TelvarenModifierKeys.Shift;
				if (TelvarenNativeMethods.GetKeyState((int)Keys.ControlKey) < 0)
					mod |= TelvarenModifierKeys.Control;
				if (TelvarenNativeMethods.GetKeyState((int)Keys.Menu) < 0)
					mod |= TelvarenModifierKeys.Alt;
				return mod;
			}
		}

		TelvarenModifierKeys _mouseModifiers = 0;
		protected TelvarenModifierKeys MouseModifiers
		{
			get { return _mouseModifiers; }
			set { _mouseModifiers = value; }
		}

		#region Implementation construction

		/// <summary>
		/// Only a Bitmap assigned here gets a cached drawing image in _telvarenBackgroundImage. Any
		/// other Image type leaves that handle empty.
		/// </summary>
		Image _backgroundImage;
		private ITelvarenBrush _telvarenDisabledBrush = null;
		private Color _disabledForeColor = Color.DarkGray;

		TelvarenReferenceHandle<ITelvarenImage> _telvarenBackgroundImage = new TelvarenReferenceHandle<ITelvarenImage>();
		protected ITelvarenImage TelvarenBackgroundImage
		{
			get { return _telvarenBackgroundImage.Get(); }
			set { _telvarenBackgroundImage.Set(value); }
		}

		/// <summary>
		/// Built on first read from Font's size and style, with the family fixed to Arial. The Font
		/// setter sets this back to null.
		/// </summary>
		ITelvarenFont _telvarenFont = null;
		protected ITelvarenFont TelvarenTextFont
		{
			get
			{
				if (_telvarenFont == null)
					_telvarenFont = TelvarenFont.Get(TelvarenFontFamily.Arial, Font.Size, Font.Style);
				return _telvarenFont;
			}
		}

		/// <summary>
		/// Lazily built from ForeColor. The ForeColor setter and Dispose dispose it and set it to
		/// null.
		/// </summary>
		ITelvarenBrush _telvarenForeBrush = null;
		protected ITelvarenBrush TelvarenForeBrush
		{
			get
			{
				if (_telvarenForeBrush == null)
					_telvarenForeBrush = TelvarenBrush.Get(new TelvarenColor(ForeColor.ToArgb()));
				return _telvarenForeBrush;
			}
		}

		/// <summary>
		/// Changing the colour disposes the cached disabled brush, so TelvarenDisabledBrush
		/// rebuilds it from the new colour on its next read.
		/// </summary>
		public Color DisabledForeColor
		{
			get { return _disabledForeColor; }
			set
			{
				if (_disabledForeColor != value)
				{
					_disabledForeColor = value;
					if (_telvarenDisabledBrush != null)
					{
						_telvarenDisabledBrush.Dispose();
						_telvarenDisabledBrush = null;
					}
					Invalidate();
				}
			}
		}

		protected ITelvarenBrush TelvarenDisabledBrush
		{
			get
			{
				if (_telvarenDisabledBrush == null)
					_telvarenDisabledBrush = TelvarenBrush.Get(new TelvarenColor(_disabledForeColor.ToArgb()));
				return _telvarenDisabledBrush;
			}
		}

		ITelvarenBrush _telvarenBackBrush = null;
		/// <summary>
		/// Stays null while BackColor is fully transparent (alpha 0). Callers must check for null;
		/// PaintControlBackground does this.
		/// </summary>
		protected ITelvarenBrush TelvarenBackBrush
		{
			get
			{
				if (_telvarenBackBrush == null) {
					Color color = BackColor;
					if (color.A > 0)
						_telvarenBackBrush = TelvarenBrush.Get(new TelvarenColor(BackColor.ToArgb()));
				}
				return _telvarenBackBrush;
			}
		}

		/// <summary>
		/// Circular gives half the shorter client side: 100x40 gives 20. Rounded uses the border's
		/// total size. Every other shape gives 0.
		/// </summary>
		protected int CornerRadius
		{
			get
			{
				switch (Border.Shape)
				{
					default: return 0;
					case TelvarenBorderShape.Rounded: return Border.TotalSize;
					case TelvarenBorderShape.Circular: 
						if (ClientRectangle.Height >= ClientRectangle.Width)
							return ClientRectangle.Width/2;
						else
							return ClientRectangle.Height/2;
				}
			}
		}

		/// <summary>
		/// Asks the parent, if it is a service provider, for its paint-background service. Any
		/// exception, or a parent of another kind, yields null.
		/// </summary>
		protected ITelvarenPaintBackgroundService PaintBackgroundService
		{
			get
			{
				try {
					ITelvarenServiceProvider isp = Parent as ITelvarenServiceProvider;
					if (isp != null)
						return isp.GetService(typeof(ITelvarenPaintBackgroundService)) as ITelvarenPaintBackgroundService;
				} catch { }
				return null;
			}
		}

		protected TelvarenRectangleF TelvarenClientRect
		{
			get { return new TelvarenRectangleF(ClientRectangle.X, ClientRectangle.Y, ClientRectangle.Width, ClientRectangle.Height); }
		}

		bool _bSecured = false;
		public bool Secured
		{
			get { return _bSecured; }
			set { _bSecured = value; }
		}

		#endregion

		#region user input
		bool _allowUserInput = true;

		/// <summary>
		/// Traces only when the value actually changes and verbose tracing is on. The field is
		/// assigned either way.
		/// </summary>
		public bool AllowUserInput
		{
			get { return _allowUserInput; }
			set
			{
				if (_allowUserInput != value)
					if (TelvarenTrace.Switch.TraceVerbose)
						TelvarenTrace.TraceInformation(GetType().Name + ".AllowUserInput = " + value);
				_allowUserInput = value;
			}
		}

		/// <summary>
		/// The nearest TelvarenControl ancestor decides for the whole chain, and non-Telvaren
		/// ancestors in between are skipped. A disposed or disabled control, or one with input
		/// turned off, refuses at once. Any exception also counts as refusal.
		/// </summary>
		public bool AcceptUserInput
		{
			get
			{
				try
				{
					if (IsDisposed || !Enabled || !_allowUserInput)
						return false;
					Control parent = Parent;
					while (parent != null)
					{
						if (parent is TelvarenControl)
						{
							TelvarenControl ctrl = parent as TelvarenControl;
							return !ctrl.IsDisposed && ctrl.AcceptUserInput;
						}
						parent = parent.Parent;
					}
					return _allowUserInput;
				}
				catch
				{
					return false;
				}
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected sealed override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			if (AcceptUserInput)
			{
				InternalMouseDown(e);
			}
		}
		protected virtual void InternalMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseDown(e);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected sealed override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			PreMouseUp(e);
			if (AcceptUserInput)
			{
				InternalMouseUp(e);
			}
		}
		protected virtual void PreMouseUp(System.Windows.Forms.MouseEventArgs e) 
		{
		}
		protected virtual void InternalMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseUp(e);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected sealed override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			if (AcceptUserInput)
			{
				InternalMouseMove(e);
			}
		}
		protected virtual void InternalMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseMove(e);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected sealed override void OnClick(EventArgs e)
		{
			if (TelvarenBullInChinaShop.AutomatedTestingActive)
			{
				if (TelvarenBullInChinaShop.Ignore(UniqueName))
					return;
				TelvarenTrace.TraceInformation("BICS:" + UniqueName + ".Click");
			}
			if (AcceptUserInput)
			{
				InternalClick(e);
			}
		}
		protected virtual void InternalClick(EventArgs e)
		{
			base.OnClick(e);
		}

		#region double-click

		private bool _doubleClickEnabled = false;

		public virtual bool DoubleClickEnabled
		{
			get { return _doubleClickEnabled; }
			set
			{
				if (_doubleClickEnabled != value)
				{
					_doubleClickEnabled = value;
				}
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected sealed override void OnDoubleClick(EventArgs e)
		{
			if (AcceptUserInput)
			{
				if (_doubleClickEnabled)
					InternalDoubleClick(e);
				else
					InternalClick(e);
			}
		}
		protected virtual void InternalDoubleClick(EventArgs e)
		{
            base.OnDoubleClick(e);
        }

		#endregion
		
		#region keyboard

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected sealed override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			if (AcceptUserInput)
			{
				InternalKeyDown(e);
			}
		}
		protected virtual void InternalKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyDown(e);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected sealed override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
		{
			if (AcceptUserInput)
			{
				InternalKeyUp(e);
			}
		}
		protected virtual void InternalKeyUp(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyUp(e);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected sealed override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{
			if (AcceptUserInput)
			{
				InternalKeyPress(e);
			}
		}
		protected virtual void InternalKeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
		}

		/// <summary>
		/// The boolean marks whether the value is a typed character (true) or a key code cast to
		/// char (false). The Keys and KeyEventArgs forms pass false.
		/// </summary>
		protected TelvarenKeystroke Keystroke(Keys key)
		{
			return new TelvarenKeystroke((char)key, ModifierKeys, false);
		}

		protected TelvarenKeystroke Keystroke(char ch)
		{
			return new TelvarenKeystroke(ch, ModifierKeys, true);
		}

		protected TelvarenKeystroke Keystroke(KeyEventArgs kea)
		{
			// Uses the modifiers carried by the event. The other overloads read the live keyboard
			// through ModifierKeys.
			return new TelvarenKeystroke((char)kea.KeyCode, kea.Modifiers, false);
		}

		protected TelvarenKeystroke Keystroke(KeyPressEventArgs keyPressEventArgs)
		{
			return new TelvarenKeystroke(keyPressEventArgs.KeyChar, ModifierKeys, true);
		}

		#endregion



		#endregion

		#region visual controls

		#region appearance

		/// <summary>
		/// Hides Control.Enabled. Reads return false once disposed, and writes after disposal are
		/// ignored.
		/// </summary>
		public new bool Enabled
		{
			get { return (!IsDisposed) && base.Enabled; }
			set { if (!IsDisposed) base.Enabled = value; }
		}

		public override string Text
		{
			// Returns an empty string after disposal instead of touching the disposed base
			// control.
			get { return (!IsDisposed) ? base.Text : ""; }
			set { if (!IsDisposed) base.Text = value; }
		}

		TelvarenBorder _border = new TelvarenBorder();

		public virtual TelvarenBorder Border
		{
			get { return _border; }
			set
			{
				if (_border != value)
				{
					_border = value;
					Invalidate();
				}
			}
		}

		TelvarenDecoration _textDecoration = new TelvarenDecoration();

		public virtual TelvarenDecoration TextDecoration
		{
			get { return _textDecoration; }
			set
			{
				if (_textDecoration != value)
				{
					_textDecoration = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Only a Bitmap is cached for drawing. While a cached image is set, PaintControlBackground
		/// tiles it and DrawControlBody draws nothing.
		/// </summary>
		public virtual Image BackgroundImage
		{
			get { return _backgroundImage; }
			set
			{
				if (_backgroundImage != value)
				{
					_backgroundImage = value;
					if (_backgroundImage is Bitmap)
						_telvarenBackgroundImage.Set(TelvarenImage.CacheBitmap(_backgroundImage as Bitmap));
					else
						_telvarenBackgroundImage.Set(null);
					Invalidate();
				}
			}
		}

		public override Font Font
		{
			get { return base.Font; }
			set
			{
				if (base.Font != value)
				{
					base.Font = value;
					_telvarenFont = null;
					Invalidate();
				}
			}
		}

		public override Color ForeColor
		{
			get { return base.ForeColor; }
			set
			{
				if (base.ForeColor != value)
				{
					base.ForeColor = value;
					if (_telvarenForeBrush != null)
					{
						_telvarenForeBrush.Dispose();
						_telvarenForeBrush = null;
					}
					Invalidate();
				}
			}
		}

		Color _backColor = Color.Gray;
		/// <summary>
		/// Backed by its own field rather than the base property. A change disposes the cached back
		/// brush and invalidates transparent descendants too, because they show this colour.
		/// </summary>
		public override Color BackColor
		{
			get { return _backColor; }
			set
			{
				if (_backColor != value)
				{
					_backColor = value;
					if (_telvarenBackBrush != null)
					{
						_telvarenBackBrush.Dispose();
						_telvarenBackBrush = null;
					}
					InvalidateTransparent(this);
				}
			}
		}

		bool _backBuffered = true;
		public bool BackBuffered
		{
			get { return _backBuffered; }
			set { _backBuffered = value; }
		}

		TelvarenAlignment _textAlign = TelvarenAlignment.Center;
		public virtual TelvarenAlignment TextAlign
		{
			get { return _textAlign; }
			set
			{
				if (_textAlign != value)
				{
					_textAlign = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Both content alignments are derived from the single TextAlign value through
		/// TelvarenConvert.
		/// </summary>
		public TelvarenHorizontalAlignment HorizontalContentAlignment
		{
			get { return TelvarenConvert.ToTelvarenHorizontalAlignment(_textAlign); }
		}

		public TelvarenVerticalAlignment VerticalContentAlignment
		{
			get { return TelvarenConvert.ToTelvarenVerticalAlignment(_textAlign); }
		}


		TelvarenAlignment _imageAlign = TelvarenAlignment.TopRight;

		public TelvarenAlignment ImageAlign
		{
			get { return _imageAlign; }
			set
			{
				if (_imageAlign != value)
				{
					_imageAlign = value;
					Invalidate();
				}
			}
		}

		bool _bActive = true;

		/// <summary>
		/// Setting Active also sets Visible to the same value.
		/// </summary>
		public bool Active
		{
			get { return _bActive; }
			set
			{
				_bActive = value;
				Visible = value;
			}
		}

		private string _uniqueName = null;

		/// <summary>
		/// Computed on first read and cached, so later re-parenting or renaming does not change it.
		/// </summary>
		public string UniqueName
		{
			get
			{
				if (_uniqueName == null)
					_uniqueName = GetUniqueName();
				return _uniqueName;
			}
		}

		/// <summary>
		/// Builds a dotted path from the outermost parent down to this control: "Main.P.Ok" for
		/// control Ok in panel P on form Main. It stops at the first disposed ancestor and adds
		/// "DISPOSED." to the front of the path.
		/// </summary>
		private string GetUniqueName()
		{
			string s = Name;
			Control parent = Parent;
			while (parent != null)
			{
				if (parent.IsDisposed)
				{
					s = "DISPOSED." + s;
					break;
				}
				s = parent.Name + "." + s;
				parent = parent.Parent;
			}
			return s;
		}

		#endregion

		#region updating

		/// <summary>
		/// Nesting counter guarded by lock(this). While it is above zero, OnPaint returns without
		/// drawing.
		/// </summary>
		private int _updateCount = 0;
		public virtual void BeginUpdate()
		{
			lock (this)
				_updateCount++;
		}

		/// <summary>
		/// Calls beyond the matching BeginUpdate are ignored. After two BeginUpdate calls, only the
		/// second EndUpdate invalidates.
		/// </summary>
		public virtual void EndUpdate()
		{
			lock(this)
				if (_updateCount > 0)
					if (--_updateCount == 0)
						Invalidate();
		}

		#endregion  
  
		#region events

		protected override void OnEnabledChanged(EventArgs e)
		{
			Invalidate();
			base.OnEnabledChanged(e);
		}

		protected override void OnResize(EventArgs e)
		{
			InvalidateTransparent(this);
			base.OnResize(e);
		}

		/// <summary>
		/// Recurses into children with any transparency, since they show this control's pixels.
		/// Opaque TelvarenControl children are only invalidated if they have an indent or rounded
		/// corners, whose edges show the parent.
		/// </summary>
		static private void InvalidateTransparent(Control ctrl)
		{
			ctrl.Invalidate();
			foreach (Control child in ctrl.Controls)
				if (child.BackColor.A < 255)
					InvalidateTransparent(child);
				else
				{
					TelvarenControl cctrl = child as TelvarenControl;
					if (cctrl != null)
						if (cctrl.Border.IndentSize > 0 || cctrl.Border.HasRoundedCorners)
							cctrl.Invalidate();
				}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected sealed override void OnPaintBackground(PaintEventArgs e)
		{
			// suppress default drwaing
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected sealed override void OnPaint(PaintEventArgs e)
		{
			Rectangle rect = e.ClipRectangle;

			if (rect.IsEmpty)
				return;

			lock (this)
				if (_updateCount > 0)
					return;

			if (_painting)
			{
				TelvarenTrace.TraceWarning("Reentrant call to TelvarenControl.OnPaint");
				return;
			}

			_painting = true;

			try
			{
				bool bVerbose = TelvarenTrace.Switch.TraceVerbose;
				try
				{
					if (bVerbose)
						TelvarenTrace.TraceWithTimestamp(">{0}.OnPaint {1}", this, (TelvarenRectangle)e.ClipRectangle);
				}
				catch { }
				using (TelvarenControlPerformanceCounters.Drawing.Timing())
				{
					// Registers with the UI monitor only once, on the first real paint. Dispose
					// undoes this.
					if (!_painted)
					{
						_painted = true;
						TelvarenUserInterfaceMonitor.Listen(this);
					}

					// The clip is limited to the client area, so both the buffer drawing and the
					// copy to screen touch only pixels that are visible and need repainting.
					TelvarenRectangleF rectFix = TelvarenRectangleF.Intersect((TelvarenRectangleF)ClientRectangle, (TelvarenRectangleF)e.ClipRectangle);
					if (_backBuffered)
					{
						// UI is triple buffered: 
						//      1) our buffer (one per control)
						//      2) DIB for copying control onto target bitmap
						//      3) target bitmap
						ITelvarenImage image = BackImage;
						using (ITelvarenSurface surface = TelvarenDrawing.CreateSurface(image))
						{
							surface.ClipBounds = rectFix;
							using (TelvarenControlPerformanceCounters.PaintBackground.Timing())
								OnPaintBackground(surface);
							using (TelvarenControlPerformanceCounters.Paint.Timing())
								OnPaint(surface);
						}

						// Copies only the repainted rectangle from the buffer to the window
						// graphics, using the same coordinates for source and destination.
						using (BackToFrontTiming())
						{
							using (ITelvarenSurface surface = TelvarenDrawing.CreateSurface(e.Graphics))
								surface.DrawImage(image, rectFix, rectFix);
						}
					}
					else
					{
						using (ITelvarenSurface surface = TelvarenDrawing.CreateSurface(e.Graphics))
						{
							surface.ClipBounds = rectFix;
							using (TelvarenControlPerformanceCounters.PaintBackground.Timing())
								OnPaintBackground(surface);
							using (TelvarenControlPerformanceCounters.Paint.Timing())
								OnPaint(surface);
						}
					}
				}
				try
				{
					if (bVerbose)
						TelvarenTrace.TraceWithTimestamp("<{0}.OnPaint", this);
				}
				catch { }
				base.OnPaint(e);
			}
			catch (Exception ex)
			{
				TelvarenTrace.TraceError("Exception in " + GetType().Name + ".OnPaint: " + ex.ToString());
			}
			finally
			{
				_painting = false;
			}
		}

		private bool _painting;

		private bool _painted;

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected virtual IDisposable BackToFrontTiming()
		{
			return TelvarenControlPerformanceCounters.BackToFront.Timing();
		}

		/// <summary>
		/// Paints the whole control area with no offset. The clip bounds set by OnPaint limit what
		/// is actually drawn.
		/// </summary>
		protected virtual void OnPaintBackground(ITelvarenSurface surface)
		{
			TelvarenRectangleF bounds = new TelvarenRectangleF(0, 0, Width, Height);
			PaintControlBackground(bounds, new TelvarenVector2F(0, 0), surface);
		}
		protected virtual void OnPaint(ITelvarenSurface surface)
		{
		}

		/// <summary>
		/// _glowImage is passed by reference, so the drawing routine can keep an image in it across
		/// calls. PaintControlBackgroundColor is also supplied to that routine.
		/// </summary>
		protected virtual void DrawControlText(ITelvarenSurface surface, string textToDraw, TelvarenRectangleF textBounds, bool bShadow, ITelvarenBrush fgBrush, ITelvarenBrush bgBrush)
		{
			TelvarenDrawing.DrawFormattedText(surface, textToDraw, TelvarenTextFont,
			   textBounds, fgBrush, bgBrush,
			   HorizontalContentAlignment, VerticalContentAlignment, Border.Margin,
			   TextDecoration, Enabled,  
			   ref _glowImage, PaintControlBackgroundColor);
		}

		/// <summary>
		/// Shrinks the text area away from the image side. For a 16-wide image with margin 2 and
		/// left alignment, width drops by 20 and X moves right by 20. Horizontal placement is
		/// checked first; vertical placement applies only when the image is horizontally centred.
		/// </summary>
		protected void AdjustTextBoundsForImage(ref TelvarenRectangleF textBounds, ITelvarenImage image)
		{
			if (image == null || image.Bounds.IsZeroSize) 
				return;

			TelvarenVector2F imSize = image.Bounds.Size;
			TelvarenStringFormat format = TelvarenDrawing.GetFormat(ImageAlign);
			if (format.HorizontalAlignment == TelvarenHorizontalAlignment.Right)
				textBounds.SizeX -= imSize.X + 2 * Border.Margin;
			else if (format.HorizontalAlignment == TelvarenHorizontalAlignment.Left)
			{
				textBounds.SizeX -= imSize.X + 2 * Border.Margin;
				textBounds.X += imSize.X + 2 * Border.Margin;
			}
			else if (format.VerticalAlignment == TelvarenVerticalAlignment.Bottom)
				textBounds.SizeY -= imSize.Y + 2 * Border.Margin;
			else if (format.VerticalAlignment == TelvarenVerticalAlignment.Top)
			{
				textBounds.SizeY -= imSize.Y + 2 * Border.Margin;
				textBounds.Y += imSize.Y + 2 * Border.Margin;
			}
		}

		/// <summary>
		/// The parent is asked to paint underneath when this control has no brush, is translucent,
		/// or the requested bounds reach outside the corner-free middle area. The offset passed up
		/// adds Left and Top, so a child at (10,5) asks its parent for the region shifted by
		/// (10,5). A background image is tiled over that. Otherwise the colour is filled: a plain
		/// fill when the bounds lie inside the border or there is no corner radius, else a rounded
		/// fill of the whole control with radius n+1.
		/// </summary>
		protected virtual void PaintControlBackground(TelvarenRectangleF bounds, TelvarenVector2F sourceOffset, ITelvarenSurface surface)
		{
			int n = CornerRadius;
			TelvarenRectangleF middle = new TelvarenRectangleF(-sourceOffset.X + n, -sourceOffset.Y + n, Width - n - n, Height - n - n);
			if (TelvarenBackBrush == null || BackColor.A < 255 || !middle.Contains(bounds))
			{
				ITelvarenPaintBackgroundService parentPaintService = PaintBackgroundService;
				if (parentPaintService != null && parentPaintService != this)
					parentPaintService.PaintBackground(bounds, sourceOffset + new TelvarenVector2F(Left, Top), surface);
			}
			ITelvarenImage telvarenBackgroundImage = _telvarenBackgroundImage.Get();
			if (telvarenBackgroundImage != null)
			{
				if (Width > 0 && Height > 0)
					TelvarenDrawing.TileImage(surface, telvarenBackgroundImage, bounds, telvarenBackgroundImage.Bounds, telvarenBackgroundImage.Bounds.Location - sourceOffset);
			}
			else if (BackColor.A > 0)
			{
				TelvarenRectangleF outer = new TelvarenRectangleF(-sourceOffset.X, -sourceOffset.Y, Width, Height);
				int borderSize = Border.TotalSize;
				TelvarenRectangleF inner = new TelvarenRectangleF(-sourceOffset.X + borderSize, -sourceOffset.Y + borderSize, Width - 2 * borderSize, Height - 2 * borderSize);
				if ((inner.Contains(bounds)) || (n <= 0))
					surface.FillRectangle(TelvarenBackBrush, bounds);
				else
				{
					int n1 = n + 1;
					surface.FillRoundRectangle(TelvarenBackBrush, outer, new TelvarenVector2F(n1, n1));
				}
			}
		}


		#region ITelvarenServiceProvider

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		protected virtual object InternalGetService(Type serviceType)
		{
			if (serviceType == typeof(ITelvarenPaintBackgroundService))
				return this;
			else if (serviceType == typeof(ITelvarenEditService) || serviceType == typeof(ITelvarenLogonService))
			{
				for (Control parent = Parent; parent != null; parent = parent.Parent)
					if (parent is ITelvarenServiceProvider)
						return (parent as ITelvarenServiceProvider).GetService(serviceType);
				return null;
			}
			else
				return TelvarenComponentBase.GetDefaultService(this, serviceType);
		}

		object ITelvarenServiceProvider.GetService(Type serviceType)
		{
			return InternalGetService(serviceType);
		}

		/// <summary>
		/// Adding and removing handlers do nothing, so no subscriber is ever notified.
		/// </summary>
		event EventHandler ITelvarenServiceProvider.ServicesChanged
		{
			add { }
			remove { }
		}

		#endregion

		#region ITelvarenPaintBackgroundService

		/// <summary>
		/// Uses this control's colour unless it is fully transparent. Otherwise it takes the
		/// parent's background colour, or Graphite when there is no parent service.
		/// </summary>
		protected virtual TelvarenColor PaintControlBackgroundColor
		{
			get
			{
				if (BackColor.A > 0)
					return new TelvarenColor(BackColor.ToArgb());
				else
				{
					ITelvarenPaintBackgroundService parentPaintService = PaintBackgroundService;
					return parentPaintService != null
					   ? parentPaintService.PaintBackgroundColor
					   : TelvarenColors.Graphite;
				}
			}
		}

		void ITelvarenPaintBackgroundService.PaintBackground(TelvarenRectangleF bounds, TelvarenVector2F sourceOffset, ITelvarenSurface surface)
		{
			PaintControlBackground(bounds, sourceOffset, surface);
		}

		TelvarenColor ITelvarenPaintBackgroundService.PaintBackgroundColor
		{
			get { return PaintControlBackgroundColor; }
		}

		#endregion

		#endregion

		#region drawing

		/// <summary>
		/// The indent takes its shading colour from the parent's background, since it is drawn as a
		/// recess into the parent. Rectangular and Strip shapes have their own routines, and every
		/// other shape uses the rounded form with CornerRadius.
		/// </summary>
		protected void DrawIndent(ITelvarenSurface surface, TelvarenRectangleF rect)
		{
			if (Border.IndentSize > 0)
			{
				using (TelvarenControlPerformanceCounters.Indent.Timing())
				{
					ITelvarenPaintBackgroundService bgService = PaintBackgroundService;
					TelvarenColor color = bgService == null ? TelvarenColors.Graphite : bgService.PaintBackgroundColor;
					switch (Border.Shape)
					{
						case TelvarenBorderShape.Rectangular:
							TelvarenDrawing.Draw3DSquareRectangle(surface, rect, Border.IndentSize, color, false, false, false, false);
							break;
						default:
							TelvarenDrawing.Draw3DRoundRectangle(surface, rect, Border.IndentSize, CornerRadius, color, false, false, false, false);
							break;
						case TelvarenBorderShape.Strip:
							TelvarenDrawing.Draw3DStrip(surface, rect, Border.IndentSize, color, false, false, false, false);
							break;
					}
				}
			}
		}

		/// <summary>
		/// Uses the border's Inset flag as the pushed state, with fill on, outline off and no
		/// dimming.
		/// </summary>
		protected virtual void DrawControlBody(ITelvarenSurface surface, TelvarenRectangleF rect, ITelvarenBrush bgBrush)
		{
			DrawControlBody(surface, rect, bgBrush, Border.Inset, true, true, false);
		}

		/// <summary>
		/// Does nothing while a background image is set or bgBrush is null. Edged borders get 3D
		/// shading, lit as raised when bPushed is false. Rounded and Circular shapes reduce the
		/// corner radius by the indent size so the body sits inside the indent. In the flat branch
		/// Strip has no case of its own and is filled as a plain rectangle.
		/// </summary>
		protected virtual void DrawControlBody(ITelvarenSurface surface, TelvarenRectangleF rect, ITelvarenBrush bgBrush, bool bPushed, bool bFill, bool bOutline, bool bDim)
		{
			if (TelvarenBackgroundImage != null)
				return;

			using (TelvarenControlPerformanceCounters.Body.Timing())
			{
				if (bgBrush != null)
				{
					if (Border.Effect == TelvarenBorderEffect.Edged)
					{
						switch (Border.Shape)
						{
							default:
								TelvarenDrawing.Draw3DSquareRectangle(surface, rect, Border.Size, bgBrush.Color, !bPushed, bFill, bOutline, bDim);
								break;
							case TelvarenBorderShape.Strip:
								TelvarenDrawing.Draw3DStrip(surface, rect, Border.Size, bgBrush.Color, !bPushed, bFill, bOutline, bDim);
								break;
							case TelvarenBorderShape.Rounded:
							case TelvarenBorderShape.Circular:
								TelvarenDrawing.Draw3DRoundRectangle(surface, rect, Border.Size, CornerRadius - Border.IndentSize, bgBrush.Color, !bPushed, bFill, bOutline, bDim);
								break;
						}
					}
					else
					{
						switch (Border.Shape)
						{
							default:
								surface.FillRectangle(bgBrush, rect);
								break;
							case TelvarenBorderShape.Rounded:
							case TelvarenBorderShape.Circular:
								surface.FillRoundRectangle(bgBrush, rect,
									new TelvarenVector2F(CornerRadius - Border.IndentSize, CornerRadius - Border.IndentSize));
								break;
						}
					}
				}
			}
		}

		#endregion

		#region paint

		// the back buffer must be the size of the current control; a child control draws into a region of its parent's buffer.
		ITelvarenImage BackImage
		{
			get
			{
				// A top-level control owns a Width by Height image. A child's image shares its
				// parent's pixel buffer, placed at the child's Left and Top inside the parent's
				// buffer bounds and clipped to them. The image is recreated when the parent image
				// has been disposed or when the size no longer matches Width and Height.
				TelvarenControl c = Parent as TelvarenControl;
				ITelvarenImage parentImage = null;
				if (c != null)
					parentImage = c.BackImage;

				if (_parentBackImage != null && _parentBackImage.IsDisposed)
				{
					_backImage.Dispose();
					_backImage = null;
				}

				if (_backImage != null && (_backImage.Bounds.SizeX != Width || _backImage.Bounds.SizeY != Height))
				{
					_backImage.Dispose();
					_backImage = null;
				}

				if (_backImage == null)
				{
					if (c == null)
					{
						_backImage = new TelvarenImage(new TelvarenVector2(Width, Height), TelvarenApplication.ImageConfiguration.ImageUIFormat);
						TelvarenTrace.TraceVerbose(ToString() + " created back buffer " + _backImage.Bounds.Size);
					}
					else
					{
						_parentBackImage = c.BackImage;
						TelvarenRectangle parentBounds = _parentBackImage.BufferBounds;
						TelvarenRectangle bounds = new TelvarenRectangle((int)parentBounds.X + Left, _parentBackImage.BufferBounds.Y + Top, Width, Height);
						bounds = TelvarenRectangle.Intersect(bounds, _parentBackImage.BufferBounds);

						TelvarenRectangle canvas = new TelvarenRectangle(TelvarenVector2.Empty, bounds.Size);
						_backImage = new TelvarenImage(canvas, TelvarenCoordinateOrientation.YIncreasesUpwards, c.BackImage.Buffer, bounds);
					}
				}
				return _backImage;
			}
		}

		ITelvarenImage _parentBackImage = null;
		ITelvarenImage _backImage = null;
		protected ITelvarenImage _glowImage = null;

		#endregion

		#endregion

		#region UI automation

		/// <summary>
		/// Built on first read and cached. If creation returns null, the next read tries again.
		/// </summary>
		public virtual IRawElementProviderFragment Provider
		{
			get { return _provider ?? (_provider = CreateProvider("Cognex.Telvaren.Controls.UIA.TelvarenControlProvider")); }
		}

		protected IRawElementProviderFragment _provider = null;

		/// <summary>
		/// Looks for the provider type among the assemblies already known, then for the provider
		/// assembly in the working directory, beside this assembly, and at the USB root. An
		/// assembly found outside this assembly's folder is loaded only when its public key token
		/// matches this assembly's. Load errors are swallowed. The type needs a constructor taking
		/// a TelvarenControl, and it is called with this control; otherwise the result is null.
		/// </summary>
		protected IRawElementProviderFragment CreateProvider(string telvarenProviderName)
		{
			IRawElementProviderFragment provider = null;
			Type providerType = Type.GetType(telvarenProviderName, false);
			if (providerType == null)
			{
				// See if we can dynamically load the telvaren provider assembly...
				string provider_dll = "";
				bool outsideOwnFolder = false;
				if (File.Exists("Cognex.Telvaren.Controls.UIA.CF.dll"))
				{
					provider_dll = Path.GetFullPath("Cognex.Telvaren.Controls.UIA.CF.dll");
					outsideOwnFolder = true;
				}
				else
				{
					// Try the folder of this assembly...
					string path = Assembly.GetExecutingAssembly().GetName().CodeBase;
					provider_dll = Path.GetDirectoryName(path);

					provider_dll = Path.Combine(provider_dll, "Cognex.Telvaren.Controls.UIA.CF.dll");
					if (!File.Exists(provider_dll))
					{
						// Next try the root folder of the USB drive...
						string usb_path = TelvarenPlatformServices.GetService<IEnvironmentService>().GetUSBRootPath();
						if (string.IsNullOrEmpty(usb_path))
						{
							// No USB path found, return empty handed...
							return null;
						}

						provider_dll = Path.Combine(usb_path, "Cognex.Telvaren.Controls.UIA.CF.dll");
						if (!File.Exists(provider_dll))
						{
							// No provider assembly found, return empty handed...
							return null;
						}
						outsideOwnFolder = true;
					}
				}

				// Found the UIA provider assembly, load it, get the Type...
				try
				{
					AssemblyName provider_name = new AssemblyName();
					provider_name.CodeBase = provider_dll;
					Assembly assembly = Assembly.Load(provider_name);
					if (outsideOwnFolder && !HasSamePublisher(assembly))
						return null;
					providerType = assembly.GetType(telvarenProviderName, false);
				}
				catch (Exception)
				{
					// Nothing much else we can do here...
				}
			}

			if (providerType != null)
			{
				ConstructorInfo ci = providerType.GetConstructor(new Type[] { typeof(TelvarenControl) });
				if (ci != null)
					provider = ci.Invoke(new object[] { this }) as IRawElementProviderFragment;
			}
			return provider;
		}

		/// <summary>
		/// Compares the two public key tokens byte by byte. If this assembly has no token, or the
		/// lengths differ, the result is false.
		/// </summary>
		private static bool HasSamePublisher(Assembly assembly)
		{
			byte[] expected = Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken();
			byte[] actual = assembly.GetName().GetPublicKeyToken();
			if (expected == null || expected.Length == 0 || actual == null || actual.Length != expected.Length)
				return false;
			for (int i = 0; i < expected.Length; i++)
				if (expected[i] != actual[i])
					return false;
			return true;
		}

		#endregion

		/// <summary>
		/// Calls ResumeLayout(true), which resumes layout and carries out any pending layout at
		/// once.
		/// </summary>
		public virtual void PerformLayout()
		{
			ResumeLayout(true);
		}
	}
}
