using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using Cognex.InSight.Opc.Server;
using Cognex.InSight.Opc.Controls.Resources;

namespace Cognex.InSight.Opc.Controls.Internal {

    /// <summary>
    /// Controller class for a Configured Tags page. Contains functionality for the
    /// dialog
    /// </summary>
    internal class ConfiguredTagListController : IConfiguredTagListController {
        /// <summary>
        /// Trace output is gated by the "TagListController" switch level; info-level messages
        /// appear only when the switch is set to Info or higher.
        /// </summary>
        private static readonly TraceSwitch _TagListController = new TraceSwitch("TagListController", "Trace Level");
        /// <summary>
        /// Column positions follow the order TagToListView adds sub-items: name, access, data type,
        /// then value and quality.
        /// </summary>
        private const int QualityColumnIndex = 4;
        private const int ValueColumnIndex = 3;
        private const int DataTypeColumnIndex = 2;
        private const int AccessColumnIndex = 1;
        private const int NameColumnIndex = 0;
        private const int QualityColumnDefaultWidth = 100;
        private const int ValueColumnDefaultWidth = 60;

        private const string _TraceCategory = "TagListController";
        /// <summary>
        /// Image indexes for ghosted and not-ghosted tag icons.
        /// </summary>
        public const int TagGhostedIndex = 0;
        public const int TagNotGhostedIndex = 1;
        private readonly ListView          _ConfiguredTags;
        /// <summary>
        /// Cleared whenever live updates are switched on or off; nothing shown here reads it.
        /// </summary>
        private readonly SortedList        _ServicingClients;
        private readonly IConfiguredTagListView _View;
        private ListViewItem               _ActivatedItem;
        private OpcInSightConfig           _ConfiguredSensor;
        private OpcTagConfig[]             _CopiedTags;
        private ColumnHeader               _QualityHeader;
        private OpcServerConfiguration     _ServerConfig;
        private bool                       _ShowUpdatesEnabled;
        private ColumnHeader               _ValueHeader;



        /// <summary>
        /// Construct an instance of the controller with the stated view to
        /// operate upon
        /// </summary>
        /// <param name="view">
        /// A reference to the view. Can NOT be null!
        /// </param>
        internal ConfiguredTagListController(IConfiguredTagListView view, ListView configuredTags) {
            if (view == null) {
                throw new ArgumentNullException("view is null");
            }
            if (configuredTags == null) {
                throw new ArgumentNullException("configured list is null");
            }
            _View = view;
            _ConfiguredTags = configuredTags;
            _ServicingClients = new SortedList();
        }

        /// <summary>
        /// Pastes the copied tags to the configured sensor.
        /// </summary>
        /// <returns>
        ///  The tags added to the tags configured for the sensor
        /// </returns>
        public int OnPasteTags() {
            // Counts only tags the sensor accepted; a duplicate or rejected tag is skipped without
            // stopping the paste.
            int count = 0;

            Trace.WriteLineIf(_TagListController.TraceInfo, "OnPasteTags", _TraceCategory);
            if (_ConfiguredSensor != null && _CopiedTags != null) {
                foreach (OpcTagConfig tag in _CopiedTags) {
                    if (_ConfiguredSensor.Add(tag) == OpcConfigError.eNoError) {
                        count++;
                    }
                }
                // The change event is raised only when at least one tag was added, so a paste
                // where every tag fails notifies nobody.
                if (count > 0) {
                    _ServerConfig.FireConfigurationChangedEvent(OpcServerChange.eTagsAdded, _ConfiguredSensor.Name, null);
                }
            }

            return count;
        }


        /// <summary>
        /// Copies the selected tags.
        /// </summary>
        /// <returns>
        /// The number of tags that were copied
        /// </returns>
        public int OnCopySelectedTags() {
            Trace.WriteLineIf(_TagListController.TraceInfo, "OnCopySelectedTags", _TraceCategory);
            // The copy holds fresh OpcTagConfig objects rebuilt from the list text, not references
            // to the sensor's own tags.
            _CopiedTags = ListViewToTags(_ConfiguredTags.SelectedItems);
            return _CopiedTags.Length;
        }

        /// <summary>
        /// Save the Access Change made to the selected tag
        /// </summary>
        /// <param name="accessRights">The new access level</param>
        public void OnAccessChanged(string accessRights) {
            string validAccessChange = string.Empty;
            Trace.WriteLineIf(_TagListController.TraceInfo, "OnAccessChanged " + accessRights, _TraceCategory);

            // Requires an activated item and an active sensor; the lookup uses the name column, so
            // the list must show short names here.
            OpcTagConfig tag = _ConfiguredSensor[_ActivatedItem.SubItems[0].Text];

            tag.Access = GlobalResources.AccessRightsFromString(accessRights);

            // now the list tags have to match!
            foreach (ListViewItem item in _ConfiguredTags.Items) {
                if (item.Text == _ActivatedItem.Text) {
                    item.SubItems[1].Text = accessRights;
                    break;
                }
            }
            _View.SetAccessErrorProvider(string.Empty);
            _View.FireTagContentsChanged();
        }

        /// <summary>
        /// Save the Datatype change
        /// </summary>
        /// <param name="dataType">The new data type</param>
        public void OnDataTypeChanged(string dataType) {
            string validDataTypeChange = string.Empty;
            Trace.WriteLineIf(_TagListController.TraceInfo, "OnDataTypeChanged " + dataType, _TraceCategory);

            // Requires an activated item and an active sensor, as in OnAccessChanged.
            OpcTagConfig tag = _ConfiguredSensor[_ActivatedItem.SubItems[0].Text];
            OpcTag.DataType dt = GlobalResources.DataTypeFromString(dataType);

            tag.DataType = dt;

            // The tag can refuse the new type, so it is read back; on refusal the list row is left
            // unchanged and no change event fires.
            if (tag.DataType != dt) {   // we didn't set it, some kind of predefined type
                _View.SetDataTypeErrorProvider(OpcControls.PredefinedTypeChange);
                return;
            }

            // now the list tags have to match!
            foreach (ListViewItem item in _ConfiguredTags.Items) {
                if (item.Text == _ActivatedItem.Text) {
                    item.SubItems[2].Text = dataType;
                    break;
                }
            }

            _View.SetDataTypeErrorProvider(string.Empty);
            _View.FireTagContentsChanged();
        }

        /// <summary>
        /// Handles activation of a tag in the configured tags list view.
        /// </summary>
        /// <param name="item">The activated tag item</param>
        public void OnActivateTag(ListViewItem item) {
            Trace.WriteLineIf(_TagListController.TraceInfo, "OnActivateTag " + item.Text, _TraceCategory);
            if (_ConfiguredSensor != null) {
                // Predefined tags cannot be edited; the error is shown instead and the activated
                // item is left as it was.
                if (OpcTag.IsPredefinedTag(item.SubItems[0].Text)) {
                    _View.SetItemErrorProvider(OpcControls.PredefinedEdit);
                    return;
                }
                // otherwise edit this guy
                _ActivatedItem = _ConfiguredTags.Items[_ConfiguredTags.SelectedIndices[0]];
                _View.EditActivatedItem();
            }
        }

        /// <summary>
        /// Validate the tag name as something that could be proposed
        /// </summary>
        /// <param name="name">The proposed new tag name</param>
        public void OnValidateTagName(string name) {
            Trace.WriteLineIf(_TagListController.TraceInfo, "OnValidateTagName " + name, _TraceCategory);
            if (!OpcTagConfig.IsValidTagName(name)) {
                _View.SetTagNameErrorProvider(OpcControls.TagNameInvalid);
                return;
            }
            _View.SetTagNameErrorProvider(string.Empty);
        }

        /// <summary>
        /// Respond to the fact that the user changed the contents of the tag name field
        /// </summary>
        /// <param name="newName">The new name for the tag we're editing</param>
        public void OnTagNameChanged(string newName) {
            string validNameChange = string.Empty;
            Trace.WriteLineIf(_TagListController.TraceInfo, "OnValidateTagName " + newName, _TraceCategory);

            if (!OpcTagConfig.IsValidTagName(newName)) {
                _View.SetTagNameErrorProvider(OpcControls.TagNameInvalid);
                return;
            }
            // no change?  No update needed
            if (_ActivatedItem.SubItems[0].Text == newName || newName == string.Empty) {
                _View.HideTagNameEdits = true;
                _View.SetTagNameErrorProvider(string.Empty);
                return;
            }

            // now it could be predefined and not known, so check it too!
            if (OpcTag.GetPredefinedTag(_ActivatedItem.SubItems[0].Text) != null) {
                _View.SetTagNameErrorProvider(OpcControls.PredefinedEdit);
                return;
            }
            if (OpcTag.GetPredefinedTag(newName) != null) {
                _View.SetTagNameErrorProvider(OpcControls.PredefinedAdd);
                return;
            }

            OpcTagConfig old = _ConfiguredSensor[_ActivatedItem.SubItems[0].Text];
            // The rename is applied to a clone and swapped in with Replace, so a rejected name
            // leaves the original tag unchanged.
            OpcTagConfig tag = (OpcTagConfig) old.Clone();

            tag.Name = newName;

            if (_ConfiguredSensor.Replace(old, tag) == OpcConfigError.eNoError) {
                // now the list tags have to match!
                foreach (ListViewItem item in _ConfiguredTags.Items) {
                    if (item.Text == _ActivatedItem.Text) {
                        item.SubItems[0].Text = newName;
                        item.Tag = _ConfiguredSensor.Name + OpcTag.TagDelimiter + newName;
                        break;
                    }
                }
                _View.HideTagNameEdits = true;
                _View.SetTagNameErrorProvider(string.Empty);
                _View.FireTagContentsChanged();
            }
            else {
                // Any Replace failure is reported as a name already in use.
                _View.SetTagNameErrorProvider(string.Format(OpcControls.TagNameAlreadyUsed, newName));
            }

        }
        /// <summary>
        /// Called when the view is being destroyed
        /// </summary>
        public void OnDispose() {
            Trace.WriteLineIf(_TagListController.TraceInfo, "OnDispose ", _TraceCategory);
            if (_ValueHeader != null) {
                _ValueHeader.Dispose();
                _ValueHeader = null;
            }
            if (_QualityHeader != null) {
                _QualityHeader.Dispose();
                _QualityHeader = null;
            }
        }

        /// <summary>
        /// Each value is matched to a row by the fully qualified name in item.Tag; values that
        /// match no row, or null values, are ignored.
        /// </summary>
        public void OnUpdateTags(OpcItemValue[] itemValues) {
            Trace.WriteLineIf(_TagListController.TraceVerbose, "OnUpdateTag ", _TraceCategory);
            // BeginUpdate/EndUpdate stop the list from redrawing once per cell during a batch.
            _ConfiguredTags.BeginUpdate();
            ListView.ListViewItemCollection items = _ConfiguredTags.Items;
            foreach (OpcItemValue v in itemValues) {
                foreach (ListViewItem item in items) {
                    // Updates are written only while live updates are on, because the value and
                    // quality cells are only visible then.
                    if (v != null && item.Tag as string == v.Name && _ShowUpdatesEnabled) {
                        if (v.Value is bool) {
                            bool val = (bool) v.Value;
                            item.SubItems[ValueColumnIndex].Text = val ? OpcControls.BooleanVal_True : OpcControls.BooleanVal_False;
                        }
                        else {
                            // A null Value would throw here; only booleans get localized text.
                            item.SubItems[ValueColumnIndex].Text = v.Value.ToString();
                        }
                        item.SubItems[QualityColumnIndex].Text = GlobalResources.GetString(v.Quality);
                        break;
                    }
                }
            }
            _ConfiguredTags.EndUpdate();
        }
        /// <summary>
        /// Switching on adds the value and quality column headers once; switching off removes and
        /// disposes them. Repeating the same setting changes no columns.
        /// </summary>
        public bool OnEnableShowUpdates {
            get { return _ShowUpdatesEnabled; }
            set {
                _ShowUpdatesEnabled = value;
                if (_ShowUpdatesEnabled && _ValueHeader == null) {
                    _ValueHeader = new ColumnHeader();
                    _ValueHeader.Width = ValueColumnDefaultWidth;
                    _ValueHeader.Text = OpcControls.ValueHeader;
                    _ConfiguredTags.Columns.Add(_ValueHeader);
                    _QualityHeader = new ColumnHeader();
                    _QualityHeader.Width = QualityColumnDefaultWidth;
                    _QualityHeader.Text = OpcControls.QualityHeader;
                    _ConfiguredTags.Columns.Add(_QualityHeader);
                }
                else if (!_ShowUpdatesEnabled && _ValueHeader != null) {
                    _ConfiguredTags.Columns.Remove(_ValueHeader);
                    _ConfiguredTags.Columns.Remove(_QualityHeader);
                    _ValueHeader.Dispose();
                    _ValueHeader = null;
                    _QualityHeader.Dispose();
                    _QualityHeader = null;
                }
                _ServicingClients.Clear();
            }
        }


        /// <summary>
        /// Specify the OpcInSightConfig instance to use to obtain tag related information
        /// </summary>
        public OpcInSightConfig ActiveSensor {
            get { return _ConfiguredSensor; }
            set {
                if (_TagListController.TraceInfo) {
                    if (value == null) {
                        Trace.WriteLine("ActiveSensor = null", _TraceCategory);
                    }
                    else {
                        Trace.WriteLine(string.Format("ActiveSensor = {0}", value.Name), _TraceCategory);
                    }
                }
                _ConfiguredSensor = value;
            }
        }

        public OpcServerConfiguration Subject {
            set {
                if (_TagListController.TraceInfo) {
                    if (value == null) {
                        Trace.WriteLine("Subject = null", _TraceCategory);
                    }
                    else {
                        Trace.WriteLine(string.Format("Length = {0}", value.InSightConfigs.Length.ToString()), _TraceCategory);
                    }
                }
                // A null configuration becomes an empty one, so later calls can use _ServerConfig
                // without a null check.
                if (value == null) {
                    _ServerConfig = new OpcServerConfiguration();
                }
                else {
                    _ServerConfig = value;
                }
                // Assigning a configuration always rebuilds the list with every sensor's tags.
                OnShowAllTags();
            }
        }

        /// <summary>
        /// Removes the selected tags from the tags associated with this sensor.
        /// </summary>
        public void OnRemoveSelectedTags() {
            // Removal works on the list first, then rebuilds the sensor's whole tag set from the
            // rows that remain.
            int numberSelected = _ConfiguredTags.SelectedItems.Count;
            bool enableTagNameEdit = true;

            Trace.WriteLineIf(_TagListController.TraceInfo, "OnRemoveSelectedTags ", _TraceCategory);
            if (_ConfiguredSensor == null || numberSelected == 0) return;

            // remember the last selected index to setup the next selection
            int newIndex = _ConfiguredTags.SelectedIndices[numberSelected - 1] + 1;
            ListViewItem newSelection = null;

            // When the selection reaches the end, this searches backwards for the last unselected
            // row. If every row was selected it ends at -1 and nothing is selected.
            if (newIndex >= _ConfiguredTags.Items.Count) {   // all selected items are at the end.  select from the back
                newIndex = _ConfiguredTags.Items.Count;
                while (--newIndex >= 0) {
                    if (!_ConfiguredTags.SelectedIndices.Contains(newIndex)) break;
                }
            }
            // note that this isn't an "else" for the above while loop
            if (newIndex >= 0) {
                newSelection = _ConfiguredTags.Items[newIndex];
            }

            // Use each item to obtain the associated tag object in order to remove
            // the tag from the Configured Sensor set of tags.
            foreach (ListViewItem item in _ConfiguredTags.SelectedItems) {
                // Removing while iterating SelectedItems relies on WinForms rebuilding that
                // collection each time; the rows removed are the selected ones.
                _ConfiguredTags.Items.Remove(item);
            }

            if (newSelection != null) {
                // Highlight the item at the last selected index on the way out
                newSelection.Selected = true;
                enableTagNameEdit = !OpcTag.IsPredefinedTag(newSelection.Text);
            }
            try {
                // The tag list is replaced in one step from the remaining rows; a rejected set is
                // reported through the view and the list rows stay removed.
                _ConfiguredSensor.Tags = ListViewToTags(_ConfiguredTags.Items); // batch it up for efficiency.
            }
            catch (OpcConfigException e) {
                _View.ErrorCondition = e.Message;
            }
            // The current copied-tag count is reported along with the new selection.
            _View.FireTagSelectionChange(new TagListSelectionChangedEventArgs(_ConfiguredTags.SelectedIndices.Count, _ConfiguredSensor, enableTagNameEdit, NumberOfCopiedTags()));
        }

        /// <summary>
        /// Report that no tags are selected when the list is left
        /// </summary>
        public void OnLeave() {
            // Leaving the list always reports no selection and disables name editing.
            _View.FireTagSelectionChange(new TagListSelectionChangedEventArgs(0, _ConfiguredSensor, false, NumberOfCopiedTags()));
        }

        /// <summary>
        /// Respond to the change in the selection of the Configured Tags List view.
        /// </summary>
        public void OnSelectionChange() {
            // Get the count of items in the Selected Tag view and fire
            // a selection change event.
            bool enableTagNameEdit = true;
            Trace.WriteLineIf(_TagListController.TraceInfo, "OnSelectionChange ", _TraceCategory);
            // Name editing is blocked only when exactly one predefined tag is selected; with
            // several or no rows selected it stays enabled.
            if (_ConfiguredTags.SelectedIndices.Count == 1) {
                enableTagNameEdit = !OpcTag.IsPredefinedTag(_ConfiguredTags.SelectedItems[0].Text);
            }
            _View.FireTagSelectionChange(new TagListSelectionChangedEventArgs(_ConfiguredTags.SelectedIndices.Count, _ConfiguredSensor, enableTagNameEdit, NumberOfCopiedTags()));
        }

        /// <summary>
        /// Clears all the Loaded Tags.
        /// </summary>
        public void Clear() {
            Trace.WriteLineIf(_TagListController.TraceInfo, "Clear ", _TraceCategory);
            _View.TagSelectionEnable = false;
            _View.TagNameHeading = OpcControls.ConfiguredTags;
        }

        /// <summary>
        /// Add a new tag to the view, and to the sensor. assuming that the tag type is not predefined and is unique
        /// </summary>
        /// <param name="name">Fully qualified name of the tag to add</param>
        /// <param name="accessRights">Suggested OPC access rights of tag </param>
        /// <param name="dataType">Suggested OPC Datatype of the tag</param>
        public void OnAddNewTag(string name, string accessRights, string dataType) {
            Trace.WriteLineIf(_TagListController.TraceInfo, "OnAddNewTag ", _TraceCategory);
            OpcTagConfig tag = new OpcTagConfig();

            tag.Name = name;
            tag.Access = GlobalResources.AccessRightsFromString(accessRights);
            tag.DataType = GlobalResources.DataTypeFromString(dataType);

            // The result of Add is ignored, so a rejected tag still gets a row in the list.
            _ConfiguredSensor.Add(tag);
            ListViewItem newItem = TagToListView(_ConfiguredSensor, tag, false, false);
            _ConfiguredTags.Items.Add(newItem);
            _View.FireTagContentsChanged();
        }

        /// <summary>
        /// Shows all the enabled Tags for all the Configured Sensors.
        /// </summary>
        public void OnShowAllTags() {
            Trace.WriteLineIf(_TagListController.TraceInfo, "OnShowAllTags ", _TraceCategory);
            _View.TagSelectionEnable = false;
            // The all-sensors view shows qualified names and turns off tag selection.
            _ConfiguredTags.Items.Clear();
            if (_ServerConfig != null) {
                if (_ServerConfig.InSightConfigs != null) {
                    foreach (OpcInSightConfig insight in _ServerConfig.InSightConfigs) {
                        _ConfiguredTags.Items.AddRange(TagsToListView(insight, true, false));
                    }
                }
                _View.TagNameHeading = string.Format(OpcControls.TagHeadingPrefix, OpcControls.ConfiguredTags);
            }
            _View.FireTagContentsChanged();
        }

        /// <summary>
        /// Shows the list of Tags that have been configured for the currently active sensor.
        /// </summary>
        public void ShowActiveSensorsTags() {
            Trace.WriteLineIf(_TagListController.TraceInfo, "ShowActiveSensorsTags ", _TraceCategory);
            _ConfiguredTags.Items.Clear();
            // Requires an active sensor; short names are shown, which the edit handlers depend on
            // for their sensor lookups.
            _ConfiguredTags.Items.AddRange(TagsToListView(_ConfiguredSensor, false, false));
            _View.TagNameHeading = _ConfiguredSensor.Name + " " + OpcControls.ConfiguredTags;
            _View.TagSelectionEnable = true;
            _View.FireTagContentsChanged();
        }

        private int NumberOfCopiedTags() {
            if (_CopiedTags != null) {
                return _CopiedTags.Length;
            }
            return 0;
        }

        /// <summary>
        /// Responds to a request to add a new tag to a specific job
        /// </summary>
        public void OnAddNewTag() {
            Trace.WriteLineIf(_TagListController.TraceInfo, "OnAddNewTag ", _TraceCategory);
            _View.LaunchNewTagDialog(_ConfiguredSensor);
        }


        /// <summary>
        /// Returns a flattened array of the tags for the sensor.
        /// </summary>
        /// <param name="insight">The OpcInSightConfig object for the interesting sensor</param>
        /// <param name="useFullyQualitifedName">If true use the full name for this tag.</param>
        /// <param name="useStrikeOut">If true then set the font for each item to StrikeOut.</param>
        /// <returns>The tags in an array of ListViewItem</returns>
        private ListViewItem[] TagsToListView(OpcInSightConfig insight, bool useFullyQualitifedName, bool useStrikeOut) {
            ArrayList itemValues = new ArrayList(insight.Tags.Length);

            Trace.WriteLineIf(_TagListController.TraceInfo, "TagsToListView ", _TraceCategory);
            foreach (OpcTagConfig tag in insight.Tags) {
                itemValues.Add(TagToListView(insight, tag, useFullyQualitifedName, useStrikeOut));
            }
            return (ListViewItem[]) itemValues.ToArray(typeof(ListViewItem));
        }

        /// <summary>
        /// Returns a created ListViewItem for the OpcTagConfig object.
        /// </summary>
        /// <param name="insight">The OpcInSightConfig object for the interesting sensor</param>
        /// <param name="tag">The built-in or loaded OpcTag object.</param>
        /// <param name="useFullyQualitifedName">If true use the full name for this tag.</param>
        /// <param name="useStrikeOut">If true then set the font for the item to StrikeOut.</param>
        /// <returns>The tag as a ListViewItem</returns>
        private ListViewItem TagToListView(OpcInSightConfig insight, OpcTagConfig tag, bool useFullyQualitifedName, bool useStrikeOut) {
            Trace.WriteLineIf(_TagListController.TraceInfo, "TagsToListView ", _TraceCategory);
            ListViewItem item = new ListViewItem();

            // item.Tag always holds "sensor" + delimiter + "tag", whichever text is shown; live
            // updates match on it and ListViewToTags parses it.
            item.Tag = insight.Name + OpcTag.TagDelimiter + tag.Name;
            item.Text = useFullyQualitifedName ? item.Tag as string : tag.Name;
            item.SubItems.Add(GlobalResources.GetString(tag.Access));
            item.SubItems.Add(GlobalResources.GetString(tag.DataType));
            item.SubItems.Add(string.Empty);
            item.SubItems.Add(string.Empty);
            if (OpcTag.IsPredefinedTag(tag.Name)) {
                item.ImageIndex = _View.PredefinedTagIndex;
            }
            else {
                item.ImageIndex = _View.JobTagIndex;
            }
            if (useStrikeOut) {
                // Builds a new Font with only Strikeout, so any other style on the item's font is
                // dropped.
                item.Font = new Font(item.Font.Name, item.Font.Size, FontStyle.Strikeout);
            }
            return item;
        }

        /// <summary>
        /// Returns a flattened array of the tags for a group of ListViewItem.
        /// </summary>
        /// <param name="items">A ListViewItem object representing a
        /// list of selected tags</param>
        /// <returns>The tags in an array of OpcTag</returns>
        public static OpcTagConfig[] ListViewToTags(ListViewItem[] items) {
            return ListViewToTags((ICollection) items);
        }

        /// <summary>
        /// Returns a flattened array of the tags for a group of ListViewItem.
        /// </summary>
        /// <param name="items">A ListViewItem object representing a
        /// list of selected tags</param>
        /// <returns>The tags in an array of OpcTag</returns>
        public static OpcTagConfig[] ListViewToTags(ListView.SelectedListViewItemCollection items) {
            return ListViewToTags((ICollection) items);
        }

        /// <summary>
        /// Returns a flattened array of the tags for a group of ListViewItem.
        /// </summary>
        /// <param name="items">A ListViewItem object representing a
        /// list of selected tags</param>
        /// <returns>The tags in an array of OpcTag</returns>
        public static OpcTagConfig[] ListViewToTags(ListView.ListViewItemCollection items) {
            return ListViewToTags((ICollection) items);
        }

        /// <summary>
        /// Returns a flattened array of the tags for a group of ListViewItem.
        /// </summary>
        /// <param name="items">A ListViewItem object representing a
        /// list of selected tags</param>
        /// <returns>The tags in an array of OpcTag</returns>
        private static OpcTagConfig[] ListViewToTags(ICollection items) {
            int i = 0;

            Trace.WriteLineIf(_TagListController.TraceInfo, "ListViewToTags ", _TraceCategory);
            OpcTagConfig[] itemValues = new OpcTagConfig[items.Count];
            foreach (ListViewItem item in items) {
                itemValues[i] = new OpcTagConfig();
                string tagName = item.Tag.ToString();
                // When the row shows the short name, that text is the tag name. Otherwise removes
                // everything up to the first "."; with no dot the index is 0 and the whole name
                // is kept.
                int insightIndex = tagName.IndexOf(".") + 1;
                itemValues[i].Name = item.Text != tagName ? item.Text : tagName.Remove(0, insightIndex);
                // Access and data type are parsed back from the displayed text, so they depend on
                // that text round-tripping through GlobalResources.
                itemValues[i].Access = GlobalResources.AccessRightsFromString(item.SubItems[AccessColumnIndex].Text);
                itemValues[i].DataType = GlobalResources.DataTypeFromString(item.SubItems[DataTypeColumnIndex].Text);
                i++;
            }
            return itemValues;
        }
    }
}
