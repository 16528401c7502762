#pragma warning disable 1591

namespace ComponentBrowser {
    
    
    /// <summary>
    /// AddinBrowserWindow
    /// </summary>
    internal partial class AddinBrowserWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        
        #line 19 "..\..\AddComponentDialog.xaml"
        internal System.Windows.Controls.Grid host;
        
        #line default
        #line hidden
        
        
        #line 20 "..\..\AddComponentDialog.xaml"
        internal System.Windows.Controls.TreeView treeComponents;
        
        #line default
        #line hidden
        
        
        #line 21 "..\..\AddComponentDialog.xaml"
        internal System.Windows.Controls.TextBox txtName;
        
        #line default
        #line hidden
        
        
        #line 22 "..\..\AddComponentDialog.xaml"
        internal System.Windows.Controls.TextBox txtDescription;
        
        #line default
        #line hidden
        
        
        #line 23 "..\..\AddComponentDialog.xaml"
        internal System.Windows.Controls.Button AddButton;
        
        #line default
        #line hidden
        
        
        #line 24 "..\..\AddComponentDialog.xaml"
        internal System.Windows.Controls.Button AcceptButton;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/CVui;component/components/ide/addcomponentdialog.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\AddComponentDialog.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.host = ((System.Windows.Controls.Grid)(target));
            return;
            case 2:
            this.treeComponents = ((System.Windows.Controls.TreeView)(target));
            return;
            case 3:
            this.txtName = ((System.Windows.Controls.TextBox)(target));
            return;
            case 4:
            this.txtDescription = ((System.Windows.Controls.TextBox)(target));
            return;
            case 5:
            this.AddButton = ((System.Windows.Controls.Button)(target));
            return;
            case 6:
            this.AcceptButton = ((System.Windows.Controls.Button)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
