/*
 * Hosts the setup wizard as a form. A tab control holds one page per step, and the header labels
 * and the Back, Next and Cancel buttons are data-bound to whichever page is selected. On load,
 * every page found inside the tabs is initialized with the shared settings and install services,
 * and the empty tab is shown. Once the form is visible, detection runs and its completion selects
 * the start tab. Button clicks and page Finished events consult the page first, then ask
 * PageNavigationService for an index that is passed straight to SelectTab. User closes go through
 * OnFormClosing, which pauses the engine, may ask for confirmation, and can defer closing until a
 * running install finishes applying.
 */
using Pylon.Setup.Model.Services;
using System;
using System.Windows.Forms;
using System.Linq;
using Pylon.Setup.Model.Engine;
using Pylon.Setup.Model.Properties;
using Pylon.Setup.Redistributable.BA.Pages;

namespace Pylon.Setup.Redistributable.BA
{
    public partial class PageHost : Form
    {
        private readonly ISettingsService settingsService;
        private readonly IInstallService installService;

        /// <summary>
        /// Holds the current wizard step between calls. Every SelectTab call below casts its
        /// PageIndex result to an int tab position, so the PageIndex values must follow the order
        /// in which the designer adds tab pages to wizardControl.
        /// </summary>
        private readonly PageNavigationService pageNavigationService;

        /// <summary>
        /// Set by TryClose once a close has been deferred until the running install finishes
        /// applying; while it is set, every further user close is refused at once.
        /// </summary>
        private bool isClosing;
        /// <summary>
        /// Set only by ForceClose, so that the close it starts skips the confirmation logic in
        /// OnFormClosing.
        /// </summary>
        private bool forceClose;

        public PageHost(ISettingsService settingsService, IInstallService installService)
        {
            InitializeComponent();

            this.settingsService = settingsService;
            this.installService = installService;

            pageNavigationService = new PageNavigationService(this.settingsService, this.installService);
        }
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only user-initiated closes are intercepted; closes for other reasons, and the one
            // ForceClose starts, go straight to the base handler.
            if (e.CloseReason == CloseReason.UserClosing && !forceClose)
            {
                // In minimal display mode, where the load handler also hides the control box, user
                // closes are always refused.
                if (isClosing || settingsService.StartupDisplayMode == DisplayMode.Minimal)
                {
                    e.Cancel = true;
                    return;
                }

                // The engine is paused while the user decides, and resumed at the end of this
                // block.
                installService.SetupEngine.PauseInstall();

                // With unsaved changes and no finish tab showing, the user must confirm. Yes still
                // closes only if TryClose reports that no install is running; No keeps the form
                // open.
                if (settingsService.IsDirty && !IsCurrentTabFinishTab() )
                {
                    var result = Resources.CloseConfirmation;
                    // On the progress tab, the prompt comes from MessageHelper, built from the
                    // install service, instead of the generic close confirmation.
                    if (IsCurrentTabProgressTab())
                        result = MessageHelper.GetCancelMessage(installService);

                    if (MessageBox.Show(result, Resources.Close, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        e.Cancel = !TryClose();
                    else
                        e.Cancel = true;
                }
                else
                {
                    // Without pending changes, a finish tab closes immediately.
                    if (IsCurrentTabFinishTab())
                    {
                        base.OnFormClosing(e);
                        return;
                    }
                    // Otherwise, any installer page on the current tab cancels the install. A
                    // progress page then lets the close go ahead as is, while other pages go
                    // through TryClose, which can still defer it.
                    var page = wizardControl.SelectedTab.Controls.OfType<IPage>().FirstOrDefault();
                    if (page != null)
                        installService.SetupEngine.CancelInstall();
                    if (page != null && page.GetType() != typeof(ProgressPage))
                        e.Cancel = !TryClose();
                }
                installService.SetupEngine.ResumeInstall();
            }
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Matches by exact type, first on the selected tab itself and then on its direct child
        /// controls. A finish page nested deeper, or a subclass of one, is not recognized.
        /// </summary>
        private bool IsCurrentTabFinishTab()
        {
            if ((wizardControl.SelectedTab.GetType() == typeof(FinishPage))
                                        || (wizardControl.SelectedTab.GetType() == typeof(FinishNoChangesPage)))
                return true;

            if (wizardControl.SelectedTab.GetType() == typeof(TabPage))
            {
                foreach (Control o in wizardControl.SelectedTab.Controls)
                {
                    if ((o.GetType() == typeof(FinishPage))
                        || (o.GetType() == typeof(FinishNoChangesPage)))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same exact-type test as IsCurrentTabFinishTab, applied to ProgressPage.
        /// </summary>
        private bool IsCurrentTabProgressTab()
        {
            if ((wizardControl.SelectedTab.GetType() == typeof(ProgressPage)))
                return true;
            if (wizardControl.SelectedTab.GetType() == typeof(TabPage))
            {
                foreach (var o in wizardControl.SelectedTab.Controls)
                {
                    if (o.GetType() == typeof(ProgressPage))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Detection starts only after the form is visible. The handler is attached before
        /// DetectAsync so that a completion raised immediately is not missed.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            installService.DetectComplete += OnDetectComplete;
            installService.DetectAsync();

            // The empty tab has no page, so nothing is bound to the header; it is blanked here
            // while detection runs.
            titleLabel.Text = "";
            subtitleLabel.Text = "";
            Activate();
        }
        /// <summary>
        /// Event handlers may run on a worker thread; Invoke then runs the action synchronously on
        /// the form's thread, otherwise the action runs inline.
        /// </summary>
        private void ExecuteOnUIThread(Action action)
        {
            if (this.InvokeRequired)
                this.Invoke(action);
            else
                action.Invoke();
        }

        private void OnDetectComplete(object sender, DetectCompleteEventArgs e)
        {
            // Moves from the placeholder tab to the start step chosen by PageNavigationService,
            // which also records that step as current.
            ExecuteOnUIThread(() => wizardControl.SelectTab((int)pageNavigationService.GetStartupPageIndex()));
        }

        /// <summary>
        /// Returns true when the form may close now. It always cancels the install, and marks a
        /// forced reboot when the engine reports a pending restart and the user agrees. If the
        /// install is still running, it returns false and hooks ApplyComplete to call ForceClose on
        /// the UI thread once applying ends; isClosing ensures that hook is added only once.
        /// </summary>
        private bool TryClose()
        {
            installService.SetupEngine.CancelInstall();

            if (installService.SetupEngine.Restart != ApplyRestart.None && MessageBox.Show(Resources.RestartQuestion, Resources.Warning, MessageBoxButtons.YesNo) == DialogResult.Yes)
                installService.SetupEngine.IsForceReboot = true;

            if (installService.SetupEngine.IsInstallRunning)
            {
                if (!isClosing)
                {
                    isClosing = true;
                    installService.ApplyComplete += (s, e) =>
                    {
                        if (this.InvokeRequired)
                            this.Invoke(new Action(ForceClose));
                        else
                            ForceClose();
                    };
                }

                return false;
            }

            return true;
        }

        private void ForceClose()
        {
            // This flag must be set before Close so that OnFormClosing lets this close through.
            forceClose = true;

            Close();
        }

        private void OnNextButtonClick(object sender, EventArgs e)
        {
            SelectNextPage();
        }

        private void OnBackButtonClick(object sender, EventArgs e)
        {
            SelectPreviousPage();
        }

        /// <summary>
        /// Cancel jumps to the finish-no-changes tab only when the page accepts the cancel and is
        /// not a progress page. OnCancel is evaluated before the type check, so a progress page
        /// still receives the request.
        /// </summary>
        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            var page = wizardControl.SelectedTab.Controls.OfType<IPage>().FirstOrDefault();
            if (page != null && page.OnCancel(true) && page.GetType() != typeof(ProgressPage))
            {
                installService.IsCancel = true;
                SelectFinishPage();
            }
        }

        private void OnPageHostLoad(object sender, EventArgs e)
        {
            // Pages are looked up as IPage controls directly inside each tab page; tabs without
            // one, such as the empty tab, contribute nothing.
            var tabPages = wizardControl.TabPages.OfType<TabPage>().SelectMany(x => x.Controls.OfType<IPage>());
            foreach (var item in tabPages)
            {
                item.Initialize(settingsService, installService);
                // A page that raises Finished advances the wizard exactly as the Next button does.
                item.Finished += OnFinishedPage;
            }

            var startupPageIndex = pageNavigationService.GetEmptyPageIndex();

            if (settingsService.StartupDisplayMode == DisplayMode.Minimal)
                ControlBox = false;

            // Resetting the selection to -1 makes the following SelectTab a real change, so
            // Selected fires and OnTabSelected binds the buttons even if that tab was already
            // selected.
            wizardControl.SelectedIndex = -1;
            wizardControl.SelectTab((int)startupPageIndex); //show default page while detecting
        }

        private void OnFinishedPage(object sender, EventArgs e)
        {
            SelectNextPage();
        }

        /// <summary>
        /// Binds the header text and the three buttons to properties of the newly selected page so
        /// they track its state, then activates the page. A tab without an IPage leaves the
        /// bindings that Deselected just cleared empty.
        /// </summary>
        private void OnTabSelected(object sender, TabControlEventArgs e)
        {
            var page = e.TabPage != null ? e.TabPage.Controls.OfType<IPage>().FirstOrDefault() : null;
            if (page != null)
            {
                titleLabel.DataBindings.Add("Text", page, "Title");
                subtitleLabel.DataBindings.Add("Text", page, "Subtitle");
                nextButton.DataBindings.Add("Text", page, "NextButtonText");
                nextButton.DataBindings.Add("ElevationRequired", page, "NextRequiresElevation");
                nextButton.DataBindings.Add("Visible", page, "IsNextButtonVisible");
                nextButton.DataBindings.Add("Enabled", page, "IsNextButtonEnabled");
                backButton.DataBindings.Add("Visible", page, "IsBackButtonVisible");
                backButton.DataBindings.Add("Enabled", page, "IsBackButtonEnabled");
                cancelButton.DataBindings.Add("Text", page, "CancelButtonText");
                cancelButton.DataBindings.Add("Visible", page, "IsCancelButtonVisible");
                cancelButton.DataBindings.Add("Enabled", page, "IsCancelButtonEnabled");

                page.Activate();
            }
        }

        /// <summary>
        /// Clearing on deselect is required because Selected adds the same property bindings again,
        /// and WinForms rejects a second binding to the same property of a control.
        /// </summary>
        private void OnTabDeselected(object sender, TabControlEventArgs e)
        {
            titleLabel.DataBindings.Clear();
            subtitleLabel.DataBindings.Clear();
            nextButton.DataBindings.Clear();
            backButton.DataBindings.Clear();
            cancelButton.DataBindings.Clear();
        }

        /// <summary>
        /// A page can veto moving on by returning false from OnGoNext. The navigation service is
        /// asked only after that check, because asking it for the next index also advances its
        /// current step.
        /// </summary>
        private void SelectNextPage()
        {
            var page = wizardControl.SelectedTab.Controls.OfType<IPage>().FirstOrDefault();
            if (page!=null && !page.OnGoNext())
            {
                return;
            }
            wizardControl.SelectTab((int) pageNavigationService.GetNextPageIndex());
            
        }

        /// <summary>
        /// Going back cannot be vetoed: the result of OnGoBack is ignored and the previous index is
        /// always selected.
        /// </summary>
        private void SelectPreviousPage()
        {
            var page = wizardControl.SelectedTab.Controls.OfType<IPage>().FirstOrDefault();
            if (page != null)
            {
                page.OnGoBack();
            }
            wizardControl.SelectTab((int) pageNavigationService.GetPreviousPageIndex());
        }

        /// <summary>
        /// Searches the tabs in order for a FinishNoChangesPage, either as the tab itself or as its
        /// direct child, and selects that tab by name; if none is found, the selection stays as it
        /// is.
        /// </summary>
        private void SelectFinishPage()
        {
            foreach (TabPage item in wizardControl.TabPages)
            {
                if ((item.GetType() == typeof(FinishNoChangesPage)))
                {
                    wizardControl.SelectTab(item.Name);
                    return;
                }

                if (item.GetType() == typeof(TabPage))
                {
                    foreach (var itemTabPage in item.Controls)
                    {
                        if ((((Control)itemTabPage).GetType() == typeof(FinishNoChangesPage)))
                        {
                            wizardControl.SelectTab(item.Name);
                            return;
                        }
                    }                   
                }
            }
        }
    }
}
