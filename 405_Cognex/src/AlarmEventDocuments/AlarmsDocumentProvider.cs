/*
 * Supplies a single shared MEF-exported document provider for alarm event services, which opens an
 * AlarmsEditor for a subject using the base class's mode provider and the injected window manager.
 * Documents keyed ".settings" are refused, and no property or toolbox editor content is offered.
 */
using System.Composition;
using System.ComponentModel;
using System.IO;

using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Alarms.IDE.Documents;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.ServiceLocator;

using AlarmEventService = Cognex.Designer.Alarms.AlarmEventService;
namespace AlarmEventDocuments
{
	/// <summary>
	/// Shared makes the composition container hand out one instance to every importer.
	/// </summary>
	[Export(typeof(IDocumentProvider))]
    [Shared]
	internal class AlarmsDocumentProvider : DocumentProvider<AlarmEventService>
	{
		#region Construct/Destruct

		[ImportingConstructor]
        public AlarmsDocumentProvider(IDevEnvModeProvider provider, IWindowManager windowManager)
            : base(provider, false)
        {
            _windowManager = windowManager;
        }

		#endregion

		#region Public Methods

		public override bool CanOpen(IApplicationComponent subject, string key)
        {
            // The base check runs first, so the key is only compared when it passes; Equals is
            // ordinal and case-sensitive, so ".Settings" still opens.
            return base.CanOpen(subject, key)
                && !key.Equals(".settings");
		}

        public override DocumentEditor CreateDocument(IApplicationComponent subject, string key)
        {
            var selectedFolder = string.Empty;

            var editor = new AlarmsEditor(ModeProvider, _windowManager) { Subject = subject };
            // Path is always an empty string here, whatever the subject.
            editor.Path = selectedFolder;
            return editor;
		}

        protected override EditorContent GetPropertyEdit()
        {
            // Null means this provider supplies no property-edit content.
            return null;
        }

        protected override EditorContent GetToolboxEdit()
        {
            return null;
        }

        #endregion

        #region Fields

        private readonly IWindowManager _windowManager;

        #endregion
    }
}
