namespace Cognex.Designer.InSight
{
  using System;
  using System.Collections;

  /// <summary>
  /// Occurs when Output is In Error during cell processing. 
  /// </summary>
  public class OutputInErrException : Exception
  {
    /// <summary>
    /// metadata for the tag that caused this error. 
    /// </summary>
    private readonly IDictionary _dictionary;

    /// <summary>
    /// Initializes a new instance of the <see cref="OutputInErrException"/> class.
    /// create the exception using the metadata dictionary   
    /// </summary>
    /// <param name="dictionary">metadata associated with the tag that is in err</param>
    public OutputInErrException(IDictionary dictionary)
      : base()
    {
      // The dictionary is kept as given, not copied, so Data always reflects later changes made by
      // the caller.
      _dictionary = dictionary;
    }

    /// <inheritdoc />
    public override IDictionary Data
    {
      get
      {
        // Overrides the base Data so the tag metadata is returned; a null dictionary yields null
        // here.
        return _dictionary;
      }
    }

    /// <inheritdoc />
    public override string Message
    {
      get
      {
        // The message is fixed and never includes the tag metadata; read Data for details.
        return Properties.Resources.AtLeastOneOutputIsInErrorConsiderUsingErrFreeOr;
      }
    }
  }
}
