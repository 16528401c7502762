/*
 * Hidden menu entry under the Machine path with the _Sequence caption at position 0.5. It derives
 * directly from MenuActionBase rather than SequenceAction, so it neither watches the current
 * document nor checks the development mode. Executing it does nothing.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.Sequences.IDE.Internal.Controls;
using Cognex.Designer.Sequences.IDE.Properties;
using Cognex.Designer.Templates.IDE;
using TemplatesIDE = Cognex.Designer.Templates.IDE.Properties;
using System.Composition;
using System.IO;

namespace Cognex.Designer.Sequences.IDE.Internal.Actions.SequenceEdit
{
    using Resources = Cognex.Designer.Sequences.IDE.Properties.Resources; // the namespace Cognex.Designer.Sequences.Resources would hide it
    [Export(typeof(IMenuAction))]
    internal class SequencePlaceHolder : MenuActionBase
    {
        public SequencePlaceHolder()
        {
            this.Path = TemplatesIDE.Resources.Machine;
            this.DisplayName =Resources._Sequence;
            this.ActionType = ActionType.MenuItem; // 117's ActionType has no PlaceHolder: a menu entry
            // Nothing in this class sets IsVisible back to true.
            this.IsVisible = false;
            this.Position = 0.5;
        }

        protected override void OnExecute(object obj)
        {
           
        }

        protected override bool CanExecute(object obj)
        {
            // Returns true unconditionally, unlike SequenceAction, which requires Program mode and
            // an open SequenceEditor.
            return true;
        }
    }
}
