using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer;

using Cognex.Designer.Utils.UI;
using Cognex.Designer.Utils.Customization;
using Cognex.Designer.Utils.Services;

using Cognex.Designer.Database;
using Cognex.Designer.Database.IDE.Properties;

using Cognex.Designer.IDE.Internal;

namespace App.TableExplorer
{
    #region Table Definition Node

    /// <summary>
    /// Explorer node for one table: every member casts Subject to ITableProxy, so the node only
    /// works while its subject is a table proxy; otherwise each access throws InvalidCastException.
    /// </summary>
    class TableNode : ExplorerBaseNode
    {
        #region ExplorerBaseNode overrides

        public override string DefaultActionName
        {
            get
            {
                // When the parent is not editable, the label is empty, matching CanDelete, which
                // gates deletion on the same parent flag.
                return ((ITableProxy)Subject).Parent.IsEditable ? Resources.Edit : String.Empty;
            }
        }

        public override string Description
        {
            get
            {
                string description;
                // Starts empty so each set flag can be appended; if no flag is set, the access
                // text stays empty.
                string access = string.Empty;

                ITableProxy table = ((ITableProxy)Subject);

                // All is reported as the full flag list; any other combination lists each set flag.
                if (table.AccessMode == TableAccessMode.All)
                {
                    access = "Read, Write, Create";
                }
                else
                {
                    if (table.AccessMode.HasFlag(TableAccessMode.Read))
                        access += "Read, ";

                    if (table.AccessMode.HasFlag(TableAccessMode.Write))
                        access += "Write, ";

                    if (table.AccessMode.HasFlag(TableAccessMode.Create))
                        access += "Create, ";

                    // Strips the trailing separator left by the last append, e.g. Read and Create
                    // gives "Read, Create, " and becomes "Read, Create".
                    access = access.TrimEnd(' ', ',');
                }

                // The resource format takes the access text, a line break and the buffer size; the
                // column list is then appended after it.
                description = string.Format(Resources.AccessMode01BufferSize21, access, Environment.NewLine, table.BufferSize);
                // Needs at least one column, since First throws on an empty sequence; the first
                // column has no leading comma, so two columns read "type name, type name".
                description += string.Format("{0} {1}", Cognex.Designer.Core.ObjectModel.Internal.SystemTypeResolver.TypeToName(table.DataColumns.First().DataType), table.DataColumns.First().Name);
                foreach (DataColumn column in table.DataColumns.Skip(1))
                    description += string.Format(", {0} {1}", Cognex.Designer.Core.ObjectModel.Internal.SystemTypeResolver.TypeToName(column.DataType), column.Name);

                return description;
            }
        }

        public override ImageSource Icon
        {
            get
            {
                // A fresh image is requested from the relative resource path on every read of the
                // property.
                return AssemblyResourceLoader.GetImage(new Uri("CustomControls/NodeDetail/Table/Resources/table.ico", UriKind.Relative));
            }
        }

        public override string Text
        {
            get
            {
                return ((ITableProxy)Subject).Name;
            }
        }

        public override bool CanDelete()
        {
            return ((ITableProxy)Subject).Parent.IsEditable;
        }

        /// <summary>
        /// Returns true for every table, whatever its contents.
        /// </summary>
        public override bool CanHaveChildren()
        {
            return true;
        }

        public override void Delete()
        {
            DatabaseCommands.Delete((ITableProxy)Subject);
        }

        public override void ExecuteDefaultAction()
        {
            DatabaseCommands.Edit((ITableProxy)Subject);
        }

        /// <summary>
        /// Runs after the new subject is set, so the handler is attached to the new table.
        /// </summary>
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            INotifyPropertyChanged notifyPropertyChanged = Subject as INotifyPropertyChanged;
            if (notifyPropertyChanged != null)
            {
                notifyPropertyChanged.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnTablePropertyChanged);
            }
        }

        /// <summary>
        /// Runs before the subject is replaced, detaching the old table; a new delegate still
        /// removes the earlier one because delegates compare by target and method.
        /// </summary>
        protected override void OnSubjectChanging()
        {
            base.OnSubjectChanging();

            INotifyPropertyChanged notifyPropertyChanged = Subject as INotifyPropertyChanged;
            if (notifyPropertyChanged != null)
            {
                notifyPropertyChanged.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnTablePropertyChanged);
            }
        }

        private void OnTablePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only the two property names shown in the access and buffer line are passed for the
            // description refresh check.
            this.TryRaiseDescriptionPropertyChanged(e, new string[] { nameof(ITableProxy.AccessMode), nameof(ITableProxy.BufferSize) });
        }

        #endregion // ExplorerBaseNode overrides
    }

    #endregion // Table Definition Node
}
