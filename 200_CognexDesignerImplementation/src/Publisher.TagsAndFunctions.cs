using System.Composition;
using System.Linq;
using System.Reflection;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags.Internal;

namespace Cognex.Designer.Implementation
{
    internal partial class Publisher
    {
        [ImportingConstructor]
        public Publisher(IRegister register, IReflectionGenerator generator, ITagManager tagManager, IFunctionManager functionManager)
        {
            this.register = register;
            this.generator = generator;
            this.tagManager = tagManager;
            this.functionManager = functionManager;
        }

        /// <summary>
        /// Each public property of the component marked <see cref="PublishedAttribute"/> becomes a
        /// tag, registered under the property's name below the component.
        /// </summary>
        private void PublishObjects(IApplicationComponent component)
        {
            foreach (var property in component.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(PublishedAttribute.IsPublished))
            {
                var tag = generator.CreateTag(component, property);
                register.RegisterComponent(tag, property.Name, component);
                tagManager.AddTag(tag);
            }
        }

        /// <summary>
        /// Each public method of the component marked <see cref="PublishedAttribute"/> becomes a
        /// function, registered under the method's name below the component.
        /// </summary>
        private void PublishFunctions(IApplicationComponent component)
        {
            foreach (var method in component.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).Where(PublishedAttribute.IsPublished))
            {
                var function = generator.CreateFunction(component, method);
                register.RegisterComponent(function, method.Name, component);
                functionManager.AddNewFunction(function);
            }
        }
    }
}
