/*
 * Calls methods and reads or writes properties and fields that are not public, by name, through
 * reflection. Each helper looks the member up with BindingFlags, then invokes or reads it and
 * casts the result to the requested type. No lookup is checked, so a wrong or absent name gives a
 * null member and the next call throws NullReferenceException.
 */
using System;
using System.Reflection;

namespace Cognex.Designer.Controls
{
  /// <summary>
  /// The reflection helpers.
  /// </summary>
  public static class ReflectionHelpers
  {
    /// <summary>
    /// The invoke private function.
    /// </summary>
    /// <param name="obj">
    /// The obj.
    /// </param>
    /// <param name="functionName">
    /// The function name.
    /// </param>
    /// <param name="parameters">
    /// The parameters.
    /// </param>
    /// <typeparam name="TResult">
    /// </typeparam>
    /// <returns>
    /// The <see cref="TResult"/>.
    /// </returns>
    public static TResult InvokePrivateFunction<TResult>(this object obj, string functionName, params object[] parameters)
    {
      var m = obj.GetType().GetMethod(functionName, BindingFlags.Instance | BindingFlags.NonPublic);
      return (TResult)m.Invoke(obj, parameters);
    }

    /// <summary>
    /// Looks the method up on TType instead of the runtime type, because private members declared
    /// on a base class are not found through obj.GetType().
    /// </summary>
    public static TResult InvokePrivateFunction<TType, TResult>(this object obj, string functionName, params object[] parameters)
    {
      var m = typeof(TType).GetMethod(functionName, BindingFlags.Instance | BindingFlags.NonPublic);
      return (TResult)m.Invoke(obj, parameters);
    }

    public static TResult InvokeStaticPrivateFunction<TK, TResult>(string functionName,
      params object[] parameters)
    {
      var m = typeof(TK).GetMethod(functionName, BindingFlags.Static | BindingFlags.NonPublic);
      return (TResult)m.Invoke(null, parameters);
    }

    public static TResult InvokeStaticPrivateFunction<TResult>(Type t, string functionName,
      params object[] parameters)
    {
      var m = t.GetMethod(functionName, BindingFlags.Static | BindingFlags.NonPublic);
      return (TResult)m.Invoke(null, parameters);
    }

    public static TResult InvokeStaticFunction<TResult>(Type t, string functionName,
      params object[] parameters)
    {
      // Without binding flags only public members are searched, and the null target below works
      // only if the method found is static.
      var m = t.GetMethod(functionName);
      return (TResult)m.Invoke(null, parameters);
    }

    public static T GetPrivateProperty<T>(this object obj, string propertyName)
    {
      var p = obj.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.NonPublic);
      // Casting a null value to a non-nullable value type T throws, so a property that can be null
      // needs a nullable or reference T.
      return (T)p.GetValue(obj);
    }

    public static TResult GetPrivateProperty<TType, TResult>(this object obj, string propertyName)
    {
      var p = typeof(TType).GetProperty(propertyName, BindingFlags.Instance | BindingFlags.NonPublic);
      return (TResult)p.GetValue(obj);
    }

    public static void SetPrivateProperty(this object obj, string propertyName, object value)
    {
      var p = obj.GetType().GetProperty(propertyName, BindingFlags.Instance | BindingFlags.NonPublic);
      p.SetValue(obj, value);
    }

    /// <summary>
    /// Only the runtime type is searched, so a private field declared on a base class is not found.
    /// </summary>
    public static T GetPrivateField<T>(this object obj, string fieldName)
    {
      var p = obj.GetType()
        .GetField(fieldName, BindingFlags.Instance | BindingFlags.NonPublic);
      return (T)p.GetValue(obj);
    }
  }
}
