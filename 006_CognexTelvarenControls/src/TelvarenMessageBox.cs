using System;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.UserInterface;
using System.Collections.Generic;
using Cognex.Telvaren.Core.Native.Internal;
using Cognex.Telvaren.Controls.Properties;

namespace Cognex.Telvaren.Controls {
    /// <summary>
    /// This custom control is the replacement for .NET's standard MessageBox.
    /// </summary>
    /// <remarks>
    /// This class usually isn't constructed directly. Instead, it's usually created by call to the static Show
    /// methods on <see cref="TelvarenMessageBox"/>. Those methods display a message box within application's screen
    /// container, which means that the message box will appear to be part of the current screen.
    /// </remarks>
    public class TelvarenMessageBox : TelvarenScreen {
        /// <summary>
        /// Kept unformatted because the countdown rebuilds the label from it on every tick. When a
        /// timeout is used, {0} receives the remaining seconds.
        /// </summary>
        readonly string _rawQueryString;
        int _timeout;
        System.ComponentModel.IContainer components;
        TelvarenLabel lblMessage;
        TelvarenButton btnOk;
        TelvarenButton btnCancel;
        TelvarenButton btnNo;
        TelvarenButton btnRetry;
        TelvarenButton btnYes;
        TelvarenGroupBox grpMessage;
        TelvarenGroupBox grpMessageBorder;
        TelvarenLabel lblQuery;
        /// <summary>
        /// Order here is the left-to-right order on screen. Only buttons in this list are
        /// positioned and made visible by ArrangeButtons.
        /// </summary>
        readonly List<TelvarenButton> _buttons = new List<TelvarenButton>();
        readonly Timer _autoClose = new Timer();


        /// <summary>
        /// Helper method for providing Yes/No buttons to a message box.
        /// </summary>
        /// <remarks>
        /// The default button images are removed and the button width is set to 200px. A button whose text
        /// is null is left out; a cancel button is always added.
        /// </remarks>
        /// <param name="message">String to display inside message box.</param>
        /// <param name="yesText">Yes button text.</param>
        /// <param name="noText">No button text.</param>
        internal TelvarenMessageBox(string message, string yesText, string noText) {
            TelvarenTrace.TraceInformation(GetType().Name + " " + message + " : " + yesText + " / " + noText);

            InitializeComponent();

            // Both texts are assigned even when null. A null text only keeps the button out of
            // _buttons, so it is never shown.
            btnYes.Text = yesText;
            btnYes.TelvarenButtonImage = null;
            btnYes.TextAlign = TelvarenAlignment.Center;
            btnYes.Width = 200;

            btnNo.Text = noText;
            btnNo.TelvarenButtonImage = null;
            btnNo.TextAlign = TelvarenAlignment.Center;
            btnNo.Width = 200;

            if (yesText != null) {
                _buttons.Add(btnYes);
            }
            if (noText != null) {
                _buttons.Add(btnNo);
            }
            // Cancel is added whatever the Yes and No texts are, so this box always has at least
            // one button.
            _buttons.Add(btnCancel);

            ArrangeButtons();

            lblMessage.Text = message;
            lblQuery.Visible = false;
            // This box has no prompt. The query label is hidden and the raw string is empty, so
            // nothing is ever formatted into it.
            _rawQueryString = string.Empty;
        }


        internal void SetOKText(string text) {
            btnOk.Text = text;
        }


        internal void SetCancelText(string text) {
            btnCancel.Text = text;
        }


        /// <summary>
        /// Construct a new message box dialog.
        /// </summary>
        /// <param name="message">String to display inside message box.</param>
        /// <param name="instruction">String to use in a label next to the message box buttons.</param>
        /// <remarks>Doesn't manage its own screen.</remarks>
        public TelvarenMessageBox(string message, string instruction) {
            InitializeComponent();
            // No buttons are listed for this constructor, so ArrangeButtons returns at once and no
            // button is shown here.
            ArrangeButtons();
            lblMessage.Text = message;
            _rawQueryString = instruction;
            lblQuery.Text = instruction;
        }


        /// <summary>
        /// Constructs a new message box dialog.
        /// </summary>
        /// <param name="message">String to display inside message box.</param>
        /// <param name="query">Component text in relation to buttons.  Usually begins with "Press any key to..."</param>
        /// <param name="buttons">Which buttons should appear in this dialog box.  This corresponding list of dialog
        /// results that each button will return are built in.</param>
        public TelvarenMessageBox(string message, string query, MessageBoxButtons buttons) {
            TelvarenTrace.TraceInformation(GetType().Name + " " + message + " : " + query);

            InitializeComponent();


            // Each case fixes the button order, left to right. Any other value, such as
            // AbortRetryIgnore, throws.
            switch (buttons) {
                case MessageBoxButtons.OK:
                    _buttons.Add(btnOk);
                    break;
                case MessageBoxButtons.OKCancel:
                    _buttons.Add(btnOk);
                    _buttons.Add(btnCancel);
                    break;
                case MessageBoxButtons.YesNo:
                    _buttons.Add(btnYes);
                    _buttons.Add(btnNo);
                    break;
                case MessageBoxButtons.YesNoCancel:
                    _buttons.Add(btnYes);
                    _buttons.Add(btnNo);
                    _buttons.Add(btnCancel);
                    break;
                case MessageBoxButtons.RetryCancel:
                    _buttons.Add(btnRetry);
                    _buttons.Add(btnCancel);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("buttons");
            }

            ArrangeButtons();
            lblMessage.Text = message;
            _rawQueryString = query;
            lblQuery.Text = query;
        }


        /// <summary>
        /// Static interface for displaying a standard message box in the current thread.
        /// </summary>
        /// <param name="owner">Control used to locate the containing screen.</param>
        /// <param name="message">Message body.</param>
        /// <param name="query">Prompt string for the message box buttons.</param>
        /// <param name="buttons">Set of buttons to provide.</param>
        /// <param name="onClosed">Handler called when the dialog is closed.</param>
        public static TelvarenMessageBox Show(Control owner, string message, string query, MessageBoxButtons buttons, TelvarenScreenClosedHandler onClosed) {
            TelvarenMessageBox msgBox = new TelvarenMessageBox(message, query, buttons);
            msgBox.Show(owner, onClosed, 0);
            return msgBox;
        }


        /// <summary>
        /// Static interface for displaying a standard message box with a auto-close feature in the current thread.
        /// </summary>
        /// <param name="owner">Control used to locate the containing screen.</param>
        /// <param name="message">Message body.</param>
        /// <param name="query">Prompt string for the message box buttons.</param>
        /// <param name="buttons">Set of buttons to provide.</param>
        /// <param name="timeout">UI timeout in seconds.</param>
        /// <param name="onClosed">Handler called when the dialog is closed.</param>
        public static TelvarenMessageBox Show(Control owner, string message, string query, MessageBoxButtons buttons, int timeout, TelvarenScreenClosedHandler onClosed) {
            TelvarenMessageBox msgBox = new TelvarenMessageBox(message, query, buttons);
            msgBox.Show(owner, onClosed, timeout);
            return msgBox;
        }


        private void OnTimerTick(object sender, EventArgs e) {
            // The value is decremented before the test. With timeout 3 the label reads 3 at Show,
            // then 2, 1 and 0 on the next ticks. The fourth tick closes the box, about timeout + 1
            // seconds after it was shown.
            if ((_timeout = _timeout - 1) < 0) {
                // The timer stops before Close, so no later tick formats the label or closes the
                // box a second time.
                _autoClose.Enabled = false;
                Close(TelvarenDialogResult.Timeout);
                return;
            }

            lblQuery.Text = String.Format(_rawQueryString, _timeout);
        }


        /// <summary>
        /// Static interface for displaying a message box with a Yes/No button. You can provide
        /// a handler for the onClosed event.
        /// </summary>
        /// <param name="owner">Control used to locate the containing screen.</param>
        /// <param name="message">Message body.</param>
        /// <param name="yesText">Yes button text.</param>
        /// <param name="noText">No button text.</param>
        /// <param name="onClosed">Handler called when the dialog is closed.</param>
        public static TelvarenMessageBox Show(Control owner, string message, string yesText, string noText, TelvarenScreenClosedHandler onClosed) {
            TelvarenMessageBox msgBox = new TelvarenMessageBox(message, yesText, noText);
            msgBox.Show(owner, onClosed, 0);
            return msgBox;
        }


        public static TelvarenMessageBox Show(Control owner, string message, string query, string okText, string cancelText, TelvarenScreenClosedHandler onClosed) {
            TelvarenMessageBox msgBox;
            // A null cancelText gives an OK-only box. Otherwise the cancel text replaces the
            // resource text.
            if (cancelText == null) {
                msgBox = new TelvarenMessageBox(message, query, MessageBoxButtons.OK);

            }
            else {
                msgBox = new TelvarenMessageBox(message, query, MessageBoxButtons.OKCancel);
                msgBox.SetCancelText(cancelText);
            }
            msgBox.SetOKText(okText);
            msgBox.Show(owner, onClosed, 0);
            return msgBox;
        }


        /// <summary>
        /// Performs the actions of showing the instantiated message box.
        /// </summary>
        /// <param name="owner">Control used to locate the containing screen.</param>
        /// <param name="onClosed">Handler to call when the dialog completes.</param>
        /// <param name="timeout">Number of seconds before message box is auto-closed.</param>
        /// <remarks>
        /// This method searches the containment hierarchy for a screen container.
        /// </remarks>
        public void Show(Control owner, TelvarenScreenClosedHandler onClosed, int timeout) {
            // Only a positive timeout starts the countdown. At zero or below, the query is shown
            // as given and is never passed to String.Format.
            if (timeout > 0) {
                _timeout = timeout;

                _autoClose.Interval = 1000;
                _autoClose.Tick += OnTimerTick;
                _autoClose.Enabled = true;
                lblQuery.Text = String.Format(_rawQueryString, _timeout);

                // Stops the timer once the screen closes, so a box closed by a button does not
                // keep ticking.
                Closed += OnClosed;
            }

            // Try to locate the containment hierarchy, we may be displaying from within
            // an embedded screen.
            ITelvarenScreenContainer container = GetContainer(owner);

            // Try the owner if the ctrl doesn't have a container.  This would be the case when this message box
            // is shown within a static method because the message has not yet been added to the UI widget hierarchy.
            if (container == null) {
                container = owner as ITelvarenScreenContainer;
            }

            // With no container the box is disposed without being shown. onClosed is still called,
            // at once, with ContainerNotFound, so callers always get a result.
            if (container == null) {
                TelvarenTrace.TraceError("Attempted to show message box '" + lblMessage.Text + "' with no ScreenContainer.");

                Dispose();
                if (onClosed != null) {
                    onClosed(TelvarenDialogResult.ContainerNotFound);
                }
            }
            else {
                container.ShowScreen(this, onClosed);
            }
        }


        void OnClosed(object sender, EventArgs eventArgs) {
            _autoClose.Enabled = false;
        }


        private void grpMessage_Resize(object sender, EventArgs e) {
            try {
                ArrangeButtons();

            } catch (Exception ex) {
                // Layout errors during a resize are logged and not thrown out of the event
                // handler.
                TelvarenApplication.LogCriticalException("grpMessage_ClientSizeChanged", ex);
            }
        }


        private void ArrangeButtons() {
            if (_buttons == null || _buttons.Count <= 0) {
                return;
            }

            try {
                BeginUpdate();

                // There are 10px gaps between buttons and at both ends, and each button is at most
                // 200px wide. For a 500px group: 3 buttons give (500 - 40) / 3 = 153, and 2
                // buttons give (500 - 30) / 2 = 235, capped to 200.
                int buttonWidth = Math.Min(200, (grpMessage.Width - ((_buttons.Count + 1) * 10)) / _buttons.Count);
                int viewWidth = grpMessage.Width;
                // Buttons are placed from the last one leftward, so the last button sits 10px from
                // the right edge. With width 500 and two 200px buttons, the last is at Left 290
                // and the first at 80.
                for (int buttonIndex = _buttons.Count - 1; buttonIndex >= 0; buttonIndex--) {
                    TelvarenButton button = _buttons[buttonIndex];
                    button.Width = buttonWidth;
                    viewWidth -= button.Width + 10;
                    button.Left = viewWidth;
                    button.Top = grpMessage.Height - button.Height - 10;
                    button.Visible = true;
                }
            }
            finally {
                EndUpdate();
            }
        }

        

        /// <summary>
        /// Walks up the parent chain to the first TelvarenScreen that has a container. The walk
        /// stops at a disposed TelvarenControl. Any exception during the walk is treated as no
        /// container found.
        /// </summary>
        static ITelvarenScreenContainer GetContainer(Control ctrl) {
            try {
                while (ctrl != null) {
                    if (ctrl is TelvarenControl && ((TelvarenControl)ctrl).IsDisposed) {
                        break;
                    }

                    if (ctrl is TelvarenScreen) {
                        ITelvarenScreenContainer container = (ctrl as TelvarenScreen).ScreenContainer;
                        if (container != null) {
                            return container;
                        }
                    }

                    ctrl = ctrl.Parent;
                }
            } catch {
            }

            return null;
        }


        private void btnYes_Click(object sender, EventArgs e) {
            Close(TelvarenDialogResult.Yes);
        }


        private void btnNo_Click(object sender, EventArgs e) {
            Close(TelvarenDialogResult.No);
        }


        private void btnOk_Click(object sender, EventArgs e) {
            Close(TelvarenDialogResult.OK);
        }


        private void btnCancel_Click(object sender, EventArgs e) {
            Close(TelvarenDialogResult.Cancel);
        }


        private void btnRetry_Click(object sender, EventArgs e) {
            Close(TelvarenDialogResult.Retry);
        }


        /// <summary>
        /// Free the component's resources.
        /// </summary>
        /// <param name="disposing">True to release managed resources.</param>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                _autoClose.Dispose();
            }
            if (disposing && components != null) {
                Closed -= OnClosed;
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenMessageBox));
            this.btnYes = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnOk = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnNo = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnRetry = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lblMessage = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.grpMessage = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.lblQuery = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.grpMessageBorder = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.grpMessage.SuspendLayout();
            this.grpMessageBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnYes
            // 
            resources.ApplyResources(this.btnYes, "btnYes");
            this.btnYes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnYes.TelvarenDisabledImage = null;
            this.btnYes.DisabledForeColor = System.Drawing.Color.Silver;
            this.btnYes.DisabledImage = null;
            this.btnYes.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnYes.Image = global::Cognex.Telvaren.Controls.Properties.Resources.CheckMark;
            this.btnYes.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.RightCenter;
            this.btnYes.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnYes.Latched = false;
            this.btnYes.Name = "btnYes";
            this.btnYes.Pushed = false;
            this.btnYes.PushedBackgroundImage = null;
            this.btnYes.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.LeftCenter;
            this.btnYes.TextDecoration.DropShadow = true;
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnOk.TelvarenDisabledImage = null;
            this.btnOk.DisabledForeColor = System.Drawing.Color.Silver;
            this.btnOk.DisabledImage = null;
            this.btnOk.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnOk.Image = global::Cognex.Telvaren.Controls.Properties.Resources.CheckMark;
            this.btnOk.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.RightCenter;
            this.btnOk.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnOk.Latched = false;
            this.btnOk.Name = "btnOk";
            this.btnOk.Pushed = false;
            this.btnOk.PushedBackgroundImage = null;
            this.btnOk.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.LeftCenter;
            this.btnOk.TextDecoration.DropShadow = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnNo
            // 
            resources.ApplyResources(this.btnNo, "btnNo");
            this.btnNo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnNo.TelvarenDisabledImage = null;
            this.btnNo.DisabledForeColor = System.Drawing.Color.Silver;
            this.btnNo.DisabledImage = null;
            this.btnNo.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnNo.Image = global::Cognex.Telvaren.Controls.Properties.Resources.XMark;
            this.btnNo.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.RightCenter;
            this.btnNo.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnNo.Latched = false;
            this.btnNo.Name = "btnNo";
            this.btnNo.Pushed = false;
            this.btnNo.PushedBackgroundImage = null;
            this.btnNo.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.LeftCenter;
            this.btnNo.TextDecoration.DropShadow = true;
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnCancel.TelvarenDisabledImage = null;
            this.btnCancel.DisabledForeColor = System.Drawing.Color.Silver;
            this.btnCancel.DisabledImage = null;
            this.btnCancel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnCancel.Image = global::Cognex.Telvaren.Controls.Properties.Resources.XMark;
            this.btnCancel.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.RightCenter;
            this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnCancel.Latched = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.LeftCenter;
            this.btnCancel.TextDecoration.DropShadow = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnRetry
            // 
            resources.ApplyResources(this.btnRetry, "btnRetry");
            this.btnRetry.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnRetry.TelvarenDisabledImage = null;
            this.btnRetry.DisabledForeColor = System.Drawing.Color.Silver;
            this.btnRetry.DisabledImage = null;
            this.btnRetry.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnRetry.Image = global::Cognex.Telvaren.Controls.Properties.Resources.Retry;
            this.btnRetry.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.RightCenter;
            this.btnRetry.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnRetry.Latched = false;
            this.btnRetry.Name = "btnRetry";
            this.btnRetry.Pushed = false;
            this.btnRetry.PushedBackgroundImage = null;
            this.btnRetry.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.LeftCenter;
            this.btnRetry.TextDecoration.DropShadow = true;
            this.btnRetry.Click += new System.EventHandler(this.btnRetry_Click);
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblMessage.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lblMessage.Border.IndentSize = 0;
            this.lblMessage.Border.Size = 8;
            this.lblMessage.TelvarenImage = null;
            this.lblMessage.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblMessage.Image = null;
            this.lblMessage.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.RightCenter;
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Center;
            this.lblMessage.TextDecoration.DropShadow = true;
            // 
            // grpMessage
            // 
            resources.ApplyResources(this.grpMessage, "grpMessage");
            this.grpMessage.BackColor = System.Drawing.Color.Gray;
            this.grpMessage.Controls.Add(this.lblQuery);
            this.grpMessage.Controls.Add(this.btnCancel);
            this.grpMessage.Controls.Add(this.btnOk);
            this.grpMessage.Controls.Add(this.grpMessageBorder);
            this.grpMessage.Controls.Add(this.btnNo);
            this.grpMessage.Controls.Add(this.btnRetry);
            this.grpMessage.Controls.Add(this.btnYes);
            this.grpMessage.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.RightCenter;
            this.grpMessage.Name = "grpMessage";
            this.grpMessage.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            this.grpMessage.Resize += new System.EventHandler(this.grpMessage_Resize);
            // 
            // lblQuery
            // 
            resources.ApplyResources(this.lblQuery, "lblQuery");
            this.lblQuery.BackColor = System.Drawing.Color.Transparent;
            this.lblQuery.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.lblQuery.Border.IndentSize = 0;
            this.lblQuery.Border.Size = 8;
            this.lblQuery.TelvarenImage = null;
            this.lblQuery.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblQuery.Image = null;
            this.lblQuery.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.RightCenter;
            this.lblQuery.Name = "lblQuery";
            this.lblQuery.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopCenter;
            this.lblQuery.TextDecoration.DropShadow = true;
            // 
            // grpMessageBorder
            // 
            resources.ApplyResources(this.grpMessageBorder, "grpMessageBorder");
            this.grpMessageBorder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(197)))), ((int)(((byte)(56)))));
            this.grpMessageBorder.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.None;
            this.grpMessageBorder.Border.IndentSize = 0;
            this.grpMessageBorder.Border.Size = 12;
            this.grpMessageBorder.Controls.Add(this.lblMessage);
            this.grpMessageBorder.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.RightCenter;
            this.grpMessageBorder.Name = "grpMessageBorder";
            this.grpMessageBorder.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.TopLeft;
            // 
            // TelvarenMessageBox
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Border.Size = 8;
            this.Controls.Add(this.grpMessage);
            this.Name = "TelvarenMessageBox";
            resources.ApplyResources(this, "$this");
            this.grpMessage.ResumeLayout(false);
            this.grpMessageBorder.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
