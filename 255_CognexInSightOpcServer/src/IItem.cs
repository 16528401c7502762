namespace Cognex.InSight.Opc.Server
{
    /// <summary>
    /// A runtime tag bound to a sensor cell, extending the configuration-file view.
    /// </summary>
    public interface IItem : IItemConfiguration
    {
        IOpcClient Owner
        {
            get;
            set;
        }

        /// <summary>
        /// Handle is read-only, so it is fixed when the item is created.
        /// </summary>
        int Handle
        {
            get;
        }

        /// <summary>
        /// Quality is a flags value; see OpcQuality for how the bit groups combine.
        /// </summary>
        OpcQuality Quality
        {
            get;
            set;
        }

        /// <remarks>
        /// Assumed to atomic and thread safe, as part of sensor's item collection update process.
        /// </remarks>
        object Value
        {
            get;
            set;
        }

        OpcTag.Type TagType
        {
            get;
        }

        /// <summary>
        /// Appears to pair with MarkCellsAsNotUpdated and UpdateAllMarkedCells on the item set.
        /// </summary>
        bool Refreshed
        {
            get;
            set;
        }

        /// <summary>
        /// Overloads that take cellName also rebind the item to that cell.
        /// </summary>
        bool Update(OpcQuality quality);

        bool Update(OpcQuality quality, string valueAsString);

        bool Update(string cellName, OpcQuality quality, string valueAsString);

        /// <summary>
        /// Cell name currently associated with item
        /// </summary>
        string CellName
        {
            get;
            set;
        }

        /// <param name="newValue">With this new value</param>
        /// <param name="asyncHandle">Confirm with this async handle</param>
        /// <returns>Status of write request</returns>
        int WriteNotify(object newValue, int asyncHandle);
    }
}
