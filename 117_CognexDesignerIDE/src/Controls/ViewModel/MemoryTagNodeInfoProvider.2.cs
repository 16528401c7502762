/*
 * Keeps a tree node's Comment, Type, Value and read-only flag in step with the memory tag it
 * wraps. When the model changes, OnModelChanged moves the PropertyChanged subscription from the
 * previous tag to the new one and copies the new tag's comment. From then on, OnTagPropertyChanged
 * copies whichever tag property was reported into the node's own properties.
 */
using System;
using System.ComponentModel;
using System.Windows.Media;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.IDE.Controls.ViewModel
{
  public class MemoryTagNodeInfoProvider : TagNodeInfoProvider<MemoryTag>
  {
    private static readonly ImageSource MemoryIcon;

    public MemoryTagNodeInfoProvider(MemoryTag tag)
      : base(tag, null)
    {
    }

    private MemoryTag _memoryTag;

    protected override void OnModelChanged()
    {
      base.OnModelChanged();
      MemoryTag memoryTag = InternalModel as MemoryTag;
      // Unsubscribing before the reference is replaced stops the old tag from pushing updates into
      // this node after it has been swapped out.
      if (_memoryTag != null)
        _memoryTag.PropertyChanged -= new PropertyChangedEventHandler(OnTagPropertyChanged);
      _memoryTag = memoryTag;
      // A model that is not a MemoryTag yields null here, so the comment is cleared and no handler
      // is attached.
      if (_memoryTag == null)
      {
        Comment = (string) null;
      }
      else
      {
        Comment = _memoryTag.Comment;
        _memoryTag.PropertyChanged += new PropertyChangedEventHandler(OnTagPropertyChanged);
      }
    }

    private void OnTagPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "Comment")
      {
        Comment = _memoryTag.Comment;
        return;
      }
      if (e.PropertyName == nameof (Type))
      {
        // Value is reset only when the data type really differs, so a repeated notification with
        // the same type keeps the current value.
        if (Type != ((Cognex.Designer.Core.Tags.Internal.Tag) _memoryTag).DataType)
        {
          Type = ((Cognex.Designer.Core.Tags.Internal.Tag) _memoryTag).DataType;
          Value = null;
        }
        return;
      }
      // A value change refreshes the type, read-only flag and comment, but the node's Value is not
      // assigned here.
      if (e.PropertyName == "Value")
      {
        Type = ((Cognex.Designer.Core.Tags.Internal.Tag) _memoryTag).DataType;
        IsReadOnly = new bool?(_memoryTag.IsTagReadOnly);
        Comment = _memoryTag.Comment;
        return;
      }
      if (e.PropertyName == "IsTagReadOnly")
      {
        IsReadOnly = new bool?(_memoryTag.IsTagReadOnly);
      }
    }

    static MemoryTagNodeInfoProvider()
    {
      MemoryIcon = AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.IDE;component/Images/memo.ico", UriKind.Relative));
    }

  }
}
