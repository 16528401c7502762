/*
 * Presents a table proxy as an explorer node. Its text is the table name, and its description
 * summarizes the access mode, buffer size and column types. Delete and rename go through
 * TableCommands. Deletion, and offering Rename as the default action, depend on whether the parent
 * database is editable. The node subscribes to the subject's PropertyChanged in OnSubjectChanged
 * and unsubscribes in OnSubjectChanging, so only the current table's changes can refresh the
 * description.
 */
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;


namespace TableNodes
{
	internal class TableExplorerNode : ExplorerBaseNode
	{
		public override ImageSource Icon
		{
			get
			{
				return AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Database.IDE;component/Images/16x16/simple_16x16.png"));
			}
		}

		public override string Description
		{
			get
			{
				string text = ResourceStrings.GetString(984);
				ITableProxy tableProxy = (ITableProxy)this.Subject;
				// Trigger is tested by equality, not HasFlag, so a mode that combines Trigger with
				// other flags takes the flag-appending branch instead.
				bool flag = tableProxy.AccessMode == TableAccessMode.Trigger;
				if (flag)
				{
					text = ResourceStrings.GetString(996);
				}
				else
				{
					bool flag2 = tableProxy.AccessMode.HasFlag(TableAccessMode.RandomIO);
					if (flag2)
					{
						text += ResourceStrings.GetString(1044);
					}
					bool flag3 = tableProxy.AccessMode.HasFlag(TableAccessMode.SequentialIO);
					if (flag3)
					{
						text += ResourceStrings.GetString(1064);
					}
					bool flag4 = tableProxy.AccessMode.HasFlag(TableAccessMode.ReadOnly);
					if (flag4)
					{
						text += ResourceStrings.GetString(1084);
					}
					// Removes any trailing spaces or commas left by the last appended fragment.
					text = text.TrimEnd(new char[] { ' ', ',' });
				}
				// The format receives three arguments: the mode text, a line break and the buffer
				// size.
				string description = string.Format(ResourceStrings.GetString(1100), text, Environment.NewLine, tableProxy.BufferSize);
				// First throws InvalidOperationException if the table has no columns. The first
				// column uses its own format string, and the rest, reached through Skip(1), share
				// another.
				DataColumn firstColumn = Enumerable.First<DataColumn>(tableProxy.DataColumns);
				description += string.Format(ResourceStrings.GetString(798), SystemTypeResolver.TypeToName(firstColumn.DataType), firstColumn.Name);
				using (IEnumerator<DataColumn> enumerator = Enumerable.Skip<DataColumn>(tableProxy.DataColumns, 1).GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						DataColumn col = enumerator.Current;
						description += string.Format(ResourceStrings.GetString(1176), SystemTypeResolver.TypeToName(col.DataType), col.Name);
					}
				}
				return description;
			}
		}

		public override string DefaultActionName
		{
			get
			{
				// An empty name means no default action is offered when the parent database is not
				// editable.
				bool isEditable = ((IDatabase)((ITableProxy)base.Subject).Parent).IsEditable;
				if (isEditable)
				{
					return "Rename";
				}
				return string.Empty;
			}
		}

		public override bool CanDelete()
		{
			return ((IDatabase)((ITableProxy)base.Subject).Parent).IsEditable;
		}

		public override bool CanHaveChildren()
		{
			// Always true, whatever the table contains.
			return true;
		}

		public override void Delete()
		{
			TableCommands.DeleteTable((ITableProxy)this.Subject);
		}

		public override string Text
		{
			get
			{
				return ((ITableProxy)this.Subject).Name;
			}
		}

		public override void ExecuteDefaultAction()
		{
			TableCommands.RenameTable((ITableProxy)this.Subject);
		}

		protected override void OnSubjectChanging()
		{
			base.OnSubjectChanging();
			INotifyPropertyChanged notifyPropertyChanged = base.Subject as INotifyPropertyChanged;
			bool flag = notifyPropertyChanged != null;
			if (flag)
			{
				// Detaching before the subject is replaced stops the old table from still
				// refreshing this node.
				notifyPropertyChanged.PropertyChanged -= new PropertyChangedEventHandler(this.OnSubjectPropertyChanged);
			}
		}

		protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();
			INotifyPropertyChanged notifyPropertyChanged = base.Subject as INotifyPropertyChanged;
			bool flag = notifyPropertyChanged != null;
			if (flag)
			{
				// Attaches to the new subject only if it raises change notifications; other
				// subjects never refresh the description.
				notifyPropertyChanged.PropertyChanged += new PropertyChangedEventHandler(this.OnSubjectPropertyChanged);
			}
		}

		private void OnSubjectPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only AccessMode, BufferSize and DataColumns changes refresh the description, since those are the
			// properties it is built from.
			base.TryRaiseDescriptionPropertyChanged(e, new string[]
			{
				"AccessMode",
				"BufferSize",
				"DataColumns"
			});
		}
	}
}
