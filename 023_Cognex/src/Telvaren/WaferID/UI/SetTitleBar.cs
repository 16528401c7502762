/*
 * Delegate type for methods that take one title string and return nothing.
 */
namespace Cognex.Telvaren.WaferID.UI
{
    public delegate void SetTitleBar(string titleString);
}
