using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Diagnostics.Logging;
using System;
using System.Reflection;
using System.Runtime.Serialization;
namespace Cognex.Designer.Core.Functions { /// <summary>
/// Provides description and programmatic access to an <see cref="T:Cognex.Designer.Core.Functions.IArgument" />.
/// </summary>
[DataContract(Name = "ArgumentDescriptor")]
public class ArgumentDescriptor
{
    private static readonly ILogger logger;
    private readonly ParameterInfo parameterInfo;
    private string fallbackTypeName;
    private bool isOptional;
    private string name;
    private Type type;

    /// <summary>Initializes a new instance of the ArgumentDescriptor class.</summary>
    public ArgumentDescriptor()
    {
      // Name stays null here. Deserialization does not run this constructor, so Type is then set
      // only through TypeName.
      this.Type = typeof (string);
    }

    /// <summary>Initializes a new instance of the ArgumentDescriptor class.</summary>
    /// <param name="name">The name of the argument.</param>
    /// <param name="type">The type of the argument.</param>
    public ArgumentDescriptor(string name, Type type)
    {
      this.Name = name;
      this.Type = type;
    }

    /// <summary>Initializes a new instance of the ArgumentDescriptor class.</summary>
    /// <param name="paramInfo">ParameterInfo object that defines the argument.  See the <see cref="T:System.Reflection.ParameterInfo" /> class for a full description.</param>
    public ArgumentDescriptor(ParameterInfo paramInfo)
    {
      // Only this constructor keeps a ParameterInfo. Descriptors built otherwise, or deserialized,
      // get false from the instance GetTypeEditorOptions.
      if (paramInfo == null)
        throw new ArgumentNullException("paramInfo");
      this.parameterInfo = paramInfo;
      this.Name = (string) paramInfo.Name;
      // ParameterInfo.IsOptional is true for parameters that declare a default value or carry
      // OptionalAttribute.
      this.IsOptional = paramInfo.IsOptional;
      this.Type = paramInfo.ParameterType;
    }

    /// <summary>Gets or sets a value indicating whether or not the argument is required.</summary>
    [DataMember(Order = 3)]
    public bool IsOptional
    {
      get
      {
        return this.isOptional;
      }
      set
      {
        this.isOptional = value;
      }
    }

    /// <summary>Gets or sets the name of the argument.</summary>
    [DataMember(Order = 1)]
    public string Name
    {
      get
      {
        return this.name;
      }
      set
      {
        this.name = value;
      }
    }

    /// <summary>Gets or sets the type of the argument.</summary>
    public Type Type
    {
      get
      {
        return this.type;
      }
      set
      {
        this.type = value;
      }
    }

    /// <summary>
    /// Gets the type of the argument of this descriptor as a user readable string.
    /// If the <see cref="P:Cognex.Designer.Core.Functions.ArgumentDescriptor.Type" /> is not set or is the <see cref="T:Cognex.Designer.Core.Internal.UnsupportedType" />, the name that was last assigned is returned.
    /// </summary>
    [DataMember(Order = 2)]
    public string TypeName
    {
      get
      {
        if (this.Type != (Type) null)
        {
          // For an unresolved type the stored name is returned, so saving again keeps the original
          // name instead of the placeholder.
          if (this.Type == typeof (UnsupportedType))
            return this.fallbackTypeName;
          return SystemTypeResolver.TypeToName(this.Type);
        }
        return this.fallbackTypeName;
      }
      set
      {
        // The raw name is kept even when resolution succeeds. Assigning null clears it and leaves
        // Type unchanged.
        this.fallbackTypeName = value;
        if (value == null)
          return;
        try
        {
          // A resolution failure must not break loading. The argument is marked with
          // UnsupportedType and the name is kept for the getter.
          this.Type = SystemTypeResolver.TypeFromName(value);
        }
        catch (Exception ex)
        {
          ArgumentDescriptor.logger.WarnException("Argument '" + value + "' is of an unsupported type.", ex);
          this.Type = typeof (UnsupportedType);
        }
      }
    }

    /// <summary>Gets the type editor options for the given ParameterInfo.</summary>
    /// <param name="typeEditorId">The type editor id is returned in this variable.</param>
    /// <param name="typeEditorOptions">Any options for the indicated type editor are returned in this variable.</param>
    /// <returns>Returns true if the editor is available, false otherwise.</returns>
    public bool GetTypeEditorOptions(ref string typeEditorId, ref object[] typeEditorOptions)
    {
      // The ref arguments are left untouched when this returns false.
      return ArgumentDescriptor.GetTypeEditorOptions(this.parameterInfo, ref typeEditorId, ref typeEditorOptions);
    }

    /// <summary>Gets the type editor options for the given ParameterInfo.</summary>
    /// <param name="paramInfo">The <see cref="T:System.Reflection.ParameterInfo" /> from which to retrieve the attribute.</param>
    /// <param name="typeEditorId">The type editor id is returned in this variable.</param>
    /// <param name="typeEditorOptions">Any options for the indicated type editor are returned in this variable.</param>
    /// <returns>Returns true if the editor is available, false otherwise.</returns>
    public static bool GetTypeEditorOptions(ParameterInfo paramInfo, ref string typeEditorId, ref object[] typeEditorOptions)
    {
      if (paramInfo == null)
        return false;
      AttributeLoader<TypeEditorAttribute> attributeLoader = new AttributeLoader<TypeEditorAttribute>(paramInfo);
      // Without a TypeEditorAttribute, typeEditorId and typeEditorOptions keep their incoming
      // values.
      if (!attributeLoader.AttributesFound)
        return false;
      typeEditorId = attributeLoader.GetSingle().EditorName;
      typeEditorOptions = attributeLoader.GetSingle().Parameters;
      return true;
    }

    /// <summary>
    /// Gets the <see cref="T:Cognex.Designer.Core.Internal.EditorRegistry.TypeEditorAttribute" /> options for the given type.
    /// </summary>
    /// <param name="type">The type for which the type editor information should be returned.</param>
    /// <param name="typeEditorId">The type editor id is returned in this variable.</param>
    /// <param name="typeEditorOptions">Any options for the indicated type editor are returned in this variable.</param>
    /// <returns>Returns true if the editor is available, false otherwise.</returns>
    public static bool GetTypeEditorOptions(Type type, ref string typeEditorId, ref object[] typeEditorOptions)
    {
      if (type == (Type) null)
        return false;
      // The editor is read from the attribute on the type itself, not from a parameter.
      AttributeLoader<TypeEditorAttribute> attributeLoader = new AttributeLoader<TypeEditorAttribute>(type);
      if (!attributeLoader.AttributesFound)
        return false;
      typeEditorId = attributeLoader.GetSingle().EditorName;
      typeEditorOptions = attributeLoader.GetSingle().Parameters;
      return true;
    }

    static ArgumentDescriptor()
    {
      ArgumentDescriptor.logger = LogManager.GetLogger<ArgumentDescriptor>();
    }
  }
}
