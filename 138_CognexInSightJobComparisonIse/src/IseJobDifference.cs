using Cognex.InSight.Job.Comparison.Common;
using Cognex.InSight.Job.Common;
using Cognex.InSight.Job.Ise;

namespace Cognex.InSight.Job.Comparison.Ise
{
    /// <summary>
    /// Contains cell and sheet level differences between two jobs.
    /// </summary>
    public class IseJobDifference
    {
        /// <summary>
        /// Gets the metadata differences between two jobs.
        /// </summary>
        public IseJobMetadataDifference MetadataDifference { get; }

        /// <summary>
        /// Gets the sheet difference between two jobs.
        /// </summary>
        public SheetDifference<IseCellDifference, IseCell> SheetDifference { get; }

        /// <summary>
        /// Gets the PassFailSettings difference between two jobs.
        /// </summary>
        public IsePassFailSettingsDifference PassFailSettingsDifference { get; }

        /// <summary>
        /// Constructs an instance of the Job Comparison.
        /// </summary>
        /// <param name="metadata">Information about the job metadata difference.</param>
        /// <param name="sheetDifference">Information about the spreadsheet difference.</param>
        /// <param name="passFailSettingsDifference">Information about the pass fail settings difference.</param>
        public IseJobDifference(IseJobMetadataDifference metadata, 
            SheetDifference<IseCellDifference, IseCell> sheetDifference, 
            IsePassFailSettingsDifference passFailSettingsDifference)
        {
            // Any of the three parts may be null, meaning that area matched; the constructor
            // stores them without checks.
            this.MetadataDifference = metadata;
            // The sheet part is stored exactly as the sheet comparator produced it, so its null
            // handling is decided there rather than here.
            this.SheetDifference = sheetDifference;
            // Holds only the pass/fail differences; when one job has no settings it carries just
            // the result cell location, with Invalid for the missing side.
            this.PassFailSettingsDifference = passFailSettingsDifference;
        }
    }
}
