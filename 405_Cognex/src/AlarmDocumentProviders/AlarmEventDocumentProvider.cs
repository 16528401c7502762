/*
 * Gives the IDE its editor for alarm event components. It is exported through MEF as one shared
 * IDocumentProvider. CanOpen adds a text-mode exclusion to the base checks. Each CreateDocument
 * call builds a new AlarmsEditor bound to the requested subject and to the injected window
 * manager.
 */
using Cognex.Designer.Alarms;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using System.Composition;
using Cognex.Designer.Alarms.IDE.Documents;
using Cognex.Designer.UI.Utils;

namespace AlarmDocumentProviders
{
    [Shared]
    [Export(typeof(IDocumentProvider))]
    internal class AlarmEventDocumentProvider : DocumentProvider<AlarmEventService>
    {
        /// <summary>
        /// Only kept so it can be handed to every AlarmsEditor this provider creates.
        /// </summary>
        private readonly IWindowManager _windowManager;
        
        [ImportingConstructor]
        public AlarmEventDocumentProvider(
            IDevEnvModeProvider modeProvider, 
            IWindowManager windowManager) : 
                base(modeProvider, false)
        {
            this._windowManager = windowManager;
        }

        public override bool CanOpen(IApplicationComponent subject, string mode)
        {
            // The base check runs first, so mode is only dereferenced when it passes; a null mode
            // at that point would throw.
            return base.CanOpen(subject, mode) && !mode.Equals(CustomMode.TextMode);
        }

        public override DocumentEditor CreateDocument(IApplicationComponent subject, string mode)
        {
            // A new editor is created on every call, and none are cached.
            AlarmsEditor alarmsEditor = new AlarmsEditor((IDevEnvModeProvider) base.ModeProvider, this._windowManager);
            alarmsEditor.Subject = subject;
            // The editor is tied to the subject, not to a file, so its path is left empty.
            alarmsEditor.Path = string.Empty;
            return (DocumentEditor) alarmsEditor;
        }

        /// <summary>
        /// Returning null means this provider supplies no property-editing content, and the same
        /// holds for the toolbox below.
        /// </summary>
        protected override EditorContent GetPropertyEdit()
        {
            return (EditorContent) null;
        }

        protected override EditorContent GetToolboxEdit()
        {
            return (EditorContent) null;
        }
    }
}
