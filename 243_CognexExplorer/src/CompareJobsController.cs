namespace Cognex.Explorer
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using Cognex.InSight.Job.Comparison.Ise;
    using Cognex.InSight.Job.Ise;

    /// <summary>
    /// Controller for the CompareJobsView. Responsible for fetching job data from db, and publishes the differences in the two jobs for display by the view.
    /// </summary>
    public partial class CompareJobsController
    {
        /// <summary>
        /// The view binds to this list, so it is cleared and refilled in place rather than
        /// replaced.
        /// </summary>
        private readonly BindingList<Difference> mDisplayList;
        private readonly ICompareJobsView mView;
        private readonly ISolmetorExplorer mExplorer;

#pragma warning disable SPC2000

        /// <summary>
        /// Initializes a new instance of the <see cref="CompareJobsController"/> class.
        /// </summary>
        /// <param name="iControl">
        /// The view.
        /// </param>
        /// <param name="explorer">
        /// The explorer.
        /// </param>
        public CompareJobsController(ICompareJobsView iControl, ISolmetorExplorer explorer)
        {
            this.mView = iControl;
            this.mExplorer = explorer;
            this.mDisplayList = new BindingList<Difference>();
        }
#pragma warning restore SPC2000

        /// <summary>
        /// Gets DisplayList.
        /// </summary>
        [CLSCompliant(false)]
        public BindingList<Difference> DisplayList
        {
            get
            {
                return this.mDisplayList;
            }
        }

        /// <summary>
        /// Gets a value indicating whether should use explicit locations.
        /// </summary>
        public bool ShouldUseExplicitLocations { get; private set; }

        /// <summary>
        /// Allows the host context to specify two files, and set the filenodes in the View, making the view read-only.
        /// </summary>
        /// <param name="fileA">First file node to compare</param>
        /// <param name="fileB">Second file node to compare</param>
        /// <returns>Void</returns>
        public async Task SetJobsAndCompareAsync(IFileNode fileA, IFileNode fileB)
        {
            // Setting both files before comparing makes the comparison use exactly these files.
            this.mView.FileA = fileA;
            this.mView.FileB = fileB;
            await this.CompareJobsAsync();
        }

        /// <summary>
        /// Allows running the Select dialog for Job A. Sets the resulting file node into the view.
        /// </summary>
        public void OnSelectJobA()
        {
            this.SelectFile(file => this.mView.FileA = file);
        }

        /// <summary>
        /// Allows running the Select dialog for Job B. Sets the resulting file node into the view.
        /// </summary>
        public void OnSelectJobB()
        {
            this.SelectFile(file => this.mView.FileB = file);
        }

        /// <summary>
        /// Starts the jobs comparison task after both Job A and B have been selected.
        /// </summary>
        /// <returns>
        /// Void
        /// </returns>
        public async Task CompareJobsAsync()
        {
            if (this.mView.FileA == null || this.mView.FileB == null)
            {
                this.mView.ShowMessageBox(
                    Resources.Explorer.JobCompare_EnterJobLocation,
                    Resources.Explorer.JobCompare_MissingJob,
                    MessageBoxIcon.Information);
                return;
            }

            // Both paths are checked before either job is read, so a missing file is reported
            // before any slow work starts.
            string pathA = this.mView.FileA.GetClipboardPath();

            if (!File.Exists(pathA))
            {
                this.mView.ShowMessageBox(
                    string.Format(Resources.Explorer.JobCompare_JobNotFound, pathA),
                    Resources.Explorer.JobCompare_MissingJob,
                    MessageBoxIcon.Information);
                return;
            }

            string pathB = this.mView.FileB.GetClipboardPath();

            if (!File.Exists(pathB))
            {
                this.mView.ShowMessageBox(
                    string.Format(Resources.Explorer.JobCompare_JobNotFound, pathB),
                    Resources.Explorer.JobCompare_MissingJob,
                    MessageBoxIcon.Information);
                return;
            }

            // Cleared only after both paths are valid, so a failed start keeps the previous
            // results.
            this.mDisplayList.Clear();
            this.ShouldUseExplicitLocations = false;

            IseJob jobA;
            try
            {
                // Reading and comparing run off the UI thread; each await returns to the caller's
                // context, so the list and the view are updated from there.
                jobA = await Task.Run(() => IseJob.Read(pathA));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                this.mView.ShowMessageBox(
                    string.Format(Resources.Explorer.JobCompare_FailedToLoadJob, pathA),
                    Resources.Explorer.JobCompare_FailedToLoadJobCaption,
                    MessageBoxIcon.Information);
                return;
            }

            IseJob jobB;
            try
            {
                jobB = await Task.Run(() => IseJob.Read(pathB));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                this.mView.ShowMessageBox(
                    string.Format(Resources.Explorer.JobCompare_FailedToLoadJob, pathB),
                    Resources.Explorer.JobCompare_FailedToLoadJobCaption,
                    MessageBoxIcon.Information);
                return;
            }

            IseJobDifference comparison;
            try
            {
                comparison = await Task.Run(() => IseJobComparator.Compare(jobA, jobB));
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                this.mView.ShowMessageBox(
                    Resources.Explorer.JobCompare_FailedToCompare,
                    Resources.Explorer.JobCompare_FailedToCompare,
                    MessageBoxIcon.Information);
                return;
            }

            var adapter = new DifferenceAdapter(comparison);

            var diffs = adapter.ConvertCellDiff();

            foreach (var diff in diffs)
            {
                this.mDisplayList.Add(diff);
            }

            // Set only after a comparison succeeds; every early return leaves it false.
            this.ShouldUseExplicitLocations = adapter.AreAnyLocationsDifferent;

            // An empty result is reported as identical jobs, not as an error.
            if (this.mDisplayList.Count == 0)
            {
                this.mView.ShowMessageBox(
                    Resources.Explorer.JobCompare_IdenticalMessage,
                    Resources.Explorer.JobCompare_IdenticalTitle,
                    MessageBoxIcon.Information);
            }
        }
    }
}
