/*
 * Implements a designer HMI selector element that shows the same items either in a list (editList)
 * or a drop-down (editBox), with Display choosing which one is visible. Items come either from a
 * plain SourceList enumeration or from a query found through SourceReference. Connecting that
 * reference wires up Query and TableProxy. Their DataChanged events, visibility changes and the
 * refresh timer all lead to UpdateDatabinding, which queues work on the Dispatcher. UpdateListData
 * reloads items, throttled by MaximumUpdateRate, while UpdateDisplayMembers turns DisplayColumn
 * and ValueColumn into column-index paths. User selection raises SelectedValue and SelectedIndex
 * notifications and runs the OnSelectionChanged script, unless updateServerData is set.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.HMI.AdvBrushes;
using Cognex.Designer.Scripting;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace Cognex.Designer.HMI.Controls
{
    [DisplayName(typeof(Properties.Resources), "ListBox")]
    [Description(typeof(Properties.Resources), "DisplaysAnItemSelectorWhichEnablesTheUserCanSelect")]
    [Category(typeof(Properties.Resources), "UserInputs", "User Inputs")]
    [TypeName("WPFListBox")]
    public partial class ListBox : Element, IReferencingComponent
    {
        #region Private Class Members

        private readonly ILogger log = LoggerProxy.CreateLogger(LoggerNames.WPFListBox);
        /// <summary>
        /// Exposes the mouse script points of editList only, which matches the mouse handlers below
        /// being attached to editList alone.
        /// </summary>
        private readonly ScriptablePoint[] scriptablePoints = ControlScriptableMembers.Combine(
            ControlScriptableMembers.Mouse(p => p.editList));

        public enum DisplayMode
        {
            List,
            DropDown
        }

        private delegate void UpdateDatabindingHandler();

        /// <summary>
        /// Readonly and invoked only through UpdateDatabinding, which queues it on the Dispatcher
        /// rather than calling it directly.
        /// </summary>
        private readonly UpdateDatabindingHandler updateDatabindingHandler;
        private BrushBase background;
        /// <summary>
        /// Set when the source reference connects and read by UpdateListData to force one full
        /// reload. UpdateListData leaves it set after a failed reload and clears it after a
        /// successful one.
        /// </summary>
        private bool connectedToServer;
        private string displayColumn;
        private DisplayMode displayMode;
        /// <summary>
        /// While true, both selection handlers return early, so reloads in InternalEnable raise no
        /// notifications and run no scripts.
        /// </summary>
        private bool updateServerData = false;
        /// <summary>
        /// Guards AttachPublicEvents so the handlers are subscribed only once.
        /// </summary>
        private bool publicEventsAttached;
        private BrushBase foregroundBrush;
        /// <summary>
        /// Becomes true after the first non-forced ExecuteQuery. Later non-forced updates then
        /// reuse QueryResults instead of running the query again.
        /// </summary>
        private bool dynamicDataConnected;
        /// <summary>
        /// Re-entry guard for UpdateListData, held for the duration of a reload.
        /// </summary>
        private bool updatingList;
        /// <summary>
        /// Starts as DateTime.MinValue, so the first forced reload is never throttled. Each later
        /// attempt measures its elapsed time from the previous one.
        /// </summary>
        private DateTime lastUpdate;
        /// <summary>
        /// Each setter below swaps event subscriptions: it detaches the handler from the old object
        /// and attaches it to the new one. Assigning the same instance returns early, so a handler
        /// is never subscribed twice.
        /// </summary>
        private IQuery Query
        {
            get { return query; }
            set
            {
                if (query == value)
                {
                    return;
                }
                if (query != null)
                {
                    query.DataChanged -= new EventHandler(OnDataChanged);
                }
                query = value;
                if (query != null)
                {
                    query.DataChanged += new EventHandler(OnDataChanged);
                }
            }
        }
        private IQuery query;
        private IEnumerable sourceCollection;
        private Reference<IQuery> sourceReference;
        /// <summary>
        /// Connected and Disconnected drive OnServerConnected and OnServerDisonected, which set or
        /// clear Query and TableProxy.
        /// </summary>
        private Reference<IQuery> SourceReference
        {
            get { return sourceReference; }
            set
            {
                if (sourceReference == value)
                {
                    return;
                }
                if (sourceReference != null)
                {
                    sourceReference.Connected -= new EventHandler(OnServerConnected);
                    sourceReference.Disconnected -= new EventHandler(OnServerDisonected);
                }

                sourceReference = value;
                
                if (sourceReference != null)
                {
                    sourceReference.Connected += new EventHandler(OnServerConnected);
                    sourceReference.Disconnected += new EventHandler(OnServerDisonected);
                }
            }
        }

        private ITableProxy TableProxy
        {
            get { return tableProxy; }
            set
            {
                if (tableProxy == value)
                {
                    return;
                }
                if (tableProxy != null)
                {
                    tableProxy.DataChanged -= new EventHandler(OnTableDataChanged);
                }
                tableProxy = value;
                if (tableProxy != null)
                {
                    tableProxy.DataChanged += new EventHandler(OnTableDataChanged);
                }
            }
        }
        private ITableProxy tableProxy;


        /// <summary>
        /// Ties Tick to Timer_Tick so a throttled reload can run later, once MaximumUpdateRate has
        /// passed.
        /// </summary>
        private DispatcherTimer timer
        {
            get { return refreshTimer; }
            set
            {
                if (refreshTimer == value)
                {
                    return;
                }
                if (refreshTimer != null)
                {
                    refreshTimer.Tick -= Timer_Tick;
                }
                refreshTimer = value;
                if (refreshTimer != null)
                {
                    refreshTimer.Tick += Timer_Tick;
                }
            }
        }
        private DispatcherTimer refreshTimer;
        private string valueColumn;
        private int maximumUpdateRate;

        #endregion Private Class Members

        #region Public Interface

        [Category(typeof(Properties.Resources), "Appearance")]
        [DisplayName(typeof(Properties.Resources), "Background")]
        [TypeEditor("Brush")]
        [Editable(EditableMode.Always)]
        [Expandable]
        public BrushBase Background_
        {
            get
            {
                return background;
            }

            set 
            {
                // A null value does not clear the controls. It replaces the stored brush with one
                // read from editList's current background and leaves both controls as they are.
                if (value == null)
                {
                    background = Cognex.Designer.HMI.AdvBrushes.BrushUtility.ToAdvBrush(editList.Background);
                }
                else
                {
                    background = value; 
                    editList.Background = background.InternalBrush;
                    editBox.Background = background.InternalBrush;
                }
                OnPropertyChanged(Properties.Resources.Background);
            }
        }

        [Category(typeof(Properties.Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Properties.Resources), "DisplayMode")]
        [Editable(EditableMode.Always)]
        public DisplayMode Display
        {
            get { return displayMode; }
            set
            {
                // Only one of the two controls is visible at a time. Hidden still reserves layout
                // space in WPF, so both controls keep their size. A value outside the two enum
                // members stores the mode but leaves visibility unchanged.
                displayMode = value;
                if (displayMode == DisplayMode.DropDown)
                {
                    editList.Visibility = Visibility.Hidden;
                    editBox.Visibility = Visibility.Visible;
                }
                else if (displayMode == DisplayMode.List)
                {
                    editList.Visibility = Visibility.Visible;
                    editBox.Visibility = Visibility.Hidden;
                }
            }
        }

        [Editable(EditableMode.Always)]
        [Category(typeof(Properties.Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Properties.Resources), "DisplayColumn")]
        [Bindable]
        public string DisplayColumn
        {
            get { return displayColumn; }
            // Setting this rebuilds the item paths at once, but only when a query source with
            // known columns is present.
            set { displayColumn = value; UpdateDisplayMembers(); }
        }

        [DisplayName(typeof(Properties.Resources), "Font")]
        [Category(typeof(Properties.Resources), "Appearance")]
        [Editable(EditableMode.Always)]
        [TypeEditor("Font")]
        [Bindable]
        public string Font
        {
            // The getter reads editList only. The setter builds a FontFamily from the string and
            // applies it to both controls.
            get { return editList.FontFamily.ToString(); }
            set
            {
                editList.FontFamily = new System.Windows.Media.FontFamily(value);
                editBox.FontFamily = new System.Windows.Media.FontFamily(value);
            }
        }

        [Editable(EditableMode.Always)]
        [Category(typeof(Properties.Resources), "Appearance")]
        [DisplayName(typeof(Properties.Resources), "Bold")]
        [Bindable]
        public bool FontBold
        {
            // True only when editList's weight is exactly Bold. The setter writes Bold or Normal
            // to both controls.
            get { return editList.FontWeight == FontWeights.Bold; }
            set
            {
                if (value)
                {
                    editList.FontWeight = FontWeights.Bold;
                    editBox.FontWeight = FontWeights.Bold;
                    return;
                }
                editList.FontWeight = FontWeights.Normal;
                editBox.FontWeight = FontWeights.Normal;
            }
        }

        [Editable(EditableMode.Always)]
        [Category(typeof(Properties.Resources), "Appearance")]
        [DisplayName(typeof(Properties.Resources), "FontSize")]
        [Bindable]
        public double FontSize_
        {
            get { return editList.FontSize; }
            set 
            {
                editList.FontSize = value;
                editBox.FontSize = value;
            }
        }
        
        [Category(typeof(Properties.Resources), "Appearance")]
        [Editable(EditableMode.Always)]
        [DisplayName(typeof(Properties.Resources), "FontColor")]
        [TypeEditor("Brush")]
        [Expandable]
        public BrushBase Foreground_
        {
            get
            {
                return foregroundBrush;
            }
            set
            {
                if (value == null)
                {
                    // Same null rule as Background_: the stored brush is taken from editList's
                    // current foreground and the controls are left unchanged.
                    foregroundBrush = Cognex.Designer.HMI.AdvBrushes.BrushUtility.ToAdvBrush(editList.Foreground);
                }
                else
                {
                    foregroundBrush = value;
                    editList.Foreground = foregroundBrush.InternalBrush;
                    editBox.Foreground = foregroundBrush.InternalBrush;
                }
                OnPropertyChanged(Properties.Resources.Foreground);
            }
        }

        [Category(typeof(Properties.Resources), "Appearance")]
        [DisplayName(typeof(Properties.Resources), "HorizontalAlignment")]
        [Editable(EditableMode.Always)]
        public HorizontalAlignment HorizontalTextAlignment
        {
            get { return editBox.HorizontalContentAlignment; }
            set {      editBox.HorizontalContentAlignment = value;
                editList.HorizontalContentAlignment = value; }
        }


        /// <summary>
        /// UpdateListData reads this as a minimum gap in milliseconds between forced reloads. For
        /// example, with 500 and the last attempt 200 ms ago, the reload is put off to the timer.
        /// Zero or less means no throttling.
        /// </summary>
        public int MaximumUpdateRate
        {
            get { return maximumUpdateRate; }
            set { maximumUpdateRate = value; }
        }

        /// <summary>
        /// Reports a single dependency on the address held by SourceReference, typed as IQuery.
        /// </summary>
        public IEnumerable<ReferencedComponent> References { get { return new ReferencedComponent[] { new ReferencedComponent(SourceReference.Address, typeof(IQuery)) }; } }

        [DisplayName(typeof(Properties.Resources), "SelectedIndex")]
        [Published]
        [Category(typeof(Properties.Resources), "FrequentlyUsed")]
        [Bindable]
        [Dispatcher("UI")]
        [Editable(EditableMode.Always)]
        public int SelectedIndex
        {
            // Reads and writes whichever control Display makes visible, so the other control's
            // selection is ignored.
            get { return Display == DisplayMode.List ? editList.SelectedIndex : editBox.SelectedIndex; }
            set
            {
                if (Display == DisplayMode.List)
                {
                    // Notifications are raised only on a real change. Both names are raised
                    // because changing the index also changes the selected value.
                    if (editList.SelectedIndex == value)
                    {
                        return;
                    }
                    editList.SelectedIndex = value;
                    OnPropertyChanged(Properties.Resources.SelectedValue);
                    OnPropertyChanged(Properties.Resources.SelectedIndex);
                }
                else
                {
                    if (editBox.SelectedIndex == value)
                    {
                        return;
                    }
                    editBox.SelectedIndex = value;
                    OnPropertyChanged(Properties.Resources.SelectedValue);
                    OnPropertyChanged(Properties.Resources.SelectedIndex);
                }
            }
        }

        [Category(typeof(Properties.Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Properties.Resources), "SelectedValue")]
        [Published]
        [TypeEditor("TextView")]
        [Ignore]
        [Dispatcher("UI")]
        [Editable(EditableMode.Always)]
        [Bindable]
        public new object SelectedValue
        {
            get { return Display == DisplayMode.List ? editList.SelectedValue : editBox.SelectedValue; }
            set
            {
                if (Display == DisplayMode.List)
                {
                    // object.Equals treats two nulls as equal, so clearing an already empty
                    // selection raises nothing. The control matches the value against its
                    // SelectedValuePath.
                    if (!object.Equals(editList.SelectedValue, value))
                    {
                        editList.SelectedValue = value;
                        OnPropertyChanged(Properties.Resources.SelectedValue);
                        OnPropertyChanged(Properties.Resources.SelectedIndex);
                    }
                    return;
                }

                if (!object.Equals(editBox.SelectedValue, value))
                {
                    editBox.SelectedValue = value;
                    OnPropertyChanged(Properties.Resources.SelectedValue);
                    OnPropertyChanged(Properties.Resources.SelectedIndex);
                }
            }
        }


        [TypeEditor("componentpicker", typeof(IQuery))]
        [Bindable]
        [Editable(EditableMode.Always)]
        [Category(typeof(Properties.Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Properties.Resources), "SourceQuery")]
        public string Source
        {
               get { return SourceReference.Address; }
            set 
            {
                // A non-empty address clears SourceList, and SourceList in turn clears Source.
                // Because a null or empty address skips this step, the two setters do not reset
                // each other endlessly.
                SourceReference.Address = value;
                if (!string.IsNullOrEmpty(value))
                {
                    SourceList = null;
                }

                // Column defaults are applied only when the query is already resolved, has at
                // least one column and the element is loaded.
                if (SourceReference.Source != null && SourceReference.Source.DataColumns.Count > 0 && IsLoaded)
                {
                    var cols = SourceReference.Source.DataColumns;
                    string firstColumn = (string)cols[0].Name;
                    // A column is replaced with the first column only if it is not data-bound and
                    // its name matches no column, ignoring case. For columns "Id" and "Name",
                    // DisplayColumn "name" is kept, while "Label" becomes "Id".
                    if (base.GetBinding(Properties.Resources.DisplayColumn) == null
                        && !cols.Any(b =>
                            string.Equals(b.Name, DisplayColumn, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        DisplayColumn = firstColumn;
                        OnPropertyChanged(Properties.Resources.DisplayColumn);
                    }
                    if (base.GetBinding(Properties.Resources.ValueColumn) == null
                        && !cols.Any(b =>
                            string.Equals(b.Name, ValueColumn, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        ValueColumn = firstColumn;
                        OnPropertyChanged(Properties.Resources.ValueColumn);
                    }
                }
                // Raised on every assignment, even when nothing above changed.
                OnPropertyChanged(Properties.Resources.SourceColumn);
            }
        }

        [Bindable]
        [Ignore]
        [Editable(EditableMode.Always)]
        [DisplayName(typeof(Properties.Resources), "SourceList")]
        [Category(typeof(Properties.Resources), "FrequentlyUsed")]
        public IEnumerable SourceList
        {
            get { return sourceCollection; }
            set
            {
                sourceCollection = value;
                // A null value removes the property's binding but leaves the items already shown
                // in the controls.
                if (value == null)
                {
                    RemoveBinding(Properties.Resources.SourceList);
                }
                // The comparison excludes only the exact instance returned by
                // Enumerable.Empty<object>(). Any other empty collection still clears Source and
                // replaces the items.
                if (sourceCollection != null && !object.Equals(sourceCollection, Enumerable.Empty<object>()))
                {
                    Source = null;
                    // Empty paths make the controls show and select the items themselves rather
                    // than a column of each item.
                    editBox.DisplayMemberPath = string.Empty;
                    editList.DisplayMemberPath = string.Empty;
                    editBox.SelectedValuePath = string.Empty;
                    editList.SelectedValuePath = string.Empty;
                    // The items are copied into an array, so later changes to the original
                    // collection are not seen until SourceList is assigned again.
                    object[] enumeration = sourceCollection.Cast<object>().ToArray();
                    editBox.ItemsSource = enumeration;
                    editList.ItemsSource = enumeration;
                }
                OnPropertyChanged(Properties.Resources.SourceList);
            }
        }

        [Bindable]
        [Editable(EditableMode.Always)]
        [Category(typeof(Properties.Resources), "Behavior")]
        [DisplayName(typeof(Properties.Resources), "TabIndex")]
        public int TabOrder
        {
            // Only editList's tab index is read and written.
            get { return editList.TabIndex; }
            set { editList.TabIndex = value; }
        }

        [Editable(EditableMode.Always)]
        [Bindable]
        [Category(typeof(Properties.Resources), "FrequentlyUsed")]
        [DisplayName(typeof(Properties.Resources), "ValueColumn")]
        public string ValueColumn
        {
            get { return valueColumn; }
            set { valueColumn = value; UpdateDisplayMembers(); }
        }

        [Editable(EditableMode.Always)]
        [DisplayName(typeof(Properties.Resources), "VerticalAlignment")]
        [Category(typeof(Properties.Resources), "Appearance")]
        public VerticalAlignment VerticalTextAlignment
        {
            get { return editBox.VerticalContentAlignment; }
            set { editBox.VerticalContentAlignment = value;
                editList.VerticalContentAlignment = value; }
        }

        #endregion Public Interface

        #region Public Methods

        /// <summary>
        /// Returns null for a blank name or a name the table does not know, and the column index
        /// otherwise. TableProxy must already be set, which UpdateDisplayMembers checks before
        /// calling this.
        /// </summary>
        public int? GetColumnIndex(string columnName)
        {
            if (!string.IsNullOrWhiteSpace(columnName))
            {
                if (TableProxy.DataColumns.GetColumnIndex(columnName) >= 0)
                {
                    return TableProxy.DataColumns.GetColumnIndex(columnName);
                }
            }
            return null;
        }

        protected override ScriptablePoint[] GetScriptPoints()
        {
            return scriptablePoints;
        }

        /// <summary>
        /// Captures the selection and reloads with updateServerData set, so the selection handlers
        /// stay quiet. The selection is then restored after the flag is cleared, so restoring it
        /// can raise notifications and run the script. The finally block clears the flag even when
        /// the reload throws. Errors are logged at debug level and not rethrown.
        /// </summary>
        protected override void InternalEnable(bool designMode)
        {
            base.InternalEnable(designMode);

            try
            {
                object selectedValue = this.SelectedValue;
                updateServerData = true;
                UpdateListData();
                updateServerData = false;
                SelectedValue = selectedValue;
            }
            catch (Exception e)
            {
                log.DebugException("InternalEnable", e);
            }
            finally
            {
                updateServerData = false;
            }
        }

        /// <summary>
        /// Focuses whichever control Display makes visible.
        /// </summary>
        protected override void SetFocus()
        {
            if (Display == DisplayMode.List)
            {
                editList.Focus();
            }
            else
            {
                editBox.Focus();
            }
        }

        #endregion Public Methods

        #region Event Handlers

        /// <summary>
        /// Handles selection changes in editBox. The trace message prefers the DisplayColumn value
        /// of a DataRow item and falls back to SelectedValue when that column is missing.
        /// Notifications and the script run whether or not tracing is on.
        /// </summary>
        private void OnComboBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (updateServerData)
            {
                return;
            }
            if (log.IsTraceEnabled && editBox.SelectedItem != null)
            {
                if (editBox.SelectedItem is DataRow && DisplayColumn != null)
                {
                    try
                    {
                        var x = ((DataRow)editBox.SelectedItem)[DisplayColumn];
                        log.Trace("{0}: selection changed: {1}", Handle.Name, x);
                    }
                    catch (ColumnNotFoundException exc)
                    {
                        log.Warn("Failed to retrieve value from query for column '{0}'", exc.Column);
                        log.Trace("{0}: selection changed: {1}", Handle.Name, editBox.SelectedValue);
                    }
                }
                else
                {
                    log.Trace("{0}: selection changed: {1}", Handle.Name, editBox.SelectedValue);
                }
            }
            OnPropertyChanged(Properties.Resources.SelectedValue);
            OnPropertyChanged(Properties.Resources.SelectedIndex);
            // The script receives the SelectedValue property, which reads from the control chosen
            // by Display.
            RunScript("OnSelectionChanged", SelectedValue);
        }

        /// <summary>
        /// The mouse handlers below only forward the sender and event arguments to the script of
        /// the same name.
        /// </summary>
        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            RunScript("OnMouseDown", sender, e);
        }

        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            RunScript("OnMouseEnter", sender, e);
        }
        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            RunScript("OnMouseLeave", sender, e);
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            RunScript("OnMouseMove", sender, e);
        }

        private void OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            RunScript("OnMouseUp", sender, e);
        }

        /// <summary>
        /// Does the same for editList as OnComboBoxSelectionChanged does for editBox, including
        /// suppression while updateServerData is set.
        /// </summary>
        private void OnListSelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (updateServerData)
            {
                return;
            }
            if (log.IsTraceEnabled && editList.SelectedItem != null)
            {
                if (editList.SelectedItem is DataRow && DisplayColumn != null)
                {
                    try
                    {
                        var x = ((DataRow)editList.SelectedItem)[DisplayColumn];
                        log.Trace("{0}: selection changed: {1}", Handle.Name, x);
                    }
                    catch (ColumnNotFoundException exc)
                    {
                        log.Warn("Failed to retrieve value from query for column '{0}'", exc.Column);
                        log.Trace("{0}: selection changed: {1}", Handle.Name, editList.SelectedValue);
                    }
                }
                else
                {
                    log.Trace("{0}: selection changed: {1}", Handle.Name, editList.SelectedValue);
                }
            }
            OnPropertyChanged(Properties.Resources.SelectedValue);
            OnPropertyChanged(Properties.Resources.SelectedIndex);
            RunScript("OnSelectionChanged", SelectedValue);
        }

        private void UpdateDisplayMembers()
        {
            // Paths are index-based and apply only to query sources. SourceList items keep the
            // empty paths set by SourceList.
            if (string.IsNullOrEmpty(Source))
            {
                return;
            }
            if (TableProxy == null || TableProxy.DataColumns == null)
            {
                return;
            }

            int? valueIdx, displayIdx;
            displayIdx = GetColumnIndex(DisplayColumn);
            valueIdx = GetColumnIndex(ValueColumn);

            try
            {
                System.Collections.IEnumerable currentSrc = editList.ItemsSource;
                System.Collections.IEnumerable editBoxOriginalSrc = editBox.ItemsSource;
                // ItemsSource is detached before the paths change and reattached afterwards, so
                // both controls rebuild their items with the new paths.
                editList.ItemsSource = null;
                editBox.ItemsSource = null;

                // The index is written in braces. For example, a DisplayColumn at index 2 gives
                // the path "{2}". An unknown or blank column gives an empty path.
                editList.DisplayMemberPath = displayIdx.HasValue ? string.Format("{{{0}}}", displayIdx.Value) : "";
                editBox.DisplayMemberPath = displayIdx.HasValue ? string.Format("{{{0}}}", displayIdx.Value) : "";
                editList.SelectedValuePath = valueIdx.HasValue ? string.Format("{{{0}}}", valueIdx.Value) : "";
                editBox.SelectedValuePath = valueIdx.HasValue ? string.Format("{{{0}}}", valueIdx.Value) : "";

                editBox.ItemsSource = editBoxOriginalSrc;
                editList.ItemsSource = currentSrc;
            }
            catch (Exception exc)
            {
                // A failure is only logged, so the controls may be left without items if it
                // happens after they were detached.
                log.DebugException("UpdateDisplayMember", exc);
            }
        }

        private void OnServerConnected(object sender, EventArgs e)
        {
            // The flag makes the next UpdateListData force a full reload. The Query and TableProxy
            // setters subscribe to their DataChanged events.
            connectedToServer = true;
            Query = SourceReference.Source;
            TableProxy = Query.Table;
            UpdateDisplayMembers();
        }

        private void OnDataChanged(object sender, EventArgs e)
        {
            // Data changes are acted on only while the element is visible and running. Otherwise
            // they are skipped until a later trigger.
            if (Visibility == Visibility.Visible && RunEnabled)
            {
                UpdateDatabinding();
            }
        }

        private void OnServerDisonected(object sender, EventArgs e)
        {
            // Nulling both properties unsubscribes their handlers through the setters.
            // connectedToServer is left as it is.
            Query = null;
            TableProxy = null;
        }

        private void OnTableDataChanged(object sender, EventArgs e)
        {
            if (Visibility == Visibility.Visible && RunEnabled)
            {
                UpdateDatabinding();
            }
        }

        /// <summary>
        /// Runs its body once per instance. It wires visibility, both selection handlers and the
        /// editList mouse handlers.
        /// </summary>
        private void AttachPublicEvents()
        {
            if (publicEventsAttached)
            {
                return;
            }
            publicEventsAttached = true;
            this.IsVisibleChanged += OnIsVisibleChanged;
            editBox.SelectionChanged += OnComboBoxSelectionChanged;
            editList.SelectionChanged += OnListSelectionChanged;
            editList.MouseDown += new MouseButtonEventHandler(OnMouseDown);
            editList.MouseEnter += new MouseEventHandler(OnMouseEnter);
            editList.MouseMove += new MouseEventHandler(OnMouseMove);
            editList.MouseLeave += new MouseEventHandler(OnMouseLeave);
            editList.MouseUp += new MouseButtonEventHandler(OnMouseUp);
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
			// Unlike the other triggers, this one does not check Visibility, so it fires both when
			// the element becomes visible and when it becomes hidden.
			if (RunEnabled)
			{
				UpdateDatabinding();
			}
		}

        private void Timer_Tick(object sender, EventArgs e)
        {
            // Fires when the throttle started by UpdateListData has passed, subject to the same
            // visible-and-running check.
            if (Visibility == Visibility.Visible && RunEnabled)
            {
                UpdateDatabinding();
            }
        }

        #endregion Event Handlers

        #region Private Methods

        private void UpdateListData()
        {
            // The timer is stopped first so that a pending tick does not reload again on top of
            // this call.
            timer.Stop();
            if (updatingList)
            {
                return;
            }
            if (Query == null)
            {
                return;
            }

            // A reload is forced when the table is newer than the query's results or the reference
            // has just connected. The selection is captured first because replacing ItemsSource
            // can clear it.
            bool forceUpdate = Query.Table.LastUpdateTime > Query.LastUpdateTime || connectedToServer;
            object currentSelectedValue = SelectedValue;
            if (forceUpdate)
            {
                // Only forced reloads are throttled. When they come too soon, the timer is started
                // once and Timer_Tick retries later.
                TimeSpan elapsed = DateTime.Now - lastUpdate;
                if (elapsed.TotalMilliseconds < MaximumUpdateRate)
                {
                    if (!timer.IsEnabled)
                    {
                        timer.Start();
                    }
                    return;
                }
            }

            bool failed = false;
            try
            {
                bool reloaded = false;
                updatingList = true;
                // A forced update runs the query again. Without one, the query runs only the first
                // time. Later updates rely on the QueryResults check below.
                if (forceUpdate)
                {
                    editList.ItemsSource = Query.ExecuteQuery();
                    editBox.ItemsSource = editList.ItemsSource;
                    UpdateDisplayMembers();
                    reloaded = true;
                }
                else if (!dynamicDataConnected)
                {
                    editList.ItemsSource = Query.ExecuteQuery();
                    editBox.ItemsSource = editList.ItemsSource;
                    UpdateDisplayMembers();
                    dynamicDataConnected = true;
                    reloaded = true;
                }

                // Items are refreshed only when the query changed after the last attempt. For
                // example, if the query updated at 10:00:05 and the last attempt was at 10:00:03,
                // its QueryResults become the items and the earlier selection is restored.
                if (Query.LastUpdateTime > lastUpdate)
                {
                    if (!reloaded)
                    {
                        editList.ItemsSource = Query.QueryResults;
                        editBox.ItemsSource = editList.ItemsSource;
                        UpdateDisplayMembers();
                    }
                    if (Query != null)
                    {
                        SelectedValue = currentSelectedValue;
                    }
                }
            }
            catch (Exception exc)
            {
                failed = true;
                log.Warn("UpdateListData failed: {0}", exc.Message);
                log.TraceException("UpdateListData", exc);
            }
            finally
            {
                // Runs even on failure. lastUpdate always advances, so the throttle measures from
                // this attempt. The guard is always cleared, so one failed reload does not block
                // later ones, and the connection flag stays set after a failure so the next
                // update forces the reload again.
                lastUpdate = DateTime.Now;
                updatingList = false;
                connectedToServer = failed;
            }
        }

        /// <summary>
        /// BeginInvoke queues the handler without waiting for it, so a trigger raised on another
        /// thread still reaches the UI thread. Each call queues its own invocation.
        /// </summary>
        private void UpdateDatabinding()
        {
            Dispatcher.BeginInvoke(updateDatabindingHandler);
        }

        #endregion Private Methods
    }
}
