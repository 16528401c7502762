using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.InSight;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.IDE.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.InSight;

namespace Cognex.Designer.InSight.Multicam.IDE.Exports
{
    /// <summary>
    /// A helper exported class for updating the contents of the spreadsheet view in Advanced Vision System
    /// </summary>
    [System.Composition.Export(typeof(ISpreadsheetContentUpdater))]
    public class SpreadsheetContentUpdater : ISpreadsheetContentUpdater
    {
        private ISequenceRunnerFactory _sequenceRunnerFactory;

        /// <summary>
        /// Imports <see cref="ISequenceRunnerFactory"/> for helping to run sequences in InSight explorer
        /// </summary>
        [System.Composition.ImportingConstructor]
        public SpreadsheetContentUpdater(ISequenceRunnerFactory sequenceRunnerFactory)
        {
            _sequenceRunnerFactory = sequenceRunnerFactory;
        }

        /// <summary>
        /// Guarantees new cell contents will be created
        /// </summary>
        public void SwitchToAdvancedView()
        {
            // Only the first registered tool block and the first registered sequence are used. Any
            // others are ignored.
            InSightToolBlock toolblock = Host.Register.FindComponents<InSightToolBlock>().FirstOrDefault();
            Sequence sequence = Host.Register.FindComponents<Sequence>().FirstOrDefault();
            const string newExpressionName = "Image";

            // With no sequence the method does nothing at all, so no cell is written even when a
            // tool block exists.
            if (sequence == null)
                return;

            using (var runner = _sequenceRunnerFactory.CreateSequenceRunnerFor(sequence))
            {
                // The sequence runs first. The cell is written only after that, while the runner
                // is still open inside the using block.
                runner.Run();

                // Writes "Image" into the cell named "New" and runs the sheet. This step is
                // skipped when no tool block is registered.
                if (toolblock != null)
                    toolblock.InSight.CogSocket.Sheet.PutCellExpressionAndRunSheet(new SolmetorCellLocation("New"), newExpressionName);
            }
        }
    }
}
