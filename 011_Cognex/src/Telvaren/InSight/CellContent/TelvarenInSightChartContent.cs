/*
 * Presents an In-Sight chart cell as graph data: ComputeValue copies the cell's data points into
 * floats and packs them with the point limit, the value range and the text.
 */
namespace Cognex.Telvaren.InSight.CellContent
{
    using Cognex.Telvaren.Data.Implementation;
    using Cognex.InSight.Cell;

    // Simple implementation of a few TelvarenCellContent methods
    class TelvarenInSightChartContent : TelvarenInSightCellContent
    {
        internal SolmetorCellChart Result { get { return (SolmetorCellChart)SolmetorCellProperty.Value; } }

        public TelvarenInSightChartContent(TelvarenInSightCell cell) : base(cell) { }

        protected override object ComputeValue()
        {
            var values = Result.GetData();
            float[] data = new float[values.Length];
            // Each point is narrowed to float; an empty data set gives an empty array.
            for (int i = 0; i < values.Length; ++i) data[i] = (float)values[i];
            return new TelvarenGraphData(data, Result.MaxPoints, (float)Result.MaxValue, (float)Result.MinValue, Result.Text);
        }

        public override System.Type PropertyType { get { return typeof(Cognex.Telvaren.Data.ITelvarenGraphData); } }
    }
}
