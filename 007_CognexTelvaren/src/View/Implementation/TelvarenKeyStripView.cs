/*
 * Presents a row of on-screen keys as child button views and turns button clicks into key-press
 * events. Every key string, modifier flag, decoration and font setter, as well as a client-bounds
 * change, calls ConfigureKeys. ConfigureKeys adds buttons until there is one per character of the
 * longest key string, chooses which string labels them from the Alt, Shift and CapsLock state, and
 * lays them out in equal cells across the client bounds. A click raises KeyPressed once for each
 * character of the clicked button's label. The view accepts no content other than null.
 */
using System;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging.Implementation;
using SystemMath = System.Math;

namespace Cognex.Telvaren.View.Implementation
{
    /// <summary>
    /// Buttons are created and reused by ConfigureKeys; key i shows character i of the selected key
    /// string.
    /// </summary>
    public class TelvarenKeyStripView : TelvarenAggregateView
    {
        #region Constructors

        public TelvarenKeyStripView(ITelvarenNamedItem name)
            : base(name)
        {

        }

        #endregion

        /// <summary>
        /// Unhooks Button_Clicked from every child button before base disposal, so clicks on
        /// disposed buttons no longer reach this strip.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (ITelvarenView view in GetViews())
                {
                    TelvarenButtonView buttonView = view as TelvarenButtonView;

                    if (buttonView != null)
                    {
                        buttonView.Click -= new EventHandler(Button_Clicked);
                    }
                }
            }

            base.Dispose(disposing);
        }

        #region KeyPressed

        /// <summary>
        /// Raised with this strip as sender and a KeyPressEventArgs holding one character; a
        /// multi-character label raises it several times in order.
        /// </summary>
        public event EventHandler KeyPressed;

        #endregion

        public string NormalKeys
        {
            get
            {
                return _normalKeys;
            }
            set
            {
                if (_normalKeys != value)
                {
                    _normalKeys = value;
                    ConfigureKeys();
                    OnInvalidated();
                }
            }
        }

        /// <summary>
        /// Per-key label overrides: element i replaces character i, but only while the selected,
        /// case-adjusted string equals NormalKeys. Example: NormalKeys "abc" with CapsLock gives
        /// "ABC", which differs, so overrides are ignored; NormalKeys "123" is unchanged by case,
        /// so they still apply.
        /// </summary>
        public string[] NormalKeysEx
        {
            get
            {
                return _normalKeysEx;
            }
            set
            {
                if (_normalKeysEx != value)
                {
                    _normalKeysEx = value;
                    ConfigureKeys();
                    OnInvalidated();
                }
            }
        }


        public string ShiftKeys
        {
            get
            {
                return _shiftKeys;
            }
            set
            {
                if (_shiftKeys != value)
                {
                    _shiftKeys = value;
                    ConfigureKeys();
                    OnInvalidated();
                }
            }
        }

        public string AltKeys
        {
            get
            {
                return _altKeys;
            }
            set
            {
                if (_altKeys != value)
                {
                    _altKeys = value;
                    ConfigureKeys();
                    OnInvalidated();
                }
            }
        }

        /// <summary>
        /// When true, CapsLock alone selects ShiftKeys just as Shift does; case is then still
        /// upper-cased by ConfigureKeys.
        /// </summary>
        public bool CapsLockIsShiftLock
        {
            get
            {
                return _capsLockIsShiftLock;
            }
            set
            {
                if (_capsLockIsShiftLock != value)
                {
                    _capsLockIsShiftLock = value;
                    ConfigureKeys();
                    OnInvalidated();
                }
            }
        }
        

        /// <summary>
        /// Unlike the key-string setters this does not invalidate directly; ConfigureKeys
        /// invalidates at its start.
        /// </summary>
        public bool Alt
        {
            get
            {
                return _bAlt;
            }
            set
            {
                if (_bAlt != value)
                {
                    _bAlt = value;
                    ConfigureKeys();
                }
            }
        }

        public bool Shift
        {
            get
            {
                return _bShift;
            }
            set
            {
                if (_bShift != value)
                {
                    _bShift = value;
                    ConfigureKeys();
                }
            }
        }

        public bool CapsLock
        {
            get
            {
                return _bCapsLock;
            }
            set
            {
                if (_bCapsLock != value)
                {
                    _bCapsLock = value;
                    ConfigureKeys();
                }
            }
        }

        /// <summary>
        /// The number of buttons laid out is the length of the longest of the three key strings;
        /// the overrides array does not add keys.
        /// </summary>
        public int KeyCount
        {
            get
            {
                return SystemMath.Max(NormalKeys.Length,
                    SystemMath.Max(ShiftKeys.Length, AltKeys.Length));
            }
        }
        
        public TelvarenDecoration TextDecoration
        {
            get
            {
                return _textDecoration;
            }
            set
            {
                if (_textDecoration != value)
                {
                    _textDecoration = value;
                    ConfigureKeys();
                }
            }
        }
    
        public ITelvarenFont TelvarenTextFont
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
                    ConfigureKeys();
                }
            }
        }


        /// <summary>
        /// Labels that are empty, such as blank keys or a tab key, raise no event, and nothing is
        /// raised when no handler is attached.
        /// </summary>
        void Button_Clicked(object sender, EventArgs e)
        {
            TelvarenButtonView button = sender as TelvarenButtonView;

            if (button!= null && button.Text.Length > 0)
            {
                if (KeyPressed != null)
                {
                    char c;

                    foreach(char ch in button.Text)
                    {
                        c = ch;
                        KeyPressed(this, 
                            new System.Windows.Forms.KeyPressEventArgs(c));
                    }
                }
            }
        }

        /// <summary>
        /// Only null is accepted; any other value throws instead of returning false.
        /// </summary>
        protected override bool ValidateContent(object value)
        {
            if (value == null)
            {
                return true;
            }
            throw new NotSupportedException(
                "This view does not support Content.");
        }

        /// <summary>
        /// BeginUpdate and EndUpdate bracket the whole rebuild in try/finally, so the update is
        /// always ended even if layout throws.
        /// </summary>
        private void ConfigureKeys()
        {
            BeginUpdate();

            try
            {
                OnInvalidated();

                int keyCount = KeyCount;

                // Existing buttons are reused; new ones are only appended until the child count
                // reaches the key count.
                while (ViewCount < keyCount)
                {
                    TelvarenButtonView keyView = new TelvarenButtonView(null, true);
                    keyView.Click += Button_Clicked;
                    AddView(keyView);
                }

                string keys;

                // Alt takes priority over Shift and CapsLock when choosing the label string.
                if (Alt)
                {
                    keys = AltKeys;
                }
                else if (Shift || (CapsLock && CapsLockIsShiftLock))
                {
                    keys = ShiftKeys;
                }
                else
                {
                    keys = NormalKeys;
                }

                // Shift with CapsLock cancels to lower case; either one alone upper-cases.
                // Example: ShiftKeys "ABC" with both pressed shows "abc".
                if (Shift && CapsLock)
                {
                    keys = keys.ToLower();
                }
                else if (Shift || CapsLock)
                {
                    keys = keys.ToUpper();
                }

                ITelvarenView[] views = GetViews();
                int margin = Border.Margin;

                int valueY = (int)ClientBounds.Y;
                int valueHeight = (int)ClientBounds.SizeY;


                // Each key gets an equal integer share of the width minus a margin on both sides.
                // Example: 300 px, 7 keys, margin 2 gives 300/7 = 42, minus 4 = 38. With no keys
                // the width is 0.
                int valueWidth = keyCount >= 1 ? (int)ClientBounds.SizeX / keyCount - 2 *margin:0;
                TelvarenBorder noBorder = null;
                       

                for (int i = 0; i < keyCount; i++)
                {
                    // Child views that are not buttons are skipped and keep their position.
                    TelvarenButtonView button = views[i] as TelvarenButtonView;
                    if (button != null)
                    {
                        // Keys past the end of a shorter string get an empty label and are drawn
                        // as blank keys.
                        string text = i < keys.Length ? keys.Substring(i, 1) : string.Empty;

                        if (_normalKeysEx != null && keys == NormalKeys)
                        {
                            if (_normalKeysEx.Length > i)
                            {
                                text = _normalKeysEx[i];
                            }
                        }
                        // a tab character can't be displayed as a button label, so that key
                        // is left blank.
                        if (text != null && text.Length > 0 && text[0] == '\t')
                        {
                            text = string.Empty;
                        }

                        button.Text = text;
                        button.DrawingFormat = DrawingFormat;

                        // Only keys with a label get the strip border and a possible icon, which
                        // is chosen by the label's first character.
                        if (!string.IsNullOrEmpty(text))
                        {
                            button.Border = Border;
                            

                            button.HorizontalIconAlignment = TelvarenHorizontalAlignment.Center;

                            if (text[0] == RightArrow)
                            {
                                button.Icon = TelvarenImage.CacheBitmap(Cognex.Telvaren.Properties.Resources.RightArrow);
                            }
                            else if (text[0] == LeftArrow)
                            {
                                button.Icon = TelvarenImage.CacheBitmap(Cognex.Telvaren.Properties.Resources.LeftArrow);
                            }
                            else if (text[0] == Delete)
                            {
                                button.Icon = TelvarenImage.CacheBitmap(Cognex.Telvaren.Properties.Resources.XMark);
                            }
                            else
                            {
                                button.Icon = null;
                            }
                        }
                        else
                        {
                            // Blank keys share one borderless copy of the strip border, created at
                            // most once per rebuild.
                            if (noBorder == null)
                            {
                                noBorder = new TelvarenBorder(Border);
                                noBorder.Effect = TelvarenBorderEffect.None;
                            }
                            button.Icon = null;
                            button.Border = noBorder;
                        }
                        button.TextDecoration = TextDecoration;
                        // The strip's font is carried to each button in a copy of the format.
                        button.DrawingFormat = DrawingFormat != null ?
                            Drawing.Implementation.TelvarenDrawingFormat.ChangeFont(DrawingFormat, TelvarenTextFont) : null;
                        button.DisabledDrawingFormat = DisabledDrawingFormat;

                        // Left edges are rounded to the nearest pixel. Example: 300 px with 7 keys
                        // puts key 1 at (300+3)/7 = 43, plus the client left edge and the margin.
                        int valueX = (int)ClientBounds.X + ((int)(ClientBounds.SizeX) * i + keyCount / 2) / keyCount + margin;
                        
                        button.ClientBounds = new TelvarenRectangle(valueX, valueY, valueWidth,valueHeight);
                    }
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Keys are laid out again for the new size before the base class handles the change.
        /// </summary>
        protected override void OnClientBoundsChanged()
        {
            ConfigureKeys();
            base.OnClientBoundsChanged();
        }

        /// <summary>
        /// Left empty so that button positions come only from ConfigureKeys and the base layout
        /// does not move them.
        /// </summary>
        protected override void UpdateSubViewBounds(ITelvarenView view)
        { }

        private string[] _normalKeysEx;

        private bool _capsLockIsShiftLock;



        /// <summary>
        /// Paints the strip background with its own BackBrush.
        /// </summary>
        protected override void PaintViewBackground(
            TelvarenRectangleF bounds,
            TelvarenVector2F sourceOffset,
            Cognex.Telvaren.Drawing.ITelvarenSurface surface)
        {
            PaintViewBackground(bounds, sourceOffset, surface, BackBrush);
        }

        private string _normalKeys = string.Empty;
        private string _shiftKeys = string.Empty;
        private string _altKeys = string.Empty;


        private bool _bAlt;
        private bool _bShift;
        private bool _bCapsLock;

        /// <summary>
        /// These markers are compared with a label's first character to give the key an arrow or
        /// cross icon in place of plain text.
        /// </summary>
        const char RightArrow = '⇨'; //'\u21E8';
        const char LeftArrow = '⇦'; //'\u21E6';
        /// <summary>
        /// The DEL control character marks the delete key.
        /// </summary>
        const char Delete = (char)127;

        private TelvarenDecoration _textDecoration = new TelvarenDecoration();
        /// <summary>
        /// Default font that ConfigureKeys copies into each button's drawing format.
        /// </summary>
        private ITelvarenFont _telvarenTextFont = TelvarenFonts.SansSerifBold2;
    }
}
