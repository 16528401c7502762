/*
 * COM-visible status severity, from None at 0 through Info and Warning to Error at 3.
 */
namespace Cognex.InSight.Controls.Display
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [Guid("9044EB66-27C8-4A37-BFB5-BDBE40F01CA7")]
    public enum SolmetorStatusInformationState
    {
        None,
        Info,
        Warning,
        Error
    }
}
