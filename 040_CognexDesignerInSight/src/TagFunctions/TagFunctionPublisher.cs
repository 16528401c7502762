namespace TagFunctions
{
    using System.Collections.Generic;
    using System.Composition;
    using System.Linq;

    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Functions.Internal;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.Implementation.Tags;

    /// <summary>
    /// Publishes the published methods of a tag's data type as functions.
    /// </summary>
    [Export(typeof(ITagFunctionPublisher))]
    [Shared]
    internal class TagFunctionPublisher : ITagFunctionPublisher
    {
        private readonly IReflectionGenerator _reflectionGenerator;

        private readonly IRegister _register;

        private readonly IFunctionManager _functionManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="TagFunctionPublisher"/> class.
        /// </summary>
        /// <param name="register">the component register</param>
        /// <param name="reflectionGenerator">the generator that creates functions from methods</param>
        /// <param name="functionManager">the function manager</param>
        [ImportingConstructor]
        public TagFunctionPublisher(IRegister register, IReflectionGenerator reflectionGenerator, IFunctionManager functionManager)
        {
            _register = register;
            _reflectionGenerator = reflectionGenerator;
            _functionManager = functionManager;
        }

        /// <summary>
        /// Creates, registers and adds a function for every published method of the tag's data type.
        /// </summary>
        /// <param name="tag">the tag whose functions are published</param>
        /// <returns>the published functions, or null if the tag is not registered</returns>
        public List<IFunction> PublishFunctions(ITag tag)
        {
            // An unregistered tag returns null rather than an empty list, so callers can tell "not
            // registered" apart from "no published methods".
            if (((IApplicationComponent)tag).Handle == null || !_register.Exists((((IApplicationComponent)tag)).Handle.Ptr))
            {
                return null;
            }

            List<IFunction> functions = new List<IFunction>();

            // Only public methods marked as published are taken; a type with none yields an empty
            // list.
            foreach (System.Reflection.MethodInfo method in tag.DataType.GetMethods().Where(PublishedAttribute.IsPublished))
            {
                // A null target is passed, so the function is not bound to this tag's instance.
                IFunction function = _reflectionGenerator.CreateFunction(null, method);
                // Registering under the tag before adding to the manager ties each function's
                // handle to the tag, which UnpublishFunctions relies on.
                _register.RegisterComponent(function, method.Name, tag);
                _functionManager.AddNewFunction(function);
                functions.Add(function);
            }

            // The caller keeps this list and passes it back to UnpublishFunctions to remove the
            // same functions.
            return functions;
        }

        /// <summary>
        /// Removes the given functions from the function manager and the register.
        /// </summary>
        /// <param name="functions">the functions to remove</param>
        public void UnpublishFunctions(IEnumerable<IFunction> functions)
        {
            // Accepts the null result of PublishFunctions, so the two calls can be paired without
            // a check.
            if (functions == null)
            {
                return;
            }

            foreach (IFunction function in functions)
            {
                // Removed from the manager first while its handle is still registered, then
                // dropped from the register.
                _functionManager.RemoveFunction((((IApplicationComponent)function)).Handle);
                _register.RemoveComponent(function);
            }
        }
    }
}
