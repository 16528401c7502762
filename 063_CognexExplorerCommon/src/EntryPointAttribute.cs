/*
 * Marks an assembly, possibly more than once, with a type to use as an entry point and an optional
 * name for it. The constructor rejects a null type, and the name may stay null.
 */
using System;

namespace Cognex.Explorer.Common
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class EntryPointAttribute : Attribute
    {
        public EntryPointAttribute(Type type, string entryPointName = null)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            EntryPoint = type;
            EntryPointName = entryPointName;
        }

        public Type EntryPoint { get; private set; }

        public string EntryPointName { get; private set; }
    }
}
