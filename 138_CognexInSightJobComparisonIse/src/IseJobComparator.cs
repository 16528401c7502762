/*
 * Compares two jobs in three separate parts and bundles them into one job difference: metadata
 * (job version, firmware, model) compared field by field, the sheets through the generic sheet
 * comparator using the cell comparator as the per-cell callback, and the pass/fail settings. The
 * metadata and pass/fail difference objects are filled first and then replaced by null when
 * nothing in them differed.
 */
using System;
using Cognex.InSight.Job.Comparison.Common;
using Cognex.InSight.Job.Ise;
using Cognex.InSight.Job.Common;

namespace Cognex.InSight.Job.Comparison.Ise
{
    /// <summary>
    /// A comparator for two InSight jobs.
    /// </summary>
    public class IseJobComparator
    {
        /// <summary>
        /// Compares the two specified jobs.
        /// </summary>
        /// <param name="jobA">The base job.</param>
        /// <param name="jobB">The compare-to job.</param>
        /// <returns>An <see cref="IseJobDifference"/> describing the difference between the two provided jobs.</returns>
        /// <exception cref="ArgumentNullException">Thrown if either of the parameters are null.</exception>
        public static IseJobDifference Compare(IseJob jobA, IseJob jobB)
        {
            if (jobA == null)
            {
                throw new ArgumentNullException(nameof(jobA));
            }
            if (jobB == null)
            {
                throw new ArgumentNullException(nameof(jobB));
            }

            IseJobMetadataDifference jobMetadataDifference = new IseJobMetadataDifference();
            // The non-short-circuit | makes every assignment run, so each field is set even after
            // an earlier one already differs; with || a version mismatch would leave the firmware
            // and model fields unset.
            bool anyDiff =
                (jobMetadataDifference.JobFormatVersion = BasicComparators.Compare(jobA.JobVersion, jobB.JobVersion)) != null
                | (jobMetadataDifference.CameraFirmwareVersion = BasicComparators.Compare(jobA.CameraFirmwareVersion, jobB.CameraFirmwareVersion)) != null
                | (jobMetadataDifference.CameraModel = BasicComparators.Compare(jobA.CameraModel, jobB.CameraModel)) != null;

            // The cell comparator returns null for equal cells; whatever the sheet comparator
            // returns is passed on unchanged.
            var sheetDifference = SheetComparator<IseCell, IseCellDifference>.Compare(jobA.Sheet, jobB.Sheet, IseCellComparator.Compare);

            IsePassFailSettingsDifference passFailDifference = new IsePassFailSettingsDifference();
            bool anyPassFailDiff = false;
            // When only one job has pass/fail settings, just the cell location is recorded, with
            // CellLocation.Invalid for the missing side, and the On* fields stay null; when both
            // lack settings no difference is reported.
            if (jobA.PassFailSettings == null)
            {
                if (jobB.PassFailSettings != null)
                {
                    anyPassFailDiff = true;
                    passFailDifference.PassFailCellLocation = new BasicDifference<CellLocation>(CellLocation.Invalid, jobB.PassFailSettings.CellLocation);
                }
            }
            else if (jobB.PassFailSettings == null)
            {
                anyPassFailDiff = true;
                passFailDifference.PassFailCellLocation = new BasicDifference<CellLocation> (jobA.PassFailSettings.CellLocation, CellLocation.Invalid);
            }
            else
            {
                // Starts from false and uses the same non-short-circuit pattern, so every setting
                // is compared and stored.
                anyPassFailDiff |=
                    (passFailDifference.PassFailCellLocation = BasicComparators.Compare(jobA.PassFailSettings.CellLocation, jobB.PassFailSettings.CellLocation)) != null |
                    (passFailDifference.OnNegative = BasicComparators.Compare(jobA.PassFailSettings.OnNegative, jobB.PassFailSettings.OnNegative)) != null |
                    (passFailDifference.OnZero = BasicComparators.Compare(jobA.PassFailSettings.OnZero, jobB.PassFailSettings.OnZero)) != null |
                    (passFailDifference.OnPositive = BasicComparators.Compare(jobA.PassFailSettings.OnPositive, jobB.PassFailSettings.OnPositive)) != null |
                    (passFailDifference.OnPosition = BasicComparators.Compare(jobA.PassFailSettings.OnPosition, jobB.PassFailSettings.OnPosition)) != null |
                    (passFailDifference.OnError = BasicComparators.Compare(jobA.PassFailSettings.OnError, jobB.PassFailSettings.OnError)) != null |
                    (passFailDifference.OnStruct = BasicComparators.Compare(jobA.PassFailSettings.OnStruct, jobB.PassFailSettings.OnStruct)) != null;
            }
            
            // A null part tells the caller that part had no differences.
            return new IseJobDifference(
                anyDiff ? jobMetadataDifference : null,
                sheetDifference,
                anyPassFailDiff ? passFailDifference : null);
        }
    }
}
