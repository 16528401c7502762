/*
 * Keeps a project content and compilation for the script being edited and turns a caret position
 * into completion results. GetResults parses the document, merges it in through AddOrUpdateFiles,
 * runs the completion engine, folds entries with equal completion text into overloads and, unless
 * control-space triggered it, adds parameter overload info. Assembly references come from the
 * current script definition plus the resolver's project references. UpdateDefinition moves the
 * ReferencesChanged subscription and syncs them at once. Every add or remove returns a new project
 * content that is stored back in ProjectContent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cognex.Designer.Scripting.CSharp.IDE.Editor;
using Cognex.Designer.Scripting.CSharp.Internal;
using Cognex.Diagnostics.Logging;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.NRefactory;
using ICSharpCode.NRefactory.CSharp;
using ICSharpCode.NRefactory.CSharp.Completion;
using ICSharpCode.NRefactory.CSharp.TypeSystem;
using ICSharpCode.NRefactory.Editor;
using ICSharpCode.NRefactory.Completion;
using ICSharpCode.NRefactory.TypeSystem;
using ICompletionData = ICSharpCode.NRefactory.Completion.ICompletionData;

namespace Cognex.Designer.Scripting.CSharp.IDE.CodeCompletion
{
    internal class EditorProjectContext
    {
        readonly CSharpParser parser;
        /// <summary>
        /// Keyed by assembly file name without extension, compared case-insensitively; remembers
        /// each reference object added to ProjectContent so it can be removed later by name alone.
        /// </summary>
        readonly Dictionary<string, IAssemblyReference> assemblyReferences;
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(EditorProjectContext));
        /// <summary>
        /// Caret offset, context provider and resolve context are overwritten on each GetResults
        /// call and stay readable on this instance afterwards.
        /// </summary>
        internal int CaretOffset;
        internal DefaultCompletionContextProvider CompletionContextProvider;
        internal CSharpTypeResolveContext TypeResolveContextAtCaret;

        public EditorProjectContext()
        {
            parser = new CSharpParser();

                //intializes dictionary to track added assembly references
            assemblyReferences = new Dictionary<string, IAssemblyReference>(StringComparer.InvariantCultureIgnoreCase);

            //create project content to respresent current project and currentfile
            ProjectContent = new CSharpProjectContent();
        }

        //Gets the current project content
        public IProjectContent ProjectContent { get; private set; }

        /// <summary>
        /// Null until the first AddOrUpdateFiles call, which rebuilds it each time.
        /// </summary>
        internal ICompilation Compilation { get; set; }

        internal CSharpScriptDefinition CurrentDefinition { get; set; }

        internal IDocument CurrentDocument { get; set; }

        //Adds files to ProjectContent
        public void AddOrUpdateFiles(CSharpUnresolvedFile unresolvedFile)
        {
            // Order matters: both the edited file and the virtual completion file must be in
            // ProjectContent before the compilation is created, or the compilation would miss one
            // of them.
            ProjectContent = ProjectContent.AddOrUpdateFiles(unresolvedFile);
            AddVirtualFileToEditorProjectContext();
            Compilation = ProjectContent.CreateCompilation();
        }

        //Gets the code completion results
        public CodeCompletionResult GetResults(IDocument document, int caretOffset, bool controlSpace, string scriptFileName)
        {
            CurrentDocument = document;
            CaretOffset = caretOffset;
            var codeCompletionResult = new CodeCompletionResult();
            int tokenIndex;
            int length;

            //parse the document and update the project content with it
            var syntaxTree = parser.Parse(document, scriptFileName);
            // Freezes the tree so it cannot change while it is converted and used below.
            syntaxTree.Freeze();
            var unresolvedFile = syntaxTree.ToTypeSystem();
            AddOrUpdateFiles(unresolvedFile);
            // Taken after AddOrUpdateFiles so the resolve context uses the freshly built
            // compilation.
            TypeResolveContextAtCaret = unresolvedFile.GetTypeResolveContext(Compilation, document.GetLocation(caretOffset));

            CompletionContextProvider = new DefaultCompletionContextProvider(CurrentDocument, unresolvedFile);
            var completionEngine =
                new CSharpCompletionEngine(CurrentDocument, CompletionContextProvider,
                                            new CSharpCompletionDataFactory(TypeResolveContextAtCaret), ProjectContent, TypeResolveContextAtCaret);
            IEnumerable<ICompletionData> completionData;
            // The character just before the caret, or '\0' when the caret is at offset 0.
            char currentChar = caretOffset > 0 ? document.GetCharAt(caretOffset - 1) : '\0';
            if (controlSpace)
            {
                // If a word touches the caret, its start and length become the trigger span;
                // otherwise the span is empty at the caret.
                if (completionEngine.TryGetCompletionWord(caretOffset, out tokenIndex, out length))
                    completionData = completionEngine.GetCompletionData(tokenIndex, true); //All data on control space
                else
                {
                    tokenIndex = caretOffset;
                    length = 0;
                    completionData = completionEngine.GetCompletionData(tokenIndex, true); //All data on control space
                }
            }
            else
            {
                tokenIndex = caretOffset;
                // Example: in "a.b" with caret 3, currentChar is 'b' and offset 1 holds '.', so
                // data is fetched at 3 and the span becomes offset 2, length 1 ("b"). In "a.bc"
                // with caret 4, offset 2 holds 'b', so an empty result is returned.
                if (char.IsLetterOrDigit(currentChar) || (currentChar == '_'))
                {
                    //a word is already being typed, nothing new to offer
                    if ((tokenIndex > 1) && (char.IsLetterOrDigit(document.GetCharAt(tokenIndex - 2))))
                    {
                        return codeCompletionResult;
                    }

                    completionData = completionEngine.GetCompletionData(tokenIndex, false);
                    tokenIndex--;
                    length = 1;
                }
                else
                {
                    // Any other character before the caret, such as '.', gives an empty trigger
                    // span at the caret.
                    completionData = completionEngine.GetCompletionData(tokenIndex, false); //All other data
                    length = 0;
                }
            }

            codeCompletionResult.TriggerWordLength = length;
            // Text of the span worked out above, empty when length is 0.
            codeCompletionResult.TriggerWord = document.GetText(tokenIndex, length);

            var overloads = new List<ICompletionData>();
            // Items are grouped by CompletionText; LINQ grouping keeps the order in which each key
            // first appears.
            foreach (var items in from data in completionData
                                  let key = data.CompletionText
                                  group data by key into items
                                  select items)
            { // Merging overloads

                // The first item of each group carries the others as overloads, so one list entry
                // stands for all of them.
                var firstItem = items.First();
                foreach (var item in items.Skip(1))
                    firstItem.AddOverload(item);
                overloads.Add(firstItem);
            }

            foreach (var completionItem in overloads)
            {
                // Only CSharpCompletionData entries reach the result; other kinds are dropped.
                var cs = completionItem as CSharpCompletionData;
                if (cs == null)
                    continue;
                codeCompletionResult.CompletionData.Add(cs);
            }

            // Control-space results carry no parameter overload info.
            if (controlSpace)
            {
                return codeCompletionResult;
            }

            IParameterCompletionDataFactory parameterCompletionDataFactory = new ParameterCompletionFactory(this);
            // The parameter engine uses the same context provider and resolve context as the
            // completion engine, plus the character before the caret.
            IParameterDataProvider parameterDataProvider = new CSharpParameterCompletionEngine(document, CompletionContextProvider, parameterCompletionDataFactory, ProjectContent,TypeResolveContextAtCaret).GetParameterDataProvider(caretOffset, currentChar);

            if (parameterDataProvider != null)
            {
                // The cast yields null when the provider does not implement IOverloadProvider.
                codeCompletionResult.OverloadProvider = parameterDataProvider as IOverloadProvider;
            }

            return codeCompletionResult;
        }

        //Updates the ProjectContent
        public void UpdateDefinition(CSharpScriptDefinition definition)
        {
            // Unsubscribes from the old definition so its later reference changes no longer alter
            // this context.
            if (CurrentDefinition != null)
            {
                CurrentDefinition.ReferencesChanged -= OnReferencesChanged;
            }

            CurrentDefinition = definition;

            if (CurrentDefinition != null)
            {
                CurrentDefinition.ReferencesChanged += OnReferencesChanged;
            }

            // Syncs references right away; with a null definition only project references are
            // kept.
            OnReferencesChanged(this, new EventArgs());
        }

        void OnReferencesChanged(object sender, EventArgs e)
        {
            UpdateReferences();
        }

        //Adds the specified assembly reference to the list if it is not added
        void AddAssemblyRefrenceIfRequired(string filePath)
        {
            // Paths with the same file name but different folders or extensions map to one entry.
            string assemblyName = Path.GetFileNameWithoutExtension(filePath);

            if (assemblyReferences.ContainsKey(assemblyName))
            {
                return;
            }

            try
            {
                // A null result adds nothing; any exception is logged as a warning and swallowed
                // so the remaining references are still processed.
                var unresolvedAssembly = CSharpCompletionDataCache.GetAssembly(filePath);

                if (unresolvedAssembly != null)
                {
                    assemblyReferences.Add(assemblyName, unresolvedAssembly);
                    ProjectContent = ProjectContent.AddAssemblyReferences(unresolvedAssembly);
                }
            }
            catch (Exception e)
            {
                Logger.WarnException("EditorProjectContext. Error on AddAssemblyRefrenceIfRequired", e);
            }
        }

        //Removes assemnly from the list
        void RemoveAssemblyReferenceIfRequired(string assemblyName)
        {
            if (!assemblyReferences.ContainsKey(assemblyName))
            {
                return;
            }

            // The stored reference object is needed to remove it from ProjectContent, so the
            // dictionary entry is dropped only afterwards.
            ProjectContent = ProjectContent.RemoveAssemblyReferences(assemblyReferences[assemblyName]);
            assemblyReferences.Remove(assemblyName);
        }

        //Updates the references
        void UpdateReferences()
        {
            // A null definition counts as having no references.
            IEnumerable<string> definitionReferences = CurrentDefinition != null ? CurrentDefinition.References : Enumerable.Empty<string>();

            //adding CSharpScriptDefinition.References assemblies and ScriptReferenceResolver.ProjectReferences assemblies to PC
            foreach (var reference in definitionReferences.Concat(ScriptReferenceResolver.ProjectReferences))
            {
                // Each reference is resolved to a path first; the name check skips the cache
                // lookup for ones already added.
                var resolvedReference = ScriptReferenceResolver.ResolveReference(reference);

                if (!assemblyReferences.ContainsKey(Path.GetFileNameWithoutExtension(resolvedReference)))
                {
                    this.AddAssemblyRefrenceIfRequired(resolvedReference);
                }
            }

            var currentDefinitionAssemblyNames = new List<string>(); //references to keep

            //Add definition.references and project references to reference list for the clean up part
            currentDefinitionAssemblyNames.AddRange(
                definitionReferences.Select(Path.GetFileNameWithoutExtension).ToList());
            currentDefinitionAssemblyNames.AddRange(ScriptReferenceResolver.ProjectReferences.Select(Path.GetFileNameWithoutExtension).ToList());

            // Snapshot of the entries, because removal changes the dictionary while it is walked.
            var assemblyNames = assemblyReferences.ToArray(); //references to check for removal

            //removing all assemblies from PC which are not referred by the CSharpScriptDefinition
            for (int i = 0; i < assemblyNames.Length; i++)
            {
                var assemblyInfo = assemblyNames[i];

                // Any tracked assembly whose name is not in the keep list, ignoring case, is
                // removed.
                if (!currentDefinitionAssemblyNames.Contains(assemblyInfo.Key, StringComparer.InvariantCultureIgnoreCase))
                {
                    this.RemoveAssemblyReferenceIfRequired(assemblyInfo.Key);
                }
            }
        }

        // For unsaved virutal opened document
        private void AddVirtualFileToEditorProjectContext()
        {
            // Re-adds CSharpProjectService.LatestVsCompletionFile on every file update so the
            // unsaved virtual document stays current in the project content.
            ProjectContent = ProjectContent.AddOrUpdateFiles(CSharpProjectService.LatestVsCompletionFile);
        }
    }
}
