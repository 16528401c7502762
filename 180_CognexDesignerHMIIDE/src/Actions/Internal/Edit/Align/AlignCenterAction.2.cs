/*
 * Defines the center-alignment entry under Edit/Align. The container injects the mode provider and
 * document manager, which go straight to the HmiAction base, and the constructor then sets the
 * item's label, icon, tooltip and position. Execution calls the Align helper.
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
    /// The AlignCenterAction action aligns the shapes at center.
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class AlignCenterAction : HmiAction
    {
        [ImportingConstructor]
        public AlignCenterAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Resources._Center;
            Path = "Edit/Align";
            Image = AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.UI.Utils;component/Resources/smallicons/AlignCenter.png", UriKind.Relative));
            ToolTip = Resources.AlignCenter;
            // 0.5 places it after Bottom at 0.4 and before Middle at 0.6.
            Position = 0.5;
        }

        protected override void OnExecute(object obj)
        {
            Actions.Align.AlignCenter();
        }
    }
}
