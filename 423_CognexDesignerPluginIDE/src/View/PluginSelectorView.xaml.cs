#pragma warning disable 1591

namespace Cognex.Designer.Plugin.IDE.View {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media;
    using Cognex.Designer.Plugin.IDE;
    using Cognex.Designer.Plugin.IDE.ViewModel;
    using Cognex.Designer.UI.Utils;
    
    
    /// <summary>
    /// PluginSelectorView
    /// </summary>
    public partial class PluginSelectorView : Cognex.Designer.UI.Utils.View, System.Windows.Markup.IComponentConnector {
        
        #line 99 "..\..\..\..\PluginSelector\View\PluginSelectorView.xaml"
        internal System.Windows.Controls.ListView MyList;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Reliability", "CA2006:UseSafeHandleToEncapsulateNativeResources")]
        public PluginSelectorView() {
            InitializeComponent();
        }
        
        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e) {
            var vm = (ViewModel as PluginSelectorViewModel);
            
            if (vm == null)
                return;

            // check if item was double clicked
            var selectItem = e.OriginalSource as DependencyObject;
            while (selectItem != null && !Equals(selectItem, MyList)) {
                if (selectItem is ListViewItem item) {
                    
                    var itemViewModel = item.DataContext as PluginViewModel;
                    if (itemViewModel != null) {
                        if (vm.SelectedItemDoubleClickCommand.CanExecute(itemViewModel)) {
                            vm.SelectedItemDoubleClickCommand.Execute(itemViewModel);
                            e.Handled = true;
                        }
                        return;
                    }
                }
                selectItem = VisualTreeHelper.GetParent(selectItem);
            }
        }
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Reliability", "CA2006:UseSafeHandleToEncapsulateNativeResources")]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/Cognex.Designer.Plugin.IDE;component/PluginSelector/View/PluginSelectorView." +
                    "xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\PluginSelector\View\PluginSelectorView.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Reliability", "CA2006:UseSafeHandleToEncapsulateNativeResources")]
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.MyList = ((System.Windows.Controls.ListView)(target));
            
            #line 99 "..\..\..\..\PluginSelector\View\PluginSelectorView.xaml"
            this.MyList.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(this.OnMouseDoubleClick);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
    }
}
