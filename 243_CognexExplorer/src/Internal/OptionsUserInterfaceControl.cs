using System;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;

namespace Cognex.Explorer.Internal
{
    /// <summary>
    /// Options UI Control
    /// </summary>
    public partial class OptionsUserInterfaceControl : OptionsControl, IOptionsUserInterfaceView
    {
        #region Constructors

        /// <summary>
        /// default constructor
        /// </summary>
        public OptionsUserInterfaceControl()
        {
            // The designer must build the controls before the language list is filled, and both
            // must be in place before the controller exists, because the controller writes
            // straight into these controls through the view interface.
            InitializeComponent();
            InitializeLanguages();
            InitializeThemes();

            mController = new OptionsUserInterfaceController(this);
        }

        /// <summary>
        /// Finalizer.
        /// </summary>
        ~OptionsUserInterfaceControl()
        {
            Dispose(false);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Called only from Dispose(true), so the event handlers are detached and finalization is
        /// suppressed only on explicit disposal.
        /// </summary>
        private void DoDispose()
        {
            this.chkLargeTreeIcons.CheckedChanged -= new System.EventHandler(this.chkLargeTreeIcons_CheckedChanged);
            this.cboLanguage.SelectedIndexChanged -= new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboLanguage_SelectedIndexChanged);
            this.chkLargeIcons.CheckedChanged -= new System.EventHandler(this.chkLargeIcons_CheckedChanged);
            this.cboColorScheme.SelectedIndexChanged -= new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboColorScheme_SelectedIndexChanged);
            GC.SuppressFinalize(this);
        }

        private void InitializeThemes()
        {
            // The colour scheme row is hidden, so its selection events are suppressed while it is
            // set up.
            mIgnoreColorSchemeChange = true;

            lblColorScheme.Visible = false;
            cboColorScheme.Visible = false;

            mIgnoreColorSchemeChange = false;
        }
        private void InitializeLanguages()
        {

            // Adding items can raise SelectedIndexChanged; the flag keeps those events from
            // reaching the controller as user edits.
            mIgnoreLanguageIndexChange = true;

            // The order of these items is the index mapping used by the controller: position 0 is
            // the system default, then 1 English through 7 Korean. Adding, removing or reordering
            // an entry here must be matched in LanguageValueToIndex and LanguageIndexToValue.
            cboLanguage.Items.Add(Resources.Explorer.SystemDefault);
            cboLanguage.Items.Add(Resources.Explorer.English);
            cboLanguage.Items.Add(Resources.Explorer.Japanese);
            cboLanguage.Items.Add(Resources.Explorer.French);
            cboLanguage.Items.Add(Resources.Explorer.German);
            cboLanguage.Items.Add(Resources.Explorer.Spanish);
            cboLanguage.Items.Add(Resources.Explorer.Chinese);
            cboLanguage.Items.Add(Resources.Explorer.Korean);

            mIgnoreLanguageIndexChange = false;
        }

        #endregion

        #region Member Variables
        private readonly OptionsUserInterfaceController mController;
        /// <summary>
        /// Holds the language position even before the combo box has a selection; 0 is the system
        /// default entry.
        /// </summary>
        private int mLanguageIndex = 0;
        private bool mIgnoreLanguageIndexChange = false;
        private bool mIgnoreColorSchemeChange = false;
        #endregion

        #region IOptionsControl Members

        /// <summary>
        /// Gets or sets the Explorer options.
        /// </summary>
        /// <value>The Explorer options.</value>
        public ExplorerOptions Options
        {
            get
            {
                return mController.Options;
            }
            set
            {
                mController.Options = value;
            }
        }
        #endregion

        #region OptionsControl Members

        /// <summary>
        /// Gets the Category this OptionsControl belongs to.
        /// </summary>
        public override string Category
        {
            get { return Resources.Explorer.Options_UserInterfaceCategory; }
        }

        /// <summary>
        /// Inits this instance.
        /// </summary>
        public override void Init()
        {
            mController.Init();
        }

        /// <summary>
        /// Restores the defaults for this control.
        /// </summary>
        public override void RestoreDefaults()
        {
            mController.RestoreDefaults();
        }
          /// <summary>
        /// Called by the parent form that is containing this control <see cref="OptionsControl"></see>, when the user clicks on the Ok or Apply button.
        /// </summary>
        public override void Apply()
        {
            mController.Apply();
        }


        #endregion

        #region IOptionsUIView Members

        /// <summary>
        /// Sets the selected language for Explorer
        /// </summary>
        /// <value>The index of the language.</value>
        public int LanguageIndex
        {
            get
            {
                return mLanguageIndex;
            }
            set
            {
                mLanguageIndex = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [use english symbol tags for easy builder].
        /// </summary>
        /// <value>
        /// <c>true</c> if [use english symbol tags for easy builder]; otherwise, <c>false</c>.
        /// </value>
        public bool UseEnglishSymbolicTagsForEasyBuilder
        {
            get
            {
                return chkUseEnglishTags.Checked;
            }
            set
            {
                chkUseEnglishTags.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [large icons].
        /// </summary>
        /// <value><c>true</c> if [large icons]; otherwise, <c>false</c>.</value>
        public bool LargeIcons
        {
            get { return chkLargeIcons.Checked; }
            set { chkLargeIcons.Checked = value; }
        }

        /// <summary>
        /// Gets or sets the state of the Large Tree Icons check box
        /// </summary>
        public bool LargeTreeIcons
        {
            get { return chkLargeTreeIcons.Checked; }
            set { chkLargeTreeIcons.Checked = value; }
        }
        /// <summary>
        /// Gets or sets the selected simple color scheme.
        /// </summary>
        public bool NoFlicker
        {
            // Only stored here; no control on this page shows or edits it, so it carries the
            // simple colour scheme value from InternalInit through to Apply unchanged.
            get;
            set;
        }

        /// <summary>
        /// Builds the language combo box list.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void BuildLanguageComboBoxList()
        {
            mIgnoreLanguageIndexChange = true;

            // Pushes the controller's chosen index into the combo box. The flag stops the
            // resulting SelectedIndexChanged from being reported as a user change, although
            // mLanguageIndex is still updated by the handler.
            cboLanguage.SelectedIndex = LanguageIndex;

            mIgnoreLanguageIndexChange = false;
        }

        /// <summary>
        /// Fires the options changed event.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void FireOptionsChanged()
        {
            OnOptionsChanged();
        }

        /// <summary>
        /// Shows the message box.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="caption">The caption.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="icon">The icon.</param>
        /// <returns>The button the user chose.</returns>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorDialogResult ShowMessageBox(string message, string caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon)
        {
            return SolmetorMessageBox.Show(ParentForm, message, caption, buttons, icon);
        }

        /// <summary>
        /// Gets or sets Name of the Explorer theme.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string SelectedThemeName
        {
            get
            {
                // The getter always returns this fixed name and the setter discards its value, so
                // Apply always stores this theme whatever the options held.
                return "Office2010Black";
            }
            set
            {
            }
        }
        #endregion

        #region Event Handlers

        private void cboLanguage_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // The index is stored even while events are ignored, so LanguageIndex always follows
            // the combo box.
            mLanguageIndex = cboLanguage.SelectedIndex;

            if (!mIgnoreLanguageIndexChange)
            {
                mController.OnSelectedLanguageIndexChanged(cboLanguage.SelectedIndex);
            }
        }

        private void cboColorScheme_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            if (!mIgnoreColorSchemeChange)
            {
                mController.OnColorSchemeChanged();
            }
        }

        private void numDefaultTransparency_TextChanged(object sender, System.EventArgs e)
        {
            mController.OnDefaultTransparencyChanged();
        }

        private void chkLargeIcons_CheckedChanged(object sender, System.EventArgs e)
        {
            mController.OnLargeIconsChanged();
        }

        private void chkLargeTreeIcons_CheckedChanged(object sender, System.EventArgs e)
        {
            mController.OnLargeTreeIconsChanged();
        }

        private void chkLockedConnections_CheckedChanged(object sender, System.EventArgs e)
        {
            mController.OnLockedConnectionsChanged();
        }

        private void chkNoFlicker_CheckedChanged(object sender, System.EventArgs e)
        {
            mController.OnNoFlickerChanged();
        }
        #endregion

        #region IOptionsUIControl Members

        void IOptionsUserInterfaceView.RestartISE()
        {
            RestartISE();
        }
        #endregion
    }
}
