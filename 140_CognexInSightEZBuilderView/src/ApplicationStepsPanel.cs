using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using Cognex.Explorer;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Theme;
using Cognex.InSight.EZBuilderView.ContextPane;
using Cognex.InSight.EZBuilderView.Properties;
using Telerik.WinControls.UI.Docking;

namespace Cognex.InSight.EZBuilderView
{
    /// <summary>
    /// Tool window panel showing the application steps as toggle buttons.
    /// </summary>
    public partial class ApplicationStepsPanel : ToolWindowPanel
    {
        #region Private members

        /// <summary>
        /// has the ApplicationStepsPanel instance been disposed?
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Reference to the context that this panel is attached to.
        /// </summary>
        private IContextPane mContextPane;

        /// <summary>
        /// One button per state. Assigning the same state twice would replace the earlier button.
        /// </summary>
        private readonly Dictionary<EasyBuilderState, Telerik.WinControls.UI.RadToggleButton> _buttonList = new Dictionary<EasyBuilderState, Telerik.WinControls.UI.RadToggleButton>();

        #endregion Private members

        /// <summary>
        /// A new list is built on every get, so callers receive a snapshot of the buttons.
        /// </summary>
        public ReadOnlyCollection<Telerik.WinControls.UI.RadToggleButton> Buttons => new ReadOnlyCollection<Telerik.WinControls.UI.RadToggleButton>(_buttonList.Values.ToList());


        #region Constructor

        public ApplicationStepsPanel(IContainer components)
        {
            // A null container is allowed. The panel is then not added to any container.
            if (components != null)
            {
                components.Add(this);
            }


            InitializeComponent();

            // Theme Manager customizations need to come after InitializeComponent.
            BackColor = ThemeManager.GetColorFor(Cognex.Controls.Theming.ThemeColorId.BackgroundColor);

            // Double buffer the shell of the control to complete paint before displaying to screen.
            var doubleBufferedControls = new Control[]{tableLayoutPanel3, tableLayoutPanel4, tableLayoutPanel5, tableLayoutPanel6, tblAppSteps, radScrollablePanel1.PanelContainer};
            // Double buffering is applied to the layout shell so that each paint is completed
            // before it reaches the screen.
            foreach (var control in doubleBufferedControls)
            {
                control.SetDoubleBuffered(true);
            }

            _buttonList[EasyBuilderState.GetStarted] = _btnGetConnected;
            _buttonList[EasyBuilderState.SetUpImage] = _btnSetupImage;
            _buttonList[EasyBuilderState.FindMyPart] = _btnLocatePart;
            _buttonList[EasyBuilderState.InspectMyPart] = _btnInspectPart;
            _buttonList[EasyBuilderState.SetUpDiscreteIO] = _btnSetupIO;
            _buttonList[EasyBuilderState.SetUpCommunication] = _btnSetupCommunication;
            _buttonList[EasyBuilderState.DisplayAndRecord] = _btnFilmStrip;
            _buttonList[EasyBuilderState.SaveMyJob] = _btnSaveJob;
            _buttonList[EasyBuilderState.RunMyJob] = _btnRunJob;

            foreach (var keyValuePair in _buttonList)
            {
                var button = keyValuePair.Value;
                // Tag is seeded before the handler is attached, so the first ToggleStateChanging
                // already finds a bool there.
                button.Tag = false;
                button.ToggleStateChanging += btn_ToggleStateChanging;
            }

            // Set the minimum button size to the size of the icon.
            foreach (var button in _buttonList.Values)
            {
                // The minimum size is the icon plus its padding. For example, a 32x32 image with 4
                // pixels of padding on each side gives 40x40. A button collapsed to its icon can
                // then never shrink below that size.
                button.MinimumSize = button.Image.Size + button.Padding.Size;
            }
        }

        #endregion Constructor

        protected override void OnResize(EventArgs e)
        {
            // Drawing is suspended while the base resize relayouts the children, then resumed.
            this.SuspendDrawing();
            base.OnResize(e);
            this.ResumeDrawing();
        }

        #region Disposing

        /// <summary>
        /// dispose of the object if disposing is true
        /// </summary>
        /// <param name="disposing">true to dispose of the object</param>
        protected override void Dispose(bool disposing)
        {
            // The guard makes repeated Dispose calls harmless. base.Dispose is still called each
            // time.
            if (!disposed)
            {
                if (disposing)
                {
                    // Dispose of our ContextPane reference so that we can be re-created when explorer is
                    // restarted.  This is not perfect because disposal does not occur deterministically
                    // as we would like.  In the worst case we will recreate the ApplicationStepsPanel and
                    // have two event handlers on the ContextPane, until the destructor gets to the second
                    // instance (which should be fairly soon after).
                    ContextPane = null;

                    components?.Dispose();
                }
                disposed = true;

                // After a dispose, the finalizer is no longer needed to run Dispose(false).
                GC.SuppressFinalize(this);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Destructor to cleanup unmanaged resources.
        /// </summary>
        ~ApplicationStepsPanel()
        {
            // The finalizer path passes false, so the context pane and components are not touched
            // from the finalizer thread.
            Dispose(false);
        }

        #endregion Disposing

        private void btn_ToggleStateChanging(object sender, Telerik.WinControls.UI.StateChangingEventArgs args)
        {
            var button = sender as Telerik.WinControls.UI.RadToggleButton;
            if (button == null)
            {
                return;
            }

            // Tag is the only state the button may take. The constructor and UpdateState always
            // store a bool there before the handler can run, so Value does not meet null.
            var hasToggled = button.Tag as bool?;
            var toState = hasToggled.Value
                ? Telerik.WinControls.Enumerations.ToggleState.On
                : Telerik.WinControls.Enumerations.ToggleState.Off;

            // Any change other than to the state recorded in Tag is cancelled. A user click cannot
            // check or uncheck a step button; only UpdateState can.
            args.Cancel = (args.NewValue != toState);
        }

        /// <summary>
        /// Gets or sets the ContextPane that contains the state used by this panel.
        /// </summary>
        public Cognex.InSight.EZBuilderView.IContextPane ContextPane
        {
            get
            {
                return mContextPane;
            }
            set
            {
                if (mContextPane != null)
                {
                    // Old bindings and the StateChanged handler are removed before the field is
                    // replaced. Otherwise the previous pane would keep driving these buttons.
                    mActionObjectList.UnbindAll();

                    mContextPane.StateChanged -= ContextPaneStateChanged;
                }

                mContextPane = value;

                if (mContextPane != null)
                {
                    // Each step action of the pane is bound to the button registered for the
                    // matching state in the constructor. Both lists must stay in step.
                    mActionObjectList.Bind(mContextPane.GetConnectedAppStep, new UIAction(_btnGetConnected));
                    mActionObjectList.Bind(mContextPane.SetUpImageAppStep, new UIAction(_btnSetupImage));
                    mActionObjectList.Bind(mContextPane.LocatePartAppStep, new UIAction(_btnLocatePart));
                    mActionObjectList.Bind(mContextPane.InspectPartAppStep, new UIAction(_btnInspectPart));
                    mActionObjectList.Bind(mContextPane.IOAppStep, new UIAction(_btnSetupIO));
                    mActionObjectList.Bind(mContextPane.CommunicationAppStep, new UIAction(_btnSetupCommunication));
                    mActionObjectList.Bind(mContextPane.FilmstripAppStep, new UIAction(_btnFilmStrip));
                    mActionObjectList.Bind(mContextPane.SaveJobAppStep, new UIAction(_btnSaveJob));
                    mActionObjectList.Bind(mContextPane.RunJobAppStep, new UIAction(_btnRunJob));

                    mContextPane.StateChanged += ContextPaneStateChanged;
                }

                // This runs even when the pane is set to null, which leaves all buttons unchecked.
                UpdateState();
            }
        }

        /// <summary>
        /// Event handler to handle <see cref="IContextPane.StateChanged"/>.
        /// </summary>
        /// <param name="sender">unused</param>
        /// <param name="e">unused</param>
        private void ContextPaneStateChanged(object sender, EventArgs e)
        {
            UpdateState();
        }

        /// <summary>
        /// Update the appearance of the UI based on the current <see cref="ContextPane.State"/>.
        /// </summary>
        private void UpdateState()
        {
            // All buttons are reset first, so at most one step is highlighted at a time.
            foreach (var keyValuePair in _buttonList)
            {
                var button = keyValuePair.Value;
                // Tag must be set before IsChecked. Otherwise the toggle handler still sees the
                // old allowed state and cancels the change.
                button.Tag = false;
                button.IsChecked = false;
            }

            if (mContextPane != null)
            {
                Telerik.WinControls.UI.RadToggleButton button;
                // If the current state has no button in the map, every button stays unchecked.
                if (_buttonList.TryGetValue(mContextPane.State, out button))
                {
                    // Same order as above. Marking true first lets the following IsChecked = true
                    // pass the toggle handler.
                    button.Tag = true;
                    button.IsChecked = true;
                }
            }
        }

        private void ButtonToolToolTipTextNeeded(object sender, Telerik.WinControls.ToolTipTextNeededEventArgs e)
        {
            // The sender is cast directly. The designer attaches this handler only to the step
            // buttons.
            var button = (Telerik.WinControls.UI.RadToggleButtonElement)sender;
            // A tooltip is supplied only when the button shows its icon alone.
            if (button.DisplayStyle == Telerik.WinControls.DisplayStyle.Image)
            {
                e.ToolTipText = button.Text;
            }
        }


        #region ToolWindowPanel overrides

        /// <summary>
        /// This localized string is displayed on the panel's window.
        /// </summary>
        public override string CaptionTextID
        {
            get { return "ApplicationSteps"; }
        }

        /// <summary>
        /// Which of the docking sites this panel is to initially be placed.
        /// </summary>
        public override Cognex.Explorer.DockingSite InitialSite
        {
            get { return Cognex.Explorer.DockingSite.LeftTab; }
        }

        /// <summary>
        /// does this panel want to be shown when the application is first loaded up
        /// </summary>
        public override bool InitiallyVisible
        {
            get { return true; }
        }

        /// <summary>
        /// Gets wether the tool window supports toggling visiblity.  If false, the window visibility
        /// must be toggled through another mechanism such as a menu item.
        /// </summary>
        public override bool AllowToggle
        {
            get { return false; }
        }

        /// <summary>
        /// Can this panel be closed by the user?
        /// </summary>
        public override bool Closeable
        {
            get { return false; }
        }

        /// <summary>
        /// this overridden property represents the states that this panel can be docked into.
        /// </summary>
        public override Telerik.WinControls.UI.Docking.AllowedDockState AllowedDockState
        {
            get { return Telerik.WinControls.UI.Docking.AllowedDockState.Docked; }
        }

        /// <summary>
        /// If this tool window has been hidden by the framework disabling the project pane
        /// (as it might do when the job is running) setting this to true will cause it to be
        /// force visible anyway.
        /// </summary>
        public override bool AlwaysForceVisible
        {
            get { return true; }
        }

        #endregion
    }
}
