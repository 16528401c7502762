/*
 * Defines the top-alignment entry under Edit/Align. The importing constructor hands both services
 * to the base class and sets the item's label, tooltip, icon and position, and executing it calls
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
    /// The AlignTopAction action aligns the shapes at top.
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class AlignTopAction : HmiAction
    {
        [ImportingConstructor]
        public AlignTopAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Resources._Top;
            Path = "Edit/Align";
            ToolTip = Resources.AlignTop;
            Image = AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.UI.Utils;component/Resources/smallicons/AlignTop.png", UriKind.Relative));
            // 0.3 sits after Right at 0.2 and before Bottom at 0.4.
            Position = 0.3;
        }

        protected override void OnExecute(object obj)
        {
            // The obj argument is not used.
            Actions.Align.AlignTop();
        }
    }
}
