namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// One scoring method of a caliper's scoring parameter, as the scoring-method editor lists it:
    /// the grid binds its columns to these properties by name (Type, EdgeMode, Weight, IsEditing, Id)
    /// and shows FailureReason as the tip of the method's Valid cell.
    /// </summary>
    public class CaliperScoringMethodSummary
    {
        public int Id { get; set; }

        public string Type { get; set; }

        public string EdgeMode { get; set; }

        public double Weight { get; set; }

        /// <summary>
        /// True for the method that the editor edits now; its row is selected when the list is set.
        /// </summary>
        public bool IsEditing { get; set; }

        public bool Ok { get; set; }

        public string FailureReason { get; set; }
    }
}
