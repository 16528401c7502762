/*
 * Defines the bottom-alignment entry of the Edit/Align menu. The composition container builds it
 * through the importing constructor, which sets its label, icon, tooltip and position. Executing
 * it hands the work to the Align helper.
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
    /// The AlignBottomAction action aligns the shapes at bottom.
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class AlignBottomAction : HmiAction
    {
        [ImportingConstructor]
        public AlignBottomAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Resources._Bottom;
            Path = "Edit/Align";
            Image = AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.UI.Utils;component/Resources/smallicons/AlignBottom.png", UriKind.Relative));
            ToolTip = Resources.AlignBottom;
            // 0.4 sits between Top at 0.3 and Center at 0.5 among the align actions.
            Position = 0.4;
        }

        protected override void OnExecute(object obj)
        {
            // The obj argument is not used.
            Actions.Align.AlignBottom();
        }
    }
}
