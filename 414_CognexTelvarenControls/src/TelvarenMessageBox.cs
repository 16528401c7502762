/*
 * Shows a message screen with a message, an optional query line and a row of buttons, placed in a
 * screen container found from the owner control; each button closes the screen with its matching
 * TelvarenDialogResult. The static Show overloads build the box through one of three constructors.
 * Each constructor fills the ordered _buttons list, and ArrangeButtons then right-aligns those
 * buttons along the bottom of grpMessage. The instance Show can start a one-second timer that
 * counts down, rewrites the query text with the seconds left and closes with Timeout. If no
 * container can be found, the box is disposed and the close callback is called with Ignore.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.Controls
{
	/// <summary>
	/// This represents the message box.
	/// </summary>
	public class TelvarenMessageBox : TelvarenScreen
	{
		/// <summary>
		/// Unformatted query text. Show and OnTimerTick pass it to string.Format with the remaining
		/// seconds, so a placeholder such as {0} becomes the countdown. The yes/no constructor sets
		/// it to an empty string.
		/// </summary>
		private readonly string _rawQueryString;
		/// <summary>
		/// Seconds left before auto close. Only Show sets it, and only when its timeout is
		/// positive; each timer tick then lowers it by one.
		/// </summary>
		private int _timeout;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="query"></param>
		/// <param name="buttons"></param>
		public TelvarenMessageBox(string message, string query, MessageBoxButtons buttons)
		{
			TelvarenTrace.TraceInformation(GetType().Name + " " + message + " : " + query);

			InitializeComponent();

			
			// The order in which buttons are added becomes their left-to-right order on screen, so
			// YesNoCancel shows Yes, No, Cancel.
			switch (buttons)
			{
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
					// Any other enum value, such as AbortRetryIgnore, throws here after
					// InitializeComponent has already run.
					throw new ArgumentOutOfRangeException("buttons");
			}

			// Button positions depend only on the size of grpMessage and the number of buttons, so
			// the layout can run before the label texts are set.
			ArrangeButtons();
			lblMessage.Text = message;
			_rawQueryString = query;
            lblQuery.Text = query;
		}

		/// <summary>
		/// Yes and No carry caller text and no image, and a null text leaves that button out.
		/// Cancel is always added, so the list holds one to three buttons in the order Yes, No,
		/// Cancel.
		/// </summary>
		internal TelvarenMessageBox(string message, string yesText, string noText)
		{
			TelvarenTrace.TraceInformation(GetType().Name + " " + message + " : " + yesText + " / " + noText);

			InitializeComponent();

			btnYes.Text = yesText;
			btnYes.TelvarenButtonImage = null;
			btnYes.TextAlign = TelvarenAlignment.MiddleCenter;
			// ArrangeButtons sets every listed button's width itself, so this 200 is replaced once
			// the layout runs.
			btnYes.Width = 200;
			btnNo.Text = noText;
			btnNo.TelvarenButtonImage = null;
			btnNo.TextAlign = TelvarenAlignment.MiddleCenter;
			btnNo.Width = 200;
			if (yesText != null)
			{
				_buttons.Add(btnYes);
			}
			if (noText != null)
			{
				_buttons.Add(btnNo);
			}
			_buttons.Add(btnCancel);
			ArrangeButtons();
			lblMessage.Text = message;
			// The query line is hidden and the raw query is empty, so a countdown here would
			// format to an empty string. The only caller in this file passes a timeout of 0.
			lblQuery.Visible = false;
			_rawQueryString = string.Empty;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="instruction">The message instruction</param>
		/// <remarks>
		/// ShowMessage 
		/// </remarks>
		public TelvarenMessageBox(string message, string instruction)
		{
			// No buttons are added to the list, so ArrangeButtons returns at once and no button is
			// positioned or made visible by it.
			this.InitializeComponent();
			this.ArrangeButtons();
			lblMessage.Text = message;
            _rawQueryString = instruction;
            lblQuery.Text = instruction;
		}

        /// <summary>
        /// Shows the message box with the given buttons.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="message"></param>
        /// <param name="query"></param>
        /// <param name="onClosed"></param>
		public static TelvarenMessageBox Show(Control owner, string message, string query, MessageBoxButtons buttons, TelvarenScreenClosedHandler onClosed)
		{
			TelvarenMessageBox msgBox = new TelvarenMessageBox(message, query, buttons);
			// A timeout of 0 skips the auto-close timer in the instance Show.
			msgBox.Show(owner, onClosed, 0);
			return msgBox;
		}

		/// <summary>
		/// Shows the message box with the given buttons and an auto close timeout.
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="message"></param>
		/// <param name="query"></param>
		/// <param name="onClosed"></param>
		public static TelvarenMessageBox Show(Control owner, string message, string query, MessageBoxButtons buttons, int timeout, TelvarenScreenClosedHandler onClosed)
		{
			TelvarenMessageBox msgBox = new TelvarenMessageBox(message, query, buttons);
			msgBox.Show(owner, onClosed, timeout);
			return msgBox;
		}

		/// <summary>
		/// Shows the message box with the given buttons and no close handler.
		/// </summary>
		public static TelvarenMessageBox Show(Control owner, string message, string query, MessageBoxButtons buttons)
		{
			// Forwards with a null close handler and no timeout.
			return Show(owner, message, query, buttons, null);
		}

		/// <summary>
		/// Shows the message box with an OK button and no close handler.
		/// </summary>
		public static TelvarenMessageBox Show(Control owner, string message, string query)
		{
			return Show(owner, message, query, MessageBoxButtons.OK, null);
		}

		/// <summary>
		/// Shows the message alone with an OK button and no close handler.
		/// </summary>
		public static TelvarenMessageBox Show(Control owner, string message)
		{
			return Show(owner, message, null, MessageBoxButtons.OK, null);
		}

		/// <summary>
		/// The okText/cancelText Show overload calls these after construction and before the box is
		/// shown.
		/// </summary>
		internal void SetOKText(string text)
		{
			btnOk.Text = text;
		}

		internal void SetCancelText(string text)
		{
			btnCancel.Text = text;
		}

		void OnTimerTick(object sender, EventArgs e)
		{
			// Worked example with a timeout of 3: Show displays 3, the ticks display 2, 1 and 0,
			// and the fourth tick brings the count to -1 and closes. That is about four seconds
			// after Show.
			if (--_timeout < 0)
			{
				_autoClose.Enabled = false;
                Close(Cognex.Telvaren.UserInterface.TelvarenDialogResult.Timeout);
			    return;
			}

		    // Each tick rewrites the query line with the new count.
		    lblQuery.Text = string.Format(_rawQueryString, _timeout);
		}

		/// <summary>
		/// Shows yes and no buttons.
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="message"></param>
		/// <param name="yesText"></param>
		/// <param name="noText"></param>
		/// <param name="onClosed"></param>
		/// <returns></returns>
		public static TelvarenMessageBox Show(Control owner, string message, string yesText, string noText, TelvarenScreenClosedHandler onClosed)
		{
			TelvarenMessageBox msgBox = new TelvarenMessageBox(message, yesText, noText);
			msgBox.Show(owner, onClosed, 0);
			return msgBox;
		}

		/// <summary>
		/// Shows an old message
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="message"></param>
		/// <param name="query"></param>
		/// <param name="okText"></param>
		/// <param name="cancelText"></param>
		/// <param name="onClosed"></param>
		/// <returns></returns>
		public static TelvarenMessageBox Show(Control owner, string message, string query, string okText, string cancelText, TelvarenScreenClosedHandler onClosed)
		{
		    // A null cancelText picks a lone OK button, otherwise OK and Cancel.
		    TelvarenMessageBox msgBox = cancelText == null
                                                ? new TelvarenMessageBox(message, query, MessageBoxButtons.OK) 
                                                : new TelvarenMessageBox(message, query, MessageBoxButtons.OKCancel);
		    // okText is applied even when it is null, while cancelText is applied only when given.
		    msgBox.SetOKText(okText);
		    
		    if (cancelText != null)
		    {
		        msgBox.SetCancelText(cancelText);
		    }
		    msgBox.Show(owner, onClosed, 0);
			return msgBox;
		}

        /// <summary>
        /// Shows 
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="onClosed"></param>
        /// <param name="timeout"></param>
		public void Show(Control owner, TelvarenScreenClosedHandler onClosed, int timeout)
		{
            // A zero or negative timeout starts no timer and leaves the query text as the
            // constructor set it.
            if (timeout > 0)
            {
                _timeout = timeout;
                _autoClose.Interval = 1000;
                _autoClose.Tick += OnTimerTick;
                _autoClose.Enabled = true;
                // Shows the full count right away, before the first tick a second later.
                lblQuery.Text = string.Format(_rawQueryString, _timeout);
                // Stops the timer when the screen closes for any reason, such as a button click,
                // so a later tick does not call Close again.
                Closed += OnClosed;
            }
		    // Looks first for a screen container above owner, then falls back to owner itself if
		    // it is a container.
		    ITelvarenScreenContainer container = GetContainer(owner);
            if (null == container)
            {
                container = owner as ITelvarenScreenContainer;
            }
            if (null == container)
            {
                TelvarenTrace.TraceError("Attempted to show message box '" + lblMessage.Text + "' with no ScreenContainer.");
                // With no container, the box is disposed. onClosed is still called, synchronously,
                // with Ignore, so the caller's continuation runs anyway.
                Dispose();
                if (null != onClosed)
                {
                    onClosed(TelvarenDialogResult.Ignore);
                }
            }
            else
            {
                // The container shows the screen and receives onClosed, to be called when the
                // screen closes.
                container.ShowScreen(this, onClosed);
            }
        }

        private void OnClosed(object sender, EventArgs eventArgs)
		{
		    _autoClose.Enabled = false;
		}

        private void grpMessage_Resize(object sender, EventArgs e)
        {
            // Layout errors raised during a resize are logged instead of escaping the event
            // handler.
            try
            {
                ArrangeButtons();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("grpMessage_ClientSizeChanged", ex);
            }
        }

        private void ArrangeButtons()
        {
            // The instruction-only constructor leaves the list empty, so nothing is laid out.
            if (_buttons == null || _buttons.Count <= 0)
            {
                return;
            }
            try
            {
                BeginUpdate();
                // Push the first buttons to the right
                int bw = Math.Min(200, (grpMessage.Width - (_buttons.Count + 1) * 10)/_buttons.Count);
                int currentX = grpMessage.Width;
                // Walks from the last button back to the first, moving right to left from the
                // right edge, so the list's last button ends up rightmost.
                for (int i = _buttons.Count - 1; i >= 0; i--)
                {
                    TelvarenButton button = _buttons[i];
                    button.Width = bw;
                    currentX -= button.Width + 10;
                    button.Left = currentX;
                    // Every button's bottom sits 10 px above the bottom of grpMessage.
                    button.Top = (grpMessage.Height - button.Height - 10);
                    button.Visible = true;
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Walks up from ctrl through its parents and returns the first screen container found. The
        /// walk stops at a disposed Telvaren control, and any exception yields null.
        /// </summary>
        private static ITelvarenScreenContainer GetContainer(Control ctrl)
        {
            try
            {
                for (; null != ctrl; ctrl = ctrl.Parent)
                {
                    TelvarenControl telvarenCtrl = ctrl as TelvarenControl;
                    if (null != telvarenCtrl && telvarenCtrl.IsDisposed)
                    {
                        break;
                    }
                    // A screen with no container does not stop the walk; the search goes on to its
                    // parents.
                    TelvarenScreen screen = ctrl as TelvarenScreen;
                    if (null != screen)
                    {
                        ITelvarenScreenContainer container = screen.ScreenContainer;
                        if (null != container)
                        {
                            return container;
                        }
                    }
                }
            }catch
            {}
            return null;
        }

		#region Callbacks

        /// <summary>
        /// Each button handler closes the box with the result that matches its button.
        /// </summary>
        private void btnYes_Click(object sender, EventArgs e)
        {
			Close(Cognex.Telvaren.UserInterface.TelvarenDialogResult.Yes);
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
			Close(Cognex.Telvaren.UserInterface.TelvarenDialogResult.No);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
			Close(Cognex.Telvaren.UserInterface.TelvarenDialogResult.OK);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
			Close(Cognex.Telvaren.UserInterface.TelvarenDialogResult.Cancel);
        }

        private void btnRetry_Click(object sender, EventArgs e)
		{
			Close(Cognex.Telvaren.UserInterface.TelvarenDialogResult.Retry);
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The timer comes from a field initializer rather than from components, so it is
				// disposed here on its own.
				_autoClose.Dispose();
			}
			if (disposing && components != null)
			{
				Closed -= OnClosed;
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Evil CodeGen

#region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private TelvarenLabel lblMessage;
        private TelvarenButton btnOk;
        private TelvarenButton btnCancel;
        private TelvarenButton btnNo;
        private TelvarenButton btnRetry;
        private TelvarenButton btnYes;
        private TelvarenGroupBox grpMessage;
        private TelvarenGroupBox grpMessageBorder;
        private TelvarenLabel lblQuery;
		private readonly List<TelvarenButton> _buttons = new List<TelvarenButton>();
        private readonly System.Windows.Forms.Timer _autoClose = new System.Windows.Forms.Timer();

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenMessageBox));
			this.btnYes = new TelvarenButton();
			this.btnOk = new TelvarenButton();
			this.btnNo = new TelvarenButton();
			this.btnCancel = new TelvarenButton();
			this.btnRetry = new TelvarenButton();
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
			this.btnYes.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
			this.btnYes.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnYes.Latched = false;
			this.btnYes.Name = "btnYes";
			this.btnYes.Pushed = false;
			this.btnYes.PushedBackgroundImage = null;
			this.btnYes.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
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
			this.btnOk.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
			this.btnOk.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnOk.Latched = false;
			this.btnOk.Name = "btnOk";
			this.btnOk.Pushed = false;
			this.btnOk.PushedBackgroundImage = null;
			this.btnOk.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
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
			this.btnNo.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
			this.btnNo.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnNo.Latched = false;
			this.btnNo.Name = "btnNo";
			this.btnNo.Pushed = false;
			this.btnNo.PushedBackgroundImage = null;
			this.btnNo.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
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
			this.btnCancel.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
			this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnCancel.Latched = false;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Pushed = false;
			this.btnCancel.PushedBackgroundImage = null;
			this.btnCancel.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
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
			this.btnRetry.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
			this.btnRetry.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btnRetry.Latched = false;
			this.btnRetry.Name = "btnRetry";
			this.btnRetry.Pushed = false;
			this.btnRetry.PushedBackgroundImage = null;
			this.btnRetry.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleLeft;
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
			this.lblMessage.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleCenter;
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
			this.grpMessage.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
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
			this.lblQuery.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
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
			this.grpMessageBorder.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.MiddleRight;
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
#endregion
		
		#endregion
	}
}
