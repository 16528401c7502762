/*
 * Loads a plug-in assembly and builds its catalog of addins by reflection. CheckInitialization
 * runs the library's optional startup hook. FindAddins walks every type and routes each one two
 * ways: concrete IApplicationComponent classes become Addin records in the component or service
 * list, and public static methods marked Published are registered in the shared
 * StaticFunctions.Functions list. Both routes drop members whose RequiresFeature names are not all
 * among the available features. Library is set only by the file constructor, so both scanning
 * methods depend on that constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel.Internal;
using NLog;
using Logger = NLog.Logger;

namespace Cognex.Designer.Core.Internal
{
  public class AddinModule
  {
    private readonly List<Addin> m_components;

    private readonly ReadOnlyCollection<Addin> m_readOnlyComponents;

    private readonly List<Addin> m_services;

    private readonly ReadOnlyCollection<Addin> m_readOnlyServices;

    private bool m_developmentModeOnly;

    private Assembly m_library;

    private string m_name;

    private string m_version;

    private static readonly Logger s_logger = SystemLog.GetCurrentClassLogger();
    private string m_group;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private AddinModule()
    {
      m_components = new List<Addin>();
      m_readOnlyComponents = new ReadOnlyCollection<Addin>(m_components);

      m_services = new List<Addin>();
      m_readOnlyServices = new ReadOnlyCollection<Addin>(m_services);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal AddinModule(string name) : this()
    {
      m_name = name;
    }

    /// <summary>
    /// The module of a plug-in library: loads the assembly from the file; its addins are found
    /// with FindAddins.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal AddinModule(string name, string file) : this(name)
    {
      m_library = Assembly.LoadFrom(file);
      // Version is null when the assembly name carries no version.
      m_version = m_library.GetName().Version?.ToString();
    }

    public ReadOnlyCollection<Addin> Components
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_readOnlyComponents; }
    }

    public bool DevelopmentModeOnly
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_developmentModeOnly; }
    }

    public Assembly Library
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_library; }
    }

    public string Name
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_name; }
    }

    public ReadOnlyCollection<Addin> Services
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_readOnlyServices; }
    }

    public string Version
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_version; }
    }

    public string Group
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return m_group; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool CheckInitialization()
    {
      s_logger.Trace("Create {0}", m_name);
      var initializations = new AttributeLoader<InitializationAttribute>(Library);

      // A library without an InitializationAttribute counts as initialized.
      if (!initializations.AttributesFound)
      {
        s_logger.Trace("No InitializedAttribute was found in {0}", m_name);
        return true;
      }

      // The attribute's Type is created by full name from Library, cast to IInitialization, and
      // its Initialize result becomes the return value.
      var instance =
        (IInitialization)Library.CreateInstance(initializations.GetSingle().Type.FullName);
      return instance.Initialize();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void FindAddins(IEnumerable<string> availableFeatures = null)
    {
      Type[] types;

      try
      {
        types = Library.GetTypes();
      }
      catch (Exception)
      {
        return;
      }

      foreach (Type type in types)
      {
        FindComponents(type, availableFeatures);
        FindServices(type, availableFeatures);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString()
    {
      return m_name;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void FindServices(Type type, IEnumerable<string> featuresAvailable)
    {
      MethodInfo[] methods = type.GetMethods(BindingFlags.Public | BindingFlags.Static);

      foreach (MethodInfo method in methods)
      {
        if (!method.GetCustomAttributes(typeof (PublishedAttribute), false).Any())
        {
          continue;
        }

        var featureAttributes =
          method.GetCustomAttributes(typeof (RequiresFeatureAttribute), true)
            as RequiresFeatureAttribute[];

        // If one of the required features is not available then do not add method.
        if (featureAttributes.Select(a => a.FeatureName).Except(featuresAvailable ?? Enumerable.Empty<string>()).Any())
        {
          continue;
        }

        // The result goes to a shared static list, not to this module's Services.
        StaticFunctions.Functions.Add(new AddinFunction(method));
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void FindComponents(Type type,
                                IEnumerable<string> featuresAvailable = null)
    {
      // Abstract types, which include interfaces, cannot become addins.
      if (type.IsAbstract)
      {
        return;
      }

      Type[] interfaces = type.GetInterfaces();

      if (!interfaces.Contains(typeof (IApplicationComponent)))
      {
        return;
      }

      bool isService = interfaces.Contains(typeof (IApplicationService));

      ApplicationLayer context = ApplicationLayer.None;
      double loadOrder = 0.0;

      // Only services read a layer. They take the layer and load order from the first
      // LayerAttribute, and otherwise keep None and 0.0.
      if (isService)
      {
        object[] layerAttributes = type.GetCustomAttributes(typeof (LayerAttribute), false);

        if (layerAttributes.Any())
        {
          context = ((LayerAttribute)layerAttributes[0]).Layer;
          loadOrder = ((LayerAttribute)layerAttributes[0]).LoadOrder;
        }
      }

      // Ignore is checked after the layer read, so an ignored type is dropped whatever its layer.
      if (type.GetCustomAttributes(typeof (IgnoreAttribute), false).Any())
      {
        return;
      }

      var featureAttributes =
          type.GetCustomAttributes(typeof(RequiresFeatureAttribute), true)
            as RequiresFeatureAttribute[];

      // If one of the required features is not available then do not add class.
      if (featureAttributes.Select(a => a.FeatureName).Except(featuresAvailable ?? Enumerable.Empty<string>()).Any())
      {
        return;
      }

      bool developmentMode = type.GetCustomAttributes(typeof(DevelopmentModeOnlyAttribute), true).Any();
      var addin = new Addin(type, context, loadOrder, developmentMode);

      // Type.IsPublic is false for nested types, so inner classes are logged but still added.
      if (!addin.Type.IsPublic)
      {
        s_logger.Debug("Inner Class: " + addin.FullName);
      }

      // A type implementing both interfaces goes only to the service list.
      if (isService)
      {
        m_services.Add(addin);
      }
      else
      {
        m_components.Add(addin);
      }
    }
  }
}
