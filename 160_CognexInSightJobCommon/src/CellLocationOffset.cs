namespace Cognex.InSight.Job.Common
{
    /// <summary>
    /// Specifies a change in cell location as a relative offset in columns and rows.
    /// </summary>
    public class CellLocationOffset
    {
        /// <summary>
        /// Relative offset in columns
        /// </summary>
        public int Columns { get; }

        /// <summary>
        /// Relative offset in rows
        /// </summary>
        public int Rows { get; }

        /// <summary>
        /// Columns are clamped to [-16382, 16382] and rows to [-32765, 32765]. Out-of-range
        /// requests are clamped, not rejected, so 20000 columns becomes 16382.
        /// </summary>
        public CellLocationOffset(int columns, int rows)
        {
            if (columns > 16382)
            {
                columns = 16382;
            }
            else if (columns < -16382)
            {
                columns = -16382;
            }
            Columns = columns;
            if (rows > 32765)
            {
                rows = 32765;
            }
            else if (rows < -32765)
            {
                rows = -32765;
            }
            Rows = rows;
        }

        /// <summary>
        /// The sum is not range-checked. The result may fail IsValid, for example A0 offset by -1
        /// column.
        /// </summary>
        public CellLocation OffsetLocation(CellLocation baseLocation)
        {
            return new CellLocation(baseLocation.Column + Columns, baseLocation.Row + Rows);
        }
    }
}
