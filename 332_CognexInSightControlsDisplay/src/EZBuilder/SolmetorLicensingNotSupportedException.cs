/*
 * Parameterless SolmetorException subtype that carries no extra data.
 */
namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public class SolmetorLicensingNotSupportedException : SolmetorException
    {
        public SolmetorLicensingNotSupportedException()
        {
        }
    }
}
