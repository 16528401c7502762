/*
 * Shows one database table as an explorer node, reading its name, description and actions from the
 * ITableProxy held as the node's subject. Editing and deleting are offered only while the table's
 * parent database is editable, and both pass the proxy to the database actions. The description is
 * rebuilt on every read from the access mode, buffer size and columns. A PropertyChanged handler
 * is detached in OnSubjectChanging and attached in OnSubjectChanged, so the old subject stops
 * notifying the node before the new one starts.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;

namespace Cognex.Designer.Database.IDE.Internal.Explorer.Nodes
{
  internal class TableNode : ExplorerBaseNode
  {
    public override string DefaultActionName
    {
      get
      {
        IDatabase parent = ((ITableProxy) base.Subject).Parent;
        // A read-only parent database gives an empty action name, which matches CanDelete
        // returning false in the same case.
        if (!parent.IsEditable)
          return string.Empty;
        return Resources.Edit;
      }
    }

    public override string Description
    {
      get
      {
        string str = string.Empty;
        ITableProxy tableProxy = (ITableProxy) this.Subject;
        // Only when all three flags are set is the single combined label used; any other mix lists
        // one label per flag.
        if (tableProxy.AccessMode == (TableAccessMode.External | TableAccessMode.Internal | TableAccessMode.LoadFromDisk))
        {
          str = Resources.AccessModeAll;
        }
        else
        {
          if (tableProxy.AccessMode.HasFlag((System.Enum) TableAccessMode.Internal))
            str += Resources.AccessModeInternall;
          if (tableProxy.AccessMode.HasFlag((System.Enum) TableAccessMode.External))
            str += Resources.AccessModeExternal;
          if (tableProxy.AccessMode.HasFlag((System.Enum) TableAccessMode.LoadFromDisk))
            str += Resources.AccessModeLoadFromDisk;
          // The labels are joined with no separator, so trailing spaces and commas are trimmed
          // from the end; Internal and External together give the internal label followed by the
          // external one.
          str = str.TrimEnd(' ', ',');
        }
        string description = string.Format(Resources.AccessMode01BufferSize21, (object) str, (object) Environment.NewLine, (object) tableProxy.BufferSize);
        // First throws when the table has no columns, so the description assumes at least one.
        DataColumn dataColumn1 = tableProxy.DataColumns.First<DataColumn>();
        string name1 = SystemTypeResolver.TypeToName(dataColumn1.DataType);
        string name2 = dataColumn1.Name;
        // The first column uses its own format string and later columns use DescriptionColumn1, so
        // the two can be laid out differently.
        description += string.Format(Resources.DescriptionColumn, (object) name1, (object) name2);
        foreach (DataColumn dataColumn2 in tableProxy.DataColumns.Skip<DataColumn>(1))
        {
          string name3 = SystemTypeResolver.TypeToName(dataColumn2.DataType);
          string name4 = dataColumn2.Name;
          description += string.Format(Resources.DescriptionColumn1, (object) name3, (object) name4);
        }
        return description;
      }
    }

    public override ImageSource Icon => AssemblyResourceLoader.GetImage(new System.Uri("pack://application:,,,/Cognex.Designer.Database.IDE;component/Images/Database/Table.ico"));

    public override string Text => ((ITableProxy) this.Subject).Name;

    public override bool CanDelete() => ((ITableProxy) (object) this.Subject).Parent.IsEditable;

    public override bool CanHaveChildren() => true;

    public override void Delete()
    {
      Cognex.Designer.Database.IDE.Internal.Actions.Database.DeleteTable((ITableProxy) this.Subject);
    }

    public override void ExecuteDefaultAction()
    {
      Cognex.Designer.Database.IDE.Internal.Actions.Database.EditTable((ITableProxy) this.Subject);
    }

    protected override void OnSubjectChanged()
    {
      base.OnSubjectChanged();
      // A subject that does not implement INotifyPropertyChanged gets no handler, and its
      // description is refreshed only when it is read again.
      if (!(this.Subject is INotifyPropertyChanged subject))
        return;
      subject.PropertyChanged += new PropertyChangedEventHandler(this.OnSubjectPropertyChanged);
    }

    protected override void OnSubjectChanging()
    {
      base.OnSubjectChanging();
      if (!(this.Subject is INotifyPropertyChanged subject))
        return;
      subject.PropertyChanged -= new PropertyChangedEventHandler(this.OnSubjectPropertyChanged);
    }

    private void OnSubjectPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Description is computed on each read, so only changes to AccessMode, BufferSize or
      // DataColumns need to raise a change for it.
      this.TryRaiseDescriptionPropertyChanged(e, "AccessMode", "BufferSize", "DataColumns");
    }
  }
}
