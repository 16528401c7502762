/*
 * Lists available views as named items, creates a view from a browse name, and raises an event
 * when the list changes.
 */
using Cognex.Telvaren.ComponentModel;
using System;

namespace Cognex.Telvaren.View {
  public interface ITelvarenViewService {
    ITelvarenNamedItem[] AvailableViews { get; }
    ITelvarenView CreateView (string browseName);
    event EventHandler AvailableViewsChanged;
  }
}
