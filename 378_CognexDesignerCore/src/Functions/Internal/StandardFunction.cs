/*
 * Exposes a reflected method of a component as a callable function. The constructor caches the
 * parameter list and a delegate built from the method, then reads the method's Obsolete message
 * or, failing that, its Description text. Execute matches the caller's arguments to the cached
 * parameters, fills gaps with declared defaults and converts values to the parameter types. It
 * then calls the delegate on the owner, either directly or through ThreadDispatcher under the
 * dispatcher id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Core.Functions.Internal
{
  public class StandardFunction : ApplicationComponent, IFunction, IApplicationComponent
  {
    /// <summary>
    /// Wraps InvokeDirect so the dispatcher receives an ApplicationFunction that forwards to the
    /// cached delegate.
    /// </summary>
    private readonly ApplicationFunction _function;
    private readonly ApplicationFunction _invokeFunction;
    private readonly string _mutexName;
    private readonly bool _obsolete;
    private readonly MethodInfo _reflectionMethodInfo;
    private readonly IApplicationComponent _shadowOwner;
    private readonly ParameterInfo[] _types;
    private string _description;
    private string[] _references;

    public StandardFunction(IApplicationComponent owner, MethodInfo method)
      : this(owner, method, string.Empty)
    {
    }

    /// <summary>
    /// Wraps the owner's method; with a dispatcher id the calls run through that dispatcher.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public StandardFunction(IApplicationComponent owner, MethodInfo method, string dispatcherId)
    {
      _shadowOwner = owner;
      _reflectionMethodInfo = method;
      _types = method.GetParameters();
      // An empty id makes Execute call the delegate on the current thread; any other value routes
      // the call through ThreadDispatcher.
      _mutexName = dispatcherId;
      _invokeFunction = DynamicMethodGenerator.CreateDelegate(method);
      _function = new ApplicationFunction(InvokeDirect);
      // Must come after _reflectionMethodInfo is set, because LoadObsoleteMessage reads it. An
      // Obsolete message becomes the description, and the Description attribute is then never
      // read.
      _obsolete = LoadObsoleteMessage();
      if (!_obsolete)
      {
        var description = new AttributeLoader<DescriptionAttribute>(method);
        if (description.AttributesFound)
        {
          _description = description.GetSingle().Description;
        }
      }
    }

    public ArgumentDescriptor[] Arguments
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        var list = new List<ArgumentDescriptor>();
        // Rebuilt from reflection on each read rather than from _types, so every call returns a
        // new array.
        var parameters = _reflectionMethodInfo.GetParameters();
        for (var i = 0; i < parameters.Length; i++)
        {
          var parameter = parameters[i];
          list.Add(new ArgumentDescriptor(parameter));
        }
        return list.ToArray();
      }
    }

    public bool CanExecute
    {
      // Only the presence of an owner is checked.
      [MethodImpl(MethodImplOptions.NoInlining)] get { return _shadowOwner != null; }
    }

    public string Information
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return _description; }
    }

    public bool IsObsolete
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return _obsolete; }
    }

    public IApplicationComponent Owner
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return _shadowOwner; }
    }

    public string[] References
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return _references; }
    }

    public Type ReturnType
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return _reflectionMethodInfo.ReturnType; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public object Execute(object[] @params)
    {
      // Throws only when fewer values are supplied than there are non-optional parameters. Extra
      // values pass this check and are ignored, since the loop below stops at the parameter count.
      if ((_types != null) && (@params.Length != _types.Length))
      {
        var source = from p in _types
                     where !p.IsOptional
                     select p;
        if (@params.Length < source.Count())
        {
          throw new Exception("validation.errors.invalidFunctionParameterCountOptional");
        }
      }
      var values = new object[_types.Length];
      for (var i = 0; i < _types.Length; i++)
      {
        object obj2;
        // Example: for (int a, int b = 5) called with one value, a takes that value and b takes
        // its declared default 5, which then goes through the same type handling.
        if (i >= @params.Length)
        {
          obj2 = _types[i].DefaultValue;
        }
        else
        {
          obj2 = @params[i];
        }
        var type = _types[i].ParameterType;
        // Parameters typed object accept any value, null included, unchanged.
        if (type == typeof (object))
        {
          values[i] = obj2;
        }
        else if (obj2 != null)
        {
          // A value whose type TypeHelper.IsSubType accepts for the parameter type is passed as
          // is; anything else goes through ConvertEx.ChangeType.
          if (TypeHelper.IsSubType(obj2.GetType(), type))
          {
            values[i] = obj2;
          }
          else
          {
            values[i] = ConvertEx.ChangeType(obj2, _types[i].ParameterType, null, false);
          }
        }
        else
        {
          values[i] = null;
        }
      }
      if (string.IsNullOrEmpty(_mutexName))
      {
        return _invokeFunction(_shadowOwner, values);
      }
      // The owner and the prepared values are packed into one array and handed to the dispatcher
      // together with _function.
      return ThreadDispatcher.Invoke(_mutexName, _function, new object[] { _shadowOwner, values });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private object InvokeDirect(object owner, object[] arguments)
    {
      return _invokeFunction(owner, arguments);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool LoadObsoleteMessage()
    {
      var loader = new AttributeLoader<ObsoleteAttribute>(_reflectionMethodInfo);
      if (loader.AttributesFound)
      {
        _description = loader.GetSingle().Message;
        return true;
      }
      return false;
    }
  }
}
