/*
 * Produces C# code-completion results for a script document using NRefactory. Each request
 * reparses the text and folds the parsed file into an immutable project content, together with the
 * file from ScriptSourceFactory.GetLatestCompletionFile, then rebuilds the compilation before the
 * completion engine runs. Project content is replaced rather than mutated, so every addition or
 * removal of a file or assembly reassigns the projectContent field. Assembly references are
 * tracked in a case-insensitive name map that starts with mscorlib and follows the registered
 * script definition, whose ReferencesChanged event triggers a resync.
 */
using ICSharpCode.NRefactory;
using ICSharpCode.NRefactory.CSharp;
using ICSharpCode.NRefactory.CSharp.Completion;
using ICSharpCode.NRefactory.CSharp.TypeSystem;
using ICSharpCode.NRefactory.TypeSystem;
using Cognex.Designer.Scripting.CSharp.IDE.CodeCompletion;
using System;
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.NRefactory.Editor;
using System.IO;
using Cognex.Designer.Scripting.CSharp.Internal;
using ICSharpCode.NRefactory.Completion;
using Cognex.Designer.Core;
using NLog;
using Cognex.Designer.Scripting.CSharp;
using aq8rgyaPghV2qS9LnH;
using oSGcUKMjaEboIP0Q74;
using WxeMpWUcv4A88r91JT;
using CompletionResults;
using yOVxIcFxjWUDkCn8KK;

namespace ScriptCompletion
{
    internal class ScriptCompletionService
    {
        /// <summary>
        /// Maps an assembly file name without extension to its loaded reference. Keys compare
        /// case-insensitively, so differently cased paths to the same name load only once, and
        /// UnLoadReference uses this map to find the reference it removes.
        /// </summary>
        readonly Dictionary<string, IAssemblyReference> assemblies =
           new Dictionary<string, IAssemblyReference>(StringComparer.InvariantCultureIgnoreCase);

        readonly string mscorlib;

        readonly CSharpParser parser = new CSharpParser();
        /// <summary>
        /// Caret offset in the focused document as of the last GetCompletionData call.
        /// </summary>
        internal int CaretOffset;

        /// <summary>
        /// This and TypeResolveContext are rebuilt on each GetCompletionData call and stay bound to
        /// that call's parsed file and caret location.
        /// </summary>
        internal DefaultCompletionContextProvider CompletionContextProvider;
        internal CSharpTypeResolveContext TypeResolveContext;

        private static readonly Logger logger = SystemLog.GetCurrentClassLogger();

        IProjectContent projectContent;
        ICompilation compilation;
        IDocument focusDocument;
        CSharpScriptDefinition activeScriptingDefinition;

        /// <summary>
        /// mscorlib is found through the assembly that holds System.String and is loaded into a
        /// fresh empty project content, so core types are available before any script definition is
        /// registered.
        /// </summary>
        public ScriptCompletionService() {
            mscorlib = typeof (string).Assembly.Location;
            SetProjectContent(new CSharpProjectContent());
            LoadReference(mscorlib);
        }

        public IProjectContent GetProjectContent() {
            return projectContent;
        }

        private void SetProjectContent(IProjectContent value) {
            projectContent = value;
        }

        /// <summary>
        /// Order matters: the completion file is added after the parsed file, and the compilation
        /// is created last so it sees both; a compilation created earlier would be a snapshot
        /// without them.
        /// </summary>
        public void UpdateParsedFile(CSharpUnresolvedFile parsedFile) {
            SetProjectContent(GetProjectContent().AddOrUpdateFiles(parsedFile));
            InsertBrowserReference();
            SetCompilation(GetProjectContent().CreateCompilation());
        }

        /// <summary>
        /// With isShowall, the engine is queried at the start of the word around the caret, or at
        /// the caret with an empty range when there is no word. Otherwise completion is taken at
        /// the caret, and when the preceding character is a letter, digit or underscore the
        /// reported span covers that one character. Priority and Text give that span's length and
        /// content.
        /// </summary>
        public CompletionResult GetCompletionData(IDocument document,
            int offset,
            bool isShowall,
            string fileName) {
            SetDocument(document);
            CaretOffset = offset;
            var res = new CompletionResult();
            SyntaxTree tree = parser.Parse(document, fileName);
            //避免线程冲突
            tree.Freeze();
            CSharpUnresolvedFile parsedFile = tree.ToTypeSystem();
            UpdateParsedFile(parsedFile);

            TextLocation caretLocation = document.GetLocation(offset);

            this.TypeResolveContext = (CSharpTypeResolveContext)parsedFile.GetTypeResolveContext(GetCompilation(), caretLocation);
            this.CompletionContextProvider = new DefaultCompletionContextProvider(GetDocument(), parsedFile);

            var engine = new CSharpCompletionEngine(GetDocument(), CompletionContextProvider,
                new CompletionDataFactory(TypeResolveContext),
                GetProjectContent(),
                TypeResolveContext);
            // The character just before the caret drives both the filtering below and the
            // parameter-hint lookup; at offset 0 there is no such character and '\0' is used.
            var prd = offset > 0 ? document.GetCharAt(offset - 1) : '\0';

            int pos;
            int range;
            IEnumerable<ICompletionData> datas;
            if (isShowall) {
                if (!engine.TryGetCompletionWord(offset, out pos, out range)) {
                    pos = offset;
                    range = 0;
                }
                datas = engine.GetCompletionData(pos, true);
            } else {
                pos = offset;
                // Example: typing 'x' after a space gives pos = offset - 1 and range = 1, so Text
                // is "x". If the character two back is also a letter or digit, the word is already
                // under way and an empty result is returned.
                if (char.IsLetterOrDigit(prd) || prd == '_') {
                    if (pos > 1 && char.IsLetterOrDigit(document.GetCharAt(pos - 2))) {
                        return res;
                    }
                    datas = engine.GetCompletionData(pos, false);
                    pos--;
                    range = 1;
                } else {
                    datas = engine.GetCompletionData(pos, false);
                    range = 0;
                }
            }
            res.Priority = range;
            res.Text = document.GetText(pos, range);

            var typedata = new List<ICompletionData>();
            // Items sharing a CompletionText are collapsed into the first one, and the rest are
            // attached as overloads; for example, three Write entries become one item carrying two
            // overloads.
            foreach (var dataGroup in datas.GroupBy(e => e.CompletionText)) {
                var item = dataGroup.First();
                foreach (var od in dataGroup.Skip(1)) {
                    item.AddOverload(od);
                }
                typedata.Add(item);
            }

            // Only CSharpCompletionData items reach the result; other ICompletionData kinds are
            // dropped.
            foreach (var completionData in typedata) {
                var item = completionData as CSharpCompletionData;
                if (item != null) {
                    res.Items.Add(item);
                }
            }

            // Parameter hints are computed only outside show-all mode, using the same character
            // before the caret. The provider is kept only if it also implements the AvalonEdit
            // overload interface; otherwise the cast leaves OverloadProvider null.
            if (!isShowall) {
                IParameterCompletionDataFactory factory = new ParameterCompletionDataFactory(this);
                CSharpParameterCompletionEngine completionwdf = new CSharpParameterCompletionEngine(document, CompletionContextProvider,
                    factory,
                    GetProjectContent(),
                    TypeResolveContext);
                IParameterDataProvider dp = completionwdf.GetParameterDataProvider(offset, prd);
                res.OverloadProvider = dp as ICSharpCode.AvalonEdit.CodeCompletion.IOverloadProvider;
            }
            return res;
        }

        public void RegisterScriptingDefinition(CSharpScriptDefinition scriptingDefinition) {
            // Any previously registered definition is detached before the new one is attached.
            if (GetScriptDefinition() != null) {
                GetScriptDefinition().ReferencesChanged -= ScriptingDefinitionReferencesChanged;
            }
            SetScriptDefinition(scriptingDefinition);
            if (GetScriptDefinition() != null) {
                GetScriptDefinition().ReferencesChanged += ScriptingDefinitionReferencesChanged;
            }
            // UpdateReferences runs even when null was registered; in that case it returns without
            // touching the loaded assemblies.
            UpdateReferences();
        }

        internal ICompilation GetCompilation() {
            return compilation;
        }

        internal void SetCompilation(ICompilation value) {
            compilation = value;
        }

        internal IDocument GetDocument() {
            return focusDocument;
        }

        internal void SetDocument(IDocument value) {
            focusDocument = value;
        }

        internal CSharpScriptDefinition GetScriptDefinition() {
            return activeScriptingDefinition;
        }

        internal void SetScriptDefinition(CSharpScriptDefinition value) {
            activeScriptingDefinition = value;
        }

        void ScriptingDefinitionReferencesChanged(object sender, EventArgs e) {
            UpdateReferences();
        }

        /// <summary>
        /// Resolves each definition and project reference and loads those whose name is not yet in
        /// the map. It then unloads every mapped assembly whose name is missing from the required
        /// list. mscorlib is always listed, so it is never unloaded, and names are compared without
        /// extension, so "Foo.dll" matches the key "Foo".
        /// </summary>
        void UpdateReferences() {
            if (GetScriptDefinition() == null) {
                return;
            }
            foreach (var ass in GetScriptDefinition().References.Concat(ScriptReferenceResolver.ProjectReferences)) {
                var file = ScriptReferenceResolver.ResolveReference(ass);
                if (!assemblies.ContainsKey(Path.GetFileNameWithoutExtension(file))) {
                    LoadReference(file);
                }
            }
            var requriedAssemblies = new List<string>();
            requriedAssemblies.Add("mscorlib");
            requriedAssemblies.AddRange(GetScriptDefinition().References.Select(Path.GetFileNameWithoutExtension));
            requriedAssemblies.AddRange(ScriptReferenceResolver.ProjectReferences.Select(Path.GetFileNameWithoutExtension));

            // The map is copied to an array first because UnLoadReference removes entries during
            // the loop, which would invalidate a live enumerator over the dictionary.
            var currentAssemblies = assemblies.ToArray();
            foreach (var assembly in currentAssemblies) {
                if (requriedAssemblies.Contains(assembly.Key, StringComparer.InvariantCultureIgnoreCase)) {
                    continue;
                }
                UnLoadReference(assembly.Key);
            }
        }

        /// <summary>
        /// A repeated load of the same name is ignored. An exception from the cache is logged as a
        /// warning and swallowed, and a null module is skipped, so one bad reference leaves
        /// completion working with the rest.
        /// </summary>
        void LoadReference(string file) {
            var assemblyName = Path.GetFileNameWithoutExtension(file);
            if (assemblies.ContainsKey(assemblyName)) {
                return;
            }
            try {
                var module = AssemblyCache.LoadAssembly(file);
                if (module != null) {
                    assemblies.Add(assemblyName, module);
                    SetProjectContent(GetProjectContent().AddAssemblyReferences(module));
                }
            } catch (Exception ex) {
                logger.WarnException("加载引用失败!", ex);
            }
        }

        /// <summary>
        /// Takes a map key, meaning a name without extension rather than a path; unknown names are
        /// ignored.
        /// </summary>
        void UnLoadReference(string file) {
            if (assemblies.ContainsKey(file)) {
                SetProjectContent(GetProjectContent().RemoveAssemblyReferences(assemblies[file]));
                assemblies.Remove(file);
            }
        }

        /// <summary>
        /// Called on every UpdateParsedFile; AddOrUpdateFiles replaces any file with the same file
        /// name, so repeated calls swap in the latest copy instead of accumulating duplicates.
        /// </summary>
        void InsertBrowserReference() {
            var lib = (IUnresolvedFile)ScriptSourceFactory.GetLatestCompletionFile();
            SetProjectContent(GetProjectContent().AddOrUpdateFiles(lib));
        }
    }
}
