namespace Cognex.Designer.IDE.Controls.ViewModel
{
  using System;
  using System.ComponentModel;
  using System.Windows.Media;
  using Cognex.Designer.Implementation.Tags;
  using Cognex.Designer.IDE.Internal;

  /// <summary>
  /// Memory tag node implements a tag node info provider.
  /// </summary>
  public class MemoryTagNodeInfoProvider : TagNodeInfoProvider<MemoryTag>
  {
    private static readonly ImageSource memoryTagImage = AssemblyResourceLoader.GetImage(new Uri("Cognex.Designer.IDE;component/Images/tagFrontPanel.ico", UriKind.RelativeOrAbsolute));

    /// <summary>
    /// tag from code
    /// </summary>
    private MemoryTag tag;

    /// <summary>
    /// Initializes a new instance of the <see cref="MemoryTagNodeInfoProvider"/> class.
    /// </summary>
    /// <param name="tag">The tag.</param>
    public MemoryTagNodeInfoProvider(MemoryTag tag)
      : base(tag, null)
    {
    }

    /// <summary>
    /// Called when [model changed].
    /// </summary>
    protected override void OnModelChanged()
    {
      // The base class updates first, then the tag subscription is swapped.
      base.OnModelChanged();

      MemoryTag provider = this.InternalModel as MemoryTag;
      if (this.tag != null)
      {
        // Unsubscribing keeps a replaced tag from updating this node, and from holding a reference
        // to it through the handler.
        this.tag.PropertyChanged -= this.UpdateValues;
      }

      this.tag = provider;

      if (this.tag != null)
      {
        this.Comment = this.tag.Comment;
        this.tag.PropertyChanged += this.UpdateValues;
      }
      else
      {
        this.Comment = null;
      }
    }

    /// <summary>
    /// MemoryTypes the changed.
    /// <remarks>If the memory type is changed then also the type is updated in the TreeViewItem</remarks>
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
    private void UpdateValues(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName.Equals("Comment"))
      {
        this.Comment = this.tag.Comment;
        return;
      }

      if (e.PropertyName.Equals("IsTagReadOnly"))
      {
        this.IsReadOnly = this.tag.IsTagReadOnly;
        return;
      }

      if (e.PropertyName.Equals("DataType"))
      {
        // Value is cleared only on a real type change, so a repeated notification with the same
        // type keeps it.
        if (this.Type == this.tag.DataType)
        {
          return;
        }

        this.Type = this.tag.DataType;
        this.Value = null;
        return;
      }

      // "Refresh" re-reads type, read-only state and comment together without clearing Value.
      if (e.PropertyName.Equals("Refresh"))
      {
        this.Type = this.tag.DataType;
        this.IsReadOnly = this.tag.IsTagReadOnly;
        this.Comment = this.tag.Comment;
      }
    }
  }
}
