/*
 * Looks up a registered component by path and returns its internal object, or null if the
 * component does not implement IInternalObjectAccess.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using System.Collections.Generic;

namespace Cognex.Designer.Windows.Functions
{
    public sealed class InternalObjectAccessor
    {
        [ComponentZone("Runtime"), Published, Category(nameof(System))]
        public static object GetInternalObject(string path)
        {
            // The loop body always returns, so this acts as a single check, and a path that is not
            // registered reaches the throw.
            while (Host.Register.Exists(path))
            {
                if (Host.Register.GetComponent(path) is IInternalObjectAccess component)
                {
                    return component.GetInternalObject();
                }

                return null;
            }

            throw new KeyNotFoundException("The componentName is not unique.");
        }
    }
}
