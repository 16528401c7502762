/*
 * Base for region view models, which wrap a ControlRegion model and expose its size for two-way
 * editing. Width and Height pass through to the model and raise a change notification only when
 * the value actually differs. Update re-announces both after the base refresh, so the view picks
 * up sizes that changed in the model.
 */
using System;

using System.Composition;
using System.Windows.Controls;
using Cognex.Designer.IDE.Controls.Internal.Theming;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Sequences.IDE.Internal.DragDrop;
using Cognex.Designer.Sequences.Internal.Core;
using System.Windows.Media;
using Cognex.Designer.Sequences.Internal.Regions;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
  public abstract class RegionViewModel<TRegion> : BlockViewModel<TRegion>, IBlockViewModel<TRegion>, IBlockViewModel, IBaseNode, IComparable<IBaseNode> where TRegion : ControlRegion, IBlock
  {
    public RegionViewModel(TRegion model)
    : base(model)
    {
    }

    public override Color BorderColor
    {
      get
      {
        return Colors.LightGray;
      }
    }

    /// <summary>
    /// Returns 0 while no model is set, and the setter then ignores the value. Setting an unchanged
    /// value neither writes to the model nor notifies.
    /// </summary>
    public double Width
    {
      get
      {
        if((Model as ControlRegion) != null)
          return (Model as ControlRegion).Width;
        return 0d;
      }
      set
      {
        if((Model as ControlRegion) != null && (Model as ControlRegion).Width != value)
        {
          (Model as ControlRegion).Width =value;
          OnPropertyChanged("Width");
        }
      }
    }

    public double Height
    {
      get
      {
        if((Model as ControlRegion) != null)
          return (Model as ControlRegion).Height;
        return 0d;
      }
      set
      {
        if((Model as ControlRegion) == null)
          return;
        if((Model as ControlRegion).Height != value)
        {
          (Model as ControlRegion).Height =value;
          OnPropertyChanged("Height");
        }
      }
    }

    public override bool IsBlockNameBelowTheBlock
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// Width and Height are announced after base.Update so bindings re-read the size from the
    /// current model.
    /// </summary>
    protected override void Update()
    {
      base.Update();
      OnPropertyChanged("Width");
      OnPropertyChanged("Height");
    }
  }
}
