namespace Cognex.Designer.WebHMI.IDE.TestMode
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.WebHMI.IDE;
    using Cognex.Designer.WebHMI.IDE.WebEditors;

    /// <summary>
    /// TestHost.xaml的代码隐藏
    /// </summary>
    public partial class WebTestHostDocument : DocumentEditor, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// 向测试主机公开运行时的JS接口
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeIWebEditorAdapter(object sender, JSMethodArgs args)
        {
            RuntimeToJSInterface runtimeJsInterface = new RuntimeToJSInterface();
            runtimeJsInterface.WebPageSwitched += this.WebPageSwitched;
            this.TestHost.ExposeObjectToJS(runtimeJsInterface);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WebPageSwitched(object sender, string e)
        {
            this.UpdateHeader();
        }

        /// <summary>
        /// Gets the <seealso cref="IWebEditorAdapter"/> instance that hosts the test page.
        /// </summary>
        public IWebEditorAdapter TestHost
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return testHostValue;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                this.testHostValue = value;
                this.RaisePropertyChanged("TestHost");
            }
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
        }

        /// <inheritdoc />
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool GetIsVisibleInTestMode()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            var resource = this.testHostValue;
            this.TestHost = null;
            ((IDisposable)resource).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateHeader()
        {
            this.currentPageName = this.ExecuteWithResult<string>("standbyWebpageName");
            this.currentResolution = this.ExecuteWithResult<bool>("screenResolutionLarge") ? "[Large]" : "[Small]";
            this.currentPageTitle = string.Format("{0} {1}",
                this.ExecuteWithResult<string>("standbyProjectName"),
                this.ExecuteWithResult<string>("HMICurrentPageTitle"));

            var header = string.Format(Cognex.Designer.WebHMI.IDE.Properties.Resources.TestMode0On1CurrentPageTitle2Resolution,
                this.projectName,
                this.activeController.Info.Name,
                this.currentPageName,
                this.currentPageTitle,
                this.currentResolution
                );

            this.lblRunModeHeader.Text = header;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private T ExecuteWithResult<T>(string v)
        {
            dynamic hostLocator = this.TestHost.ExecuteWithResult("require('designerNG/mvp/ControllerLocator').prototype.getInstance().getCurrentController().getDesignerHostLocator()");
            if (hostLocator == null || hostLocator == false)
                return default(T);
            dynamic result = this.TestHost.ExecuteWithResult(string.Format("require('designerNG/mvp/ControllerLocator').prototype.getInstance().getCurrentController().getDesignerHostLocator().getValue('{0}')", v));
            try
            {
                return (T)this.serializer.DeserializeObject<T>(result);
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// initializeComponent 方法实现
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
            {
                return;
            }
            this._contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/WebHMI.IDE;component/tools/testmode/testhostdocument.xaml", System.UriKind.Relative);

            Application.LoadComponent(this, resourceLocater);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.lblRunModeHeader = ((System.Windows.Controls.TextBlock)(target));
                    return;
                case 2:
                    this.pageBorder = ((System.Windows.Controls.Border)(target));
                    return;
                case 3:
                    this.testBrowserContainer = ((System.Windows.Controls.ContentControl)(target));
                    return;
            }
            this._contentLoaded = true;
        }
    }
}
