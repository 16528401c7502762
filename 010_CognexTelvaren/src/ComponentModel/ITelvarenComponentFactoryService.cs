/*
 * Lists creatable classes as components and signals when that list changes. It creates an object
 * from a class info plus positional arguments.
 */
using System;

namespace Cognex.Telvaren.ComponentModel
{
  public interface ITelvarenComponentFactoryService
  {
    ITelvarenComponentList CreatableComponentClasses { get; }
    event EventHandler CreatableComponentClassesChanged;

    object CreateComponent(ITelvarenComponentClassInfo classInfo, params object[] arguments);
  }
}
