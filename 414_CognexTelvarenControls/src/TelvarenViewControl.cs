using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Automation.Provider;

using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.Telvaren.Controls
{
	/// <summary>
	/// Common base class for Telvaren controls that support user-interaction by
	/// utilizing a TelvarenView object.
	/// </summary>
	public class TelvarenViewControl : TelvarenControl, ITelvarenComponent, ITelvarenNamedItem, ITelvarenHighlightService
	{
		#region Instance Data
		TelvarenView _view;

		readonly TelvarenComponentList _components = new TelvarenComponentList();

		TelvarenRectangleF _highlightRect = TelvarenRectangleF.Empty;
		bool _highlightedItemDrawn;
		#endregion

		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public TelvarenViewControl()
		{
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		public TelvarenViewControl(TelvarenViewControl other)
			: base(other)
		{
			this.DisabledForeColor = other.DisabledForeColor;
			this.ImageAlign = other.ImageAlign;
			this.TextAlign = other.TextAlign;
		}
		#endregion

		#region ITelvarenComponent Members

		object ITelvarenComponent.Container
		{
			get { return Parent; }
			// The container is always the parent control and cannot be set through this interface.
			set { throw new NotSupportedException(); }
		}

		#endregion

		/// <summary>
		/// Releases the unmanaged resources used by the TelvarenViewControl and optionally
		/// releases the managed resources.
		/// </summary>
		/// <param name="disposing"><b>True</b> to release both managed and unmanaged
		/// resources; <b>false</b> to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_view != null)
				{
					// The handler is removed before Dispose so the disposing view cannot
					// invalidate this control.
					_view.Invalidated -= View_Invalidated;
					_view.Dispose();
					_view = null;
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Returns the view object displayed in the viewer control.
		/// </summary>
		[
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public ITelvarenView View
		{
			get { return _view; }
			set
			{
				// Assigning a different view disposes the previous one; the control owns the view
				// it holds.
				if (_view != value)
				{
					if (_view != null)
					{
						_view.Invalidated -= View_Invalidated;
						_view.Container = null;
						_view.Dispose();
					}

					// The cast throws InvalidCastException for an ITelvarenView that is not an
					// TelvarenView.
					_view = (TelvarenView) value;

					if (_view != null)
					{
						// Drawing formats are set before Container and the Invalidated handler, so
						// the view is configured before it can raise invalidations to this
						// control.
						UpdateViewDrawingFormats();

						((ITelvarenReferenceCount)_view).AddReference();
						_view.Enabled = Enabled;
						_view.Border = Border;
						_view.Container = this;
						_view.Invalidated += View_Invalidated;

						UpdateViewBounds();
					}

					Invalidate();
				}
				else if (_view != null)
				{
					// set the view even if it is already set
					// This addresses the case where a TelvarenDiagramView's underlying diagram changes during deserialization
					_view.Invalidated -= View_Invalidated;

					UpdateViewDrawingFormats();

					_view.Enabled = Enabled;
					_view.Border = Border;
					_view.Container = this;
					_view.Invalidated += View_Invalidated;

					UpdateViewBounds();

					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets and sets the foreground color of the viewer control.
		/// </summary>
		public override Color ForeColor
		{
			get { return base.ForeColor; }
			set
			{
				base.ForeColor = value;
				UpdateViewDrawingFormats();
			}
		}

		/// <summary>
		/// Gets and sets the background color of the viewer control.
		/// </summary>
		public override Color BackColor
		{
			get { return base.BackColor; }
			set
			{
				base.BackColor = value;
				UpdateViewDrawingFormats();
			}
		}

		/// <summary>
		/// Gets and sets the font for the viewer control.
		/// </summary>
		public override Font Font
		{
			get { return base.Font; }
			set
			{
				base.Font = value;
				UpdateViewDrawingFormats();
			}
		}

		/// <summary>
		/// Gets and sets the alignment for the viewer control.
		/// </summary>
		public override TelvarenAlignment TextAlign
		{
			get { return base.TextAlign; }
			set
			{
				base.TextAlign = value;
				UpdateViewDrawingFormats();
			}
		}

		/// <summary>
		/// Gets and sets the text decoration for the viewer control.
		/// </summary>
		public override TelvarenDecoration TextDecoration
		{
			get
			{
				// Decoration is kept on the view when it is an TelvarenTextView, otherwise on the
				// base control.
				var textView = _view as TelvarenTextView;
				if (textView == null)
				{
					return base.TextDecoration;
				}
				return textView.TextDecoration;
			}
			set
			{
				var textView = _view as TelvarenTextView;
				if (textView != null)
				{
					textView.TextDecoration = value;
				}
				else
				{
					base.TextDecoration = value;
				}
			}
		}

		/// <summary>
		/// Gets and sets the type of border used on the viewer control.
		/// </summary>
		public override TelvarenBorder Border
		{
			get { return base.Border; }
			set
			{
				// The view gets the border before the base property changes.
				if (_view != null)
				{
					_view.Border = value;
				}

				base.Border = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Renders the background part of the control.
		/// </summary>
		protected override void PaintControlBackground(TelvarenRectangleF bounds, TelvarenVector2F sourceOffset, ITelvarenSurface surface)
		{
			ITelvarenPaintBackgroundService paintBackgroundService = PaintBackgroundService;
			if (paintBackgroundService != null)
			{
				// The offset is moved by the control position, so the service paints the part of
				// the parent background that lies behind this control.
				paintBackgroundService.PaintBackground(bounds, sourceOffset + new TelvarenVector2F(Left, Top), surface);
			}
		}

		/// <summary>
		/// Gets the background color of the surface on which this control will be painted.
		/// </summary>
		protected override TelvarenColor PaintControlBackgroundColor
		{
			get
			{
				ITelvarenPaintBackgroundService paintBackgroundService = PaintBackgroundService;
				if (paintBackgroundService != null)
				{
					return paintBackgroundService.PaintBackgroundColor;
				}
				return TelvarenColors.Empty;
			}
		}

		/// <summary>
		/// Called when the control is enabled or disabled.
		/// </summary>
		protected override void OnEnabledChanged(EventArgs e)
		{
			// Nothing is invalidated when the view already matches, avoiding a needless repaint.
			if (_view != null && _view.Enabled != Enabled)
			{
				_view.Enabled = Enabled;
				Invalidate();
			}

			base.OnEnabledChanged(e);
		}

		void UpdateViewDrawingFormats()
		{
			if (_view != null)
			{
				_view.EnsureLocalDrawingFormats();

				// Only the size and style of the control font are used; the family is always
				// Monospace.
				ITelvarenFont font = TelvarenFont.Get(TelvarenFontFamily.Monospace, Font.Size, (TelvarenFontStyle)Font.Style);
				var stringFormat = new TelvarenStringFormat(HorizontalContentAlignment, VerticalContentAlignment, StringFormatFlags);

				_view.DrawingFormat = new TelvarenDrawingFormat(stringFormat, font, ForeColor, BackColor);
				// Normal and selected formats are identical; only the disabled format uses
				// DisabledForeColor.
				_view.SelectedDrawingFormat = new TelvarenDrawingFormat(stringFormat, font, ForeColor, BackColor);
				_view.DisabledDrawingFormat = new TelvarenDrawingFormat(stringFormat, font, DisabledForeColor, BackColor);
			}
		}

		/// <summary>
		/// Gets the string format flags for the viewer control.
		/// </summary>
		protected virtual TelvarenStringFormatFlags StringFormatFlags
		{
			get { return 0; }
		}

		void View_Invalidated(object sender, TelvarenInvalidatedEventArgs e)
		{
			// Invalidations raised while this control is painting are not forwarded, so drawing
			// the view cannot queue another paint of itself.
			if (!Painting)
			{
				// The float rectangle is rounded outward to whole pixels so partly covered pixels
				// are still repainted.
				Rectangle rect = e.InvalidRect.Ceiling();
				if (TelvarenTrace.Switch.TraceVerbose)
				{
					TelvarenTrace.TraceWithTimestamp("TelvarenViewControl.View_Invalidated {0}", rect);
				}

				Invalidate(rect);
			}
		}

		/// <summary>
		/// Do not use; instead, override <see cref="TelvarenViewControl.PaintControlBackground"/>.
		/// </summary>
		protected override void OnPaintBackground(ITelvarenSurface surface)
		{
		}

		/// <summary>
		/// Renders the content of the control.
		/// </summary>
		protected override void OnPaint(ITelvarenSurface surface)
		{
			// The clip is saved before the null check below, so a null surface fails here and that
			// check never returns early.
			TelvarenRectangleF clipBounds = surface.ClipBounds;

			try
			{
				if (surface == null)
				{
					return;
				}

				if (_view != null)
				{
					// Reset before every draw; the view sets it back through
					// ITelvarenHighlightService.HighlightedItemDrawn while drawing.
					_highlightedItemDrawn = false;

					surface.FrameToClientTransform = _view.FrameToClientTransform;

					if (!_highlightRect.IsEmpty)
					{
						// When the highlight lies wholly outside the invalidated area, the clip is
						// widened to cover both, limited to the client rectangle, so the frame is
						// repainted.
						if (TelvarenRectangleF.Intersect(_highlightRect, clipBounds).IsZeroSize)
						{
							// The original clip is restored in the finally block, so this widening
							// lasts only for this paint.
							surface.ClipBounds = Rectangle.Intersect(TelvarenRectangleF.Union(_highlightRect, clipBounds).Ceiling(), ClientRectangle);
						}
					}

					_view.Draw(surface);

					// A view that did not call HighlightedItemDrawn during Draw no longer shows
					// the highlighted item, so the stale request is dropped and no frame is drawn
					// for it.
					if (!_highlightRect.IsEmpty && !_highlightedItemDrawn)
					{
						_highlightRect = TelvarenRectangleF.Empty;
					}
				}
				else
				{
					var rect = new TelvarenRectangleF(0, 0, ClientSize.Width, ClientSize.Height);

					// draws background
					base.PaintControlBackground(rect, TelvarenVector2F.Empty, surface);
				}

				DoHighlight(surface, _highlightRect);
			}
			finally
			{
				surface.ClipBounds = clipBounds;
			}
		}

		void UpdateViewBounds()
		{
			if (_view != null)
			{
				var clientBounds = new TelvarenRectangleF(ClientRectangle.Left, ClientRectangle.Top, ClientRectangle.Width, ClientRectangle.Height);

				_view.ClientBounds = clientBounds;
			}
		}

		/// <summary>
		/// Updates the view bounds if the control is resized
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			// View bounds are updated before base.OnResize so handlers of the Resize event see the
			// new view bounds.
			UpdateViewBounds();

			base.OnResize(e);

			Invalidate();
		}

		/// <summary>
		/// Called when the user presses a mouse button while the cursor is in the control.
		/// </summary>
		protected override void InternalMouseDown(MouseEventArgs e)
		{
			// While automated testing is active, clicks on ignored names are dropped and never
			// reach the view or the base handler.
			if (TelvarenBullInChinaShop.AutomatedTestingActive)
			{
				if (TelvarenBullInChinaShop.Ignore(UniqueName))
				{
					return;
				}
				else
				{
					TelvarenTrace.TraceInformation("BICS:" + UniqueName + ".Click");
				}
			}
			
			if (_view != null)
			{
				int clicks = 1;

				clicks = e.Clicks;

				// The modifiers captured at mouse down are passed with the following move and up
				// events, then cleared to None after the up or a move with no button pressed.
				this.MouseModifiers = (TelvarenModifierKeys)ModifierKeys;

				_view.OnMouseDown(new TelvarenVector2F(e.X, e.Y), (TelvarenMouseButtons)e.Button, clicks, MouseModifiers);
			}

			base.InternalMouseDown(e);
		}

		/// <summary>
		/// Called when the cursor is in the viewer control and the user releases a mouse button.
		/// </summary>
		protected override void InternalMouseUp(MouseEventArgs e)
		{
			if (_view != null)
			{
				_view.OnMouseUp(new TelvarenVector2F(e.X, e.Y), (TelvarenMouseButtons)e.Button, this.MouseModifiers);
			}

			base.InternalMouseUp(e);

			this.MouseModifiers = TelvarenModifierKeys.None;
		}

		/// <summary>
		/// Called when the user moves the mouse and the cursor is over the viewer control.
		/// </summary>
		protected override void InternalMouseMove(MouseEventArgs e)
		{
			if (_view != null)
			{
				_view.OnMouseMove(new TelvarenVector2F(e.X, e.Y), (TelvarenMouseButtons)e.Button, this.MouseModifiers);
			}

			base.InternalMouseMove(e);

			// Modifiers are cleared only once no button is held.
			if (e.Button == MouseButtons.None)
			{
				this.MouseModifiers = TelvarenModifierKeys.None;
			}
		}

		/// <summary>
		/// Called when the user presses a key while the cursor is over the viewer control.
		/// </summary>
		protected override void InternalKeyDown(KeyEventArgs e)
		{
			if (_view != null)
			{
				// A key already handled elsewhere is not sent to the view, because || stops
				// evaluation.
				e.Handled = e.Handled || _view.OnKeystroke(Keystroke(e));
			}

			base.InternalKeyDown(e);
		}

		/// <summary>
		/// Called when the user presses a key while the cursor is over the viewer control.
		/// </summary>
		protected override void InternalKeyPress(KeyPressEventArgs e)
		{
			if (_view != null)
			{
				e.Handled = e.Handled || _view.OnKeystroke(Keystroke(e));
			}

			base.InternalKeyPress(e);
		}

		/// <summary>
		/// Called to process a command key.
		/// </summary>
		protected override bool InternalProcessCmdKey(ref Message msg, Keys keyData)
		{
			// A command key consumed by the view stops all further processing.
			if (_view != null && _view.OnKeystroke(Keystroke(keyData)))
			{
				return true;
			}

			return base.InternalProcessCmdKey(ref msg, keyData);
		}

		#region ITelvarenNamedItem Members

		string ITelvarenNamedItem.DisplayName
		{
			get { return Name; }
		}

		string ITelvarenNamedItem.BrowseName
		{
			get { return Name; }
		}

		string ITelvarenNamedItem.Description
		{
			get { return Name; }
		}

		#endregion

		#region ITelvarenComponent Members

		ITelvarenComponentList ITelvarenComponent.Components
		{
			get
			{
				return _components;
			}
		}

		#endregion

		#region ITelvarenHighlightService Members

		void ITelvarenHighlightService.RequestHighlight(TelvarenRectangleF bounds)
		{
			// Requesting the same bounds again does not repaint.
			if (bounds != _highlightRect)
			{
				_highlightRect = bounds;
				Invalidate();
			}
		}

		void ITelvarenHighlightService.HighlightedItemDrawn()
		{
			_highlightedItemDrawn = true;
		}

		#endregion

		/// <summary>
		/// Highlights the bounds of a rectangle on the control
		/// </summary>
		protected virtual void DoHighlight(ITelvarenSurface surface, TelvarenRectangleF bounds)
		{
			// Zero-sized bounds draw nothing. The frame is 5 pixels wide and grown by 3, so a
			// 10x10 rectangle becomes 16x16 with the pen centred on that edge.
			if (!bounds.IsZeroSize)
			{
				using (ITelvarenPen pen = TelvarenPen.Get(TelvarenColors.Pumpkin, 5f, TelvarenDashStyle.Solid))
				{
					TelvarenRectangleF highlightRect = bounds;
					highlightRect.Grow(3f);
					surface.DrawRectangle(pen, highlightRect);
				}
			}
		}

		/// <summary>
		/// Gets the UI Automation Provider Fragment from the control.
		/// </summary>
		public override IRawElementProviderFragment Provider
		{
			// The provider is created on first access and cached afterwards.
			get { return _provider ?? (_provider = CreateProvider("Cognex.Telvaren.Controls.UIA.TelvarenViewControlProvider")); }
		}

		#region ITelvarenComponent Members

		bool ITelvarenComponent.IsDisposed
		{
			get { return IsDisposed; }
		}

		#endregion
	}
}
