/*
 * Builds callable functions and tags for methods and properties of application components, through
 * an export of IReflectionGenerator. When a member carries a DispatcherAttribute, its DispatcherId
 * is passed to the StandardFunction or StandardTag constructor; otherwise the object is created
 * without one. Tag creation requires an IApplicationComponent, and creating a function from a name
 * is not supported.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.Tags;
using System;
using System.Composition;
using System.Linq;
using System.Reflection;

namespace Cognex.Designer.VisionPro.Implementation
{
    /// <summary>
    /// Creates functions and tags from reflected members of application components.
    /// </summary>
    [Export(typeof(IReflectionGenerator))]
    public class ReflectionGenerator : IReflectionGenerator
    {
        /// <summary>
        /// create function with object and MethodInfo
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        public IFunction CreateFunction(object obj, MethodInfo info)
        {
            // No type check is made here; an object that is not an IApplicationComponent reaches
            // StandardFunction as null.
            var applicationComponent = obj as IApplicationComponent;

            if (!Attribute.IsDefined(info, typeof(DispatcherAttribute)))
            {
                return new StandardFunction(applicationComponent, info);
            }

            string dispatcherId;
            // IsDefined ensures at least one attribute exists; Single throws if more than one is
            // present.
            dispatcherId = info.GetCustomAttributes<DispatcherAttribute>().Single().DispatcherId;
            return new StandardFunction(applicationComponent, info, dispatcherId);
        }

        public IFunction CreateFunction(object obj, string name)
        {
            // Always throws; functions can be created only from a MethodInfo.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Create a Tag with object and propertyinfo.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public ITag CreateTag(object obj, PropertyInfo info)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            var applicationComponent = obj as IApplicationComponent;
            // An object of the wrong type is reported as ArgumentNullException with an explanatory
            // message.
            if (applicationComponent == null)
            {
                throw new ArgumentNullException("obj", "obj has to be IApplicationComponent");
            }
            if (!Attribute.IsDefined(info, typeof(DispatcherAttribute)))
            {
                // The tag is bound by property name only, so the PropertyInfo serves just for the
                // name and the attribute check.
                return new StandardTag(applicationComponent, info.Name);
            }

            string dispatcherId;
            dispatcherId = info.GetCustomAttributes<DispatcherAttribute>().Single().DispatcherId;
            return new StandardTag(applicationComponent, info.Name, dispatcherId);
        }

        /// <summary>
        /// Create a Tag with object and propertyname.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public ITag CreateTag(object obj, string name)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            var applicationComponent = obj as IApplicationComponent;
            if (applicationComponent == null)
            {
                throw new ArgumentNullException("obj", "obj has to be IApplicationComponent");
            }

            // The name is not checked against the component's properties here, and no dispatcher
            // is attached.
            return new StandardTag(applicationComponent, name);
        }
    }
}
