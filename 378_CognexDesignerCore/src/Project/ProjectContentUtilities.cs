/*
 * Moves data between project components and their ProjectContent dictionaries.
 * CreateProjectContent gives a content with an empty Content dictionary, which FillProperties and
 * FillBindings then fill from a component's attributed properties and bindings.
 * CreateProjectComponent, ApplyProperties and ApplyBindings go back the other way, with large
 * objects stored or resolved through an ILargeObjectTable. OverrideProjectContents patches a
 * content tree in place from override settings by walking SubContents along each setting's path.
 * In the apply methods a failure on one property or binding is logged and skipped, while a null
 * Content dictionary throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cognex.Designer.Core.Bindings;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.ServiceLocator;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Core.Project
{
  public static class ProjectContentUtilities
  {
    /// <summary>
    /// Shared by all methods, so apply failures end up in the log instead of reaching the caller.
    /// </summary>
    private static readonly ILogger _logger = LogManager.GetLogger(typeof(ProjectContentUtilities));

    /// <summary>
    /// Reads back the "Bindings" entry that FillBindings writes and re-adds each binding to the
    /// component. Components that are not IBindableObject are skipped without error.
    /// </summary>
    public static void ApplyBindings(IProjectComponent component, ProjectContent content)
    {
      if (!(component is IBindableObject context))
      {
        return;
      }

      // A null dictionary throws here, while a missing bindings entry of the wrong type only
      // returns below.
      if (content.Content is null)
      {
        throw new NotSupportedException(StringTable.LargeObjectConverters_NullContentError);
      }

      // The indexer throws KeyNotFoundException when there is no "Bindings" key at all. An entry
      // of any other type becomes null and ends the method at the next check.
      Dictionary<string, object> frozenBindings = content.Content["Bindings"] as Dictionary<string, object>;

      if (frozenBindings is null)
      {
        return;
      }

      foreach (var pair in frozenBindings)
      {
        // A value that is not ExpressionData is passed on as null.
        ExpressionData exp = pair.Value as ExpressionData;
        // Each binding is tried on its own, so one bad binding is logged and the rest are still
        // added.
        try
        {
          context.AddBinding(pair.Key, exp);
        }
        catch (Exception ex)
        {
          _logger.ErrorException(
            string.Format(StringTable.ProjectContentUtilities_ErrorApplyingBindings, context.GetType().FullName),
            ex);
        }
      }
    }

    /// <summary>
    /// Given a project component and its associated project content, apply all non-null data into component.
    /// </summary>
    /// <param name="component"></param>
    /// <param name="content"></param>
    /// <param name="largeObjects"></param>
#pragma warning disable Cx0022
#pragma warning disable IDE0060 // Remove unused parameter
    public static void ApplyProperties(IProjectComponent component, ProjectContent content, ILargeObjectTable largeObjects)
    {
      // SavedAttribute is the default marker, so only properties carrying it are restored.
      ApplyProperties(component, content, largeObjects, typeof(SavedAttribute));
    }
#pragma warning restore IDE0060 // Remove unused parameter
#pragma warning restore Cx0022

    /// <summary>
    /// Given a project component and its associated project content, apply all non-null data into component based upon
    /// provided sample attributes
    /// </summary>
    /// <param name="component"></param>
    /// <param name="content"></param>
    /// <param name="largeObjects"></param>
    /// <param name="propertyAttributes"></param>
    public static void ApplyProperties(IProjectComponent component, ProjectContent content, ILargeObjectTable largeObjects, params Type[] propertyAttributes)
    {
      Dictionary<string, object> props = content.Content;

      if (props == null)
      {
        throw new NotSupportedException(StringTable.LargeObjectConverters_NullContentError);
      }

      var fieldsToApply = ObjectExplorer.GetProperties(
        component.GetType(), propertyAttributes);

      // A copy is used so that resolving large objects never alters the stored content.
      var workingDictionary = new Dictionary<string, object>(props);
      // Iterating a snapshot lets the loop replace or remove entries of workingDictionary without
      // invalidating the enumerator.
      var workingArray = workingDictionary.ToArray();

      foreach (var kvp in workingArray)
      {
        LargeObject largeObject = kvp.Value as LargeObject;

        // With no table, LargeObject entries stay as they are and are handed unchanged to the
        // property setter.
        if (largeObjects != null && largeObject != null)
        {
          try
          {
            workingDictionary[kvp.Key] = largeObjects.GetValue(largeObject);
          }
          catch (Exception ex)
          {
            _logger.ErrorException(
              string.Format(StringTable.LargeObject_ApplyLargeObjectFail, component.Name, kvp.Key, largeObject.DataType), ex);
            // Removing the key makes the later loop treat the property as missing, so it keeps its
            // current value instead of receiving the unresolved LargeObject.
            workingDictionary.Remove(kvp.Key);
          }
        }
      }

      // Only properties returned for the given attributes are set; content keys that match no such
      // property are ignored.
      foreach (var pInfo in fieldsToApply)
      {
        // A property absent from the content keeps whatever value the component already has, and
        // only a debug message is logged.
        if (!workingDictionary.TryGetValue(pInfo.Name, out _))
        {
          _logger.Debug(StringTable.ProjectContentUtilities_PropertyMissingInContent, component.Name, pInfo.Name);
          continue;
        }

        try
        {
          ObjectExplorer.SetPropertyValue(component, pInfo, workingDictionary[pInfo.Name]);
        }
        catch (Exception ex)
        {
          _logger.ErrorException(string.Format(StringTable.ProjectContentUtilities_PropertyNotApplied, component.Name, pInfo.Name), ex);
        }
      }

    }

    /// <summary>
    /// Resolves the type from ContentTypeId, gets an instance from the service locator and names it
    /// after ContentPath. Properties and bindings are not applied here. The cast throws if the
    /// instance does not implement IProjectComponent.
    /// </summary>
    public static IProjectComponent CreateProjectComponent(ProjectContent content)
    {
      Type type = SystemTypeResolver.TypeFromName(content.ContentTypeId);

      IProjectComponent projectComponent = (IProjectComponent)Locator.Current.GetInstance(type);
      projectComponent.Name = content.ContentPath;

      return projectComponent;
    }
#pragma warning disable Cx0020
    /// <summary>
    /// Mirror of CreateProjectComponent: records the name and type id and starts an empty
    /// dictionary for the Fill methods.
    /// </summary>
    public static ProjectContent CreateProjectContent(IProjectComponent component)
    {
      var projectContent = new ProjectContent();
      projectContent.ContentPath = component.Name;
      projectContent.ContentTypeId = SystemTypeResolver.TypeToName(component.GetType());
      projectContent.Content = new Dictionary<string, object>();

      return projectContent;
    }

    public static void FillBindings(IProjectComponent component, ProjectContent content)
    {
      if (!(component is IBindableObject context))
      {
        return;
      }

      // Unlike the other methods, the dictionary is not checked for null here.
      Dictionary<string, object> contentData = content.Content;

      BindingDescriptor[] bindings = context.Bindings;
      // ToDictionary throws if two bindings share a BoundPropertyName.
      Dictionary<string, object> bindingData = bindings.ToDictionary(r => r.BoundPropertyName, r => (object)r.Expression);
      // Add throws if a "Bindings" entry is already there, so bindings can be filled only once per
      // content.
      contentData.Add("Bindings", bindingData);
    }
#pragma warning restore Cx0020

    /// <summary>
    /// Set the given Content dictionary with data from its host Project component
    /// </summary>
    /// <param name="component"></param>
    /// <param name="content"></param>
    /// <param name="largeObjects"></param>
    public static void FillProperties(IProjectComponent component, ProjectContent content, ILargeObjectTable largeObjects)
    {
      FillProperties(component, content, largeObjects, typeof(SavedAttribute));
    }

    /// <summary>
    /// Set the given Content dictionary with data from its host Project component
    /// </summary>
    /// <param name="component"></param>
    /// <param name="content"></param>
    /// <param name="largeObjects"></param>
    public static void FillProperties(IProjectComponent component, ProjectContent content, ILargeObjectTable largeObjects,
      params Type[] propertyAttributes)
    {
      // Properties are found by attribute on the runtime type, matching what ApplyProperties looks
      // up when reading back.
      var fieldsToCopy = ObjectExplorer.GetProperties(component.GetType(), propertyAttributes);

      Dictionary<string, object> props = content.Content;

      if (props == null)
      {
        throw new NotSupportedException(StringTable.LargeObjectConverters_NullContentError);
      }

      foreach (var field in fieldsToCopy)
      {
        object data;

        // When the table handles the property's type, the table supplies the object to store in
        // place of the raw value; ApplyProperties later turns that LargeObject back into a value.
        if (largeObjects != null && largeObjects.SupportsType(field.PropertyType))
        {
          data = largeObjects.GetStoreObject(component, field.Name, field.PropertyType);
        }
        else
        {
          data = field.GetValue(component);
        }

        // Add throws ArgumentException on an existing key, so filling the same content twice
        // fails.
        props.Add(field.Name, data);
      }

    }

    /// <summary>
    /// Provide templated path for a component...this can be overridden for static or dynamic components for display in the Project Explorer, etc
    /// </summary>
    /// <param name="component"></param>
    /// <returns></returns>
    public static string FullPath(this IProjectComponent component)
    {
      // Joins names up the Parent chain with backslashes; for example "Tool" under "Job" under a
      // root "Project" gives "Project\Job\Tool".
      return component.Parent != null ? $"{component.Parent.FullPath()}\\{component.Name}" : component.Name;
    }

    /// <summary>
    /// Retrieve a particular property from a ProjectContent instance.
    /// Returned object should be cast to the expected type!
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="content"></param>
    /// <param name="propertyName"></param>
    /// <returns></returns>
    public static T GetProperty<T>(this ProjectContent content, string propertyName)
    {
      Dictionary<string, object> dataBlock = content.Content;

      if (dataBlock == null)
      {
        throw new ArgumentException(StringTable.LargeObjectConverters_NullContentError);
      }

      // A missing key throws KeyNotFoundException, and a stored value of another type throws
      // InvalidCastException.
      return (T)dataBlock[propertyName];
    }

    /// <summary>
    /// Return whether or not the ProjectContent instance has instance of named property
    /// </summary>
    /// <param name="content"></param>
    /// <param name="propertyName"></param>
    /// <returns></returns>
    public static bool HasProperty( this ProjectContent content, string propertyName )
    {
      Dictionary<string, object> dataBlock = content.Content;

      if ( dataBlock == null )
      {
        throw new ArgumentException( StringTable.LargeObjectConverters_NullContentError );
      }

      return dataBlock.ContainsKey( propertyName );
    }

    /// <summary>
    /// Applies only settings whose TopLevelComponent equals this content's ContentPath and returns
    /// "path : value" text for each one that could not be applied.
    /// </summary>
    public static IList<string> OverrideProjectContents( this ProjectContent componentToOverride, IEnumerable<ConfigOverrideSetting> overrideSettings )
    {
      List<string> failedConfigs = new List<string>();
      foreach ( ConfigOverrideSetting settingToApply in overrideSettings )
      {
        if ( settingToApply.TopLevelComponent != componentToOverride.ContentPath )
        {
          continue;
        }

        // Finds the deepest matching sub-content and the path element to treat as the property
        // name.
        ProjectContent component = GetMostLocalizedProperty( componentToOverride, settingToApply.PathElements, 
          out string propertyKey );

        failedConfigs.AddRange(
          OverrideProperty( component, settingToApply, propertyKey ) );
      }

      return failedConfigs;
    }

    /// <summary>
    /// Walks the path through SubContents from the root. The first element with no matching child
    /// is returned as propertyName together with the content reached so far; for example, with path
    /// [Job, Tool, Exposure] where only Job and Tool exist as children, it returns Tool's content
    /// and "Exposure". When every element matches, propertyName is the last element. An empty path
    /// gives the root and an empty string.
    /// </summary>
    private static ProjectContent GetMostLocalizedProperty( ProjectContent rootProjectContent, IList<string> path,
      out string propertyName )
    {
      var currentProjectContent = rootProjectContent;

      foreach ( var element in path )
      {
        var nextProjectContent = GetChildProjectContent( currentProjectContent, element );

        if ( nextProjectContent == null )
        {
          propertyName = element;
          return currentProjectContent;
        }

        currentProjectContent = nextProjectContent;
      }

      propertyName = path.LastOrDefault() ?? string.Empty;
      return currentProjectContent;
    }

    private static ProjectContent GetChildProjectContent( ProjectContent parentProjectContent, string childName )
    {
// ReSharper disable once AccessToDisposedClosure
      return parentProjectContent.SubContents.FirstOrDefault( c => c.ContentPath == childName );
    }

    /// <summary>
    /// Picks one of three outcomes. If the component's Content already has PropertyKey and the
    /// component is the last path element, the value is replaced directly. If no path elements are
    /// left after the component and the property name, PropertyKey is set by reflection on the
    /// object stored under property. Anything else is reported as a failure.
    /// </summary>
    private static IList<string> OverrideProperty( ProjectContent component, ConfigOverrideSetting configOverride, 
      string property )
    {
      List<string> failedConfigs = new List<string>();

      // When the component is not in the path, for example the root, its path prefix is empty.
      int componentIndex = configOverride.PathElements.IndexOf( component.ContentPath );
      IList<string> componentPath = componentIndex >= 0
        ? configOverride.PathElements.GetRange( 0, componentIndex + 1 )
        : new List<string>();
      // Except works as a set difference, so repeated names are removed too. With path [Job, Tool,
      // Settings] and Tool reached, the prefix is [Job, Tool], property is "Settings" and nothing
      // remains.
      string remainingPath = string.Join( @"\", configOverride.PathElements
        .Except( componentPath )
        .Where( e => e != property ) );

      if ( component.Content?.ContainsKey( configOverride.PropertyKey ) == true && 
           componentPath.SequenceEqual( configOverride.PathElements ) )
      {
        component.Content[configOverride.PropertyKey] = configOverride.OverrideValue;
      }
      else if ( component.Content != null && string.IsNullOrEmpty( remainingPath ) )
      {
        try
        {
          // A missing property key throws here too and is caught, so it is reported as a failure.
          ObjectExplorer.SetPropertyValue( component.Content[property], 
            configOverride.PropertyKey, configOverride.OverrideValue );
        }
        catch ( Exception )
        {
          failedConfigs.Add( configOverride.PathToPropertyKey + @" : " + configOverride.OverrideValue );
        }
      }
      else
      {
        failedConfigs.Add( configOverride.PathToPropertyKey + @" : " + configOverride.OverrideValue );
      }

      return failedConfigs;
    }

    /// <summary>
    /// Remove a component from the UI by name
    /// </summary>
    /// <param name="name">name of component to remove</param>
    public static void RemoveComponent( string name )
    {
      // Looks the component up in the registered IRegister; the cast throws if the result is not
      // an IProjectComponent.
      IRegister projectRegister = Locator.Current.GetInstance<IRegister>();
      IProjectComponent component = (IProjectComponent)projectRegister.GetComponent( name );

      RemoveComponent( component );
    }

    /// <summary>
    /// Remove a component or components from the UI
    /// </summary>
    /// <param name="components"></param>
    public static void RemoveComponent( params IProjectComponent[] components )
    {
      // Each component is detached through its own Parent, so every one must have a parent.
      foreach ( var component in components ) 
      {
        component.Parent.RemoveChild( component );
      }
    }

    /// <summary>
    /// Unlike the Fill methods, this overwrites an existing key instead of throwing.
    /// </summary>
    public static void SetProperty(this ProjectContent content, string propertyName, object value)
    {
      Dictionary<string, object> dataBlock = content.Content;

      if (dataBlock == null)
      {
        throw new ArgumentException(StringTable.LargeObjectConverters_NullContentError);
      }

      if (dataBlock.ContainsKey(propertyName))
      {
        dataBlock[propertyName] = value;
        return;
      }

      dataBlock.Add(propertyName, value);
    }
  }
}
