using System;

namespace Cognex.InSight.Controls.Display.Internal {
  /// <summary>
  /// Type used to store a string and the value associated with it. We need to use this wrapper class
  /// to add items to our combo boxes. When the user picks one we need the actual value, but we need to
  /// be able to show a string in the combo box. This class lets us pass the combobox strings and get back
  /// objects.
  /// </summary>
  /// <typeparam name="T">The type of data you're going to store in this object.</typeparam>
  /// 
  public class SolmetorDisplayItem<T> {

    /// <summary>
    /// String used to display this item in the user interface.
    /// </summary>
    public string Text {
      get; set;
    }

    /// <summary>
    /// The object of type T that this item represents.
    /// </summary>
    public T Type {
      get; set;
    }

    /// <summary>
    /// Converts this item to a string for display in the combobox.
    /// </summary>
    /// <returns>The representation of this item.</returns>
    public override string ToString() {
      // The combo box shows whatever this returns, so the list text always matches Text while the
      // selected item still carries its real value in Type.
      return Text;
    }

  }

  /// <summary>
  /// Class for adding index based strings to a combobox.
  /// 
  /// These items are displayed as 1 based indices, but actually represent 0 based numbers.
  /// </summary>
  public class SolmetorInt32IndexDisplayItem : SolmetorDisplayItem<Int32> {

    /// <summary>
    /// Initializes the item.
    /// </summary>
    /// <param name="index">The zero-based number that this item represents.</param>
    /// 
    public SolmetorInt32IndexDisplayItem(int index) {
      Type = index;
      // Text is computed from Type once, here, so Type must be assigned first; changing Type later
      // leaves the shown number stale. Index 0 shows "1" and index 4 shows "5".
      Text = (Type + 1).ToString();
    }

  }

}
