/*
 * Defines an ungroup entry, also placed under the Edit/Align path. The container builds it through
 * the importing constructor, which passes both services to the base and sets the label, icon,
 * tooltip and position. Executing it calls the Grouping helper's UnGroup.
 */
using System.Composition;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using System;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit.Group
{
    using Resources = Cognex.Designer.HMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// This action ungroups grouped shapes into individual shapes.
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class UngroupAction : HmiAction
    {
        [ImportingConstructor]
        public UngroupAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Resources.UnGroup;
            Path = "Edit/Align";
            Image = AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.UI.Utils;component/Resources/smallicons/ungroup.png", UriKind.Relative));
            // The tooltip reuses the same UnGroup resource string as the label.
            ToolTip = Resources.UnGroup;
            Position = 0.2;
        }

        protected override void OnExecute(object obj)
        {
            // The obj argument is ignored.
            Grouping.UnGroup();
        }
    }
}
