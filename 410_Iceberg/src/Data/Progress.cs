namespace Iceberg.Data
{
    /// <summary>
    /// One report of the installation's progress: a percentage with its status text, a step without a
    /// known percentage (indeterminate), or no bar at all.
    /// </summary>
    public class Progress
    {
        private Progress(int percentage, string status, bool hasProgress, bool isIndeterminate)
        {
            Percentage = percentage < 0 ? 0 : percentage > 100 ? 100 : percentage;
            Status = status;
            HasProgress = hasProgress;
            IsProgressInderminate = isIndeterminate;
        }

        /// <summary>0 to 100.</summary>
        public int Percentage { get; }

        public string Status { get; }

        /// <summary>Whether a bar is shown for this report.</summary>
        public bool HasProgress { get; }

        /// <summary>Whether the bar runs without a percentage (an external installer that reports none).</summary>
        public bool IsProgressInderminate { get; }

        /// <summary>Whether the step removes a product rather than installing it.</summary>
        public bool IsUninstall { get; set; }

        public static Progress FromPercenctage(int percentage, string status) => new Progress(percentage, status, true, false);

        /// <summary>A step whose installer reports no percentage: the bar runs indeterminate.</summary>
        public static Progress Invisible() => new Progress(0, null, true, true);

        public static Progress Done() => new Progress(100, string.Empty, false, false);
    }
}
