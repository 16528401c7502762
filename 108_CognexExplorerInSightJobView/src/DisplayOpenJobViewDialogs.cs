namespace Cognex.Explorer.InSight.JobView
{
  using System;
  using System.Collections;
  using System.Windows.Forms;
  using Cognex.InSight.Controls.Display.Internal;

  /// <summary>
  /// Ordered list of open dialogs; every Add and Remove raises OnChanged, even when Remove finds
  /// nothing to remove.
  /// </summary>
  internal sealed class DisplayOpenJobViewDialogs : DynamicValue, IEnumerable
  {
    private readonly ArrayList mList = new ArrayList();

    public IEnumerator GetEnumerator()
    {
      return mList.GetEnumerator();
    }

    public void Add(Form dialog)
    {
      mList.Add(dialog);
      OnChanged();
    }

    public void Remove(Form dialog)
    {
      mList.Remove(dialog);
      OnChanged();
    }

    public bool Contains(Form dialog)
    {
      return mList.Contains(dialog);
    }

    /// <summary>
    /// Searches for an already-open dialog of the given type
    /// </summary>
    /// <param name="dialogType">the type of the dialog to search for</param>
    /// <returns>the found dialog, or null if an open dialog of that type could not be found</returns>
    public Form FindDialog(Type dialogType)
    {
      // Walks from the end, so the most recently added matching dialog wins when several are open.
      for (int i = mList.Count - 1; i >= 0; i--)
      {
        Form dialog = (Form) mList[i];
        Type type = dialog.GetType();
        // Also matches derived types, so searching for a base dialog type finds its subclasses.
        if (type == dialogType || type.IsSubclassOf(dialogType))
        {
          return dialog;
        }
      }
      return null;
    }
  }
}
