/*
 * Builds a C# code model of the accessible functions and tags, so that script editing has a
 * completion source. StartInitialization reads functions and tags, filtered by the static zone
 * when one is set, and arranges them into a tree of CSharpNode objects keyed by the dot-separated
 * parts of each name. WriteNode turns that tree into C# source text, and NRefactory parses that
 * text into LatestVsCompletionFile. The tree is rebuilt on start, whenever the zone is set and
 * whenever components change. Starting the service also prefetches completion data for the
 * assemblies referenced by the C# script definitions.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Composition;
using System.IO;
using System.Linq;
using System.Reactive.Disposables;
using System.Text;
using System.Threading.Tasks;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel;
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
using ICSharpCode.NRefactory.TypeSystem;


namespace Cognex.Designer.Scripting.CSharp.IDE
{
	[Layer(ApplicationLayer.Business, 1)]
	internal class CSharpProjectService : ApplicationService
	{
		private readonly ICSharpScriptService cSharpScriptService;
		private readonly IFunctionManager functionManager;
		private readonly IMemoryTagService memoryTagService;
		private readonly IRegister register;
		private readonly ITagManager tagManager;
		/// <summary>
		/// Static root of the code model, shared by every instance; it is cleared and refilled
		/// under syncRoot on each rebuild.
		/// </summary>
		private static readonly CSharpNode codeModelRootNode = new CSharpNode { Name = "" };
		private static readonly ILogger logger = LogManager.GetLogger(typeof(CSharpProjectService));
		private static readonly CSharpParser parser = new CSharpParser();
		/// <summary>
		/// Serializes rebuilds, because StartInitialization can run from SetZone, OnStart and the
		/// component-change callback on different threads.
		/// </summary>
		private static readonly object syncRoot = new object();
		/// <summary>
		/// Holds the component-change subscription from OnStart so that OnStop can release it.
		/// </summary>
		private IDisposable componentChangedEventTokens;
		/// <summary>
		/// When null, every function and tag is included; otherwise only those accessible from this
		/// zone are included.
		/// </summary>
		private static string zone;

		[ImportingConstructor]
		public CSharpProjectService(IRegister register, IMemoryTagService memoryTagService, ITagManager tagManager, IFunctionManager functionManager, ICSharpScriptService cSharpScriptService)
		{
			this.register           = register;
			this.memoryTagService   = memoryTagService;
			this.tagManager         = tagManager;
			this.functionManager    = functionManager;
			this.cSharpScriptService = cSharpScriptService;
		}

		/// <summary>
		/// Replaced only when a rebuild completes; a failed rebuild leaves the previous file in
		/// place.
		/// </summary>
		public static IUnresolvedFile LatestVsCompletionFile { get; private set; }

		/// <summary>
		/// Static, so changing the zone affects every instance and rebuilds the model at once.
		/// </summary>
		public static void SetZone(string zone)
		{
			CSharpProjectService.zone = zone;
			StartInitialization();
		}

		protected override string GetServiceName()
		{
			return "C# Project Service";
		}

		protected override void OnStart()
		{
			StartInitialization();
			// The subscription is made after the first build, and each later change triggers a
			// full rebuild.
			componentChangedEventTokens = ScriptServiceUtilities.SubscribeComponentChanges(this.register, this.memoryTagService, this.tagManager, this.functionManager, ReinitializeEnvironment);
			// Runs on a worker thread so that start is not blocked; the highlighting lookup result
			// is discarded and is made only for its side effects.
			Task.Run(() =>
			{
				HighlightingManager.Instance.GetDefinitionByExtension("");
				CrossReferenceInitializeAsync();
			});
		}

		protected override void OnStop()
		{
			// The null check covers a stop that comes before any start.
			componentChangedEventTokens?.Dispose();
		}

		private void ReinitializeEnvironment()
		{
			StartInitialization();
		}

		/// <summary>
		/// Each dotted name becomes a namespace path with a function leaf; for example, "A.B.F"
		/// gives namespace A, then B, then function F.
		/// </summary>
		private static void GenerateFunctionsNodesFromFunctions(IEnumerable<FunctionDescriptor> functions)
		{
			foreach (var function in functions)
			{
				CSharpNode currentNode = codeModelRootNode;
				var nameParts = function.Name.Split('.');
				for (int i = 0; i < nameParts.Length - 1; i++)
				{
					var      name     = nameParts[i];
					// A new node is created on every pass but is only inserted when no child of
					// that name exists; otherwise the existing child is followed.
					var nextNode      = new CSharpNamespaceNode { Name = name };
					if (!currentNode.Children.ContainsKey(name))
					{
						currentNode.Children.Add(name, nextNode);
						currentNode = nextNode;
					}
					else
					{
						currentNode = currentNode.Children[name];
					}
				}
				var functionNode = new CSharpFunctionNode
				{
					Name       = nameParts[nameParts.Length - 1],
					ReturnType = function.ReturnType,
					Arguments  = function.Arguments
				};
				// As with tags, a repeated full name is skipped, so the first function wins.
				if (!currentNode.Children.ContainsKey(functionNode.Name))
				{
					currentNode.Children.Add(functionNode.Name, functionNode);
				}
			}
		}

		private static void GenerateTagsAndComplexTagsNodesFromTags(IEnumerable<ITag> componentTags)
		{
			foreach (var tag in componentTags)
			{
				// Constants are left out of the code model entirely.
				if (tag.Category == TagCategory.Constants)
				{
					continue;
				}

				CSharpNode currentNode = codeModelRootNode;
				var nameParts        = tag.Handle.Name.Split('.');

				for (int i = 0; i < nameParts.Length - 1; i++)
				{
					var name = nameParts[i];
					// At the first part that is not a valid identifier, descent stops and the leaf
					// goes under the current node; "A.B-x.C" puts tag C directly under A.
					if (!CodeGenerator.IsValidLanguageIndependentIdentifier(name))
					{
						break;
					}

					var nextNode = new CSharpNamespaceNode { Name = name };
					if (!currentNode.Children.ContainsKey(name))
					{
						currentNode.Children.Add(name, nextNode);
						currentNode = nextNode;
					}
					else
					{
						currentNode = currentNode.Children[name];
					}
				}
				var tagNode = new CSharpTagNode()
				{
					Name        = nameParts[nameParts.Length - 1],
					DataType    = tag.DataType,
					IsArrayTag  = tag.Handle.Name.Contains("#["),
					IsReadOnly  = tag.IsReadOnly
				};

				// Functions are added before tags, so a tag whose full path matches a function is
				// skipped, as is any repeated tag path.
				if (!currentNode.Children.ContainsKey(tagNode.Name))
				{
					currentNode.Children.Add(tagNode.Name, tagNode);
				}
			}
		}

		private static void StartInitialization()
		{
			try
			{
				// The function and tag lists are read outside the lock; only the tree rebuild and
				// parse are serialized.
				FunctionDescriptor[] functionDescriptors = zone != null
					? Host.Functions.Functions.Where(f => Host.Functions.IsAccessible(f.Name, zone)).ToArray()
					: Host.Functions.Functions;

				ITag[] availableNeededTags   = zone != null
					? Host.Tags.Tags.Where(t => t.IsAccessible(zone)).ToArray()
					: Host.Tags.Tags;

				lock (syncRoot)
				{
					// Clearing first means that names which are removed or no longer accessible
					// drop out of the model.
					codeModelRootNode.Children.Clear();
					GenerateFunctionsNodesFromFunctions(functionDescriptors);
					GenerateTagsAndComplexTagsNodesFromTags(availableNeededTags);

					var codeModel = new StringBuilder();
					WriteNode(codeModelRootNode, codeModel, 0);
					LatestVsCompletionFile = parser.Parse(new ICSharpCode.NRefactory.Editor.ReadOnlyDocument(codeModel.ToString()), "ViJava Script v1.0 men code model for Visual Studio")
						.ToTypeSystem();
				}
			}
			catch (Exception ex)
			{
				// An exception is only logged, and the tree may be left partly built until the
				// next rebuild.
				logger.WarnException("Failed to initialize C# project service", ex);
			}
		}

		/// <summary>
		/// Yields only the C# definitions among the script points, and nothing when ScriptPoints is
		/// null.
		/// </summary>
		private static IEnumerable<CSharpScriptDefinition> GetScriptDefinitions(IScriptableObject scriptable)
		{
			if (scriptable.ScriptPoints == null)
			{
				yield break;
			}

			foreach (var interfaceScriptPoint in scriptable.ScriptPoints)
			{
				if (scriptable.GetDefinition(interfaceScriptPoint.Id) is CSharpScriptDefinition scriptDefinition)
				{
					yield return scriptDefinition;
				}
			}
		}

		private static string GetIdent(int indent)
		{
			var result = "";
			for (int i = 0; i < indent; i++)
			{
				result += "";
			}
			return result;
		}

		/// <summary>
		/// Gathers the C# script definitions of all registered scriptable components and prefetches
		/// completion data for their assemblies.
		/// </summary>
		private void CrossReferenceInitializeAsync()
		{
			var scriptDefinitions =
				register.FindComponents<IScriptableObject>().
					SelectMany(GetScriptDefinitions).ToArray();
			// When there are no C# scripts, nothing is prefetched.
			if (scriptDefinitions.Length == 0) return;

			// Merges the core library, the default references and the per-script references, then
			// reduces each to a lowercase file name so that "X\System.Core.DLL" and
			// "System.Core.dll" collapse to one entry before sorting.
			var assemblyReferences = new[] { typeof(string).Assembly.Location }.Union(cSharpScriptService.Settings.DefaultReferences)
				.Union(scriptDefinitions.SelectMany(cs => cs.References))
				.Select(r => Path.GetFileName(r).ToLower())
				.Distinct();

			CSharpCompletionDataCache.Prefetch(assemblyReferences.OrderBy(s => s));
		}

		/// <summary>
		/// Writes one namespace block per node and recurses into namespace children, with indent
		/// growing by two at each level.
		/// </summary>
		private static void WriteNode(CSharpNode node, StringBuilder codeModel, int indent = 0)
		{
			codeModel.Append(GetIdent(indent));
			// A null NamespaceName still produces a namespace header, with an empty name.
			codeModel.AppendFormat(@"namespace {0}", node.NamespaceName==null?"":node.NamespaceName);
			codeModel.AppendLine();
			codeModel.Append(GetIdent(indent));
			codeModel.AppendLine("{");

			indent += 2;
			foreach (var child in node.Children)
			{
				if (child.Value.GetType() != typeof(CSharpNamespaceNode))
				{
					var tagNode = child.Value as CSharpTagNode;
					var functionNode = child.Value as CSharpFunctionNode;

					if (tagNode != null)
					{
						if (!tagNode.IsArrayTag)
						{
							codeModel.Append(GetIdent(indent));
							// A tag with no data type is typed as UnsupportedType so that the line
							// still parses; read-only tags get a getter only.
							codeModel.AppendFormat("private {0} {1}", tagNode.DataType==null ? TypeNameHelper.GetFriendlyName(typeof(UnsupportedType)) : TypeNameHelper.GetFriendlyName(tagNode.DataType), tagNode.Name);
							codeModel.AppendLine(tagNode.IsReadOnly ? " { get; }" : " { get; set; }");
						}
					}
					else if(functionNode != null)
					{
						codeModel.Append(GetIdent(indent));
						// Functions are written as definitions built by CSharpCodeGenerator from
						// the name, return type and arguments.
						codeModel.Append(CSharpCodeGenerator.GetFunctionDefinition(functionNode.Name, functionNode.ReturnType, functionNode.Arguments, false));
						codeModel.AppendLine("");
					}
				}
				else
				{
					codeModel.AppendLine();
					codeModel.Append(GetIdent(indent));
					codeModel.AppendLine("");
					codeModel.Append(GetIdent(indent));
					// A namespace child gets a property typed by its NamespaceName and is then
					// written as its own nested block.
					codeModel.AppendFormat("private {0} {1}", child.Value.NamespaceName, child.Value.Name);
					codeModel.AppendLine(" { get; set; }");
					WriteNode(child.Value, codeModel, indent);
				}
			}

			indent -= 2;
			codeModel.Append(GetIdent(indent));
			codeModel.AppendLine("}");
			codeModel.AppendLine();
		}
	}
}
