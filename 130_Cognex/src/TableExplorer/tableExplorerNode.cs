/*
 * Represents a database table in the explorer tree: its label is the table name, and its
 * description lists access mode, buffer size and data columns. Opening and deleting are handed to
 * TableOperations, and both are offered only when the table's parent is editable. While a subject
 * is attached, the node listens to its property-change events and passes them, with AccessMode and
 * BufferSize as the names of interest, to TryRaiseDescriptionPropertyChanged.
 */
using System.ComponentModel;

using System.Linq;

using System.Windows.Media;

using Cognex.Designer.Core.ObjectModel.Internal;

using Cognex.Designer.Database;

using Cognex.Designer.IDE.Explorer;

using Cognex.Designer.IDE.Explorer.Nodes;

using Cognex.Designer.IDE.Internal;



namespace TableExplorer
{
    internal class TableExplorerNode : ExplorerBaseNode
    {
        public override ImageSource Icon => AssemblyResourceLoader.GetImage(new System.Uri("TableExplorerNode.png", System.UriKind.Relative));

        public override string Description
        {
            get
            {
                string text = "";
                ITableProxy tableProxy = (ITableProxy)base.Subject;
                // Only the exact combination of all three flags prints "All"; any other
                // combination lists each set flag in turn.
                if (tableProxy.AccessMode == (TableAccessMode.Read | TableAccessMode.Write | TableAccessMode.BufferedBit))
                {
                    text = "All";
                }
                else
                {
                    if (tableProxy.AccessMode.HasFlag(TableAccessMode.Read))
                    {
                        text += "Read, ";
                    }
                    if (tableProxy.AccessMode.HasFlag(TableAccessMode.Write))
                    {
                        text += "Write, ";
                    }
                    if (tableProxy.AccessMode.HasFlag(TableAccessMode.BufferedBit))
                    {
                        text += "Buffered, ";
                    }
                    // Strips the trailing ", " left by the last flag, so Read plus Write gives
                    // "Read, Write"; with no flags set the text stays empty.
                    text = text.TrimEnd(' ', ',');
                }
                // The placeholders are out of order: {2} is BufferSize and {1} the newline, so a
                // read-only table with buffer 16 gives "Access: Read, Buffer: 16" followed by a
                // line break.
                string text2 = string.Format("Access: {0}, Buffer: {2}{1}", text, System.Environment.NewLine, tableProxy.BufferSize);
                // Expects at least one data column, since First() throws on an empty sequence;
                // each column is written as "type name", with commas between columns.
                text2 += string.Format("{0} {1}", SystemTypeResolver.TypeToName(tableProxy.DataColumns.First().DataType), tableProxy.DataColumns.First().Name);
                foreach (DataColumn item in tableProxy.DataColumns.Skip(1))
                {
                    text2 += string.Format(", {0} {1}", SystemTypeResolver.TypeToName(item.DataType), item.Name);
                }
                return text2;
            }
        }

        public override string DefaultActionName
        {
            get
            {
                // When the parent is not editable, the default action name is empty.
                if ((base.Subject as ITableProxy)!.Parent!.IsEditable)
                {
                    return "Open";
                }

                return "";
            }
        }

        public TableExplorerNode(ITableProxy subject)
        {
            base.Subject = subject;

            base.AddCompatibleType(typeof(TableNodeType));
        }

        public override bool CanDelete()
        {
            return (base.Subject as ITableProxy)!.Parent!.IsEditable;
        }

        public override bool CanHaveChildren()
        {
            return true;
        }

        public override void Delete()
        {
            TableOperations.DeleteTable((base.Subject as ITableProxy));
        }

        public override string Text => (((ITableProxy)base.Subject).Name);

        public override void ExecuteDefaultAction()
        {
            TableOperations.OpenTable((base.Subject as ITableProxy));
        }

        protected override void OnSubjectChanging()
        {
            base.OnSubjectChanging();
            INotifyPropertyChanged notifyPropertyChanged = base.Subject as INotifyPropertyChanged;
            if (notifyPropertyChanged != null)
            {
                // Detaches from the outgoing subject before it is replaced, so the old table's
                // changes stop reaching this node; OnSubjectChanged then attaches to the new one.
                notifyPropertyChanged.PropertyChanged -= OnSubjectPropertyChanged;
            }
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            INotifyPropertyChanged notifyPropertyChanged = base.Subject as INotifyPropertyChanged;
            if (notifyPropertyChanged != null)
            {
                notifyPropertyChanged.PropertyChanged += OnSubjectPropertyChanged;
            }
        }

        private void OnSubjectPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            TryRaiseDescriptionPropertyChanged(e, "AccessMode", "BufferSize");
        }
    }
}
