/*
 * Builds the entries of an NRefactory C# completion list: entities, types, variables, literals,
 * namespaces, override and partial-method candidates, each turned into a CSharpCompletionData,
 * often with an icon. Event-creation and partial-method entries pass through one dictionary kept
 * for the life of the factory, so entries with the same display text fold into one entry that
 * carries the rest as overloads. Icons come from a name lookup that loads images from assembly
 * resources and gives null when no name matches. Format-item, import and XML-doc requests throw
 * NotSupportedException instead of giving an entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Cognex.Designer.IDE.Internal;
using ICSharpCode.NRefactory.Completion;
using ICSharpCode.NRefactory.CSharp.Completion;
using ICSharpCode.NRefactory.CSharp.TypeSystem;
using ICSharpCode.NRefactory.TypeSystem;

namespace Cognex.Designer.Scripting.CSharp.IDE.CodeCompletion
{    
    internal class CSharpCompletionDataFactory : ICompletionDataFactory
    {
        /// <summary>
        /// Keyed by display text; holds the first entry made for each text so later entries with
        /// that text attach to it as overloads instead of showing as separate rows.
        /// </summary>
        private readonly Dictionary<string, CSharpCompletionData> addedCompletions = new Dictionary<string, CSharpCompletionData>();
        /// <summary>
        /// Passed to each override entry so that entry has the type context of the code being
        /// completed.
        /// </summary>
        private readonly CSharpTypeResolveContext resolveContext;

        public CSharpCompletionDataFactory(CSharpTypeResolveContext resolveContext)
        {
            this.resolveContext = resolveContext;
        }

        public IEnumerable<ICompletionData> CreateCodeTemplateCompletionData()
        {
            // No code templates are offered, so this contributes nothing to the list.
            return Enumerable.Empty<ICompletionData>();
        }

        public ICompletionData CreateEntityCompletionData(IEntity entity)
        {
            return new CSharpCompletionData(entity);
        }

        public ICompletionData CreateEntityCompletionData(IEntity entity, string text)
        {
            // Uses the given text for both the inserted and the shown text, in place of whatever
            // the entity-based constructor would set.
            return new CSharpCompletionData(entity) { CompletionText = text, DisplayText = text };
        }

        public ICompletionData CreateEventCreationCompletionData(string varName, IType delegateType, IEvent evt, string parameterDefinition, IUnresolvedMember currentMember, IUnresolvedTypeDefinition currentType)
        {
            // Only the variable name is used for the text and the description, so a second request
            // with the same name becomes an overload of the first entry.
            return AddOrUpdateCompletionData(varName, varName, GetCompletionImage("Private"));
        }

        public ICompletionData CreateFormatItemCompletionData(string format, string description, object example)
        {
            // A completion engine that asks for this kind of entry gets NotSupportedException; the
            // same holds for imports and XML doc tags below.
            throw new NotSupportedException();
        }

        public ICompletionData CreateImportCompletionData(IType type, bool useFullName, bool addForTypeCreation)
        {
            throw new NotSupportedException();
        }

        public ICompletionData CreateLiteralCompletionData(string title, string description, string insertText)
        {
            var completionData = new CSharpCompletionData(title) { Description = description };
            // With a null insertText the title itself is inserted, so a literal such as a keyword
            // needs only one string.
            completionData.CompletionText = insertText ?? title;
            
            completionData.Priority = 2;
            
            return completionData;
        }

        public ICompletionData CreateMemberCompletionData(IType type, IEntity member)
        {
            // The display text is the type name and member name joined by a dot, for example
            // "Math" and "Max" give "Math.Max".
            return new CSharpCompletionData(type.Name + "." + member.Name) { Image = GetCompletionImage("Private") };
        }

        public ICompletionData CreateNamespaceCompletionData(INamespace name)
        {
            return new CSharpCompletionData(name.Name) { Image = GetCompletionImage("namespace") };
        }

        public ICompletionData CreateNewOverrideCompletionData(int declarationBegin, IUnresolvedTypeDefinition type, IMember m)
        {
            return new CSharpOverrideCompletionData(m, resolveContext, declarationBegin);
        }

        public ICompletionData CreateNewPartialCompletionData(int declarationBegin, IUnresolvedTypeDefinition type, IUnresolvedMember m)
        {
            // Partial-method candidates are grouped by member name, with the member's ToString as
            // the description, so several partial members with the same name share one entry.
            return AddOrUpdateCompletionData(m.Name, m.ToString(), null);
        }

        public IEnumerable<ICompletionData> CreatePreProcessorDefinesCompletionData()
        {
            yield return new CSharpCompletionData("define");
            yield return new CSharpCompletionData("undef");
        }

        public ICompletionData CreateTypeCompletionData(IType type, bool showFullName, bool isInAttributeContext, bool addForTypeCreation)
        {
            var typeDefinition = type.GetDefinition();
            string typeInfoName;

            // A type with a definition is shown through its entity, and the name and attribute
            // handling below is skipped.
            if (typeDefinition != null)
                return new CSharpCompletionData(typeDefinition);

            if (showFullName)
                typeInfoName = type.FullName;
            else
                typeInfoName = type.Name;

            // Only names longer than "Attribute" are trimmed, so a type named exactly "Attribute"
            // keeps its name and never becomes an empty string.
            if (typeInfoName.Length > "Attribute".Length)
            {
                if (isInAttributeContext && typeInfoName.EndsWith("Attribute"))
                {
                    // In attribute context the suffix is dropped, as C# allows in attribute usage:
                    // "ObsoleteAttribute" (17 characters) loses 9 and becomes "Obsolete".
                    typeInfoName = typeInfoName.Substring(0, typeInfoName.Length - "Attribute".Length);
                }
            }

            return new CSharpCompletionData(typeInfoName);
        }

        public ICompletionData CreateVariableCompletionData(IVariable variable)
        {
            return new CSharpVariableCompletionData(variable) { Image = GetCompletionImage("param") };
        }

        public ICompletionData CreateVariableCompletionData(ITypeParameter parameter)
        {
            return new CSharpCompletionData(parameter.Name) { Image = GetCompletionImage("param") };
        }

        public ICompletionData CreateXmlDocCompletionData(string tag, string description = null, string tagInsertionText = null)
        {
            throw new NotSupportedException();
        }

        private CSharpCompletionData AddOrUpdateCompletionData(string displayText, string description, ImageSource image)
        {
            CSharpCompletionData data = new CSharpCompletionData(displayText)
            {
                Description = description,
                Image = image
            };

            // The key is the new item's DisplayText, not the displayText argument.
            if (!addedCompletions.ContainsKey(data.DisplayText))
            {
                addedCompletions.Add(data.DisplayText, data);

                return data;
            }
            else
            {
                // The new item is kept only as an overload of the stored one, and the stored entry
                // is returned, so callers get the same object for every repeat.
                addedCompletions[data.DisplayText].AddOverload(data);

                return addedCompletions[data.DisplayText];
            }
        }

        /// <summary>
        /// Maps a case-insensitive icon name to an image from the scripting IDE assembly's
        /// resources; any name it does not match, or any exception while loading, gives null.
        /// </summary>
        private ImageSource GetCompletionImage(string imageType)
        {
            try
            {
                // Lowercasing makes the lookup case-insensitive, so "Param" and "param" load the
                // same image.
                imageType = imageType.ToLower();

                if (imageType == null)
                    return null;

                // Names are first matched by length and then compared exactly; a length case that
                // finds no match falls through to the first-letter switch below.
                switch (imageType.Length)
                {
                    case 3:
                        if (imageType == "var")
                            return AssemblyResourceLoader.GetImage(new Uri("/Designer.Scripting.IDE;Component/Resources/Images/CodeCompletion/Variables.png", UriKind.Relative));
                        else if (imageType == "dto")
                            return AssemblyResourceLoader.GetImage(new Uri("/Designer.Scripting.IDE;Component/Resources/Images/CodeCompletion/DataWiz.png", UriKind.Relative));
                        break;
                    case 4:
                        if (imageType == "void")
                            return AssemblyResourceLoader.GetImage(new Uri("/Designer.Scripting.IDE;Component/Resources/Images/CodeCompletion/StaticField.png", UriKind.Relative));
                        else if (imageType == "long")
                            return AssemblyResourceLoader.GetImage(new Uri("/Designer.Scripting.IDE;Component/Resources/Images/CodeCompletion/DataWiz.png", UriKind.Relative));
                        else if (imageType == "enum")
                            return AssemblyResourceLoader.GetImage(new Uri("/Designer.Scripting.IDE;Component/Resources/Images/CodeCompletion/DataWizType_Int.png", UriKind.Relative));
                        else if (imageType == "type")
                            return AssemblyResourceLoader.GetImage(new Uri("/Designer.Scripting.IDE;Component/Resources/Images/CodeCompletion/Type.png", UriKind.Relative));
                        break;
                    case 5:
                        if (imageType == "param")
                            return AssemblyResourceLoader.GetImage(new Uri("/Designer.Scripting.IDE;Component/Resources/Images/CodeCompletion/Parameters.png", UriKind.Relative));
                        break;
                    case 6:
                        if (imageType == "method")
                            return AssemblyResourceLoader.GetImage(new Uri("/Designer.Scripting.IDE;Component/Resources/Images/CodeCompletion/Method.png", UriKind.Relative));
                        break;
                    case 7:
                        if (imageType == "boolean")
                            return AssemblyResourceLoader.GetImage(new Uri("/Designer.Scripting.IDE;Component/Resources/Images/CodeCompletion/DataWizType_Bool.png", UriKind.Relative));
                        else if (imageType == "integer")
                            return AssemblyResourceLoader.GetImage(new Uri("/Designer.Scripting.IDE;Component/Resources/Images/CodeCompletion/DataWizType_Int.png", UriKind.Relative));
                        break;
                }

                // Names of other lengths, such as "event" or "property", are matched here by their
                // first letter and then compared exactly.
                char firstChar = imageType[0];

                switch (firstChar)
                {
                    case 'e':
                        if (imageType == "event")
                            return AssemblyResourceLoader.GetImage(new Uri("/Designer.Scripting.IDE;Component/Resources/Images/CodeCompletion/Event.png", UriKind.Relative));
                        break;
                    case 'f':
                        if (imageType == "field")
                            return AssemblyResourceLoader.GetImage(new Uri("/Designer.Scripting.IDE;Component/Resources/Images/CodeCompletion/Field.png", UriKind.Relative));
                        break;
                    case 'p':
                        if (imageType == "property")
                            return AssemblyResourceLoader.GetImage(new Uri("/Designer.Scripting.IDE;Component/Resources/Images/CodeCompletion/Property.png", UriKind.Relative));
                        break;
                    case 't':
                        if (imageType == "things")
                            return AssemblyResourceLoader.GetImage(new Uri("/Designer.Scripting.IDE;Component/Resources/Images/CodeCompletion/Things.png", UriKind.RelativeOrAbsolute));
                        break;
                }
            }
            catch (Exception)
            {
                // A failure while loading a resource gives an entry with no icon instead of
                // breaking completion.
                return null;
            }

            return null;
        }
    }
}
