/*
 * Lists what a setup behavior needs from the tool manager that implements it: the system, source
 * image and cell, base name, snippet path, graphic styling and an edit-complete callback.
 */
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.EZBuilderView.Behaviors
{
    public interface IEasyBuilderSetupBehaviorTool
    {
        EasyBuilderSystem EZSystem { get; }
        SolmetorImage SourceImage { get; }
        SolmetorCellLocation SourceImageCellLocation { get; }
        string BaseName { get; }
        string SnippetFilePath { get; }

        void SetupDisplayableGraphic(SolmetorEditableDisplayGraphic graphic);
        void FireEditComplete();
    }
}
