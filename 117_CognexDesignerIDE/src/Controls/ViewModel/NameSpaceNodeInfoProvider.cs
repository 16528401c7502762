/*
 * Supplies a tree node that stands for a namespace. It carries only its name and a shared icon,
 * and answers every other node query with null, false, an empty array or no action. Path splits
 * the dotted name into segments so the node can be placed by those parts.
 */
using System;
using System.ComponentModel;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.IDE.Controls.ViewModel
{
  public sealed class NamespaceNodeInfoProvider : ITreeNodeInfoProvider
  {
    /// <summary>
    /// Loaded once for the type and shared by every instance.
    /// </summary>
    private static ImageSource iconsmall = AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.IDE.Explorer;component/Images/Namespace_16x.png", UriKind.Relative));
    private readonly string name;

    public NamespaceNodeInfoProvider(string name)
    {
      this.name = name;
    }

    public event PropertyChangedEventHandler PropertyChanged;

    public IApplicationComponent Component
    {
      get
      {
        return null;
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
        return iconsmall;
      }
    }

    public string Name
    {
      get
      {
        return this.name;
      }
    }

    public Type Type
    {
      get
      {
        return null;
      }
    }

    public Type ReturnType
    {
      get
      {
        return null;
      }
    }

    public object Value
    {
      get
      {
        return null;
      }
    }

    public string ArgumentsString
    {
      get
      {
        return null;
      }
    }

    public bool? IsReadOnly
    {
      get
      {
        return null;
      }
    }

    public string Comment
    {
      get
      {
        return null;
      }
    }

    /// <summary>
    /// The getter always reports false and the setter discards any assignment, so this node never
    /// changes its visibility.
    /// </summary>
    public bool IsVisible
    {
      get
      {
        return false;
      }
      set
      {
      }
    }

    public string GetDragText()
    {
      return null;
    }

    /// <summary>
    /// Returns a new empty array rather than null, so callers can enumerate the result without a
    /// null check.
    /// </summary>
    public ContextMenuEntry[] GetContextMenuItems()
    {
      return new ContextMenuEntry[0];
    }


    /// <summary>
    /// Splits on dots and drops empty segments, so "A..B.C" gives ["A","B","C"] and an empty name
    /// gives an empty array.
    /// </summary>
    public string[] Path
    {
      get
      {
        return this.Name.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
      }
    }

    /// <summary>
    /// Accepts any filter, so namespace nodes are never filtered out.
    /// </summary>
    public bool Filter(IRegisterBrowserFilter filterText)
    {
      return true;
    }

    public void ExecuteDefaultAction()
    {
    }

    void IDisposable.Dispose()
    {
    }
  }
}
