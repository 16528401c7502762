/*
 * Delegate that names a changed property; IEmulator and IDocument events use it.
 */
namespace Cognex.Explorer.Common
{
   public delegate void PropertyChangedDelegate(string propertyName);
}
