/*
 * Contract for a target entered by hand, exposing only its address.
 */
namespace Cognex.Explorer.CogNamer
{
    public interface IManualTarget
    {
        string Address
        {
            get;
        }
    }
}
