namespace Cognex.InSight.Validation.BatchRun
{
    using System.Collections.Generic;
    using Cognex.Telvaren.Net.Implementation;

    /// <summary>
    /// The batch run dialog as its controller sees it: the job list and its selection, the report
    /// settings, the run buttons, the status line, and which controls are enabled.
    /// </summary>
    public interface IBatchRunView
    {
        /// <summary>The indices of the selected jobs.</summary>
        int[] SelectedJobsIndices { get; }

        /// <summary>Asks for a report folder; null when the user cancels.</summary>
        string BrowseForFolder();

        /// <summary>Asks for jobs to add; empty when the user cancels.</summary>
        List<BatchJobDefinition> BrowseForJobs();

        /// <summary>Shows the controller's report settings.</summary>
        void SetReport();

        void UpdateStatus(bool visible, int percentComplete, string message);

        void UpdateJobState(int index, BatchJobState state);

        void UpdateRunButtons(BatchRunState state);

        void UpdateJobList(List<BatchJobDefinition> jobs);

        /// <summary>Asks for the credentials of the report folder; the given ones when the user cancels.</summary>
        TelvarenUserCredentials GetCredentials(TelvarenUserCredentials orig);

        void Close();

        bool JobsListEnabled { get; set; }
        bool AddJobsEnabled { get; set; }
        bool RemoveJobsEnabled { get; set; }
        bool RemoveAllJobsEnabled { get; set; }
        bool ReportFolderEnabled { get; set; }
        bool BrowseReportFolderEnabled { get; set; }
        bool ReportNameEnabled { get; set; }
        bool AddTimestampEnabled { get; set; }
        bool ReportFormatEnabled { get; set; }
        bool RunStopEnabled { get; set; }
        bool PauseDoneEnabled { get; set; }
        bool IncludeAllEnabled { get; set; }
        bool ExcludeAllEnabled { get; set; }
        bool CredentialsEnabled { get; set; }
        bool LoadJobEnabled { get; set; }

        void SetMruReportFolders(string[] paths);

        void SetMruReportNames(string[] names);
    }
}
