/*
 * Shows a modal message box on the Telerik-based Dialog base, offering fifteen predefined buttons
 * that each map to a result, plus an optional system icon and an optional "remember" checkbox. The
 * constructor wraps every designer button in a ButtonWrapper that stores its flag and result and
 * puts itself in the button's Tag, so one shared click handler can read the result and close the
 * form. Setting ButtonsToDisplay runs UpdateGui, which shows the flagged buttons and picks the
 * accept and cancel buttons; setting IconType swaps the icon. Ctrl+C or a copy message puts a
 * plain-text rendering of the title, message and visible buttons on the clipboard. A static
 * scaffold keeps the newest dialog's buttons and checkbox so automation can click them from
 * another thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Cognex.Explorer.Framework;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Button = Cognex.InSight.Controls.UI.Button;
using CheckBox = Cognex.InSight.Controls.UI.CheckBox;

namespace Cognex.InSight.Controls
{
    /// <summary>
    /// Implementation of Message Box Dialog.  Contains a private button wrapper
    /// class.
    /// </summary>
    public class SolmetorMessageBoxDialog : Dialog, IHaveLayoutConstraints
    {
        /// <summary>
        /// Instance of the automation scaffold
        /// </summary>
        internal static class SolmetorMessageBoxDialogScaffold
        {
            /// <summary>
            /// Holds the buttons of the most recently constructed dialog, in the same order as
            /// mButtons; each new dialog overwrites it, so it never refers to more than one dialog
            /// at a time.
            /// </summary>
            public static Button[] Buttons { get; private set; }
            public static CheckBox CheckBox { get; private set; }

            /// <summary>
            /// When true, Dispose leaves Buttons and CheckBox in place, so automation can still
            /// reach them after the dialog has been disposed.
            /// </summary>
            public static bool RetainAfterDispose { get; set; }

            /// <summary>
            /// Called from the dialog constructor; it replaces whatever a previous dialog
            /// registered.
            /// </summary>
            public static void SetCurrentInstance( Button[] buttons, CheckBox chkRemember )
            {
                Buttons = buttons;
                CheckBox = chkRemember;
            }

            public static void ClearCurrentInstance()
            {
                Buttons = null;
                CheckBox = null;
            }

            public static Button GetButtonByText( string text )
            {
                Button button = null;
                // The search runs through Invoke on the first button so that it executes on the UI
                // thread that owns the controls; this requires Buttons to be non-null and
                // non-empty.
                Buttons[0].Invoke( new Action( () =>
                {
                    // Ampersands are stripped and case is ignored, so a button whose text is
                    // "&Yes" matches "yes"; the first match in mButtons order wins.
                    button = Buttons.FirstOrDefault( b => b.Text.Replace( "&", "" ).Equals( text, StringComparison.InvariantCultureIgnoreCase ) );

                } ) );

                // No visible or hidden button matched, so the lookup fails with ArgumentException
                // rather than returning null.
                if ( button == null )
                {
                    throw new ArgumentException( "text" );
                }

                return button;
            }

            public static void Click( string text )
            {
                var button = GetButtonByText( text );

                // PerformClick on the UI thread goes through HandleButtonClicked, so the result is
                // stored and the dialog closes just as it would for a user click.
                button.Invoke( new Action( () =>
                {
                    button.PerformClick();
                } ) );
            }

            public static void SetCheck( bool isChecked )
            {
                // Runs on the checkbox's UI thread; the new state is what ShouldSaveState reports
                // afterwards.
                CheckBox.Invoke( new Action( () =>
                {
                    CheckBox.Checked = isChecked;
                } ) );
            }
        }

        /// <summary>
        /// Class type to wrap buttons along with the related dialog's expected return
        /// </summary>
        private class ButtonWrapper
        {
            /// <summary>
            /// Storing the wrapper in button.Tag is what lets HandleButtonClicked recover
            /// ResultIfClicked from the sender alone.
            /// </summary>
            public ButtonWrapper( Button button, SolmetorMessageBoxButtons type, SolmetorDialogResult result )
            {
                this.Button = button;
                this.ButtonType = type;
                button.Tag = this;
                this.ResultIfClicked = result;
            }

            public Button Button { get; set; }
            public SolmetorMessageBoxButtons ButtonType { get; private set; }
            public SolmetorDialogResult ResultIfClicked { get; private set; }

            /// <summary>
            /// UpdateGui, CopyToClipboard and the key handler read this field rather than
            /// Button.Visible, which in WinForms reports false while the form itself is not yet
            /// shown.
            /// </summary>
            private bool _visible;
            public bool Visible
            {
                get
                {
                    return _visible;
                }

                set
                {
                    _visible = value;
                    this.Button.Visible = value;
                }
            }
        }

        /// <summary>
        /// Article of wrapped buttons (wrappers over MessageBox Buttons)
        /// </summary>
        private readonly ButtonWrapper[] mButtons;

        /// <summary>
        /// Private flag indicating that dispose has been called
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Type of system icon to be displayed on dialog
        /// </summary>
        private SolmetorMessageBoxIcons mIcon;

        /// <summary>
        /// Type of buttons to be offered on dialog
        /// </summary>
        private SolmetorMessageBoxButtons mButtonsToDisplay;
        
        /// <summary>
        /// Result of dialog
        /// </summary>
        private Internal.SolmetorDialogResult mResult;

        /// <summary>
        /// Public constructor 
        /// </summary>
        public SolmetorMessageBoxDialog()
        {
            this.InitializeComponent();

            // The array order matters: the accept button is the first visible entry, the clipboard
            // text and the mnemonic search walk it in this order, and the scaffold receives the
            // buttons in this order.
            this.mButtons = new[] {
                new ButtonWrapper( this.btnYes,       SolmetorMessageBoxButtons.Yes,       SolmetorDialogResult.Yes ),
                new ButtonWrapper( this.btnYesToAll,  SolmetorMessageBoxButtons.YesToAll,  SolmetorDialogResult.YesToAll ),
                new ButtonWrapper( this.btnNo,        SolmetorMessageBoxButtons.No,        SolmetorDialogResult.No ),
                new ButtonWrapper( this.btnNoToAll,   SolmetorMessageBoxButtons.NoToAll,   SolmetorDialogResult.NoToAll ),
                new ButtonWrapper( this.btnOkay,      SolmetorMessageBoxButtons.OK,        SolmetorDialogResult.OK ),
                new ButtonWrapper( this.btnAbort,     SolmetorMessageBoxButtons.Abort,     SolmetorDialogResult.Abort ),
                new ButtonWrapper( this.btnRetry,     SolmetorMessageBoxButtons.Retry,     SolmetorDialogResult.Retry ),
                new ButtonWrapper( this.btnIgnore,    SolmetorMessageBoxButtons.Ignore,    SolmetorDialogResult.Ignore ),
                new ButtonWrapper( this.btnAppend,    SolmetorMessageBoxButtons.Append,    SolmetorDialogResult.Append ),
                new ButtonWrapper( this.btnDiscard,   SolmetorMessageBoxButtons.Discard,   SolmetorDialogResult.Discard ),
                new ButtonWrapper( this.btnView,      SolmetorMessageBoxButtons.View,      SolmetorDialogResult.View ),
                new ButtonWrapper( this.btnClose,     SolmetorMessageBoxButtons.Close,     SolmetorDialogResult.Close ),
                new ButtonWrapper( this.btnCancel,    SolmetorMessageBoxButtons.Cancel,    SolmetorDialogResult.Cancel ),
                new ButtonWrapper( this.btnAdd,       SolmetorMessageBoxButtons.Add,       SolmetorDialogResult.Add ),
                new ButtonWrapper( this.btnUpdate,    SolmetorMessageBoxButtons.Update,    SolmetorDialogResult.Update )
            };

            // Initialization bits...
            this.AutosizeToControl(this.pnlLayout);

            // ... event handling bits ...
            foreach (var button in this.mButtons)
            {
                // Every button shares this one handler; the wrapper in each button's Tag tells
                // them apart.
                button.Button.Click += this.HandleButtonClicked;
            }

            // Ensure that there is always a "current" instance
            SolmetorMessageBoxDialogScaffold.SetCurrentInstance(
                this.mButtons.Select(b => b.Button).ToArray(),
                this.chkRemember
            );
        }


        /// <summary>
        /// Dispose data elements we are holding onto.  Or at least Dispose anything
        /// we are allowed to.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The flag makes a repeated Dispose skip the cleanup below, while base.Dispose still
            // runs on every call.
            if ( this.disposed == false )
            {
                if (disposing)
                {
                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }

                    // Detaches the handler that UpdateGui attaches to the title-bar icon.
                    this.FormElement.TitleBar.IconPrimitive.RadPropertyChanging -= IconPrimitive_RadPropertyChanging;

                    foreach (var button in this.mButtons)
                    {
                        button.Button.Click -= this.HandleButtonClicked;
                        button.Button.Dispose();
                    }

                    // Reset None
                    if (!SolmetorMessageBoxDialogScaffold.RetainAfterDispose)
                    {
                        // Only the scaffold entries are cleared here; a newer dialog constructed
                        // before this one was disposed would also lose its entries.
                        SolmetorMessageBoxDialogScaffold.ClearCurrentInstance();
                    }
                }

                this.disposed = true;
                // After the first Dispose the finalizer is suppressed, so Dispose(false) does not
                // run again from it.
                GC.SuppressFinalize(this);
            }

            base.Dispose(disposing);
        }


        /// <summary>
        /// Backup finalizer
        /// </summary>
        ~SolmetorMessageBoxDialog()
        {
            // Passing false skips the managed cleanup and only marks the object disposed before
            // the base class runs.
            this.Dispose(false);
        }


        /// <summary>
        /// Icon that will be displayed
        /// </summary>
        public Internal.SolmetorMessageBoxIcons IconType
        {
            get { return this.mIcon; }
            set
            {
                // Assigning the current value does nothing, so the icon is rebuilt only when the
                // type actually changes, and an assignment equal to the field's default value
                // never builds one.
                if (this.mIcon != value)
                {
                    this.UpdateStandardIcon(value);
                }

                // Stored after the update, so if UpdateStandardIcon throws for an undefined value,
                // mIcon keeps its previous value.
                this.mIcon = value;
            }
        }


        /// <summary>
        /// Buttons that will be displayed
        /// </summary>
        public Internal.SolmetorMessageBoxButtons ButtonsToDisplay
        {
            get { return this.mButtonsToDisplay; }
            set
            {
                // Every assignment re-runs UpdateGui; values combine as bit flags, such as Yes |
                // No.
                this.mButtonsToDisplay = value;
                this.UpdateGui();
            }
        }


        /// <summary>
        /// Text displayed to user
        /// </summary>
        public string Message
        {
            get { return this.lblMessage.Text; }
            set { this.lblMessage.Text = value; }
        }


        /// <summary>
        /// If true, result is expected to be saved by calling class.
        /// This is only used in certain file dialogs.
        /// </summary>
        public bool ShouldSaveState
        {
            // Reads the checkbox live, so it also reflects a state set through the scaffold's
            // SetCheck.
            get { return this.chkRemember.Checked; }
        }

        /// <summary>
        /// Text of the option to remember the response.
        /// The option is hidden when the text is empty.
        /// </summary>
        public string SaveResponseText
        {
            get { return chkRemember.Text; }
            set
            {
                // Not multithreaded
                chkRemember.Visible = !string.IsNullOrEmpty(value);
                // Visibility is set before the text, and a null or empty value hides the checkbox.
                chkRemember.Text = value;
            }
        }

        /// <summary>
        /// Dialog result
        /// </summary>
        public Internal.SolmetorDialogResult Result
        {
            // Only HandleButtonClicked writes this, so closing the form any other way leaves the
            // previous value.
            get { return this.mResult; }
        }

        /// <summary>
        /// Updates our icon for us
        /// </summary>
        /// <param name="value">type of icon</param>
        private void UpdateStandardIcon(Internal.SolmetorMessageBoxIcons value)
        {
            // Hack: setting the Icon in the DialogForm to null does not update the
            // DialogForm's Icon property.  We need to call Dispose manually on the old
            // icon or we'll get memory leaks.  Surely there is a better way to do this,
            // but I couldn't figure it out.

            if (this.lblIcon.Image != null)
            {
                // Dispose the old image and set it to null so that the dialog's form dispose
                // logic does not try to call it again
                this.lblIcon.Image.Dispose();
                // Nulling the image after disposing it keeps Cleanup's null check from disposing
                // the same image a second time.
                this.lblIcon.Image = null;
            }

            System.Drawing.Icon icon;
            // Stop and Hand both yield the Hand icon; an undefined value throws after the old
            // image has already been cleared, which leaves the label empty.
            switch (value)
            {
            case SolmetorMessageBoxIcons.None:
                icon = null;
                break;
            case SolmetorMessageBoxIcons.Asterisk:
                icon = SystemIcons.Asterisk;
                break;
            case SolmetorMessageBoxIcons.Error:
                icon = SystemIcons.Error;
                break;
            case SolmetorMessageBoxIcons.Exclamation:
                icon = SystemIcons.Exclamation;
                break;
            case SolmetorMessageBoxIcons.Hand:
                icon = SystemIcons.Hand;
                break;
            case SolmetorMessageBoxIcons.Information:
                icon = SystemIcons.Information;
                break;
            case SolmetorMessageBoxIcons.Question:
                icon = SystemIcons.Question;
                break;
            case SolmetorMessageBoxIcons.Stop:
                // Stop maps to the Hand icon, as in the standard message box.
                icon = SystemIcons.Hand;
                break;
            case SolmetorMessageBoxIcons.Warning:
                icon = SystemIcons.Warning;
                break;
            default:
                throw new ArgumentOutOfRangeException("value");
            }

            // ToBitmap creates a new bitmap owned by the label, released on the next icon change
            // or in Cleanup; None clears both the label image and the form's Icon.
            this.lblIcon.Image = icon == null ? null : icon.ToBitmap();
            this.Icon = icon;
        }


        /// <summary>
        /// Grab a button from the wrapper array by its enum type
        /// </summary>
        /// <param name="type">enum type</param>
        /// <returns>instance of button from the dialog form</returns>
        private ButtonWrapper ButtonFromType(SolmetorMessageBoxButtons type)
        {
            // Returns null when no wrapper has that type; every type in UpdateGui's cancel list
            // has a wrapper, so that lookup never gets null.
            return this.mButtons.FirstOrDefault(b => b.ButtonType == type);
        }


        /// <summary>
        /// Updates the buttons actually visible on the gui and adds the OK button to the
        /// DialogForm's AcceptButton property and the appropriate button to the DialogForm's 
        /// Cancel button
        /// </summary>
        private void UpdateGui()
        {
            // Update the buttons display visibility
            foreach ( var button in this.mButtons )
            {
                // Bit test per button: with Yes | No, only btnYes and btnNo pass, and all other
                // buttons are hidden.
                button.Visible = ( this.ButtonsToDisplay & button.ButtonType ) != 0;
            }

            // Setup form buttons and hotkeys, setup the max, min, close buttons on the DialogForm
            // Cancel Button
            var cancelPriority = new[]
            {
                SolmetorMessageBoxButtons.Cancel, 
                SolmetorMessageBoxButtons.Discard,
                SolmetorMessageBoxButtons.Ignore, 
                SolmetorMessageBoxButtons.No,
                SolmetorMessageBoxButtons.Abort,
                SolmetorMessageBoxButtons.Close,
                SolmetorMessageBoxButtons.OK
            };

            // Takes the first visible type in priority order. Yes | No gives No, and Abort | Retry
            // | Ignore gives Ignore because Ignore precedes Abort. Yes | YesToAll gives none,
            // because neither is in the list.
            var cancelButton =
                cancelPriority.Select( type => this.ButtonFromType( type ) )
                              .FirstOrDefault( b => b.Visible );

            // Accept Button
            var acceptButton = this.mButtons.FirstOrDefault( b => b.Visible );

            // Set Buttons
            this.ControlBox = cancelButton != null;
            // With no candidate the control box is hidden, removing the title-bar close button, so
            // the user must choose one of the visible buttons.
            if ( cancelButton != null )
            {
                this.CancelButton = cancelButton.Button;
            }
            if ( acceptButton != null )
            {
                // The first visible button in mButtons order becomes the Enter default; for No |
                // Cancel that is No.
                this.AcceptButton = acceptButton.Button;
            }

            // Forces the title-bar icon visible; the handler attached next vetoes any later
            // attempt to hide it.
            this.FormElement.TitleBar.IconPrimitive.Visibility = ElementVisibility.Visible;
            this.FormElement.TitleBar.IconPrimitive.RadPropertyChanging += IconPrimitive_RadPropertyChanging;
        }

        private void IconPrimitive_RadPropertyChanging( object sender, Telerik.WinControls.RadPropertyChangingEventArgs e )
        {
            // Cancels any change to Visibility whose new value is anything other than Visible;
            // other properties pass through untouched.
            if( e.Property == Telerik.WinControls.RadElement.VisibilityProperty && !e.NewValue.Equals( Telerik.WinControls.ElementVisibility.Visible ) )
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Copy the title, text, and button text to the clipboard for the user
        /// </summary>
        private void CopyToClipboard()
        {
            // Set up the strings
            var dashString = new string( '-', 27 );
            var spaceString = new string( ' ', 3 );
            var valueString = new StringBuilder();

            // Format the string - see MS implementation
            valueString.AppendLine( dashString );
            // The text is the form's title, the message, then the visible buttons' text on one
            // line, each block framed by lines of 27 dashes.
            valueString.AppendLine( this.Text );
            valueString.AppendLine( dashString );
            valueString.AppendLine( this.Message );
            valueString.AppendLine( dashString );

            // Append the text from all visible buttons on the DialogForm, separate them with spaces
            foreach ( var button in this.mButtons.Where( b => b.Visible ) )
            {
                // Button text is copied as stored, including any mnemonic ampersand, and every
                // button is followed by three spaces, the last one too.
                valueString.Append( button.Button.Text );
                valueString.Append( spaceString );
            }

            valueString.AppendLine();
            valueString.AppendLine( dashString );

            // Copy the string to the clipboard
            SafeClipboard.SetText( valueString.ToString(), TextDataFormat.UnicodeText );
        }


        /// <summary>
        /// Event handler for button clicked events
        /// </summary>
        /// <param name="sender">reference to Button</param>
        /// <param name="eventArgs">unused</param>
        private void HandleButtonClicked( object sender, System.EventArgs eventArgs )
        {
            // Grab the result and close the dialog
            this.mResult = ( (ButtonWrapper)( (Button)sender ).Tag ).ResultIfClicked;
            // The result is stored before Close, so a caller reading Result after the dialog
            // returns sees the clicked button's result.
            this.Close();
        }


        /// <summary>
        /// Event handler for key pressed events, processes mnemonics
        /// </summary>
        /// <param name="sender">reference to object</param>
        /// <param name="e">the pressed key</param>
        private void SolmetorMessageBoxDialog_KeyPress( object sender, KeyPressEventArgs e )
        {
            // Receives keys at form level because the designer sets KeyPreview to true.
            var visibleButtons = this.mButtons.Where( b => b.Visible );

            // Check for Mnemonics
            foreach ( var button in visibleButtons )
            {
                // IsMnemonic matches the character after an ampersand in the text, ignoring case;
                // the first match in mButtons order is clicked and the search stops.
                if ( System.Windows.Forms.Control.IsMnemonic( e.KeyChar, button.Button.Text ) )
                {
                    button.Button.PerformClick();
                    return;
                }
            }
        }


        /// <summary>
        /// Cleanup any objects we are holding on to, must be called from finalizer.
        /// Do not count on finalizers being called to free up resources!
        /// </summary>
        protected override void Cleanup()
        {
            // Newly-discovered memory leak in Net3.0/Telerik.  Dispose the Image we created that was
            // holding onto the user's icon resource and exclusively held by us.  Must be set to null.
            if (this.lblIcon.Image != null)
            {
                // Disposes the bitmap made by UpdateStandardIcon and nulls it, so the icon path
                // and this one never release the same image twice.
                this.lblIcon.Image.Dispose();
                this.lblIcon.Image = null;
            }

            // Unhooks and disposes the buttons here as well as in Dispose, so either path alone
            // leaves them released.
            foreach (var button in this.mButtons)
            {
                button.Button.Click -= this.HandleButtonClicked;
                button.Button.Dispose();
            }

            base.Cleanup();
        }

        
        /// <summary>
        /// Override the Telerik WndProc to catch the CopyToClipboard on control+C
        /// </summary>
        /// <param name="m">windows message, from the window</param>
        protected override void WndProc( ref System.Windows.Forms.Message m )
        {
            // The value is the Windows WM_COPY message; it is handled here and not passed on to
            // the base window procedure.
            const int wmCopy = 0x0301;
            if( m.Msg == wmCopy )
            {
                CopyToClipboard();
                return;
            }

            base.WndProc( ref m );
        }


        /// <summary>
        /// Second shot at the CopyToClipboard function
        /// </summary>
        /// <param name="msg">windows message, but whatever</param>
        /// <param name="keyData">key that was pressed</param>
        /// <returns>true if their key combo was processed</returns>
        protected override bool ProcessCmdKey( ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData )
        {
            // Only the exact Ctrl+C combination matches; Ctrl+Shift+C falls through to the base.
            // Returning true marks the key as handled so it does not reach child controls.
            if ( keyData == ( Keys.Control | Keys.C ) )
            {
                CopyToClipboard();
                return true;
            }

            return base.ProcessCmdKey( ref msg, keyData );
        }


        /// <summary>
        /// For our base Dialog class to access
        /// </summary>
        /// <returns>Options for the Dialog base class</returns>
        protected override SpecificDialogOptions GetDialogOptions()
        {
            // The base dialog's own OK/Cancel panel and its accept and cancel buttons are left
            // out, because this form supplies its own buttons and sets AcceptButton and
            // CancelButton in UpdateGui.
            return new SpecificDialogOptions
            {
                ExcludeOkayCancelPanel = true,
                ExcludeAcceptButton = true,
                ExcludeCancelButton = true,
                IgnoreAltKeyCheck = true
            };
        }


        /// <summary>
        /// Dialogs related Layout Constraints
        /// </summary>
        /// <returns></returns>
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            // Reports autosizing buttons to the layout code that reads IHaveLayoutConstraints.
            return new LayoutConstraints
            {
                ButtonsShouldAutosize = true
            };
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolmetorMessageBoxDialog));
            this.pnlLayout = new System.Windows.Forms.TableLayoutPanel();
            this.pnlButtons = new System.Windows.Forms.TableLayoutPanel();
            this.btnUpdate = new global::Cognex.InSight.Controls.UI.Button();
            this.btnAdd = new global::Cognex.InSight.Controls.UI.Button();
            this.btnCancel = new global::Cognex.InSight.Controls.UI.Button();
            this.btnClose = new global::Cognex.InSight.Controls.UI.Button();
            this.btnView = new global::Cognex.InSight.Controls.UI.Button();
            this.btnDiscard = new global::Cognex.InSight.Controls.UI.Button();
            this.btnAppend = new global::Cognex.InSight.Controls.UI.Button();
            this.btnIgnore = new global::Cognex.InSight.Controls.UI.Button();
            this.btnAbort = new global::Cognex.InSight.Controls.UI.Button();
            this.btnRetry = new global::Cognex.InSight.Controls.UI.Button();
            this.btnOkay = new global::Cognex.InSight.Controls.UI.Button();
            this.btnNoToAll = new global::Cognex.InSight.Controls.UI.Button();
            this.btnNo = new global::Cognex.InSight.Controls.UI.Button();
            this.btnYes = new global::Cognex.InSight.Controls.UI.Button();
            this.btnYesToAll = new global::Cognex.InSight.Controls.UI.Button();
            this.lblIcon = new global::Cognex.InSight.Controls.UI.Label();
            this.chkRemember = new global::Cognex.InSight.Controls.UI.CheckBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.pnlLayout.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDiscard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAppend)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIgnore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAbort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRetry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOkay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNoToAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnYes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnYesToAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRemember)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlLayout
            // 
            resources.ApplyResources(this.pnlLayout, "pnlLayout");
            this.pnlLayout.Controls.Add(this.pnlButtons, 2, 1);
            this.pnlLayout.Controls.Add(this.lblIcon, 0, 0);
            this.pnlLayout.Controls.Add(this.chkRemember, 0, 1);
            this.pnlLayout.Controls.Add(this.lblMessage, 1, 0);
            this.pnlLayout.Name = "pnlLayout";
            // 
            // pnlButtons
            // 
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Controls.Add(this.btnUpdate, 12, 0);
            this.pnlButtons.Controls.Add(this.btnAdd, 11, 0);
            this.pnlButtons.Controls.Add(this.btnCancel, 14, 0);
            this.pnlButtons.Controls.Add(this.btnClose, 13, 0);
            this.pnlButtons.Controls.Add(this.btnView, 10, 0);
            this.pnlButtons.Controls.Add(this.btnDiscard, 9, 0);
            this.pnlButtons.Controls.Add(this.btnAppend, 8, 0);
            this.pnlButtons.Controls.Add(this.btnIgnore, 7, 0);
            this.pnlButtons.Controls.Add(this.btnAbort, 6, 0);
            this.pnlButtons.Controls.Add(this.btnRetry, 5, 0);
            this.pnlButtons.Controls.Add(this.btnOkay, 4, 0);
            this.pnlButtons.Controls.Add(this.btnNoToAll, 3, 0);
            this.pnlButtons.Controls.Add(this.btnNo, 2, 0);
            this.pnlButtons.Controls.Add(this.btnYes, 0, 0);
            this.pnlButtons.Controls.Add(this.btnYesToAll, 1, 0);
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnUpdate
            // 
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.Name = "btnUpdate";
            // 
            // 
            // 
            this.btnUpdate.RootElement.AccessibleDescription = resources.GetString("btnUpdate.RootElement.AccessibleDescription");
            this.btnUpdate.RootElement.AccessibleName = resources.GetString("btnUpdate.RootElement.AccessibleName");
            this.btnUpdate.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnUpdate.RootElement.Alignment")));
            this.btnUpdate.RootElement.AngleTransform = ((float)(resources.GetObject("btnUpdate.RootElement.AngleTransform")));
            this.btnUpdate.RootElement.FlipText = ((bool)(resources.GetObject("btnUpdate.RootElement.FlipText")));
            this.btnUpdate.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnUpdate.RootElement.Margin")));
            this.btnUpdate.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnUpdate.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnUpdate.RootElement.Padding")));
            this.btnUpdate.RootElement.Text = resources.GetString("btnUpdate.RootElement.Text");
            this.btnUpdate.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnUpdate.RootElement.TextOrientation")));
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            // 
            // 
            // 
            this.btnAdd.RootElement.AccessibleDescription = resources.GetString("btnAdd.RootElement.AccessibleDescription");
            this.btnAdd.RootElement.AccessibleName = resources.GetString("btnAdd.RootElement.AccessibleName");
            this.btnAdd.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnAdd.RootElement.Alignment")));
            this.btnAdd.RootElement.AngleTransform = ((float)(resources.GetObject("btnAdd.RootElement.AngleTransform")));
            this.btnAdd.RootElement.FlipText = ((bool)(resources.GetObject("btnAdd.RootElement.FlipText")));
            this.btnAdd.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnAdd.RootElement.Margin")));
            this.btnAdd.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnAdd.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnAdd.RootElement.Padding")));
            this.btnAdd.RootElement.Text = resources.GetString("btnAdd.RootElement.Text");
            this.btnAdd.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnAdd.RootElement.TextOrientation")));
            // 
            // btnCancel
            // 
            this.btnCancel.CausesValidation = false;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            // 
            // 
            // 
            this.btnCancel.RootElement.AccessibleDescription = resources.GetString("btnCancel.RootElement.AccessibleDescription");
            this.btnCancel.RootElement.AccessibleName = resources.GetString("btnCancel.RootElement.AccessibleName");
            this.btnCancel.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.RootElement.Alignment")));
            this.btnCancel.RootElement.AngleTransform = ((float)(resources.GetObject("btnCancel.RootElement.AngleTransform")));
            this.btnCancel.RootElement.FlipText = ((bool)(resources.GetObject("btnCancel.RootElement.FlipText")));
            this.btnCancel.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnCancel.RootElement.Margin")));
            this.btnCancel.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnCancel.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnCancel.RootElement.Padding")));
            this.btnCancel.RootElement.Text = resources.GetString("btnCancel.RootElement.Text");
            this.btnCancel.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnCancel.RootElement.TextOrientation")));
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            // 
            // 
            // 
            this.btnClose.RootElement.AccessibleDescription = resources.GetString("btnClose.RootElement.AccessibleDescription");
            this.btnClose.RootElement.AccessibleName = resources.GetString("btnClose.RootElement.AccessibleName");
            this.btnClose.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnClose.RootElement.Alignment")));
            this.btnClose.RootElement.AngleTransform = ((float)(resources.GetObject("btnClose.RootElement.AngleTransform")));
            this.btnClose.RootElement.FlipText = ((bool)(resources.GetObject("btnClose.RootElement.FlipText")));
            this.btnClose.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnClose.RootElement.Margin")));
            this.btnClose.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnClose.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnClose.RootElement.Padding")));
            this.btnClose.RootElement.Text = resources.GetString("btnClose.RootElement.Text");
            this.btnClose.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnClose.RootElement.TextOrientation")));
            // 
            // btnView
            // 
            resources.ApplyResources(this.btnView, "btnView");
            this.btnView.Name = "btnView";
            // 
            // 
            // 
            this.btnView.RootElement.AccessibleDescription = resources.GetString("btnView.RootElement.AccessibleDescription");
            this.btnView.RootElement.AccessibleName = resources.GetString("btnView.RootElement.AccessibleName");
            this.btnView.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnView.RootElement.Alignment")));
            this.btnView.RootElement.AngleTransform = ((float)(resources.GetObject("btnView.RootElement.AngleTransform")));
            this.btnView.RootElement.FlipText = ((bool)(resources.GetObject("btnView.RootElement.FlipText")));
            this.btnView.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnView.RootElement.Margin")));
            this.btnView.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnView.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnView.RootElement.Padding")));
            this.btnView.RootElement.Text = resources.GetString("btnView.RootElement.Text");
            this.btnView.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnView.RootElement.TextOrientation")));
            // 
            // btnDiscard
            // 
            resources.ApplyResources(this.btnDiscard, "btnDiscard");
            this.btnDiscard.Name = "btnDiscard";
            // 
            // 
            // 
            this.btnDiscard.RootElement.AccessibleDescription = resources.GetString("btnDiscard.RootElement.AccessibleDescription");
            this.btnDiscard.RootElement.AccessibleName = resources.GetString("btnDiscard.RootElement.AccessibleName");
            this.btnDiscard.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnDiscard.RootElement.Alignment")));
            this.btnDiscard.RootElement.AngleTransform = ((float)(resources.GetObject("btnDiscard.RootElement.AngleTransform")));
            this.btnDiscard.RootElement.FlipText = ((bool)(resources.GetObject("btnDiscard.RootElement.FlipText")));
            this.btnDiscard.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnDiscard.RootElement.Margin")));
            this.btnDiscard.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnDiscard.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnDiscard.RootElement.Padding")));
            this.btnDiscard.RootElement.Text = resources.GetString("btnDiscard.RootElement.Text");
            this.btnDiscard.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnDiscard.RootElement.TextOrientation")));
            // 
            // btnAppend
            // 
            resources.ApplyResources(this.btnAppend, "btnAppend");
            this.btnAppend.Name = "btnAppend";
            // 
            // 
            // 
            this.btnAppend.RootElement.AccessibleDescription = resources.GetString("btnAppend.RootElement.AccessibleDescription");
            this.btnAppend.RootElement.AccessibleName = resources.GetString("btnAppend.RootElement.AccessibleName");
            this.btnAppend.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnAppend.RootElement.Alignment")));
            this.btnAppend.RootElement.AngleTransform = ((float)(resources.GetObject("btnAppend.RootElement.AngleTransform")));
            this.btnAppend.RootElement.FlipText = ((bool)(resources.GetObject("btnAppend.RootElement.FlipText")));
            this.btnAppend.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnAppend.RootElement.Margin")));
            this.btnAppend.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnAppend.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnAppend.RootElement.Padding")));
            this.btnAppend.RootElement.Text = resources.GetString("btnAppend.RootElement.Text");
            this.btnAppend.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnAppend.RootElement.TextOrientation")));
            // 
            // btnIgnore
            // 
            resources.ApplyResources(this.btnIgnore, "btnIgnore");
            this.btnIgnore.Name = "btnIgnore";
            // 
            // 
            // 
            this.btnIgnore.RootElement.AccessibleDescription = resources.GetString("btnIgnore.RootElement.AccessibleDescription");
            this.btnIgnore.RootElement.AccessibleName = resources.GetString("btnIgnore.RootElement.AccessibleName");
            this.btnIgnore.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnIgnore.RootElement.Alignment")));
            this.btnIgnore.RootElement.AngleTransform = ((float)(resources.GetObject("btnIgnore.RootElement.AngleTransform")));
            this.btnIgnore.RootElement.FlipText = ((bool)(resources.GetObject("btnIgnore.RootElement.FlipText")));
            this.btnIgnore.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnIgnore.RootElement.Margin")));
            this.btnIgnore.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnIgnore.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnIgnore.RootElement.Padding")));
            this.btnIgnore.RootElement.Text = resources.GetString("btnIgnore.RootElement.Text");
            this.btnIgnore.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnIgnore.RootElement.TextOrientation")));
            // 
            // btnAbort
            // 
            resources.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.Name = "btnAbort";
            // 
            // 
            // 
            this.btnAbort.RootElement.AccessibleDescription = resources.GetString("btnAbort.RootElement.AccessibleDescription");
            this.btnAbort.RootElement.AccessibleName = resources.GetString("btnAbort.RootElement.AccessibleName");
            this.btnAbort.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnAbort.RootElement.Alignment")));
            this.btnAbort.RootElement.AngleTransform = ((float)(resources.GetObject("btnAbort.RootElement.AngleTransform")));
            this.btnAbort.RootElement.FlipText = ((bool)(resources.GetObject("btnAbort.RootElement.FlipText")));
            this.btnAbort.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnAbort.RootElement.Margin")));
            this.btnAbort.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnAbort.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnAbort.RootElement.Padding")));
            this.btnAbort.RootElement.Text = resources.GetString("btnAbort.RootElement.Text");
            this.btnAbort.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnAbort.RootElement.TextOrientation")));
            // 
            // btnRetry
            // 
            resources.ApplyResources(this.btnRetry, "btnRetry");
            this.btnRetry.Name = "btnRetry";
            // 
            // 
            // 
            this.btnRetry.RootElement.AccessibleDescription = resources.GetString("btnRetry.RootElement.AccessibleDescription");
            this.btnRetry.RootElement.AccessibleName = resources.GetString("btnRetry.RootElement.AccessibleName");
            this.btnRetry.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRetry.RootElement.Alignment")));
            this.btnRetry.RootElement.AngleTransform = ((float)(resources.GetObject("btnRetry.RootElement.AngleTransform")));
            this.btnRetry.RootElement.FlipText = ((bool)(resources.GetObject("btnRetry.RootElement.FlipText")));
            this.btnRetry.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnRetry.RootElement.Margin")));
            this.btnRetry.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnRetry.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnRetry.RootElement.Padding")));
            this.btnRetry.RootElement.Text = resources.GetString("btnRetry.RootElement.Text");
            this.btnRetry.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnRetry.RootElement.TextOrientation")));
            // 
            // btnOkay
            // 
            resources.ApplyResources(this.btnOkay, "btnOkay");
            this.btnOkay.Name = "btnOkay";
            // 
            // 
            // 
            this.btnOkay.RootElement.AccessibleDescription = resources.GetString("btnOkay.RootElement.AccessibleDescription");
            this.btnOkay.RootElement.AccessibleName = resources.GetString("btnOkay.RootElement.AccessibleName");
            this.btnOkay.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOkay.RootElement.Alignment")));
            this.btnOkay.RootElement.AngleTransform = ((float)(resources.GetObject("btnOkay.RootElement.AngleTransform")));
            this.btnOkay.RootElement.FlipText = ((bool)(resources.GetObject("btnOkay.RootElement.FlipText")));
            this.btnOkay.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnOkay.RootElement.Margin")));
            this.btnOkay.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnOkay.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnOkay.RootElement.Padding")));
            this.btnOkay.RootElement.Text = resources.GetString("btnOkay.RootElement.Text");
            this.btnOkay.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnOkay.RootElement.TextOrientation")));
            // 
            // btnNoToAll
            // 
            resources.ApplyResources(this.btnNoToAll, "btnNoToAll");
            this.btnNoToAll.Name = "btnNoToAll";
            // 
            // 
            // 
            this.btnNoToAll.RootElement.AccessibleDescription = resources.GetString("btnNoToAll.RootElement.AccessibleDescription");
            this.btnNoToAll.RootElement.AccessibleName = resources.GetString("btnNoToAll.RootElement.AccessibleName");
            this.btnNoToAll.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnNoToAll.RootElement.Alignment")));
            this.btnNoToAll.RootElement.AngleTransform = ((float)(resources.GetObject("btnNoToAll.RootElement.AngleTransform")));
            this.btnNoToAll.RootElement.FlipText = ((bool)(resources.GetObject("btnNoToAll.RootElement.FlipText")));
            this.btnNoToAll.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnNoToAll.RootElement.Margin")));
            this.btnNoToAll.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnNoToAll.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnNoToAll.RootElement.Padding")));
            this.btnNoToAll.RootElement.Text = resources.GetString("btnNoToAll.RootElement.Text");
            this.btnNoToAll.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnNoToAll.RootElement.TextOrientation")));
            // 
            // btnNo
            // 
            resources.ApplyResources(this.btnNo, "btnNo");
            this.btnNo.Name = "btnNo";
            // 
            // 
            // 
            this.btnNo.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnNo.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnNo.RootElement.Padding")));
            // 
            // btnYes
            // 
            resources.ApplyResources(this.btnYes, "btnYes");
            this.btnYes.Name = "btnYes";
            // 
            // 
            // 
            this.btnYes.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnYes.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnYes.RootElement.Padding")));
            // 
            // btnYesToAll
            // 
            resources.ApplyResources(this.btnYesToAll, "btnYesToAll");
            this.btnYesToAll.Name = "btnYesToAll";
            // 
            // 
            // 
            this.btnYesToAll.RootElement.AccessibleDescription = resources.GetString("btnYesToAll.RootElement.AccessibleDescription");
            this.btnYesToAll.RootElement.AccessibleName = resources.GetString("btnYesToAll.RootElement.AccessibleName");
            this.btnYesToAll.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnYesToAll.RootElement.Alignment")));
            this.btnYesToAll.RootElement.AngleTransform = ((float)(resources.GetObject("btnYesToAll.RootElement.AngleTransform")));
            this.btnYesToAll.RootElement.FlipText = ((bool)(resources.GetObject("btnYesToAll.RootElement.FlipText")));
            this.btnYesToAll.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnYesToAll.RootElement.Margin")));
            this.btnYesToAll.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnYesToAll.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnYesToAll.RootElement.Padding")));
            this.btnYesToAll.RootElement.Text = resources.GetString("btnYesToAll.RootElement.Text");
            this.btnYesToAll.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnYesToAll.RootElement.TextOrientation")));
            // 
            // lblIcon
            // 
            this.lblIcon.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblIcon, "lblIcon");
            this.lblIcon.Name = "lblIcon";
            // 
            // 
            // 
            this.lblIcon.RootElement.MinSize = new System.Drawing.Size(32, 32);
            // 
            // chkRemember
            // 
            resources.ApplyResources(this.chkRemember, "chkRemember");
            this.pnlLayout.SetColumnSpan(this.chkRemember, 2);
            this.chkRemember.Name = "chkRemember";
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.pnlLayout.SetColumnSpan(this.lblMessage, 2);
            this.lblMessage.Name = "lblMessage";
            // 
            // SolmetorMessageBoxDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SolmetorMessageBoxDialog";
            // 
            // 
            // 
            this.RootElement.AccessibleDescription = resources.GetString("SolmetorMessageBoxDialog.RootElement.AccessibleDescription");
            this.RootElement.AccessibleName = resources.GetString("SolmetorMessageBoxDialog.RootElement.AccessibleName");
            this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("SolmetorMessageBoxDialog.RootElement.Alignment")));
            this.RootElement.AngleTransform = ((float)(resources.GetObject("SolmetorMessageBoxDialog.RootElement.AngleTransform")));
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.FlipText = ((bool)(resources.GetObject("SolmetorMessageBoxDialog.RootElement.FlipText")));
            this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("SolmetorMessageBoxDialog.RootElement.Margin")));
            this.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("SolmetorMessageBoxDialog.RootElement.Padding")));
            this.RootElement.Text = resources.GetString("SolmetorMessageBoxDialog.RootElement.Text");
            this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("SolmetorMessageBoxDialog.RootElement.TextOrientation")));
            this.StateBehavior = Cognex.InSight.Controls.UI.Behavior.DialogStateBehavior.OptionalSettings;
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SolmetorMessageBoxDialog_KeyPress);
            this.pnlLayout.ResumeLayout(false);
            this.pnlLayout.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.pnlButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDiscard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAppend)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnIgnore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAbort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRetry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOkay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNoToAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnYes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnYesToAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRemember)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Components of the actual form
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The icon sits at column 0, row 0, and the message at column 1, row 0, spanning two
        /// columns; the remember checkbox sits at column 0, row 1, spanning two columns, and the
        /// button row at column 2, row 1.
        /// </summary>
        private global::System.Windows.Forms.TableLayoutPanel pnlLayout;
        private global::Cognex.InSight.Controls.UI.Button btnYes;
        private global::Cognex.InSight.Controls.UI.Button btnNo;
        /// <summary>
        /// Holds the bitmap built by UpdateStandardIcon, with a minimum size of 32 by 32.
        /// </summary>
        private global::Cognex.InSight.Controls.UI.Label lblIcon;
        private global::System.Windows.Forms.Label lblMessage;
        private global::Cognex.InSight.Controls.UI.CheckBox chkRemember;
        /// <summary>
        /// On screen the columns run Yes, YesToAll, No, NoToAll, OK, Retry, Abort, Ignore, Append,
        /// Discard, View, Add, Update, Close, Cancel. That differs from mButtons, which puts Abort
        /// before Retry and Add and Update last.
        /// </summary>
        private global::System.Windows.Forms.TableLayoutPanel pnlButtons;
        private global::Cognex.InSight.Controls.UI.Button btnCancel;
        private global::Cognex.InSight.Controls.UI.Button btnClose;
        private global::Cognex.InSight.Controls.UI.Button btnView;
        private global::Cognex.InSight.Controls.UI.Button btnDiscard;
        private global::Cognex.InSight.Controls.UI.Button btnAppend;
        private global::Cognex.InSight.Controls.UI.Button btnIgnore;
        private global::Cognex.InSight.Controls.UI.Button btnAbort;
        private global::Cognex.InSight.Controls.UI.Button btnRetry;
        private global::Cognex.InSight.Controls.UI.Button btnOkay;
        private global::Cognex.InSight.Controls.UI.Button btnNoToAll;
        private global::Cognex.InSight.Controls.UI.Button btnYesToAll;
        private global::Cognex.InSight.Controls.UI.Button btnUpdate;
        private global::Cognex.InSight.Controls.UI.Button btnAdd;

        #endregion
    }
}
