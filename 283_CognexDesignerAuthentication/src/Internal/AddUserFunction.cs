/*
 * Exposes adding a user as a callable function whose argument list is built once in the
 * constructor. The arguments are the Username and Password strings first, then one argument per
 * supplied user field in the order given. Execute passes the raw parameter array unchanged to the
 * owning service's AddUser and returns nothing, so callers must pass values in that same order.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Authentication.Internal;

namespace Cognex.Designer.Authentication.Internal
{
    class AddUserFunction : ApplicationComponent, IFunction
    {
        private UserManagementService m_owner;
        private ArgumentDescriptor[] m_arguments;

        /// <summary>
        /// Argument descriptors use each field's Name, not its database column name; with two
        /// fields the function takes four arguments.
        /// </summary>
        public AddUserFunction(UserManagementService owner, IEnumerable<UserField> fields)
        {
            m_owner = owner;

            var arguments = new List<ArgumentDescriptor>()
            {
                new ArgumentDescriptor("Username", typeof(string)),
                new ArgumentDescriptor("Password", typeof(string)),
            };
            arguments.AddRange(
                fields.Select(f => new ArgumentDescriptor(f.Name, f.Type)));
            
            m_arguments = arguments.ToArray();
        }

        public ArgumentDescriptor[] Arguments
        {
            get { return m_arguments; }
        }

        public bool CanExecute
        {
            get { return true; }
        }

        public string Information
        {
            get { return string.Empty; }
        }

        public bool IsObsolete
        {
            get { return false; }
        }

        public IApplicationComponent Owner
        {
            get { return m_owner; }
        }

        public string[] References
        {
            get { return new string[] { }; }
        }

        public Type ReturnType
        {
            get { return null; }
        }

        /// <summary>
        /// The parameters are not checked here; any validation is left to the owner's AddUser.
        /// </summary>
        public object Execute(object[] @params)
        {
            m_owner.AddUser(@params);
            return null;
        }
    }
}
