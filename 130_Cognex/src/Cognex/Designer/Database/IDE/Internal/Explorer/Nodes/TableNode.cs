using System;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.Database.IDE.Internal.Actions;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using static System.Environment;

namespace Cognex.Designer.Database.IDE.Internal.Explorer.Nodes
{
    using Resources = Cognex.Designer.Database.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// Explorer node for database tables.
    /// </summary>
    internal class TableNode : ExplorerBaseNode
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TableNode" /> class.
        /// </summary>
        /// <param name="table">Database table to associate with the node.</param>
        /// <param name="register">
        /// A reference to the component register.
        /// </param>
        public TableNode(ITableProxy table, IDevEnvModeProvider modeProvider, IRegister register)
            : base(modeProvider, register)
        {
            Subject = table as ITableProxy;
            AddCompatibleType(typeof(DatabaseNode));            
        }

        #region Overloads of ExplorerBaseNode

        /// <summary>
        /// Gets the name of the default action.
        /// Opens the Edit Table dialog for all tables in a writable database.
        /// </summary>
        public override string DefaultActionName
        {
            get
            {
                // The Edit default action is offered only while the parent database is editable.
                // Otherwise the name is empty.
                if (((ITableProxy)Subject).Parent.IsEditable)
                {
                    return Resources.Edit;
                }
                else
                {
                    return "";
                }
            }
        }        

        /// <summary>
        /// Gets the description text to display in the description window.
        /// </summary>
        public override string Description
        {
            get
            {
                string type = "";
                var table = Subject as ITableProxy;

                string description;

                // The full combination is spelled out directly. Other combinations list each flag
                // and then drop the trailing separator.
                if (table.AccessMode == TableAccessMode.All)
                {
                    type = "Select, Update, Delete";
                }
                else
                {
                    if (table.AccessMode.HasFlag(TableAccessMode.Select))
                    {
                        type += "Select, ";
                    }
                    if (table.AccessMode.HasFlag(TableAccessMode.Update))
                    {
                        type += "Update, ";
                    }
                    if (table.AccessMode.HasFlag(TableAccessMode.Delete))
                    {
                        type += "Delete";
                    }

                    // Select plus Update builds "Select, Update, ", which is trimmed to "Select, Update".
                    type = type.TrimEnd(' ', ',');
                }

                // The argument order must match the resource placeholders: access type, line
                // break, buffer size.
                description = string.Format(Resources.AccessMode01BufferSize21, type, NewLine, table.BufferSize);

                // The first column gets no tab prefix. First() throws if the table has no data
                // columns.
                description += string.Format("{0} {1}", SystemTypeResolver.TypeToName(table.DataColumns.First().DataType), table.DataColumns.First().Name);

                // Each remaining column is appended through the Tab01 format, after the first one.
                foreach (DataColumn dataColumn in table.DataColumns.Skip(1))
                {
                    description += string.Format(Resources.Tab01, SystemTypeResolver.TypeToName(dataColumn.DataType), dataColumn.Name);
                }

                return description;
            }
        }

        /// <summary>
        /// Gets the icon to be displayed for the node.
        /// </summary>
        public override ImageSource Icon { get { return AssemblyResourceLoader.GetImage(new Uri("Resources/ITableProxy.png", UriKind.Relative)); } }

        /// <summary>
        /// Gets the text to be displayed in the project/solution explorer.
        /// </summary>
        public override string Text
        {
            get { return ((ITableProxy)Subject).Name; }
        }

        #endregion

        /// <summary>
        /// PropertyChanged event
        /// </summary>
        /// <param name="sender">Object raising the event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnProxyPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Passes BufferSize and DataColumns as the proxy properties whose changes bear on
            // Description.
            TryRaiseDescriptionPropertyChanged(e, nameof(ITableProxy.BufferSize), nameof(ITableProxy.DataColumns));
        }

        /// <summary>
        /// Returns a value indicating whether the table can be deleted from the project.
        /// </summary>
        /// <returns>True if delete possible, false otherwise.</returns>
        public override bool CanDelete()
        {
            // Deleting follows the same rule as editing: the parent database must be editable.
            return ((ITableProxy)Subject).Parent.IsEditable;
        }

        /// <summary>
        /// Returns a value indicating whether the node can have child nodes.
        /// </summary>
        /// <returns>True if the node may have children, false otherwise.</returns>
        public override bool CanHaveChildren()
        {
            // Tables hold query nodes as children.
            return true;
        }        

        /// <summary>
        /// Deletes an object.
        /// </summary>
        public override void Delete()
        {
            Actions.Database.DeleteTable((ITableProxy)this.Subject);
        }

        /// <summary>
        /// Executes the default action (i.e. "Edit").
        /// </summary>
        public override void ExecuteDefaultAction()
        {
            Actions.Database.EditTable((ITableProxy)this.Subject);
        }

        /// <summary>
        /// Notification method that is called after the subject has changed.
        /// Registers for the PropertyChanged notification if the subject is an
        /// instance of <see cref="INotifyPropertyChanged"/>.
        /// </summary>
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            // This subscription is paired with the removal in OnSubjectChanging, so a replaced
            // proxy no longer calls into this node.
            if (this.Subject is INotifyPropertyChanged notifyPropertyChanged)
            {
                notifyPropertyChanged.PropertyChanged += OnProxyPropertyChanged;
            }
        }

        /// <summary>
        /// Notification method that is called before the subject is about to change.
        /// Unregisters the event handler for the old subject.
        /// </summary>
        protected override void OnSubjectChanging()
        {
            base.OnSubjectChanging();
            // This runs before the subject is replaced, so Subject is still the old proxy here.
            INotifyPropertyChanged notifyPropertyChanged = Subject as INotifyPropertyChanged;
            if (notifyPropertyChanged != null)
            {
                notifyPropertyChanged.PropertyChanged -= OnProxyPropertyChanged;
            }
        }
    }
}
