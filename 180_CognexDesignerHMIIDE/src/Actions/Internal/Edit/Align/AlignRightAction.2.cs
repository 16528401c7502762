/*
 * Defines the right-alignment entry under Edit/Align. The container creates it with the mode
 * provider and document manager, the constructor fills in its menu data, and executing it calls
 * the Align helper.
 */
using System;
using System.Composition;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.HMI.IDE.Properties;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit.Align
{
    using Resources = Cognex.Designer.HMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// The AlignRightAction action aligns the shapes at right.
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class AlignRightAction : HmiAction
    {
        [ImportingConstructor]
        public AlignRightAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            // The label and tooltip come from separate resource entries, _Right and AlignRight.
            DisplayName = Resources._Right;
            Path = "Edit/Align";
            Image = AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.UI.Utils;component/Resources/smallicons/AlignRight.png", UriKind.Relative));
            ToolTip = Resources.AlignRight;
            // 0.2 follows Left at 0.1 and precedes Top at 0.3.
            Position = 0.2;
        }

        protected override void OnExecute(object obj)
        {
            // The obj argument is not read.
            Actions.Align.AlignRight();
        }
    }
}
