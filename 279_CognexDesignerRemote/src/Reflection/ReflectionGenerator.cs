/*
 * Exported through System.Composition as a shared IReflectionGenerator, it turns a method or
 * property of an object into a function or tag wrapper.
 */
using System;
using System.Reflection;
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.Remote.Reflection
{
    [Shared, Export(typeof(IReflectionGenerator))]
    internal class ReflectionGenerator : IReflectionGenerator
    {
        public IFunction CreateFunction(Object obj, MethodInfo info)
        {
            return new GeneratedFunction(obj, info);
        }

        /// <summary>
        /// The name overloads search only the public members of the object's runtime type, and obj
        /// must not be null because GetType is called on it.
        /// </summary>
        public IFunction CreateFunction(Object obj, string name)
        {
            return new GeneratedFunction(obj, obj.GetType().GetMethod(name));
        }

        public ITag CreateTag(Object obj, PropertyInfo info)
        {
            return new GeneratedTag(obj, info);
        }

        public ITag CreateTag(Object obj, string name)
        {
            return new GeneratedTag(obj, obj.GetType().GetProperty(name));
        }
    }
}
