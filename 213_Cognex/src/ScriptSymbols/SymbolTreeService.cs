/*
 * Keeps a parsed C# type-system view of the host's functions and tags for script editing help. On
 * start, and again once change events settle, it clears a static node tree rooted at "This" and
 * fills it from the host's function and tag names, split on dots. It then prints that tree as
 * nested C# class text, parses the text with NRefactory and publishes the resulting unresolved
 * file through a static property. All state (the tree, the parser and the last file) is static, so
 * each rebuild overwrites the same tree, and the published file is replaced only when parsing and
 * conversion succeed.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Text;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using ICSharpCode.NRefactory.CSharp;
using ICSharpCode.NRefactory.CSharp.TypeSystem;
using ICSharpCode.NRefactory.CSharp.Resolver;
using Cognex.Designer.Scripting;
using ICSharpCode.NRefactory.Editor;
using ICSharpCode.NRefactory.TypeSystem;
using Cognex.Designer.Scripting.CSharp;
using ICSharpCode.NRefactory.Semantics;
using ICSharpCode.NRefactory;
using ICSharpCode.NRefactory.TypeSystem.Implementation;
using NLog;
using FunctionBindings;
namespace ScriptSymbols
{
    [LayerAttribute(ApplicationLayer.Framework, -500000)]

    internal class SymbolTreeService : ApplicationService
    {
        /// <summary>
        /// Holds the merged event subscription created in OnStart; it stays null if OnStart never
        /// ran, hence the check in OnStop.
        /// </summary>
        private IDisposable subscription;
        private static readonly Logger logger = SystemLog.GetCurrentClassLogger();
        /// <summary>
        /// Top of the node tree, printed as the outermost class; it is cleared and refilled on
        /// every rebuild.
        /// </summary>
        private static readonly FunctionBase root = new FunctionBase() { Name = "This" };
        private static readonly ICSharpCode.NRefactory.CSharp.CSharpParser parser = new ICSharpCode.NRefactory.CSharp.CSharpParser();
        /// <summary>
        /// Null until the first rebuild succeeds; after that it keeps the last good result, even if
        /// a later rebuild fails.
        /// </summary>
        private static ICSharpCode.NRefactory.TypeSystem.IUnresolvedFile lastUnresolvedFile;

        public static ICSharpCode.NRefactory.TypeSystem.IUnresolvedFile UnresolvedFile
        {
            get { return lastUnresolvedFile; }
        }

        protected override string GetServiceName()
        {
            return "Cognex.Designer.Core.Tags.Internal.ScriptTagsService";
        }
        protected override void OnStart()
        {
            // Builds once at start so the file is available before any change event arrives.
            DoUpdateScriptTags();
            // Takes the first registered memory tag service; indexing throws when none is
            // registered, so OnStart needs at least one.
            var memTagService = Host.Register.FindComponents<IMemoryTagService>()[0];
            // Merges four change sources into Unit signals; Throttle waits until two seconds pass
            // with no new signal, so a burst of changes causes one rebuild, which runs on the Rx
            // scheduler rather than on the thread that raised the event.
            this.subscription = (from _ in Observable.Merge<Unit>(from _ in Observable.FromEventPattern<TagsChangedEventArgs>(h => Host.Tags.TagsChanged += h, h => Host.Tags.TagsChanged -= h) select Unit.Default, from _ in Observable.FromEventPattern<FunctionDescriptorChangedEventArgs>(h => Host.Functions.FunctionsChanged+= h, h => Host.Functions.FunctionsChanged -= h) select Unit.Default, from _ in Observable.FromEventPattern<ComponentEventArgs>(h => Host.Register.ComponentRenamed += h, h => Host.Register.ComponentRenamed -= h) select Unit.Default, from _ in Observable.FromEventPattern((EventHandler h) => { memTagService.TagsModified += h; }, (EventHandler h) => { memTagService.TagsModified -= h; }) select Unit.Default) select _).Throttle(TimeSpan.FromSeconds(2)).Subscribe(h => DoUpdate());
            
        }
        protected override void OnStop()
        {
            if (this.subscription != null)
                this.subscription.Dispose();
        }
        private void DoUpdate()
        {
            DoUpdateScriptTags();
        }
        private static void DoUpdateScriptTags()
        {
            try
            {

                // Starts from an empty tree so removed functions or tags disappear; functions are
                // added before tags, so on a duplicate leaf name the function is kept, because
                // later adds skip existing keys.
                root.GetChildren().Clear();
                CreateFunctionNodes(Host.Functions.Functions);

                CreateTagNodes(Host.Tags.Tags);

                StringBuilder stringBuider = new StringBuilder();
                string text;

               PrintNodesToText(root,stringBuider);
                text = stringBuider.ToString();

                var editor = new ReadOnlyDocument(text);

                // The file name is only a label for the parser; the text is held in memory.
                var syntaxTree = parser.Parse(editor, "inmemory.cs");

                CSharpUnresolvedFile currentFile = syntaxTree.ToTypeSystem();
                lastUnresolvedFile = currentFile;
               
            }
            catch(Exception e) 
            {
                // The failure is logged and swallowed, and the previous unresolved file stays
                // published.
                logger.WarnException("Script Intellisense help update failure", e);

            }
        }


        private static void CreateFunctionNodes(IEnumerable<FunctionDescriptor> functionNodes)
        {

            foreach (var function in functionNodes)
            {
                var node = root;
                // Every dot-separated part except the last becomes a namespace node; for example,
                // "Math.Geo.Dist" yields Math, then Geo under it, with function Dist as the leaf.
                var parts = function.Name.Split('.');
                for (int j = 0; j < parts.Length - 1; j++)
                {
                    var namePart = parts[j];
                    var namespaceNode = new NamespaceNode() { Name = namePart };

                    // An existing child with the same name is reused whatever its kind, so
                    // functions that share a prefix share one branch, and the freshly built
                    // namespace node is dropped.
                    if (!node.GetChildren().ContainsKey(namePart))
                    {
                        node.GetChildren().Add(namePart, namespaceNode);
                        node = namespaceNode;
                    }
                    else
                    {
                        node = node.GetChildren()[namePart];
                    }

                }
                var functionNode = new CustomFunction();
                functionNode.Name = parts[parts.Length - 1];
                functionNode.SetReturnType(function.ReturnType);
                functionNode.SetArgumentDescriptors(function.Arguments);

                // A second function with the same full name is ignored, keeping the first one.
                if (!node.GetChildren().ContainsKey(functionNode.Name))
                    node.GetChildren().Add(functionNode.Name, functionNode);
              
            }
        }
        private static void CreateTagNodes(IEnumerable<ITag> tagNodes)
        {


                foreach (var tag in tagNodes)
                {
                    // Counter tags are left out of the tree.
                    if (tag.Category != Cognex.Designer.Core.TagCategory.Counter)
                    {
                        var node = root;
                        var parts = tag.Handle.Name.Split('.');
                        for (int j = 0; j < parts.Length - 1; j++)
                        {
                            var namePart = parts[j];
                            var namespaceNode = new NamespaceNode() { Name = namePart };

                            if (!node.GetChildren().ContainsKey(namePart))
                            {
                                node.GetChildren().Add(namePart, namespaceNode);
                                node = namespaceNode;
                            }
                            else
                            {
                                node = node.GetChildren()[namePart];
                            }

                        }
                        var tagNode = new TagNode() { Name = parts[parts.Length - 1] };
                        tagNode.SetDataType(tag.DataType);
                        // Tags whose full name contains ".This." are flagged; the printer skips
                        // flagged tags, although their namespace nodes are still created above.
                        tagNode.SetTagFlag(tag.Handle.Name.Contains(".This."));
                        tagNode.SetIsReadOnly(tag.IsReadOnly);

                         if (!node.GetChildren().ContainsKey(tagNode.Name))
                           node.GetChildren().Add(tagNode.Name, tagNode);
                     
                    }



                }       

        }
        private static void PrintNodesToText(FunctionBase node, StringBuilder text, int spaces = 0)
        {

            // Each node becomes a class named by GetClassName, nested inside its parent's class;
            // indentation grows by two spaces per level, and because spaces is passed by value,
            // the decrement at the end only restores this call's level.
            text.Append("".PadLeft(spaces)).AppendFormat("public class {0}", node.GetClassName()).AppendLine();
            text.Append("".PadLeft(spaces)).AppendLine("{");
            spaces += 2;

            foreach(var pair in node.GetChildren())
            {
                // An exact type match, so only NamespaceNode itself takes this branch, not a
                // subclass.
                if (pair.Value.GetType() == typeof(NamespaceNode))
                {
                    text.AppendLine();
                    text.Append("".PadLeft(spaces));
                    text.AppendLine(LocalizedStrings.GetString(1684));
                    text.Append("".PadLeft(spaces));
                    // A namespace child gets an accessor that returns its nested class, followed
                    // by that class's body, so member lookup can follow a dotted name one part at
                    // a time.
                    text.AppendFormat("public {0} get_Item_{1}(Attribute)", pair.Value.GetClassName(), pair.Value.Name);
                    text.AppendLine(LocalizedStrings.GetString(1828));
                    PrintNodesToText(pair.Value, text, spaces);
                }

                var tag = pair.Value as TagNode;
                if (tag != null && !tag.GetTagFlag())
                {
                    text.Append("".PadLeft(spaces));

                    // A tag without a data type is declared with the UnsupportedType name so the
                    // generated text still parses.
                    if (tag.GetDataType() != null)
                        text.AppendFormat("public {0} get_Item_{1}(Attribute)", Cognex.Designer.Scripting.CSharp.CSharpCodeGenerator.GetFriendlyName(tag.GetDataType()), tag.Name);
                    else
                        text.AppendFormat("public {0} get_Item_{1}(Attribute)", Cognex.Designer.Scripting.CSharp.CSharpCodeGenerator.GetFriendlyName(typeof(Cognex.Designer.Core.Internal.UnsupportedType)), tag.Name);

                    // Read-only and writable tags end with different localized suffixes.
                    if (tag.GetIsReadOnly())
                        text.AppendLine(LocalizedStrings.GetString(1858));
                    else
                        text.AppendLine(LocalizedStrings.GetString(1828));
                }

                var function = pair.Value as CustomFunction;
                if (function != null)
                {
                    // Functions are rendered from the code generator's definition text, followed
                    // by a localized suffix.
                    string functionStringRepresentation = Cognex.Designer.Scripting.CSharp.CSharpCodeGenerator.GetFunctionDefinition(function.Name, function.GetReturnType(), function.GetArgumentDescriptors(), false);

                    text.Append("".PadLeft(spaces));
                    text.Append(functionStringRepresentation);
                    text.AppendLine(LocalizedStrings.GetString(1878));

                }

            }

            spaces -= 2;
            text.Append("".PadLeft(spaces)).AppendLine("}");
            text.AppendLine();


        }
    }
    
}
