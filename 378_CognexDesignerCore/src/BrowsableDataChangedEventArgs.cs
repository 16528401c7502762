/*
 * Event data carrying the browsable object whose data changed; the object is fixed at
 * construction.
 */
using System;

namespace Cognex.Designer.Core
{
  public class BrowsableDataChangedEventArgs : EventArgs
  {
    private IBrowsableObject mBrowsableObject;

    public BrowsableDataChangedEventArgs(IBrowsableObject browsableObject) => this.mBrowsableObject = browsableObject;

    public IBrowsableObject BrowsableObject => this.mBrowsableObject;
  }
}
