namespace Cognex.Designer.IDE.Internal.Services.Browser {
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.Implementation.Tags;
    using ICSharpCode.TreeView;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;

    /// <summary>
    /// Represents a tag in the <see cref="BrowserExplorer"/>.
    /// </summary>
    internal class BrowserTagNode : BrowserBaseNode {
        private string name;
        private readonly bool canDelete;
        private readonly ITag tag;
        private readonly Handle handle;

        /// <summary>
        /// Initializes a new instance of the <see cref="BrowserTagNode"/> class.
        /// </summary>
        /// <param name="handle">Alias of the tag.</param>
        public BrowserTagNode(Handle handle)
            : base(handle.Name, handle.Source.DisplayName, Strings.ConfigurationTagCategory, BrowserBaseNode.GetNameSpaceList(handle.Name)) {
            // If the component is not an ITag, tag is null, and Type, IsReadOnly, Category and
            // OnRemoved will throw.
            this.tag = handle.GetComponent() as ITag;
            this.handle = handle;
            this.canDelete = true;
            if (this.tag != null) {
                this.tag.LowPriorityValueChanged += this.OnValueChanged;
                var memoryTag = this.tag as MemoryTag;
                if (memoryTag != null)
                    memoryTag.PropertyChanged += this.OnTagPropertyChanged;
            }

            this.handle.NameChanged += this.OnComponentChanged;
            // The cached name is kept separate from Name so that a rename can update the displayed
            // text through NameChanged.
            this.name = this.Name;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BrowserTagNode"/> class.
        /// </summary>
        /// <param name="handle">Alias of the tag.</param>
        /// <param name="tag">Tag.</param>
        public BrowserTagNode(Handle handle, ITag tag)
            : base(handle.Name, handle.Source.DisplayName, Strings.ConfigurationTagCategory, BrowserBaseNode.GetNameSpaceList(handle.Name)) {
            this.tag = tag;
            this.handle = handle;
            // A node built from an explicit tag is never deletable, because CanDelete requires
            // this flag as well as the base check.
            this.canDelete = false;
            this.name = this.Name;
        }

        /// <summary>
        /// Gets the value of the tag.
        /// </summary>
        public object Value {
            get {
               // The value is read through the register by path on every get, not from the tag
               // captured at construction. If the path no longer exists, the result is null.
               ITag tag = null;
               if (Host.Register.Exists(this.Path))
                   tag = Host.Register.GetComponent(this.Path) as ITag;

               return tag?.GetValue();
            }
        }

        /// <summary>
        /// Gets the comment of the tag.
        /// </summary>
        public string Comment {
            get {
                if (this.tag is MemoryTag)
                    return ((MemoryTag)this.tag).Comment;

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the type of the tag.
        /// </summary>
        public Type Type {
            get {
                return this.tag.DataType;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the tag content is readonly.
        /// </summary>
        public bool IsReadOnly {
            get {
                return this.tag.IsReadOnly;
            }
        }

        /// <summary>
        /// Gets the category of the tag.
        /// </summary>
        public TagCategory Category {
            get {
                return this.tag.Category;
            }
        }

        /// <summary>
        /// Gets the text of the tag.
        /// </summary>
        public override object Text {
            get {
                return this.name;
            }
        }

        /// <summary>
        /// Gets the image of the tag node.
        /// </summary>
        public override object Icon {
            get {
                return AssemblyResourceLoader.GetImage(new Uri("Cognex.Designer.IDE;Component/Images/tag.ico", UriKind.Relative));
            }
        }

        /// <summary>
        /// Filter the tag node.
        /// </summary>
        /// <param name="settings">Filter settings.</param>
        /// <returns>Filter results.</returns>
        public override FilterResult Filter(FilterSettings settings) {
            // Each enabled criterion (write access, expected to-type, expected from-type) raises
            // the result to MatchAndRecurse. With no criterion set and the search text matching,
            // the result stays Match.
            FilterResult result = FilterResult.Match;

            if (settings.WriteAccess) {
                if (this.IsReadOnly)
                    return this.RecuseIfNeccessary();

                result = FilterResult.MatchAndRecurse;
            }

            // Compatibility runs from the tag's type to the expected type. The from-type check
            // below reverses the direction, so the two checks are not interchangeable.
            if (settings.ExpectedToDataType != null) {
                if (!TypeHelper.IsTypeCompatible(this.Type, settings.ExpectedToDataType))
                    return this.RecuseIfNeccessary();

                result = FilterResult.MatchAndRecurse;
            }

            if (settings.ExpectedFromDataType != null) {
                if (!TypeHelper.IsTypeCompatible(settings.ExpectedFromDataType, this.Type))
                    return this.RecuseIfNeccessary();

                result = FilterResult.MatchAndRecurse;
            }

            // The search text is tried against the path, the comment and the type name in turn.
            // The node is rejected only when none of the three match, so an empty comment still
            // lets a path match through.
            if (!settings.SearchTermMatches(this.Path) && !settings.SearchTermMatches(this.Comment) && !settings.SearchTermMatches(this.Type.ToString())) {
                return this.RecuseIfNeccessary();
            }

            return result;
        }

        /// <summary>
        /// Checks if node can be deleted.
        /// </summary>
        /// <returns>True if node can be deleted; otherwise false.</returns>
        public override bool CanDelete() {
            return this.canDelete && base.CanDelete();
        }

        /// <summary>
        /// Checks if node can be dragged.
        /// </summary>
        /// <param name="nodes">Dragged nodes.</param>
        /// <returns>True if node can be dragged; otherwise false.</returns>
        public override bool CanDrag(SharpTreeNode[] nodes) {
            return true;
        }

        /// <summary>
        /// Gets the text for dragging the element.
        /// For configuration tag the drag supports text.
        /// </summary>
        /// <returns>Text that is being dragged.</returns>
        public override string GetDragText() {
            return "tag://" + this.Path;
        }

        /// <summary>
        /// Starts the drag and drop for this element.
        /// </summary>
        /// <param name="dragSource">Drag source.</param>
        /// <param name="nodes">Selected nodes</param>
        public override void StartDrag(DependencyObject dragSource, SharpTreeNode[] nodes) {
            // The data dragged is the same as what Copy builds, so drag-and-drop and clipboard
            // copy carry identical formats.
            DragDrop.DoDragDrop(dragSource, this.Copy(nodes), DragDropEffects.All);
        }

        /// <summary>
        /// Copies the node into the clipboard.
        /// </summary>
        /// <param name="nodes">Selected nodes.</param>
        /// <returns>Copied node data.</returns>
        public override IDataObject Copy(SharpTreeNode[] nodes) {
            DataObject ret;
            List<string> list = new List<string>();
            foreach (BrowserBaseNode node in nodes.OfType<BrowserBaseNode>()) {
                list.Add(node.GetDragText());
            }

            // UnicodeText is used only when every selected node is a tag. Any mixed selection
            // falls back to the "FILE_NAME" format, with the same list of drag texts.
            if (nodes.All(node => node is BrowserTagNode))
                ret = new DataObject(DataFormats.UnicodeText, list);
            else
                ret = new DataObject("FILE_NAME", list);

            // The plain-text payload holds only the first node's drag text. This throws if nodes
            // is empty or contains something that is not a BrowserBaseNode.
            ret.SetText(nodes.Cast<BrowserBaseNode>().First().GetDragText());

            return ret;
        }

        /// <summary>
        /// Called when the node is removed.
        /// </summary>
        public override void OnRemoved() {
            // Don't react to value changed and name changed anymore if handle is removed.
            var value = this.tag as MemoryTag;

            // Each unsubscription here must mirror a subscription made elsewhere. The property
            // handler applies only to MemoryTag.
            this.tag.LowPriorityValueChanged -= this.OnValueChanged;
            if (value != null)
                value.PropertyChanged -= this.OnTagPropertyChanged;
            this.handle.NameChanged -= this.OnComponentChanged;
        }

        private void OnTagPropertyChanged(object sender, PropertyChangedEventArgs e) {
            // A DataType change can alter the value, the read-only state, the category and the
            // icon column together, so all of them are refreshed.
            if (e.PropertyName.Equals("Category"))
                this.RaisePropertyChanged("Category");
            else if (e.PropertyName == "Comment")
                this.RaisePropertyChanged("IconColumnData");
            else if (e.PropertyName.Equals("DataType")) {
                this.RaisePropertyChanged("IconColumnData");
                this.RaisePropertyChanged("Value");
                this.RaisePropertyChanged("IsReadOnly");
                this.RaisePropertyChanged("Category");
            }
            else if (e.PropertyName.Equals("IsReadOnly"))
                this.RaisePropertyChanged("IsReadOnly");
        }

        private void OnValueChanged(object sender, ValueChangedEventArgs e) {
            this.RaisePropertyChanged("Value");
        }

        private void OnComponentChanged(object sender, NameChangedEventArgs e) {
            // NameChanged writes the new display name back into the cached field before Text is
            // raised, so bindings read the updated name.
            this.NameChanged(e.PreviousName, e.CurrentName, out this.name);
            this.RaisePropertyChanged("Text");
        }
    }
}
