using System;
using System.Linq;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.EZBuilderView.UserAccess;
using Cognex.InSight.Internal;
using Cognex.InSight.UserAccess.Internal;
using Telerik.WinControls.UI;
using TelvarenStrings = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    public partial class SetUpFtpControl : UserControl, IFenvavelPermissionBasedUsingEasyBuilder, IHaveLayoutConstraints
    {
        #region Event handling method Overrides

        /// <summary>
        /// When the results change, refreshes the last network error and the actual file names shown in the grid.
        /// </summary>
        /// <param name="sender">Platform-dependent object identifying the source of the event, normally a
        /// pointer to the platform-specific UI control that initiated the event.</param>
        /// <param name="e">Platform-dependent object, normally containing additional information about the
        /// event being processed.</param>
        private void HandleResultsChanged(object sender, EventArgs e)
        {
            // Any exception from a results refresh is logged here and never reaches the caller, so
            // one bad snippet leaves the panel on its last good state.
            try
            {
                if (mEasyBuilderSystem != null && mEasyBuilderSystem.WriteFtpSettings != null)
                {
                    // The label is rewritten only when the error value changes, not on every
                    // results update.
                    if (mEasyBuilderSystem.WriteFtpSettings.NetworkError != mLastNetworkError)
                    {
                        mLastNetworkError = mEasyBuilderSystem.WriteFtpSettings.NetworkError;
                        this.UpdateLastNetworkError();
                    }
                    // Grid refresh is deferred until every item is updated, so the grid redraws
                    // once rather than once per snippet.
                    using (mGridImageSelections.DeferRefresh())
                    {
                        var ftpSnippet = GetWriteImageFtpSnippets();
                        foreach (var snip in ftpSnippet)
                        {
                            // Snippets are matched to grid items by name; a snippet with no item
                            // of that name is skipped, and with duplicate names only the first
                            // item is updated.
                            var item = mFtpItems.FirstOrDefault(x => (x.Name == snip.Name));
                            if (item != null)
                            {
                                // The resolved file name has precedence; the configured name is
                                // used only when the resolved one is not valid.
                                if (snip.ActualFileNameValid)
                                {
                                    // A valid but empty resolved name still counts as an error,
                                    // and the snippet's error string is shown in its place.
                                    if (!string.IsNullOrEmpty(snip.ActualFileName))
                                    {
                                        var name = snip.ActualFileName;

                                        // if appending, update the name with latest value
                                        if (item.AppendCounter)
                                        {
                                            // The counter is appended as text, so a name "img"
                                            // with a maximum of 12 shows as "img12".
                                            name = name + snip.MaxAppendValue;
                                        }
                                        item.FileNameError = false;
                                        item.ActualFileName = name;
                                    }
                                    else
                                    {
                                        item.FileNameError = true;
                                        item.ActualFileName = snip.ActualFileNameErrorString;
                                    }
                                }
                                else if (snip.FileNameValid)
                                {
                                    item.FileNameError = false;
                                    // With no resolved name, a counter of zero means nothing is
                                    // appended and the configured name is shown unchanged.
                                    if (snip.MaxAppendValue != 0)
                                    {
                                        item.ActualFileName = snip.FileName + snip.MaxAppendValue;
                                    }
                                    else
                                    {
                                        item.ActualFileName = snip.FileName;
                                    }
                                }
                                else
                                {
                                    // The row is marked as erroneous and the text shows the
                                    // general error.
                                    item.FileNameError = true;
                                    item.ActualFileName = TelvarenStrings.GeneralStringError();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("HandleResultsChanged", ex);
            }
        }

        void UpdateLastNetworkError()
        {
            mLblLastNetworkError.Text = TelvarenStrings.LastNetworkError(mLastNetworkError);
        }

        /// <summary>
        /// When notified that the current job changed rebuild the UI to show the proper items.
        /// </summary>
        /// <param name="sender">Platform-dependent object identifying the source of the event, normally a
        /// pointer to the platform-specific UI control that initiated the event.</param>
        /// <param name="e">Platform-dependent object, normally containing additional information about the
        /// event being processed.</param>
        private void HandleJobChanged(object sender, EventArgs e)
        {
            try
            {
                // The selection belongs to the previous job and is cleared before the settings are
                // reloaded.
                mSelectedSnippet = null;

                // refresh UI
                this.LoadFtpSettings();

                var insight = this.mEasyBuilderSystem?.InSight;
                if (insight != null)
                {
                    var solmetorResultSet = insight.Results;
                    // A null result set counts as not queued, so the write-image functions are
                    // updated unless results are known to come from the queue.
                    if (!(solmetorResultSet?.ResultsFromQueue ?? false))
                    {
                        // Each FTP device (1 and 2) is updated with its own call.
                        this.UpdateWriteImageFunctions(1);
                        this.UpdateWriteImageFunctions(2);
                    }
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("HandleJobChanged", ex);
            }
        }

        #endregion

        #region IHaveLayoutConstraints

        /// <summary>
        /// Returns a set of layout constraints for the View
        /// </summary>
        /// <see cref="IHaveLayoutConstraints.GetLayoutConstraints"/>
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            return new LayoutConstraints { ButtonsShouldAutosize = true };
        }
        #endregion
    }
}
