/*
 * SolmetorException subtype that passes a caller-supplied message to its base.
 */
namespace Cognex.InSight.Controls.Display.EZBuilder
{
    public class SolmetorToolPropertyReferenceException : SolmetorException
    {
        public SolmetorToolPropertyReferenceException(string message)
            : base(message)
        {
        }
    }
}
