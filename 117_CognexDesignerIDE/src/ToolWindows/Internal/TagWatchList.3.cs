namespace Cognex.Designer.IDE.ToolWindows.Internal
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using Cognex.Designer.Core;
    using Cognex.Designer.Editor;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Internal.Services;
    using Cognex.Designer.IDE.Properties;

    [ExportToolWindow(ToolWindowName = "watchlist")]
    internal partial class TagWatchList : ToolViewModelBase, System.Windows.Markup.IComponentConnector
    {
        internal DataGrid dataGrid;

        private bool _contentLoaded;

        private bool hasWindowEventInitialized;

        private DispatcherTimer layoutUpdatedTimer;

        private DragDropEffects dragEffects;

        /// <summary>
        /// Called when <see cref="P:Cognex.Designer.Editor.Modes.IDevEnvModeProvider.Mode" /> changes
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="args">The event arguments</param>
        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            if (args.Mode == DevEnvMode.Busy)
            {
                IsEnabled = false;
                return;
            }

            var isTestModeStarted = args.Mode == DevEnvMode.TestRun;
            IsEnabled = true;
            
            var column = dataGrid.Columns.FirstOrDefault(c => (string)c.Header == StringTable.Value);
            if (column != null && column.DisplayIndex >= 0)
            {
                column.IsReadOnly = !watchListPropertyProvider.AreValuesEditable(isTestModeStarted);
            }
        }

        private void TagWatchListLayoutUpdated(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName != IsLayoutVisibleName || LayoutUpdatedTimer == null)
            {
                return;
            }

            if (IsLayoutVisible)
            {
                LayoutUpdatedTimer.Start();
            }
            else
            {
                LayoutUpdatedTimer.Stop();
            }
        }

        private void TagWatchListLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            var timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromSeconds(2);
            LayoutUpdatedTimer = timer;
            LayoutUpdatedTimer.Start();
            dataGrid.ItemsSource = watchListService.WatchedTags;
            OnDevEnvModeChanged(this, new DevEnvModeChangedEventArgs(DevEnvModeProvider.Mode, DevEnvMode.Design));
        }

        private void LayoutUpdateTimerTick(object sender, EventArgs eventArgs)
        {
            if (Visibility != Visibility.Visible)
            {
                return;
            }

            foreach (var tag in watchListService.WatchedTags)
            {
                tag.Update();
            }
        }
        
        private void AcceptDrop(object sender, DragEventArgs eventArgs)
        {
            string text;

            if (eventArgs.Data.GetDataPresent(DataFormats.FileDrop))
            {
                IEnumerable<string> files = (IEnumerable<string>)eventArgs.Data.GetData(DataFormats.FileDrop);
                
                foreach (string file in files)
                {
                    text = file.TrimStart("\\".ToCharArray());
                    watchListService.TryAddToWatchList(text);
                }
            }
            else if (eventArgs.Data.GetDataPresent(typeof(string)))
            {
                text = eventArgs.Data.GetData(typeof(string)).ToString().TrimStart("\\".ToCharArray());
                watchListService.TryAddToWatchList(text);
            }
            else if (eventArgs.Data.GetDataPresent(DropDataFormat.BASE_NODE_LIST))
            {
                foreach (var node in DropDataFormat.GetBaseNodeList(eventArgs.Data))
                {
                    if (node.Subject is IApplicationComponent component)
                    {
                        string str = component.Handle.Name;
                        watchListService.TryAddToWatchList(str);
                    }
                }
            }
        }

        private void DragEnter(object sender, DragEventArgs eventArgs)
        {
            if (!eventArgs.Data.GetDataPresent(DataFormats.FileDrop)
                && !eventArgs.Data.GetDataPresent(typeof(string))
                && !eventArgs.Data.GetDataPresent(DropDataFormat.BASE_NODE_LIST))
            {
                dragEffects = DragDropEffects.None;
            }
            else
            {
                dragEffects = DragDropEffects.Copy;
            }

            eventArgs.Effects = dragEffects;
            eventArgs.Handled = true;
        }

        private void DragOver(object sender, DragEventArgs eventArgs)
        {
            eventArgs.Effects = dragEffects;
            eventArgs.Handled = true;
        }

        private void TagWatchListBeginGridEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            if (!(e.Row.DataContext is WatchedTag tag))
            {
                return;
            }

            tag.IsInEditMode = true;
        }

        private void TagWatchListBeginCellEdit(object sender, DataGridCellEditEndingEventArgs e)
        {
            if (!(e.Row.DataContext is WatchedTag tag))
            {
                return;
            }

            tag.IsInEditMode = false;
        }

        private void SetupWindowEvents()
        {
            if (hasWindowEventInitialized)
            {
                return;
            }

            hasWindowEventInitialized = true;
            Loaded += TagWatchListLoaded;
        }

        private DispatcherTimer LayoutUpdatedTimer
        {
            get
            {
                return layoutUpdatedTimer;
            }

            set
            {
                if (layoutUpdatedTimer == value)
                {
                    return;
                }

                if (layoutUpdatedTimer != null)
                {
                    layoutUpdatedTimer.Stop();
                    layoutUpdatedTimer.Tick -= LayoutUpdateTimerTick;
                }

                layoutUpdatedTimer = value;

                if (layoutUpdatedTimer != null)
                {
                    layoutUpdatedTimer.Tick += LayoutUpdateTimerTick;
                }
            }
        }

        #region IComponentConnector

        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            #line 1 "..\..\ToolWindows\TagWatchList.xaml"
            #line default
            #line hidden
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/Cognex.Designer.IDE;component/toolwindows/taglist/tagwatchlist.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\ToolWindows\TagWatchList.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification="Unable to change generated code.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Unable to change generated code.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification="Unable to change generated code.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="Unable to change generated code.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1801:ReviewUnusedParameters", Justification="Unable to change generated code.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification="Unable to change generated code.")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.dataGrid = ((System.Windows.Controls.DataGrid)(target));
            
            #line 32 "..\..\ToolWindows\TagWatchList.xaml"
            this.dataGrid.Drop += new System.Windows.DragEventHandler(this.AcceptDrop);
            
            #line default
            #line hidden
            
            #line 32 "..\..\ToolWindows\TagWatchList.xaml"
            this.dataGrid.DragEnter += new System.Windows.DragEventHandler(this.DragEnter);
            
            #line default
            #line hidden
            
            #line 33 "..\..\ToolWindows\TagWatchList.xaml"
            this.dataGrid.DragOver += new System.Windows.DragEventHandler(this.DragOver);
            
            #line default
            #line hidden
            
            #line 34 "..\..\ToolWindows\TagWatchList.xaml"
            this.dataGrid.BeginningEdit += new System.EventHandler<System.Windows.Controls.DataGridBeginningEditEventArgs>(this.TagWatchListBeginGridEdit);
            
            #line default
            #line hidden
            
            #line 35 "..\..\ToolWindows\TagWatchList.xaml"
            this.dataGrid.CellEditEnding += new System.EventHandler<System.Windows.Controls.DataGridCellEditEndingEventArgs>(this.TagWatchListBeginCellEdit);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }

        #endregion
          
    }


}
