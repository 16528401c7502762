/*
 * Disposes the objects registered through Add or AddRange when this component is disposed, and
 * then its own inner container. Only objects not yet disposed at that point are disposed, and only
 * when Dispose(true) runs. With ThrowException set, the first object found still undisposed makes
 * Dispose throw an exception naming its type and this component's type, so that object, later ones
 * and the container stay undisposed.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Telerik.WinControls;

namespace Cognex.InSight.Controls.UI.Components
{
  public class RadObjectList : Component
  {
    private IContainer components;

    public bool ThrowException { get; set; }

    private readonly List<DisposableObject> mList = new List<DisposableObject>();

    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public RadObjectList()
    {
      InitializeComponent();
    }

    public RadObjectList(IContainer container)
    {
      // Adding itself to the container means disposing that container also disposes this
      // component.
      container.Add(this);

      InitializeComponent();
    }

    ~RadObjectList()
    {
    }

    public void Add(DisposableObject obj)
    {
      mList.Add(obj);
    }

    public void AddRange(IEnumerable<DisposableObject> collection)
    {
      mList.AddRange(collection);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // The filter is checked as the loop runs, so each object's IsDisposed is read just before
        // it would be disposed.
        foreach (var pair in mList.Where(o => !o.IsDisposed))
        {
          if (ThrowException)
          {
            throw new System.Exception(pair.GetType().FullName + " in " + GetType().FullName + " not disposed!");
          }
          pair.Dispose();
        }

        if (components != null)
        {
          components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      components = new Container();
    }
  }
}
