using System;

using Cognex.InSight.Controls.UI.Resources;

namespace Cognex.InSight.Controls.UI
{
  /// <summary>Attribute for properties to declare how they are to be displayed in the property editor.</summary>
  [AttributeUsage(AttributeTargets.Property)]
  public sealed class GridViewPropertyAttribute : Attribute
  {
    /// <summary>Name of the resource containing the localized name of the property</summary>
    private readonly string mResourceName;

    /// <summary>Fixed width of column or null if not explicitly specified.</summary>
    private int? mColumnWidth;

    /// <summary>Constructs an instance of <see cref="GridViewPropertyAttribute"/>.</summary>
    public GridViewPropertyAttribute(string resourceName)
    {
      mResourceName = resourceName;
      // Null means no width was given. ColumnWidth then reads 0, so use HasColumnWidth to tell
      // unset from an explicit 0.
      mColumnWidth = null;
      // Resizing is allowed unless the attribute sets AllowResize = false.
      AllowResize = true;
    }

    /// <summary>Name of the resource containing the localized name of the property</summary>
    internal string ResourceName
    {
      get { return mResourceName; }
    }

    /// <summary>If true, the user cannot change the value of the property</summary>
    public bool IsReadOnly { get; set; }

    /// <summary>If true, the user can drag the column border to resize the column width.</summary>
    public bool AllowResize {get; set; }

    /// <summary>Width of the column</summary>
    public int ColumnWidth
    {
      get { return mColumnWidth ?? 0; }
      set { mColumnWidth = value; }
    }

    /// <summary>Determines if a <see cref="ColumnWidth"/> has been specified.</summary>
    internal bool HasColumnWidth
    {
      get { return mColumnWidth != null; }
    }
  }
}
