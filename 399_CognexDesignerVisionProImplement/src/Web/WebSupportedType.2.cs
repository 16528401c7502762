/*
 * Extends the JS type set with VisionPro image and record types and with query types for the web
 * layer. The constructor registers the two static arrays into its own dictionary. AvailableTypes,
 * SupportedTypes and IsTypeSupported each combine that dictionary with the imported JS instance,
 * listing the local entries first and the JS ones after them.
 */
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.Database.Internal;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.VisionPro.Implementation.Web
{
  [Export("Web", typeof (ISupportedTypes))]
  internal class WebSupportedType : ISupportedTypes
  {
    /// <summary>
    /// These arrays are read only by the constructor, so later changes to them do not reach an
    /// instance that is already built.
    /// </summary>
    public static Type[] SupportedImageTypes = new Type[5]
    {
      typeof (ICogImage),
      typeof (CogImage8Grey),
      typeof (CogImage24PlanarColor),
      typeof (ICogRecord),
      typeof (CogRecord)
    };
    public static Type[] SupportedQueryTypes = new Type[2]
    {
      typeof (IQuery),
      typeof (Query)
    };
    private readonly ISupportedTypes jsSupportedTypes;
    private readonly Dictionary<Type, string> supportedTypes;
    private readonly Type defaultType;

    [ImportingConstructor]
    public WebSupportedType([Import("JS")] ISupportedTypes jsSupportedTypes)
    {
      this.jsSupportedTypes = jsSupportedTypes;
      this.supportedTypes = new Dictionary<Type, string>();
      this.defaultType = typeof (string);
      foreach (Type supportedImageType in WebSupportedType.SupportedImageTypes)
        this.RegisterType(supportedImageType);
      foreach (Type supportedQueryType in WebSupportedType.SupportedQueryTypes)
        this.RegisterType(supportedQueryType);
    }

    public IEnumerable<Type> AvailableTypes => (IEnumerable<Type>) this.supportedTypes.Keys.Concat<Type>(this.jsSupportedTypes.AvailableTypes);

    public Type DefaultType => this.defaultType;

    public IEnumerable<string> SupportedTypes => (IEnumerable<string>) this.supportedTypes.Values.Concat<string>(this.jsSupportedTypes.SupportedTypes);

    public bool IsTypeSupported(Type type)
    {
      // Arrays of web types need this local recursion. For CogImage8Grey[] the JS test fails
      // because its element is not a JS type, and the recursive call then finds CogImage8Grey
      // here.
      if (!this.supportedTypes.ContainsKey(type) && !this.jsSupportedTypes.IsTypeSupported(type))
        return type.IsArray && this.IsTypeSupported(type.GetElementType());
      return true;
    }

    public void RegisterType(Type type)
    {
      // Duplicates are checked only against the local dictionary, so a type already in the JS set
      // can be added here and then appears twice in AvailableTypes.
      this.supportedTypes.Add(type, SystemTypeResolver.TypeToName(type));
    }
  }
}
