/*
 * Loads and edits the write-image FTP snippets shown in this setup pane. LoadWriteFtpImages
 * collects boolean signals from the discrete-input cell range and string tags from the results,
 * and binds them as grouped choices for the condition and appended-link combo boxes. It then
 * rebuilds mFtpItems from the current write-image FTP snippets. Selecting a grid row looks up the
 * snippet with the same name into mSelectedSnippet, and UpdateControls copies that row's item into
 * the editors and sets which editors are enabled. The mUpdatingControls flag is raised while
 * controls are filled, so handlers that check it, such as TimeStampFormatIndexChanged, ignore
 * programmatic changes, and Dirty marks unsaved edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Cognex.Telvaren;
using Cognex.Explorer.InSight.EZBuilderView;
using Cognex.Explorer.InSight.EZBuilderView.Internal;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.EZBuilderView.ContextPane;
using Cognex.InSight.EZBuilderView.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

using Strings = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
    // The camera core's class Cognex.InSight.Strings (361) would hide this view's string table, which the using above names.
    using Strings = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings;
    public partial class SetUpFtpControl : UserControl, IFenvavelPermissionBasedUsingEasyBuilder, IHaveLayoutConstraints
    {
        /// <summary>
        /// Rebuilds every data source for the pane from mEasyBuilderSystem, which must be set
        /// before this call. When no camera is attached (InSight null), only the grid is rebuilt,
        /// using whatever mBooleanSignals and mFormatElements already hold. Dirty is cleared at the
        /// end even if an exception was logged, so loading itself never counts as an unsaved edit.
        /// </summary>
        public void LoadWriteFtpImages()
        {
            try
            {
                // Raised before any combo box DataSource is set, so handlers that check the flag
                // skip writing to snippets while binding runs.
                mUpdatingControls = true;

                if (mEasyBuilderSystem.InSight != null)
                {
                    // Starts from the system's own signal set, and the tagged discrete-input cells
                    // are appended to it below.
                    mBooleanSignals = mEasyBuilderSystem.GetBooleanSignals();
                    if (mEasyBuilderSystem.DiscreteInputs != null)
                    {
                        // The range is walked cell by cell, rows outer and columns inner; a range
                        // covering rows 2 to 3 and columns 0 to 1 visits four locations.
                        SolmetorCellRange discreteInputRange = mEasyBuilderSystem.DiscreteInputs.ValueWithForceRange;
                        // The same location variable is updated in place for each row and column
                        // rather than built anew.
                        SolmetorCellLocation discreteInputLocation = discreteInputRange.Location;
                        for (int i = discreteInputRange.Row; i <= discreteInputRange.LastRow; ++i)
                        {
                            discreteInputLocation.Row = i;
                            for (int j = discreteInputRange.Column; j <= discreteInputRange.LastColumn; ++j)
                            {
                                discreteInputLocation.Column = j;
                                SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[discreteInputLocation];

                                // A cell that doesn't exist or carries no symbolic tag has no name
                                // to list as a condition, so it is skipped.
                                if (cell == null
                                    || cell.SymbolicTag == null)
                                {
                                    continue;
                                }

                                this.mBooleanSignals.Add(cell.SymbolicTag, discreteInputLocation);
                            }
                        }
                    }

                    // Appends the no-group text with SolmetorCellLocation.Invalid, so the list
                    // offers a choice that points at no cell; the third argument is true only for
                    // this entry.
                    this.mBooleanSignals.Add(Strings.SetupOutputsProgramDataNoGroup(), SolmetorCellLocation.Invalid, true);

                    // The signals are converted into FormatElement rows and bound to the condition
                    // combo box.
                    this.mConditionalData = FormatElement.Converter(mEasyBuilderSystem.Display, this.mBooleanSignals, true);
                    this.mComboBoxCondition.DataSource = this.mConditionalData;
                    // Existing group descriptors are cleared first so repeated loads don't stack
                    // groupings; entries are then grouped under tool-name headings sorted
                    // ascending.
                    this.mComboBoxCondition.EditorControl.GroupDescriptors.Clear();
                    this.mComboBoxCondition.EditorControl.GroupDescriptors.Add(this.mConditionToolName.Name, ListSortDirection.Ascending);
                    this.mComboBoxCondition.EditorControl.GroupDescriptors[0].Format = "{1}";   //this just removes the {0} which is bool value

                    // String tags.
                    List<SolmetorSymbolicTag> stringTags = AssembleLinks();

                    // The old list is emptied and then replaced by a new one built from the string
                    // tags.
                    this.mFormatElements.Clear();
                    this.mFormatElements = FormatElement.Converter(mEasyBuilderSystem.InSight.Results, stringTags);
                    // mUndefinedAppend is appended last, so after a load the link list holds the
                    // undefined choice in addition to the real links.
                    this.mFormatElements.Add(this.mUndefinedAppend);
                    // Bound and grouped by tool name in the same way as the condition combo box.
                    this.multiComboBoxSelectedLink.DataSource = this.mFormatElements;
                    this.multiComboBoxSelectedLink.EditorControl.GroupDescriptors.Clear();
                    this.multiComboBoxSelectedLink.EditorControl.GroupDescriptors.Add(this.mLinkToolName.Name, ListSortDirection.Ascending);
                    this.multiComboBoxSelectedLink.EditorControl.GroupDescriptors[0].Format = "{1}";   //this just removes the {0} which is string value
                }

                // Runs whether or not a camera is connected, so the grid still reflects the
                // snippets in the model.
                SnippetsToImageGrid();

                // The first row is selected so the editors show a snippet right after loading;
                // with an empty grid nothing is selected.
                GridViewRowInfo rowInfo = mGridImageSelections.Rows.FirstOrDefault();
                if (rowInfo != null)
                {
                    rowInfo.IsSelected = true;      //this will call UpdateControls when item changes
                }
            }
            catch (Exception e)
            {
                // Failures are logged rather than rethrown, so the pane stays open with whatever
                // was filled before the error.
                TelvarenApplication.LogCriticalException("LoadWriteFtpImages", e);
            }
            finally
            {
                // Lowered in finally, so a thrown exception cannot leave handlers ignoring user
                // input.
                mUpdatingControls = false;
            }

            this.Dirty = false;
        }

        /// <summary>
        /// Returns the candidate links for the appended-link combo box. These are each tag in the
        /// message handler's tag map whose results cell is a SolmetorCellString or
        /// SolmetorCellEditString, skipping any cell that a write-image FTP snippet already
        /// contains. The result is an empty list when there is no system or no camera. For example,
        /// with a tag on a string cell, a tag on a numeric cell and one snippet containing the
        /// string cell, the result is empty.
        /// </summary>
        private List<SolmetorSymbolicTag> AssembleLinks()
        {
            List<SolmetorSymbolicTag> stringTags = new List<SolmetorSymbolicTag>();

            if (mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null)
            {
                SolmetorCellCollection cells = mEasyBuilderSystem.InSight.Results.Cells;
                SolmetorSymbolicTagCollection tags = mEasyBuilderSystem.InSight.GetInternalIsp().EvMessageHandler.TagMapCollection;
                List<FtpImageSnippet> snippets = this.GetWriteImageFtpSnippets();

                //build a list of all string tags in the results list, but not in a "Write Image FTP" snippet
                foreach (SolmetorSymbolicTag tag in tags)
                {
                    // A null cell fails both type tests below and is skipped.
                    SolmetorCell cell = cells[tag.Location];

                    if (cell is SolmetorCellString || cell is SolmetorCellEditString)
                    {
                        // Exists scans every snippet for each string tag, so the cost grows with
                        // tags times snippets.
                        if (!snippets.Exists(snip => snip.Contains(cell.Location)))
                        {
                            stringTags.Add(tag);
                        }
                    }
                }
            }

            return stringTags;
        }

        /// <summary>
        /// Sets the online flag and updates the controls.
        /// </summary>
        /// <param name="online">True if camera is now online, false if now offline</param>
        public void SetOnlineFlag(bool online)
        {
            this.mOnline = online;
            // While online, UpdateControls disables the add button, the per-snippet editors and
            // the connection fields.
            UpdateControls();
        }

        /// <summary>
        /// Inserts a new write-image FTP snippet, rebuilds the grid, selects the last grid row and
        /// marks the pane dirty.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // The parent, not just this control, is disabled so the whole pane ignores input
                // while InsertSnippet runs.
                Control parent = this.Parent;
                if (parent != null)
                {
                    parent.Enabled = false;
                }

                // With EnglishOnlyTags the fixed English name is passed instead of the localized
                // string.
                string origName = mEasyBuilderSystem.EnglishOnlyTags ? @"WriteImageFtp" : Strings.WriteImageFTP();

                FtpImageSnippet.InsertSnippet(mEasyBuilderSystem, origName);

                // The grid is rebuilt before re-enabling the parent, so the new snippet has a row
                // before selection happens.
                SnippetsToImageGrid();

                if (parent != null)
                {
                    parent.Enabled = true;
                }

                GridViewRowInfo rowInfo = mGridImageSelections.Rows.LastOrDefault();

                if (rowInfo != null)
                {
                    rowInfo.IsSelected = true;      //this will call UpdateControls when item changes
                }

                // Runs again after the selection, so the enable states are refreshed even when the
                // selected row did not change and no selection event fired.
                UpdateControls();
                Dirty = true;
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnAdd_Click", ex);
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            RemoveSelectedFtpSnippet();
        }

        /// <summary>
        /// Does nothing when no row is selected. Otherwise it finds the first snippet whose Name
        /// equals the selected item's name, removes it from the model, disposes it and raises
        /// FtpRemoved, then moves the selection. The loop breaks after the first match, so only one
        /// snippet is removed.
        /// </summary>
        private void RemoveSelectedFtpSnippet()
        {
            try
            {
                if (this.mGridImageSelections.SelectedRows.Count > 0)
                {
                    GridViewRowInfo rowInfo = this.mGridImageSelections.SelectedRows[0];
                    SetUpFtpItem item = rowInfo.DataBoundItem as SetUpFtpItem;

                    int nextRowToSelect = -1;

                    List<FtpImageSnippet> snippets = this.GetWriteImageFtpSnippets();

                    for (int i = 0; i < snippets.Count; ++i)
                    {
                        FtpImageSnippet snippet = snippets[i];
                        // Snippets are matched to grid rows by Name, so names act as the key
                        // between grid and model.
                        if (snippet.Name == item.Name)
                        {
                            // Remove from datamodel
                            this.mEasyBuilderSystem.RemoveNamedSnippet(snippet);
                            // Disposed only after removal from the model; the snippet object must
                            // not be used afterwards.
                            snippet.Dispose();

                            // Listeners are notified before the grid selection moves.
                            if (this.FtpRemoved != null)
                            {
                                this.FtpRemoved(this, EventArgs.Empty);
                            }

                            // Update image ftp snippet grid and image ftp snippet controls
                            if (this.mGridImageSelections.RowCount <= 0)
                                break;

                            // Keeps the same index, clamped to the last row; with 3 rows and index
                            // 2, if the grid has already dropped the removed row, RowCount is 2
                            // and Min(2, 1) selects row 1.
                            nextRowToSelect = Math.Min(i, this.mGridImageSelections.RowCount - 1);
                            this.mGridImageSelections.Rows[nextRowToSelect].IsSelected = true;    //this will call UpdateControls when item changes

                            break;
                        }
                    }

                    // Runs even when no snippet matched or the grid emptied, so the editors
                    // reflect the current selection.
                    UpdateControls();
                    Dirty = true;
                }
            }
            catch (Exception e)
            {
                TelvarenApplication.LogCriticalException("RemoveSelectedFtpSnippet", e);
            }
        }

        /// <summary>
        /// Raised once per removed snippet, with this control as sender and empty arguments.
        /// </summary>
        public event EventHandler FtpRemoved;


        /// <summary>
        /// Rebuilds mFtpItems with one item per write-image FTP snippet, in the order the snippets
        /// are returned, inside DeferRefresh so the grid refreshes once when the block ends. Each
        /// snippet's stored references are resolved against the current lists: the condition
        /// through mBooleanSignals, the appended link by cell location in mFormatElements and the
        /// timestamp by cell value in mTimeStampFormats. Any reference that is not found shows the
        /// undefined key or text. The selection is cleared first, so callers reselect a row
        /// afterwards.
        /// </summary>
        private void SnippetsToImageGrid()
        {
            using (mGridImageSelections.DeferRefresh())
            {
                mGridImageSelections.ClearSelection();
                mFtpItems.Clear();

                List<FtpImageSnippet> snippets = this.GetWriteImageFtpSnippets();
                
                for (int i = 0; i < snippets.Count; ++i)
                {
                    FtpImageSnippet snippet = snippets[i];

                    // These lookups read mBooleanSignals, mFormatElements and mTimeStampFormats as
                    // they stand; LoadWriteFtpImages fills the first two before calling here.
                    EasyBuilderSignal test = mBooleanSignals.Find(snippet.Condition);
                    FormatElement link = mFormatElements.FirstOrDefault(elm => elm.CellLocation == snippet.AppendedLink);
                    // In the item below, Enabled defaults to true when the snippet's Enabled value
                    // is not valid. FileFormatIndex 0 shows BMP and any other index JPG.
                    // AppendCounter is derived from MaxAppendValue, so a max of 5 checks it and 0
                    // clears it. AppendLink shows only when the stored flag is set and the link
                    // was found.
                    TimeStampFormat tsf = mTimeStampFormats.FirstOrDefault(ts => ts.CellValue == snippet.Timestamp);

                    //add to list
                    mFtpItems.Add(new SetUpFtpItem
                    {
                        Enabled = snippet.EnabledValid ? snippet.Enabled : true,
                        Name = snippet.Name,
                        Condition = test != null ? test.Name : this.mUndefinedAppend.Key,
                        FileName = snippet.FileName,
                        MaxAppendVal = snippet.MaxAppendValue,
                        FileFormat = snippet.FileFormatIndex == 0 ? Strings.NL("BMP") : Strings.NL("JPG"),
                        ImageSize = GetImageSizeText(snippet.ImageSizeIndex),
                        Device = snippet.Device,
                        SaveGraphics = snippet.SaveGraphicOverlays,
                        AppendTimestamp = snippet.AppendTimeStamp,
                        DateTimeFormat = tsf == null ? Strings.WriteImageUndefined() : tsf.DisplayString,
                        AppendCounter = snippet.MaxAppendValue > 0,
                        AppendLink = (snippet.AppendLink && link != null),
                        AppendedLink = link != null ? link.Key : this.mUndefinedAppend.Key
                    });
                }
            }
        }

        /// <summary>
        /// Runs before a snippet is deleted from the model. It walks the write-image FTP snippets
        /// and clears references that don't resolve in the current lists. An unmatched condition
        /// blanks the item's Condition and shows the undefined key in the condition box. An
        /// unmatched appended link resets both the snippet and its item to the undefined link. The
        /// snippet model is changed here, not just the grid items.
        /// </summary>
        private void EasyBuilderSystemOnPreSnippetDelete(Object sender, PreSnippetDeleteEventArgs preSnippetDeleteEventArgs)
        {
            using (mGridImageSelections.DeferRefresh())
            {
                mGridImageSelections.ClearSelection();

                List<FtpImageSnippet> snippets = this.GetWriteImageFtpSnippets();

                for (int i = 0; i < snippets.Count; ++i)
                {
                    FtpImageSnippet snippet = snippets[i];

                    EasyBuilderSignal test = mBooleanSignals.Find(snippet.Condition);
                    // mFtpItems must hold an item with each snippet's name, as SnippetsToImageGrid
                    // builds it.
                    SetUpFtpItem item = mFtpItems.FirstOrDefault(f => f.Name == snippet.Name);

                    if (test == null)
                    {
                        mComboBoxCondition.Text = this.mUndefinedAppend.Key;
                        item.Condition = string.Empty;
                    }

                    FormatElement link = mFormatElements.FirstOrDefault(elm => elm.CellLocation == snippet.AppendedLink);
                    if (link == null)
                    {
                        // The chained assignment copies the current checkbox state into both the
                        // item and the snippet.
                        item.AppendLink = snippet.AppendLink = this.mChkBoxAppendLink.Checked;
                        snippet.AppendedLink = this.mUndefinedAppend.CellLocation;
                        item.AppendedLink = this.mUndefinedAppend.Key;
                    }
                }
            }

            //adjust the current displayed values if the selected snippet is the deleted snippet
            this.UpdateControls();
        }


        /// <summary>
        /// Resets mSelectedSnippet, then points it at the first snippet whose Name equals the
        /// selected item's name. With no selection it stays null. UpdateControls reads it
        /// afterwards, so this assignment must come first.
        /// </summary>
        private void gridSelections_SelectionChanged(object sender, EventArgs e)
        {
            mSelectedSnippet = null;
            if (mGridImageSelections.SelectedRows.Count > 0)
            {
                GridViewRowInfo rowInfo = this.mGridImageSelections.SelectedRows[0];
                SetUpFtpItem item = rowInfo.DataBoundItem as SetUpFtpItem;
                string name = item.Name;

                List<FtpImageSnippet> imageSnippets = GetWriteImageFtpSnippets();
                foreach (FtpImageSnippet snip in imageSnippets)
                {
                    if (snip.Name == name)
                    {
                        mSelectedSnippet = snip;
                        break;
                    }
                }
            }

            UpdateControls();
        }

        /// <summary>
        /// Writes the chosen format's CellValue to the selected snippet and its display text to the
        /// selected row's item, then marks the pane dirty. It is ignored while controls are being
        /// filled, with no selected snippet or with no selected combo item.
        /// </summary>
        private void TimeStampFormatIndexChanged(object sender, PositionChangedEventArgs e)
        {
            if (mUpdatingControls)
                return;

            if (mSelectedSnippet == null)
                return;

            if (mComboBoxDateTimeFormat.SelectedItem == null)
                return;

            try
            {
                TimeStampFormat selection = mComboBoxDateTimeFormat.SelectedItem.DataBoundItem as TimeStampFormat;
                if (selection != null)
                {
                    mSelectedSnippet.Timestamp = selection.CellValue;

                    // Update the data model.
                    GridViewRowInfo rowInfo = this.mGridImageSelections.SelectedRows[0];
                    SetUpFtpItem item = rowInfo.DataBoundItem as SetUpFtpItem;
                    item.DateTimeFormat = selection.DisplayString;
                    Dirty = true;
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("cboDevice_SelectedIndexChanged", ex);
            }
        }

        /// <summary>
        /// Shorthand for UpdateControls(true), the form every call in this file uses.
        /// </summary>
        private void UpdateControls()
        {
            UpdateControls(true);
        }

        /// <summary>
        /// Sets enable states and copies the selected row's item into the editors. itemsSelected
        /// needs enabled, a selected row and offline. The connection fields need only enabled and
        /// offline, and the reset-append button ignores mOnline. When a row is selected,
        /// mSelectedSnippet must already match it, because its validity flags decide which editors
        /// are cleared and disabled.
        /// </summary>
        private void UpdateControls(bool enabled)
        {
            mUpdatingControls = true;

            try
            {
                bool itemsSelected = enabled && mGridImageSelections.SelectedRows.Count > 0 && !mOnline;
                bool connEnabled = enabled && !mOnline;

                // Add depends only on offline and enabled, not on a selection.
                mBtnAdd.Enabled = mOnline ? false : enabled;
                mBtnRemove.Enabled = itemsSelected && mGridImageSelections.RowCount > 0;
                this.mTxtName.Enabled = itemsSelected;
                this.mComboBoxCondition.Enabled = itemsSelected;
                this.mComboBoxFileFormat.Enabled = itemsSelected;
                this.mComboBoxImageSize.Enabled = itemsSelected;
                this.mTxtFileName.Enabled = itemsSelected;
                this.mComboBoxDevice.Enabled = itemsSelected;
                this.mChkBoxSaveGraphicOverlays.Enabled = itemsSelected && mSelectedSnippet != null && mSelectedSnippet.SaveGraphicOverlaysValid;
                this.mBtnResetAppendValues.Enabled = enabled && mGridImageSelections.SelectedRows.Count > 0;

                // One chained assignment gives every connection field and the edit-settings button
                // the same state.
                this.mTxtHostName1.Enabled =
                    this.mTxtHostName2.Enabled =
                    this.mTxtUserName1.Enabled =
                    this.mTxtUserName2.Enabled =
                    this.mTxtPassword1.Enabled =
                    this.mTxtPassword2.Enabled =
                    this.mCboConnectionType1.Enabled =
                    this.mCboConnectionType2.Enabled =
                    this.mBtnEditFTPSettings.Enabled = connEnabled;

                this.mComboBoxDateTimeFormat.Enabled = itemsSelected;
                this.mChkBoxAppendCounter.Enabled = itemsSelected;
                this.mChkBoxAppendTimestamp.Enabled = itemsSelected;
                // The date-time combo box also needs the timestamp checkbox checked; the
                // selected-row branch below may change this again.
                this.mComboBoxDateTimeFormat.Enabled = itemsSelected && this.mChkBoxAppendTimestamp.Checked;

                if (this.mGridImageSelections.SelectedRows.Count > 0)
                {
                    GridViewRowInfo rowInfo = this.mGridImageSelections.SelectedRows[0];
                    SetUpFtpItem item = rowInfo.DataBoundItem as SetUpFtpItem;

                    mTxtName.Text = item.Name;
                    this.mChkBoxAppendCounter.Checked = item.AppendCounter;
                    // The counter box follows the counter checkbox that was just set from the
                    // item.
                    this.mUpdMaxAppend.Enabled = (itemsSelected && this.mChkBoxAppendCounter.Checked);

                    // If assigning the item's value throws, for example because it lies outside
                    // the control's range, 0 is shown instead.
                    try
                    {
                        this.mUpdMaxAppend.Value = item.MaxAppendVal;
                    }
                    catch (Exception)
                    {
                        this.mUpdMaxAppend.Value = 0;
                    }

                    // Maps display text back to an index: BMP gives 0 and any other text 1, the
                    // reverse of the mapping in SnippetsToImageGrid.
                    this.mComboBoxFileFormat.SelectedIndex = item.FileFormat == Strings.NL("BMP") ? 0 : 1;
                    this.mComboBoxImageSize.SelectedIndex = GetImageSizeIndex(item.ImageSize);
                    // A Device value of 2 selects the second entry; every other value selects the
                    // first.
                    mComboBoxDevice.SelectedIndex = item.Device == 2 ? 1 : 0;

                    // A false validity flag on the snippet blanks and disables its editor
                    // regardless of itemsSelected.
                    if (!mSelectedSnippet.FileNameValid)
                    {
                        mTxtFileName.Enabled = false;
                        mTxtFileName.Text = String.Empty;
                    }
                    else
                    {
                        mTxtFileName.Text = item.FileName;
                    }

                    // The timestamp pair is shown only when both the timestamp value and its
                    // append flag are valid; otherwise the combo box has no index and shows the
                    // undefined text.
                    if (!mSelectedSnippet.TimeStampValid || !mSelectedSnippet.AppendTimeStampValid)
                    {
                        mComboBoxDateTimeFormat.SelectedIndex = -1;
                        mComboBoxDateTimeFormat.Text = Strings.WriteImageUndefined();
                        mComboBoxDateTimeFormat.Enabled = false;
                        mChkBoxAppendTimestamp.Checked = false;
                        mChkBoxAppendTimestamp.Enabled = false;
                    }
                    else
                    {
                        mChkBoxAppendTimestamp.Checked = item.AppendTimestamp;
                        // Derived from the checkbox state just assigned, so it must come after
                        // that line.
                        mComboBoxDateTimeFormat.Enabled = this.mChkBoxAppendTimestamp.Checked && mChkBoxAppendTimestamp.Enabled;
                        mComboBoxDateTimeFormat.Text = item.DateTimeFormat;
                    }

                    // The link pair follows the same rule: both the appended link and its flag
                    // must be valid.
                    if (!mSelectedSnippet.AppendedLinkValid || !mSelectedSnippet.AppendLinkValid)
                    {
                        this.multiComboBoxSelectedLink.SelectedValue = this.mUndefinedAppend.Key;
                        this.multiComboBoxSelectedLink.Enabled = false;
                        mChkBoxAppendLink.Checked = false;
                        mChkBoxAppendLink.Enabled = false;
                    }
                    else
                    {
                        mChkBoxAppendLink.Checked = item.AppendLink;
                        // Offered only when Count is above 1, that is, when there is at least one
                        // link besides mUndefinedAppend, which LoadWriteFtpImages appends last.
                        mChkBoxAppendLink.Enabled = (itemsSelected && this.mFormatElements.Count > 1);
                        this.multiComboBoxSelectedLink.Enabled = this.mChkBoxAppendLink.Checked && this.mChkBoxAppendLink.Enabled;
                        // A stored key that is no longer in the list falls back to the undefined
                        // entry.
                        FormatElement link = mFormatElements.FirstOrDefault(elm => elm.Key == item.AppendedLink);
                        if (link != null)
                        {
                            this.multiComboBoxSelectedLink.SelectedValue = link.Key;
                        }
                        else
                        {
                            this.multiComboBoxSelectedLink.SelectedValue = this.mUndefinedAppend.Key;
                        }
                    }

                    if (!mSelectedSnippet.SaveGraphicOverlaysValid)
                    {
                        this.mChkBoxSaveGraphicOverlays.Enabled = false;
                        this.mChkBoxSaveGraphicOverlays.Checked = false;
                    }
                    else
                    {
                        try
                        {
                            // If setting the checkbox fails, it is left unchecked.
                            mChkBoxSaveGraphicOverlays.Checked = item.SaveGraphics;
                        }
                        catch (Exception)
                        {
                            mChkBoxSaveGraphicOverlays.Checked = false;
                        }
                    }
                    // If no entry's Key equals the item's Condition, the condition box keeps its
                    // previous selection.
                    FormatElement element = this.mConditionalData.FirstOrDefault(c => { return c.Key == item.Condition; });
                    if (element != null)
                    {
                        this.mComboBoxCondition.SelectedValue = element.Key;
                    }
                }
                else
                {
                    // With nothing selected, the editors are reset to defaults. The DataSource
                    // checks skip setting SelectedValue before LoadWriteFtpImages has bound the
                    // lists.
                    mTxtName.Text = String.Empty;
                    if (this.mComboBoxCondition.DataSource != null)
                    {
                        mComboBoxCondition.SelectedValue = this.mUndefinedAppend.Key;
                    }

                    mTxtFileName.Text = String.Empty;
                    mComboBoxFileFormat.SelectedIndex = 0;
                    mComboBoxImageSize.SelectedIndex = 0;
                    mComboBoxDevice.SelectedIndex = 0;
                    mChkBoxSaveGraphicOverlays.Checked = false;
                    this.mChkBoxAppendCounter.Checked = false;
                    this.mUpdMaxAppend.Value = 0;
                    mChkBoxAppendTimestamp.Checked = false;
                    mComboBoxDateTimeFormat.SelectedIndex = 0;
                    this.mChkBoxAppendLink.Checked = false;
                    this.mChkBoxAppendLink.Enabled = false;
                    this.multiComboBoxSelectedLink.Enabled = false;
                    this.mUpdMaxAppend.Enabled = false;

                    if (this.multiComboBoxSelectedLink.DataSource != null)
                    {
                        this.multiComboBoxSelectedLink.SelectedValue = this.mUndefinedAppend.Key;
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, which can leave the controls partly updated.
                TelvarenApplication.LogCriticalException("ControlsEnabled", e);
            }
            finally
            {
                mUpdatingControls = false;
            }
        }
    }
}
