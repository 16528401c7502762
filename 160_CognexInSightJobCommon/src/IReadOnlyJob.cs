using System.Collections.Generic;

namespace Cognex.InSight.Job.Common
{
    /// <summary>
    /// The top-level interface for accessing read-only job objects.
    /// </summary>
    public interface IReadOnlyJob<TCell> where TCell : IReadOnlyCell
    {
        /// <summary>
        /// A list of the sheets in the job.
        /// </summary>
        IReadOnlyCollection<IReadOnlySheet<TCell>> Sheets { get; }

        /// <summary>
        /// A user defined name for this job. May be null.
        /// </summary>
        string Name { get; }
    }
}
