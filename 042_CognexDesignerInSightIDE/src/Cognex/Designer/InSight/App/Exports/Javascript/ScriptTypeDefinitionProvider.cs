using System;
using System.Collections.Generic;
using System.Composition;
using System.Runtime.CompilerServices;
using Cognex.Designer.Database;
using Cognex.Designer.InSight.IO.Enumerations;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.TypeSpecifications;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.Controls.DataProviders;

namespace Cognex.Designer.InSight.App.Exports.Javascript
{
    /// <summary>
    /// Provides type information to the scripting code completion system.
    /// </summary>
    [Export(typeof(ICodeCompletionProvider))]
    [Export(typeof(IScriptTypeDefinitions))]
    [Shared]
    public class ScriptTypeDefinitionProvider : ICodeCompletionProvider, IScriptTypeDefinitions
    {
        /// <summary>
        /// The code completion library.
        /// </summary>
        private readonly CodeCompletionLibrary codeCompletionLibrary;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptTypeDefinitionProvider" /> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScriptTypeDefinitionProvider()
        {
            // Created first because every AddTypeSpecification call below writes into this
            // dictionary; moving it later would fail the constructor.
            this.TypeSpecifications = new Dictionary<Type, TypeSpecification>();
            // The library gets this instance and must exist before any RegisterType call, which
            // forwards each type to it.
            this.codeCompletionLibrary = new CodeCompletionLibrary("3Ev~$server m?$somefuck Resources.deploymentContent.txt", this);

            // Setup value types not defined in custom types
            this.AddTypeSpecification(typeof(byte), TypeSpecification.Number);
            // Each type may be added only once; a second entry for the same type throws and aborts
            // construction of the shared export.
            this.AddTypeSpecification(typeof(sbyte), TypeSpecification.Number);
            this.AddTypeSpecification(typeof(int), TypeSpecification.Number);
            this.AddTypeSpecification(typeof(uint), TypeSpecification.Number);
            this.AddTypeSpecification(typeof(short), TypeSpecification.Number);
            this.AddTypeSpecification(typeof(ushort), TypeSpecification.Number);
            this.AddTypeSpecification(typeof(long), TypeSpecification.Number);
            this.AddTypeSpecification(typeof(ulong), TypeSpecification.Number);
            this.AddTypeSpecification(typeof(float), TypeSpecification.Number);
            this.AddTypeSpecification(typeof(double), TypeSpecification.Number);
            // A char is offered to scripts as a number, not as a one-character string.
            this.AddTypeSpecification(typeof(char), TypeSpecification.Number);
            this.AddTypeSpecification(typeof(bool), TypeSpecification.Bool);
            this.AddTypeSpecification(typeof(string), TypeSpecification.String);
            this.AddTypeSpecification(typeof(decimal), TypeSpecification.Number);
            this.AddTypeSpecification(typeof(DateTime), TypeSpecification.Date);

            // Strings
            this.AddTypeSpecification(typeof(WebPageNameWrapper), TypeSpecification.String);

            // Register custom classes and enums exposed in code completion
            this.RegisterType(typeof(CjsColor));
            // The order of registration has no effect on the dictionary, but each type should be
            // listed only once here as well.
            this.RegisterType(typeof(CjsDateTime));
            this.RegisterType(typeof(TableData));
            this.RegisterType(typeof(CjsEditableNumber));
            this.RegisterType(typeof(CjsDisplayDataCollection));
            this.RegisterType(typeof(CjsViewRotationAngle));
            this.RegisterType(typeof(CjsZoomType));
            this.RegisterType(typeof(DataSet));
            this.RegisterType(typeof(FfpProtocolStatus));
            this.RegisterType(typeof(FfpError));
        }

        /// <summary>
        /// Gets the type specifications.
        /// </summary>
        /// <value>The type specifications.</value>
        public Dictionary<Type, TypeSpecification> TypeSpecifications { get; private set; }

        /// <summary>
        /// Retrieves the specification as a string.  This call can be expensive operation, so it should be
        /// performed in advance and cached if possible.
        /// </summary>
        /// <returns>The specification as a string.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string RetrieveSpecification()
        {
            // The whole specification is rebuilt on each call, so callers should keep the result
            // rather than calling this repeatedly.
            return this.codeCompletionLibrary.ToTernJsSpecification();
        }

        /// <summary>
        /// Updates with new context.  Since no plugin data supported, there is no need to update.
        /// </summary>
        /// <param name="newContext">The new context.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(ScriptContext newContext)
        {
        }

        /// <summary>
        /// Adds the type specification.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="codeCompletionProvider">Code completion provider for the type.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddTypeSpecification(Type type, TypeSpecification codeCompletionProvider)
        {
            // Both arguments are checked before the duplicate test, so a null type fails with
            // ArgumentNullException, not ArgumentException.
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            if (codeCompletionProvider == null)
            {
                throw new ArgumentNullException("codeCompletionProvider");
            }

            // A duplicate throws rather than replacing the earlier entry, so a type keeps the
            // first mapping it was given.
            if (this.TypeSpecifications.ContainsKey(type))
            {
                throw new ArgumentException("TypeSpecifications already contains provider for type", "type");
            }

            this.TypeSpecifications.Add(type, codeCompletionProvider);
        }

        /// <summary>
        /// Sends enums and all other types to separate library registrations, so enum members are
        /// offered as named values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RegisterType(Type type)
        {
            // Every type that is not an enum, including structs, goes through the custom type
            // path.
            if (!type.IsEnum)
            {
                this.codeCompletionLibrary.RegisterCustomType(type);
            }
            else
            {
                this.codeCompletionLibrary.RegisterEnumType(type);
            }
        }

        /// <summary>
        /// Fixed at 1 for every instance; the completion system compares it with other providers to
        /// order loading.
        /// </summary>
        public int LoadPriority
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Constant, so this provider never changes its place in the load order at run
                // time.
                return 1;
            }
        }
    }
}
