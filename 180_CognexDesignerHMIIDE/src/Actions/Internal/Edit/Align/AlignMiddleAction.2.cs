/*
 * Defines the middle-alignment entry under Edit/Align. The importing constructor passes its two
 * services to the base and sets the label, icon, tooltip and position, and execution goes to the
 * Align helper.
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
    /// The AlignMiddleAction action aligns the shapes at middle.
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class AlignMiddleAction : HmiAction
    {
        [ImportingConstructor]
        public AlignMiddleAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            DisplayName = Resources._Middle;
            Path = "Edit/Align";
            Image = AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.UI.Utils;component/Resources/smallicons/AlignMiddle.png", UriKind.Relative));
            ToolTip = Resources.AlignMiddle;
            // 0.6 is the highest of the align positions, after Center at 0.5.
            Position = 0.6;
        }

        protected override void OnExecute(object obj)
        {
            // Ignores obj and relies on the helper alone.
            Actions.Align.AlignMiddle();
        }
    }
}
