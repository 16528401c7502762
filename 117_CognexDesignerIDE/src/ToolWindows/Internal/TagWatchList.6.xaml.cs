using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Threading;
using Cognex.Designer.Editor.Modes;

namespace Cognex.Designer.IDE.ToolWindows.Internal {
    
    
    /// <summary>
    /// TagWatchList
    /// </summary>
    internal partial class TagWatchList : ToolViewModelBase, IComponentConnector {

        internal DataGrid dataGrid;

        private bool _contentLoaded;

        private DispatcherTimer refreshTimer;

        private DragDropEffects dragEffects;

        private bool loadedHandlerAttached;

        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args) {
            if (args.Mode == DevEnvMode.Debugging) {
                IsEnabled = false;
                return;
            }

            IsEnabled = true;
            DataGridColumn valueColumn = dataGrid.Columns.FirstOrDefault(c => (string)c.Header == LookupString(1700));
            if (valueColumn == null || valueColumn.DisplayIndex < 0) {
                return;
            }

            valueColumn.IsReadOnly = !propertyProvider.AreValuesEditable(args.Mode == DevEnvMode.Editing);
        }

        private DispatcherTimer RefreshTimer {
            get {
                return refreshTimer;
            }
            set {
                if (refreshTimer == value) {
                    return;
                }
                if (refreshTimer != null) {
                    refreshTimer.Tick -= RefreshTimer_Tick;
                }
                refreshTimer = value;
                if (refreshTimer != null) {
                    refreshTimer.Tick += RefreshTimer_Tick;
                }
            }
        }

        private void HandlePropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName != LookupString(2720)) {
                return;
            }
            if (RefreshTimer == null) {
                return;
            }

            if (IsLayoutVisible) {
                RefreshTimer.Start();
            }
            else {
                RefreshTimer.Stop();
            }
        }

        private void TagWatchList_Loaded(object sender, RoutedEventArgs e) {
            if (RefreshTimer != null) {
                RefreshTimer.Stop();
            }
            DispatcherTimer timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromSeconds(2d);
            RefreshTimer = timer;
            RefreshTimer.Start();
            dataGrid.ItemsSource = watchListService.WatchedTags;
            OnDevEnvModeChanged(this, new DevEnvModeChangedEventArgs(DevEnvModeProvider.Mode, DevEnvMode.None));
        }

        private void RefreshTimer_Tick(object sender, EventArgs e) {
            if (Visibility != Visibility.Visible) {
                return;
            }

            foreach (Cognex.Designer.IDE.Internal.Services.WatchedTag tag in watchListService.WatchedTags) {
                tag.Update();
            }
        }

        private void DataGrid_Drop(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(LookupString(4374))) {
                foreach (string tagName in (IEnumerable<string>)e.Data.GetData(LookupString(4374))) {
                    watchListService.TryAddToWatchList(tagName.TrimStart(LookupString(4434).ToCharArray()));
                }
                return;
            }

            if (e.Data.GetDataPresent(typeof(string))) {
                string tagName = e.Data.GetData(typeof(string)).ToString().TrimStart(LookupString(4434).ToCharArray());
                watchListService.TryAddToWatchList(tagName);
                return;
            }

            if (!e.Data.GetDataPresent(LookupString(4440))) {
                return;
            }

            foreach (Cognex.Designer.IDE.Explorer.IBaseNode node in Cognex.Designer.IDE.Explorer.DropDataFormat.GetBaseNodeList(e.Data)) {
                if (!(node.Subject is Cognex.Designer.Core.IApplicationComponent)) {
                    continue;
                }
                string tagName = ((Cognex.Designer.Core.IApplicationComponent)node.Subject).Handle.Name;
                watchListService.TryAddToWatchList(tagName);
            }
        }

        private void DataGrid_DragEnter(object sender, DragEventArgs e) {
            if (e.Data.GetDataPresent(LookupString(4374)) || e.Data.GetDataPresent(typeof(string)) || e.Data.GetDataPresent(LookupString(4440))) {
                dragEffects = DragDropEffects.Copy;
            }
            else {
                dragEffects = DragDropEffects.None;
            }
            e.Effects = dragEffects;
            e.Handled = true;
        }

        private void DataGrid_DragOver(object sender, DragEventArgs e) {
            e.Effects = dragEffects;
            e.Handled = true;
        }

        private void DataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e) {
            Cognex.Designer.IDE.Internal.Services.WatchedTag item = e.Row.DataContext as Cognex.Designer.IDE.Internal.Services.WatchedTag;
            if (item != null) {
                item.IsInEditMode = true;
            }
        }

        private void DataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e) {
            Cognex.Designer.IDE.Internal.Services.WatchedTag item = e.Row.DataContext as Cognex.Designer.IDE.Internal.Services.WatchedTag;
            if (item != null) {
                item.IsInEditMode = false;
            }
        }

        private void AttachLoadedHandler() {
            if (loadedHandlerAttached) {
                return;
            }
            loadedHandlerAttached = true;
            Loaded += TagWatchList_Loaded;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            Uri resourceLocator = new Uri(LookupString(4468), UriKind.Relative);
            Application.LoadComponent(this, resourceLocator);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal Delegate _CreateDelegate(Type delegateType, string handler) {
            return Delegate.CreateDelegate(delegateType, this, handler);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target) {
            if (connectionId == 1) {
                dataGrid = (DataGrid)target;
                dataGrid.BeginningEdit += DataGrid_BeginningEdit;
                dataGrid.CellEditEnding += DataGrid_CellEditEnding;
                dataGrid.DragEnter += DataGrid_DragEnter;
                dataGrid.DragOver += DataGrid_DragOver;
                dataGrid.Drop += DataGrid_Drop;
                return;
            }
            _contentLoaded = true;
        }

        private static string LookupString(int id) {
            return (string)btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(id);
        }
    }
}
