/*
 * Defines four exported spacing commands and a placeholder with the path Spacing. Each command
 * ignores its argument and forwards to one Actions.Spacing method. Where a class declares an
 * importing constructor, MEF passes the mode provider and document manager through it to HmiAction
 * before the display properties are set.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.HMI.IDE.Properties;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.MainMenu;
using System;
using System.Composition;

namespace Cognex.Designer.HMI.IDE.Actions.Internal.Edit.Spacing
{
    [Export(typeof(IMenuAction))]
    internal class EqualHorizontalSpacingAction : HmiAction
    {
        [ImportingConstructor]
        public EqualHorizontalSpacingAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            // The label resource Equal_Horizontal is separate from the tooltip resource
            // EqualHorizontalSpacing.
            this.DisplayName = Resources.Equal_Horizontal;
            this.Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.HMI;v1.0.0.0;Component/Resources/Actions/EqualHorizontalSpacing.png", UriKind.RelativeOrAbsolute));
            this.ToolTip = Resources.EqualHorizontalSpacing;
            this.Path = "Equal Horizontal";
            this.Position = 0.1;
        }

        protected override void OnExecute(object obj)
        {
            // Calls Actions.Spacing.HorizontalSpacingEqual with no arguments and discards the obj
            // parameter.
            Actions.Spacing.HorizontalSpacingEqual();
        }
    }

    [Export(typeof(IMenuAction))]
    internal class EqualVerticalSpacingAction : HmiAction
    {
        protected override void OnExecute(object obj)
        {
            // Forwards to Actions.Spacing.VerticalSpacingEqual without using obj.
            Actions.Spacing.VerticalSpacingEqual();
        }
    }

    [Export(typeof(IMenuAction))]
    internal class RemoveHorizontalSpacingAction : HmiAction
    {
        protected override void OnExecute(object obj)
        {
            // Forwards to Actions.Spacing.RemoveHorizontalSpacing without using obj.
            Actions.Spacing.RemoveHorizontalSpacing();
        }
    }

    [Export(typeof(IMenuAction))]
    internal class RemoveVerticalSpacingAction : HmiAction
    {
        [ImportingConstructor]
        public RemoveVerticalSpacingAction(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            this.DisplayName = Resources.RemoveV_ertical;
            this.Image = AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.HMI;v1.0.0.0;Component/Resources/Actions/RemoveVerticalSpacing.png", UriKind.RelativeOrAbsolute));
            this.ToolTip = Resources.RemoveVerticalSpacing;
            this.Path = "Remove Vertical";
            // 0.4 comes after Equal Horizontal at 0.1 among the spacing commands here that set a
            // position.
            this.Position = 0.4;
        }

        protected override void OnExecute(object obj)
        {
            Actions.Spacing.RemoveVerticalSpacing();
        }
    }

    [Export(typeof(IMenuAction))]
    internal class SpacingPlaceHolder : HmiAction
    {
        [ImportingConstructor]
        public SpacingPlaceHolder(IDevEnvModeProvider modeProvider, IDocumentManager documentManager) : base(modeProvider, documentManager)
        {
            this.DisplayName = Resources.Spacing;
            this.ActionType = ActionType.MenuItem;
            this.Path = "Spacing";
            // 3.3 puts it between the Size placeholder at 3.2 and the Layering placeholder at 3.5.
            this.Position = 3.3;
        }

        protected override void OnExecute(object obj)
        {
            // Nothing to do
        }
    }
}
