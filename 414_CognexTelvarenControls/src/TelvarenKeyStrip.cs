using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Automation.Provider;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.Controls {
    /// <summary>
    /// Represents an onscreen keyboard suitable for touch input in TELVAREN applications.
    /// </summary>
    public class TelvarenKeyStrip : TelvarenControl {
        #region Default Dimensions and Point

        private TelvarenKeyStripView _view;

        #endregion Default Dimensions and Point

        #region Members

        private TelvarenColor _buttonColor = TelvarenColors.Graphite;

        #endregion Members

        #region Constructors

        /// <summary>
        /// Instantiates a TelvarenKeyStrip Control.
        /// </summary>
        public TelvarenKeyStrip() {
            _view = new TelvarenKeyStripView(null);

            Size = new System.Drawing.Size(58, 58);

            _view.Container = this;
            _view.Invalidated += new TelvarenInvalidatedEventHandler(View_Invalidated);

            // ensure the keystrip is easily visible while editing on a background
            _view.Background = TelvarenColors.Empty;
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Controls use this base method to dispose of controls.
        /// </summary>
        /// <param name="disposing">This parameter should be set to true to clean up any managed resources.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && _view != null) {
                _view.Invalidated -= View_Invalidated;
                _view.Dispose();
                _view = null;
            }
            base.Dispose(disposing);
        }

        #endregion Public Methods

        #region Public Properties

        /// <summary>
        /// Gets or sets the normal key legends.
        /// </summary>
        /// <value> Whatever is entered. </value>
        [Category("Appearance"), Description("Gets or sets the Normal Key characters")]
        public override string Text {
            get {
                return _view.NormalKeys;
            }
            set {
                _view.NormalKeys = value;
            }
        }

        /// <summary>
        /// Gets or sets the normal key legends Ex.
        /// </summary>
        /// <value> Additional characters to be appended to the key with the same index. </value>
        [Category("Appearance"), Description("Gets or sets the Normal Key extention strings for Asian character support")]
        public string[] TextEx {
            get {
                return _view.NormalKeysEx;
            }
            set {
                _view.NormalKeysEx = value;
            }
        }

        /// <summary>
        /// Gets or sets the Shift Key Legends.
        /// </summary>
        /// <value> Whatever is entered. </value>
        [Category("Appearance"), Description("Gets or sets the Shift Key characters")]
        [Localizable(true)]
        public string TextShift {
            get {
                return _view.ShiftKeys;
            }
            set {
                _view.ShiftKeys = value;
            }
        }

        /// <summary>
        /// Gets or sets the Alt Key Legends.
        /// </summary>
        /// <value> Whatever is entered. </value>
        [Category("Appearance"), Description("Gets or sets the Alt Key characters")]
        [Localizable(true)]
        public string TextAlt {
            get {
                return _view.AltKeys;
            }
            set {
                _view.AltKeys = value;
            }
        }

        /// <summary>
        /// Gets or sets the option to use the shift keys for caps keys.
        /// </summary>
        /// <value> True or False </value>
        [Category("Behavior"), Description("Gets or sets the option to use the shift keys for caps keys")]
        [Localizable(true)]
        [DefaultValue(false)]
        public bool CapsLockIsShiftLock {
            get {
                return _view.CapsLockIsShiftLock;
            }
            set {
                _view.CapsLockIsShiftLock = value;
            }
        }

        /// <summary>
        /// Gets or sets the Alt Key value.
        /// </summary>
        /// <value> True or False </value>
        [Browsable(false)]
        public bool Alt {
            get {
                return _view.Alt;
            }
            set {
                _view.Alt = value;
            }
        }

        /// <summary>
        /// Gets or sets the Caps Lock Key value.
        /// </summary>
        /// <value> True or False </value>
        [Browsable(false)]
        public bool CapsLock {
            get {
                return _view.CapsLock;
            }
            set {
                _view.CapsLock = value;
            }
        }

        /// <summary>
        /// Gets or sets the Shift Key value.
        /// </summary>
        /// <value> True or False </value>
        [Browsable(false)]
        public bool Shift {
            get {
                return _view.Shift;
            }
            set {
                _view.Shift = value;
            }
        }

        /// <summary>
        /// Gets or sets the size, shape, and effects of the surrounding border.
        /// </summary>
        [Description("Gets or sets the size, shape and effects of the border."), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public override TelvarenBorder Border {
            get {
                return base.Border;
            }
            set {
                base.Border = value;
                this._view.Border = base.Border;
            }
        }

        /// <summary>
        /// Gets or sets the Color surrounding the keystrip.
        /// </summary>
        [Description("Gets or sets the Color surrounding the keystrip."), Category("Appearance")]
        public override Color BackColor {
            get {
                return base.BackColor;
            }
            set {
                base.BackColor = value;
                _view.BackBrush = TelvarenBackBrush;
            }
        }

        /// <summary>
        /// Gets or sets the background color of the KeyStrip buttons.
        /// </summary>
        [Description("Gets or sets the background color of the KeyStrip buttons."), Category("Appearance")]
        public Color ButtonColor {
            get {
                return Color.FromArgb(_buttonColor.Argb);
            }
            set {
                if (ButtonColor != value) {
                    _buttonColor = new TelvarenColor(value.ToArgb());
                    ChangeDrawingFormat();
                }
            }
        }

        /// <summary>
        /// Gets or sets the neutral foreground color of the KeyStrip button.
        /// </summary>
        [Description("Gets or sets the neutral foreground color of the KeyStrip button."), Category("Appearance")]
        public override Color ForeColor {
            get {
                return base.ForeColor;
            }
            set {
                base.ForeColor = value;
                ChangeDrawingFormat();
            }
        }

        /// <summary>
        ///  Gets or sets text decoration for key strip legend.
        /// </summary>
        public override TelvarenDecoration TextDecoration {
            get {
                return _view.TextDecoration;
            }
            set {
                _view.TextDecoration = value;
            }
        }

        /// <summary>
        /// Gets or sets the font to use when drawing text on the key strip.
        /// </summary>
        /// <value>
        /// The type of font.
        /// </value>
        public override Font Font {
            get {
                return base.Font;
            }
            set {
                if (base.Font != value) {
                    base.Font = value;
                    ChangeDrawingFormat();
                }
            }
        }

        #endregion Public Properties

        #region Events

        /// <summary>
        /// Occurs when a generic key has been pressed.
        /// </summary>
        public event EventHandler KeyPressed {
            add {
                _view.KeyPressed += value;
            }
            remove {
                _view.KeyPressed -= value;
            }
        }

        #endregion Events

        #region PrivateMethods

        /// <summary>
        /// Forces a repaint of the KeyStrip.
        /// </summary>
        private void View_Invalidated(object sender, TelvarenInvalidatedEventArgs e) {
            Invalidate();
        }

        #endregion PrivateMethods

        internal ITelvarenView[] GetButtonViews()
        {
            return _view.GetViews();
        }

        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            _view.ClientBounds = TelvarenClientRect;
        }

        protected override void OnPaint(ITelvarenSurface surface) {
            if (TelvarenDrawing.GetFormat(TextAlign) != _view.DrawingFormat.StringFormat) {
                ChangeDrawingFormat();
            }
            _view.Border = Border;
            _view.TelvarenTextFont = TelvarenTextFont;
            _view.TextDecoration = TextDecoration;
            _view.Draw(surface);
        }

        protected override void InternalMouseDown(MouseEventArgs e) {
            int clicks = 1;
#if !UNIFIED_CORE
            clicks = e.Clicks;
#endif
            MouseModifiers = (TelvarenModifierKeys)ModifierKeys;
            _view.OnMouseDown(new TelvarenVector2F(e.X, e.Y), (TelvarenMouseButtons)e.Button, clicks, MouseModifiers);
            base.InternalMouseDown(e);
        }

        protected override void InternalMouseUp(MouseEventArgs e) {
            _view.OnMouseUp(new TelvarenVector2F(e.X, e.Y), (TelvarenMouseButtons)e.Button, MouseModifiers);
            base.InternalMouseUp(e);
            MouseModifiers = 0;
        }

        protected override void InternalMouseMove(MouseEventArgs e) {
            _view.OnMouseMove(new TelvarenVector2F(e.X, e.Y), (TelvarenMouseButtons)e.Button, MouseModifiers);
            base.InternalMouseMove(e);
        }

        /// <summary>
        /// This control does not honor the Appearance.Background property, so return a
        /// TelvarenColor that is not affected by that property.
        /// </summary>
        protected override TelvarenColor PaintControlBackgroundColor
        {
            get
            {
                var service = PaintBackgroundService;
                return service == null ? TelvarenColors.Graphite : service.PaintBackgroundColor;
            }
        }

        private void ChangeDrawingFormat() {
            _view.DrawingFormat = new TelvarenDrawingFormat(TelvarenDrawing.GetFormat(TextAlign), this.TelvarenTextFont, TelvarenForeBrush.Color, _buttonColor);
        }

        /// <summary>
        /// Gets UIA provider instance for this control.
        /// </summary>
        public override IRawElementProviderFragment Provider {
            get { return _provider ?? (_provider = CreateProvider("Cognex.Telvaren.Controls.UIA.TelvarenKeyStripProvider")); }
        }
    }
}
