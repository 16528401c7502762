using System;
using System.Windows.Automation.Provider;
using Cognex.Telvaren.Core;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Framework;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.Controls
{
    public class TelvarenKeyStrip : TelvarenControl
    {
        private TelvarenColor buttonColor = TelvarenColors.Graphite;
        private TelvarenKeyStripView _view;

        public TelvarenKeyStrip()
        {
            _view = new TelvarenKeyStripView(null);
            // Default size in pixels. It is set after _view exists, so the OnResize it triggers
            // can already pass the client bounds to the view.
            Size = new System.Drawing.Size(58, 58);
            _view.Container = this;
            // Repaints of the view are passed up as invalidations of this control; the handler is
            // detached in Dispose.
            _view.Invalidated += View_Invalidated;
            _view.Background = TelvarenColors.Empty;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _view != null)
            {
                _view.Invalidated -= View_Invalidated;
                _view.Dispose();
                // Set to null after dispose, so any later call into a property fails instead of
                // working on a disposed view.
                _view = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets or sets the text associated with this control.
        /// </summary>
        /// <value>The text associated with this control.</value>
        /// <remarks>Always call the base class set for this property to ensure proper update visibility.</remarks>
        public override string Text
        {
            get
            {
                return _view.NormalKeys;
            }
            set
            {
                _view.NormalKeys = value;
            }
        }

        /// <summary>
        /// Gets or sets the normal keys for each key label associated with this control.
        /// </summary>
        public string[] TextEx
        {
            get
            {
                return _view.NormalKeysEx;
            }
            set
            {
                _view.NormalKeysEx = value;
            }
        }

        /// <summary>
        /// Gets or sets the text of the shifted keys associated with this control.
        /// </summary>
        /// <value>The text of the shifted keys associated with this control.</value>
        public string TextShift
        {
            get
            {
                return _view.ShiftKeys;
            }
            set
            {
                _view.ShiftKeys = value;
            }
        }

        /// <summary>
        /// Gets or sets the text of the alternate keys associated with this control.
        /// </summary>
        /// <value>The text of the alternate keys associated with this control.</value>
        public string TextAlt
        {
            get
            {
                return _view.AltKeys;
            }
            set
            {
                _view.AltKeys = value;
            }
        }


        public bool CapsLockIsShiftLock
        {
            get
            {
                return _view.CapsLockIsShiftLock;
            }
            set
            {
                _view.CapsLockIsShiftLock = value;
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether the alternate keys are active.
        /// </summary>
        public bool Alt
        {
            get
            {
                return _view.Alt;
            }
            set
            {
                _view.Alt = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether caps lock is active.
        /// </summary>
        public bool CapsLock
        {
            get
            {
                return _view.CapsLock;
            }
            set
            {
                _view.CapsLock = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the shifted keys are active.
        /// </summary>
        public bool Shift
        {
            get
            {
                return _view.Shift;
            }
            set
            {
                _view.Shift = value;
            }
        }

        /// <summary>
        /// Gets or sets the border for this control.
        /// </summary>
        /// <value>The border for this control.</value>
        public override TelvarenBorder Border
        {
            get { return base.Border; }
            set
            {
                base.Border = value;
                // The Border getter is read back instead of using value, so the view gets whatever
                // the base class actually stored.
                _view.Border = Border;
            }
        }

        /// <summary>
        /// Gets or sets the background color associated with this control.
        /// </summary>
        /// <value>The background color associated with this control.</value>
        /// <remarks>Always call the base class set for this property to ensure proper update visibility.</remarks>
        public override System.Drawing.Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                _view.BackBrush = TelvarenBackBrush;
            }
        }

        public System.Drawing.Color ButtonColor
        {
          
            get
            {
                // Rebuilt from the ARGB each time, so a comparison with a named Color uses ARGB
                // equality only.
                return System.Drawing.Color.FromArgb(buttonColor.Argb);
            }

            set
            {
                // The drawing format is rebuilt only when the colour really changes.
                if (ButtonColor != value)
                {
                    buttonColor = new TelvarenColor(value.ToArgb());
                    ChangeDrawingFormat();
                }
            }
        }

        /// <summary>
        /// Gets or sets the foreground color associated with this control.
        /// </summary>
        /// <value>The foreground color associated with this control.</value>
        /// <remarks>Always call the base class set for this property to ensure proper update visibility.</remarks>
        public override System.Drawing.Color ForeColor
        {
            get { return base.ForeColor; }
            set
            {
                base.ForeColor = value;
                ChangeDrawingFormat();
            }
        }

        /// <summary>
        /// Gets or sets the decoration used to display text in this control.
        /// </summary>
        /// <value>The decoration used to display text in this control.</value>
        public override TelvarenDecoration TextDecoration
        {
            get
            {
                return _view.TextDecoration;
            }
            set
            {
                _view.TextDecoration = value;
            }
        }

        /// <summary>
        /// Gets or sets the font used to display text in this control.
        /// </summary>
        /// <value>The font used to display text in this control.</value>
        /// <remarks>Always call the base class set for this property to ensure proper update visibility.</remarks>
        public override System.Drawing.Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                if (base.Font != value)
                {
                    base.Font = value;
                    ChangeDrawingFormat();
                }
            }
        }

        public event EventHandler KeyPressed
        {
            add
            {
                _view.KeyPressed += value;
            }
            remove
            {
                _view.KeyPressed -= value;
            }
        }

        private void View_Invalidated(object sender, TelvarenInvalidatedEventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// Raises the <see cref="System.Windows.Forms.Control.Resize"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        /// <remarks>Always call the base class OnResize to raise the Resize event.</remarks>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            _view.ClientBounds = TelvarenClientRect;
        }

        /// <summary>
        /// Overridden to draw visuals.
        /// </summary>
        /// <param name="surface"> The surface on which the control is being drawn.</param>
        protected override void OnPaint(ITelvarenSurface surface)
        {
            TelvarenStringFormat stringformat = TelvarenDrawing.GetFormat(TextAlign);

            // TextAlign has no override here, so a change to it is caught at paint time by
            // comparing the string format and rebuilding the drawing format.
            if (stringformat != _view.DrawingFormat.StringFormat)
            {
                ChangeDrawingFormat();
            }
            // Border, font and decoration are copied to the view on every paint, to pick up
            // changes made through the base class.
            _view.Border = Border;
            _view.TelvarenTextFont = TelvarenTextFont;
            _view.TextDecoration = TextDecoration;

            _view.Draw(surface);
        }

        /// <summary>
        /// This method determines if the control should contain the mouse or allow the event
        /// to bubble up (and then down the OutsideInTree).
        /// </summary>
        /// <param name="e">The mouse event object.</param>
        protected override void InternalMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            int clicks = 1;  // MouseEventArgs.Clicks not supported in CompactFramework
            // Modifier keys are sampled once, on the press, and held until the release, so the
            // whole press uses the same layer.
            MouseModifiers = TelvarenControl.ModifierKeys;
            _view.OnMouseDown(new TelvarenVector2F(e.X, e.Y), e.Button, clicks, MouseModifiers);
            base.InternalMouseDown(e);
        }

        /// <summary>
        /// This method determines if the control should contain the mouse or allow the event
        /// to bubble up (and then down the OutsideInTree).
        /// </summary>
        /// <param name="e">The mouse event object.</param>
        protected override void InternalMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            _view.OnMouseUp(new TelvarenVector2F(e.X, e.Y), e.Button, MouseModifiers);
            base.InternalMouseUp(e);
            // Cleared after the release is handled, so later moves without a press carry no
            // modifiers.
            MouseModifiers = TelvarenModifierKeys.None;
        }

        /// <summary>
        /// This method determines if the control should contain the mouse or allow the event
        /// to bubble up (and then down the OutsideInTree).
        /// </summary>
        /// <param name="e">The mouse event object.</param>
        protected override void InternalMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            _view.OnMouseMove(new TelvarenVector2F(e.X, e.Y), e.Button, MouseModifiers);
            base.InternalMouseMove(e);
        }

        /// <summary>
        /// Gets the color to use when this control is drawing its background.
        /// </summary>
        /// <value>Returns the color to use when drawing the background.</value>
        protected override TelvarenColor PaintControlBackgroundColor
        {
            get
            {
                ITelvarenPaintBackgroundService service = PaintBackgroundService;
                if (service == null)
                {
                    // Used when no background service is available.
                    return TelvarenColors.Graphite;
                }
                return service.PaintBackgroundColor;
            }
        }

        private void ChangeDrawingFormat()
        {
           // Captures the alignment, font, text colour and button colour in effect now; any change
           // to them must call this again.
           _view.DrawingFormat = new TelvarenDrawingFormat(TelvarenDrawing.GetFormat(TextAlign), TelvarenTextFont, TelvarenForeBrush.Color, buttonColor);
        }

        /// <summary>
        /// The TelvarenKeyStrip supports TelvarenFramework UI automation.
        /// </summary>
        /// <value>The TelvarenFramework UI automation provider for this control.</value>
        public override IRawElementProviderFragment Provider
        {
            get
            {
                return _provider ?? (_provider = CreateProvider("Cognex.Telvaren.Controls.UIA.TelvarenKeyStripProvider"));
            }
        }
    }
}
