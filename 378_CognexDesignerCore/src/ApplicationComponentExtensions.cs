/*
 * Asks a component's handle whether a zone may access it, and treats a component with no handle as
 * inaccessible.
 */
namespace Cognex.Designer.Core
{
  public static class ApplicationComponentExtensions
  {
    public static bool IsAccessible(
      this IApplicationComponent component,
      string zone)
    {
      if (component.Handle == null)
        return false;
      return component.Handle.IsAccessible(zone);
    }
  }
}
