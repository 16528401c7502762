/*
 * Adds a Bring to Front entry under Layout/Layering. MEF creates it through the importing
 * constructor, which fills in its text, icon, path and position. Executing it calls
 * Actions.Layering.BringToFront and ignores the argument passed in.
 */
using System;
using System.Composition;

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit.Layering
{
    [Export(typeof(IMenuAction))]
#pragma warning disable CA1812 // This class is being instantiated via MEF.
    internal class BringToFrontAction : HmiAction
#pragma warning restore CA1812
    {
        [ImportingConstructor]
        public BringToFrontAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            base.DisplayName = Properties.Resources.BringToFro_nt;
            base.Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.HMI.IDE;component/Layering/BringToFront.ico"));
            base.Path = "Layout/Layering";
            // 0.1 is below the 0.2 that SendToBackAction sets on the same Path.
            base.Position = 0.1;
            base.ToolTip = Properties.Resources.BringToFront;
        }
        protected override void OnExecute(object obj)
        {
            Actions.Layering.BringToFront();
        }
    }
}
