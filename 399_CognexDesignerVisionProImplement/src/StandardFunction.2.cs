/*
 * Wraps a reflected method as a function that runs against an owning component. Each constructor
 * builds a delegate from the MethodInfo, caches its parameters, and reads the method's
 * ObsoleteAttribute and ComponentZoneAttribute to set IsObsolete, Information and Zone. Execute
 * fills in and converts the caller's arguments to match the parameter list. It then invokes the
 * delegate on the owner, either directly or through ThreadDispatcher when a dispatcher id was
 * supplied.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.VisionPro.Interfaces;

namespace Cognex.Designer.VisionPro.Implementation
{
    public class StandardFunction : ApplicationComponent, IFunction, IApplicationComponent, IZoneProvider
    {
        private readonly string dispatcherKey;
        private readonly DynamicMethodGenerator.ApplicationFunction dispatchedFunction;
        private readonly DynamicMethodGenerator.ApplicationFunction function;
        private readonly MethodInfo method;
        private readonly ParameterInfo[] parameters;
        private readonly bool isObsolete;
        private readonly IApplicationComponent owner;
        
        public StandardFunction(IApplicationComponent component, MethodInfo methodInfo)
        {
            owner = component;
            function = DynamicMethodGenerator.CreateDelegate(methodInfo);
            method = methodInfo;
            parameters = methodInfo.GetParameters();
            // The method field must already be set here, because IsObsolete2 and GetZone both read
            // it; IsObsolete2 also fills Information as a side effect.
            isObsolete = IsObsolete2();
            Zone = GetZone();
        }

        public StandardFunction(IApplicationComponent component, MethodInfo methodInfo, string dispatcherId)
        {
            owner = component;
            if (!string.IsNullOrEmpty(dispatcherId))
            {
                dispatcherKey = dispatcherId;
                // The lambda reads the function field when it is invoked, not when it is created,
                // so it uses the delegate assigned on the next line.
                dispatchedFunction = (DynamicMethodGenerator.ApplicationFunction)((target, args) => function.Invoke(target, args));
            }
            function = DynamicMethodGenerator.CreateDelegate(methodInfo);
            method = methodInfo;
            parameters = method.GetParameters();
            isObsolete = IsObsolete2();
            Zone = GetZone();
        }

        public ArgumentDescriptor[] Arguments => GetArguments();

        /// <summary>
        /// Only the presence of an owner is checked; argument validity is checked later, in
        /// Execute.
        /// </summary>
        public bool CanExecute => Owner != null;

        public string Information { get; private set; }

        public bool IsObsolete => isObsolete;

        public IApplicationComponent Owner => owner;

        public Type ReturnType => method.ReturnType;

        public string Zone { get; private set; }

        public object Execute(object[] @params)
        {
            if (parameters == null)
            {
                throw new NullReferenceException("functionParams is null");
            }
            // An argument count is rejected only when it is below the number of required
            // parameters. For (int a, int b = 5), one argument passes and zero fails. Three
            // arguments also pass, and the loop below ignores the extra one.
            if (@params.Length != parameters.Length && @params.Length < parameters.Where(p => !p.IsOptional).Count())
            {
                throw new Exception("SET: $$$Wrong number of arguments$$$");
            }

            var array = new object[parameters.Length];
            for (var i = 0; i < parameters.Length; ++i)
            {
                // Positions the caller left out take the parameter's declared default value.
                var a = i < @params.Length ? @params[i] : parameters[i].DefaultValue;
                var paramType = parameters[i].ParameterType;
                // Parameters typed object accept any value, null included, without conversion.
                if (paramType is object &&  paramType == typeof (object))
                {
                    array[i] = a;
                }
                else if (a != null)
                {
                    if (TypeHelper.IsSubType(a.GetType(), paramType))
                    {
                        array[i] = a;
                        continue;
                    }
                    // A lone array parameter called with separate elements gets the whole argument
                    // list converted. For f(int[] x) called with 1, 2, 3, the first value is not
                    // an int[], so all three values go to ConvertEx.ChangeType together.
                    if (parameters.Length == 1 && parameters[i].ParameterType.IsArray)
                    {
                        array[i] = ConvertEx.ChangeType(@params, parameters[i].ParameterType, null, false);
                        continue;
                    }
                    array[i] = ConvertEx.ChangeType(a, parameters[i].ParameterType, null, false);
                }
                else
                {
                    // A null argument stays null and is not converted, whatever the parameter
                    // type.
                    array[i] = null;
                }
            }
            // With a dispatcher key, the call runs through ThreadDispatcher with the wrapping
            // delegate; otherwise it runs directly.
            if (!string.IsNullOrEmpty(dispatcherKey))
            {
                return ThreadDispatcher.Invoke(dispatcherKey, (Delegate)dispatchedFunction, Owner, array);
            }
            return function.Invoke(Owner, array);
        }

        private ArgumentDescriptor[] GetArguments()
        {
            // Descriptors are rebuilt from the method on every read of Arguments rather than taken
            // from the cached parameters.
            var @array = (ParameterInfo[])method.GetParameters();
            var list = new List<ArgumentDescriptor>();
            for (var i = 0; i < @array.Length; i++)
            {
                var p = @array[i];
                list.Add(new ArgumentDescriptor(p));
            }
            return list.ToArray();
        }

        private bool IsObsolete2()
        {
            var attributeLoader = new AttributeLoader<ObsoleteAttribute>(method);
            if (attributeLoader.AttributesFound)
            {
                // The obsolete message is stored so callers can show why the function is obsolete.
                Information = attributeLoader.GetSingle().Message;
                return true;
            }
            return false;
        }

        private string GetZone()
        {
            var attributeLoader = new AttributeLoader<ComponentZoneAttribute>(method);
            if (!attributeLoader.AttributesFound)
            {
                // A method without the zone attribute has a null Zone.
                return null;
            }
            return attributeLoader.GetSingle().Zone;
        }
    }
}
