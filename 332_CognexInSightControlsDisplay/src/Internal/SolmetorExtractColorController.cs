namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The names the extract-color training page gives the marking options; TrainExtractColorController
    /// marks by their values (RefreshMarking).
    /// </summary>
    internal static class SolmetorExtractColorController
    {
        internal enum SolmetorMarkingOption
        {
            /// <summary>Marks the whole selected color group.</summary>
            AllPoints = 0,
            /// <summary>Marks the group's models up to and including the first selected one.</summary>
            GoodPoints = 1,
            /// <summary>Marks only the selected models.</summary>
            SelectedPoints = 2
        }
    }
}
