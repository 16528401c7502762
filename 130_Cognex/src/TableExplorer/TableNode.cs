/*
 * Shows a table proxy as an explorer node, with its name as the text and a summary of access mode,
 * buffer size and columns as the description. Edit and delete are offered only when the parent
 * database is editable. The node attaches to the subject's property-change event after the subject
 * is set and detaches before it changes, so the shown text and description follow the table.
 */
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using DatabaseTools;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
namespace TableExplorer;

/// <summary>
/// A class that implements nodes for <see cref="T:Cognex.Designer.Database.ITableProxy"/>
/// instances.
/// </summary>
internal class TableNode : ExplorerBaseNode
{
	/// <inheritdoc/>
	public override string DefaultActionName
	{
		get
		{
			// When the parent database is read-only, an empty action name is returned instead of
			// Edit.
			if (!((base.Subject as ITableProxy).Parent as IDatabase).IsEditable)
			{
				return string.Empty;
			}
			return Resources.Edit;
		}
	}

	/// <inheritdoc/>
	public override string Description
	{
		get
		{
			ITableProxy tableProxy = (ITableProxy)base.Subject;
			string text = Resources.AccessMode21;
			// Full is matched as a whole first; otherwise each set flag appends its own piece, and
			// trailing spaces and commas are trimmed afterwards.
			if (tableProxy.AccessMode == TableAccessMode.Full)
			{
				text = Resources.AccessMode21All;
			}
			else
			{
				if (tableProxy.AccessMode.HasFlag(TableAccessMode.Read))
				{
					text += Resources.AccessMode1;
				}
				if (tableProxy.AccessMode.HasFlag(TableAccessMode.Write))
				{
					text += Resources.AccessMode2;
				}
				if (tableProxy.AccessMode.HasFlag(TableAccessMode.Query))
				{
					text += Resources.AccessMode21All;
				}
				text = text.TrimEnd(' ', ',');
			}
			string description = string.Format(Resources.AccessMode01BufferSize21, text, Environment.NewLine, tableProxy.BufferSize);
			// The first column is formatted here and the rest through Skip(1); First throws if the
			// table has no data columns.
			description += string.Format(Resources.Column_12, SystemTypeResolver.TypeToName(tableProxy.DataColumns.First().DataType), tableProxy.DataColumns.First().Name);
			foreach (DataColumn column in tableProxy.DataColumns.Skip(1))
			{
				description += string.Format(Resources.Column_12, SystemTypeResolver.TypeToName(column.DataType), column.Name);
			}
			return description;
		}
	}

	/// <inheritdoc/>
	public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri("/Explorer/Resources/ServerTable.png", UriKind.Relative));

	/// <inheritdoc/>
	public override string Text => (base.Subject as ITableProxy).Name;

	/// <inheritdoc/>
	public override bool CanDelete()
	{
		return ((base.Subject as ITableProxy).Parent as IDatabase).IsEditable;
	}

	/// <inheritdoc/>
	public override bool CanHaveChildren()
	{
		return true;
	}

	/// <inheritdoc/>
	public override void Delete()
	{
		DatabaseDialogs.ConfirmDeleteTable(base.Subject as ITableProxy);
	}

	/// <inheritdoc/>
	public override void ExecuteDefaultAction()
	{
		DatabaseDialogs.EditTableDefinition(base.Subject as ITableProxy);
	}

	/// <inheritdoc/>
	protected override void OnSubjectChanged()
	{
		base.OnSubjectChanged();
		// Only subjects implementing INotifyPropertyChanged are watched; others never refresh the
		// node.
		if (base.Subject is INotifyPropertyChanged notifyPropertyChanged)
		{
			notifyPropertyChanged.PropertyChanged += OnTablePropertyChanged;
		}
	}

	/// <inheritdoc/>
	protected override void OnSubjectChanging()
	{
		base.OnSubjectChanging();
		if (base.Subject is INotifyPropertyChanged notifyPropertyChanged)
		{
			// Detaching from the outgoing subject keeps it from driving updates on this node after
			// replacement.
			notifyPropertyChanged.PropertyChanged -= OnTablePropertyChanged;
		}
	}

	private void OnTablePropertyChanged(object? sender, PropertyChangedEventArgs e)
	{
		// Every table property change is passed on with Text and Description as the names to
		// raise.
		TryRaiseDescriptionPropertyChanged(e, new string[] { "Text", "Description" });
	}
}
