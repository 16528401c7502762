/*
 * Turns a job comparison result into a flat, lazily produced sequence of Difference rows for
 * display. The constructor keeps the comparison, and ConvertCellDiff walks it in a fixed order:
 * job metadata, pass/fail settings, changed cell properties, inserted cells, then removed cells.
 * It yields one row for each sub-difference that is present. CreatePropDiff and
 * CreateLocationlessPropDiff turn each typed value pair into strings, optionally through a
 * formatter such as ConvertToEnableStateString. CreatePropDiff also raises
 * AreAnyLocationsDifferent when a changed cell's A and B locations differ, so that flag is only
 * complete after the sequence has been fully enumerated.
 */
using ExplorerResources = Cognex.Explorer.Resources.Explorer;
using Cognex.InSight.Job.Comparison.Ise;
using Cognex.InSight.Job.Ise;
using System;
using System.Collections.Generic;
using Cognex.InSight.Job.Common;

namespace Cognex.Explorer
{
    /// <summary>
    /// This class is responsible for transforming a native difference data structure into a UI friendly
    /// format. 
    /// </summary>
    public class DifferenceAdapter
    {
        /// <summary>
        /// The comparison is stored without a check and is first dereferenced when ConvertCellDiff
        /// is enumerated, so a null argument fails there rather than here. The flag starts false
        /// and only CreatePropDiff can raise it.
        /// </summary>
        public DifferenceAdapter(IseJobDifference diff)
        {
            _diff = diff;

            AreAnyLocationsDifferent = false;
        }

        /// <summary>
        /// As an iterator, this runs nothing until enumerated, and each new enumeration walks _diff
        /// again from the start. The flag is never lowered, so a second pass cannot clear it. Each
        /// null check skips a property for which the comparison holds no difference object, so the
        /// number of rows equals the number of sub-differences present.
        /// </summary>
        public IEnumerable<Difference> ConvertCellDiff()
        {
            // The null-conditional tolerates a missing MetadataDifference. Metadata rows have no
            // cell, so the resource caption passed to CreateLocationlessPropDiff stands in for the
            // location text.
            if (_diff.MetadataDifference?.JobFormatVersion != null)
            {
                yield return CreateLocationlessPropDiff(DifferenceType.JobFormatVersion,
                                                                 ExplorerResources.JobCompare_JobFormatVersion,
                                                                 _diff.MetadataDifference?.JobFormatVersion);
            }


            if (_diff.MetadataDifference?.CameraFirmwareVersion != null)
            {
                yield return CreateLocationlessPropDiff(DifferenceType.CameraFirmwareVersion,
                                                                 ExplorerResources.JobCompare_CameraFirmwareVersion,
                                                                 _diff.MetadataDifference?.CameraFirmwareVersion);
            }


            if (_diff.MetadataDifference?.CameraModel != null)
            {
                yield return CreateLocationlessPropDiff(DifferenceType.CameraModel,
                                                                 ExplorerResources.JobCompare_CameraModel,
                                                                 _diff.MetadataDifference?.CameraModel);
            }

            // Pass/fail settings can be absent as a whole or field by field; only fields with a
            // difference object yield rows, in the order written here.
            if (_diff.PassFailSettingsDifference != null)
            {
                IsePassFailSettingsDifference passFailSettingsDiff = _diff.PassFailSettingsDifference;

                // The formatter shows a location whose IsValid is false as the no-cell resource
                // text on that side, instead of the location's ToString output.
                if (passFailSettingsDiff.PassFailCellLocation != null)
                {
                    yield return CreateLocationlessPropDiff(DifferenceType.PassFailCellLocation,
                                                                        ExplorerResources.JobCompare_PassFailCellLocation,
                                                                        passFailSettingsDiff.PassFailCellLocation,
                                                                        cellLocation => cellLocation.IsValid ? cellLocation.ToString() : ExplorerResources.JobCompare_PassFailNoCell);
                }

                if (passFailSettingsDiff.OnNegative != null)
                {
                    yield return CreateLocationlessPropDiff(DifferenceType.PassFailOnNegative,
                                                                        ExplorerResources.JobCompare_PassFailOnNegative,
                                                                        passFailSettingsDiff.OnNegative);
                }

                if (passFailSettingsDiff.OnZero != null)
                {
                    yield return CreateLocationlessPropDiff(DifferenceType.PassFailOnZero,
                                                                        ExplorerResources.JobCompare_PassFailOnZero,
                                                                        passFailSettingsDiff.OnZero);
                }

                if (passFailSettingsDiff.OnPositive != null)
                {
                    yield return CreateLocationlessPropDiff(DifferenceType.PassFailOnPositive,
                                                                        ExplorerResources.JobCompare_PassFailOnPositive,
                                                                        passFailSettingsDiff.OnPositive);
                }

                if (passFailSettingsDiff.OnPosition != null)
                {
                    yield return CreateLocationlessPropDiff(DifferenceType.PassFailOnPosition,
                                                                        ExplorerResources.JobCompare_PassFailOnPosition,
                                                                        passFailSettingsDiff.OnPosition);
                }

                if (passFailSettingsDiff.OnError != null)
                {
                    yield return CreateLocationlessPropDiff(DifferenceType.PassFailOnError,
                                                                        ExplorerResources.JobCompare_PassFailOnError,
                                                                        passFailSettingsDiff.OnError);
                }

                if (passFailSettingsDiff.OnStruct != null)
                {
                    yield return CreateLocationlessPropDiff(DifferenceType.PassFailOnStruct,
                                                                        ExplorerResources.JobCompare_PassFailOnStruct,
                                                                        passFailSettingsDiff.OnStruct);
                }
            }

            // SheetDifference is dereferenced without the null-conditional used for
            // MetadataDifference, so the comparison has to supply it. One changed cell can yield
            // up to eight rows, one per differing property. Each row carries the cell's location
            // in job A and in job B, which is what lets CreatePropDiff notice a moved cell.
            foreach (IseCellDifference changedCell in _diff.SheetDifference.ChangedCells)
            {
                if (changedCell.Expression != null)
                    yield return CreatePropDiff(DifferenceType.Expression,
                                                            changedCell.LocationA,
                                                            changedCell.LocationB,
                                                            changedCell.Expression);

                if (changedCell.CellState != null)
                    yield return CreatePropDiff(DifferenceType.CellState,
                                                            changedCell.LocationA,
                                                            changedCell.LocationB,
                                                            changedCell.CellState);

                if (changedCell.Comment != null)
                    yield return CreatePropDiff(DifferenceType.Comment,
                                                            changedCell.LocationA,
                                                            changedCell.LocationB,
                                                            changedCell.Comment);

                if (changedCell.Name != null)
                    yield return CreatePropDiff(DifferenceType.Name,
                                                            changedCell.LocationA,
                                                            changedCell.LocationB,
                                                            changedCell.Name);

                // Value and Saved are exclusive: a Saved difference is reported only when Value
                // has none. Its formatter ignores the argument, so both sides show the same
                // binary-data resource text and the row says only that saved data differs, not
                // how.
                if (changedCell.Value != null)
                    yield return CreatePropDiff(DifferenceType.Value,
                                                            changedCell.LocationA,
                                                            changedCell.LocationB,
                                                            changedCell.Value);
                else if (changedCell.Saved != null)
                    yield return CreatePropDiff(DifferenceType.Saved,
                                                            changedCell.LocationA,
                                                            changedCell.LocationB,
                                                            changedCell.Saved,
                                                            _ => ExplorerResources.JobCompare_BinaryData);

                if (changedCell.EasyBuilderTag != null)
                    yield return CreatePropDiff(DifferenceType.EasyBuilderTag,
                                                            changedCell.LocationA,
                                                            changedCell.LocationB,
                                                            changedCell.EasyBuilderTag);

                // The three tag-enabled flags go through ConvertToEnableStateString, so a bool
                // pair reads as the Enabled and Disabled resource texts rather than True and
                // False.
                if (changedCell.AuditTagEnabled != null)
                    yield return CreatePropDiff(DifferenceType.AuditTagEnabled,
                                                            changedCell.LocationA,
                                                            changedCell.LocationB,
                                                            changedCell.AuditTagEnabled,
                                                            ConvertToEnableStateString);

                if (changedCell.OpcTagEnabled != null)
                    yield return CreatePropDiff(DifferenceType.OpcTagEnabled,
                                                            changedCell.LocationA,
                                                            changedCell.LocationB,
                                                            changedCell.OpcTagEnabled,
                                                            ConvertToEnableStateString);

                if (changedCell.EasyViewTagEnabled != null)
                    yield return CreatePropDiff(DifferenceType.EasyViewTagEnabled,
                                                            changedCell.LocationA,
                                                            changedCell.LocationB,
                                                            changedCell.EasyViewTagEnabled,
                                                            ConvertToEnableStateString);
            }

            // An inserted cell exists only in job B: the blank strings take the A location and A
            // value slots and the expression fills the B value, mirroring the removed-cell case
            // below. These rows are built directly rather than through CreatePropDiff, so they
            // never affect AreAnyLocationsDifferent.
            foreach (IseCell insertedCell in _diff.SheetDifference.InsertedCells)
            {
                yield return new Difference(DifferenceType.CellAdded,
                                                            insertedCell.Location.ToString(),
                                                            "",
                                                            insertedCell.Location.ToString(),
                                                            "",
                                                            insertedCell.Expression);
            }

            // Removed cells mirror the inserted case: location and expression fill the A side and
            // the B side is blank.
            foreach (IseCell removedCell in _diff.SheetDifference.RemovedCells)
            {
                yield return new Difference(DifferenceType.CellRemoved,
                                                            removedCell.Location.ToString(),
                                                            removedCell.Location.ToString(),
                                                            "",
                                                            removedCell.Expression,
                                                            "");
            }
        }
        
        /// <summary>
        /// Builds one row for a cell property: both locations become strings and each side's value
        /// passes through the formatter. The default formatter turns a null value into an empty
        /// string instead of throwing. As a side effect, a row whose locations compare unequal
        /// raises AreAnyLocationsDifferent. For example, a cell at one location in job A and
        /// another in job B sets it, and it stays set for the life of the adapter.
        /// </summary>
        public Difference CreatePropDiff<T>(DifferenceType type,
                                                            CellLocation locationA,
                                                            CellLocation locationB,
                                                            Cognex.InSight.Job.Comparison.Common.BasicDifference<T> diff,
                                                            Func<T, string> stringifier = null)
        {
            stringifier = stringifier ?? (a => a?.ToString() ?? string.Empty);
            AreAnyLocationsDifferent |= locationA != locationB;
            return new Difference(type, locationA.ToString(), locationB.ToString(), stringifier(diff.ValueA), stringifier(diff.ValueB));
        }
        
        /// <summary>
        /// Counterpart of CreatePropDiff for differences without a cell: the caller's caption
        /// replaces both locations, and AreAnyLocationsDifferent is left untouched.
        /// </summary>
        public Difference CreateLocationlessPropDiff<T>(DifferenceType type,
                                                                        string genericLocation,
                                                                        Cognex.InSight.Job.Comparison.Common.BasicDifference<T> diff,
                                                                        Func<T, string> stringifier = null)
        {
            stringifier = stringifier ?? (a => a?.ToString() ?? string.Empty);
            return new Difference(type, genericLocation, stringifier(diff.ValueA), stringifier(diff.ValueB));
        }
        
        /// <summary>
        /// Maps a tag flag to the Disabled or Enabled resource text; used as the formatter for the
        /// three tag-enabled rows.
        /// </summary>
        private static string ConvertToEnableStateString(bool enabled)
        {
            if (!enabled)
                return ExplorerResources.JobCompare_Disabled;

            return ExplorerResources.JobCompare_Enabled;
        }
        
        /// <summary>
        /// True once any emitted cell row had differing A and B locations. Rows are produced
        /// lazily, so read it only after ConvertCellDiff has been fully enumerated; rows not yet
        /// enumerated cannot set it.
        /// </summary>
        public bool AreAnyLocationsDifferent { get; private set; }

        private readonly IseJobDifference _diff;
    }
}
