/*
 * Builds a fixed set of JavaScript-compatible value types: integral and floating numbers, char,
 * string, bool, DateTime, DataSet and TableData. Each type is mapped to the name
 * SystemTypeResolver gives it. IsTypeSupported also accepts any enum, and any array whose element
 * type passes the same test.
 */
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database;
using System;
using System.Collections.Generic;
using System.Composition;

namespace Cognex.Designer.VisionPro.Implementation.Web
{
  /// <summary>
  /// WebSupportedType imports this instance through the "JS" contract name and layers its own types
  /// on top.
  /// </summary>
  [Export("JS", typeof (ISupportedTypes))]
  internal class JsSupportedTypes : ISupportedTypes
  {
    private readonly Dictionary<Type, string> supportedTypes;
    private readonly Type defaultType;

    [ImportingConstructor]
    public JsSupportedTypes()
    {
      this.supportedTypes = new Dictionary<Type, string>();
      this.defaultType = typeof (string);
      // RegisterType uses Dictionary.Add, so registering the same type twice throws
      // ArgumentException.
      this.RegisterType(typeof (byte));
      this.RegisterType(typeof (sbyte));
      this.RegisterType(typeof (short));
      this.RegisterType(typeof (ushort));
      this.RegisterType(typeof (int));
      this.RegisterType(typeof (uint));
      this.RegisterType(typeof (long));
      this.RegisterType(typeof (ulong));
      this.RegisterType(typeof (float));
      this.RegisterType(typeof (double));
      this.RegisterType(typeof (char));
      this.RegisterType(typeof (string));
      this.RegisterType(typeof (bool));
      this.RegisterType(typeof (DateTime));
      this.RegisterType(typeof (DataSet));
      this.RegisterType(typeof (TableData));
    }

    public IEnumerable<Type> AvailableTypes => (IEnumerable<Type>) this.supportedTypes.Keys;

    public Type DefaultType => this.defaultType;

    public IEnumerable<string> SupportedTypes => (IEnumerable<string>) this.supportedTypes.Values;

    public bool IsTypeSupported(Type type)
    {
      if (this.supportedTypes.ContainsKey(type))
        return true;
      // Arrays recurse on their element type: for int[][] the test checks int[] and then int,
      // which is registered, so it passes. An enum array passes through the enum rule.
      return type.IsEnum || type.IsArray && this.IsTypeSupported(type.GetElementType());
    }

    public void RegisterType(Type type)
    {
      this.supportedTypes.Add(type, SystemTypeResolver.TypeToName(type));
    }
  }
}
