/*
 * Enumeration with two values: Accepted is explicitly zero and InvalidData is one.
 */
using Cognex.Controls.ViewModel;

namespace Cognex.InSight.Controls.UI
{
    public enum CloseRequestResult
    {
        Accepted = 0,
        InvalidData,
    }
}
