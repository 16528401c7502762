/*
 * An on-screen key strip: a row of button subviews, one per key character, laid out side by side
 * across the client area. The three key strings and the Alt, Shift and CapsLock flags pick which
 * characters the buttons show. Any change to them, to the text style or to the client bounds
 * re-runs ConfigureKeys, which creates missing buttons and resets each button's text, icon, border
 * and bounds. Clicking a button raises KeyPressed once for each character of that button's text.
 */
using System;
using System.Windows.Forms;

using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Imaging;

using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.View.Implementation
{
    public class TelvarenKeyStripView : TelvarenAggregateView
    {
        /// <summary>
        /// These characters are shown as icons rather than text when they start a button's label.
        /// </summary>
        const char RightArrow = '\u21E8'; //⇨
        const char LeftArrow = '\u21E6'; //⇦
        const char Delete = (char)0x7F;

        /// <summary>
        /// Raised once per character of the clicked button's text, each time with a
        /// KeyPressEventArgs for that character.
        /// </summary>
        public event EventHandler KeyPressed;

        /// <summary>
        /// Per-button labels that replace the single characters of NormalKeys, so a key can carry a
        /// longer string; they are used only while the normal layer is shown unchanged.
        /// </summary>
        private string[] _normalKeysEx;
        private string _normalKeys = string.Empty;
        private string _shiftKeys = string.Empty;
        private string _altKeys = string.Empty;
        private bool _capsLockIsShiftLock;
        private bool _bAlt;
        private bool _bShift;
        private bool _bCapsLock;
        private TelvarenDecoration _textDecoration = new TelvarenDecoration();
        private ITelvarenFont _telvarenTextFont = TelvarenFonts.SansSerifBold2;
        
        public TelvarenKeyStripView( ITelvarenNamedItem name ) 
            : base( name )
        {
        }

        /// <summary>
        /// Unhooks the Click handler that ConfigureKeys attached to each button; child views that
        /// are not buttons are skipped.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                foreach( ITelvarenView view in GetViews() )
                {
                    TelvarenButtonView button = view as TelvarenButtonView;
                    if( button != null )
                        button.Click -= Button_Clicked;
                }
            }
            base.Dispose( disposing );
        }
        public string NormalKeys
        {
            get { return _normalKeys; }
            set
            {
                if( _normalKeys != value )
                {
                    _normalKeys = value;
                    ConfigureKeys();
                    OnInvalidated();
                }
            }
        }
        /// <summary>
        /// The comparison is by array reference, so changing elements of the current array in place
        /// does not re-run ConfigureKeys.
        /// </summary>
        public string[] NormalKeysEx
        {
            get { return _normalKeysEx; }
            set
            {
                if( _normalKeysEx != value )
                {
                    _normalKeysEx = value;
                    ConfigureKeys();
                    OnInvalidated();
                }
            }
        }

        public string ShiftKeys
        {
            get { return _shiftKeys; }
            set
            {
                if( _shiftKeys != value )
                {
                    _shiftKeys = value;
                    ConfigureKeys();
                    OnInvalidated();
                }
            }
        }
        public string AltKeys
        {
            get { return _altKeys; }
            set
            {
                if( _altKeys != value )
                {
                    _altKeys = value;
                    ConfigureKeys();
                    OnInvalidated();
                }
            }
        }

        public bool CapsLockIsShiftLock
        {
            get { return _capsLockIsShiftLock; }
            set
            {
                if( _capsLockIsShiftLock != value )
                {
                    _capsLockIsShiftLock = value;
                    ConfigureKeys();
                    OnInvalidated();
                }
            }
        }
        /// <summary>
        /// The modifier setters only re-run ConfigureKeys, which requests the redraw itself.
        /// </summary>
        public bool Alt
        {
            get { return _bAlt; }
            set
            {
                if( _bAlt != value )
                {
                    _bAlt = value;
                    ConfigureKeys();
                }
            }
        }
        public bool Shift
        {
            get { return _bShift; }
            set
            {
                if( _bShift != value )
                {
                    _bShift = value;
                    ConfigureKeys();
                }
            }
        }
        public bool CapsLock
        {
            get { return _bCapsLock; }
            set
            {
                if( _bCapsLock != value )
                {
                    _bCapsLock = value;
                    ConfigureKeys();
                }
            }
        }
        /// <summary>
        /// The longest of the three layers sets the button count. For example, "abc" and "ABCD"
        /// give 4 buttons, and the fourth is blank while "abc" is shown. NormalKeysEx does not
        /// affect the count.
        /// </summary>
        public int KeyCount
        {
            get { return Math.Max( NormalKeys.Length, Math.Max( ShiftKeys.Length, AltKeys.Length ) ); }
        }
        public TelvarenDecoration TextDecoration
        {
            get { return _textDecoration; }
            set
            {
                if( _textDecoration != value )
                {
                    _textDecoration = value;
                    ConfigureKeys();
                }
            }
        }
        public ITelvarenFont TelvarenTextFont
        {
            get { return _telvarenTextFont; }
            set
            {
                if( _telvarenTextFont != value )
                {
                    _telvarenTextFont = value;
                    ConfigureKeys();
                }
            }
        }

        /// <summary>
        /// Buttons with empty text are ignored, and nothing is raised when KeyPressed has no
        /// handlers.
        /// </summary>
        private void Button_Clicked( object sender, EventArgs e )
        {
            TelvarenButtonView button = sender as TelvarenButtonView;
            if( ( button != null ) && ( button.Text.Length > 0 ) && ( KeyPressed != null ) )
            {
                string buttonText = button.Text;
                for( int i = 0; i < buttonText.Length; i++ )
                {
                    char k = buttonText[i];
                    KeyPressed( this, new KeyPressEventArgs( k ) );
                }
            }
        }

        /// <summary>
        /// Only null passes; any other value throws instead of returning false.
        /// </summary>
        protected override bool ValidateContent( object value )
        {
            if( value == null )
                return true;
            throw new NotSupportedException( "This view does not support Content." );
        }

        /// <summary>
        /// Rebuilds every key button from the current layer and bounds; BeginUpdate and EndUpdate
        /// in try/finally keep the batch closed even if a step throws.
        /// </summary>
        private void ConfigureKeys()
        {
            BeginUpdate();
            try 
            {
                OnInvalidated();
                int n = KeyCount;

                // Buttons are only ever added here; buttons beyond the current count keep their
                // previous text and bounds, since the loop below stops at n.
                while( ViewCount < n )
                {
                    TelvarenButtonView button = new TelvarenButtonView( null, true );
                    button.Click += Button_Clicked;
                    AddView( button );
                }

                // Alt wins over Shift. CapsLock selects the shift layer only when
                // CapsLockIsShiftLock is set.
                string keys =
                    Alt ? AltKeys :
                    ( Shift || ( CapsLock && CapsLockIsShiftLock ) ) ? ShiftKeys :
                    NormalKeys;
                // Shift together with CapsLock lowers the case, and either one alone raises it.
                // With NormalKeys "ab", CapsLock on and CapsLockIsShiftLock off, the buttons read
                // "A" and "B". Both conversions use the current culture.
                string text = keys;
                if( Shift && CapsLock )
                    text = keys.ToLower();
                else if( Shift || CapsLock )
                    text = keys.ToUpper();

                ITelvarenView[] views = GetViews();
                int margin = Border.Margin;
                // x0 holds the top edge shared by every button, and sy its full height.
                int x0 = (int)ClientBounds.Y;
                int sy = (int)ClientBounds.SizeY;
                // Each slot is the width divided by n, less the margin on both sides. A width of
                // 300 with 10 keys and margin 2 gives 26; n below 1 gives 0 and avoids a division
                // by zero.
                int sx = n < 1 ? 0 : (int)ClientBounds.SizeX / n - 2 * margin;
                TelvarenBorder border = null;
                for( int i = 0 ; i < n ; i++ )
                {
                    TelvarenButtonView button = views[i] as TelvarenButtonView;
                    if( button != null )
                    {
                        // Positions past the end of the layer's text get an empty label.
                        string str = i < text.Length ? text.Substring( i, 1 ) : string.Empty;
                        // The comparison is by string value, so a layer such as "123", which case
                        // changes leave as is, still takes the NormalKeysEx labels.
                        if( ( _normalKeysEx != null ) && ( text == NormalKeys ) && ( _normalKeysEx.Length > i ) )
                            str = _normalKeysEx[i];
                        // A label starting with a tab marks a deliberately blank key.
                        if( !string.IsNullOrEmpty( str ) && ( str[0] == '\t' ) )
                            str = string.Empty;
                        button.Text = str;
                        button.DrawingFormat = DrawingFormat;
                        if( !string.IsNullOrEmpty( str ) )
                        {
                            button.Border = Border;
                            button.HorizontalIconAlignment = TelvarenHorizontalAlignment.Middle;
                            if (str[0] == RightArrow)
                                button.Icon = TelvarenImage.CacheBitmap(Cognex.Telvaren.Properties.Resources.RightArrow);
                            else if (str[0] == LeftArrow)
                                button.Icon = TelvarenImage.CacheBitmap(Cognex.Telvaren.Properties.Resources.LeftArrow);
                            else if( str[0] == Delete )
                                button.Icon = TelvarenImage.CacheBitmap( Cognex.Telvaren.Properties.Resources.XMark );
                            else
                                button.Icon = null;
                        }
                        else
                        {
                            // All blank keys in one pass share a single copy of the view's border
                            // with its effect removed, created on first need.
                            if( border == null )
                            {
                                border = new TelvarenBorder( Border );
                                border.Effect = TelvarenBorderEffect.None;
                            }
                            button.Icon = null;
                            button.Border = border;
                        }
                        button.TextDecoration = TextDecoration;
                        // This replaces the format set above with one that uses TelvarenTextFont;
                        // a null DrawingFormat stays null.
                        button.DrawingFormat = ( DrawingFormat != null ) ?
                            Drawing.Implementation.TelvarenDrawingFormat.ChangeFont( DrawingFormat, TelvarenTextFont ) : null;
                        button.DisabledDrawingFormat = DisabledDrawingFormat;

                        // left/right measurements of rounded values yield some difference
                        // from the client bounds edges. handles that.
                        int x = (int)ClientBounds.X + ( (int)ClientBounds.SizeX * i + ( n / 2 ) ) / n + margin;

                        // The left edge rounds i times width over n to the nearest integer before
                        // adding the margin, so the rounding error is spread across the keys. With
                        // width 100 and 3 keys, the offsets are 0, 33 and 67.
                        button.ClientBounds = new TelvarenRectangle( x, x0, sx, sy );
                    }
                }

                
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Keys are re-laid against the new bounds before the base handling runs.
        /// </summary>
        protected override void OnClientBoundsChanged()
        {
            ConfigureKeys();
            base.OnClientBoundsChanged();
        }

        /// <summary>
        /// ConfigureKeys alone positions the buttons, so the base layout must not move them.
        /// </summary>
        protected override void UpdateSubViewBounds(ITelvarenView view)
        {
            // prevent base implementation
        }

        /// <summary>
        /// Always paints with this view's own BackBrush.
        /// </summary>
        protected override void PaintViewBackground( TelvarenRectangleF bounds, TelvarenVector2F sourceOffset, ITelvarenSurface surface )
        {
            PaintViewBackground( bounds, sourceOffset, surface, BackBrush);
        }
    }
}
