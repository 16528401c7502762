#region Using

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.UserInterface;

#endregion

namespace Cognex.Telvaren.Controls
{
	/// <summary>
	///This is a template for screen based functionality.
	///Encapsulates a screenful of controls and information. Supports a notion of
	///screen close (which is not in the standard .NET toolkit).
    /// It is expected that this control will be used in a fullscreen mode, though
    /// of course that will be up to the project.
	/// </summary>
	public class TelvarenScreen : TelvarenControl, ITelvarenScreen
	{
		#region Constructors

        /// <summary>
        /// Constructor taking whether to dispose of this screen after close.
        /// </summary>
        /// <param name="disposeOnClose">True to dispose when closed, false otherwise.</param>
        public TelvarenScreen(bool disposeOnClose)
        {
            // The flag is fixed at construction; Close reads it to decide whether the screen
            // disposes itself after raising Closed.
            _disposeOnClose = disposeOnClose;
            // This call is required by the Windows.Forms Designer.
			InitializeComponent();
        }

        /// <summary>
        /// Default Constructor. Defaults to disposing on close.
        /// </summary>
        public TelvarenScreen()
            : this(true)
        {
        }
		#endregion

		#region Public Properties

        /// <summary>
        /// Gets the result from the last screen close.
        /// </summary>
        public TelvarenDialogResult DialogResult
        {
            get
            {
                return _dialogResult;
            }
        }

        /// <summary>
        /// Whether the screen should perform a fast or slow transition.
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
        /// Returns true if Close() has been called.
        /// </summary>
        public bool IsClosed
        {
            get
            {
                // A disposed screen always reports closed, even if Close was never called.
                return _isClosed || IsDisposed;
            }
            set
            {
                // Setting false on a disposed screen still leaves it closed, so a container cannot
                // reopen a disposed screen.
                _isClosed = value || IsDisposed;
            }
        }
        #endregion

        #region Public Events

        /// <summary>
        /// Invoked when Screen requests to be closed.
        /// </summary>
        public event EventHandler CloseRequest;

        /// <summary>
        /// Invoked when CloseRequest is called.
        /// </summary>
        protected virtual void OnCloseRequest()
        {
            if (this.CloseRequest != null)
            {
                this.CloseRequest(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Event to be notified when screen is closed.
        /// </summary>
        public event EventHandler Closed;

        /// <summary>
        /// This is called when the screen is closing.
        /// </summary>
        protected virtual void OnClosed()
        {
            if (this.Closed != null)
            {
                this.Closed(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Called to close screen without user interaction.
        /// </summary>
        public void Close(TelvarenDialogResult result)
        {
            TelvarenTrace.TraceInformation(this.GetType().Name + ".Close() : " + result);
            // Input is blocked before Closed is raised so handlers never see the closing screen
            // react to touches.
            AllowUserInput = false;
            _dialogResult = result;
            // The flag is set before OnClosed so container handlers that test IsClosed see the
            // screen as closed.
            _isClosed = true;
            OnClosed();
            // Dispose comes last so Closed handlers can still read DialogResult and the control
            // while it is alive.
            if (_disposeOnClose && !IsDisposed)
            {
                Dispose();
            }
        }

        /// <summary>
        /// Accessor to get/set the hosting screen container.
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
                // Raised on every assignment, including null when the container removes the
                // screen.
                OnScreenContainerChanged();
            }
        }

        /// <summary>
        /// Event reporting when the screen container is changed.
        /// </summary>
        public event EventHandler ScreenContainerChanged;

        /// <summary>
        /// Event reporting when the screen container is changed.
        /// </summary>
        protected virtual void OnScreenContainerChanged()
        {
            // fill screen by default unless overridden
            if (!IsDisposed && Dock == DockStyle.None)
            {
                // Only a screen that has no docking of its own is made to fill its container; an
                // explicit Dock is kept.
                Dock = DockStyle.Fill;
            }
            if (this.ScreenContainerChanged != null)
            {
                this.ScreenContainerChanged(this, EventArgs.Empty);
            }
        }


        /// <summary>
        /// Refreshes this control and all of its child controls.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            foreach (Control control in Controls)
            {
                control.Refresh();
            }

        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				TelvarenTrace.TraceInformation(this.GetType().Name + ".Dispose()");
			}

			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
        #endregion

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
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "TelvarenVisionViewScreen";
            this.Size = new System.Drawing.Size(800, 480);
            this.ResumeLayout(false);
        }
        bool ITelvarenScreen.IsDisposed
        {
            get
            {
                return this.IsDisposed;
            }
        }

        #region Private / Protected Fields

        private ITelvarenScreenContainer _screenContainer;
        private TelvarenDialogResult _dialogResult;
        private bool _quickTransition;
        private readonly bool _disposeOnClose;
        private bool _isClosed;

        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
	}
}
