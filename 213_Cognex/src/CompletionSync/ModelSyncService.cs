/*
 * Keeps a C# source model of the host's functions and tags up to date and exposes its parsed
 * NRefactory unresolved file. OnStart builds the model once. It then merges four host change
 * events into one stream: tag set changes, function descriptor changes, component renames and
 * memory tag modifications. The stream is throttled, and each throttled signal triggers a rebuild.
 * A rebuild clears the shared static rootNode and refills it with namespace, function and tag
 * nodes split from dotted names. WriteNode turns that tree into text, the parser reads the text,
 * and the result is stored in unresolvedFile. OnStop disposes the subscription.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using Cognex.Designer.Core.ObjectModel.Internal;
using uONn2bMAdFfjfFbTnn;

namespace CompletionSync
{
    [Layer(ApplicationLayer.Service, -500000.0)]
    internal partial class ModelSyncService : ApplicationService
    {
        /// <summary>
        /// Handle to the throttled, merged change stream. It stays null until OnStart reaches its
        /// last step. Disposing it removes every event handler that FromEventPattern attached when
        /// the stream was subscribed.
        /// </summary>
        private IDisposable subscription;

        private static readonly NLog.Logger log;

        /// <summary>
        /// Root of the outline tree, created and named once in the static constructor. BuildModel
        /// reuses it: each build clears its children and refills them, with children keyed by name.
        /// </summary>
        private static readonly OutlineNodes.SymbolNode rootNode;

        private static readonly ICSharpCode.NRefactory.CSharp.CSharpParser parser;

        /// <summary>
        /// Latest parsed model. It stays null until the first build succeeds. A failing build
        /// leaves the previous value in place because the assignment comes after parsing.
        /// </summary>
        private static ICSharpCode.NRefactory.TypeSystem.IUnresolvedFile unresolvedFile;

        public ModelSyncService()
        {
            CicY7NeBLy9MlPLLBp.GdyWxruw2RUbrcicTA.Placeholder();
            K9Ku2rhVRedHEtluiYb(this);
        }

        /// <summary>
        /// Returns the most recent unresolved file, or null if no build has succeeded yet. The
        /// field is replaced in one assignment, so a caller gets either the old file or the new
        /// one.
        /// </summary>
        public static ICSharpCode.NRefactory.TypeSystem.IUnresolvedFile UnresolvedFile()
        {
            return unresolvedFile;
        }

        protected override string GetServiceName()
        {
            return (string)LookupString(1488);
        }

        protected override void OnStart()
        {
            var state = new SubscriptionState();
            state.Service = this;
            // Builds synchronously first, so a model exists before any change event arrives.
            RebuildModel();
            // Takes the first registered memory tag service and assumes at least one is
            // registered. It must be stored in state before Subscribe runs, because subscribing
            // calls state.AddTagsModifiedHandler, which reads this field.
            state.memTagService = ((Cognex.Designer.Core.Internal.IRegister)GetRegister()).FindComponents<Cognex.Designer.Core.Tags.Internal.IMemoryTagService>()[0];
            // Each event is mapped to Unit so the four differently typed streams can be merged.
            // The event arguments are discarded, and every rebuild covers all functions and tags.
            var tagsChanged = Observable.Select(Observable.FromEventPattern<Cognex.Designer.Core.Tags.Internal.TagsChangedEventArgs>(new Action<System.EventHandler<Cognex.Designer.Core.Tags.Internal.TagsChangedEventArgs>>(AddTagsChangedHandler), new Action<System.EventHandler<Cognex.Designer.Core.Tags.Internal.TagsChangedEventArgs>>(RemoveTagsChangedHandler)), new Func<System.Reactive.EventPattern<Cognex.Designer.Core.Tags.Internal.TagsChangedEventArgs>, System.Reactive.Unit>(TagsChangedToUnit));
            var functionsChanged = Observable.Select(Observable.FromEventPattern<Cognex.Designer.Core.Functions.Internal.FunctionDescriptorChangedEventArgs>(new Action<System.EventHandler<Cognex.Designer.Core.Functions.Internal.FunctionDescriptorChangedEventArgs>>(AddFunctionsChangedHandler), new Action<System.EventHandler<Cognex.Designer.Core.Functions.Internal.FunctionDescriptorChangedEventArgs>>(RemoveFunctionsChangedHandler)), new Func<System.Reactive.EventPattern<Cognex.Designer.Core.Functions.Internal.FunctionDescriptorChangedEventArgs>, System.Reactive.Unit>(FunctionsChangedToUnit));
            var componentsRenamed = Observable.Select(Observable.FromEventPattern<Cognex.Designer.Core.ObjectModel.Internal.ComponentEventArgs>(new Action<System.EventHandler<Cognex.Designer.Core.ObjectModel.Internal.ComponentEventArgs>>(AddComponentRenamedHandler), new Action<System.EventHandler<Cognex.Designer.Core.ObjectModel.Internal.ComponentEventArgs>>(RemoveComponentRenamedHandler)), new Func<System.Reactive.EventPattern<Cognex.Designer.Core.ObjectModel.Internal.ComponentEventArgs>, System.Reactive.Unit>(ComponentRenamedToUnit));
            // TagsModified is a non-generic EventHandler, so this overload yields
            // EventPattern<object> rather than a typed pattern.
            var tagsModified = Observable.Select(Observable.FromEventPattern(new Action<System.EventHandler>(state.AddTagsModifiedHandler), new Action<System.EventHandler>(state.RemoveTagsModifiedHandler)), new Func<System.Reactive.EventPattern<object>, System.Reactive.Unit>(TagsModifiedToUnit));
            var changes = Observable.Merge(Observable.Merge(Observable.Merge(tagsChanged, functionsChanged), componentsRenamed), tagsModified);
            // Throttle passes a signal on only after two seconds with no further event. For
            // example, events at 0 s, 1 s and 1.5 s produce a single rebuild at about 3.5 s.
            // Subscribing here is the moment all four handlers are attached.
            subscription = changes.Throttle<System.Reactive.Unit>(System.TimeSpan.FromSeconds(2.0)).Subscribe<System.Reactive.Unit>(new Action<System.Reactive.Unit>(OnThrottled));
        }

        protected override void OnStop()
        {
            // The guard covers OnStop running when OnStart never got as far as creating the
            // subscription.
            if (subscription != null)
            {
                DisposeObject(subscription);
            }
        }

        private void OnModelChanged()
        {
            BuildModel();
        }

        /// <summary>
        /// The whole rebuild sits in one try block, so any failure in gathering, writing or parsing
        /// is logged and the previous unresolvedFile is kept.
        /// </summary>
        private static void BuildModel()
        {
            try
            {
                // Clearing first lets removed or renamed functions and tags disappear from the
                // model. Functions are added before tags, so on a name clash the function keeps
                // the slot.
                ClearNodeChildren(rootNode.GetChildren());
                AddFunctions(((Cognex.Designer.Core.Functions.Internal.IFunctionManager)GetFunctionManager()).Functions);
                AddTags((IEnumerable<Cognex.Designer.Core.Tags.ITag>)GetTags(GetTagManager()));
                var builder = new System.Text.StringBuilder();
                WriteNode(rootNode, builder, 0);
                var text = builder.ToString();
                var document = new ICSharpCode.NRefactory.Editor.ReadOnlyDocument(text);
                // Parses the generated text under a file name taken from the string table, then
                // converts the syntax tree into an unresolved type-system file.
                var syntaxTree = (ICSharpCode.NRefactory.CSharp.SyntaxTree)ParseSource(parser, document, LookupString(1540));
                var value = (ICSharpCode.NRefactory.CSharp.TypeSystem.CSharpUnresolvedFile)ToTypeSystem2(syntaxTree);
                unresolvedFile = value;
            }
            catch (System.Exception exception)
            {
                LogWarning(log, LookupString(1564), exception);
            }
        }

        /// <summary>
        /// Splits each full name on '.'. Every segment except the last becomes a namespace node,
        /// and the last segment becomes the function leaf. For "A.B.F", root gets A, A gets B, and
        /// B gets leaf F. A name without dots puts the leaf straight under root.
        /// </summary>
        private static void AddFunctions(IEnumerable<Cognex.Designer.Core.Functions.Internal.FunctionDescriptor> functions)
        {
            foreach (var current in functions)
            {
                var parent = rootNode;
                var array = current.Name.Split('.');
                for (var index = 0; index < array.Length - 1; index++)
                {
                    var text = array[index];
                    var namespaceNode = new OutlineNamespaces.NamespaceNode
                    {
                        Name = text
                    };
                    // A new namespace node is linked only when the name is free. Otherwise the
                    // walk descends into whatever node already holds that name, without checking
                    // its type.
                    if (!parent.GetChildren().ContainsKey(text))
                    {
                        parent.GetChildren().Add(text, namespaceNode);
                        parent = namespaceNode;
                    }
                    else
                    {
                        parent = parent.GetChildren()[text];
                    }
                }
                var value = new OutlineFunctions.FunctionSignatureNode();
                value.Name = array[array.Length - 1];
                value.ValueType = current.ReturnType;
                value.ArgumentDescriptors = current.Arguments;
                // A duplicate leaf name, for example two functions with the same full name, is
                // skipped, so the first one wins.
                if (!parent.GetChildren().ContainsKey(value.Name))
                {
                    parent.GetChildren().Add(value.Name, value);
                }
            }
        }

        /// <summary>
        /// Builds the tag part of the tree with the same dotted-name walk as AddFunctions, using
        /// each tag's component handle name as the path.
        /// </summary>
        private static void AddTags(IEnumerable<Cognex.Designer.Core.Tags.ITag> tags)
        {
            foreach (var current in tags)
            {
                // Tags in the Explicit category are skipped entirely.
                if (current.Category != Cognex.Designer.Core.Tags.TagCategory.Explicit)
                {
                    var parent = rootNode;
                    var array = ((Cognex.Designer.Core.IApplicationComponent)current).Handle.Name.Split('.');
                    for (var index = 0; index < array.Length - 1; index++)
                    {
                        var text = array[index];
                        var namespaceNode = new OutlineNamespaces.NamespaceNode
                        {
                            Name = text
                        };
                        if (!parent.GetChildren().ContainsKey(text))
                        {
                            parent.GetChildren().Add(text, namespaceNode);
                            parent = namespaceNode;
                        }
                        else
                        {
                            parent = parent.GetChildren()[text];
                        }
                    }
                    var value = new OutlineTags.TagNode();
                    value.Name = array[array.Length - 1];
                    value.SetDataType(current.DataType);
                    // A tag whose full handle name contains the string-table text is flagged as
                    // left out. It stays in the tree, but WriteNode emits nothing for it.
                    value.SetIsLeftOut(((Cognex.Designer.Core.IApplicationComponent)current).Handle.Name.Contains(StringTable.MFHgvsMYti(1636)));
                    value.SetIsReadOnly(current.IsReadOnly);
                    // As with functions, a duplicate tag name is skipped, so the first tag wins.
                    // Functions are added first, so a tag with the same name as a function is
                    // dropped.
                    if (!parent.GetChildren().ContainsKey(value.Name))
                    {
                        parent.GetChildren().Add(value.Name, value);
                    }
                }
            }
        }

        /// <summary>
        /// Recursively writes one node as a block. It writes a header formatted with the node's
        /// class name, then an opening line, then each child indented two more places, then a
        /// closing line and a blank line. A namespace child gets a member line and its own nested
        /// block. A tag child gets a one-line member. A function child gets a generated definition.
        /// </summary>
        private static void WriteNode(OutlineNodes.SymbolNode node, System.Text.StringBuilder builder, int indent = 0)
        {
            AppendText(builder, Indent(indent));
            AppendFormat2(builder, LookupString(1642), GetNodeKey(node));
            builder.AppendLine();
            AppendText(builder, IndentString(indent));
            AppendLine2(builder, LookupString(1678));
            // Children sit two indent units deeper than the block header. The nested call receives
            // this value, so a namespace at depth d writes its own header at 2d and its children
            // at 2d+2.
            indent += 2;
            foreach (var current in node.GetChildren())
            {
                // Exact type comparison, so only nodes whose runtime type is NamespaceNode are
                // written as nested blocks.
                if (current.Value.GetType() == typeof(OutlineNamespaces.NamespaceNode))
                {
                    AppendNewLine(builder);
                    AppendText(builder, IndentString(indent));
                    AppendLine2(builder, LookupString(1684));
                    builder.Append((string)IndentString(indent));
                    AppendFormat3(builder, LookupString(1794), GetNodeKey(current.Value), GetNodeName(current.Value));
                    AppendLine2(builder, LookupString(1828));
                    WriteNode(current.Value, builder, indent);
                }
                var tag = current.Value as OutlineTags.TagNode;
                if (tag != null && !tag.IsLeftOut())
                {
                    AppendText(builder, IndentString(indent));
                    // True when the tag has a data type. A null data type falls back to the
                    // friendly name of UnsupportedType, so the line still parses.
                    if (TypesDiffer(tag.GetDataType(), null))
                    {
                        AppendFormat3(builder, LookupString(1794), GetFriendlyName(ValueTypeOf(tag)), GetNodeName(tag));
                    }
                    else
                    {
                        AppendFormat3(builder, LookupString(1794), GetFriendlyName(typeof(Cognex.Designer.Core.Internal.UnsupportedType)), GetNodeName(tag));
                    }
                    // IsNodeVisible returns the tag's read-only flag, so read-only and writable
                    // tags end their line with different string-table text.
                    if (IsNodeVisible(tag))
                    {
                        builder.AppendLine((string)LookupString(1858));
                    }
                    else
                    {
                        AppendLine2(builder, LookupString(1828));
                    }
                }
                var function = current.Value as OutlineFunctions.FunctionSignatureNode;
                if (function != null)
                {
                    builder.Append((string)IndentString(indent));
                    // The member text comes from CSharpCodeGenerator.GetFunctionDefinition, using
                    // the stored name, return type and argument descriptors with the flag set to
                    // false.
                    AppendText(builder, GetFunctionDefinition(GetNodeName(function), ReturnTypeOf(function), ArgumentsOf(function), false));
                    builder.AppendLine((string)LookupString(1878));
                }
            }
            // Restores the parent's depth so the closing line lines up with this block's header.
            indent -= 2;
            AppendText(builder, Indent(indent));
            AppendLine2(builder, LookupString(1960));
            AppendNewLine(builder);
        }

        /// <summary>
        /// Repeats the string-table indent unit count times by concatenation. A count of 0 or less
        /// returns an empty string, and a count of 4 returns four copies.
        /// </summary>
        private static string Indent(int count)
        {
            var text = "";
            for (var index = 0; index < count; index++)
            {
                text += (string)LookupString(1966);
            }
            return text;
        }

        /// <summary>
        /// Called with a Unit signal from the throttled stream, which carries no data, and rebuilds
        /// everything.
        /// </summary>
        private void OnThrottled(System.Reactive.Unit unit)
        {
            OnModelChanged();
        }

        /// <summary>
        /// Add and remove delegates for the host's TagsChanged event. FromEventPattern calls the
        /// first on subscribe and the second when the subscription is disposed.
        /// </summary>
        private static void AddTagsChangedHandler(System.EventHandler<Cognex.Designer.Core.Tags.Internal.TagsChangedEventArgs> handler)
        {
            Cognex.Designer.Core.Internal.Host.Tags.TagsChanged += handler;
        }

        private static void RemoveTagsChangedHandler(System.EventHandler<Cognex.Designer.Core.Tags.Internal.TagsChangedEventArgs> handler)
        {
            Cognex.Designer.Core.Internal.Host.Tags.TagsChanged -= handler;
        }

        private static System.Reactive.Unit TagsChangedToUnit(System.Reactive.EventPattern<Cognex.Designer.Core.Tags.Internal.TagsChangedEventArgs> pattern)
        {
            return System.Reactive.Unit.Default;
        }

        /// <summary>
        /// Same add and remove pairing for the host's FunctionsChanged event.
        /// </summary>
        private static void AddFunctionsChangedHandler(System.EventHandler<Cognex.Designer.Core.Functions.Internal.FunctionDescriptorChangedEventArgs> handler)
        {
            Cognex.Designer.Core.Internal.Host.Functions.FunctionsChanged += handler;
        }

        private static void RemoveFunctionsChangedHandler(System.EventHandler<Cognex.Designer.Core.Functions.Internal.FunctionDescriptorChangedEventArgs> handler)
        {
            Cognex.Designer.Core.Internal.Host.Functions.FunctionsChanged -= handler;
        }

        private static System.Reactive.Unit FunctionsChangedToUnit(System.Reactive.EventPattern<Cognex.Designer.Core.Functions.Internal.FunctionDescriptorChangedEventArgs> pattern)
        {
            return System.Reactive.Unit.Default;
        }

        /// <summary>
        /// Same add and remove pairing for the register's ComponentRenamed event.
        /// </summary>
        private static void AddComponentRenamedHandler(System.EventHandler<Cognex.Designer.Core.ObjectModel.Internal.ComponentEventArgs> handler)
        {
            Cognex.Designer.Core.Internal.Host.Register.ComponentRenamed += handler;
        }

        private static void RemoveComponentRenamedHandler(System.EventHandler<Cognex.Designer.Core.ObjectModel.Internal.ComponentEventArgs> handler)
        {
            Cognex.Designer.Core.Internal.Host.Register.ComponentRenamed -= handler;
        }

        private static System.Reactive.Unit ComponentRenamedToUnit(System.Reactive.EventPattern<Cognex.Designer.Core.ObjectModel.Internal.ComponentEventArgs> pattern)
        {
            return System.Reactive.Unit.Default;
        }

        private static System.Reactive.Unit TagsModifiedToUnit(System.Reactive.EventPattern<object> pattern)
        {
            return System.Reactive.Unit.Default;
        }

        /// <summary>
        /// Runs before any static member is used. It creates the logger, the named root node and
        /// the single shared parser, all of which BuildModel needs.
        /// </summary>
        static ModelSyncService()
        {
            InitializeHost();
            log = (NLog.Logger)CreateLogger();
            var root = new OutlineNodes.SymbolNode();
            SetNodeName(root, StringTable.MFHgvsMYti(1972));
            rootNode = root;
            parser = new ICSharpCode.NRefactory.CSharp.CSharpParser();
        }

        internal static object LookupString(int index)
        {
            return StringTable.MFHgvsMYti(index);
        }

        /// <summary>
        /// Static entry point for a synchronous rebuild that needs no service instance.
        /// </summary>
        internal static void RebuildModel()
        {
            BuildModel();
        }

        internal static object GetRegister()
        {
            return Cognex.Designer.Core.Internal.Host.Register;
        }

        /// <summary>
        /// Holds the memory tag service so the instance add and remove delegates handed to
        /// FromEventPattern can reach it when the stream is subscribed or disposed.
        /// </summary>
        private sealed class SubscriptionState
        {
            public Cognex.Designer.Core.Tags.Internal.IMemoryTagService memTagService;

            public ModelSyncService Service;

            public SubscriptionState()
            {
                EnsureHostInitialized();
                AXmuH9HSAx8DYewnhWZ(this);
            }

            public void AddTagsModifiedHandler(System.EventHandler handler)
            {
                AddTagsModified(memTagService, handler);
            }

            public void RemoveTagsModifiedHandler(System.EventHandler handler)
            {
                RemoveTagsModified(memTagService, handler);
            }

            internal static void EnsureHostInitialized()
            {
                CicY7NeBLy9MlPLLBp.GdyWxruw2RUbrcicTA.Placeholder();
            }

            /// <summary>
            /// Attaches a handler to the service's TagsModified event. Both arguments are cast, so
            /// passing the wrong types throws InvalidCastException.
            /// </summary>
            internal static void AddTagsModified(object service, object handler)
            {
                ((Cognex.Designer.Core.Tags.Internal.IMemoryTagService)service).TagsModified += (System.EventHandler)handler;
            }

            internal static void RemoveTagsModified(object service, object handler)
            {
                ((Cognex.Designer.Core.Tags.Internal.IMemoryTagService)service).TagsModified -= (System.EventHandler)handler;
            }
        }

        /// <summary>
        /// The helpers from here down are thin wrappers that cast object arguments to concrete
        /// types and forward the call. A wrong argument type throws InvalidCastException.
        /// </summary>
        internal static object AppendNewLine(object builder)
        {
            return ((System.Text.StringBuilder)builder).AppendLine();
        }

        internal static object GetNodeName(object node)
        {
            return ((OutlineNodes.SymbolNode)node).Name;
        }

        internal static object AppendFormat3(object builder, object format, object first, object second)
        {
            return ((System.Text.StringBuilder)builder).AppendFormat((string)format, first, second);
        }

        /// <summary>
        /// Compares Type references. In WriteNode it is called with null as the second argument, to
        /// test whether a data type is present.
        /// </summary>
        internal static bool TypesDiffer(System.Type first, System.Type second)
        {
            return first != second;
        }

        internal static System.Type ValueTypeOf(object tag)
        {
            return ((OutlineTags.TagNode)tag).GetDataType();
        }

        internal static object GetFriendlyName(System.Type type)
        {
            return Cognex.Designer.Utils.TypeNameHelper.GetFriendlyName(type);
        }

        /// <summary>
        /// Returns the tag's read-only flag, and WriteNode uses it to choose the line ending.
        /// </summary>
        internal static bool IsNodeVisible(object tag)
        {
            return ((OutlineTags.TagNode)tag).IsReadOnly();
        }

        internal static System.Type ReturnTypeOf(object function)
        {
            return ((OutlineFunctions.FunctionSignatureNode)function).ValueType;
        }

        internal static object ArgumentsOf(object function)
        {
            return ((OutlineFunctions.FunctionSignatureNode)function).ArgumentDescriptors;
        }

        internal static object GetFunctionDefinition(object name, System.Type returnType, object arguments, bool flag)
        {
            return Cognex.Designer.Scripting.CSharp.CSharpCodeGenerator.GetFunctionDefinition((string)name, returnType, (Cognex.Designer.Core.Functions.ArgumentDescriptor[])arguments, flag);
        }

        internal static void InitializeHost()
        {
            CicY7NeBLy9MlPLLBp.GdyWxruw2RUbrcicTA.Placeholder();
        }

        internal static object CreateLogger()
        {
            return Cognex.Designer.Core.SystemLog.GetCurrentClassLogger();
        }

        internal static void SetNodeName(object node, object name)
        {
            ((OutlineNodes.SymbolNode)node).Name = (string)name;
        }

        internal static object AppendFormat2(object builder, object format, object argument)
        {
            return ((System.Text.StringBuilder)builder).AppendFormat((string)format, argument);
        }

        internal static object IndentString(int count)
        {
            return Indent(count);
        }

        internal static object AppendLine2(object builder, object text)
        {
            return ((System.Text.StringBuilder)builder).AppendLine((string)text);
        }

        internal static object AppendText(object builder, object text)
        {
            return ((System.Text.StringBuilder)builder).Append((string)text);
        }

        /// <summary>
        /// Returns the node's class name, which WriteNode uses as the block header and the
        /// namespace member type.
        /// </summary>
        internal static object GetNodeKey(object node)
        {
            return ((OutlineNodes.SymbolNode)node).GetClassName();
        }

        internal static object GetFunctionManager()
        {
            return Cognex.Designer.Core.Internal.Host.Functions;
        }

        internal static object GetTagManager()
        {
            return Cognex.Designer.Core.Internal.Host.Tags;
        }

        /// <summary>
        /// Requires the children collection to be a Dictionary&lt;string, SymbolNode&gt;. Any other
        /// collection type throws here.
        /// </summary>
        internal static void ClearNodeChildren(object children)
        {
            ((System.Collections.Generic.Dictionary<string, OutlineNodes.SymbolNode>)children).Clear();
        }

        internal static object GetTags(object tagManager)
        {
            return ((Cognex.Designer.Core.Tags.Internal.ITagManager)tagManager).Tags;
        }

        /// <summary>
        /// Parses the text source under the given file name.
        /// </summary>
        internal static object ParseSource(object sourceParser, object source, object fileName)
        {
            return ((ICSharpCode.NRefactory.CSharp.CSharpParser)sourceParser).Parse((ICSharpCode.NRefactory.Editor.ITextSource)source, (string)fileName);
        }

        /// <summary>
        /// Converts a parsed syntax tree into NRefactory's unresolved file form, which BuildModel
        /// then stores.
        /// </summary>
        internal static object ToTypeSystem2(object syntaxTree)
        {
            return ((ICSharpCode.NRefactory.CSharp.SyntaxTree)syntaxTree).ToTypeSystem();
        }

        /// <summary>
        /// Logs the message and exception at warning level. BuildModel uses it for rebuild
        /// failures.
        /// </summary>
        internal static void LogWarning(object logger, object message, object exception)
        {
            ((NLog.Logger)logger).WarnException((string)message, (System.Exception)exception);
        }

        /// <summary>
        /// Disposes the throttled subscription, detaching every handler.
        /// </summary>
        internal static void DisposeObject(object disposable)
        {
            ((System.IDisposable)disposable).Dispose();
        }
    }
}
