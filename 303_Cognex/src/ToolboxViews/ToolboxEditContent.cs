using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Markup;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.ToolWindows;
using s1H6GE1aNXFXgFHPMf;

namespace ToolboxViews
{
    internal partial class ToolboxEditContent : EditorContent, IComponentConnector
    {
        protected override void OnSubjectChanged()
        {
            IApplicationComponent component = ActiveSubject as IApplicationComponent;
            if (component != null)
            {
                Browser.Zone = component.Handle.Zone;
            }
            else
            {
                Browser.Zone = null;
            }

            base.OnSubjectChanged();
        }

        /// <summary>
        ///   Initialize the component.
        /// </summary>
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [DebuggerNonUserCode]
        public void InitializeComponent()
        {
            Uri resourceLocater;
            if (!_contentLoaded)
            {
                _contentLoaded = true;
                resourceLocater = new Uri((string)ResourceLocator.A208jwWk70(334), UriKind.Relative);
                Application.LoadComponent(this, resourceLocater);
            }
        }

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            if (connectionId == 1)
            {
                Browser = ((RegisterBrowser)(target));
                return;
            }

            _contentLoaded = true;
        }
    }
}
