using System;
using System.Drawing;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Core;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.Controls
{
	/// <summary>
	/// The TelvarenScreen class is designed to replace the installed Form classes. The advantage to using
	/// it there is the ability to wrap service tools in ways that are not available when using a Form.
	/// </summary>
	public class TelvarenScreen : TelvarenControl, ITelvarenScreen
    {
        public event EventHandler Closed;
        private ITelvarenScreenContainer _screenContainer;

        private TelvarenDialogResult _dialogResult;

        private bool _quickTransition = false;
        private readonly bool _disposeOnClose;

        private bool _isClosed;

        /// <summary>
        /// Fires when the screen container this screen has been assigned to has changed.
        /// </summary>
        public event EventHandler ScreenContainerChanged;

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public TelvarenScreen(bool disposeOnClose)
        {
            _disposeOnClose = disposeOnClose;
            this.InitializeComponent();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public TelvarenScreen() : this(true)
        {
        }

        #endregion

		/// <summary>
        /// Reports the result of closing this screen.
        /// </summary>
        public TelvarenDialogResult DialogResult
        {
            get
            {
                return _dialogResult;
            }
        }

		/// <summary>
        /// Is this screen using a quick transition to its parent (if This is a child screen)?
        /// </summary>
        public bool QuickTransition
        {
            get
            {
                return _quickTransition;
            }
            set
            {
                _quickTransition = value;
            }
        }

		/// <summary>
        /// Is this screen closed or closing?
        /// </summary>
        public bool IsClosed
        {
            get
            {
                // A disposed screen always reports closed, and cannot be marked open again by the
                // setter.
                return _isClosed || IsDisposed;
            }
            set
            {
                _isClosed = value || IsDisposed;
            }
        }

        #region ITelvarenScreen Members

        bool ITelvarenScreen.IsDisposed
        {
            get
            {
                return IsDisposed;
            }
        }

        /// <summary>
        /// A request to close the screen...
        /// </summary>
        public event EventHandler CloseRequest;

        /// <summary>
        /// Notification to the screen owner that this screen wants to close.
        /// </summary>
        protected virtual void OnCloseRequest()
        {
            if (this.CloseRequest != null)
            {
                CloseRequest(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Notification to the screen owner that this screen has closed.
        /// </summary>
        /// <remarks>This function assumes the screen manger will set up the state of the
        /// screen on the other side of the close as necessary.</remarks>
        protected virtual void OnClosed()
        {
            if (Closed != null)
            {
                Closed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Close this screen.
        /// </summary>
        /// <remarks>Closing means that the screen owner will no longer show this screen, 
        /// and it will no longer receive messages.</remarks>
        public void Close(TelvarenDialogResult result)
        {
            // The trace line is written before any state changes so a failing close is still
            // recorded.
            TelvarenTrace.TraceInformation(this.GetType().Name + ".Close() : " + result);

            // Make the UI not respond to input while we are closing...
            AllowUserInput = false;
            // Result and closed flag are set before Closed is raised so handlers can read them.
            _dialogResult = result;
            _isClosed = true;

            OnClosed();

            // Disposal comes last, after Closed handlers run, and only for screens built to
            // dispose on close, which is the default constructor's choice.
            if (_disposeOnClose && !IsDisposed)
            {
                Dispose();
            }
        }

        /// <summary>
        /// This ScreenContainer within which this screen is displaying.
        /// </summary>
        public ITelvarenScreenContainer ScreenContainer
        {
            get
            {
                return _screenContainer;
            }
            set
            {
                _screenContainer = value;
                OnScreenContainerChanged();
            }
        }

        /// <summary>
        /// Screen container has changed notification.
        /// </summary>
        protected virtual void OnScreenContainerChanged()
        {
            // A screen placed in a container fills it unless a dock style was already chosen; this
            // is skipped once disposed.
            if (!this.IsDisposed && this.Dock == System.Windows.Forms.DockStyle.None)
            {
                Dock = System.Windows.Forms.DockStyle.Fill;
            }

            if (ScreenContainerChanged != null)
            {
                ScreenContainerChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Control Overrides

        /// <summary>
        /// Refreshes the screen
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();

            // Child controls are refreshed explicitly after the screen itself.
            foreach (System.Windows.Forms.Control control in Controls)
            {
                control.Refresh();
            }
        }

        /// <summary>
        /// Override to instrument dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                TelvarenTrace.TraceInformation(this.GetType().Name + ".Dispose()");
            }

            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion Control Overrides

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TelvarenVisionViewScreen
            // 
            this.BackColor = Color.Transparent;
            this.Name = "TelvarenVisionViewScreen";
            this.Size = new Size(800, 480);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
