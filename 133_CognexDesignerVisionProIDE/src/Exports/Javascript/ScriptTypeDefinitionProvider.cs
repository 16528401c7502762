/*
 * Maps .NET types to JavaScript type specifications and keeps a code-completion library named
 * DesignerGlobal that is rendered as a Tern JS specification. The constructor first fills the type
 * dictionary with primitive, text and date mappings, then passes several control and data types to
 * the library, which is handed this object as its type definitions. One shared instance is
 * exported both under the "JS" key as the type-definition source and as a completion provider.
 * Context updates leave both the dictionary and the library unchanged.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using Cognex.Designer.Database;
using Cognex.Designer.Scripting.IDE.Internal.CodeCompletion;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.TypeSpecifications;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.Controls.DataProviders;
using ICodeCompletionProvider = Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers.ICodeCompletionProvider;
using IScriptTypeDefinitions = Cognex.Designer.Scripting.IDE.Internal.CodeCompletion.IScriptTypeDefinitions;

namespace Cognex.Designer.VisionPro.IDE.Exports.Javascript
{
    /// <summary>
    /// Contains a collection of known javascript type specifications that can be accessed by other classes.
    /// </summary>
    [Shared]
    [Export("JS", typeof(IScriptTypeDefinitions))]
    [Export(typeof(ICodeCompletionProvider))]
    public class ScriptTypeDefinitionProvider : ICodeCompletionProvider, IScriptTypeDefinitions
    {
        /// <summary>
        /// Built once in the constructor and only added to afterwards, so RetrieveSpecification
        /// always serializes the same registered set.
        /// </summary>
        private readonly CodeCompletionLibrary codeCompletionLibrary;
        private Dictionary<Type, ITypeSpecification> typeSpecifications;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptTypeDefinitionProvider"/> class.
        /// </summary>
        public ScriptTypeDefinitionProvider()
        {
            // Must be assigned before any Register call, because Register reads and adds to this
            // dictionary and would fail on null.
            TypeSpecifications = new Dictionary<Type, ITypeSpecification>();

            // Passing this lets the library resolve types through the same provider whose
            // dictionary is filled below.
            codeCompletionLibrary = new CodeCompletionLibrary("DesignerGlobal", this);

            // Register rejects a type that is already present, so each type may appear only once
            // in this list or the constructor throws ArgumentException.
            Register(typeof(byte),                     JavaScriptTypeSpecification.Number );
            Register(typeof(sbyte),                    JavaScriptTypeSpecification.Number );
            Register(typeof(int),                      JavaScriptTypeSpecification.Number );
            Register(typeof(uint),                     JavaScriptTypeSpecification.Number );
            Register(typeof(short),                    JavaScriptTypeSpecification.Number );
            Register(typeof(ushort),                   JavaScriptTypeSpecification.Number );
            Register(typeof(long),                     JavaScriptTypeSpecification.Number );
            Register(typeof(ulong),                    JavaScriptTypeSpecification.Number );
            Register(typeof(float),                    JavaScriptTypeSpecification.Number );
            Register(typeof(double),                   JavaScriptTypeSpecification.Number );
            // char is exposed as a JavaScript number, not a string.
            Register(typeof(char),                     JavaScriptTypeSpecification.Number );
            Register(typeof(bool),                     JavaScriptTypeSpecification.Bool );
            Register(typeof(string),                   JavaScriptTypeSpecification.String );
            Register(typeof(decimal),                  JavaScriptTypeSpecification.Number );
            Register(typeof(DateTime),                 JavaScriptTypeSpecification.Date );
            // Page-name wrappers are presented to scripts as plain strings.
            Register(typeof(WebPageNameWrapper),       JavaScriptTypeSpecification.String );

            // These types go to the completion library rather than the dictionary, with enums
            // routed separately by RegisterCustomType.
            RegisterCustomType(typeof(CjsColor));
            RegisterCustomType(typeof(CjsDateTime));
            RegisterCustomType(typeof(TableData));
            RegisterCustomType(typeof(CjsEditableNumber));
            RegisterCustomType(typeof(CjsDisplayDataCollection));
            RegisterCustomType(typeof(CjsViewRotationAngle));
            RegisterCustomType(typeof(CjsZoomType));
            RegisterCustomType(typeof(DataSet));
        }

        /// <summary>
        /// Gets the load priority.
        /// </summary>
        /// <value>
        /// The load priority.
        /// </value>
        public int LoadPriority
            => 1;

        /// <summary>
        /// Gets or sets the type specifications that are known by this provider.
        /// </summary>
        /// <value>
        /// The type specifications that are known by this provider.
        /// </value>
        public Dictionary<Type, ITypeSpecification> TypeSpecifications
        {
            // Returns the live dictionary itself, so any caller that changes it changes what this
            // provider reports.
            get => typeSpecifications;
            private set => typeSpecifications = value;
        }

        /// <summary>
        /// Retrieves this providers specification.
        /// </summary>
        /// <returns>
        /// The retrieved specification.
        /// </returns>
        public string RetrieveSpecification()
            => codeCompletionLibrary.ToTernJsSpecification();

        /// <summary>
        /// Updates the providers behavior to reflect the given environment.
        /// </summary>
        /// <param name="newContext">The new context that the provider has to be updatet to.</param>
        public void Update(ScriptContext newContext)
        {
        }

        /// <summary>
        /// Adds one direct type-to-specification mapping after checking both arguments and refusing
        /// duplicate keys.
        /// </summary>
        private void Register(Type t, ITypeSpecification specification)
        {
            if (t == null)
            {
                throw new ArgumentNullException(nameof(t));
            }

            if (specification == null)
            {
                throw new ArgumentNullException(nameof(specification));
            }

            // A second registration is treated as an error instead of overwriting the first
            // mapping.
            if (TypeSpecifications.ContainsKey(t))
            {
                throw new ArgumentException("A specification for this type was already registered.", nameof(t));
            }

            TypeSpecifications.Add(t, specification);
        }

        /// <summary>
        /// Chooses how the library records a type: enum types get enum members, all others are
        /// registered as custom types.
        /// </summary>
        private void RegisterCustomType(Type t)
        {
            if (t.IsEnum)
            {
                codeCompletionLibrary.RegisterEnumType(t);
            }
            else
            {
                codeCompletionLibrary.RegisterCustomType(t);
            }
        }
    }

}
