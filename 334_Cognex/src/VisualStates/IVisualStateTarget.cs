/*
 * Contract for objects that refresh their own visual state, optionally with emphasis.
 */
namespace VisualStates
{
internal interface IVisualStateTarget
{
void UpdateVisualState(bool bEmphasize);
}
}
