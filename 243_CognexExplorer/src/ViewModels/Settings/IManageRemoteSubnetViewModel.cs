/*
 * Editable view of one remote subnet, holding address and mask as strings for text binding,
 * alongside name, details and an active flag.
 */
using Cognex.Explorer.Common;

namespace Cognex.Explorer.ViewModels.Settings
{
    public interface IManageRemoteSubnetViewModel
    {
        string Address
        {
            get;
            set;
        }
        string Details
        {
            get;
            set;
        }
        bool IsActive
        {
            get;
            set;
        }
        string Mask
        {
            get;
            set;
        }
        string Name
        {
            get;
            set;
        }
    }
}
