/*
 * Runs a touch-screen dialog that lets a user assign a character to each result in a list of
 * character results. Typed keys, on-screen key strips and arrow buttons all pass through one
 * handler, onKeyPressed, which trains the selected result through the controller and then moves
 * the selection. The controller is built with this screen as its view and keeps the trained data.
 * The selection index flows both ways between the control panel and the controller. OnResize
 * rebuilds the keyboard layout from the original designer sizes, and OnClosed tells the controller
 * whether the dialog closed with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.InSight.Controls.OCRMax
{
    /// <summary>
    /// Implements the view interface, so the controller can read and set the arrow enablement, the
    /// selection and the results through the public properties below.
    /// </summary>
    internal class TelvarenOcrMaxSelectedCharactersTrainerScreen : TelvarenScreen, ITelvarenOcrMaxSelectedCharactersTrainerView
    {
        #region private variables
        /// <summary>
        /// Set once in the constructor; every training and navigation request goes through it.
        /// </summary>
        private readonly TelvarenOcrMaxSelectedCharactersTrainerController _controller;
        private TelvarenOKCancelPresenter _okCancelPresenter;
        /// <summary>
        /// Last width and height seen by OnResize, so the layout is redone only when that dimension
        /// actually changes; both start at 0, so the first non-zero size always triggers a layout.
        /// </summary>
        private int _lastHeight;
        private int _lastWidth;
        #endregion

        #region public Methods and Properties

        /// <summary>
        /// The order matters: InitializeComponent must create the controls before the presenter and
        /// the controller use them, and the controller must exist before InitializeGUI reads its
        /// TrainCharacterDataCollection.
        /// </summary>
        public TelvarenOcrMaxSelectedCharactersTrainerScreen(Cognex.InSight.Internal.OcrMaxFont ocrMaxFont)
        {
            InitializeComponent();
            _okCancelPresenter = new TelvarenOKCancelPresenter(this, btnOK, btnCancel);
            _controller = new TelvarenOcrMaxSelectedCharactersTrainerController(this, ocrMaxFont);
            InitializeGUI();
        }

        /// <summary>
        /// Maps directly onto the enabled state of the right and left arrow buttons.
        /// </summary>
        public bool NextCharacterEnabled
        {
            get { return btnRight.Enabled; }
            set { btnRight.Enabled = value; }
        }
        public bool PreviousCharacterEnabled
        {
            get { return btnLeft.Enabled; }
            set { btnLeft.Enabled = value; }
        }
        public int SelectedCharacterIndex
        {
            get { return characterTrainerControlPanel.SelectedIndex; }
            set { characterTrainerControlPanel.SelectedIndex = value; }
        }

        public Cognex.InSight.Internal.OcrMaxFont.OcrMaxResults.CharacterResult[] CharacterResults
        {
            get { return characterTrainerControlPanel.Results; }
            set { characterTrainerControlPanel.Results = value; }
        }
        #endregion

        #region private Methods

        /// <summary>
        /// Starts the selection at 0, gives the panel the controller's trained-character
        /// collection, and forwards selections made on the panel back to the controller so both
        /// hold the same index.
        /// </summary>
        private void InitializeGUI()
        {
            characterTrainerControlPanel.SelectedIndex = 0;
            characterTrainerControlPanel.TrainedCharacters = _controller.TrainCharacterDataCollection;
            characterTrainerControlPanel.SelectionChanged += (sender, args) =>
            {
                _controller.SelectedCharacterIndex = characterTrainerControlPanel.SelectedIndex;
            };
        }

        /// <summary>
        /// Acts only when the requested state differs from the latch, and then pushes it to all
        /// four key strips and the button together so they stay in step; SetAltState and
        /// SetCapsLockState follow the same pattern.
        /// </summary>
        private void SetShiftState(bool bShift)
        {
            if (btnShift.Latched != bShift)
            {
                telvarenKeyStrip1.Shift = bShift;
                telvarenKeyStrip2.Shift = bShift;
                telvarenKeyStrip3.Shift = bShift;
                telvarenKeyStrip4.Shift = bShift;
                btnShift.Latched = bShift;
            }
        }

        private void SetAltState(bool bAlt)
        {
            if (btnAlt.Latched != bAlt)
            {
                telvarenKeyStrip1.Alt = bAlt;
                telvarenKeyStrip2.Alt = bAlt;
                telvarenKeyStrip3.Alt = bAlt;
                telvarenKeyStrip4.Alt = bAlt;
                btnAlt.Latched = bAlt;
            }
        }

        private void SetCapsLockState(bool bCapsLock)
        {
            if (btnCapsLock.Latched != bCapsLock)
            {
                telvarenKeyStrip1.CapsLock = bCapsLock;
                telvarenKeyStrip2.CapsLock = bCapsLock;
                telvarenKeyStrip3.CapsLock = bCapsLock;
                telvarenKeyStrip4.CapsLock = bCapsLock;
                btnCapsLock.Latched = bCapsLock;
            }
        }

        /// <summary>
        /// Each modifier button toggles its own latched state; exceptions are logged instead of
        /// escaping the click event.
        /// </summary>
        private void btnAlt_Click(object sender, EventArgs e)
        {
            try
            {
                SetAltState(!btnAlt.Latched);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnAlt_Click", ex);
            }
        }

        private void btnCapsLock_Click(object sender, EventArgs e)
        {
            try
            {
                SetCapsLockState(!btnCapsLock.Latched);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnCapsLock_Click", ex);
            }
        }

        private void btnShift_Click(object sender, EventArgs e)
        {
            try
            {
                SetShiftState(!btnShift.Latched);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException(string.Empty, ex);
            }
        }

        /// <summary>
        /// The arrow buttons only step the controller's index by one; keeping the index in range is
        /// left to the controller.
        /// </summary>
        private void btnLeft_Click(object sender, EventArgs e)
        {
            try
            {
                _controller.SelectedCharacterIndex -= 1;
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnLeft_Click", ex);
            }
        }

        private void btnRight_Click(object sender, EventArgs e)
        {
            try
            {
                _controller.SelectedCharacterIndex += 1;
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnRight_Click", ex);
            }
        }

        /// <summary>
        /// Turns three kinds of input into keyCode, keyChar and isCharacter, then dispatches on
        /// them: KeyPressEventArgs carries a typed character, KeyEventArgs carries a key from
        /// KeyUp, and a plain EventArgs from a TelvarenButton is mapped by which button sent it.
        /// </summary>
        private void onKeyPressed(object sender, EventArgs e)
        {
            try
            {
                Keys keyCode = Keys.None;
                char keyChar = '\0';
                bool isCharacter = false;

                if (e is KeyPressEventArgs)
                {
                    keyChar = ((KeyPressEventArgs)e).KeyChar;
                    // A typed character is cast to Keys, so the backspace character 8 becomes
                    // Keys.Back and takes the Backspace branch below. Shift is released after each
                    // character, so it acts for one key only.
                    keyCode = (Keys)keyChar;
                    SetShiftState(false);
                    isCharacter = true;
                }
                else if (e is KeyEventArgs)
                {
                    // KeyData includes modifier bits, so for example Shift+Left does not match
                    // Keys.Left in the switch and is ignored.
                    keyCode = ((KeyEventArgs)e).KeyData;
                }
                else if (sender is TelvarenButton)
                {
                    TelvarenButton button = sender as TelvarenButton;
                    if (button == btnLeft)
                    {
                        keyCode = Keys.Left;
                    }
                    else if (button == btnRight)
                    {
                        keyCode = Keys.Right;
                    }
                    else if (button == btnBackspace)
                    {
                        keyCode = Keys.Back;
                        isCharacter = true;
                    }
                    else if (!string.IsNullOrEmpty(button.Text))
                    {
                        // Any other button counts as typing the first character of its text; a
                        // button with empty text leaves keyChar at '\0' and so does nothing.
                        keyChar = button.Text[0];
                        keyCode = (Keys)keyChar;
                        isCharacter = true;
                    }
                }
                else
                {
                    // Senders and argument types not listed above are ignored.
                    return;
                }

                if (!isCharacter)
                {
                    // Only Left, Right and Delete act here. On this path keyChar is still '\0', so
                    // Delete trains '\0', which clears the selected result without moving the
                    // selection.
                    switch (keyCode)
                    {
                        case Keys.Left:
                            _controller.SelectedCharacterIndex -= 1;
                            break;
                        case Keys.Right:
                            _controller.SelectedCharacterIndex += 1;
                            break;
                        case Keys.Delete:
                            _controller.TrainSelectedCharacter(keyChar == ' ' ? '\0' : keyChar);
                            break;
                    }
                }
                else if (keyCode == Keys.Back)
                {
                    // Backspace clears the current result first and then steps back one, so
                    // repeated presses clear the results one after another from right to left.
                    _controller.TrainSelectedCharacter('\0');
                    _controller.SelectedCharacterIndex -= 1;
                }
                else if (keyChar != '\0')
                {
                    // a space clears the trained character
                    _controller.TrainSelectedCharacter(keyChar == ' ' ? '\0' : keyChar);
                    // Training is followed by a move forward, so typing 'A' with index 2 selected
                    // trains index 2 with 'A' and then selects index 3.
                    _controller.SelectedCharacterIndex += 1;
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("SendMyKey", ex);
            }
        }
        #endregion

        protected override void OnClosed()
        {
            // Reports whether the dialog closed with OK before the base close runs.
            _controller.OnClose(DialogResult == TelvarenDialogResult.OK);
            base.OnClosed();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // if resizing before finished initialzing
            if ((this.grpKeyboard == null) && (this.characterTrainerControlPanel == null))
                return;

            // make sure the width is centered
            if (_lastWidth != this.Width)
            {
                _lastWidth = this.Width;
                // Keeps the keyboard group box centred across the screen width.
                this.grpKeyboard.Left = (this.Width - this.grpKeyboard.Width) / 2;
            }

            // size keyboard for small screens
            if (this.Height != _lastHeight)
            {
                _lastHeight = this.Height;
                // Original sizes and locations are read from the designer resources, so every
                // layout starts from the same base values and repeated resizes do not add up.
                System.ComponentModel.ComponentResourceManager rm = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenOcrMaxSelectedCharactersTrainerScreen));
                Size sizeKeyBoard = (Size)rm.GetObject(grpKeyboard.Name + ".Size");
                Size sizeControlPanel = (Size)rm.GetObject(characterTrainerControlPanel.Name + ".Size"); 
                // Only heights from 425 up to, but not including, 480 get the compact layout; any
                // other height restores the original one.
                if ((425 <= this.Height) && (this.Height < 480))
                {
                    // smaller screen, we need to do resize some of the controls in the group box
                    int shortFallHeight = 480 - this.Height;
                    // Each of the five key rows loses 2/5 of the shortfall. Example: at height 450
                    // the shortfall is 30 and keyHeightDiff is 12, so the rows shift up by 0, 12,
                    // 24, 36 and 48 and the keys shrink by 60 in total. The integer division
                    // truncates, so a shortfall of 7 gives 2 per row.
                    int keyHeightDiff = (2 * shortFallHeight) / 5;
                    int healthAdjust = 0;
                    Control[][] controlRows = new Control[][] { 
                        new Control[] {telvarenKeyStrip1},
                        new Control[] {telvarenKeyStrip2},
                        new Control[] {telvarenKeyStrip3, btnCapsLock}, 
                        new Control[] {telvarenKeyStrip4, btnShift},
                        new Control[] {btnAlt, btnSpacebar, btnLeft, btnRight, btnBackspace}
                    };
                    for (int index = 0; index < controlRows.Length; index++)
                    {
                        Control[] controls = controlRows[index];
                        foreach (Control control in controls)
                        {
                            Point location = (Point)rm.GetObject(control.Name + ".Location");
                            Size size = (Size)rm.GetObject(control.Name + ".Size");
                            control.Height = size.Height - keyHeightDiff;
                            control.Top = location.Y - healthAdjust;
                        }
                        // Each row moves up by the total height lost in the rows above it.
                        healthAdjust += keyHeightDiff;
                    }

                    // resize the control panel over training
                    characterTrainerControlPanel.Height = sizeControlPanel.Height + shortFallHeight;

                    // move group box up
                    this.grpKeyboard.Top = this.Height - sizeKeyBoard.Height + (2 * shortFallHeight);
                    // The group box shrinks by twice the shortfall, and its top moves down by the
                    // same amount, so its bottom stays at the window bottom. For example, with a
                    // shortfall of 30: top = 450 − original + 60 and height = original − 60. The
                    // control panel above it grows by the shortfall.
                    this.grpKeyboard.Height = sizeKeyBoard.Height - (2 * shortFallHeight);
                }
                else
                {
                    // put the key rows and the control panel back to their original layout
                    foreach (Control control in new Control[] { telvarenKeyStrip1, telvarenKeyStrip2, telvarenKeyStrip3, btnCapsLock, telvarenKeyStrip4, btnShift, btnAlt, btnSpacebar, btnLeft, btnRight, btnBackspace })
                    {
                        // The original height and top are restored for each key control, which
                        // undoes any earlier compact layout.
                        control.Height = ((Size)rm.GetObject(control.Name + ".Size")).Height;
                        control.Top = ((Point)rm.GetObject(control.Name + ".Location")).Y;
                    }
                    characterTrainerControlPanel.Height = sizeControlPanel.Height;

                    // move group box back to its original spot
                    this.grpKeyboard.Top = this.Height - sizeKeyBoard.Height;
                    this.grpKeyboard.Height = sizeKeyBoard.Height;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // The character panel is disposed explicitly when disposing, in addition to the
                // designer container.
                this.characterTrainerControlPanel.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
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
        private TelvarenOcrMaxCharacterTrainerControlPanel characterTrainerControlPanel;

        /// <summary>
        /// Builds and styles the controls from the localized resources. It wires the four key
        /// strips, the spacebar, the backspace button and the screen's KeyPress and KeyUp events to
        /// onKeyPressed. The arrow and modifier buttons get their own click handlers.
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
            this.grpKeyboard.ImageAlign = TelvarenAlignment.MiddleRight;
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
            this.telvarenKeyStrip1.ImageAlign = TelvarenAlignment.MiddleRight;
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
            this.telvarenKeyStrip2.ImageAlign = TelvarenAlignment.MiddleRight;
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
            this.telvarenKeyStrip3.ImageAlign = TelvarenAlignment.MiddleRight;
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
            this.telvarenKeyStrip4.ImageAlign = TelvarenAlignment.MiddleRight;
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
            this.lblTitle.ImageAlign = TelvarenAlignment.MiddleRight;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabStop = false;
            this.lblTitle.TextAlign = TelvarenAlignment.MiddleCenter;
            this.lblTitle.TextDecoration.DropShadow = true;
            // 
            // characterTrainerControlPanel
            // 
            resources.ApplyResources(this.characterTrainerControlPanel, "characterTrainerControlPanel");
            this.characterTrainerControlPanel.BackColor = Color.Gray;
            this.characterTrainerControlPanel.ImageAlign = TelvarenAlignment.MiddleRight;
            this.characterTrainerControlPanel.Name = "characterTrainerControlPanel";
            this.characterTrainerControlPanel.Results = new Cognex.InSight.Internal.OcrMaxFont.OcrMaxResults.CharacterResult[0];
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
