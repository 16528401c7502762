/*
 * Builds an edited copy of a paste buffer by running four pre-built cell updates over it in a
 * fixed sequence, each taking the previous step's result. Cell positions are held as offsets from
 * the snippet origin and turned into concrete locations with GetLocationFromOrigin on the buffer
 * being edited. The static helpers assemble new cells whose expression and name combine
 * resource-table text with the tool name and such resolved locations.
 */
using Cognex.InSight;
using Cognex.InSight.EasyBuilder.ViewModels;
using Cognex.InSight.EasyBuilder.ViewModels.SnippetUpdate;

namespace ClassifyUpdates
{
    internal class CellUpdateSequence : ISnippetUpdate
    {
        /// <summary>
        /// Offsets relative to the buffer origin, not absolute cells; being static and read-only,
        /// they are shared by every instance and resolved fresh against each buffer.
        /// </summary>
        private static readonly SolmetorCellLocation _detectionsSourceCellAddr = new SolmetorCellLocation(2, 3);
        private static readonly SolmetorCellLocation _localImageSourceCellAddr = new SolmetorCellLocation(3, 4);
        private static readonly SolmetorCellLocation _tolFrequenciesSourceCellAddr = new SolmetorCellLocation(4, 3);
        private static readonly SolmetorCellLocation _worldImageSourceCellAddr = new SolmetorCellLocation(5, 4);
        private readonly EditArgumentUpdate _cnnAddToolResultVariableTolFrequenciesCellUpdate;
        private readonly AddCellUpdate _cnnAddToolResultVariableDetectionsCellUpdate;
        private readonly EditArgumentUpdate _cnnAddToolResultVariableWorldImageCellUpdate;
        private readonly AddCellUpdate _cnnAddToolResultVariableLocalImageCellUpdate;

        public PasteBuffer Apply(PasteBuffer a)
        {
            // The updates start from a clone, so the buffer passed in is not the object handed
            // down the chain; detections and local image run before tol frequencies and world
            // image, whatever the field order above.
            PasteBuffer b = a.Clone();
            b = _cnnAddToolResultVariableDetectionsCellUpdate.Apply(b);
            b = _cnnAddToolResultVariableLocalImageCellUpdate.Apply(b);
            b = _cnnAddToolResultVariableTolFrequenciesCellUpdate.Apply(b);
            b = _cnnAddToolResultVariableWorldImageCellUpdate.Apply(b);

            return b;
        }

        /// <summary>
        /// The cell is created at SolmetorCellLocation.Invalid, which means its position must be
        /// assigned by whatever code adds it to the buffer.
        /// </summary>
        private static PasteBufferCell CreateInputPointCloudCell(PasteBuffer a)
        {
            string inputLocation = SnippetUpdateHelper.InputPointCloudLocationFactory(a);
            string expression = GetLabelText(8680) + inputLocation + GetLabelText(8700);
            string name = EzSnippet.AssembleFullCellName(SnippetPasteBuffer.GetToolName(a), GetLabelText(8444), true);
            var cell = new PasteBufferCell(SolmetorCellLocation.Invalid)
            {
                Expression = expression,
                Name = name,
            };

            return cell;
        }

        private static PasteBufferCell CreateOriginReferenceCell(PasteBuffer a)
        {
            SolmetorCellLocation location = a.GetLocationFromOrigin(_localImageSourceCellAddr);
            // The expression is only the text of the resolved location, so the new cell's content
            // depends on where the given buffer's origin lies.
            string expression = location.ToString(true, true);
            string name = EzSnippet.AssembleFullCellName(SnippetPasteBuffer.GetToolName(a), GetLabelText(8420), false);
            var cell = new PasteBufferCell(SolmetorCellLocation.Invalid)
            {
                Expression = expression,
                Name = name,
            };

            return cell;
        }

        private static string GetArgumentLocation(PasteBuffer a)
        {
            // Resolves the world image offset against this buffer and returns it in the same
            // ToString(true, true) form used for the origin reference cell.
            return a.GetLocationFromOrigin(_worldImageSourceCellAddr).ToString(true, true);
        }

        internal static string GetLabelText(int id)
        {
            // Looks up text by numeric id in the resource table; the same lookup backs
            // GetStringResource in the detection update.
            return ResourceTable.K5FGg0NRDLIGsaFRdEk.njufRpKBCR(id);
        }
    }
}
