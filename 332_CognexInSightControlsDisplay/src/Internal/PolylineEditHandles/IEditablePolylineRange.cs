namespace Cognex.InSight.Controls.Display.Internal.PolylineEditHandles
{
    /// <summary>
    /// Provides all polyline interface functionality, plus supporting
    /// editing of "ranges" within the polyline, each corresponding to a
    /// given TRangeValue object.
    /// </summary>
    /// <typeparam name="TRangeValue">A type of the objects being associated
    /// with ranges in the polyline shape</typeparam>
    public interface IEditablePolylineRange<in TRangeValue> : IPolylineShape
    {
        /// <summary>
        /// Links a new range of the polyline to the given value.
        /// </summary>
        void AddRange(PolylineRange range, TRangeValue value);

        /// <summary>
        /// Moves the value from oldRange to newRange in one step.
        /// </summary>
        void UpdateRange(PolylineRange oldRange, PolylineRange newRange, TRangeValue value);

        void ClearRange(PolylineRange range, TRangeValue value);

        /// <summary>
        /// Check this before calling ClearRange.
        /// </summary>
        bool CanClearRange(PolylineRange range);

        /// <summary>
        /// Returns the index of the vertex nearest to location within maxDistance, and its distance
        /// through the out parameter.
        /// </summary>
        int FindNearestVertex(SolmetorImageLocation location, float maxDistance, out float distance);

        /// <summary>
        /// Builds the range that contains the vertex at the given index for this value.
        /// </summary>
        PolylineRange RangeFromIndex(int index, TRangeValue value);
    }
}
