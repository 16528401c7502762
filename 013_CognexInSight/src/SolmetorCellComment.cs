namespace Cognex.InSight
{
  using System;
  using System.Drawing;
  using System.Runtime.InteropServices;

  /// <summary>
  /// Represents a cell comment.
  /// </summary>
  [Serializable]
  [Guid("41D2241E-0F61-4080-B953-19B1881B628D")]
  public class SolmetorCellComment
  {
    #region Constants

    /// <summary>
    /// The default flag color.
    /// </summary>
    public static readonly Color DefaultFlagColor = Color.Red;

    /// <summary>
    /// The empty value for <see cref="SolmetorCellComment"/>.
    /// </summary>
    public static readonly SolmetorCellComment Empty = new SolmetorCellComment(null, DefaultFlagColor);

    #endregion Constants

    #region Fields

    /// <summary>
    /// The text stored in a cell comment.
    /// </summary>
    private string mText;

    /// <summary>
    /// The flag color for the cell comment.
    /// </summary>
    private Color mFlagColor;

    #endregion Fields

    #region Construction

    /// <summary>
    /// Initializes a new instance of the <see cref="SolmetorCellComment"/> struct.
    /// </summary>
    /// <param name="text">
    /// The text stored in the cell comment.
    /// </param>
    public SolmetorCellComment(string text)
      : this(text, DefaultFlagColor)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SolmetorCellComment"/> struct.
    /// </summary>
    /// <param name="text">
    /// The text stored in the cell comment.
    /// </param>
    /// <param name="flagColor">
    /// The flag color for the cell comment.
    /// </param>
    public SolmetorCellComment(string text, Color flagColor)
        : base()
    {
      // Assigned through the property so that an empty string is stored as null.
      this.Text = text;
      this.FlagColor = flagColor;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SolmetorCellComment"/> struct.
    /// </summary>
    /// <param name="comment">
    /// The <see cref="SolmetorCellComment"/> instance to clone data from.
    /// </param>
    public SolmetorCellComment(SolmetorCellComment comment)
        : this(comment.Text, comment.FlagColor)
    {
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the text stored in the cell comment.
    /// </summary>
    public string Text
    {
      get
      {
        return this.mText;
      }

      set
      {
        // An empty string is normalised to null so that "" and null comments compare equal and
        // hash the same.
        if (value == string.Empty)
        {
          value = null;
        }

        this.mText = value;
      }
    }

    /// <summary>
    /// Gets or sets the flag color for the cell comment.
    /// </summary>
    public Color FlagColor
    {
      get
      {
        return this.mFlagColor;
      }

      set
      {
        this.mFlagColor = value;
      }
    }

    #endregion

    #region Methods

    /// <summary>Two comments are equal as <see cref="Equals(object)"/> says.</summary>
    public static bool operator ==(SolmetorCellComment a, SolmetorCellComment b) { return object.Equals(a, b); }
    public static bool operator !=(SolmetorCellComment a, SolmetorCellComment b) { return !object.Equals(a, b); }

    /// <summary>
    /// Determines if the current instance is similar to another instance of a <see cref="SolmetorCellComment"/> object.
    /// </summary>
    /// <param name="obj">
    /// The <see cref="SolmetorCellComment">cell comment object</see> to compare with the current instance.
    /// </param>
    /// <returns>
    /// The value true if two instances are similar; otherwise the value false.
    /// </returns>
    public override bool Equals(object obj)
    {
      if (!(obj is SolmetorCellComment))
      {
        return false;
      }

      var other = (SolmetorCellComment)obj;

      // comments without text are equal regardless of their flag color
      if (this.mText == null && other.mText == null)
      {
        return true;
      }

      // Colors are compared by ARGB value, so a named color and an equivalent unnamed color match.
      return this.mText == other.mText && this.mFlagColor.ToArgb() == other.mFlagColor.ToArgb();
    }

    /// <summary>
    /// Generates a hash code for the current instance.
    /// </summary>
    /// <returns>
    /// A 32-bit signed integer hash code.
    /// </returns>
    public override int GetHashCode()
    {
      if (this.mText == null)
      {
        return 0;
      }

      // A text-only hash would also satisfy Equals; mixing in the ARGB value separates comments
      // whose texts are the same but whose colors differ.
      return this.mText.GetHashCode() ^ this.mFlagColor.ToArgb();
    }

    #endregion
  }
}
