/*
 * Points a toolbox browser at the zone of the active application component and applies a toolbox
 * filter built for that component and the active path.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Scripting.IDE.Documents;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace ToolboxBrowsers
{
    /// <summary>
    /// Interaction logic for BrowserEditorContent.xaml
    /// </summary>
    internal partial class BrowserEditorContent
    {
        private IApplicationComponent currentComponent;

        private IScriptEditorFactory editorFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="BrowserEditorContent"/> class.
        /// </summary>
        public BrowserEditorContent(Cognex.Designer.Editor.Modes.IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
            this.InitializeComponent();
        }

        protected override void OnSubjectChanged()
        {
            this.currentComponent = base.ActiveSubject as IApplicationComponent;
            // A subject that is not an IApplicationComponent sets Zone to null.
            this.Browser.Zone = this.currentComponent?.Handle.Zone;
            // Without a factory, CustomFilter becomes null; otherwise the factory receives the
            // component, which may be null, together with the active path.
            this.Browser.CustomFilter = this.editorFactory?.CreateToolboxFilter(this.currentComponent, this.ActivePath);

            base.OnSubjectChanged();
        }
    }
}
