/*
 * Lists the user access modes: an initial state, legacy and directory.
 */
using Cognex.InSight.Controls.Internal;

namespace Cognex.InSight.Controls.Display.UserAccessSettings
{
    public enum UserAccessMode
    {
        Init,
        Legacy, 
        Directory
    }
}
