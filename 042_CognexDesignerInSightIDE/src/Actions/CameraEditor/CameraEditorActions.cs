using System.Composition;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.InSight.IDE.Properties;
using Cognex.Designer.InSight.IDE.SpreadsheetBlock;
using Cognex.InSight.Controls;

namespace Cognex.Designer.InSight.IDE.Actions.CameraEditor
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    /// <summary>
    /// This action calls the PublishAsOutput method on the sheet editor.
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class PublishAsOutputAction : DisplayAction
    {
        /// <summary>
        /// Constructs a new PublishAsOutputAction.
        /// </summary>
        /// <param name="modeProvider">mode provider.</param>
        /// <param name="documentManager">document manager.</param>
        [ImportingConstructor]
        public PublishAsOutputAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            // Limiting visibility to the sheet editor keeps the entry away from editors that have
            // no spreadsheet grid for GetSheetSolmetorAction to query.
            ActionVisibility = ActionVisibility.SheetEditor;
            DisplayName = Resources.PublishAs_OutputPin;
            // The text after "|" must stay unique among Edit menu paths, because it is what tells
            // this entry apart from the other two publish actions.
            Path = "Edit|PublishAsOutputPin";
            Position = 2.3;
        }

        /// <summary>
        /// Provides the <see cref="SolmetorAction"/> used by this display item.
        /// </summary>
        /// <param name="editor">A reference to inSight Explorer's spreadsheet grid within the current window.</param>
        /// <returns>A reference to the PublishAsOutput <see cref="SolmetorAction"/>.</returns>
        protected override SolmetorAction GetSheetSolmetorAction(SpreadsheetEditor editor)
        {
            // The editor's own action is handed back rather than a new one, so whatever the editor
            // decides about enabling and running publish-as-output applies to this menu item
            // unchanged.
            return editor.PublishAsOutput;
        }
    }

    /// <summary>
    /// This action calls the PublishAsInput method on the sheet editor.
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class PublishAsInputAction : DisplayAction
    {
        /// <summary>
        /// Constructs a new PublishAsInputAction.
        /// </summary>
        /// <param name="modeProvider">mode provider.</param>
        /// <param name="documentManager">document manager.</param>
        [ImportingConstructor]
        public PublishAsInputAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            ActionVisibility = ActionVisibility.SheetEditor;
            DisplayName = Resources.PublishAs_InputPin;
            Path = "Edit|PublishAsInputPin";
            Position = 2.2;
        }

        /// <summary>
        /// Provides the <see cref="SolmetorAction"/> used by this display item.
        /// </summary>
        /// <param name="editor">A reference to inSight Explorer's spreadsheet grid within the current window.</param>
        /// <returns>A reference to the PublishAsInput <see cref="SolmetorAction"/>.</returns>
        protected override SolmetorAction GetSheetSolmetorAction(SpreadsheetEditor editor)
        {
            // The editor's own publish-as-input action is handed back as it is, so the editor
            // alone decides when this entry is enabled and what it does.
            return editor.PublishAsInput;
        }
    }

    /// <summary>
    /// This action calls the PublishToHmi method on the sheet editor.
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class PublishToHmiAction : DisplayAction
    {
        /// <summary>
        /// Constructs a new PublishToHmiAction.
        /// </summary>
        /// <param name="modeProvider">mode provider.</param>
        /// <param name="documentManager">document manager.</param>
        [ImportingConstructor]
        public PublishToHmiAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            ActionVisibility = ActionVisibility.SheetEditor;
            DisplayName = Resources.PublishToHMI;
            Path = "Edit|PublishToHmi";
            // Position orders the Edit menu entries, so 2.1, 2.2 and 2.3 put operator screen,
            // input pin and output pin in that sequence; a new entry needs a value between or
            // beside these to land in the intended slot.
            Position = 2.1;
        }

        /// <summary>
        /// Provides the <see cref="SolmetorAction"/> used by this display item.
        /// </summary>
        /// <param name="editor">A reference to inSight Explorer's spreadsheet grid within the current window.</param>
        /// <returns>A reference to the PublishToHmi <see cref="SolmetorAction"/>.</returns>
        protected override SolmetorAction GetSheetSolmetorAction(SpreadsheetEditor editor)
        {
            // The editor's own publish-to-operator-screen action is handed back as it is, so the
            // editor alone decides when this entry is enabled and what it does.
            return editor.PublishToHmi;
        }
    }
}
