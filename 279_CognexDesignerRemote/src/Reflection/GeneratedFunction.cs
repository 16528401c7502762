/*
 * Wraps a reflected method as a Designer function. The constructor reads the method's parameters,
 * return type, zone attribute and obsolete attribute once into readonly fields, and the properties
 * return those cached values. Execute invokes the method on the owner with the caller's argument
 * array.
 */
using System;
using System.Reflection;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.Remote.Reflection
{
    internal class GeneratedFunction : ApplicationComponent, IFunction
    {
        private readonly MethodInfo _info;

        private readonly ArgumentDescriptor[] _args;

        private readonly bool _canExecute;

        private readonly string _information;

        private readonly bool _isObsolete;

        private readonly IApplicationComponent _owner;

        private readonly Type _return;

        private readonly string _zone;

        public GeneratedFunction(Object owner, MethodInfo methodInfo)
        {
            _info = methodInfo;

            _canExecute = true;

            // Each parameter becomes one ArgumentDescriptor in declaration order, so the array
            // passed to Execute should follow the same order and count.
            _args = methodInfo.GetParameters().Select(item => new ArgumentDescriptor(item)).ToArray();

            // The as-cast leaves Owner null when the given object is not an IApplicationComponent,
            // and Execute passes that Owner as the invocation target.
            _owner = owner as IApplicationComponent;

            _return = methodInfo.ReturnType;

            // Zone stays null when the method carries no ComponentZoneAttribute.
            _zone = methodInfo.GetCustomAttribute<ComponentZoneAttribute>()?.Zone;

            ObsoleteAttribute attribute = methodInfo.GetCustomAttribute<ObsoleteAttribute>();
            
            // Without an ObsoleteAttribute, IsObsolete keeps false and Information keeps null.
            if (attribute != null)
            {
                _isObsolete = true;

                _information = attribute.Message;
            }
        }

        public ArgumentDescriptor[] Arguments => _args;

        public bool CanExecute => _canExecute;

        public string Information => _information;
                
        public bool IsObsolete => _isObsolete;

        public IApplicationComponent Owner => _owner;

        public Type ReturnType => _return;

        // A function made from a method refers to no script sources.
        public string[] References => new string[0];

        public string Zone => _zone;

        public object Execute(object[] @params)
        {
            return _info.Invoke(Owner, @params);
        }
    }
}
