/*
 * Base naming for components: a display name, a browse name used for lookups, and a description.
 * It is COM visible.
 */
using System.Runtime.InteropServices;

namespace Cognex.Telvaren.ComponentModel
{
  [ComVisible(true)]
  public interface ITelvarenNamedItem
  {
    string DisplayName { get; }
    string BrowseName { get; }
    string Description { get; }
  }
}
