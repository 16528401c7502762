/*
 * Adds an Equal Sizes entry under Layout/Size. MEF constructs it through the importing
 * constructor, which sets its text, icon, path and position. Executing it calls Sizing.SizesEqual
 * and ignores its argument.
 */
using System;
using System.Composition;

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit.Size
{
    [Export(typeof(IMenuAction))]
    internal class EqualSizesAction : HmiAction
    {
        [ImportingConstructor]
        public EqualSizesAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            base.DisplayName = Properties.Resources.Equal_Sizes;
            // Unlike the group and layering icons, this one sits in the assembly under
            // Actions/Internal/Edit/Size.
            base.Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.HMI.IDE;component/Actions/Internal/Edit/Size/EqualSizes.ico"));
            base.Path = "Layout/Size";
            base.Position = 0.1;
            base.ToolTip = Properties.Resources.EqualSizes;
        }
        protected override void OnExecute(object obj)
        {
            Sizing.SizesEqual();
        }
    }
}
