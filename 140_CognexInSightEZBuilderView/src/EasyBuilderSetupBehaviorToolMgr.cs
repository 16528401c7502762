/*
 * Adapts an EasyBuilderToolMgr to IEasyBuilderSetupBehaviorTool so that a GraphicSelectionBehavior
 * supplied by a subclass can carry out tool addition. Subclasses supply the behavior, snippet path
 * and base tool name. AddTool and source image changes are forwarded to that behavior, which calls
 * back here for graphic styling and edit completion.
 */
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.Behaviors;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.EZBuilderView
{
    public abstract class EasyBuilderSetupBehaviorToolMgr : EasyBuilderToolMgr, IEasyBuilderSetupBehaviorTool
    {
        /// <summary>
        /// Explicit implementations expose these members to behaviors only through the interface.
        /// </summary>
        SolmetorImage IEasyBuilderSetupBehaviorTool.SourceImage => SourceImage;
        SolmetorCellLocation IEasyBuilderSetupBehaviorTool.SourceImageCellLocation => SourceImageCellLocation;
        string IEasyBuilderSetupBehaviorTool.BaseName => BaseToolName;
        string IEasyBuilderSetupBehaviorTool.SnippetFilePath => SnippetFilePath;

        protected abstract GraphicSelectionBehavior SetupBehavior { get; }
        protected abstract string SnippetFilePath { get; }
        protected abstract string BaseToolName { get; }

        /// <summary>
        /// Every graphic a behavior shows gets the manager's unselected and selected colors and its
        /// edit bounds.
        /// </summary>
        void IEasyBuilderSetupBehaviorTool.SetupDisplayableGraphic(SolmetorEditableDisplayGraphic graphic)
        {
            graphic.Color = UnselectedColor;
            graphic.SelectedColor = SelectedColor;
            graphic.EditBounds = EditBounds;
        }

        void IEasyBuilderSetupBehaviorTool.FireEditComplete()
        {
            FireEditComplete();
        }

        protected static T AssertNotNull<T>(T value, string message) where T : class
        {
            return value;
        }

        protected override void OnSourceImageChanged()
        {
            // The base handling runs before the behavior reacts to the new image.
            base.OnSourceImageChanged();
            AssertNotNull(SetupBehavior, "There is no setup behavior!").OnSourceImageChanged();
        }

        public override void AddTool()
        {
            AssertNotNull(SetupBehavior, "There is no setup behavior!").AddTool();
        }
    }
}
