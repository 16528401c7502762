/*
 * Gives derived controls a backing store keyed by member name, so a property needs no field of its
 * own. A property's getter calls GetField and its setter calls SetField, and CallerMemberName
 * makes both use the property name as the key.
 */
#region

using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

#endregion

namespace Cognex.InSight.Controls.UI.Controls
{
  public class BaggedUserControl : UserControl
  {
    private readonly Dictionary<string, object> mFields = new Dictionary<string, object>();

    public BaggedUserControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// A missing key yields default(T) and stores it, so a never-set int property Count returns 0
    /// and adds Count to the dictionary. A stored value of a different type, such as a boxed int
    /// read as long, makes the cast throw.
    /// </summary>
    protected T GetField<T>([CallerMemberName] string name = "")
    {
      object result;
      if (!mFields.TryGetValue(name, out result))
      {
        result = default(T);
        mFields[name] = result;
      }
      return (T)result;
    }

    protected void SetField<T>(T value, [CallerMemberName] string name = "")
    {
      mFields[name] = value;
    }

    #region IDisposable Members

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Component Designer generated code

    private void InitializeComponent()
    {
      components = new Container();
      this.AutoScaleMode = AutoScaleMode.Font;
    }

    #endregion
    #region Private Data

    private IContainer components;

    #endregion Private Data
  }
}
