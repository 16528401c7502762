/*
 * Shows a right-docked screen where the operator picks one string from a list. The choice is
 * confirmed with OK, Enter or a double-click, or dismissed with Cancel or Escape. Show reuses one
 * static instance, rebuilding it when the application culture no longer matches the one captured
 * at construction. It loads the options through Initialize and passes the screen to the container.
 * The container's close callback then reports the result along with SelectedIndex and
 * SelectedText, which btnOk_Click fills. On the first paint after each Initialize, the screen
 * widens to fit its longest option, and key and focus handlers keep keyboard input flowing into
 * HandleKeyPress.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.VisionView.Controls;

namespace Cognex.Telvaren.VisionView.Controls
{
    /// <summary> Implements the user interface for letting the operator pick one entry from a list of options.
    /// The operator selects an entry and then presses OK or Cancel.
    /// When the screen is closed, the callback passed to <see cref="Show"/> is invoked. </summary>
    public class TelvarenSelectOptionsScreen : TelvarenScreen
    {
        /// <summary>
        /// Culture at construction time; Show compares it with the current application culture and
        /// rebuilds the shared screen when they differ, so resource texts match the language.
        /// </summary>
        System.Globalization.CultureInfo _culture = TelvarenApplication.Culture;

        /// <summary> Creates the string select screen user interface. </summary>
        public TelvarenSelectOptionsScreen()
            : base( false )
        {
            InitializeComponent();

            Dock = DockStyle.Right;
            // Designer width, kept as the lower bound when grpKeyboard_Paint resizes the screen to
            // fit its options.
            _createdWidth = base.Width;

            // The paint handler is hooked here rather than in InitializeComponent; it does the
            // width fitting once per Initialize.
            grpKeyboard.Paint += grpKeyboard_Paint;
        }

        /// <summary> Displays the string select screen. </summary>
        /// <param name="parent"> Screen container object to get the screen. </param>
        /// <param name="selectedIndex"> Index location of the value to be selected in the options array. </param>
        /// <param name="options"> A list of strings, one of which must be selected by the operator. </param>
        /// <param name="onClosed"> Callback after the screen is closed. Ignore a cancel result.</param>
        public static void Show( ITelvarenScreenContainer parent, int selectedIndex, string[] options, EditCompletedHandler onClosed )
        {
            // A null or empty list shows nothing and does not invoke onClosed.
            if ( options == null || options.Length <= 0 )
            {
                return;
            }

            // An out-of-range index falls back to the first entry; for example, selectedIndex 5
            // with three options becomes 0.
            int selected = ( selectedIndex < 0 || selectedIndex >= options.Length ) ? 0 : selectedIndex;

            // The screen is only created once, but the language could have changed so check that.  
            if ( __listSelectionScreen == null || __listSelectionScreen._culture != TelvarenApplication.Culture )
            {
                if ( __listSelectionScreen != null )
                {
                    __listSelectionScreen.Dispose();
                    __listSelectionScreen = null;
                }
                __listSelectionScreen = new TelvarenSelectOptionsScreen();
            }

            if ( __listSelectionScreen == null )
            {
                // Failed to allocate a small screen, this is very abnormal.
                if ( onClosed != null )
                {
                    // The Retry result carries the clamped index and its text, not an operator
                    // choice.
                    onClosed.Invoke( TelvarenDialogResult.Retry, selected, options[ selected ] );
                }

                return;
            }

            __listSelectionScreen.Initialize( selected, options );

            // The callback reads the shared instance when the screen closes, so it reports
            // whatever btnOk_Click or Initialize last stored; after Cancel that is not an operator
            // choice.
            parent.ShowScreen( __listSelectionScreen, delegate( TelvarenDialogResult result )
            {
                if ( onClosed != null )
                {
                    onClosed.Invoke( result, __listSelectionScreen.SelectedIndex, __listSelectionScreen.SelectedText );
                }
            } );
        }

        /// <summary>Cancels the object's display.</summary>
        public static void Cancel( TelvarenDialogResult result )
        {
            try
            {
                // Closes the shared instance with the given result; any exception from Close is
                // swallowed.
                __listSelectionScreen.Close( result );
            }
            catch { }
        }

        /// <summary>Signature of the callback invoked when the screen is closed.</summary>
        /// <param name="result"> Way the screen result was dismissed.</param>
        /// <param name="selectedIndex"> Index location of the value selected by the operator. </param>
        /// <param name="selectedText"> Value selected by the operator.</param>
        public delegate void EditCompletedHandler( TelvarenDialogResult result, int selectedIndex, string selectedText );

        /// <summary> Value selected by the operator.  It is only accurate if the screen is closed with OK button. </summary>
        public int SelectedIndex
        {
            get
            {
                return _selectedIndex;
            }
        }
        /// <summary> Value selected by the operator.  It is only accurate if the screen is closed with OK button. </summary>
        public string SelectedText
        {
            get
            {
                return _selectedText;
            }
        }

        // NOT_STATIC:  Uses non-static methods in the base class.
        private static TelvarenSelectOptionsScreen __listSelectionScreen = new TelvarenSelectOptionsScreen();
        private string _selectedText;
        private int _selectedIndex;
        /// <summary>
        /// Width captured right after InitializeComponent, before any fitting.
        /// </summary>
        int _createdWidth;

        void btnOk_Click( object sender, EventArgs e )
        {
            try
            {
                // The list allows a single selection, so the first selected row is the choice. If
                // reading it or its text throws, the catch reports Cancel with -1 and empty text.
                _selectedIndex = lstOptions.SelectedRows[ 0 ];
                _selectedText = lstOptions.Items[ _selectedIndex ].ToString();
                Close( TelvarenDialogResult.OK );
            }
            catch
            {
                _selectedIndex = -1;
                _selectedText = string.Empty;
                Close( TelvarenDialogResult.Cancel );
            }
        }

        void btnCancel_Click( object sender, EventArgs e )
        {
            Close( TelvarenDialogResult.Cancel );
        }

        private void grpKeyboard_Resize( object sender, EventArgs e )
        {
            // Keeps the group box from growing wider than the screen itself.
            grpKeyboard.Width = Math.Min( base.Width, grpKeyboard.Width );
        }

        protected override void OnScreenContainerChanged()
        {
            // When the container leaves the screen undocked, it fills the container instead.
            if ( Dock == DockStyle.None )
            {
                this.Dock = DockStyle.Fill;
            }

            base.OnScreenContainerChanged();
        }

        void grpKeyboard_Paint( object sender, PaintEventArgs e )
        {
            try
            {
                // Set by Initialize and cleared only after a successful fit, so a failed attempt
                // is retried on the next paint.
                if ( _recalculateWidth )
                {
                    int textBoxWidth = 0;
                    using ( ITelvarenSurface surface = TelvarenDrawing.CreateSurface( e.Graphics ) )
                    {
                        // Need to measure each string since the text can vary widely
                        ITelvarenFont font = TelvarenFont.Get( TelvarenFontFamily.Default, lstOptions.Font.Size, lstOptions.Font.Style );
                        for ( int i = 0; i < lstOptions.Items.Count; i++ )
                        {
                            string timeString = lstOptions.GetItemText( i );
                            if ( timeString != null )
                            {
                                // The needed text width is the ceiling of the widest measured
                                // option; null item texts are skipped.
                                textBoxWidth = Math.Max( textBoxWidth, ( int )Math.Ceiling( surface.MeasureString( timeString, font ).X ) );
                            }
                        }

                    }

                    // A scroll bar appears when the rows exceed the interior height. For example,
                    // 5 rows of 50 = 250 against a 200-high list with 1-pixel borders (198
                    // interior) adds ScrollBarWidth, 50.
                    if ( lstOptions.RowHeight * lstOptions.Items.Count > lstOptions.Height - ( 2 * lstOptions.Border.TotalSize ) )
                    {
                        textBoxWidth += lstOptions.ScrollBarWidth;
                    }

                    // Adds the screen width not taken by the list, the list border plus twice its
                    // margin on each side, and 4 pixels of padding.
                    textBoxWidth += base.Width - lstOptions.Width + ( 2 * ( lstOptions.Border.TotalSize + ( 2 * lstOptions.Border.Margin ) ) ) + 4;
                    // Clamps between the created width and the parent width; for example, created
                    // 300, needed 420, parent 400 gives 400.
                    base.Width = Math.Min( Math.Max( _createdWidth, textBoxWidth ), base.Parent.Width );

                    _recalculateWidth = false;
                }
            }
            catch ( Exception ex )
            {
                // Paint errors are traced instead of thrown, and the width stays as it was.
                TelvarenTrace.TraceError( "TelvarenSelectOptionsScreen.grpKeyboard_Paint: " + ex.Message );
            }
        }

        private void scrn_KeyPressed( object sender, KeyPressEventArgs e )
        {
            try
            {
                // Return and Escape share their character codes with the matching Keys values, so
                // the cast identifies them.
                Keys key = ( Keys )e.KeyChar;
                // HandleKeyPress runs only for Return or Escape; it returns false for both after
                // acting, so e.Handled stays false.
                e.Handled = ( key == Keys.Return || key == Keys.Escape ) && HandleKeyPress( key );
            }
            catch ( Exception ex )
            {
                /// Not testable - exception only thrown when there's a problem in the operating system (i.e.,
                /// something we don't have control over).
                TelvarenApplication.LogCriticalException( "txtEntry_KeyPressed" , ex );
            }
        }

        private void scrn_KeyDown( object sender , KeyEventArgs e )
        {
            try
            {
                if ( e.KeyData == Keys.Up || e.KeyData == Keys.Down | e.KeyData == Keys.Right || e.KeyData == Keys.Left )
                {
                    // Left and Right reach HandleKeyPress but match no case there, so they come
                    // back unhandled.
                    e.Handled = HandleKeyPress( e.KeyData );
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch ( Exception ex )
            {
                /// Not testable - exception only thrown when there's a problem in the operating system (i.e.,
                /// something we don't have control over).
                TelvarenApplication.LogCriticalException( "txtEntry_KeyDown" , ex );
            }
        }
        private bool HandleKeyPress( Keys key )
        {
            try
            {
                switch ( key )
                {
                    case Keys.Return:
                        btnOk_Click( this , EventArgs.Empty );
                        break;
                    case Keys.Escape:
                        btnCancel_Click( this , EventArgs.Empty );
                        break;
                    case Keys.Up:
                        try
                        {
                            // Moves the selection one row up and scrolls it into view. Any
                            // exception, such as one from having no selected row, is swallowed and
                            // the key still counts as handled.
                            int index = lstOptions.SelectedRows[ 0 ] -1;
                            lstOptions.SelectItemInRow( index , true );
                            lstOptions.MakeRowVisible( index , false );

                        }
                        catch { }
                        return true;
                    case Keys.Down:
                        try
                        {
                            // Same as Up, one row down.
                            int index = lstOptions.SelectedRows[ 0 ] + 1;
                            lstOptions.SelectItemInRow( index , true );
                            lstOptions.MakeRowVisible( index , false );

                        }
                        catch { }
                        return true;
                }
            }
            catch
            {

            }
            // Reached for Return, Escape, Left, Right, and whenever an outer exception is caught.
            return false;
        }

        private void scrn_LostFocus( object sender, EventArgs e )
        {
            // Bring the screen back into focus to be able to catch the keyboard inputs
            if ( AcceptUserInput )
            {
                // Focus is taken back so the KeyPress and KeyDown handlers keep receiving the
                // operator's keys.
                Focus();
            }
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                // Releases designer components before the base screen disposes itself.
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        public void Initialize( int selectedIndex, string[] options )
        {
            try
            {
                // An invalid index or null array falls back to index 0 and the first option, or to
                // empty text when there is no first option.
                _selectedIndex = selectedIndex;
                _selectedText = options[ selectedIndex ];
            }
            catch
            {
                _selectedIndex = 0;
                try
                {
                    _selectedText = options[ 0 ];
                }
                catch
                {
                    _selectedText = string.Empty;
                }
            }

            // The list is cleared first because the single shared screen is reused across calls to
            // Show.
            lstOptions.Clear();
            lstOptions.BeginUpdate();
            foreach ( string option in options )
            {
                lstOptions.AddTextItem( option );
            }
            lstOptions.Update();
            lstOptions.EndUpdate();
            // Selects and scrolls to the index as passed, which Show has already clamped into
            // range.
            lstOptions.SelectItemInRow( selectedIndex, true );
            lstOptions.MakeRowVisible( selectedIndex , false );
            // Asks the next grpKeyboard paint to refit the screen width to the new options.
            _recalculateWidth = true;
        }

        #region Designer Code

        private IContainer components;
        /// <summary>
        /// Starts true so the first paint fits the width even before Initialize runs.
        /// </summary>
        bool _recalculateWidth = true;

        private TelvarenButton btnCancel;
        private TelvarenButton btnOk;
        private TelvarenGroupBox grpKeyboard;
        private TelvarenListBox lstOptions;

        /// <summary>
        /// Builds the buttons, group box and list. Double-clicking the list takes the OK path, and
        /// the screen's KeyPress, KeyDown and LostFocus events go to the keyboard and focus
        /// handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( TelvarenSelectOptionsScreen ) );
            this.btnOk = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
            this.grpKeyboard = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.lstOptions = new Cognex.Telvaren.Controls.TelvarenListBox();
            this.grpKeyboard.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources( this.btnOk , "btnOk" );
            this.btnOk.BackColor = System.Drawing.Color.FromArgb( ( ( int )( ( byte )( 90 ) ) ) , ( ( int )( ( byte )( 98 ) ) ) , ( ( int )( ( byte )( 119 ) ) ) );
            this.btnOk.Border.IndentSize = 0;
            this.btnOk.TelvarenDisabledImage = null;
            this.btnOk.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnOk.DisabledImage = null;
            this.btnOk.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnOk.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.CheckMark;
            this.btnOk.ImageAlign = ( ( Cognex.Telvaren.Drawing.TelvarenAlignment )( ( Cognex.Telvaren.Drawing.TelvarenAlignment.BottomOrLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleOrCenter ) ) );
            this.btnOk.LatchColor = System.Drawing.Color.FromArgb( ( ( int )( ( byte )( 0 ) ) ) , ( ( int )( ( byte )( 128 ) ) ) , ( ( int )( ( byte )( ( byte )( 0 ) ) ) ) );
            this.btnOk.Latched = false;
            this.btnOk.Name = "btnOk";
            this.btnOk.Pushed = false;
            this.btnOk.PushedBackgroundImage = null;
            this.btnOk.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleOrCenter;
            this.btnOk.TextDecoration.DropShadow = true;
            this.btnOk.Click += new System.EventHandler( this.btnOk_Click );
            // 
            // btnCancel
            // 
            resources.ApplyResources( this.btnCancel , "btnCancel" );
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb( ( ( int )( ( byte )( 90 ) ) ) , ( ( int )( ( byte )( 98 ) ) ) , ( ( int )( ( byte )( 119 ) ) ) );
            this.btnCancel.Border.IndentSize = 0;
            this.btnCancel.TelvarenDisabledImage = null;
            this.btnCancel.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnCancel.DisabledImage = null;
            this.btnCancel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnCancel.Image = global::Cognex.Telvaren.VisionView.Controls.Properties.Resources.XMark;
            this.btnCancel.ImageAlign = ( ( Cognex.Telvaren.Drawing.TelvarenAlignment )( ( Cognex.Telvaren.Drawing.TelvarenAlignment.BottomOrLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleOrCenter ) ) );
            this.btnCancel.LatchColor = System.Drawing.Color.FromArgb( ( ( int )( ( byte )( 0 ) ) ) , ( ( int )( ( byte )( 128 ) ) ) , ( ( int )( ( byte )( 0 ) ) ) );
            this.btnCancel.Latched = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleOrCenter;
            this.btnCancel.TextDecoration.DropShadow = true;
            this.btnCancel.Click += new System.EventHandler( this.btnCancel_Click );
            // 
            // grpKeyboard
            // 
            resources.ApplyResources( this.grpKeyboard , "grpKeyboard" );
            this.grpKeyboard.BackColor = System.Drawing.Color.FromArgb( ( ( int )( ( byte )( 64 ) ) ) , ( ( int )( ( byte )( 64 ) ) ) , ( ( int )( ( byte )( 64 ) ) ) );
            this.grpKeyboard.Border.IndentSize = 0;
            this.grpKeyboard.Border.Size = 3;
            this.grpKeyboard.Controls.Add( this.lstOptions );
            this.grpKeyboard.Controls.Add( this.btnOk );
            this.grpKeyboard.Controls.Add( this.btnCancel );
            this.grpKeyboard.ImageAlign = ( ( Cognex.Telvaren.Drawing.TelvarenAlignment )( ( Cognex.Telvaren.Drawing.TelvarenAlignment.BottomOrLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleOrCenter ) ) );
            this.grpKeyboard.Name = "grpKeyboard";
            this.grpKeyboard.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.LeftOrTop;
            // 
            // lstOptions
            // 
            this.lstOptions.AllowSelection = true;
            resources.ApplyResources( this.lstOptions , "lstOptions" );
            this.lstOptions.BackColor = System.Drawing.Color.FromArgb( ( ( int )( ( byte )( 64 ) ) ) , ( ( int )( ( byte )( 64 ) ) ) , ( ( int )( ( byte )( 64 ) ) ) );
            this.lstOptions.Border.IndentSize = 6;
            this.lstOptions.Border.Inset = true;
            this.lstOptions.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Flat;
            this.lstOptions.Border.Size = 1;
            this.lstOptions.DoubleClickEnabled = true;
            this.lstOptions.ForeColor = System.Drawing.Color.FromArgb( ( ( int )( ( byte )( 255 ) ) ) , ( ( int )( ( byte )( 219 ) ) ) , ( ( int )( ( byte )( 66 ) ) ) );
            this.lstOptions.ImageAlign = ( ( Cognex.Telvaren.Drawing.TelvarenAlignment )( ( Cognex.Telvaren.Drawing.TelvarenAlignment.BottomOrLeft | Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleOrCenter ) ) );
            this.lstOptions.MultipleSelection = false;
            this.lstOptions.Name = "lstOptions";
            this.lstOptions.RowHeight = 50F;
            this.lstOptions.ScrollBarWidth = 50;
            this.lstOptions.ShowGrid = true;
            this.lstOptions.SingleSelection = true;
            this.lstOptions.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleOrCenter;
            this.lstOptions.DoubleMouseDown += new System.EventHandler( this.btnOk_Click );
            // 
            // TelvarenSelectOptionsScreen
            // 
            this.BackColor = System.Drawing.Color.Silver;
            this.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.Border.IndentSize = 6;
            this.Border.Inset = true;
            this.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.Flat;
            this.Border.Size = 2;
            this.Controls.Add( this.grpKeyboard );
            this.ForeColor = System.Drawing.Color.Cyan;
            this.Name = "TelvarenSelectOptionsScreen";
            this.QuickTransition = true;
            resources.ApplyResources( this , "$this" );
            this.KeyPress += new KeyPressEventHandler( scrn_KeyPressed );
            this.LostFocus += new EventHandler( scrn_LostFocus );
            this.KeyDown += new KeyEventHandler( scrn_KeyDown );
            this.grpKeyboard.ResumeLayout( false );
            this.ResumeLayout( false );
        }

        #endregion

    }
}
