/*
 * Adds an IsValueType extension on Type, answered through its TypeInfo rather than directly on
 * Type.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace Cognex.Designer.Core {
  static class ReflectionExtensions {
    public static Boolean IsValueType(this Type type) {
      return type.GetTypeInfo().IsValueType;
    }
  }
}
