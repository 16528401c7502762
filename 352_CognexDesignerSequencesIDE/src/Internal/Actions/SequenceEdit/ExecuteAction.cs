/*
 * Menu action under the Machine path that calls Edit.RunSelectedSequence, bound to F6. It appears
 * only while a SequenceEditor is the current document and runs only in Program mode, both through
 * SequenceAction.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.Scripting.IDE.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Controls;
using Cognex.Designer.Sequences.IDE.Internal.Editors;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Templates.IDE;
using TemplatesIDE = Cognex.Designer.Templates.IDE.Properties;
using System;
using System.Composition;
using System.Windows.Input;

namespace Cognex.Designer.Sequences.IDE.Internal.Actions.SequenceEdit
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
    [Export(typeof(IMenuAction))]
    internal class ExecuteAction : SequenceAction
    {
        [ImportingConstructor]
        public ExecuteAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            this.Path = TemplatesIDE.Resources.Machine;
            this.DisplayName =Resources.E_xecute;
            this.ActionType = ActionType.MenuItem; // 117's ActionType has no RadioButtonGroup: a menu entry
            this.ToolTip = Resources.Execute;
            this.KeyGesture = new KeyGesture(Key.F6);
            // Among the actions sharing the Machine path, the placeholder uses 0.5, this one 2.1
            // and ToggleGridAction 2.2.
            this.Position = 2.1;
            // The icon is taken from the Scripting IDE assembly's resources through a component
            // URI, so that assembly must contain the image at this path.
            this.Image = AssemblyResourceLoader.GetImage(new Uri("Cognex.Designer.Scripting.IDE;component/Resources/TriggerScript.png", UriKind.RelativeOrAbsolute));
        }

        protected override void OnExecute(object obj)
        {
            Edit.RunSelectedSequence();
        }
    }
}
