using System;

namespace Cognex.Designer.Core
{
  /// <summary>
  /// Class for tracking name changes.
  /// </summary>
  public class NameChangedEventArgs : EventArgs
  {
    /// <summary>
    /// Holds the new name, exposed as CurrentName.
    /// </summary>
    private readonly string m_name;
    private readonly string m_previousName;

    /// <summary>
    /// Constructor for <see cref="NameChangedEventArgs"/>.
    /// </summary>
    /// <param name="previousName">previousName of the <see cref="Handle"/>.</param>
    /// <param name="newName">newName of the <see cref="Handle"/>.</param>
    public NameChangedEventArgs(string previousName, string newName)
    {
      // Constructor arguments come previous-then-new. Swapping them at a call site silently swaps
      // CurrentName and PreviousName.
      m_name = newName;
      m_previousName = previousName;
    }

    /// <summary>
    /// Gets the newName of the designer element after the change.
    /// </summary>
    public string CurrentName
    {
      get { return m_name; }
    }

    /// <summary>
    /// Gets the newName of the designer element prior to the change.
    /// </summary>
    public string PreviousName
    {
      get { return m_previousName; }
    }
  }
}
