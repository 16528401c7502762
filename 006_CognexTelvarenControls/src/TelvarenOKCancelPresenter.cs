using System;
using System.Windows.Forms;
using System.ComponentModel;
using Cognex.Telvaren.IntelliSense;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// Dialog behavior handler for 'OK/Cancel' type dialogs.
    /// </summary>
    public class TelvarenOKCancelPresenter
    {
        #region Fields

        private readonly TelvarenScreen _screen;

        private readonly CancelEventHandler _okMethod;
        private readonly EventHandler _cancelMethod;

        private readonly ITelvarenCommand _okCmd;
        private readonly ITelvarenCommand _cancelCmd;

        private readonly TelvarenButton _okBtn;
        private readonly TelvarenButton _cancelBtn;

        #endregion

        /// <summary>
        /// Initializes a new instance of the TelvarenOKCancelPresenter class
        /// </summary>
        /// <param name="control">Control/Dialog to control Ok/Cancel behavior.</param>
        /// <param name="okBtn">Button used to accept the dialog.</param>
        /// <param name="cancelBtn">Button used to cancel out of the dialog.</param>
        public TelvarenOKCancelPresenter( TelvarenScreen control, TelvarenButton okBtn, TelvarenButton cancelBtn)
        {
            // The cancel button may be null. In that case Escape and Cancel keys are swallowed
            // without closing the screen.
            if ((control == null) || (okBtn == null))
                throw new ArgumentNullException();

            _screen = control;
            _screen.KeyPress += OnKeyPress;

            _okBtn = okBtn;
            _okBtn.Click += this.OnOK;

            _cancelBtn = cancelBtn;
            if (_cancelBtn != null)
            {
                cancelBtn.Click += this.OnCancel;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenOKCancelPresenter"/> class.
        /// </summary>
        /// <param name="control">Control/Dialog to control Ok/Cancel behavior.</param>
        /// <param name="okBtn">Button used to accept the dialog.</param>
        /// <param name="cancelBtn">Button used to cancel out of the dialog.</param>
        /// <param name="enableMoveButtons">whether to enable moving OK and Cancel button when HitHub resolution is used</param>
        public TelvarenOKCancelPresenter(TelvarenScreen control, TelvarenButton okBtn, TelvarenButton cancelBtn, bool enableMoveButtons) :
            this(control, okBtn, cancelBtn)
        {
            if(enableMoveButtons)
            {
                EnableMoveButtons();
            }
        }

        /// <summary>
        /// Initializes a new instance of the TelvarenOKCancelPresenter class
        /// </summary>
        /// <param name="control">Control/Dialog to control Ok/Cancel behavior.</param>
        /// <param name="okBtn">Button used to accept the dialog.</param>
        /// <param name="cancelBtn">Button used to cancel out of the dialog.</param>
        /// <param name="ok">Method to execute when the ok button is clicked (not raised when command CanExecute).</param>
        /// <param name="cancel">Method to execute when the cancel button is clicked (not raised when command CanExecute).</param>
        public TelvarenOKCancelPresenter(TelvarenScreen control, TelvarenButton okBtn, TelvarenButton cancelBtn, CancelEventHandler ok, EventHandler cancel)
        {
            if ((control == null) || (okBtn == null))
                throw new ArgumentNullException();

            _screen = control;
            _screen.KeyPress += OnKeyPress;

            _okBtn = okBtn;
            _okBtn.Click += this.OnOK;

            _cancelBtn = cancelBtn;
            if (_cancelBtn != null)
            {
                cancelBtn.Click += this.OnCancel;
            }

            _okMethod = ok;
            _cancelMethod = cancel;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenOKCancelPresenter"/> class.
        /// </summary>
        /// <param name="control">Control/Dialog to control Ok/Cancel behavior.</param>
        /// <param name="okBtn">Button used to accept the dialog.</param>
        /// <param name="cancelBtn">Button used to cancel out of the dialog.</param>
        /// <param name="ok">Method to execute when the ok button is clicked (not raised when command CanExecute).</param>
        /// <param name="cancel">Method to execute when the cancel button is clicked (not raised when command CanExecute).</param>
        /// <param name="enableMoveButtons">whether to enable moving OK and Cancel button when HitHub resolution is used</param>
        public TelvarenOKCancelPresenter(TelvarenScreen control, TelvarenButton okBtn, TelvarenButton cancelBtn, CancelEventHandler ok, EventHandler cancel, bool enableMoveButtons) :
            this(control, okBtn, cancelBtn, ok, cancel)
        {
            if (enableMoveButtons)
            {
                EnableMoveButtons();
            }
        }

        /// <summary>
        /// Initializes a new instance of the TelvarenOKCancelPresenter class
        /// </summary>
        /// <param name="control">Control/Dialog to control Ok/Cancel behavior.</param>
        /// <param name="okBtn">Button used to accept the dialog.</param>
        /// <param name="cancelBtn">Button used to cancel out of the dialog.</param>
        /// <param name="ok">Command to execute when the ok button is clicked.</param>
        /// <param name="cancel">Command to execute when the cancel button is clicked.</param>
        public TelvarenOKCancelPresenter(TelvarenScreen control, TelvarenButton okBtn, TelvarenButton cancelBtn, ITelvarenCommand ok, ITelvarenCommand cancel)
        {
            // A cancel button needs a cancel command, but the ok command itself is not checked and
            // is used right below.
            if ((control == null) || (okBtn == null) || ((cancelBtn != null) && (cancel == null)))
                throw new ArgumentNullException();

            _okCmd = ok;
            _cancelCmd = cancel;

            _screen = control;
            _screen.KeyPress += OnKeyPress;

            _okBtn = okBtn;
            _okBtn.Click += this.OnOK;
            // The buttons start in step with their commands and then follow the CanExecuteChanged
            // events.
            _okBtn.Enabled = _okCmd.CanExecute(null);
            _okCmd.CanExecuteChanged += this.OnOKCanExecuteChanged;

            _cancelBtn = cancelBtn;
            if (_cancelBtn != null)
            {
                _cancelBtn.Click += this.OnCancel;
                _cancelBtn.Enabled = _cancelCmd.CanExecute(null);
                _cancelCmd.CanExecuteChanged += this.OnCancelCanExecuteChanged;
            }
        }

        private void EnableMoveButtons()
        {
            _screen.Resize += screen_Resize;
        }

        private void screen_Resize(object sender, EventArgs e)
        {
            // A zero-sized screen is not yet laid out, so no layout is applied and the handler
            // stays subscribed for a later resize.
            if (_screen.Width == 0 || _screen.Height == 0)
            {
                return;
            }

            // Below 480 pixels of height the buttons become 50x50 captionless squares in the
            // top-right corner. For example, at width 640, Cancel sits at x=590 and OK at x=540.
            if (_screen.Height < 480)
            {
                _okBtn.Text = "";
                _okBtn.Anchor = (AnchorStyles.Right | AnchorStyles.Top);

                if (_cancelBtn != null)
                {
                    _cancelBtn.Text = "";

                    _cancelBtn.Anchor = AnchorStyles.Right | AnchorStyles.Top;

                    _cancelBtn.Bounds = new System.Drawing.Rectangle(_screen.Width - 50, 0, 50, 50);

                    _cancelBtn.BringToFront();

                    _okBtn.Bounds = new System.Drawing.Rectangle(_screen.Width - 100, 0, 50, 50);
                }
                else
                {
                    _okBtn.Bounds = new System.Drawing.Rectangle(_screen.Width - 50, 0, 50, 50);
                }

                // OK is brought forward last, so it ends up in front when the two buttons overlap.
                _okBtn.BringToFront();

                //Remove Subcription
                _screen.Resize -= screen_Resize;
            }
        }
        /// <summary>
        /// Called when the cancel button or command is invoked.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Event arguments. Not used.</param>
        private void OnCancel(object sender, EventArgs e)
        {
            // handle the rules-based method call
            if (_cancelMethod != null)
                _cancelMethod(sender, e);

            // handle the command
            if (_cancelCmd != null)
                _cancelCmd.Execute(null);

            // close the form
            _screen.Close(TelvarenDialogResult.Cancel);
        }

        /// <summary>
        /// Called when the ok button or command is invoked
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Event arguments. Not used.</param>
        private void OnOK(object sender, EventArgs e)
        {
            // Only the ok method can stop the close; the ok command cannot veto it.
            bool cancelClose = false;

            // handle the rule-based method call
            if (_okMethod != null)
            {
                CancelEventArgs ce = new CancelEventArgs(false);

                _okMethod(sender, ce);

                cancelClose = ce.Cancel;
            }

            // handle the command
            if (_okCmd != null)
                _okCmd.Execute(null);

            // close the form
            if (!cancelClose)
            {
                _screen.Close(TelvarenDialogResult.Ok);
            }
        }

        /// <summary>
        /// Called when a key is pressed in the form.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Event arguments. Not used.</param>
        private void OnKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Enter and Escape are marked handled even when the matching button is missing or
            // disabled, so the key never reaches other handlers.
            if (e.KeyChar == (char)VK.Return || e.KeyChar == (char)VK.Enter)
            {
                e.Handled = true;
                if (_okBtn != null && _okBtn.Enabled)
                {
                    // Enter goes through the same path as a click, so the method, the command and
                    // the close all happen in the same order.
                    OnOK(sender, EventArgs.Empty);
                }
            }
            else if (e.KeyChar == (char)VK.Escape || e.KeyChar == (char)VK.Cancel)
            {
                e.Handled = true;
                if (_cancelBtn != null && _cancelBtn.Enabled)
                {
                    OnCancel(sender, EventArgs.Empty);
                }
            }
        }

        #region ITelvarenCommand Support

        /// <summary>
        /// Method to process the <see cref="ITelvarenCommand.CanExecuteChanged"/> event for the 'Ok' button.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Event arguments. Not used.</param>
        private void OnOKCanExecuteChanged(object sender, EventArgs e)
        {
            _okBtn.Enabled = _okCmd.CanExecute(null);
        }

        /// <summary>
        /// Method to process the <see cref="ITelvarenCommand.CanExecuteChanged"/> event for the 'Cancel' button.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Event argmuments. Not used.</param>
        private void OnCancelCanExecuteChanged(object sender, EventArgs e)
        {
            _cancelBtn.Enabled = _cancelCmd.CanExecute(null);
        }
        #endregion
    }
}
