/*
 * Contract for objects that refresh their visual state, optionally with transitions.
 */
namespace VisualStateContracts
{
    internal interface IVisualStateTarget
    {
        void UpdateVisualState(bool useTransitions);
    }
}
