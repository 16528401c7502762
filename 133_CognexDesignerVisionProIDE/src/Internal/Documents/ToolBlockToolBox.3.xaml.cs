/*
 * Keeps the toolbox's tool palette bound to the tool block held by the active subject, and clears
 * the palette whenever that subject is not a tool block.
 */
using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Common.EditorContext;
using Cognex.Designer.IDE.Toolbox;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;
using System.Windows.Interactivity;
using System.Composition;
using Cognex.Designer.Core;

namespace Cognex.Designer.VisionPro.IDE.Internal.Documents
{
    internal partial class ToolBlockToolBox
    {
        /// <summary>
        /// Called when the active subject changed. Update the tool palette with the new selected tool block.
        /// </summary>
        protected override void OnSubjectChanged()
        {
            // The base handler runs before the palette is touched.
            base.OnSubjectChanged();

            VisionProToolBlock toolBlock = this.ActiveSubject as VisionProToolBlock;

            // A null subject or any other type clears the palette instead of leaving the previous
            // tool block shown.
            if (toolBlock == null)
            {
                toolPalette.Subject = null;
                return;
            }

            // The palette is bound to CurrentToolBlock, not to the VisionProToolBlock wrapper
            // itself.
            toolPalette.Subject = toolBlock.CurrentToolBlock;
        }
    }

}
