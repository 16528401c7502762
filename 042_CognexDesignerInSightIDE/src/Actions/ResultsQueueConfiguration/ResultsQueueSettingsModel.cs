/*
 * Lets a task choose one cell of its tool block's results sheet as the inspection result, and
 * makes sure the task has a results-queue settings object. Choosing a cell names it and flags it
 * as an output on the sheet. The results are then rebuilt so the block's output pins match, and a
 * write-tag operation is attached to the pin with the cell's name. Choosing another cell first
 * blanks the old one. On construction, an earlier choice is recovered by following an existing
 * write-tag operation back to its tag's cell.
 */
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.InSight.Tags;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.PinOperations;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;

namespace Cognex.Designer.InSight.IDE.Actions.ResultsQueueConfiguration
{
    public class ResultsQueueSettingsModel
    {
        public ResultsQueueSettingsModel(IRegister register, Task task, InSightToolBlock block)
        {
            this.resultCellAddress_ = SolmetorCellLocation.Invalid;
            this.register_ = register;
            this.task_ = task;
            this.block_ = block;
            this.inSight_ = this.block_.InSight;

            // Finds a pin whose write-tag operation targets the task's result tag, then maps the
            // matching registered tag back to a cell location. If there is no such pin, tag or
            // cell, the address stays Invalid.
            var tag_name = this.FindFirstAvailableResultCell();
            if (tag_name != null)
            {
                var tag = this.register_.GetComponent(this.block_.Handle.Name + (string)TagNames.Result + tag_name) as InSightTag;

                this.resultCellAddress_ = tag?.GetCell()?.Location ?? SolmetorCellLocation.Invalid;
            }

            // An existing settings object is kept; a new one is created only when the task has
            // none.
            if (this.ResultsQueueSettings == null)
            {
                this.task_.ResultsQueueSettings = new ResultsQueueSettings();
            }
        }

        public SolmetorCellLocation ResultCellAddress
        {
            get
            {
                return this.resultCellAddress_;
            }
            // The old cell is cleared before the field changes, because ClearResultCell acts on
            // resultCellAddress_. Assigning the current value does nothing.
            set
            {
                if (this.resultCellAddress_ == value)
                    return;

                if (this.resultCellAddress_ != SolmetorCellLocation.Invalid)
                {
                    this.ClearResultCell();
                }

                this.resultCellAddress_ = value;

                if (this.resultCellAddress_ != SolmetorCellLocation.Invalid && !this.AddResultTag())
                {
                    // The cell could not be used, so fall back to no selection; the field is set
                    // directly so the rejected cell, which was left untouched, is not cleared.
                    this.resultCellAddress_ = SolmetorCellLocation.Invalid;
                }
            }
        }

        public ResultsQueueSettings ResultsQueueSettings
        {
            get => this.task_.ResultsQueueSettings;
            set => this.task_.ResultsQueueSettings = value;
        }

        public bool CanCellBeInspectionResult(SolmetorReferenceRange referenceCell) =>
            CanCellBeInspectionResult(this.inSight_.Results.Cells[referenceCell.Range.Location]);

        public bool CanCellBeInspectionResult(SolmetorCellLocation location) =>
            this.inSight_.Results != null &&
            CanCellBeInspectionResult(this.inSight_.Results.Cells[location]);

        /// <summary>
        /// A cell qualifies only if it can become an output pin and has no error right now.
        /// </summary>
        public static bool CanCellBeInspectionResult(SolmetorCell cell) =>
            cell.CanBeOutputPin() && !cell.Error;


        /// <summary>
        /// Returns the name only when it equals the result pin name, so a non-null result just
        /// signals that such a named cell exists.
        /// </summary>
        private string GetResultCell()
        { 
            var write_tag = (from n in this.block_.NamedCells
                                      where (n.Name == (string)SequenceTagPinNames.ResultName)
                                      select n).FirstOrDefault();

            return write_tag != null ? write_tag.Name : null;
        }


        /// <summary>
        /// When no valid address is held but a result-named cell exists, the address is first
        /// recovered from the block's result tag. The cell at the address then gets an empty name
        /// with its input and output flags off.
        /// </summary>
        private void ClearResultCell()
        {
            if (this.GetResultCell() != null && !this.resultCellAddress_.IsValid)
            {
                var tag = this.register_.GetComponent(this.block_.Handle.Name + (string)TagNames.Result) as InSightTag;

                this.resultCellAddress_ = tag?.GetCell()?.Location ?? SolmetorCellLocation.Invalid;
            }

            if (!this.resultCellAddress_.IsValid)
                return;

            this.ApplyCellInfo(new SolmetorCellInfo(this.resultCellAddress_, string.Empty, false, false));
        }

        private bool AddResultTag()
        {
            var cell = this.inSight_.Results.Cells[this.resultCellAddress_];

            if (!CanCellBeInspectionResult(cell))
                return false;

            var result_cell_name = cell.Name;

            // An unnamed cell gets the default result name, so that a pin can be matched by name
            // below.
            if (string.IsNullOrEmpty(result_cell_name))
            {
                result_cell_name = (string) SequenceTagPinNames.ResultName;
            }

            this.ApplyCellInfo(new SolmetorCellInfo(this.resultCellAddress_, result_cell_name, cell.Input, true));

            // This lookup must come after ApplyCellInfo, whose refresh creates the pin for the
            // newly flagged cell. If no pin matches, the cell stays marked and true is still
            // returned.
            var write_tag_pin = this.block_.Outputs.Values.FirstOrDefault(op => op.Name == result_cell_name);
            if (write_tag_pin != null)
            {
                var operation = new WriteTagOperation
                {
                    TagName = task_.Handle.Name + TagNames.Result,
                    AttachedPin = write_tag_pin,
                };

                write_tag_pin.Operation = operation;
            }

            return true;
        }

        /// <summary>
        /// Writes the name, input and output flags to the sheet, using the property names as keys.
        /// It then rebuilds the results and refreshes the block so its pins reflect the new
        /// attributes.
        /// </summary>
        private void ApplyCellInfo(SolmetorCellInfo info)
        {
            ((SolmetorCogSocket)this.inSight_.CogSocket).Sheet.ApplyCellAttributes(
                new SolmetorCellRange(info.Location),
                true,
                new Dictionary<string, object>
                {
                    { nameof(SolmetorCellInfo.Name), info.Name },
                    { nameof(SolmetorCellInfo.Input), info.Input },
                    { nameof(SolmetorCellInfo.Output), info.Output },
                });

            this.inSight_.MakeNewResult(true, false);
            this.block_.UpdateFromInSightResults();
        }

        private string FindFirstAvailableResultCell()
        {
            // Only operations whose tag name equals the task's result tag count. The first
            // matching pin's name is returned, or null when there is none.
            var write_tag_pin = this.block_.Outputs.Values.Select(pin => pin.Operation)
                .OfType<WriteTagOperation>().Where(op => op.TagName == task_.Handle.Name + TagNames.Result);

            return write_tag_pin.Select(op => op.AttachedPin.Name).FirstOrDefault();
        }

        private readonly IRegister register_;
        private readonly Task task_;
        private readonly InSightToolBlock block_;
        private readonly SolmetorInSight inSight_;
        /// <summary>
        /// Invalid means no result cell is chosen.
        /// </summary>
        private SolmetorCellLocation resultCellAddress_;
    }
}
