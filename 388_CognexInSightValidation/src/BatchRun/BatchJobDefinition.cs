namespace Cognex.InSight.Validation.BatchRun
{
    /// <summary>
    /// A job of a batch run: where its file is (and the path shown for it), whether the run includes it,
    /// whether it lies on the job server, and its last result. Kept in the validation options between runs.
    /// </summary>
    public class BatchJobDefinition
    {
        /// <summary>The path the job is loaded from.</summary>
        public string Path { get; set; }

        /// <summary>The path shown for the job, or null to show <see cref="Path"/>.</summary>
        public string DisplayPath { get; set; }

        /// <summary>Whether the run validates the job.</summary>
        public bool Include { get; set; }

        /// <summary>Whether the job is loaded from the job server.</summary>
        public bool JobServer { get; set; }

        /// <summary>The job's state in the current run, or its result.</summary>
        public BatchJobState Result { get; set; }
    }
}
