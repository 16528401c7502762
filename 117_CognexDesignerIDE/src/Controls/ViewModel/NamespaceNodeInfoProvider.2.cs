/*
 * Represents a tree node that stands only for a dotted namespace name. It has no component, type,
 * value or comment, cannot be deleted, offers an empty context menu and does nothing on its
 * default action. Path splits the name on dots so the tree can nest the node under its segments.
 * The icon is loaded once in the static constructor and shared by every instance.
 */
using System;
using System.ComponentModel;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.IDE.Controls.ViewModel
{
  public sealed class NamespaceNodeInfoProvider : ITreeNodeInfoProvider, INotifyPropertyChanged, IDisposable
  {
    private static ImageSource _icon;
    private readonly string _name;

    public NamespaceNodeInfoProvider(string name)
    {
      _name = name;
    }

    public event PropertyChangedEventHandler PropertyChanged;

    public IApplicationComponent Component
    {
      get
      {
        return (IApplicationComponent) null;
      }
    }

    public bool CanDelete
    {
      get
      {
        return false;
      }
    }

    public ImageSource Icon
    {
      get
      {
        return _icon;
      }
    }

    public string Name
    {
      get
      {
        return _name;
      }
    }

    public Type Type
    {
      get
      {
        return (Type) null;
      }
    }

    public Type ReturnType
    {
      get
      {
        return (Type) null;
      }
    }

    public object Value
    {
      get
      {
        return (object) null;
      }
    }

    public string ArgumentsString
    {
      get
      {
        return (string) null;
      }
    }

    /// <summary>
    /// Returns a bool? with no value, so the read-only state is reported as unknown rather than as
    /// true or false.
    /// </summary>
    public bool? IsReadOnly
    {
      get
      {
        return new bool?();
      }
    }

    public string Comment
    {
      get
      {
        return (string) null;
      }
    }

    public bool IsVisible
    {
      get
      {
        return false;
      }
      // The setter discards the assigned value, so IsVisible always reads false.
      set
      {
      }
    }

    public string GetDragText()
    {
      return (string) null;
    }

    public ContextMenuEntry[] GetContextMenuItems()
    {
      return new ContextMenuEntry[0];
    }

    public string[] Path
    {
      get
      {
        // For example, "a..b.c." gives ["a", "b", "c"], because RemoveEmptyEntries drops the
        // segments left by doubled, leading or trailing dots; an empty name gives an empty array.
        return Name.Split(new char[1]{ '.' }, StringSplitOptions.RemoveEmptyEntries);
      }
    }

    /// <summary>
    /// The filter argument is ignored, so a namespace node always passes any filter.
    /// </summary>
    public bool Filter(IRegisterBrowserFilter filterText)
    {
      return true;
    }

    public void ExecuteDefaultAction()
    {
    }

    public bool EnableDefaultActionOnMouseUp
    {
      get
      {
        return false;
      }
    }

    void IDisposable.Dispose()
    {
    }

    static NamespaceNodeInfoProvider()
    {
      _icon = (ImageSource) AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.IDE;component/Designer/Shell/Explorer/Tag/bullet-arrow-right.png", UriKind.Relative));
    }
  }
}
