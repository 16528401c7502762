/*
 * Provides alarm editors in maintenance mode: CanOpen accepts a subject only when the base check
 * passes and the mode path equals maintenance mode, and CreateDocument then builds an AlarmsEditor
 * bound to that subject.
 */
using Cognex.Designer.Alarms;
using Cognex.Designer.Alarms.IDE.Documents;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using System.Composition;

namespace AlarmDocumentProviders;

/// <summary>
/// MEF exports one shared instance, so every importer gets the same provider.
/// </summary>
[Export(typeof(IDocumentProvider))]
[Shared]
class AlarmsDocumentProvider : DocumentProvider<AlarmEventService>
{
    public override bool CanOpen(IApplicationComponent subject, string modePath)
    {
        // The && short-circuits, so a null modePath throws only when the base check returns true.
        return base.CanOpen(subject, modePath) && modePath.Equals(IDevEnvModes.MaintenanceMode);
    }

    public override DocumentEditor CreateDocument(IApplicationComponent subject, string modePath)
    {
        var editor = new AlarmsEditor(this.ModeProvider) { Subject = subject }; editor.Path = string.Empty;
        return editor;
    }
    protected override EditorContent GetPropertyEdit()
    {
        return null;
    }
    protected override EditorContent GetToolboxEdit()
    {
        return null;
    }
}
