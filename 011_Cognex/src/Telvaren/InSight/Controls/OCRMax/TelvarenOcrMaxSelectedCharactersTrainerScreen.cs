/*
 * A touch-screen dialog that lets the user assign a character to each OCR character result, one at
 * a time, using an on-screen keyboard or a physical one. The constructor builds the designer
 * controls and binds the OK and Cancel buttons. It then creates the controller with this screen as
 * its view and the font, and binds the character panel to the controller's trained-character data.
 * Panel selection changes are copied into the controller, and the view properties expose the arrow
 * buttons, selected index and results to it. Keyboard strips, the spacebar and backspace buttons,
 * and form key events all feed onKeyPressed, which trains the selected character and moves the
 * selection. OnResize squeezes the keyboard for heights from 425 to 479, and closing tells the
 * controller whether OK was chosen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.Telvaren;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.UserInterface;

using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.Telvaren.InSight.Controls.OCRMax
{
    /// <summary>
    /// TelvarenOcrMaxSelectedCharactersTrainerScreen shows a GUI for viewing and editing the Selected Characters trainer
    /// for trying to fix specific unreads.
    /// </summary>
    internal class TelvarenOcrMaxSelectedCharactersTrainerScreen : TelvarenScreen, ITelvarenOcrMaxSelectedCharactersTrainerView
    {

        #region TelvarenOcrMaxSelectedCharactersTrainerScreen CLASS VARIABLE(s)

        /// <summary>
        /// Created once in the constructor; every index change and every training call from this
        /// screen goes through it.
        /// </summary>
        private readonly TelvarenOcrMaxSelectedCharactersTrainerController _controller;

        /// <summary>
        /// Binds btnOK and btnCancel to this screen; it is created right after InitializeComponent,
        /// because it needs both buttons to exist.
        /// </summary>
        private TelvarenOKCancelPresenter _okCancelPresenter;
        /// <summary>
        /// OnResize compares the current size with these so it relays out only when a dimension
        /// really changes; both start at 0, so the first resize to any real size runs both layout
        /// passes.
        /// </summary>
        private int _lastHeight;
        private int _lastWidth;
        #endregion

        #region TelvarenOcrMaxSelectedCharactersTrainerScreen CONSTRUCTOR(s)
        /// <summary>
        /// TelvarenOcrMaxSelectedCharactersTrainerScreen Constructor
        /// </summary>
        public TelvarenOcrMaxSelectedCharactersTrainerScreen(OcrMaxFont ocrMaxFont)
        {
            // This must run first, because the presenter, the controller and InitializeGUI all use
            // the designer fields it assigns.
            InitializeComponent();

            _okCancelPresenter = new TelvarenOKCancelPresenter(this, btnOK, btnCancel);

            // The controller is created before InitializeGUI, because InitializeGUI reads
            // TrainCharacterDataCollection from it.
            _controller = new TelvarenOcrMaxSelectedCharactersTrainerController(this, ocrMaxFont);
            InitializeGUI();
        }

        /// <summary>
        /// Initializes some GUI things.
        /// </summary>
        private void InitializeGUI()
        {
            // The first character is selected before the SelectionChanged handler is attached
            // below, so this initial assignment is not forwarded to the controller by that
            // handler.
            characterTrainerControlPanel.SelectedIndex = 0;
            characterTrainerControlPanel.TrainedCharacters = _controller.TrainCharacterDataCollection;

            // Whenever the panel raises SelectionChanged, its current index is copied into the
            // controller, keeping the two indexes in step.
            characterTrainerControlPanel.SelectionChanged += (sender, args) =>
                {
                    _controller.SelectedCharacterIndex = characterTrainerControlPanel.SelectedIndex;
                };
        }
      
        /// <summary>
        /// Updates keyboard buttons to reflect shift state
        /// </summary>
        /// <param name="bShift"></param>
        private void SetShiftState(bool bShift)
        {
            // The button's latch is the reference state; when it already matches, nothing is
            // touched, and otherwise all four strips get the same flag so every key shows the same
            // case.
            if (btnShift.Latched != bShift)
            {
                telvarenKeyStrip1.Shift = bShift;
                telvarenKeyStrip2.Shift = bShift;
                telvarenKeyStrip3.Shift = bShift;
                telvarenKeyStrip4.Shift = bShift;

                btnShift.Latched = bShift;
            }
        }

        /// <summary>
        /// Updates keyboard buttons to reflect alt state
        /// </summary>
        /// <param name="bAlt"></param>
        private void SetAltState(bool bAlt)
        {
            // Same pattern as SetShiftState: the four strips and the Alt latch change together,
            // and only when the requested state differs.
            if (btnAlt.Latched != bAlt)
            {
                telvarenKeyStrip1.Alt = bAlt;
                telvarenKeyStrip2.Alt = bAlt;
                telvarenKeyStrip3.Alt = bAlt;
                telvarenKeyStrip4.Alt = bAlt;

                btnAlt.Latched = bAlt;
            }
        }

        /// <summary>
        /// Updates keyboard buttons to reflect caps lock state
        /// </summary>
        /// <param name="bCapsLock"></param>
        private void SetCapsLockState(bool bCapsLock)
        {
            // Same pattern again for caps lock; unlike shift, nothing in onKeyPressed clears this
            // latch after a character is typed.
            if (btnCapsLock.Latched != bCapsLock)
            {
                telvarenKeyStrip1.CapsLock = bCapsLock;
                telvarenKeyStrip2.CapsLock = bCapsLock;
                telvarenKeyStrip3.CapsLock = bCapsLock;
                telvarenKeyStrip4.CapsLock = bCapsLock;

                btnCapsLock.Latched = bCapsLock;
            }
        }

        #endregion

        #region TelvarenOcrMaxSelectedCharactersTrainerScreen ACCESSOR(s)

        /// <summary>
        /// Gets / Sets if the Next character navigation is enabled.
        /// </summary>
        public bool NextCharacterEnabled
        {
            // The right-arrow button's Enabled flag is the whole state behind this property.
            get { return btnRight.Enabled; }
            set { btnRight.Enabled = value; }
        }

        /// <summary>
        /// Gets / Sets if the previous character navigation is enabled.
        /// </summary>
        public bool PreviousCharacterEnabled
        {
            get { return btnLeft.Enabled; }
            set { btnLeft.Enabled = value; }
        }

        /// <summary>
        /// Gets / Sets the currently selected character
        /// </summary>
        public int SelectedCharacterIndex
        {
            // The panel's SelectedIndex is the only storage, so reads and writes go straight to
            // it.
            get { return characterTrainerControlPanel.SelectedIndex; }
            set { characterTrainerControlPanel.SelectedIndex = value; }
        }

        /// <summary>
        /// Gets / Sets the character results.
        /// </summary>
        public OcrMaxFont.OcrMaxResults.CharacterResult[] CharacterResults
        {
            get { return characterTrainerControlPanel.Results; }
            set { characterTrainerControlPanel.Results = value; }
        }

        #endregion

        #region TelvarenOcrMaxSelectedCharactersTrainerScreen EVENTS

        /// <summary>
        /// Event handler to a close request 
        /// </summary>
        protected override void OnClosed()
        {
            // The controller receives true only when the dialog result is OK; this happens before
            // the base close handling runs.
            _controller.OnClose(DialogResult == TelvarenDialogResult.OK);            
            base.OnClosed();
        }

        /// <summary>
        /// Event called when this TelvarenForm is resized.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Do nothing during screen construction
            if ((grpKeyboard == null && characterTrainerControlPanel == null))
                return;

            // On a width change the keyboard group is centered: for example, Width 800 and a group
            // 640 wide give Left = 80.
            if (_lastWidth != Width)
            {
                _lastWidth = Width;

                //--- x position
                // image matches form width (center it)
                grpKeyboard.Left = (int)((Width - grpKeyboard.Width) / 2);
            }

            if (Height != _lastHeight)
            {
                _lastHeight = Height;

                // The designer resource file holds each control's original size and location. Each
                // pass works from those values, not from the current ones, so repeated resizes
                // never shrink controls that were already shrunk. Every control named below needs
                // both ".Size" and ".Location" entries, or the casts fail.
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenOcrMaxSelectedCharactersTrainerScreen));
                Size originalKeyboardSize = (Size)resources.GetObject(grpKeyboard.Name + ".Size");
                Size originalControlPanelSize = (Size)resources.GetObject(characterTrainerControlPanel.Name + ".Size");

                // Adjust everything to fit w/in 480 height.
                if (425 <= Height && Height < 480)
                {
                    // The scale is how many pixels the form falls short of 480. For example,
                    // Height 450 gives scale 30 and buttonScale 12.
                    double scale = 480 - Height;
                    double buttonScale = (2.0 * scale) / 5.0;
                    int buttonOffset = 0;
                    // There are five keyboard rows. Each control in a row is made buttonScale
                    // shorter and moved up by the total height removed from the rows above it.
                    Control[][] rows = new Control[][]
                        {
                            new Control[] {telvarenKeyStrip1},
                            new Control[] {telvarenKeyStrip2},
                            new Control[] {telvarenKeyStrip3, btnCapsLock},
                            new Control[] {telvarenKeyStrip4, btnShift},
                            new Control[] {btnAlt, btnSpacebar, btnLeft, btnRight, btnBackspace}
                        };

                    foreach (Control[] row in rows)
                    {
                        foreach (Control control in row)
                        {
                            // The original values are read for each control, so the loop is
                            // correct no matter how the controls were laid out before.
                            Point originalPosition = (Point)resources.GetObject(control.Name + ".Location");
                            Size originalSize = (Size)resources.GetObject(control.Name + ".Size");

                            control.Height = originalSize.Height - (int)buttonScale;
                            control.Top = originalPosition.Y - buttonOffset;
                        }

                        // With buttonScale 12, the rows move up by 0, 12, 24, 36 and 48 pixels.
                        // Five rows 12 shorter remove 60 pixels, which matches 2 × scale.
                        buttonOffset += (int)buttonScale;
                    }

                    // The character panel gets back the scale: at Height 450 it grows by 30
                    // pixels.
                    characterTrainerControlPanel.Height = originalControlPanelSize.Height + (int)scale;

                    // Top moves down by 2 × scale while height shrinks by the same amount, so the
                    // group's bottom edge stays at the form's Height (Height − H + 60 + H − 60 =
                    // Height).
                    grpKeyboard.Top = Height - originalKeyboardSize.Height + (2 * (int)scale);
                    grpKeyboard.Height = originalKeyboardSize.Height - (2 * (int)scale);
                }
                else
                {
                    // put the key rows and the control panel back to their original layout
                    foreach (Control control in new Control[] { telvarenKeyStrip1, telvarenKeyStrip2, telvarenKeyStrip3, btnCapsLock, telvarenKeyStrip4, btnShift, btnAlt, btnSpacebar, btnLeft, btnRight, btnBackspace })
                    {
                        // Heights below 425 or of 480 and above restore every keyboard control to
                        // its designer height and position.
                        control.Height = ((Size)resources.GetObject(control.Name + ".Size")).Height;
                        control.Top = ((Point)resources.GetObject(control.Name + ".Location")).Y;
                    }
                    characterTrainerControlPanel.Height = originalControlPanelSize.Height;

                    // Even at the original size, the group stays anchored so its bottom edge meets
                    // the form's bottom edge.
                    grpKeyboard.Top = Height - originalKeyboardSize.Height;
                    grpKeyboard.Height = originalKeyboardSize.Height;
                }
            }
        }

        /// <summary>
        /// Dispose of the resources
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only on an explicit Dispose call,
            // not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();                
            }
            if (disposing)
            {
                // The character panel is disposed explicitly here, before base.Dispose runs.
                characterTrainerControlPanel.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Control Delegates

        /// <summary>
        /// Each click flips the Alt latch. An exception is logged instead of escaping the click
        /// handler, and the same pattern is used in the handlers below.
        /// </summary>
        private void btnAlt_Click(object sender, EventArgs e)
        {
            try
            {
                SetAltState(!btnAlt.Latched);
            }
            catch (Exception exception)
            {
                TelvarenApplication.LogCriticalException("btnAlt_Click", exception);
            }
        }

        private void btnCapsLock_Click(object sender, EventArgs e)
        {
            try
            {
                SetCapsLockState(!btnCapsLock.Latched);
            }
            catch (Exception exception)
            {
                TelvarenApplication.LogCriticalException("btnCapsLock_Click", exception);
            }
        }

        private void btnShift_Click(object sender, EventArgs e)
        {
            try
            {
                // Shift is also cleared automatically by onKeyPressed after each typed character,
                // so it acts as a one-shot modifier.
                SetShiftState(!btnShift.Latched);
            }
            catch (Exception exception)
            {
                TelvarenApplication.LogCriticalException(String.Empty, exception);
            }
        }

        private void btnLeft_Click(object sender, EventArgs e)
        {
            try
            {
                // The left arrow moves the selection back one character through the controller,
                // not through the panel.
                _controller.SelectedCharacterIndex--;
            }
            catch (Exception exception)
            {
                TelvarenApplication.LogCriticalException("btnLeft_Click", exception);
            }
        }

        private void btnRight_Click(object sender, EventArgs e)
        {
            try
            {
                // The right arrow moves the selection forward one character through the
                // controller.
                _controller.SelectedCharacterIndex++;
            }
            catch (Exception exception)
            {
                TelvarenApplication.LogCriticalException("btnRight_Click", exception);
            }           
        }

        /// <summary>
        /// One handler serves the key strips' KeyPressed, the spacebar and backspace Click events,
        /// and the form's KeyPress and KeyUp. Each input is classed either as navigation
        /// (bIsCharacter false) or as a character to train.
        /// </summary>
        private void onKeyPressed(object sender, EventArgs e)
        {
            try
            {
                Keys key = Keys.None;
                char ch = '\0';
                bool bIsCharacter = false;

                if (e is KeyPressEventArgs)
                {
                    // A typed character is also cast to Keys. For example, a typed '\b' (8)
                    // becomes Keys.Back and takes the backspace branch below.
                    ch = (e as KeyPressEventArgs).KeyChar.ToString()[0];
                    key = (Keys)ch;
                    SetShiftState(false);
                    bIsCharacter = true;
                }
                else if (e is KeyEventArgs)
                {
                    // KeyUp supplies only KeyData, so these inputs can reach just the navigation
                    // and Delete cases, with ch left at '\0'.
                    key = (e as KeyEventArgs).KeyData;
                }
                else if (sender is TelvarenButton)
                {
                    // A button other than the arrows and backspace supplies the first character of
                    // its Text, as btnSpacebar does.
                    TelvarenButton butSender = sender as TelvarenButton;

                    if (butSender == btnLeft)
                    {
                        key = Keys.Left;
                    }
                    else if (butSender == btnRight)
                    {
                        key = Keys.Right;
                    }
                    else if (butSender == btnBackspace)
                    {
                        // Backspace counts as a character input, with ch left at '\0', so it
                        // reaches the clearing branch below.
                        key = Keys.Back;
                        bIsCharacter = true;
                    }
                    else if (!String.IsNullOrEmpty(butSender.Text) && butSender.Text.Length > 0)
                    {
                        ch = butSender.Text[0];
                        key = (Keys)ch;
                        SetShiftState(false);
                        bIsCharacter = true;
                    }
                }
                else
                {
                    // Any other sender or argument type is ignored.
                    return; // do nothing
                }


                // Handle key press:
                if (bIsCharacter == false)
                {
                    // KeyData includes modifier bits, so a modified key such as Shift+Left matches
                    // no case and does nothing.
                    switch (key)
                    {
                        // Left or Right key is pressed, move to the next character
                        case Keys.Left:

                            _controller.SelectedCharacterIndex--;                            
                            break;

                        case Keys.Right:
                            _controller.SelectedCharacterIndex++;

                            break;

                        // Delete
                        case Keys.Delete:
                            // On this path ch is always '\0', so Delete clears the selected
                            // character's training without moving the selection.
                            _controller.TrainSelectedCharacter(ch == ' ' ? '\0' : ch);                            
                            break;
                    }
                }
                else
                {
                    // Backspace Key: delete the training, and move to previous character
                    if (key == Keys.Back)
                    {
                        // The current character's training is cleared first, and then the
                        // selection steps back.
                        _controller.TrainSelectedCharacter('\0');
                        _controller.SelectedCharacterIndex--;                        
                    }
                    else if (ch != '\0')
                    {
                        // A space trains '\0', the same value backspace uses. Typing 'A' trains
                        // 'A' on the selected character and then advances to the next one.
                        _controller.TrainSelectedCharacter(ch == ' ' ? '\0' : ch);                        
                        _controller.SelectedCharacterIndex++;
                    }
                }
            }
            catch (Exception exception)
            {
                TelvarenApplication.LogCriticalException("SendMyKey", exception);
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer fields follow; the layout code in OnResize refers to these controls by their
        /// Name values, which match the resource keys.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TelvarenButton btnOK;
        private TelvarenButton btnCancel;
        private TelvarenGroupBox grpKeyboard;
        private TelvarenKeyStrip telvarenKeyStrip1;
        private TelvarenKeyStrip telvarenKeyStrip2;
        private TelvarenKeyStrip telvarenKeyStrip3;
        private TelvarenKeyStrip telvarenKeyStrip4;
        private TelvarenButton btnRight;
        private TelvarenButton btnLeft;
        private TelvarenButton btnAlt;
        private TelvarenButton btnSpacebar;
        private TelvarenButton btnShift;
        private TelvarenButton btnCapsLock;
        private TelvarenButton btnBackspace;
        private TelvarenLabel lblTitle;
        /// <summary>
        /// This panel shows the character results and the trained characters; its SelectedIndex is
        /// the value the view exposes as SelectedCharacterIndex.
        /// </summary>
        private TelvarenOcrMaxCharacterTrainerControlPanel characterTrainerControlPanel;

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenOcrMaxSelectedCharactersTrainerScreen));
            this.btnOK = new TelvarenButton();
            this.btnCancel = new TelvarenButton();
            this.grpKeyboard = new TelvarenGroupBox();
            this.telvarenKeyStrip1 = new TelvarenKeyStrip();
            this.telvarenKeyStrip2 = new TelvarenKeyStrip();
            this.telvarenKeyStrip3 = new TelvarenKeyStrip();
            this.telvarenKeyStrip4 = new TelvarenKeyStrip();
            this.btnRight = new TelvarenButton();
            this.btnLeft = new TelvarenButton();
            this.btnAlt = new TelvarenButton();
            this.btnSpacebar = new TelvarenButton();
            this.btnShift = new TelvarenButton();
            this.btnCapsLock = new TelvarenButton();
            this.btnBackspace = new TelvarenButton();
            this.lblTitle = new TelvarenLabel();
            this.characterTrainerControlPanel = new TelvarenOcrMaxCharacterTrainerControlPanel();
            this.grpKeyboard.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackColor = Color.FromArgb(73, 80, 89);
            this.btnOK.TelvarenDisabledImage = null;
            this.btnOK.DisabledImage = null;
            this.btnOK.Image = Resources.CheckMark;
            this.btnOK.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnOK.LatchColor = Color.FromArgb(0, 128, 0);
            this.btnOK.Latched = false;
            this.btnOK.Name = "btnOK";
            this.btnOK.Pushed = false;
            this.btnOK.PushedBackgroundImage = null;
            this.btnOK.TextAlign = TelvarenAlignment.MiddleCenter;
            this.btnOK.TextDecoration.DropShadow = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = Color.FromArgb(73, 80, 89);
            this.btnCancel.TelvarenDisabledImage = null;
            this.btnCancel.DisabledImage = null;
            this.btnCancel.Image = Resources.XMark;
            this.btnCancel.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnCancel.LatchColor = Color.FromArgb(0, 128, 0);
            this.btnCancel.Latched = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = TelvarenAlignment.MiddleCenter;
            this.btnCancel.TextDecoration.DropShadow = true;
            // 
            // grpKeyboard
            // 
            resources.ApplyResources(this.grpKeyboard, "grpKeyboard");
            this.grpKeyboard.BackColor = Color.FromArgb(64, 64, 64);
            this.grpKeyboard.Controls.Add(this.telvarenKeyStrip1);
            this.grpKeyboard.Controls.Add(this.telvarenKeyStrip2);
            this.grpKeyboard.Controls.Add(this.telvarenKeyStrip3);
            this.grpKeyboard.Controls.Add(this.telvarenKeyStrip4);
            this.grpKeyboard.Controls.Add(this.btnRight);
            this.grpKeyboard.Controls.Add(this.btnLeft);
            this.grpKeyboard.Controls.Add(this.btnAlt);
            this.grpKeyboard.Controls.Add(this.btnSpacebar);
            this.grpKeyboard.Controls.Add(this.btnShift);
            this.grpKeyboard.Controls.Add(this.btnCapsLock);
            this.grpKeyboard.Controls.Add(this.btnBackspace);
            this.grpKeyboard.ImageAlign = TelvarenAlignment.MiddleLeft;
            this.grpKeyboard.Name = "grpKeyboard";
            this.grpKeyboard.TextAlign = TelvarenAlignment.TopLeft;
            // 
            // telvarenKeyStrip1
            // 
            this.telvarenKeyStrip1.Alt = false;
            resources.ApplyResources(this.telvarenKeyStrip1, "telvarenKeyStrip1");
            this.telvarenKeyStrip1.BackColor = Color.Transparent;
            this.telvarenKeyStrip1.Border.IndentSize = 0;
            this.telvarenKeyStrip1.Border.Margin = 3;
            this.telvarenKeyStrip1.ButtonColor = Color.FromArgb(90, 98, 119);
            this.telvarenKeyStrip1.CapsLock = false;
            this.telvarenKeyStrip1.ForeColor = Color.LightGoldenrodYellow;
            this.telvarenKeyStrip1.ImageAlign = TelvarenAlignment.MiddleLeft;
            this.telvarenKeyStrip1.Name = "telvarenKeyStrip1";
            this.telvarenKeyStrip1.Shift = false;
            this.telvarenKeyStrip1.TextAlign = TelvarenAlignment.MiddleCenter;
            this.telvarenKeyStrip1.TextDecoration.DropShadow = true;
            this.telvarenKeyStrip1.TextEx = null;
            this.telvarenKeyStrip1.KeyPressed += new EventHandler(this.onKeyPressed);
            // 
            // telvarenKeyStrip2
            // 
            this.telvarenKeyStrip2.Alt = false;
            resources.ApplyResources(this.telvarenKeyStrip2, "telvarenKeyStrip2");
            this.telvarenKeyStrip2.BackColor = Color.Transparent;
            this.telvarenKeyStrip2.Border.IndentSize = 0;
            this.telvarenKeyStrip2.Border.Margin = 3;
            this.telvarenKeyStrip2.ButtonColor = Color.FromArgb(90, 98, 119);
            this.telvarenKeyStrip2.CapsLock = false;
            this.telvarenKeyStrip2.ForeColor = Color.LightGoldenrodYellow;
            this.telvarenKeyStrip2.ImageAlign = TelvarenAlignment.MiddleLeft;
            this.telvarenKeyStrip2.Name = "telvarenKeyStrip2";
            this.telvarenKeyStrip2.Shift = false;
            this.telvarenKeyStrip2.TextAlign = TelvarenAlignment.MiddleCenter;
            this.telvarenKeyStrip2.TextDecoration.DropShadow = true;
            this.telvarenKeyStrip2.TextEx = null;
            this.telvarenKeyStrip2.KeyPressed += new EventHandler(this.onKeyPressed);
            // 
            // telvarenKeyStrip3
            // 
            this.telvarenKeyStrip3.Alt = false;
            resources.ApplyResources(this.telvarenKeyStrip3, "telvarenKeyStrip3");
            this.telvarenKeyStrip3.BackColor = Color.Transparent;
            this.telvarenKeyStrip3.Border.IndentSize = 0;
            this.telvarenKeyStrip3.Border.Margin = 3;
            this.telvarenKeyStrip3.ButtonColor = Color.FromArgb(90, 98, 119);
            this.telvarenKeyStrip3.CapsLock = false;
            this.telvarenKeyStrip3.ForeColor = Color.LightGoldenrodYellow;
            this.telvarenKeyStrip3.ImageAlign = TelvarenAlignment.MiddleLeft;
            this.telvarenKeyStrip3.Name = "telvarenKeyStrip3";
            this.telvarenKeyStrip3.Shift = false;
            this.telvarenKeyStrip3.TextAlign = TelvarenAlignment.MiddleCenter;
            this.telvarenKeyStrip3.TextDecoration.DropShadow = true;
            this.telvarenKeyStrip3.TextEx = null;
            this.telvarenKeyStrip3.KeyPressed += new EventHandler(this.onKeyPressed);
            // 
            // telvarenKeyStrip4
            // 
            this.telvarenKeyStrip4.Alt = false;
            resources.ApplyResources(this.telvarenKeyStrip4, "telvarenKeyStrip4");
            this.telvarenKeyStrip4.BackColor = Color.Transparent;
            this.telvarenKeyStrip4.Border.IndentSize = 0;
            this.telvarenKeyStrip4.Border.Margin = 3;
            this.telvarenKeyStrip4.ButtonColor = Color.FromArgb(90, 98, 119);
            this.telvarenKeyStrip4.CapsLock = false;
            this.telvarenKeyStrip4.ForeColor = Color.LightGoldenrodYellow;
            this.telvarenKeyStrip4.ImageAlign = TelvarenAlignment.MiddleLeft;
            this.telvarenKeyStrip4.Name = "telvarenKeyStrip4";
            this.telvarenKeyStrip4.Shift = false;
            this.telvarenKeyStrip4.TextAlign = TelvarenAlignment.MiddleCenter;
            this.telvarenKeyStrip4.TextDecoration.DropShadow = true;
            this.telvarenKeyStrip4.TextEx = null;
            this.telvarenKeyStrip4.KeyPressed += new EventHandler(this.onKeyPressed);
            // 
            // btnRight
            // 
            resources.ApplyResources(this.btnRight, "btnRight");
            this.btnRight.BackColor = Color.Gray;
            this.btnRight.Border.IndentSize = 0;
            this.btnRight.Border.Margin = 0;
            this.btnRight.TelvarenDisabledImage = null;
            this.btnRight.DisabledForeColor = Color.Gray;
            this.btnRight.DisabledImage = null;
            this.btnRight.ForeColor = Color.LightGoldenrodYellow;
            this.btnRight.Image = Resources.arrowRight;
            this.btnRight.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnRight.LatchColor = Color.FromArgb(0, 128, 0);
            this.btnRight.Latched = false;
            this.btnRight.Name = "btnRight";
            this.btnRight.Pushed = false;
            this.btnRight.PushedBackgroundImage = null;
            this.btnRight.TextAlign = TelvarenAlignment.MiddleCenter;
            this.btnRight.TextDecoration.DropShadow = true;
            this.btnRight.Click += new EventHandler(this.btnRight_Click);
            // 
            // btnLeft
            // 
            resources.ApplyResources(this.btnLeft, "btnLeft");
            this.btnLeft.BackColor = Color.Gray;
            this.btnLeft.Border.IndentSize = 0;
            this.btnLeft.Border.Margin = 0;
            this.btnLeft.TelvarenDisabledImage = null;
            this.btnLeft.DisabledForeColor = Color.Gray;
            this.btnLeft.DisabledImage = null;
            this.btnLeft.ForeColor = Color.LightGoldenrodYellow;
            this.btnLeft.Image = Resources.arrowLeft;
            this.btnLeft.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnLeft.LatchColor = Color.FromArgb(0, 128, 0);
            this.btnLeft.Latched = false;
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Pushed = false;
            this.btnLeft.PushedBackgroundImage = null;
            this.btnLeft.TextAlign = TelvarenAlignment.MiddleCenter;
            this.btnLeft.TextDecoration.DropShadow = true;
            this.btnLeft.Click += new EventHandler(this.btnLeft_Click);
            // 
            // btnAlt
            // 
            this.btnAlt.BackColor = Color.Gray;
            this.btnAlt.Border.IndentSize = 0;
            this.btnAlt.Border.Margin = 0;
            this.btnAlt.TelvarenButtonImage = null;
            this.btnAlt.TelvarenDisabledImage = null;
            this.btnAlt.DisabledForeColor = Color.Gray;
            this.btnAlt.DisabledImage = null;
            resources.ApplyResources(this.btnAlt, "btnAlt");
            this.btnAlt.ForeColor = Color.LightGoldenrodYellow;
            this.btnAlt.Image = null;
            this.btnAlt.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnAlt.LatchColor = Color.FromArgb(83, 119, 86);
            this.btnAlt.Latched = false;
            this.btnAlt.Name = "btnAlt";
            this.btnAlt.Pushed = false;
            this.btnAlt.PushedBackgroundImage = null;
            this.btnAlt.TextAlign = TelvarenAlignment.MiddleCenter;
            this.btnAlt.TextDecoration.DropShadow = true;
            this.btnAlt.Click += new EventHandler(this.btnAlt_Click);
            // 
            // btnSpacebar
            // 
            resources.ApplyResources(this.btnSpacebar, "btnSpacebar");
            this.btnSpacebar.BackColor = Color.FromArgb(90, 98, 119);
            this.btnSpacebar.Border.IndentSize = 0;
            this.btnSpacebar.Border.Margin = 0;
            this.btnSpacebar.TelvarenButtonImage = null;
            this.btnSpacebar.TelvarenDisabledImage = null;
            this.btnSpacebar.DisabledForeColor = Color.Gray;
            this.btnSpacebar.DisabledImage = null;
            this.btnSpacebar.ForeColor = Color.LightGoldenrodYellow;
            this.btnSpacebar.Image = null;
            this.btnSpacebar.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnSpacebar.LatchColor = Color.FromArgb(0, 128, 0);
            this.btnSpacebar.Latched = false;
            this.btnSpacebar.Name = "btnSpacebar";
            this.btnSpacebar.Pushed = false;
            this.btnSpacebar.PushedBackgroundImage = null;
            this.btnSpacebar.TextAlign = TelvarenAlignment.MiddleCenter;
            this.btnSpacebar.TextDecoration.DropShadow = true;
            this.btnSpacebar.Click += new EventHandler(this.onKeyPressed);
            // 
            // btnShift
            // 
            this.btnShift.BackColor = Color.Gray;
            this.btnShift.Border.IndentSize = 0;
            this.btnShift.Border.Margin = 0;
            this.btnShift.TelvarenButtonImage = null;
            this.btnShift.TelvarenDisabledImage = null;
            this.btnShift.DisabledForeColor = Color.Gray;
            this.btnShift.DisabledImage = null;
            resources.ApplyResources(this.btnShift, "btnShift");
            this.btnShift.ForeColor = Color.LightGoldenrodYellow;
            this.btnShift.Image = null;
            this.btnShift.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnShift.LatchColor = Color.FromArgb(83, 119, 86);
            this.btnShift.Latched = false;
            this.btnShift.Name = "btnShift";
            this.btnShift.Pushed = false;
            this.btnShift.PushedBackgroundImage = null;
            this.btnShift.TextAlign = TelvarenAlignment.MiddleCenter;
            this.btnShift.TextDecoration.DropShadow = true;
            this.btnShift.Click += new EventHandler(this.btnShift_Click);
            // 
            // btnCapsLock
            // 
            this.btnCapsLock.BackColor = Color.Gray;
            this.btnCapsLock.Border.IndentSize = 0;
            this.btnCapsLock.Border.Margin = 0;
            this.btnCapsLock.TelvarenButtonImage = null;
            this.btnCapsLock.TelvarenDisabledImage = null;
            this.btnCapsLock.DisabledForeColor = Color.Gray;
            this.btnCapsLock.DisabledImage = null;
            resources.ApplyResources(this.btnCapsLock, "btnCapsLock");
            this.btnCapsLock.ForeColor = Color.LightGoldenrodYellow;
            this.btnCapsLock.Image = null;
            this.btnCapsLock.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnCapsLock.LatchColor = Color.FromArgb(83, 119, 86);
            this.btnCapsLock.Latched = false;
            this.btnCapsLock.Name = "btnCapsLock";
            this.btnCapsLock.Pushed = false;
            this.btnCapsLock.PushedBackgroundImage = null;
            this.btnCapsLock.TextAlign = TelvarenAlignment.MiddleCenter;
            this.btnCapsLock.TextDecoration.DropShadow = true;
            this.btnCapsLock.Click += new EventHandler(this.btnCapsLock_Click);
            // 
            // btnBackspace
            // 
            resources.ApplyResources(this.btnBackspace, "btnBackspace");
            this.btnBackspace.BackColor = Color.Gray;
            this.btnBackspace.Border.IndentSize = 0;
            this.btnBackspace.Border.Margin = 0;
            this.btnBackspace.TelvarenButtonImage = null;
            this.btnBackspace.TelvarenDisabledImage = null;
            this.btnBackspace.DisabledForeColor = Color.Gray;
            this.btnBackspace.DisabledImage = null;
            this.btnBackspace.ForeColor = Color.LightGoldenrodYellow;
            this.btnBackspace.Image = null;
            this.btnBackspace.ImageAlign = TelvarenAlignment.MiddleCenter;
            this.btnBackspace.LatchColor = Color.FromArgb(0, 128, 0);
            this.btnBackspace.Latched = false;
            this.btnBackspace.Name = "btnBackspace";
            this.btnBackspace.Pushed = false;
            this.btnBackspace.PushedBackgroundImage = null;
            this.btnBackspace.TextAlign = TelvarenAlignment.MiddleCenter;
            this.btnBackspace.TextDecoration.DropShadow = true;
            this.btnBackspace.Click += new EventHandler(this.onKeyPressed);
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = Color.Transparent;
            this.lblTitle.Border.Effect = TelvarenBorderEffect.None;
            this.lblTitle.Border.IndentSize = 0;
            this.lblTitle.Border.Margin = 0;
            this.lblTitle.Border.Shape = TelvarenBorderShape.Rectangle;
            this.lblTitle.Border.Size = 0;
            this.lblTitle.TelvarenImage = null;
            this.lblTitle.ForeColor = Color.LightGoldenrodYellow;
            this.lblTitle.Image = null;
            this.lblTitle.ImageAlign = TelvarenAlignment.MiddleLeft;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabStop = false;
            this.lblTitle.TextAlign = TelvarenAlignment.MiddleCenter;
            this.lblTitle.TextDecoration.DropShadow = true;
            // 
            // characterTrainerControlPanel
            // 
            resources.ApplyResources(this.characterTrainerControlPanel, "characterTrainerControlPanel");
            this.characterTrainerControlPanel.BackColor = Color.Gray;
            this.characterTrainerControlPanel.ImageAlign = TelvarenAlignment.MiddleLeft;
            this.characterTrainerControlPanel.Name = "characterTrainerControlPanel";
            this.characterTrainerControlPanel.Results = new OcrMaxFont.OcrMaxResults.CharacterResult[0];
            this.characterTrainerControlPanel.SelectedIndex = 0;
            this.characterTrainerControlPanel.TextAlign = TelvarenAlignment.TopLeft;
            // 
            // TelvarenOcrMaxSelectedCharactersTrainerScreen
            // 
            this.BackgroundImage = Resources.DiamondPlate;
            this.Controls.Add(this.characterTrainerControlPanel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.grpKeyboard);
            resources.ApplyResources(this, "$this");
            this.Name = "TelvarenOcrMaxSelectedCharactersTrainerScreen";
            this.KeyPress += new KeyPressEventHandler(this.onKeyPressed);
            this.KeyUp += new KeyEventHandler(this.onKeyPressed);
            this.grpKeyboard.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
