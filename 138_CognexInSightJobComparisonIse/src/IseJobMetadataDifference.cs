using Cognex.InSight.Job.Comparison.Common;
namespace Cognex.InSight.Job.Comparison.Ise
{
    /// <summary>
    /// Contains any InSight Job level metadata differences.
    /// </summary>
    public class IseJobMetadataDifference
    {
        /// <summary>
        /// Gets the difference between the Job format versions of the jobs compared, or <c>null</c> if the Job format versions are the same.
        /// </summary>
        /// <value>The difference between the Job format versions of the jobs compared, or <c>null</c> if the Job format versions are the same.</value>
        public BasicDifference<int> JobFormatVersion { get; internal set; }

        /// <summary>
        /// Gets the difference between the InSight firmware versions versions used when saving the jobs compared, or <c>null</c> if the InSight firmware versions are the same.
        /// </summary>
        /// <value>The difference between the InSight firmware versions versions used when saving the jobs compared, or <c>null</c> if the InSight firmware versions are the same.</value>
        public BasicDifference<string> CameraFirmwareVersion { get; internal set; }

        /// <summary>
        /// Gets the difference between the InSight models used when saving the jobs compared, or <c>null</c> if the InSight models are the same.
        /// </summary>
        /// <value>The difference between the InSight models used when saving the jobs compared, or <c>null</c> if the InSight models are the same.</value>
        public BasicDifference<string> CameraModel { get; internal set; }        
    }
}
