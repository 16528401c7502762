/*
 * A base view model for spreadsheet context-menu entries that also serves as its own ICommand. The
 * constructor routes the display's current-cell and results events into HandleCellChanged. That
 * handler raises the IsEnabled property change and CanExecuteChanged so bound menus re-query.
 * Subclasses supply CheckIsEnabled and DoOperation. Execute rechecks IsEnabled, which combines
 * ShouldForceDisabled with CheckIsEnabled, and shows any exception from the operation in an error
 * popup instead of letting it propagate.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Cognex.Designer.Spreadsheet.ViDi.IDE.Properties;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.ViewModels;
using Cognex.Mvvm;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE.Actions
{
    using Resources = Cognex.Designer.Spreadsheet.ViDi.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    public abstract class BaseViDiContextMenuAction: BaseViewModel, ISpreadsheetContextMenuItem, ICommand
    {
        #region private fields
        private readonly SolmetorInSightDisplay display;
        private readonly IViDiWorkspaceManagementProvider workspaceProvider;
        private string header;
        private string toolTip;
        private string automationId;        
        private Visibility visibility;
        private bool shouldForceDisabled;
        #endregion

        #region ctor
        protected BaseViDiContextMenuAction(SolmetorInSightDisplay display, IViDiWorkspaceManagementProvider workspaceProvider)
        {
            this.display = display;
            this.workspaceProvider = workspaceProvider;
            // Derived constructors run after this one and may override the value, as the
            // import/export base does with Collapsed.
            Visibility = Visibility.Visible;
            // Both events share one virtual handler, so selecting another cell and receiving new
            // results both re-evaluate the enabled state.
            display.CurrentCellChanged += HandleCellChanged;
            display.ResultsChanged += HandleCellChanged;
        }
        #endregion

        #region proteccted properties
        /// <summary>
        /// Spreadsheet display the action operates on
        /// </summary>
        protected SolmetorInSightDisplay Display => display;

        /// <summary>
        /// Used to access ViDi functionality
        /// </summary>
        protected IViDiWorkspaceManagementProvider WorkspaceProvider => workspaceProvider;

        #endregion

        #region public methods 
        /// <summary>
        /// Returns the retrieved cell contents from spreadsheet.
        /// </summary>
        /// <returns>The retrieved cell contents.</returns>
        public SolmetorCell GetCurrentCellContents()
        {
            // Returns null when the display is disconnected or has no results. Otherwise it
            // indexes the result cells by the current cell.
            return display.Connected ? display.Results?.Cells[display.CurrentCell] : null;
        }
        #endregion

        #region public properties
        public string Header
        {
            get => header;
            set => SetField(ref header, value, nameof(Header));
        }

        public string ToolTip
        {
            get => toolTip;
            set => SetField(ref toolTip, value, nameof(ToolTip));
        }

        public string AutomationId
        {
            get => automationId;
            set => SetField(ref automationId, value, nameof(AutomationId));
        }

        public BitmapImage Image => null;

        public Visibility Visibility
        {
            get => visibility;
            set => SetField(ref visibility, value, nameof(Visibility));
        }

        public ICommand Command => this;
        
        /// <summary>
        /// ShouldForceDisabled short-circuits, so CheckIsEnabled is not called while the action is
        /// forced off.
        /// </summary>
        public bool IsEnabled => ShouldForceDisabled ? false : CheckIsEnabled();

        public bool ShouldForceDisabled
        {
            get => shouldForceDisabled;
            set
            {
                // Command listeners are notified whenever SetField returns true, so a forced
                // disable updates bound menu items without waiting for a cell change.
                if (SetField(ref shouldForceDisabled, value, nameof(ShouldForceDisabled)))
                {
                    FireCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Uses CheckIsEnabled alone. Execute guards separately with IsEnabled, so a force-disabled
        /// action does nothing even if invoked.
        /// </summary>
        public bool CanExecute(object parameter) => CheckIsEnabled();

        public void Execute(object parameter)
        {
            try
            {
                if (!IsEnabled)
                {
                    return;
                }
                DoOperation();
            }
            catch (Exception e)
            {
                // Exceptions from DoOperation end here as an error dialog rather than reaching the
                // caller.
                Cognex.InSight.Controls.Display.PopupDialogs.ShowError(e, Resources.OperationUnsuccssfulLogMessage, false);
            }
        }

        public event EventHandler CanExecuteChanged;

        #endregion

        #region protected methods
        protected void FireCanExecuteChanged()
        {
            // IsEnabled is computed and has no backing field, so its change notification must be
            // raised explicitly.
            FirePropertyChangedExplicit(nameof(IsEnabled));
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void HandleCellChanged(object sender, EventArgs e)
        {
            FireCanExecuteChanged();
        }
        #endregion

        #region abstract methods
        /// <summary>
        /// Used to check if the action is enabled by checking if the conditions for enabling the action are met.
        /// </summary>
        /// <returns>true if the action meets the necessary conditions and can be enabled</returns>
        protected abstract bool CheckIsEnabled();

        /// <summary>
        /// Performs the designated operation.
        /// </summary>
        protected abstract void DoOperation();
        #endregion

    }
}
