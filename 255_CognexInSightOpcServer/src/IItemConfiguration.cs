/*
 * Defines an item's name, access rights and data type as settable, with Value and Writable
 * read-only here.
 */
namespace Cognex.InSight.Opc.Server
{
    /// <summary>
    /// Methods used by configuration file IO
    /// </summary>
    public interface IItemConfiguration
    {
        string Name
        {
            get;
            set;
        }

        OpcAccessRights Access
        {
            get;
            set;
        }

        OpcTag.DataType DataType
        {
            get;
            set;
        }

        /// <summary>
        /// IItem redeclares Value with a setter, which hides this read-only one.
        /// </summary>
        object Value
        {
            get;
        }

        bool Writable
        {
            get;
        }
    }
}
