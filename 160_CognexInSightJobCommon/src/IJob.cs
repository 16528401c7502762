using Cognex.InSight.Job.Common.EasyView;

namespace Cognex.InSight.Job.Common
{
    /// <summary>
    /// The top-level interface for accessing mutable job objects.
    /// </summary>
    public interface IJob<TCell> : IReadOnlyJob<TCell> where TCell : IReadOnlyCell
    {
        /// <summary>
        /// Redeclared with a setter. One property in an implementation can serve both this and the
        /// read-only Name.
        /// </summary>
        new string Name { get; set; }

        /// <summary>
        /// Stores the preset definition of the job's EasyView mimic.
        /// </summary>
        EasyViewTable EasyViewTable { get; set; }
    }
}
