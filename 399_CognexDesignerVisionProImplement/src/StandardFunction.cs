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

namespace Cognex.Designer.VisionPro.Implementation
{
    /// <summary>
    /// Standard function
    /// </summary>
    public class StandardFunction : ApplicationComponent, IFunction, Cognex.Designer.Core.Internal.IZoneProvider
    {
        private readonly string _dispatcherId;
        private readonly Cognex.Designer.Core.Internal.ApplicationFunction _dispatcher;
        private readonly Cognex.Designer.Core.Internal.ApplicationFunction _delegate;
        private readonly System.Reflection.MethodInfo _methodInfo;
        private readonly System.Reflection.ParameterInfo[] _parameterInfos;
        private string _information;
        private readonly bool _isObsolete;
        private readonly IApplicationComponent _owner;
        private string _zone;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Cognex.Designer.VisionPro.Implementation.StandardFunction"/> class.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="methodInfo">The method information.</param>
        public StandardFunction(IApplicationComponent component, MethodInfo methodInfo)
        {
            _owner = component;
            _methodInfo = methodInfo;
            _parameterInfos = _methodInfo.GetParameters();
            // CheckIfObsolete also sets Information from the attribute message.
            _isObsolete = CheckIfObsolete();
            // Zone comes from ComponentZoneAttribute on the method and is null when the attribute
            // is absent.
            Zone = GetZone();
            _dispatcher = DynamicMethodGenerator.CreateDelegate(methodInfo);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Cognex.Designer.VisionPro.Implementation.StandardFunction"/> class.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="methodInfo">The method information.</param>
        /// <param name="dispatcherId">The dispatcher identifier.</param>
        public StandardFunction(IApplicationComponent component, MethodInfo methodInfo, string dispatcherId)
        {
            _owner = component;
            _methodInfo = methodInfo;
            _parameterInfos = _methodInfo.GetParameters();
            _isObsolete = CheckIfObsolete();
            _dispatcher = DynamicMethodGenerator.CreateDelegate(methodInfo);
            Zone = GetZone();
            if (!string.IsNullOrEmpty(dispatcherId))
            {
                _dispatcherId = dispatcherId;
                // _delegate is set only together with a dispatcher id, and Execute uses it only in
                // that case.
                _delegate = Invoke;
            }
        }

#region IFunction Members

        /// <summary>
        /// Executes the specified function.
        /// </summary>
        /// <param name="params">The parameters.</param>
        /// <returns>The result of function execution.</returns>
        public object Execute(object[] @params)
        {
            if (_parameterInfos == null)
            {
                throw new NullReferenceException("Function parameters are null.");
            }
            // Only non-optional parameters must be supplied. A missing trailing optional parameter
            // takes its declared DefaultValue below. Example: for M(int a, int b = 5), one or two
            // arguments are accepted, and a call with 7 yields values {7, 5}.
            if (@params.Length < _parameterInfos.Where(p => !p.IsOptional).Count())
            {
                throw new Exception("Invalid number of parameters.");
            }
            object[] values = new object[_parameterInfos.Length];

            for (int i = 0; i < _parameterInfos.Length; i++)
            {
                object param;
                if (i < @params.Length)
                {
                    param = @params[i];
                }
                else
                {
                    param = _parameterInfos[i].DefaultValue;
                }
                var type = _parameterInfos[i].ParameterType;
                // A parameter typed object receives the value unconverted, null included.
                if (type == typeof(object))
                {
                    values[i] = param;
                    continue;
                }
                // Null passes through unconverted for every parameter type.
                if (param == null)
                {
                    values[i] = null;
                    continue;
                }
                // A value already of the parameter type, or of a subtype, is passed as it is.
                if (TypeHelper.IsSubType(param.GetType(), type))
                {
                    values[i] = param;
                    continue;
                }
                // The argument did not match this sole array parameter, so the whole argument list
                // is converted to the array type. This lets callers pass the elements as separate
                // arguments. The loop ends because there is only one parameter.
                if (_parameterInfos.Length == 1 && _parameterInfos[i].ParameterType.IsArray)
                {
                    values[i] = ConvertEx.ChangeType(@params, _parameterInfos[i].ParameterType, null, false);
                    break;
                }
                // Any other value goes through ConvertEx.ChangeType to the declared parameter
                // type.
                values[i] = ConvertEx.ChangeType(param, _parameterInfos[i].ParameterType, null, false);
            }

            // Without a dispatcher id the method runs on the calling thread. Otherwise
            // ThreadDispatcher.Invoke runs _delegate on the named dispatcher.
            if (string.IsNullOrEmpty(_dispatcherId))
            {
                return _dispatcher(Owner, values);
            }
            return ThreadDispatcher.Invoke(_dispatcherId, _delegate, Owner, values);
        }

        /// <summary>
        /// Gets the arguments.
        /// </summary>
        /// <value>The arguments.</value>
        public ArgumentDescriptor[] Arguments
        {
            get
            {
                // A new array is built on each read, so changes to it do not affect this function.
                return GetArguments();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can execute.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance can execute; otherwise, <c>false</c>.
        /// </value>
        public bool CanExecute
        {
            get
            {
                // Execute calls the method on Owner, so a function without an owner reports that
                // it cannot execute.
                return Owner != null;
            }
        }

        /// <summary>
        /// Gets the information about obsolete function.
        /// </summary>
        /// <value>Information.</value>
        public string Information
        {
            get
            {
                return _information;
            }
            private set
            {
                _information = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is obsolete.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is obsolete; otherwise, <c>false</c>.
        /// </value>
        public bool IsObsolete
        {
            get
            {
                return _isObsolete;
            }
        }

        /// <summary>
        /// Gets the owner.
        /// </summary>
        /// <value>The owner.</value>
        public IApplicationComponent Owner
        {
            get
            {
                return _owner;
            }
        }

        /// <summary>
        /// Gets the assemblies a script calling this function needs: none beyond the function's own.
        /// </summary>
        public string[] References => new string[0];

        /// <summary>
        /// Gets the type of the return.
        /// </summary>
        /// <value>The type of the return.</value>
        public System.Type ReturnType
        {
            get
            {
                return _methodInfo.ReturnType;
            }
        }

        /// <summary>
        /// Gets the zone.
        /// </summary>
        /// <value>The zone.</value>
        public string Zone
        {
            get
            {
                return _zone;
            }
            private set
            {
                _zone = value;
            }
        }

#endregion

        /// <summary>
        /// This wraps _dispatcher in an ApplicationFunction-shaped delegate for ThreadDispatcher.
        /// </summary>
        private object Invoke(object component, object[] values)
        {
            return _dispatcher(component, values);
        }

        private ArgumentDescriptor[] GetArguments()
        {
            List<ArgumentDescriptor> parameters = new List<ArgumentDescriptor>();
            System.Reflection.ParameterInfo[] parameterInfos = _methodInfo.GetParameters();
            for (int i = 0; i < parameterInfos.Length; i++)
            {
                var parameterInfo = parameterInfos[i];
                parameters.Add(new ArgumentDescriptor(parameterInfo));
            }
            return parameters.ToArray();
        }

        private bool CheckIfObsolete()
        {
            var attributes = new AttributeLoader<ObsoleteAttribute>(_methodInfo);
            if (!attributes.AttributesFound)
            {
                return false;
            }
            // Information stays null for methods without ObsoleteAttribute.
            Information = attributes.GetSingle().Message;
            return true;
        }

        private string GetZone()
        {
            var attributes = new AttributeLoader<ComponentZoneAttribute>(this._methodInfo);
            if (attributes.AttributesFound)
            {
                return attributes.GetSingle().Zone;
            }
            return null;
        }
    }
}
