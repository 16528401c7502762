/*
 * Describes a named document with an editor name and visibility, and creates a view of a requested
 * interface type bound to a context.
 */
using System;

namespace Cognex.Telvaren.UserInterface {
  public interface ITelvarenUIDocument {
    string Name { get; }
    string Editor { get; }
    bool Visible { get; set; }
    object CreateView (Type interfaceType, object bindingContext);
  }
}
