/*
 * Wraps a reflected method and its delegate as an expression function, deciding from argument
 * types whether a call fits and then invoking the delegate with converted values. The constructor
 * reads the parameter types once, notes whether the method takes a single one-dimensional array,
 * and builds a display signature. CanEvaluate, Validate and Evaluate apply the same two tests in
 * the same order: a one-to-one match against the declared parameters, then a variable-length match
 * where every argument feeds the array's element type.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Cognex.Designer.Core.Expressions.Internal.Nodes.Functions
{
  internal class DelegateFunctionInfo : IFunctionInfo
  {
    /// <summary>
    /// Parameters named like arg0 or arg12 appear in the signature by name alone, without a type.
    /// </summary>
    private static readonly Regex parameterNameConvention = new Regex("^arg\\d+$");
    private readonly MethodInfo method;
    private readonly Delegate methodDelegate;
    private readonly Type[] parameterTypes;
    /// <summary>
    /// Element type of the sole parameter when that parameter is a one-dimensional array, otherwise
    /// null; a non-null value is what enables the variable-length match.
    /// </summary>
    private readonly Type arrayParameterType;
    private readonly Type returnType;

    public DelegateFunctionInfo(string name, string comment, Delegate methodDelegate)
      : this(name, comment, methodDelegate.GetMethodInfo(), methodDelegate)
    {
    }

    public DelegateFunctionInfo(string name, string comment, MethodInfo method, Delegate methodDelegate)
      : this(name, comment, null, method, methodDelegate)
    {
    }

    /// <summary>
    /// Parameter types are read from method while calls go through methodDelegate, so both must
    /// describe the same callable; a null signature means one is generated below.
    /// </summary>
    public DelegateFunctionInfo(string name, string comment, string signature, MethodInfo method, Delegate methodDelegate)
    {
      foreach (var parameter in method.GetParameters())
      {
        if (parameter.IsOptional || parameter.IsOut || parameter.IsRetval)
        {
          throw new ArgumentException(
            "Optional, out and retval parameters are not supported by delegate based function infos.",
            "method");
        }
      }

      this.Name = name;
      this.Comment = comment;
      this.method = method;
      this.methodDelegate = methodDelegate;

      var methodParameters = method.GetParameters();
      this.parameterTypes = methodParameters.Select(p => p.ParameterType).ToArray();

      // For example, double Max(double[] values) stores double here, while an int[,] parameter or
      // a second parameter leaves it null.
      if (parameterTypes.Length == 1 && parameterTypes[0].IsArray && parameterTypes[0].GetArrayRank() == 1)
      {
        this.arrayParameterType = parameterTypes[0].GetElementType();
      }
      else
      {
        this.arrayParameterType = null;
      }

      this.returnType = method.ReturnType;

      // A method Max(double[] values) yields "Max(params double[] values)"; type names are
      // TypeCode names in lower case, so an int parameter shows as int32.
      this.Signature = signature ?? string.Format(
        "{0}({1})",
        name,
        string.Join(", ", methodParameters.Select(DelegateFunctionInfo.ParameterName)));
    }

    public string Name { get; private set; }

    public string Signature { get; private set; }

    public string Comment { get; private set; }

    public virtual bool CanEvaluate(params Type[] argumentTypes)
    {
      return this.IsExactMatch(argumentTypes) || this.IsArrayMatch(argumentTypes);
    }

    public virtual void Validate(params Type[] argumentTypes)
    {
      if (this.IsExactMatch(argumentTypes))
      {
        return;
      }

      if (this.IsArrayMatch(argumentTypes))
      {
        return;
      }

      throw new ArgumentException(
        string.Format(
          "Function '{0}' does not support arguments of type ({1}).", this.Name, string.Join<Type>(", ", argumentTypes)),
        "argumentTypes");
    }

    /// <summary>
    /// Always the method's declared return type, whatever the arguments are.
    /// </summary>
    public virtual Type GetReturnType(params Type[] argumentTypes)
    {
      return this.returnType;
    }

    public virtual object Evaluate(params ExpressionNode[] argumentNodes)
    {
      var argumentTypes = argumentNodes.Select(node => node.DataType).ToArray();
      var arguments = argumentNodes.Select(node => node.Value).ToArray();

      // Evaluate repeats the match tests itself rather than relying on an earlier Validate call.
      // The exact test runs first, so a single argument that already converts to the array type is
      // passed as that array instead of being wrapped in a new one.
      if (this.IsExactMatch(argumentTypes))
      {
        for (int i = 0; i < arguments.Length; i++)
        {
          arguments[i] = HelperFunctions.ConvertTo(arguments[i], this.parameterTypes[i]);
        }
      }
      else if (this.IsArrayMatch(argumentTypes))
      {
        // Variable-length case: Max(double[]) called with three numbers converts each one and
        // packs them into a new double[3], which becomes the only argument; zero arguments give an
        // empty array.
        var specificArray = Array.CreateInstance(this.arrayParameterType, argumentTypes.Length);
        for (int i = 0; i < specificArray.Length; i++)
        {
          specificArray.SetValue(HelperFunctions.ConvertTo(arguments[i], this.arrayParameterType), i);
        }

        arguments = new object[] { specificArray };
      }
      else
      {
        throw new ArgumentException(
          string.Format(
            "Function '{0}' does not support arguments of type ({1})", this.Name, string.Join<Type>(", ", argumentTypes)),
          "argumentNodes");
      }

      try
      {
        return this.methodDelegate.DynamicInvoke(arguments);
      }
      catch (TargetInvocationException ex)
      {
        // Unwraps the reflection wrapper so callers see the exception the function itself raised.
        throw ex.InnerException;
      }
    }

    protected bool IsExactMatch(Type[] argTypes)
    {
      if (this.parameterTypes.Length != argTypes.Length)
      {
        return false;
      }

      for (var i = 0; i < argTypes.Length; i++)
      {
        if (!HelperFunctions.CanConvertTo(argTypes[i], this.parameterTypes[i]))
        {
          return false;
        }
      }

      return true;
    }

    protected bool IsArrayMatch(Type[] argTypes)
    {
      if (this.arrayParameterType == null)
      {
        return false;
      }

      // There is no count check here, so any number of arguments, including none, matches as long
      // as each converts to the element type.
      for (var i = 0; i < argTypes.Length; i++)
      {
        if (!HelperFunctions.CanConvertTo(argTypes[i], this.arrayParameterType))
        {
          return false;
        }
      }

      return true;
    }

    private static string ParameterName(ParameterInfo parameter)
    {
      if (DelegateFunctionInfo.parameterNameConvention.IsMatch(parameter.Name))
      {
        return parameter.Name;
      }
      else
      {
        return string.Format("{0} {1}", DelegateFunctionInfo.ParameterType(parameter.ParameterType), parameter.Name);
      }
    }

    /// <summary>
    /// Types outside the listed codes, such as object or other classes, display as object; enums
    /// report the code of their underlying integer type.
    /// </summary>
    private static string ParameterType(Type type)
    {
      if (type.IsArray)
      {
        return "params " + DelegateFunctionInfo.ParameterType(type.GetElementType()) + "[]";
      }
      else
      {
        var typeCode = Type.GetTypeCode(type);
        switch (typeCode)
        {
          case TypeCode.Boolean:
          case TypeCode.Byte:
          case TypeCode.Char:
          case TypeCode.DateTime:
          case TypeCode.Decimal:
          case TypeCode.Double:
          case TypeCode.Int16:
          case TypeCode.Int32:
          case TypeCode.Int64:
          case TypeCode.SByte:
          case TypeCode.Single:
          case TypeCode.String:
          case TypeCode.UInt16:
          case TypeCode.UInt32:
          case TypeCode.UInt64:
            return typeCode.ToString().ToLowerInvariant();
          default:
            return "object";
        }
      }
    }
  }
}
