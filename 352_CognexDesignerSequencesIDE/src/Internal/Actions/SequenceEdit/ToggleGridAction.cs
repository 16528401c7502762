/*
 * Menu action under the Machine path that calls Edit.ToggleGrid when executed. Like the other
 * sequence actions, it is visible only while a SequenceEditor is the current document and runs
 * only in Program mode. Unlike ExecuteAction, it has no key gesture.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.Sequences.IDE.Internal.Controls;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Templates.IDE;
using TemplatesIDE = Cognex.Designer.Templates.IDE.Properties;
using System;
using System.Composition;
using System.IO;

namespace Cognex.Designer.Sequences.IDE.Internal.Actions.SequenceEdit
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
    [Export(typeof(IMenuAction))]
    internal class ToggleGridAction : SequenceAction
    {
        [ImportingConstructor]
        public ToggleGridAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager)
            : base(modeProvider, documentManager)
        {
            this.Path = TemplatesIDE.Resources.Machine;
            this.DisplayName =Resources._ToggleGrid;
            // Tooltip and display name share one resource string, so changing it changes both.
            this.ToolTip =Resources._ToggleGrid;
            this.ActionType = ActionType.MenuItem; // 117's ActionType has no CheckBoxOn: a menu entry
            // Unlike ExecuteAction's icon, this image comes from this assembly's own resources.
            this.Image = AssemblyResourceLoader.GetImage(new Uri("Cognex.Designer.Sequences.IDE;component/Resources/blockdiagramgrid.png", UriKind.RelativeOrAbsolute));
            this.Position = 2.2;
        }

        protected override void OnExecute(object obj)
        {
            Edit.ToggleGrid();
        }
    }
}
