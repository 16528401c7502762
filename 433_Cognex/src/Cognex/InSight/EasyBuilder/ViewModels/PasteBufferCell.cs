namespace Cognex.InSight.EasyBuilder.ViewModels
{
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// One cell of a snippet's paste buffer: where it lands, its expression, its name, state, value and the tool data
    /// that the job builder keeps with it.
    /// </summary>
    public class PasteBufferCell
    {
        public PasteBufferCell(SolmetorCellLocation location)
        {
            CellLocation = location;
        }

        /// <summary>
        /// The cell's place on the sheet; <see cref="SolmetorCellLocation.Invalid"/> until the update that adds the cell
        /// gives it one.
        /// </summary>
        public SolmetorCellLocation CellLocation { get; set; }

        /// <summary>
        /// The cell's place as text (for example "C5").
        /// </summary>
        public string Location => CellLocation.ToString();

        public string Expression { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// The reference of the cell whose value enables this one, or null.
        /// </summary>
        public string State { get; set; }

        public JToken Value { get; set; }

        public JObject Data { get; set; } = new JObject();

        public PasteBufferCell Clone()
        {
            return new PasteBufferCell(CellLocation)
            {
                Expression = Expression,
                Name = Name,
                State = State,
                Value = Value?.DeepClone(),
                Data = (JObject)Data?.DeepClone(),
            };
        }
    }
}
