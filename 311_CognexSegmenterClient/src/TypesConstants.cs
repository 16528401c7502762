/*
 * Declares the segmenter client's screen states, navigation actions and hotkey identifiers as
 * plain enums with default numbering, so None is 0 and Samples is 4.
 */
namespace Cognex.Segmenter.Client
{
    public enum States
    {
        None,
        Evaluation,
        Labeling,
        LabelCorrection,
        Samples
    }

    public enum NavigationAction
    {
        StartEvaluation,
        FinishEvaluation,
        StartLabeling,
        AcceptLabeling,
        CancelLabeling,
        ShowSamples,
        LeaveSamples,
        OpenImageForCorrection,
        ResetState
    }

    public enum HotkeyIds
    {
        Help,
        Labeling,
        AcceptLabeling,
        CancelLabeling,
        EditSamples,
        RemoveSelection,
        Selection,
        OpenClassEditor
    }
}
