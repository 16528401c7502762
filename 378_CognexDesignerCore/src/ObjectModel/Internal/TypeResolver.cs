using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal.Commands;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
namespace Cognex.Designer.Core.ObjectModel.Internal { /// <summary>
/// This has been replaced by <see cref="T:Cognex.Designer.Core.ObjectModel.Internal.ITypeNameResolver" /> implementations
/// like <see cref="T:Cognex.Designer.Core.ObjectModel.Internal.CSharpTypeResolver" />.
/// </summary>
[Obsolete("This has been replaced by ITypeNameResolver implementations like CSharpTypeResolver.")]
public abstract partial class TypeResolver : Cognex.Designer.Core.ObjectModel.Internal.ITypeResolver
  {
    private readonly ISystemInformation systemInformation;
    private static readonly ILogger logger;
    private readonly Dictionary<string, Type> resolvers;
    private static readonly Dictionary<string, string> serializationNameRedirect;

    /// <summary>Initializes a new instance of the TypeResolver class.</summary>
    /// <param name="sysInformation">The system information within which the resolver is being used.</param>
    protected TypeResolver(ISystemInformation sysInformation)
    {
      // Keys compare case-insensitively, so "String" and "string" are the same name and cannot be
      // mapped to different types.
      this.resolvers = new Dictionary<string, Type>((IEqualityComparer<string>) StringComparer.OrdinalIgnoreCase);
      this.systemInformation = sysInformation;
      // Built-in names are registered before any assembly. A later Add that maps one of these
      // names or types differently throws ArgumentException.
      this.Add("string", typeof (string));
      this.Add("bool", typeof (bool));
      this.Add("int", typeof (int));
      this.Add("long", typeof (long));
      this.Add("float", typeof (float));
      this.Add("double", typeof (double));
      this.Add("System.DateTime", typeof (DateTime));
      this.Add("System.Version", typeof (Version));
      this.Add("object", typeof (object));
      this.Add("Cognex.Designer.Core.Functions.DynamicCommand", typeof (DynamicCommand));
      this.Add("Dictionary<string, string>", typeof (Dictionary<string, string>));
      this.Add("Dictionary<string, object>", typeof (Dictionary<string, object>));
      this.Add("SortedDictionary<string, object>", typeof (SortedDictionary<string, object>));
      this.Add("void", typeof (void));
      // "null" maps to a null Type, so TypeFromName("null") returns null and TypeToName(null)
      // returns "null".
      this.Add("null", (Type) null);
      this.Add("Tuple<string, object>", typeof (Tuple<string, object>));
      this.Add("short", typeof (short));
      this.Add("byte", typeof (byte));
      foreach (Assembly assembly in sysInformation.Assemblies)
        this.Add(assembly);
    }

    /// <summary>
    /// Returns whether a type name is available for use.
    /// </summary>
    /// <param name="name">The type name to test.</param>
    /// <returns>true if type is available for use; false otherwise.</returns>
    public bool IsTypeAvailable(string name)
    {
      return this.resolvers.ContainsKey(name);
    }

    /// <summary>
    /// Tries the registered names first, then the runtime loader. Null or empty names are never
    /// available.
    /// </summary>
    public bool IsNameAvailable(string typeName)
    {
      if (string.IsNullOrEmpty(typeName))
        return false;
      if (this.IsTypeAvailable(typeName))
        return true;
      // Type.GetType can still throw for malformed names even with throwOnError false. The failure
      // is logged and reported as unavailable.
      try
      {
        if (System.Type.GetType(typeName, false) != (Type) null)
          return true;
      }
      catch (Exception ex)
      {
        TypeResolver.logger.ErrorException("Type.GetType failed for " + typeName + ".", ex);
      }
      return false;
    }

    /// <summary>
    /// Returns whether a type is available for use.
    /// </summary>
    /// <param name="type">The Type to test.</param>
    /// <returns>true if type is available for use; false otherwise.</returns>
    public bool IsTypeAvailable(Type type)
    {
      // Linear scan over the values.
      return this.resolvers.ContainsValue(type);
    }

    /// <summary>
    /// Returns the Type associated with a type name.
    /// </summary>
    /// <param name="name">The name to lookup.</param>
    /// <returns>The types associated with the provided type name.</returns>
    public Type TypeFromName(string name)
    {
      // The redirect is applied before lookup, so a renamed serialized name resolves to its new
      // key. The name must not be null, or the dictionary lookup throws.
      string key = TypeResolver.RedirectSerializedName(name);
      if (this.resolvers.ContainsKey(key))
        return this.resolvers[key];
      // Unregistered names go to the runtime loader. A failure gives null, not an exception.
      return TypeResolver.Instantiate(key);
    }

    /// <summary>
    /// Returns the type name associated with a Type.
    /// </summary>
    /// <param name="type">The type to lookup.</param>
    /// <returns>The name of the provided type.</returns>
    public string TypeToName(Type type)
    {
      // Add allows each type under only one name, so the first match is the only one.
      using (Dictionary<string, Type>.Enumerator enumerator = this.resolvers.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          KeyValuePair<string, Type> current = enumerator.Current;
          if (current.Value == type)
            return current.Key;
        }
      }
      // Unregistered types are written with their assembly-qualified name, which TypeFromName can
      // load back.
      return type.AssemblyQualifiedName;
    }

    /// <summary>
    /// Associates a type to a name. When serializing, this method is used to maintain compatibility even after class
    /// name changes.
    /// </summary>
    /// <param name="name">The name to associate with the <see cref="T:System.Type" />.</param>
    /// <param name="type">The <see cref="T:System.Type" /> to associated with the <paramref name="name" />.</param>
    protected void Add(string name, Type type)
    {
      if (name == null)
        throw new ArgumentNullException("name");
      // Re-adding the same name and type is a no-op, so repeated registration is harmless.
      if (this.resolvers.ContainsKey(name))
      {
        if (this.resolvers[name] == type)
          return;
        throw new ArgumentException("The type name is already set to " + this.resolvers[name]?.ToString(), "name");
      }
      // When nothing matches, FirstOrDefault yields a default pair with a null Key. That is how
      // "no existing name" is detected, including for a null type.
      KeyValuePair<string, Type> keyValuePair = this.resolvers.FirstOrDefault<KeyValuePair<string, Type>>(pair => pair.Value == type);
      if (keyValuePair.Key == null)
      {
        this.resolvers.Add(name, type);
      }
      else
      {
        throw new ArgumentException("Type '" + keyValuePair.Value?.ToString() + "' already has a name '" + keyValuePair.Key + "'.");
      }
    }

    /// <summary>
    /// Associates the types of an assembly that carry a <see cref="T:Cognex.Designer.Core.TypeNameAttribute" /> to that name.
    /// </summary>
    protected void Add(Assembly assembly)
    {
      foreach (Type type in assembly.GetTypes())
      {
        TypeNameAttribute typeName = type.GetCustomAttribute<TypeNameAttribute>(false);
        if (typeName != null && !string.IsNullOrEmpty(typeName.TypeName))
          this.Add(typeName.TypeName, type);
      }
    }

    /// <summary>
    /// Returns null instead of throwing, so callers must handle an unresolved name.
    /// </summary>
    private static Type Instantiate(string name)
    {
      try
      {
        return System.Type.GetType(name, true);
      }
      catch (Exception ex)
      {
        TypeResolver.logger.ErrorException("Unable to create type: " + name, ex);
      }
      return (Type) null;
    }

    private static string RedirectSerializedName(string name)
    {
      string str = name;
      if (TypeResolver.serializationNameRedirect.ContainsKey(name))
        str = TypeResolver.serializationNameRedirect[name];
      return str;
    }

    static TypeResolver()
    {
      TypeResolver.logger = LogManager.GetLogger(typeof (TypeResolver));
      // The redirect table starts empty, so names pass through unchanged unless entries are added.
      TypeResolver.serializationNameRedirect = new Dictionary<string, string>();
    }
  }
}
