/*
 * Adds three cells to a snippet and edits two existing expressions by running five cell updates in
 * a fixed order, each on the previous step's output. Positions are stored as offsets from the
 * snippet origin and resolved per buffer, while other cells are found by name within the tool and
 * referenced by their location text. The order matters: the record cell is added first, so the CNN
 * result expression edited next can be given that record's resolved location as an argument.
 */
using System.Linq;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.EasyBuilder.ViewModels.SnippetUpdate;
using Newtonsoft.Json.Linq;

namespace Cognex.InSight.EasyBuilder.ViewModels.Steps.Inspect.Tools.EvmeVio.EvmeVioUpdates
{
    public class UnclassifedDetectionUpdate : ISnippetUpdate
    {
        private readonly SnippetLocalizer _localizer;

        // Source Cell Addresses
        private readonly int _rowsStartingAtFive = 13;

        /// <summary>
        /// The three offsets used for added cells are each passed both to their AddCellUpdate and
        /// to the builder that resolves them, so each created cell carries the same target location
        /// its update was built with.
        /// </summary>
        private SolmetorCellLocation _addResultRecordSourceCellAddr = new SolmetorCellLocation(3, 6);
        private SolmetorCellLocation _addResultVariableSourceCellAddr = new SolmetorCellLocation(7, 6);
        private SolmetorCellLocation _renameErrorCodeResultSourceCellAddr = new SolmetorCellLocation(7, 7);
        private SolmetorCellLocation _renameCNNResultSourceCellAddr = new SolmetorCellLocation(4, 0);
        private SolmetorCellLocation _parseThresholdSourceCellAddr = new SolmetorCellLocation(10, 4);

        /// <summary>
        /// Constructor
        /// </summary>
        public UnclassifedDetectionUpdate(SnippetLocalizer localizer)
        {
            _localizer = localizer;
        }

        #region ISnippetUpdate Implementation

        public PasteBuffer Apply(PasteBuffer originalSnippet)
        {
            // The default value never survives: every step reassigns it, and the first step reads
            // originalSnippet directly.
            PasteBuffer editedSnippet = default(PasteBuffer);

            editedSnippet = new AddCellUpdate(_addResultRecordSourceCellAddr,
                (pb) => AddUnclassifiedDetectionRecord(pb), _localizer, false).Apply(originalSnippet);
            // The second delegate passes the expression through unchanged.
            editedSnippet = new ExpressionEditUpdate(_renameCNNResultSourceCellAddr,
                (arg, exp) => UpdateAddTLCnnWithThresholdVariable(arg, exp), (exp) => exp).Apply(editedSnippet);
            editedSnippet = new AddCellUpdate(_addResultVariableSourceCellAddr,
                (pb) => AddTLCnnNoThresholdVariable(pb), _localizer, false).Apply(editedSnippet);
            editedSnippet = new AddCellUpdate(_renameErrorCodeResultSourceCellAddr,
                (pb) => RenameErrorCodeToCNNErrorCodeVariable(pb), _localizer, false).Apply(editedSnippet);
            editedSnippet = new ExpressionEditUpdate(_parseThresholdSourceCellAddr,
                (arg, exp) => UpdateParseThresholdExpression(arg, exp), (exp) => exp).Apply(editedSnippet);

            return editedSnippet;
        }

        #endregion

        #region Update Implementation

        private PasteBufferCell RenameErrorCodeToCNNErrorCodeVariable(PasteBuffer a)
        {
            string toolName = SnippetPasteBuffer.GetToolName(a);
            // Same offset the AddCellUpdate for this step was built with, resolved against the
            // buffer the builder receives.
            SolmetorCellLocation modLoc = a.GetLocationFromOrigin(_renameErrorCodeResultSourceCellAddr);
            string sourceLocation = ParseActionCellInTool(a, GetStringResource(7226), false);
            var renameErrorCodeVariable = new PasteBufferCell(modLoc)
            {
                Expression = GetStringResource(8160) + sourceLocation + GetStringResource(7144),
                Name = EzSnippet.AssembleFullCellName(toolName, GetStringResource(7424), true),
            };

            return renameErrorCodeVariable;
        }

        private string UpdateAddTLCnnWithThresholdVariable(PasteBuffer a, string exp)
        {
            int argCount = SolmetorParse.FindAllArgs(exp).Count();
            // Location of the record cell added in the first step of Apply; it becomes argument 10
            // and the named cell's location argument 11, with the other arguments left as they
            // are.
            string note = a.GetLocationFromOrigin(_addResultRecordSourceCellAddr).ToString(true, true);

            string desc = ParseActionCellInTool(a, GetStringResource(7500), false);

            string updatedExp = exp;
            updatedExp = SolmetorParse.ReplaceArg(updatedExp, 10, note);
            updatedExp = SolmetorParse.ReplaceArg(updatedExp, 11, desc);

            return updatedExp;
        }

        private PasteBufferCell AddTLCnnNoThresholdVariable(PasteBuffer a)
        {
            SolmetorCellLocation modLoc = a.GetLocationFromOrigin(_addResultVariableSourceCellAddr);
            var addCnnNoThresholdResult = new PasteBufferCell(modLoc)
            {
                Expression = GetStringResource(8124),
            };

            return addCnnNoThresholdResult;
        }

        private PasteBufferCell AddUnclassifiedDetectionRecord(PasteBuffer a)
        {
            string toolName = SnippetPasteBuffer.GetToolName(a);
            SolmetorCellLocation newRecordLoc = a.GetLocationFromOrigin(_addResultRecordSourceCellAddr);
            // Extra key/value data stored on the record; keys and string values come from the
            // resource table, and one entry holds the number 11.
            JObject additionalKeyValuePairs = new JObject
            {
                { GetStringResource(1488), GetStringResource(7976) },
                { GetStringResource(7992), 11 },
                { GetStringResource(8000), GetStringResource(8016) },
            };
            // The record's State holds the location text of a named cell in the same tool, and its
            // Value starts at 0.0.
            string stateLocation = ParseActionCellInTool(a, GetStringResource(4926), false);
            var unclassifiedDetectionRecord = new PasteBufferCell(newRecordLoc)
            {
                Expression = GetStringResource(8052),
                State = stateLocation,
                Name = EzSnippet.AssembleFullCellName(toolName, GetStringResource(7328), false),
                Value = 0.0,
                Data = additionalKeyValuePairs
            };

            return unclassifiedDetectionRecord;
        }

        private string UpdateParseThresholdExpression(PasteBuffer a, string exp)
        {
            // Only this lookup passes true as the flag; the returned text joins the fragments with
            // the locations in the order first, third, second.
            string firstLocation = ParseActionCellInTool(a, GetStringResource(7672), true);
            string secondLocation = ParseActionCellInTool(a, GetStringResource(7468), false);
            string thirdLocation = ParseActionCellInTool(a, GetStringResource(7226), false);

            return GetStringResource(7758) + firstLocation + GetStringResource(7778) + thirdLocation
                + GetStringResource(7812) + secondLocation + GetStringResource(8200);
        }

        private string ParseActionCellInTool(PasteBuffer a, string cellName, bool flag = false)
        {
            // Parsing then reformatting gives the found cell's location in the same ToString(true,
            // true) form used for origin-resolved locations elsewhere here.
            return SolmetorCellLocation.Parse(SnippetPasteBuffer.GetCellInTool(a, cellName, flag, false).Location)
                .ToString(true, true);
        }

        internal static string GetStringResource(int id)
        {
            return ResourceTable.K5FGg0NRDLIGsaFRdEk.njufRpKBCR(id);
        }

        #endregion
    }
}
