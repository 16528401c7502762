/*
 * Keeps a static record of placeholder functions registered by name with the host register, so
 * they can be looked up and later removed as a batch. AddFunction registers a placeholder and
 * remembers its name, GetFunction resolves any name through the register, and ClearAll unregisters
 * every remembered name and forgets them.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using System;
using System.Collections.Generic;

namespace Cognex.Designer.IDE.Internal.Automation
{
    internal sealed class Functions
    {
        #region FIELDS
        /// <summary>
        /// Names added through AddFunction; ClearAll removes exactly these from the register.
        /// </summary>
        private static readonly Dictionary<string, Cognex.Designer.Core.Functions.Internal.IFunction> m_functions;
        #endregion

        #region CONSTRUCTOR
        private Functions()
        {
        }

        static Functions()
        {
            m_functions = new Dictionary<string, Cognex.Designer.Core.Functions.Internal.IFunction>();
        }
        #endregion

        #region METHODS

        #region PUBLIC
        /// <summary>
        /// Looks in the host register, not m_functions, so it also returns components registered
        /// elsewhere under the name; a missing name yields null.
        /// </summary>
        public static Cognex.Designer.Core.Functions.Internal.IFunction GetFunction(string functionName)
        {
            if (Cognex.Designer.Core.Internal.Host.Register.Exists(functionName))
            {
                return (Cognex.Designer.Core.Functions.Internal.IFunction)Cognex.Designer.Core.Internal.Host.Register.GetComponent(functionName);
            }

            return null;
        }

        public static void AddFunction(string functionName, Type returnType, ArgumentDescriptor[] argumentDescriptors)
        {
            Cognex.Designer.Core.Functions.Internal.PlaceHolderFunction function;
            // A name already added here is ignored and the first placeholder stays; the check
            // covers only this dictionary, not other register entries.
            if (m_functions.ContainsKey(functionName))
            {
                return;
            }

            function = new Cognex.Designer.Core.Functions.Internal.PlaceHolderFunction(null, argumentDescriptors, returnType);
            Cognex.Designer.Core.Internal.Host.Register.RegisterComponent(function, functionName);
            m_functions.Add(functionName, function);
        }

        public static void ClearAll()
        {
            Dictionary<string, Cognex.Designer.Core.Functions.Internal.IFunction>.Enumerator enumerator = m_functions.GetEnumerator();
            while (enumerator.MoveNext())
            {
                KeyValuePair<string, Cognex.Designer.Core.Functions.Internal.IFunction> item = enumerator.Current;
                Cognex.Designer.Core.Internal.Host.Register.RemoveComponent(item.Key);
            }
            m_functions.Clear();
        }
        #endregion
        #endregion
    }
}
