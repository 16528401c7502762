/*
 * Maps types to visualizer types with priorities and creates visualizers by reflection.
 * CreateVisualizer scans every registration whose key the requested type is a subtype of, keeps
 * the highest priority, and instantiates it. When nothing matches, it instantiates the fallback
 * type instead. All members share the static dictionary built in the static constructor. If no
 * fallback was set, an unmatched lookup passes null to Activator.CreateInstance, which throws.
 */
using Cognex.Designer.Core.Internal;
using System;
using System.Collections.Generic;

namespace Cognex.Designer.IDE.Visualization
{
  /// <summary>
  /// Public class for getting visualizers
  /// </summary>
  public sealed class VisualizerFactory
  {
    /// <summary>
    /// A private constructor keeps this class usable only through its static members.
    /// </summary>
    private VisualizerFactory()
    {
    }

    public static IVisualizer CreateVisualizer(Type typeToVisualize)
    {
      VisualizerRegistration visualizerClass = null;

      foreach (KeyValuePair<Type, VisualizerRegistration> pair in registeredVisualizers)
      {
        // Create a visualizer for any type that the object can be stored in (basically walk backwards up the class hierarchy)
        if (TypeHelper.IsSubType(typeToVisualize, pair.Key))
        {
          VisualizerRegistration tVal = registeredVisualizers[pair.Key];
          // Only a strictly higher priority replaces the current pick. Priority 5 beats 0, but
          // between two priority-0 matches the first in dictionary enumeration order wins.
          if (visualizerClass == null)
            visualizerClass = tVal;
          else if (tVal.Priority > visualizerClass.Priority)
            visualizerClass = tVal;
        }
      }

      // The visualizer type needs a public parameterless constructor and must implement
      // IVisualizer, or the call or cast throws.
      if (visualizerClass != null)
        return (IVisualizer)Activator.CreateInstance(visualizerClass.VisualizerType);

      return (IVisualizer)Activator.CreateInstance(fallbackVisualizerType);
    }

    public static void SetFallbackVisualizer(Type visualizerType)
    {
      fallbackVisualizerType = visualizerType;
    }

    public static void RegisterVisualizer(Type typeToVisualize, Type visualizerType)
    {
      // Registrations made without a priority get 0.
      RegisterVisualizer(typeToVisualize, visualizerType, 0);
    }

    public static void RegisterVisualizer(Type typeToVisualize, Type visualizerType, int priority)
    {
      // Dictionary.Add throws ArgumentException when the type is already registered, so each type
      // has at most one visualizer.
      registeredVisualizers.Add(typeToVisualize, new VisualizerRegistration()
      {
          VisualizerType = visualizerType,
          Priority = priority
      });
    }

    private static readonly Dictionary<Type, VisualizerRegistration> registeredVisualizers;
    private static Type fallbackVisualizerType;

    private class VisualizerRegistration
    {
      public Type VisualizerType { get; set; }

      public int Priority { get; set; }
    }

    static VisualizerFactory()
    {
        registeredVisualizers = new Dictionary<Type, VisualizerRegistration>();
    }
  }
}
