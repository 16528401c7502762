/*
 * Builds the completion entries that NRefactory's C# completion engine asks for, wrapping
 * entities, types, literals, namespaces and variables in CSharpCompletionData objects with icons
 * from assembly resources. The resolve context passed to the constructor is used only for override
 * entries. Event-creation and partial-method entries go through a dictionary keyed by display
 * text, so a repeated name becomes one entry that gathers overloads. Imports, format items and XML
 * doc entries are not supported and throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using ICSharpCode.NRefactory.CSharp.Completion;
using ICSharpCode.NRefactory.CSharp.TypeSystem;
using ICSharpCode.NRefactory.Completion;
using ICSharpCode.NRefactory.TypeSystem;
using Cognex.Designer.Scripting.CSharp.IDE.CodeCompletion;
using Cognex.Designer.IDE.Internal;


namespace CompletionDataFactories
{
    class CompletionDataFactory : ICompletionDataFactory
    {
        /// <summary>
        /// Lives as long as the factory, so a template whose display text was already seen in any
        /// earlier call becomes an overload of the first entry instead of a new one.
        /// </summary>
        private readonly Dictionary<string, CSharpCompletionData> templateData = new Dictionary<string, CSharpCompletionData>();
        private readonly CSharpTypeResolveContext cSharpTypeResolveContext;

        public CompletionDataFactory(CSharpTypeResolveContext cSharpTypeResolveContext)
        {
            this.cSharpTypeResolveContext = cSharpTypeResolveContext;
        }


        #region ICompletionDataFactory implementation

        public ICompletionData CreateEntityCompletionData(IEntity entity)
        {
            return new CSharpCompletionData(entity);
        }
        
        /// <summary>
        /// The given text replaces both the shown text and the inserted text, whatever the entity's
        /// own name is.
        /// </summary>
        public ICompletionData CreateEntityCompletionData(IEntity entity, string displayText)
        {
            var result = new CSharpCompletionData(entity);
            result.CompletionText = displayText;
            result.DisplayText = displayText;
            return result;
        }

        public ICompletionData CreateTypeCompletionData(IType type, bool showFullName, bool isInAttributeContext, bool addForTypeCompletion)
        {
            // A type with a definition gets a definition-based entry, and showFullName and the
            // attribute context are then ignored.
            var def = type.GetDefinition();
            if (def != null)
                return new CSharpCompletionData(def);

            // Types without a definition fall back to a plain-text entry built from the full or
            // short name.
            string completionString = showFullName ? type.FullName : type.Name;

            if (isInAttributeContext)
            {
                // In an attribute context "ObsoleteAttribute" becomes "Obsolete", while a name
                // that is exactly "Attribute" is kept, because the length check stops the result
                // from being empty.
                if (completionString.EndsWith("Attribute") && completionString.Length > "Attribute".Length)
                    completionString = completionString.Substring(0, completionString.Length - "Attribute".Length);
            }

            return new CSharpCompletionData(completionString);
        }

        public ICompletionData CreateMemberCompletionData(IType type, IEntity entity)
        {
            // The entry is qualified with its type, so type Color with member Red shows
            // "Color.Red", and it always gets the Enum icon whatever kind of member it is.
            string displayText = type.Name + "." + entity.Name;
            var result = new CSharpCompletionData(displayText);
            result.Image = GetImage("Enum");
            return result;
        }

        public ICompletionData CreateLiteralCompletionData(string title, string description, string insertText)
        {
            CSharpCompletionData data = new CSharpCompletionData(title);
            // A null insertText makes the entry insert its title.
            data.CompletionText = insertText ?? title;
            data.Priority = 2;
            data.Description = description;
            return data;
        }

        public ICompletionData CreateNamespaceCompletionData(INamespace ns)
        {
            var result = new CSharpCompletionData(ns.Name);
            result.Image = GetImage("Namespace");
            return result;
        }

        public ICompletionData CreateVariableCompletionData(IVariable variable)
        {
            var result = new VariableCompletionData(variable);
            result.Image = GetImage("Field");
            return result;
        }

        public ICompletionData CreateVariableCompletionData(ITypeParameter parameter)
        {
            var result = new CSharpCompletionData(parameter.Name);
            result.Image = GetImage("Field");
            return result;
        }

        public ICompletionData CreateEventCreationCompletionData(string varName, IType delegateType, IEvent evt, 
            string parameterDefinition, IUnresolvedMember currentMember, IUnresolvedTypeDefinition currentType)
        {
            // The handler suggestion uses only the variable name, for both title and description;
            // the delegate type, event and parameter text are not used.
            return CreateCompletionDataForTemplate(varName, varName, GetImage("Delegate"));
        }

        public ICompletionData CreateNewOverrideCompletionData(int declarationBegin, IUnresolvedTypeDefinition type, IMember m)
        {
            // Override entries are the only ones that need the resolve context, together with the
            // offset where the declaration begins.
            return new CSharpOverrideCompletionData(m, cSharpTypeResolveContext, declarationBegin);
        }

        public ICompletionData CreateNewPartialCompletionData(int declarationBegin, IUnresolvedTypeDefinition type, IUnresolvedMember m)
        {
            // Partial-method entries share the template dictionary, so two members with the same
            // name merge into one entry with an overload.
            return CreateCompletionDataForTemplate(m.Name, m.Name, null);
        }

        public IEnumerable<ICompletionData> CreateCodeTemplateCompletionData()
        {
            return Enumerable.Empty<ICompletionData>();
        }

        public IEnumerable<ICompletionData> CreatePreProcessorDefinesCompletionData()
        {
            yield return new CSharpCompletionData("Placeholder");
            yield return new CSharpCompletionData("Placeholder2");
        }
        
        public ICompletionData CreateImportCompletionData(IType type, bool useFullName, bool addForTypeCompletion)
        {
            throw new NotSupportedException();
        }

        public ICompletionData CreateFormatItemCompletionData(string format, string description, object example)
        {
            throw new NotSupportedException();
        }

        public ICompletionData CreateXmlDocCompletionData(string tag, string attribute = null, string attributeValue = null)
        {
            throw new NotSupportedException();
        }

        #endregion

        /// <summary>
        /// When the display text is already registered, the new object is added as an overload and
        /// the earlier instance is returned, so callers get the same entry back for a repeated
        /// name.
        /// </summary>
        private CSharpCompletionData CreateCompletionDataForTemplate(string title, string description, ImageSource image)
		{            
			CSharpCompletionData templateCompletion = new CSharpCompletionData(title);
            templateCompletion.Description = description;
            templateCompletion.Image = image;
            if (templateData.ContainsKey(templateCompletion.DisplayText))
            {
                templateData[templateCompletion.DisplayText].AddOverload(templateCompletion);
                return templateData[templateCompletion.DisplayText];
            }
            else
            {
                templateData.Add(templateCompletion.DisplayText, templateCompletion);
            }
			return templateCompletion;
		}

        private ImageSource GetImage(string name)
        {
            // Any exception from the resource loader gives null, so a missing icon leaves the
            // entry without an image instead of breaking completion.
            try
            {
                return AssemblyResourceLoader.GetImage($"CodeCompletion.{name}", "16");
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
