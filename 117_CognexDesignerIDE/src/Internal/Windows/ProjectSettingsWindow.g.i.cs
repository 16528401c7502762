#pragma warning disable 1591

namespace Cognex.Designer.IDE.Internal.Windows {
    
    
    /// <summary>
    /// ProjectSettingsWindow
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class ProjectSettingsWindow : Cognex.Designer.Themes.Controls.DesignerDialogWindow, System.Windows.Markup.IComponentConnector {
        
        
        #line 37 "..\..\..\..\..\ide\Internal\Windows\ProjectSettingsWindow.xaml"
        internal System.Windows.Controls.ListBox categories;
        
        #line default
        #line hidden
        
        
        #line 54 "..\..\..\..\..\ide\Internal\Windows\ProjectSettingsWindow.xaml"
        internal System.Windows.Controls.Border editor;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/Cognex.Designer.IDE;component/internal/windows/projectsettingswindow.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\..\ide\Internal\Windows\ProjectSettingsWindow.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.categories = ((System.Windows.Controls.ListBox)(target));
            return;
            case 2:
            this.editor = ((System.Windows.Controls.Border)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
