using System;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.ObjectModel.Internal;
using System.Reflection;
using System.Collections.Generic;
using System.Composition;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core;

namespace Cognex.Designer.Implementation
{
    /// <summary>
    /// Implements <see cref="IPublisher"/>.
    /// Single instance of object.
    /// </summary>
    [Export(typeof(IPublisher))]
    [Shared]
    internal partial class Publisher : IPublisher
    {
        private readonly IRegister register;
        private readonly IReflectionGenerator generator;
        private readonly ITagManager tagManager;
        private readonly IFunctionManager functionManager;


        /// <summary>
        /// Registers all objects and functions of the component.
        /// </summary>
        /// <param name="component">Component to which published objects will be associated.</param>        
        public void PublishAll(IApplicationComponent component)
        {
            // Objects are published before functions. This method does not check for null, unlike
            // UnPublishAll.
            PublishObjects(component);
            PublishFunctions(component);

        }
        /// <summary>
        /// Un-registers all objects and functions - tags are removed from external storages.
        /// </summary>
        /// <param name="component">Component from which published objects will be dissociated.</param>
        public void UnPublishAll(IApplicationComponent component)
        {
            // A null component is rejected before either manager is touched, so nothing is
            // removed.
            if( component == null )
            {
                throw new ArgumentNullException("component");
            }
            // Tags are removed before functions. If RemoveTags throws, the component's functions
            // stay.
            tagManager.RemoveTags(component);
            functionManager.RemoveFunctions(component);          
        }

        /// <summary>
        /// Publishes from assemblies - registers objects in in application object registry and functions.
        /// </summary>
        /// <param name="assemblies">List of assemblies with published elements.</param>
        /// <remarks>
        /// To generate tags call <see cref="PublishAll"/> after this function
        /// </remarks>
        public void Publish(IEnumerable<Assembly> assemblies)
        {
            foreach (var assembly in assemblies)
            {
                // GetTypes throws if any type in the assembly cannot be loaded, which stops
                // publishing the remaining assemblies.
                foreach (var type in assembly.GetTypes())
                {
                    // Only public static methods declared on the type itself are returned.
                    // Inherited statics need FlattenHierarchy, so each method is visited once.
                    foreach (var method in type.GetMethods(BindingFlags.Public | BindingFlags.Static))
                    {
                        if (PublishedAttribute.IsPublished(method))
                        {
                            // The target is null because only static methods reach this point.
                            var func = generator.CreateFunction(null, method);

                            var catAttr = method.GetCustomAttribute<CategoryAttribute>(true);
                            if (catAttr != null)
                            {
                                // The key is "Category/MethodName", so category "Math" and method
                                // Add give "Math/Add". Overloads of one method produce the same
                                // key.
                                register.RegisterComponent(func, $"{catAttr.Category}/{method.Name}");
                            }
                            else
                            {
                                register.RegisterComponent(func, method.Name);
                            }

                            // Every published method is added to the function list, whether or not
                            // it has a category.
                            functionManager.AddNewFunction(func);
                        }
                    }
                }
            }
        }
    }
}
