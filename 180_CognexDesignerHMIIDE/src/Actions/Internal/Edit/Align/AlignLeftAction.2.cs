/*
 * Defines the left-alignment entry under Edit/Align, exported as an IMenuAction so the container
 * can discover it. Construction only sets display data, and executing it calls the Align helper's
 * left alignment.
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
    /// The AlignLeftAction action aligns the shapes at left.
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class AlignLeftAction : HmiAction
    {
        [ImportingConstructor]
        public AlignLeftAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Resources._Left;
            Path = "Edit/Align";
            // The icon comes from a resource in another assembly, addressed by a relative URI in
            // component form.
            Image = AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.UI.Utils;component/Resources/smallicons/AlignLeft.png", UriKind.Relative));
            ToolTip = Resources.AlignLeft;
            // 0.1 is the lowest of the align positions.
            Position = 0.1;
        }

        protected override void OnExecute(object obj)
        {
           Actions.Align.AlignLeft();
        }
    }
}
