/*
 * Adds a Group entry under the Layout menu path. MEF exports the class as an IMenuAction and
 * builds it through the importing constructor, which sets its menu text, icon, path and position.
 * Executing it calls Grouping.Group with no argument.
 */
using System;
using System.Composition;

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit.Group
{
    [Export(typeof(IMenuAction))]
#pragma warning disable CA1812 // This class is being instantiated via MEF.
    internal class GroupAction : HmiAction
#pragma warning restore CA1812
    {
        [ImportingConstructor]
        public GroupAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            base.DisplayName = Properties.Resources.Group;
            // The pack URI names an icon embedded in the HMI IDE assembly, in its Grouping folder.
            base.Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.HMI.IDE;component/Grouping/Group.ico"));
            base.Path = "Layout";
            base.Position = 0.1;
            base.ToolTip = Properties.Resources.Group;
        }

        protected override void OnExecute(object obj)
        {
            Grouping.Group();
        }
    }
}
