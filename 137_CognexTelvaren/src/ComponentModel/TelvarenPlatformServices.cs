using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace Cognex.Telvaren.ComponentModel
{
  /// <summary>
  /// This class is used for customers to inject implementations of our services into our framework from
  /// external assemblies not directly referenced by our own.
  /// 
  /// The interface provides a GetService method with is implemented using a map of service types to
  /// service instances.  Services are registered using the RegisterService method.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public sealed class TelvarenPlatformServices : ITelvarenServiceProvider, IServiceProvider
  {
    /// <summary>
    /// A single process-wide instance. The private constructor prevents any other instance from
    /// being created.
    /// </summary>
    private static readonly TelvarenPlatformServices _instance = new TelvarenPlatformServices();

    private TelvarenPlatformServices()
    {
      // An empty handler is always attached, so raising the event never needs a null check.
      _serviceChanged += delegate { };
    }

    /// <summary>
    /// Get the static singleton instance of the platform.
    /// </summary>
    /// <returns></returns>
    public static TelvarenPlatformServices GetPlatform()
    {
      return _instance;
    }

    /// <summary>
    /// This name should be returned by ITelvarenSystem.PlatformName to determine the name of the current running platform.
    /// It can be used to differentiate platform specific behavior from other code paths in common code.
    /// </summary>
    public static string PlatformName { get; set; }

    /// <summary>
    /// Passing null unregisters the type. The change event fires after the lock is released, so
    /// handlers never run while holding the map lock. It fires even when nothing actually changed.
    /// </summary>
    public void RegisterService(Type serviceType, object service)
    {
      lock (_serviceMap)
      {
        if (service == null)
        {
          _serviceMap.Remove(serviceType);
        }
        else
        {
          _serviceMap[serviceType] = service;
        }
      }
      _serviceChanged(this, EventArgs.Empty);
    }

    private object GetServiceInner(Type serviceType)
    {
      lock (_serviceMap)
      {
        object value;
        // Unregistered types yield null rather than throwing.
        _serviceMap.TryGetValue(serviceType, out value);
        return value;
      }
    }

    #region IServiceProvider Members

    object ITelvarenServiceProvider.GetService(Type serviceType)
    {
      return GetServiceInner(serviceType);
    }

    event EventHandler _serviceChanged;

    event EventHandler ITelvarenServiceProvider.ServicesChanged
    {
      add { _serviceChanged += value; }
      remove { _serviceChanged -= value; }
    }

    #endregion

    object IServiceProvider.GetService(Type serviceType)
    {
      return GetServiceInner(serviceType);
    }

    /// <summary>
    /// The registered service of the type, or null; callers reach it on the platform object.
    /// </summary>
    public object GetService(Type serviceType)
    {
      return GetServiceInner(serviceType);
    }

    /// <summary>
    /// Throws InvalidCastException if the registered object is not a T. For an unregistered type, a
    /// reference type T returns null, while a value type T throws on unboxing null.
    /// </summary>
    public static T GetService<T>()
    {
      return (T)((IServiceProvider)GetPlatform()).GetService(typeof(T));
    }

    private readonly Dictionary<Type, object> _serviceMap = new Dictionary<Type, object>();
  }
}
