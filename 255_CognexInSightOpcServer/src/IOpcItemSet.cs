/*
 * Defines a collection of IItem objects, looked up by int handle or by string tag, with bulk
 * operations that set quality, refresh types and update marked cells, and a Create factory.
 */
using System.Collections;
using System.Collections.Generic;

namespace Cognex.InSight.Opc.Server
{
    public interface IOpcItemSet : IEnumerable, ICollection
	{
        IItem this[int handle]
		{
			get;
		}

        IItem this[string tag]
        {
            get;
        }

        void UpdateConnectBasedTypes();

        void UpdateOnlineTypes(OpcQuality quality);

        void MarkCellsAsNotUpdated();

        void UpdateAllMarkedCells(OpcQuality quality);

        /// <summary>
        /// Write-only, so it cannot be read back through this interface.
        /// </summary>
        OpcQuality Quality
        {
            set;
        }

        IItem Create(int handle, string name, OpcTag.DataType type, object initialValue, OpcAccessRights access, OpcQuality initialQuality, IOpcClient owner);

        bool AcquisitionCountIsConfigured
        {
            get;
        }
    }
}
