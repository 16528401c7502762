/*
 * Defines four exported sizing menu actions: three that forward to Sizing.SizesEqual,
 * Sizing.HeightsEqual and Sizing.WidthsEqual, and a placeholder with the path Size that does
 * nothing when executed. MEF builds each one through its importing constructor. That constructor
 * passes the mode provider and document manager to HmiAction and then sets the display properties.
 * No action reads the command parameter given to OnExecute.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using System;
using System.Composition;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit.Size
{
    using Resources = Cognex.Designer.HMI.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [Export(typeof(IMenuAction))]
    internal class EqualHeightsAction : HmiAction
    {
        [ImportingConstructor]
        public EqualHeightsAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            this.DisplayName = Resources.Equal_Heights;
            this.Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.HMI;v1.0.0.0;Component/Resources/Actions/EqualHeights.png", UriKind.RelativeOrAbsolute));
            this.ToolTip = Resources.EqualHeights;
            this.Path = "Equal Heights";
            // Positions run 0.1 for Equal Sizes, 0.2 for Equal Heights and 0.3 for Equal Widths,
            // even though the classes are declared in a different order.
            this.Position = 0.2;
        }

        protected override void OnExecute(object obj)
        {
            // obj is ignored, and Sizing.HeightsEqual is called with no arguments.
            Sizing.HeightsEqual();
        }
    }

    [Export(typeof(IMenuAction))]
    internal class EqualSizesAction : HmiAction
    {
        [ImportingConstructor]
        public EqualSizesAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            // The label and the tooltip come from separate resource entries, Equal_Sizes and
            // EqualSizes.
            this.DisplayName = Resources.Equal_Sizes;
            this.Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.HMI;v1.0.0.0;Component/Resources/Actions/EqualSizes.png", UriKind.RelativeOrAbsolute));
            this.ToolTip = Resources.EqualSizes;
            this.Path = "Equal Sizes";
            this.Position = 0.1;
        }

        protected override void OnExecute(object obj)
        {
            Sizing.SizesEqual();
        }
    }

    [Export(typeof(IMenuAction))]
    internal class EqualWidthsAction : HmiAction
    {
        [ImportingConstructor]
        public EqualWidthsAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            this.DisplayName = Resources.Equal_Widths;
            this.Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.HMI;v1.0.0.0;Component/Resources/Actions/EqualWidths.png", UriKind.RelativeOrAbsolute));
            this.ToolTip = Resources.EqualWidths;
            this.Path = "Equal Widths";
            this.Position = 0.3;
        }

        protected override void OnExecute(object obj)
        {
            Sizing.WidthsEqual();
        }
    }

    /// <summary>
    /// Sets ActionType.MenuItem and carries no image or tooltip. Its OnExecute is empty, so
    /// choosing it runs no command.
    /// </summary>
    [Export(typeof(IMenuAction))]
    internal class SizePlaceHolder : HmiAction
    {
        [ImportingConstructor]
        public SizePlaceHolder(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            this.DisplayName = Resources.Si_ze;
            this.ActionType = ActionType.MenuItem;
            this.Path = "Size";
            // 3.2 is the lowest placeholder position in these files, below Spacing at 3.3 and
            // Layering at 3.5.
            this.Position = 3.2;
        }

        protected override void OnExecute(object obj)
        {
            // Nothing to do
        }
    }
}
