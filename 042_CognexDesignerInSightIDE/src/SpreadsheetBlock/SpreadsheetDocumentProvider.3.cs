/*
 * Exported through System.Composition as an IDocumentProvider for InSightToolBlock subjects, this
 * part of the provider supplies the spreadsheet block's property and toolbox editors and builds
 * its document editor from services stored in the provider's fields.
 */
using Cognex.Designer.Core;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.InSight.IDE.SpreadsheetBlock;
using System.Composition;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock;

[Export(typeof(IDocumentProvider))]
public partial class SpreadsheetDocumentProvider : DocumentProvider<InSightToolBlock>
{
    /// <summary>
    /// Each call returns a new property editor tied to the provider's mode provider.
    /// </summary>
    protected override Cognex.Designer.IDE.ToolWindows.EditorContent GetPropertyEdit()
    {
        return new SpreadsheetBlockProperties(base.ModeProvider);
    }

    protected override Cognex.Designer.IDE.ToolWindows.EditorContent GetToolboxEdit()
    {
        return new ToolboxEdit(base.ModeProvider);
    }

    public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
    {
        // Subject is assigned by the initializer after the constructor runs, so the constructor
        // cannot read it.
        return new SpreadsheetBlockEditor(base.ModeProvider, this._environmentService, this._applicationService, this._parameterConfigurationFactory, this._executionService, this._remoteControlService, this._editorProvider, this._sequenceService, this._documentProvider, this._codeSampleService)
        {
            Subject = subject,
        };
    }
}
