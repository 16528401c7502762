/*
 * Wraps a formula string as a tag. The constructor splits the text into input tokens, resolves
 * them into an expression node tree, and subscribes to the root's value changes and to the path
 * changes of tag nodes. Value reads and writes go through the root node. A root value change is
 * re-raised as a high-priority event and then a low-priority event, but only while the expression
 * validates and is connected. When a tag node's path changes, its token text is rewritten and
 * later tokens are shifted, so Text follows the new path. Dispose undoes the subscriptions made in
 * the constructor.
 */
namespace Cognex.Designer.Core.Expressions
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Text.RegularExpressions;

    using Cognex.Designer.Core.Expressions.Internal;
    using Cognex.Designer.Core.Expressions.Internal.Nodes;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.Core.Tags.Internal;
    using Cognex.Diagnostics.Logging;
    using Cognex.ServiceLocator;

    public sealed class Expression : ApplicationComponent, ITag, IDisposable
    {
        private static readonly ILogger Log = Cognex.Diagnostics.Logging.LogManager.GetLogger(typeof(Expression));
        /// <summary>
        /// Holds every proxy handed out by CreateProxy.
        /// </summary>
        private readonly TagProxyManager _proxyManager;
        /// <summary>
        /// Source tokens in order. Text and QualifiedText are concatenations of them, and
        /// ReplaceTokenText edits them in place.
        /// </summary>
        private readonly InputToken[] _tokens;
        /// <summary>
        /// Root of the resolved tree. Value access, validation and every tag traversal start here.
        /// </summary>
        private readonly ExpressionNode _rootNode;
        private readonly IWeakEventFactory _weakEventFactory;
        private TagCategory _category;
        private string _comment;
        private string _zone;

        public Expression(string text)
        {
            this._proxyManager = new TagProxyManager();
            this._weakEventFactory = Locator.Current.GetInstance<IWeakEventFactory>(null);
            this._tokens = StringTokenizer.ParseTokens(text);
            this._rootNode = TokenResolver.ResolveTokens(this._tokens);
            // This subscription and the tag handlers attached next are both removed in Dispose.
            this._rootNode.ValueChanged += this.OnNodeValueChanged;
            this.AttachTagHandlers(this._rootNode);
            // Comment starts as the original text and is not touched by later tag renames, unlike
            // Text.
            this.Comment = text;
        }

        public event EventHandler Disconnected;

        public event EventHandler<ValueChangedEventArgs> HighPriorityValueChanged;

        public event EventHandler<ValueChangedEventArgs> LowPriorityValueChanged;

        public static IFunctionInfo[] SupportedFunctions => FunctionCallNode.SupportedFunctions;

        public static IConstInfo[] SupportedConstants => LiteralNode.SupportedFunctions;

        public TagCategory Category
        {
            get
            {
                return this._category;
            }

            set
            {
                this._category = value;
            }
        }

        public string Comment
        {
            get
            {
                return this._comment;
            }

            set
            {
                this._comment = value;
            }
        }

        public Type DataType
        {
            get
            {
                // An unconnected root gives object here instead of being asked for its type.
                if (!this._rootNode.IsConnected)
                {
                    return typeof(object);
                }

                return this._rootNode.DataType;
            }
        }

        /// <summary>
        /// Rebuilt from the tokens on every call, so it reflects tokens rewritten by
        /// ReplaceTokenText.
        /// </summary>
        public string Text => string.Concat(this._tokens.Select(t => t.Text));

        public string QualifiedText => string.Concat(this._tokens.Select(t => t.QualifiedText));

        public bool IsConnected
        {
            get
            {
                bool result;
                // Runs the full Validate, which also evaluates the value. Any exception turns into
                // false, so this getter never throws but costs an evaluation.
                try
                {
                    this.Validate();
                    result = this._rootNode.IsConnected;
                }
                catch
                {
                    result = false;
                }

                return result;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return this._rootNode.IsReadOnly;
            }
        }

        public bool IsObsolete
        {
            [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Design")]
            get
            {
                return false;
            }
        }

        public string ObsoleteInfo
        {
            [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Design")]
            get
            {
                return string.Empty;
            }
        }

        public IApplicationComponent Owner
        {
            [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Design")]
            get
            {
                return null;
            }
        }

        public object Value
        {
            get
            {
                return this.GetValue();
            }

            set
            {
                this.SetValue(value);
            }
        }

        public string Zone
        {
            get
            {
                return this._zone;
            }

            set
            {
                this._zone = value;
            }
        }

        public void Dispose()
        {
            // Mirrors the constructor: tag handlers come off first, then the root handler.
            // Subscribers to this object's own events and created proxies are left as they are.
            this.DetachTagHandlers(this._rootNode);
            this._rootNode.ValueChanged -= this.OnNodeValueChanged;
            IDisposable disposable = this._rootNode as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }

        public ITagProxy CreateProxy()
        {
            // Each call creates and registers a new proxy, so two calls give two distinct proxies.
            TagProxy result = new TagProxy() { Source = this };
            this._proxyManager.AddProxy(result);
            return result;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Will be validated regardless of exception type.")]
        public void Validate()
        {
            // Validation has two stages. Exceptions from the node check propagate as thrown. Only
            // a failure while reading Value is wrapped, together with the root node, in
            // ExpressionValidationException.
            this._rootNode.Validate(this.Zone);
            try
            {
                object value = this._rootNode.Value;
            }
            catch (Exception ex)
            {
                throw new ExpressionValidationException(this._rootNode, ex);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Value can be null")]
        public void SetValue(object value)
        {
            // Checked first so that a read-only root never receives the assignment.
            if (this.IsReadOnly)
            {
                throw new InvalidOperationException(Strings.ComponentIsReadOnly);
            }

            this._rootNode.Value = value;
        }

        public object GetValue()
        {
            return this._rootNode.Value;
        }

        public ITagProxy[] GetTagReferences()
        {
            // The pattern is compiled on every call. Singleline lets '.' match newlines in a tag
            // path.
            Regex regex = new Regex(Strings.TagPattern, RegexOptions.Singleline);
            return this.GetTagReferences(regex);
        }

        public ITagProxy[] GetTagReferences(Regex pattern)
        {
            List<ITagProxy> list = new List<ITagProxy>();
            this.Process(this._rootNode, list, pattern);
            return list.ToArray();
        }

        public bool ReplaceTag(string oldPath, string newPath)
        {
            return this.ReplaceTagPath(this._rootNode, oldPath, newPath);
        }

        /// <summary>
        /// Returns true if at least one tag node matched. A matching tag node is renamed and its
        /// own children are not visited. Matching ignores case, so with oldPath "a.b" both "A.b"
        /// and "a.B" are renamed.
        /// </summary>
        private bool ReplaceTagPath(ExpressionNode node, string oldPath, string newPath)
        {
            TagNode tagNode = node as TagNode;
            if (tagNode != null && string.Equals(tagNode.TagPath, oldPath, StringComparison.OrdinalIgnoreCase))
            {
                tagNode.TagPath = newPath;
                return true;
            }

            bool result = false;
            ExpressionNode[] childNodes = node.ChildNodes;
            for (int i = 0; i < childNodes.Length; i++)
            {
                // Uses |= rather than || so the loop never stops early and every occurrence among
                // the siblings is renamed.
                result |= this.ReplaceTagPath(childNodes[i], oldPath, newPath);
            }

            return result;
        }

        /// <summary>
        /// Recursion stops at a tag node, so only the outermost tag node on each branch gets the
        /// handler. DetachTagHandlers walks the tree the same way, so each handler is removed
        /// exactly once.
        /// </summary>
        private void AttachTagHandlers(ExpressionNode node)
        {
            TagNode tagNode = node as TagNode;
            if (tagNode != null)
            {
                tagNode.TagPathChanged += this.OnTagPathChanged;
                return;
            }

            ExpressionNode[] childNodes = node.ChildNodes;
            for (int i = 0; i < childNodes.Length; i++)
            {
                this.AttachTagHandlers(childNodes[i]);
            }
        }

        private void DetachTagHandlers(ExpressionNode node)
        {
            TagNode tagNode = node as TagNode;
            if (tagNode != null)
            {
                tagNode.TagPathChanged -= this.OnTagPathChanged;
                return;
            }

            ExpressionNode[] childNodes = node.ChildNodes;
            for (int i = 0; i < childNodes.Length; i++)
            {
                this.DetachTagHandlers(childNodes[i]);
            }
        }

        /// <summary>
        /// Depth-first in ChildNodes order. Tag nodes whose path matches the pattern anywhere
        /// (IsMatch) contribute their proxy. Other expression nodes are descended into, and any
        /// other token kind is ignored.
        /// </summary>
        private void Process(Token token, ICollection<ITagProxy> proxyList, Regex pattern)
        {
            TagNode tagNode = (token as TagNode);
            if (tagNode != null)
            {
                if (pattern.IsMatch(tagNode.TagPath))
                {
                    proxyList.Add(tagNode.TagProxy);
                }
                return;
            }
            ExpressionNode expressionNode = (token as ExpressionNode);
            if (expressionNode != null)
            {
                foreach (ExpressionNode token2 in expressionNode.ChildNodes)
                {
                    this.Process(token2, proxyList, pattern);
                }
                return;
            }
        }

        /// <summary>
        /// An evaluation failure is logged together with the expression text, and listeners then
        /// receive null instead of an exception. Both events share one argument instance, and the
        /// high-priority event is raised first.
        /// </summary>
        private void RaiseValueChanged()
        {
            object value;
            try
            {
                value = this.GetValue();
            }
            catch (Exception ex)
            {
                Log.ErrorException(Strings.InvalidExpression + this.Text, ex);
                value = null;
            }

            ValueChangedEventArgs e = new ValueChangedEventArgs(value);
            this.OnHighPriorityValueChanged(e);
            this.OnLowPriorityValueChanged(e);
        }

        private void OnHighPriorityValueChanged(ValueChangedEventArgs e)
        {
            EventHandler<ValueChangedEventArgs> handler = this.HighPriorityValueChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnLowPriorityValueChanged(ValueChangedEventArgs e)
        {
            EventHandler<ValueChangedEventArgs> handler = this.LowPriorityValueChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void ReplaceTokenText(InputToken token, string lookup)
        {
            // Computed before Replace, because Replace changes token.Text. For example, an old
            // text of 6 characters replaced by 9 gives a delta of 3.
            int delta = lookup.Length - token.Text.Length;
            token.Replace(lookup);
            InputToken[] tokens = this._tokens;
            for (int i = 0; i < tokens.Length; i++)
            {
                InputToken other = tokens[i];
                // Only tokens positioned after the edited token are moved. Each one receives the
                // edited token's Line and the delta, for example 3.
                if (other.Position > token.Position)
                {
                    other.Shift(token.Line, delta);
                }
            }
        }

        private void OnNodeValueChanged(object sender, EventArgs e)
        {
            // IsConnected runs Validate, which evaluates the value, and RaiseValueChanged
            // evaluates it again, so each change costs two evaluations. Changes are dropped while
            // the expression is invalid.
            if (this.IsConnected)
            {
                this.RaiseValueChanged();
            }
        }

        private void OnTagPathChanged(object sender, NameChangedEventArgs e)
        {
            TagNode tagNode = (sender as TagNode);
            // The token is rewritten as the Strings.TagInUse prefix followed by the new path.
            // Listeners are then told the expression property changed, so they re-read Text.
            this.ReplaceTokenText(tagNode.InputTkn, string.Concat(Strings.TagInUse, tagNode.TagPath));
            this.OnPropertyChanged(Strings.ExpressionPropertyName);
        }
    }
}
