namespace Cognex.InSight.Job.Common.EasyView
{
    /// <summary>
    /// An item in a job's EasyView mimic.
    /// </summary>
    public interface IEasyViewItem
    {
        /// <summary>
        /// The caption text for this item.
        /// </summary>
        string Caption { get; set; }
    }
}
