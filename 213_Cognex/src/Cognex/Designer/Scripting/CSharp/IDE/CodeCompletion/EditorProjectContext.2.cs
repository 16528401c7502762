/*
 * Keeps an NRefactory project content for one script editor and turns the editor's text and caret
 * into code completion results. GetResults parses the document, puts its file into the project
 * content, re-adds CSharpProjectService.LatestVsCompletionFile, builds a compilation and runs the
 * completion engine at the caret. Entries with equal completion text are merged into one entry
 * with overloads, and parameter info is attached only when the request is not Ctrl+Space. Assembly
 * references follow the current definition's references plus the project references, and are
 * synced when a definition is set or raises ReferencesChanged. IProjectContent is immutable, so
 * every change reassigns ProjectContent.
 */
using Cognex.Designer.IDE;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.CSharp.IDE.Editor;
using Cognex.Designer.Scripting.CSharp.Internal;
using Cognex.Designer.Utils;
using Cognex.Diagnostics.Logging;
using ICSharpCode.NRefactory;
using ICSharpCode.NRefactory.CSharp;
using ICSharpCode.NRefactory.CSharp.Completion;
using ICSharpCode.NRefactory.CSharp.TypeSystem;
using ICSharpCode.NRefactory.Completion;
using ICSharpCode.NRefactory.Editor;
using ICSharpCode.NRefactory.TypeSystem;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Windows;

namespace Cognex.Designer.Scripting.CSharp.IDE.CodeCompletion
{
	internal class EditorProjectContext
	{
		/// <summary>
		/// Keys are file names without extension, compared case-insensitively, so two paths ending
		/// in "Foo.dll" and "foo.DLL" count as one reference and the first one loaded is kept.
		/// </summary>
		private readonly Dictionary<string, IAssemblyReference> _assemblies;

		private readonly CSharpParser _parser = new CSharpParser();

		/// <summary>
		/// This and the next two fields are overwritten on every GetResults call and describe only
		/// the latest request.
		/// </summary>
		internal int CaretOffset;

		internal DefaultCompletionContextProvider CompletionContextProvider;

		internal CSharpTypeResolveContext TypeResolveContextAtCaret;

		private static readonly ILogger _logger = LogManager.GetLogger(typeof(EditorProjectContext));

		public IProjectContent ProjectContent
		{
			get; private set;
		}

		/// <summary>
		/// Rebuilt only in AddOrUpdateFiles, so reference changes made later show up in it only
		/// after the next GetResults.
		/// </summary>
		internal ICompilation Compilation
		{
			get; set;
		}

		internal CSharpScriptDefinition CurrentDefinition
		{
			get; set;
		}

		internal IDocument CurrentDocument
		{
			get; set;
		}

		public EditorProjectContext()
		{
			ProjectContent = new CSharpProjectContent();
			_assemblies = new Dictionary<string, IAssemblyReference>(StringComparer.InvariantCultureIgnoreCase);
		}

		public void AddOrUpdateFiles(CSharpUnresolvedFile unresolvedFile)
		{
			// NRefactory replaces a file that has the same file name, so repeated requests for one
			// script name do not pile up copies.
			ProjectContent = ProjectContent.AddOrUpdateFiles(new[] { unresolvedFile });
			AddOldAssemblyReferences();
			Compilation = ProjectContent.CreateCompilation();
		}

		public CodeCompletionResult GetResults(IDocument document, int caretOffset, bool controlSpace, string scriptFileName)
		{
			CurrentDocument = document;
			CaretOffset = caretOffset;
			CodeCompletionResult codeCompletionResult = new CodeCompletionResult();
			SyntaxTree syntaxTree = _parser.Parse(document, scriptFileName);
			syntaxTree.Freeze();
			CSharpUnresolvedFile unresolvedFile = syntaxTree.ToTypeSystem();
			AddOrUpdateFiles(unresolvedFile);
			TextLocation location = document.GetLocation(caretOffset);
			// One context serves both the data factory and the engine, so both resolve names as
			// seen at the caret.
			TypeResolveContextAtCaret = unresolvedFile.GetTypeResolveContext(Compilation, location);
			CompletionContextProvider = new DefaultCompletionContextProvider(CurrentDocument, unresolvedFile);
			CSharpCompletionEngine completionEngine = new CSharpCompletionEngine(CurrentDocument, CompletionContextProvider, new CSharpCompletionDataFactory(this.TypeResolveContextAtCaret), ProjectContent, this.TypeResolveContextAtCaret);
			// The character just before the caret decides the path below; a caret offset of zero
			// has no such character and uses '\0'.
			char charAt = caretOffset > 0 ? document.GetCharAt(caretOffset - 1) : '\0';
			int calculatedCompletionOffset;
			int num;
			IEnumerable<ICompletionData> completionData;
			if (controlSpace)
			{
				// With no word at the caret, completion starts at the caret with an empty trigger
				// word.
				if (!completionEngine.TryGetCompletionWord(caretOffset, out calculatedCompletionOffset, out num))
				{
					calculatedCompletionOffset = caretOffset;
					num = 0;
				}
				completionData = completionEngine.GetCompletionData(calculatedCompletionOffset, true);
			}
			else
			{
				calculatedCompletionOffset = caretOffset;
				// Typing a letter triggers completion only as the first character of a word. For
				// "x a" with the caret at 3, 'a' is at 2 and ' ' at 1, so the offset becomes 2,
				// the length 1 and the trigger word "a". A following 'b' finds 'a' two back and
				// gets an empty result. An underscore two back does not block.
				if (char.IsLetterOrDigit(charAt) || charAt == '_')
				{
					if (calculatedCompletionOffset > 1 && char.IsLetterOrDigit(document.GetCharAt(calculatedCompletionOffset - 2)))
					{
						return codeCompletionResult;
					}
					completionData = completionEngine.GetCompletionData(calculatedCompletionOffset, false);
					calculatedCompletionOffset--;
					num = 1;
				}
				else
				{
					// Other characters, such as '.', give a trigger word of length 0 at the caret.
					completionData = completionEngine.GetCompletionData(calculatedCompletionOffset, false);
					num = 0;
				}
			}
			codeCompletionResult.TriggerWordLength = num;
			codeCompletionResult.TriggerWord = document.GetText(calculatedCompletionOffset, num);
			List<ICompletionData> list = new List<ICompletionData>();
			// The first entry per text is kept and the rest become its overloads; three "Write"
			// entries become one with two overloads.
			foreach (var current2 in from p in completionData
			group p by p.CompletionText)
			{
				ICompletionData completionData2 = current2.First<ICompletionData>();
				foreach (ICompletionData current3 in current2.Skip(1))
				{
					completionData2.AddOverload(current3);
				}
				list.Add(completionData2);
			}
			// Entries of any other type are dropped here.
			foreach (CSharpCompletionData current in list.OfType<CSharpCompletionData>())
			{
				codeCompletionResult.CompletionData.Add(current);
			}
			if (controlSpace)
			{
				return codeCompletionResult;
			}
			IParameterCompletionDataFactory factory = new ParameterCompletionFactory(this);
			// The cast gives null when the provider does not implement IOverloadProvider.
			IParameterDataProvider parameterDataProvider = new CSharpParameterCompletionEngine(document, CompletionContextProvider, factory, ProjectContent, TypeResolveContextAtCaret).GetParameterDataProvider(caretOffset, charAt);
			codeCompletionResult.OverloadProvider = (parameterDataProvider as ICSharpCode.AvalonEdit.CodeCompletion.IOverloadProvider);
			return codeCompletionResult;
		}

		public void UpdateDefinition(CSharpScriptDefinition definition)
		{
			// The handler is detached from the previous definition before the new one is
			// stored.
			if (CurrentDefinition != null)
			{
				CurrentDefinition.ReferencesChanged -= this.OnScriptDefinitionOnReferencesChanged;
			}
			CurrentDefinition = definition;
			if (CurrentDefinition != null)
			{
				CurrentDefinition.ReferencesChanged += this.OnScriptDefinitionOnReferencesChanged;
			}
			// With a null definition this returns at once and existing references stay.
			ReplaceReferences();
		}

		private void OnScriptDefinitionOnReferencesChanged(object sender, EventArgs eventArgs)
		{
			ReplaceReferences();
		}

		private void AddReference(string fullPath)
		{
			string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fullPath);
			// A known name is skipped without loading, even when the path differs.
			if (this._assemblies.ContainsKey(fileNameWithoutExtension))
			{
				return;
			}
			try
			{
				IUnresolvedAssembly assembly = CSharpCompletionDataCache.GetAssembly(fullPath);
				// A null result is not recorded, so a later sync tries this path again.
				if (assembly == null)
				{
					return;
				}
				this._assemblies.Add(fileNameWithoutExtension, assembly);
				ProjectContent = ProjectContent.AddAssemblyReferences(new IAssemblyReference[]
				{
					assembly
				});
			}
			catch (Exception ex)
			{
				// The failure is only logged; the reference stays absent.
				_logger.WarnException(Resources.LocalizeString(13033), ex);
			}
		}

		private void RemoveReference(string reference)
		{
			if (!this._assemblies.ContainsKey(reference))
			{
				return;
			}
			ProjectContent = ProjectContent.RemoveAssemblyReferences(new[]
			{
				this._assemblies[reference]
			});
			this._assemblies.Remove(reference);
		}

		private void ReplaceReferences()
		{
			if (CurrentDefinition == null)
			{
				return;
			}
			// A snapshot is needed because RemoveReference edits the dictionary inside the loop.
			KeyValuePair<string, IAssemblyReference>[] array = this._assemblies.ToArray<KeyValuePair<string, IAssemblyReference>>();
			for (int i = 0; i < array.Length; i++)
			{
				KeyValuePair<string, IAssemblyReference> assembly = array[i];
				List<string> oldReferences = new List<string>();
				oldReferences.AddRange(from fileName in CurrentDefinition.References
				select Path.GetFileNameWithoutExtension(fileName));
				oldReferences.AddRange(from fileName in ScriptReferenceResolver.ProjectReferences
				select Path.GetFileNameWithoutExtension(fileName));
				// Names no longer listed by the definition or the project are removed.
				if (!Enumerable.Contains(oldReferences, assembly.Key, StringComparer.InvariantCultureIgnoreCase))
				{
					this.RemoveReference(assembly.Key);
				}
			}
			foreach (string current in Enumerable.Concat<string>(CurrentDefinition.References, ScriptReferenceResolver.ProjectReferences))
			{
				// The name check uses the resolved path, not the raw reference string.
				string reference = ScriptReferenceResolver.ResolveReference(current);
				if (!this._assemblies.ContainsKey(Path.GetFileNameWithoutExtension(reference)))
				{
					this.AddReference(reference);
				}
			}
		}

		private void AddOldAssemblyReferences()
		{
			ProjectContent = ProjectContent.AddOrUpdateFiles(new[]
			{
				CSharpProjectService.LatestVsCompletionFile
			});
		}
	}
}
