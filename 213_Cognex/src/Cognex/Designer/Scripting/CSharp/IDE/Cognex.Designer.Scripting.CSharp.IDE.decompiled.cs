/*
 * Keeps a tree of the host's functions and tags, optionally filtered to a zone, writes it out as
 * generated C# source and parses that into a type-system file used for code completion. On start
 * it builds that file, subscribes to component changes so every change triggers a rebuild, and in
 * a background task warms up highlighting and prefetches completion data for referenced
 * assemblies. The tree, parser, lock and resulting file are static, so all instances share them.
 * Each rebuild clears and refills the tree under the lock, so the parsed file reflects one
 * consistent snapshot.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Composition;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.CSharp.IDE.CodeCompletion;
using Cognex.Designer.Scripting.CSharp.Internal;
using Cognex.Designer.Scripting.IDE.Internal;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Utils;
using Cognex.Diagnostics.Logging;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.NRefactory.CSharp;
using ICSharpCode.NRefactory.Editor;
using ICSharpCode.NRefactory.TypeSystem;

namespace Cognex.Designer.Scripting.CSharp.IDE
{
	[Layer(ApplicationLayer.Drivers, 1.0)]
	internal class CSharpProjectService : ApplicationService
	{
		private readonly ICSharpScriptService _cSharpScriptService;

		private readonly IFunctionManager _functionManager;

		private readonly IMemoryTagService _memoryTagService;

		private readonly IRegister _register;

		private readonly ITagManager _tagManager;

		/// <summary>
		/// Root of the shared name tree; its children are cleared and refilled on each rebuild, and
		/// it is only touched while SyncRoot is held.
		/// </summary>
		private static readonly CSharpNode RootNode;

		private static readonly ILogger Logger;

		private static readonly CSharpParser Parser;

		/// <summary>
		/// Serializes rebuilds, which can be started by SetZone, OnStart and component change
		/// notifications.
		/// </summary>
		private static readonly object SyncRoot;

		private IDisposable _componentChangesSubscription;

		/// <summary>
		/// Null means no filtering, so every function and tag goes into the completion file.
		/// </summary>
		private static string _zone;

		/// <summary>
		/// Set only inside the lock in RebuildCompletionFile; it stays null until the first rebuild
		/// succeeds, and a failed rebuild leaves the last good file in place.
		/// </summary>
		private static IUnresolvedFile _latestVsCompletionFile;

		[ImportingConstructor]
		public CSharpProjectService(IRegister register, IMemoryTagService memoryTagService, ITagManager tagManager, IFunctionManager functionManager, ICSharpScriptService cSharpScriptService)
		{
			_register = register;
			_memoryTagService = memoryTagService;
			_tagManager = tagManager;
			_functionManager = functionManager;
			_cSharpScriptService = cSharpScriptService;
		}

		public static IUnresolvedFile LatestVsCompletionFile
		{
			get
			{
				return _latestVsCompletionFile;
			}
			private set
			{
				_latestVsCompletionFile = value;
			}
		}

		/// <summary>
		/// Rebuilds on the caller's thread, so the new zone applies to completion as soon as this
		/// returns, unless the rebuild throws and is only logged.
		/// </summary>
		public static void SetZone(string zone)
		{
			_zone = zone;
			RebuildCompletionFile();
		}

		protected override string GetServiceName()
		{
			return dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(40);
		}

		protected override void OnStart()
		{
			RebuildCompletionFile();
			// Kept so OnStop can dispose it and stop further rebuilds.
			_componentChangesSubscription = ScriptServiceUtilities.SubscribeComponentChanges(_register, _memoryTagService, _tagManager, _functionManager, new Action(OnComponentsChanged));
			// Runs in the background so starting the service does not wait for highlighting setup
			// or reference prefetching.
			Task.Run(new Action(WarmUp));
		}

		protected override void OnStop()
		{
			IDisposable disposable = _componentChangesSubscription;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}

		/// <summary>
		/// Splits each dotted name into namespace segments plus a final member name and inserts
		/// them under RootNode, reusing segment nodes that already exist. For example "A.B.F" gives
		/// namespace A, child namespace B and function F under B; a name with no dot lands directly
		/// under the root.
		/// </summary>
		private static void AddFunctions(IEnumerable<FunctionDescriptor> functions)
		{
			foreach (FunctionDescriptor item in functions)
			{
				CSharpNode cSharpNode = RootNode;
				string[] array = item.Name.Split('.');
				for (int i = 0; i < array.Length - 1; i++)
				{
					string text = array[i];
					CSharpNamespaceNode cSharpNamespaceNode = new CSharpNamespaceNode
					{
						Name = text
					};
					if (!cSharpNode.Children.ContainsKey(text))
					{
						cSharpNode.Children.Add(text, cSharpNamespaceNode);
						cSharpNode = cSharpNamespaceNode;
					}
					else
					{
						cSharpNode = cSharpNode.Children[text];
					}
				}
				CSharpFunctionNode sharpFunctionNode = new CSharpFunctionNode
				{
					Name = array[array.Length - 1],
					ReturnType = item.ReturnType,
					Arguments = item.Arguments
				};
				// A second function with the same full name is skipped, so the first one wins.
				if (!cSharpNode.Children.ContainsKey(sharpFunctionNode.Name))
				{
					cSharpNode.Children.Add(sharpFunctionNode.Name, sharpFunctionNode);
				}
			}
		}

		/// <summary>
		/// Same tree insertion as AddFunctions, but for tags, skipping the FcsReserved category.
		/// </summary>
		private static void AddTags(IEnumerable<ITag> tags)
		{
			foreach (ITag item in tags)
			{
				if (item.Category != TagCategory.FcsReserved)
				{
					CSharpNode cSharpNode = RootNode;
					string[] array = ((IApplicationComponent)item).Handle.Name.Split('.');
					for (int i = 0; i < array.Length - 1; i++)
					{
						string text = array[i];
						// An invalid segment stops the descent, so the tag goes under the deepest
						// valid namespace reached while its name is still the last segment; for
						// "A.1x.T", T is placed under A.
						if (!CodeGenerator.IsValidLanguageIndependentIdentifier(text))
						{
							break;
						}
						CSharpNamespaceNode cSharpNamespaceNode = new CSharpNamespaceNode
						{
							Name = text
						};
						if (!cSharpNode.Children.ContainsKey(text))
						{
							cSharpNode.Children.Add(text, cSharpNamespaceNode);
							cSharpNode = cSharpNamespaceNode;
						}
						else
						{
							cSharpNode = cSharpNode.Children[text];
						}
					}
					CSharpTagNode cSharpTagNode = new CSharpTagNode
					{
						Name = array[array.Length - 1],
						DataType = item.DataType,
						IsArrayTag = ((IApplicationComponent)item).Handle.Name.Contains(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(92)),
						IsReadOnly = item.IsReadOnly
					};
					if (!cSharpNode.Children.ContainsKey(cSharpTagNode.Name))
					{
						cSharpNode.Children.Add(cSharpTagNode.Name, cSharpTagNode);
					}
				}
			}
		}

		/// <summary>
		/// Filters functions and tags by zone, then under the lock clears the tree, refills it and
		/// parses the written source into LatestVsCompletionFile. Functions are added before tags,
		/// so on a name clash at the same node the function is kept. Any exception is logged as a
		/// warning only.
		/// </summary>
		private static void RebuildCompletionFile()
		{
			try
			{
				FunctionDescriptor[] functions;
				if (_zone != null)
				{
					functions = Host.Functions.Functions.Where((FunctionDescriptor f) => Host.Functions.IsAccessible(f.Name, _zone)).ToArray();
				}
				else
				{
					functions = Host.Functions.Functions;
				}
				ITag[] tags;
				if (_zone != null)
				{
					tags = ((IEnumerable<ITag>)Host.Tags.Tags).Where((ITag t) => ((IApplicationComponent)t).IsAccessible(_zone)).ToArray();
				}
				else
				{
					tags = (ITag[])Host.Tags.Tags;
				}
				// Filtering happens outside the lock; only the shared tree and the published file
				// are guarded.
				lock (SyncRoot)
				{
					RootNode.Children.Clear();
					AddFunctions(functions);
					AddTags(tags);
					StringBuilder stringBuilder = new StringBuilder();
					WriteNode(RootNode, stringBuilder, 0);
					ReadOnlyDocument readOnlyDocument = new ReadOnlyDocument(stringBuilder.ToString());
					LatestVsCompletionFile = Parser.Parse(readOnlyDocument, dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(98)).ToTypeSystem();
				}
			}
			catch (Exception ex)
			{
				Logger.WarnException(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(122), ex);
			}
		}

		/// <summary>
		/// Yields a script point's definition only when it is a C# one; an object with null script
		/// points yields nothing.
		/// </summary>
		private static IEnumerable<CSharpScriptDefinition> GetCSharpDefinitions(IScriptableObject scriptableObject)
		{
			if (scriptableObject.ScriptPoints == null)
			{
				yield break;
			}
			foreach (ScriptablePoint scriptablePoint in scriptableObject.ScriptPoints)
			{
				CSharpScriptDefinition cSharpScriptDefinition = scriptableObject.GetDefinition(scriptablePoint.Id) as CSharpScriptDefinition;
				if (cSharpScriptDefinition != null)
				{
					yield return cSharpScriptDefinition;
				}
			}
		}

		/// <summary>
		/// Repeats the same unit count times; zero gives an empty string. WriteNode steps count by
		/// two per nesting level.
		/// </summary>
		private static string Indent(int count)
		{
			string text = "";
			for (int i = 0; i < count; i++)
			{
				text += dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(194);
			}
			return text;
		}

		/// <summary>
		/// Gathers the core library, the default references and every C# script's references, and
		/// prefetches completion data for them in sorted order. Returns without prefetching when no
		/// scriptable object has a C# definition.
		/// </summary>
		private void PrefetchReferences()
		{
			CSharpScriptDefinition[] array = _register.FindComponents<IScriptableObject>().SelectMany(GetCSharpDefinitions).ToArray();
			if (array.Length == 0)
			{
				return;
			}
			IEnumerable<string> enumerable = new string[1]
			{
				typeof(string).Assembly.Location
			}
				.Union(((CSharpScriptSettings)_cSharpScriptService.Settings).DefaultReferences)
				.Union(array.SelectMany((CSharpScriptDefinition cs) => cs.References))
				.Select((string r) => Path.GetFileName(r).ToLower())
				.Distinct();
			CSharpCompletionDataCache.Prefetch(enumerable.OrderBy((string s) => s));
		}

		/// <summary>
		/// Writes node as a block of generated source: a header naming it, an opening line, each
		/// child two indent units deeper, then a closing line and a blank line. Namespace children
		/// recurse at the deeper indent, non-array tags become typed member declarations and
		/// functions use the shared function-definition generator.
		/// </summary>
		private static void WriteNode(CSharpNode node, StringBuilder builder, int indent = 0)
		{
			builder.Append(Indent(indent));
			builder.AppendFormat(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(200), node.NamespaceName);
			builder.AppendLine();
			builder.Append(Indent(indent));
			builder.AppendLine(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(236));
			indent += 2;
			foreach (KeyValuePair<string, CSharpNode> child in node.Children)
			{
				if (child.Value.GetType() == typeof(CSharpNamespaceNode))
				{
					builder.AppendLine();
					builder.Append(Indent(indent));
					builder.AppendLine(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(242));
					builder.Append(Indent(indent));
					builder.AppendFormat(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(352), child.Value.NamespaceName, child.Value.Name);
					builder.AppendLine(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(386));
					WriteNode(child.Value, builder, indent);
				}
				CSharpTagNode cSharpTagNode = child.Value as CSharpTagNode;
				if (cSharpTagNode != null && !cSharpTagNode.IsArrayTag)
				{
					builder.Append(Indent(indent));
					// A tag without a data type is declared with UnsupportedType so the generated
					// source still parses.
					builder.AppendFormat(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(352), (cSharpTagNode.DataType != null) ? TypeNameHelper.GetFriendlyName(cSharpTagNode.DataType) : TypeNameHelper.GetFriendlyName(typeof(UnsupportedType)), cSharpTagNode.Name);
					// Read-only tags get a different line ending from writable ones.
					builder.AppendLine(cSharpTagNode.IsReadOnly ? dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(416) : dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(386));
				}
				CSharpFunctionNode cSharpFunctionNode = child.Value as CSharpFunctionNode;
				if (cSharpFunctionNode != null)
				{
					builder.Append(Indent(indent));
					builder.Append(CSharpCodeGenerator.GetFunctionDefinition(cSharpFunctionNode.Name, cSharpFunctionNode.ReturnType, cSharpFunctionNode.Arguments, false));
					builder.AppendLine(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(436));
				}
			}
			indent -= 2;
			builder.Append(Indent(indent));
			builder.AppendLine(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(518));
			builder.AppendLine();
		}

		private void OnComponentsChanged()
		{
			RebuildCompletionFile();
		}

		/// <summary>
		/// Runs once before first use, so every instance shares the same tree, parser, logger and
		/// lock.
		/// </summary>
		static CSharpProjectService()
		{
			CSharpNode cSharpNode = new CSharpNode();
			cSharpNode.Name = dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(524);
			RootNode = cSharpNode;
			Logger = LogManager.GetLogger(typeof(CSharpProjectService));
			Parser = new CSharpParser();
			SyncRoot = new object();
		}

		/// <summary>
		/// Loads a highlighting definition ahead of time and then prefetches references; OnStart
		/// runs it on a pool thread.
		/// </summary>
		private void WarmUp()
		{
			HighlightingManager.Instance.GetDefinitionByExtension(dg3ypDAonQcOidMs0w.WP6RZJql8gZrNhVA9v.L3hoFlcqP6(532));
			PrefetchReferences();
		}
	}
}
