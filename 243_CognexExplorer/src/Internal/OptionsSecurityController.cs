#region Namespaces
using Cognex.InSight.Explorer;
#endregion

namespace Cognex.Explorer.Internal
{
    /// <summary>
    /// Controller for the security options page.
    /// </summary>
    public class OptionsSecurityController
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iControl">Reference to the controller's view object</param>
        public OptionsSecurityController(IOptionsSecurityView iControl)
        {
            mView = iControl;
        }
        #endregion

        #region Methods

        #region IOptionsSecurityController Members
        /// <summary>
        /// Gets or sets the Explorer options.
        /// </summary>
        public ExplorerOptions Options
        {
            get
            {
                return mExplorerOptions;
            }
            set
            {
                // As with the other pages, loading happens before initialization is marked
                // complete so that filling the view does not raise FireOptionsChanged.
                mExplorerOptions = value;
                if (mExplorerOptions != null)
                {
                    Init();
                }

                mInitializationComplete = true;
            }
        }

        /// <summary>
        /// Loads the current options into the view.
        /// </summary>
        public void Init()
        {
            InternalInit(mExplorerOptions);
        }

        /// <summary>
        /// Loads the default options into the view.
        /// </summary>
        public void RestoreDefaults()
        {
            InternalInit(new ExplorerOptions());
        }

        private void InternalInit(ExplorerOptions options)
        {
            mView.ConfirmProgramExit = options.ConfirmProgramExit;
            mView.RequirePasswordToExit = options.RequirePasswordToExit;
            mView.AdminPassword = options.AdminPassword;
            // The set password button is enabled only when a password is required on exit.
            mView.EnableSetPasswordButton = options.RequirePasswordToExit;
        }

        /// <summary>
        /// Stores the view's values in the options.
        /// </summary>
        public void Apply()
        {
            mExplorerOptions.ConfirmProgramExit = mView.ConfirmProgramExit;
            mExplorerOptions.RequirePasswordToExit = mView.RequirePasswordToExit;
            mExplorerOptions.AdminPassword = mView.AdminPassword;
        }


        /// <summary>
        /// Called when the confirm program exit check box changes.
        /// </summary>
        /// <param name="checkedState">The new checked state.</param>
        public void OnConfirmProgramExitCheckedChanged(bool checkedState)
        {
            if (mInitializationComplete)
            {
                mView.FireOptionsChanged();
            }
        }

        /// <summary>
        /// Called when the require password to exit check box changes.
        /// </summary>
        /// <param name="checkedState">The new checked state.</param>
        public void OnRequirePasswordToExitCheckedChanged(bool checkedState)
        {
            if (mInitializationComplete)
            {
                // The button is only kept in step after initialization; during loading
                // InternalInit sets it directly.
                mView.EnableSetPasswordButton = checkedState;
                mView.FireOptionsChanged();
            }
        }
        
        /// <summary>
        /// Shows the admin password dialog.
        /// </summary>
        public void OnSetPasswordButtonClick()
        {
            using (var ap = new AdminPasswordDialog())
            {
                ap.OptionsAdminPassword = mView.AdminPassword;
                ap.ShowDialog();

                // Throws if the dialog returns a null password. The options are marked changed
                // only when the password differs, but the view always takes the dialog's value.
                if (!ap.OptionsAdminPassword.Equals(mView.AdminPassword))
                {
                    mView.FireOptionsChanged();
                }
                mView.AdminPassword = ap.OptionsAdminPassword;
            }
        }

        #endregion

        #endregion

        #region Member Variables
        private readonly IOptionsSecurityView mView;
        private ExplorerOptions mExplorerOptions;
        private bool mInitializationComplete = false;
        #endregion
    }
}
