/*
 * Builds a tree of names from the host's functions and tags, renders it as C# class source text,
 * and parses that text with NRefactory into an unresolved type-system file that GetTypeSystemFile
 * returns. OnStart builds the tree once, then rebuilds it whenever tags, functions, component
 * names or memory tags change. Events are merged and throttled to two seconds. Each rebuild clears
 * the shared static root, adds functions first and then tags, so on a name clash the function
 * entry stays. A failed rebuild is only logged, and the previously parsed file stays in place.
 */
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using System.Text;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Scripting.CSharp;
using FunctionDefinitions;
using ICSharpCode.NRefactory.Editor;
using ICSharpCode.NRefactory.TypeSystem;
using NLog;
using ICSharpCode.NRefactory.CSharp;
using ITag = Cognex.Designer.Core.Tags.ITag;

namespace TagMonitoring
{
    [Layer(ApplicationLayer.Tasks, -500000)]
    class TagSymbolService : ApplicationService
    {
        /// <summary>
        /// Holds the merged event subscription so OnStop can dispose it; it stays null if OnStart
        /// never ran.
        /// </summary>
        IDisposable tagChangedSubscription;

        static readonly Logger log = SystemLog.GetCurrentClassLogger();
        /// <summary>
        /// Root of the name tree; it is static, and each rebuild empties and refills its children
        /// rather than replacing the node.
        /// </summary>
        static readonly FunctionBase nameMap = new FunctionBase { Name = ResourceResolver.Mj6x88jCGw(1972) };

        static readonly CSharpParser parser = new CSharpParser();
        /// <summary>
        /// Last successfully parsed file; it is null until the first rebuild completes and is
        /// replaced by a single reference assignment.
        /// </summary>
        static IUnresolvedFile DynResolved;

        public static IUnresolvedFile GetTypeSystemFile()
        {
            return DynResolved;
        }

        protected override string GetServiceName()
        {
            return "C# Autocompletion Engine";
        }

        protected override void OnStart()
        {
            ModifyDynamicTags();

            // Takes the first registered memory tag service, so at least one must be registered
            // before the service starts.
            var memTagService = ((IRegister)Host.Register).FindComponents<IMemoryTagService>()[0];

            // Throttle collapses a burst of changes into one rebuild that fires only after two
            // quiet seconds, and it runs on the Rx scheduler rather than on the thread that raised
            // the event.
            tagChangedSubscription = Observable.Merge(
                        Observable.FromEventPattern<TagsChangedEventArgs>(h => Host.Tags.TagsChanged += h, h => Host.Tags.TagsChanged -= h).Select(_ => Unit.Default),
                        Observable.FromEventPattern<FunctionDescriptorChangedEventArgs>(h => Host.Functions.FunctionsChanged += h, h => Host.Functions.FunctionsChanged -= h).Select(_ => Unit.Default)
                    )
                .Merge(
                    Observable.FromEventPattern<ComponentEventArgs>(h => Host.Register.ComponentRenamed += h, h => Host.Register.ComponentRenamed -= h).Select(_ => Unit.Default)
                )
                .Merge(Observable.FromEventPattern(h => memTagService.TagsModified += h, h => memTagService.TagsModified -= h).Select(_ => Unit.Default))
                .Throttle(TimeSpan.FromSeconds(2))
                .Subscribe(_ => ModifyDynamicTags());
        }

        void ModifyDynamicTags()
        {
            try
            {
                // Clearing first makes deleted tags and functions disappear from completion
                // instead of lingering from earlier rebuilds.
                nameMap.GetChildren().Clear();
                AddFunctions(Host.Functions.Functions);
                AddTagsToMap(Host.Tags.Tags);
                UpdateDynamicHost();
            }
            catch (Exception ex)
            {
                log.WarnException("Failed updating code completion list for C# code", ex);
            }
        }

        protected override void OnStop()
        {
            if (tagChangedSubscription != null)
                tagChangedSubscription.Dispose();
        }

        /// <summary>
        /// Adds all tag identifying names to the name map.
        /// </summary>
        /// <param name="tags">The tags to add.</param>
        static void AddTagsToMap(IEnumerable<ITag> tags)
        {
            FunctionBase node;
            foreach (ITag tag in tags)
            {
                if (tag.Category == TagCategory.EdgeSensors)
                    continue;
                node = nameMap;
                // For example, "Cam1.Results.Score" yields namespace nodes Cam1 and Results and a
                // leaf Score; a name without dots goes straight under the root.
                var subNames = tag.Handle.Name.Split('.');
                for (int i = 0; i < subNames.Length - 1; i++)
                {
                    var part = subNames[i];

                    // A candidate node is created on every pass but is only inserted when the
                    // segment is not already present.
                    var newNode = new NamespaceNode { Name = part };
                    FunctionBase child;
                    if (!node.GetChildren().TryGetValue(part, out child))
                    {
                        node.GetChildren().Add(part, newNode);
                        node = newNode;
                    }
                    else
                    {
                        // An existing child is descended into whatever its type, including a node
                        // added earlier by AddFunctions.
                        node = child;
                    }
                }

                var tagNode = new TagNode { Name = subNames[subNames.Length - 1] };
                tagNode.SetDataType(tag.DataType);
                // The array flag is set when '[' appears anywhere in the full name, for example
                // "Cam1.Data[0]"; such tags are later left out of the generated source.
                tagNode.SetIsArray(tag.Handle.Name.Contains("["));
                tagNode.SetIsReadOnly(tag.IsReadOnly);
                // A second tag with the same full path is skipped, so the first one wins.
                if (!node.GetChildren().ContainsKey(tagNode.Name))
                {
                    node.GetChildren().Add(tagNode.Name, tagNode);
                }
            }
        }

        static void AddFunctions(IEnumerable<FunctionDescriptor> tags)
        {
            FunctionBase node;
            foreach (FunctionDescriptor tag in tags)
            {
                node = nameMap;
                var subNames = tag.Name.Split('.');
                for (int i = 0; i < subNames.Length - 1; i++)
                {
                    var part = subNames[i];
                    var newNode = new NamespaceNode { Name = part };
                    if (!node.GetChildren().ContainsKey(part))
                    {
                        node.GetChildren().Add(part, newNode);
                        node = newNode;
                    }
                    else
                        node = node.GetChildren()[part];
                }

                var funcNode = new FunctionDefinition { Name = subNames[subNames.Length - 1] };
                funcNode.SetValueType(tag.ReturnType);
                funcNode.SetArgumentDescriptors(tag.Arguments);
                // As with tags, a second function with the same full name is skipped, so the
                // first one wins.
                if (!node.GetChildren().ContainsKey(funcNode.Name))
                    node.GetChildren().Add(funcNode.Name, funcNode);
            }
        }

        static void UpdateDynamicHost()
        {
            // Update the in-memory list of defines

            StringBuilder sb = new StringBuilder();

            AddClassMap(nameMap, sb);

            var sourceFile = sb.ToString();

            var doc = new ReadOnlyDocument(sourceFile);
            // The parse works on an in-memory document, and the file name is only a label for the
            // syntax tree.
            var unresolvedSyntaxTree = parser.Parse(doc, "dummy.cs");
            var unresolvedFile = unresolvedSyntaxTree.ToTypeSystem();

            DynResolved = unresolvedFile;
        }

        /// <summary>
        /// Recursively emits one class per node. Each namespace child becomes a field typed by its
        /// class, followed by that nested class at two more spaces of indent. For example, root
        /// with Cam1 holding a double Score gives a root class with a Cam1 field and a nested class
        /// declaring "public double Score;".
        /// </summary>
        static void AddClassMap(FunctionBase node, StringBuilder sb, int indent = 0)
        {
            sb.Append(Indent(indent));
            sb.AppendFormat("public class {0}", node.GetClassName());
            sb.AppendLine();
            sb.Append(Indent(indent));
            sb.AppendLine("{");
            indent += 2;

            foreach (var member in node.GetChildren())
            {
                // An exact type comparison is used, so subclasses of NamespaceNode are not
                // expanded as namespaces.
                if (member.Value.GetType() == typeof(NamespaceNode))
                {
                    sb.AppendLine();
                    sb.Append(Indent(indent));
                    sb.AppendLine(ResourceResolver.Mj6x88jCGw(1684));
                    sb.Append(Indent(indent));
                    sb.AppendFormat("public {0} {1}; ", member.Value.GetClassName(), member.Value.Name);
                    sb.AppendLine(ResourceResolver.Mj6x88jCGw(1828));
                    AddClassMap(member.Value, sb, indent);
                }

                var tagNode = member.Value as TagNode;
                if (tagNode != null && !tagNode.IsArray())
                {
                    sb.Append(Indent(indent));
                    // A tag with no data type still gets a field, declared with the friendly name
                    // of UnsupportedType.
                    if (tagNode.GetDataType() != null)
                        sb.AppendFormat("public {0} {1}; ", CSharpCodeGenerator.GetFriendlyName(tagNode.GetDataType()), tagNode.Name);
                    else
                        sb.AppendFormat("public {0} {1}; ", CSharpCodeGenerator.GetFriendlyName(typeof(UnsupportedType)), tagNode.Name);

                    if (tagNode.IsReadOnly())
                        sb.AppendLine("// read only");
                    else
                        sb.AppendLine(ResourceResolver.Mj6x88jCGw(1828));
                }

                var funcNode = member.Value as FunctionDefinition;
                // Only functions reach the code below, and each one is written as a definition
                // line built by CSharpCodeGenerator.
                if (funcNode == null)
                    continue;

                sb.Append(Indent(indent));
                sb.Append(CSharpCodeGenerator.GetFunctionDefinition(funcNode.Name, funcNode.GetValueType(), funcNode.GetArgumentDescriptors(), false));
                sb.AppendLine(ResourceResolver.Mj6x88jCGw(1878));
            }

            indent -= 2;
            sb.Append(Indent(indent));
            sb.AppendLine("}");
            sb.AppendLine();
        }

        /// <summary>
        /// Returns a string of the given number of spaces; zero or a negative count gives an empty
        /// string.
        /// </summary>
        static string Indent(int indent)
        {
            var str = "";
            for (var i = 0; i < indent; i++)
            {
                str += " ";
            }
            return str;
        }
    }
}
