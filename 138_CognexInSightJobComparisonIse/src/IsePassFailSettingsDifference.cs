using Cognex.InSight.Job.Ise;
using Cognex.InSight.Job.Comparison.Common;
using Cognex.InSight.Job.Common;

namespace Cognex.InSight.Job.Comparison.Ise
{
    /// <summary>
    /// Contains any InSight Job pass fail settings level differences.
    /// </summary>
    public class IsePassFailSettingsDifference
    {
        /// <summary>
        /// Gets the difference between the result cell locations of the jobs compared, or <c>null</c>if the result cell locations are the same.
        /// </summary>
        /// <value>The difference between the result cell locations of the jobs compared, or <c>null</c>if the result cell locations are the same.</value>
        public BasicDifference<CellLocation> PassFailCellLocation { get; internal set; }

        /// <summary>
        /// Gets the difference between the OnNegative pass fail settings of the jobs compared, or <c>null</c> if the OnNegative settings are the same.
        /// </summary>
        /// <value>The difference between the OnNegative pass fail settings of the jobs compared, or <c>null</c> if the OnNegative settings are the same. </value>
        public BasicDifference<IsePassFailResultStatus> OnNegative { get; internal set; }

        /// <summary>
        /// Gets the difference between the OnZero pass fail settings of the jobs compared, or <c>null</c> if the OnZero settings are the same.
        /// </summary>
        /// <value>The difference between the OnZero pass fail settings of the jobs compared, or <c>null</c> if the OnZero settings are the same. </value>
        public BasicDifference<IsePassFailResultStatus> OnZero { get; internal set; }

        /// <summary>
        /// Gets the difference between the OnPositive pass fail settings of the jobs compared, or <c>null</c> if the OnPositive settings are the same.
        /// </summary>
        /// <value>The difference between the OnPositive pass fail settings of the jobs compared, or <c>null</c> if the OnPositive settings are the same. </value>
        public BasicDifference<IsePassFailResultStatus> OnPositive { get; internal set; }

        /// <summary>
        /// Gets the difference between the OnPosition pass fail settings of the jobs compared, or <c>null</c> if the OnPosition settings are the same.
        /// </summary>
        /// <value>The difference between the OnPosition pass fail settings of the jobs compared, or <c>null</c> if the OnPosition settings are the same. </value>
        public BasicDifference<IsePassFailResultStatus> OnPosition { get; internal set; }

        /// <summary>
        /// Gets the difference between the OnError pass fail settings of the jobs compared, or <c>null</c> if the OnError settings are the same.
        /// </summary>
        /// <value>The difference between the OnError pass fail settings of the jobs compared, or <c>null</c> if the OnError settings are the same. </value>
        public BasicDifference<IsePassFailResultStatus> OnError { get; internal set; }

        /// <summary>
        /// Gets the difference between the OnStruct pass fail settings of the jobs compared, or <c>null</c> if the OnStruct settings are the same.
        /// </summary>
        /// <value>The difference between the OnStruct pass fail settings of the jobs compared, or <c>null</c> if the OnStruct settings are the same. </value>
        public BasicDifference<IsePassFailResultStatus> OnStruct { get; internal set; }
    }
}
