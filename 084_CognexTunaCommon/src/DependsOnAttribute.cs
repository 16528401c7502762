/*
 * Two attributes record name dependencies on members and hand them back through getter methods;
 * both may be applied several times to one member. DependsOnAttribute keeps a single name, while
 * CommandDependsOnAttribute keeps a command property name plus a list of property names.
 */
using System;

namespace Cognex.Tuna.Common
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = true)]
    public class DependsOnAttribute : Attribute
    {
        private string _name;
        private string _notifierName;

        public DependsOnAttribute(string name)
        {
            _name = name;
            // Nothing here sets this again, so the notifier name stays empty.
            _notifierName = "";
        }

        public string GetName()
        {
            return _name;
        }

        public string GetNotifierName()
        {
            return _notifierName;
        }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class CommandDependsOnAttribute : Attribute
    {
        private string _commandPropertyName;
        private string[] _properties;

        public CommandDependsOnAttribute(string commandPropertyName, params string[] properties)
        {
            _commandPropertyName = commandPropertyName;
            // If no extra names are passed, the array is empty rather than null.
            _properties = properties;
        }

        public string GetCommandPropertyName()
        {
            return _commandPropertyName;
        }

        public string[] GetProperties()
        {
            return _properties;
        }

    }
}
