namespace Iceberg.Data
{
    /// <summary>
    /// One report of the installation's progress: a percentage with its status text, or no bar at all
    /// (a step whose installer shows its own). A negative percentage means the step's share is unknown:
    /// the bar then runs indeterminate.
    /// </summary>
    public class Progress
    {
        private Progress(int percentage, string status, bool hasProgress)
        {
            IsProgressInderminate = hasProgress && percentage < 0;
            Percentage = percentage < 0 ? 0 : percentage > 100 ? 100 : percentage;
            Status = status;
            HasProgress = hasProgress;
        }

        /// <summary>0 to 100.</summary>
        public int Percentage { get; }

        public string Status { get; }

        /// <summary>Whether a bar is shown for this report.</summary>
        public bool HasProgress { get; }

        /// <summary>Whether the bar runs without a percentage.</summary>
        public bool IsProgressInderminate { get; }

        /// <summary>Whether the step removes a product rather than installing it.</summary>
        public bool IsUninstall { get; set; }

        public static Progress FromPercenctage(int percentage, string status) => new Progress(percentage, status, true);

        /// <summary>No bar: the running installer shows its own progress.</summary>
        public static Progress Invisible() => new Progress(0, null, false);

        /// <summary>The step is complete: a full bar.</summary>
        public static Progress Done() => new Progress(100, string.Empty, true);
    }
}
